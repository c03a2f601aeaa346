/*
 * Keeps an in-memory, ascending-sorted list of strings for fast membership checks. Loading
 * replaces the whole list, and Checking, InsertData and DeleteData work on it one item at a time.
 * Lookup is a binary search: it returns the item's index, or the position where a new item would
 * go, and the sorted order is what makes it correct. Insert keeps that order by inserting at the
 * returned position. Writes take a write lock and Checking takes a read lock. When an operation
 * fails, it stores the exception text in Message, and the public methods fold that text into their
 * info strings.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

namespace MasterRoutine
{
    /// <summary>
    /// 处理数据缓存区
    /// </summary>
    public class ProcessingBuffer : IDisposable
    {
        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        public ProcessingBuffer()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 接收上一次操作返回的状态依据
        /// </summary>
        public string Message { get; private set; }

        #endregion

        #region 字段

        /// <summary>
        /// Holds strings only; Lookup compares against elements through string.CompareTo and
        /// ToString.
        /// </summary>
        private readonly ArrayList dataArrayList = new ArrayList();
        private readonly ReaderWriterLockSlim lockSlim = new ReaderWriterLockSlim();

        #endregion

        #region 成员方法

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="values">字符数组</param>
        /// <returns>成功返回True</returns>
        public bool Loading(string[] values)
        {
            bool result = false;
            ArrayList items = new ArrayList();
            try
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Pumps window messages every 100 items, e.g. after items 100, 200, 300, so a
                    // long load keeps the UI responsive. The items are gathered apart meanwhile,
                    // so calls made by those messages see the former data and no lock is held.
                    if ((i + 1) % 100 == 0)
                    {
                        Application.DoEvents();
                    }

                    // Items are trimmed and blank ones dropped, e.g. "  ab " becomes "ab" and "
                    // " is skipped. Duplicates in values are kept.
                    string item = values[i].Trim();
                    if (item.Length > 0)
                    {
                        items.Add(item);
                    }
                }

                // Taken only once the items are gathered, inside the try so the finally block can
                // release it; if EnterWriteLock throws, IsWriteLockHeld stays false and nothing is
                // released. If values is null or an item is null, the catch returns false first
                // and the former data stay.
                lockSlim.EnterWriteLock();
                dataArrayList.Clear();
                dataArrayList.AddRange(items);

                // Sorting here sets up the ascending order that Lookup's binary search depends on.
                dataArrayList.Sort();

                result = true;
            }
            catch (Exception exc)
            {
                Message = exc.Message;
                result = false;
            }
            finally
            {
                if (lockSlim.IsWriteLockHeld)
                {
                    lockSlim.ExitWriteLock();
                }
            }
            return result;
        }

        /// <summary>
        /// 验证数据是否存在
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="length">验证长度 0:不验证</param>
        /// <param name="info">验证结果提示</param>
        /// <returns>存在返回True</returns>
        public bool Checking(string data, out string info, int length = 0)
        {
            // A positive length rejects data of any other length before any search, e.g. length 8
            // with "1234" returns false with the length message; 0 skips this check.
            if (length > 0 && data.Length != length && length > 0)
            {
                info = string.Format("长度有误,应为{0}位。", length);
                return false;
            }

            // The private overload returns an index when found, -1 when absent, and -2 when an
            // exception occurred.
            int index = Checking(data);
            if (index > -1)
            {
                info = "通过";
                return true;
            }
            else if (index == -1)
            {
                info = "验证失败,不存在";
                return false;
            }
            else
            {
                info = "验证出现问题:" + Message;
                return false;
            }
        }

        /// <summary>
        /// 插入新数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="info">插入结果提示</param>
        /// <returns>成功返回True</returns>
        public bool InsertData(string data, out string info)
        {
            // Lookup reports presence through result; when absent, index is the sorted insertion
            // point, or -1 for an empty list.
            int index = Lookup(data, out bool result);
            if (result)
            {
                info = "插入失败,已存在。";
                return false;
            }

            // Insert returns -2 on an exception, so any negative value is treated as failure.
            if (Insert(data, index) < 0)
            {
                info = "插入失败," + Message;
                return false;
            }

            info = "插入成功。";
            return true;
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="values">数据</param>
        /// <returns>成功返回True</returns>
        public bool InsertData(string[] values)
        {
            // Returns true only if every item went in. Duplicates count as failures, e.g.
            // ["a","a"] into an empty buffer inserts "a" once and returns false. An empty array
            // returns true.
            int inserted = 0;
            foreach (string item in values)
            {
                if (InsertData(item, out _))
                {
                    inserted++;
                }
            }
            return inserted == values.Length;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="info">删除结果提示</param>
        /// <returns>成功返回True</returns>
        public bool DeleteData(string data, out string info)
        {
            int index = Lookup(data, out bool result);
            if (result)
            {
                // Delete returns 1 when removed, 0 when the index is past the end, -1 when
                // negative and -2 on an exception; only 1 counts as success.
                if (Delete(index) > 0)
                {
                    info = "删除成功。";
                    return true;
                }
                else
                {
                    info = "删除失败," + Message;
                    return false;
                }
            }
            else
            {
                info = "删除失败,不存在。";
                return false;
            }
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns>存在则返回索引</returns>
        private int Checking(string data)
        {
            int index;
            try
            {
                // A read lock lets several checks run at once while blocking Loading, Insert and
                // Delete.
                lockSlim.EnterReadLock();
                int found = Lookup(data, out bool result);
                if (result)
                {
                    index = found;
                }
                else
                {
                    index = -1;
                }
            }
            catch (Exception exc)
            {
                Message = exc.Message;
                // For example, a null data on a non-empty list makes CompareTo throw, giving -2
                // with the text in Message.
                index = -2;
            }
            finally
            {
                if (lockSlim.IsReadLockHeld)
                {
                    lockSlim.ExitReadLock();
                }
            }
            return index;
        }

        /// <summary>
        /// 二分判断数据中是否存在该值
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="result">结果</param>
        /// <returns>找到返回序号,未找到返回插入位置,无数据返回-1</returns>
        private int Lookup(string data, out bool result)
        {
            // An empty list returns -1 with result false; Insert then appends, which places the
            // item at 0.
            result = false;
            if (dataArrayList.Count <= 0)
            {
                return -1;
            }

            int low = 0;
            int index = 0;
            int high = dataArrayList.Count - 1;
            while (low <= high)
            {
                // These bound checks end the search early when data lies before the first or after
                // the last element of the current range.
                if (data.CompareTo(dataArrayList[low]) < 0)
                {
                    return low;
                }
                else if (data.CompareTo(dataArrayList[high]) > 0)
                {
                    return high + 1;
                }

                // Worked example: list ["a","c","e"], data "d". The midpoint 1 ("c") is smaller,
                // so low becomes 2. In the next pass "d" is less than "e", so the method returns
                // 2, the insertion point between "c" and "e".
                index = (low + high) / 2;
                if (data == dataArrayList[index].ToString())
                {
                    result = true;
                    return index;
                }
                else if (data.CompareTo(dataArrayList[index]) > 0)
                {
                    low = index + 1;
                }
                else
                {
                    high = index - 1;
                }
            }

            // If the loop runs out, the last midpoint decides: the item goes before it when data
            // is smaller, otherwise after it.
            if (data.CompareTo(dataArrayList[index]) < 0)
            {
                return index;
            }

            return index + 1;
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="index">序号</param>
        /// <returns>成功返回插入序号,异常返回-2</returns>
        private int Insert(string data, int index)
        {
            try
            {
                lockSlim.EnterWriteLock();

                // An index equal to Count means "after the last element" and is appended. A
                // negative index, from an empty list, appends too, and the position Add returns
                // becomes the result.
                if (index >= 0)
                {
                    if (index < dataArrayList.Count)
                    {
                        dataArrayList.Insert(index, data);
                    }
                    else
                    {
                        dataArrayList.Add(data);
                    }
                }
                else
                {
                    index = dataArrayList.Add(data);
                }

                return index;
            }
            catch (Exception exc)
            {
                Message = exc.Message;
                return -2;
            }
            finally
            {
                lockSlim.ExitWriteLock();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="index">序号</param>
        private int Delete(int index)
        {
            int result;
            try
            {
                lockSlim.EnterWriteLock();

                // Only an index inside 0..Count-1 removes anything; other values are reported
                // through the return code instead of throwing.
                if (index >= 0)
                {
                    if (index < dataArrayList.Count)
                    {
                        dataArrayList.RemoveAt(index);
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }
                }
                else
                {
                    result = -1;
                }
            }
            catch (Exception exc)
            {
                Message = exc.Message;
                result = -2;
            }
            finally
            {
                lockSlim.ExitWriteLock();
            }
            return result;
        }

        /// <summary>
        /// 资源回收
        /// </summary>
        public void Dispose()
        {
            // Only the lock holds resources to release; the list is left to the garbage collector.
            lockSlim.Dispose();
        }

        #endregion
    }
}
