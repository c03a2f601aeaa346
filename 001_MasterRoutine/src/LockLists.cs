/*
 * Wraps lists and an int behind one lock object per instance, so several threads can add, read and
 * remove items. The typed subclasses only fix the element type, and BarcodeLockList adds per-field
 * getters. Each call takes the lock on its own, so a sequence such as Count, then Get_Param(0),
 * then RemoveAt(0) is three separate locked steps that another thread can interleave.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace MasterRoutine
{
    /// <summary>
    /// 线程安全的先进先出数据列表
    /// Shared between LevelRelation's event handlers and its worker loops; every member takes the
    /// list's lock.
    /// </summary>
    public class LockList<T>
    {
        /// <summary>
        /// Protected, so subclasses can take the same lock when several steps must act as one.
        /// </summary>
        protected readonly object locker = new object();
        protected readonly List<T> items = new List<T>();

        public void Add(T param)
        {
            lock (locker)
            {
                // Add appends at the end, so index 0 is always the oldest item still held.
                items.Add(param);
            }
        }

        public int Count()
        {
            lock (locker)
            {
                return items.Count;
            }
        }

        public void RemoveAt(int index)
        {
            lock (locker)
            {
                // An index outside 0..Count-1 throws ArgumentOutOfRangeException from List<T>,
                // including when the list was emptied between a Count check and this call.
                items.RemoveAt(index);
            }
        }

        public T Get_Param(int index)
        {
            lock (locker)
            {
                // Returns the stored reference; the Param types are classes, so changes made
                // through it show up in the list.
                return items[index];
            }
        }

        public void Clear()
        {
            lock (locker)
            {
                items.Clear();
            }
        }
    }

    /// <summary>
    /// 条码列表
    /// </summary>
    public class BarcodeLockList : LockList<BarcodeLockList.Param>
    {
        public class Param
        {
            /// <summary>
            /// -1 marks the end of a box.
            /// </summary>
            public int DeviceId { get; set; }
            public string Barcode { get; set; }
            public int GroupFlag { get; set; }
        }

        public int Get_ImageDeviceId(int index)
        {
            // Each getter locks separately through Get_Param, so reading DeviceId and then Barcode
            // of the same index takes two lookups.
            return Get_Param(index).DeviceId;
        }

        public int Get_GroupId(int index)
        {
            return Get_Param(index).GroupFlag;
        }

        public string Get_Barcode(int index)
        {
            return Get_Param(index).Barcode;
        }
    }

    /// <summary>
    /// 关联列表
    /// </summary>
    public class RelationLockList : LockList<RelationLockList.Param>
    {
        public class Param
        {
            public int IndexFlag { get; set; }
            public int GroupFlag { get; set; }
            public string[] SubCode { get; set; }
            public string ParentCode { get; set; }
            public string Info { get; set; }
        }
    }

    /// <summary>
    /// 打印列表
    /// </summary>
    public class PrinterLockList : LockList<PrinterLockList.Param>
    {
        public class Param
        {
            public object Value { get; set; }
            /// <summary>
            /// Copies to print.
            /// </summary>
            public int Count { get; set; }
            public Dictionary<string, string> KeyValues { get; set; }
        }
    }

    /// <summary>
    /// 图片保存列表
    /// </summary>
    public class ImageSaveList : LockList<ImageSaveList.Param>
    {
        public class Param
        {
            public byte[] ImageData { get; set; }
            public string FileName { get; set; }
            public ImageFormat SaveFormat { get; set; }
        }
    }

    /// <summary>
    /// 线程安全的整数参数
    /// </summary>
    public class IntLockPara
    {
        private readonly object locker = new object();
        /// <summary>
        /// Reads and writes go through the same monitor, so a Value read sees the latest completed
        /// write.
        /// </summary>
        private int value;

        public int Value
        {
            get
            {
                lock (locker)
                {
                    return value;
                }
            }
            set
            {
                lock (locker)
                {
                    this.value = value;
                }
            }
        }
    }
}
