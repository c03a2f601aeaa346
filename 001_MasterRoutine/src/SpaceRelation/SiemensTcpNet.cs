/*
 * Wraps one HslCommunication SiemensS7Net client for reading and writing PLC values over TCP. The
 * constructor picks rack and slot numbers from the PLC model. OpenConnect then checks the IP text,
 * stores address and port on the client and connects. Every read and write locks on that single
 * client, so calls from different threads take turns on the connection. Failures come back as
 * false or -1, with the reason in Message. StartJob and StopJob run two background loops that only
 * sleep until ExitMonitorJob is set, so StopJob should follow StartJob.
 */
using HslCommunication;
using SmartNet;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;

namespace MasterRoutine.SpaceRelation
{
    /// <summary>
    /// 西门子TCP通讯类
    /// </summary>
    public class SiemensTcpNet
    {
        /// <summary>
        /// The one client used by every read and write, and also the object they lock on.
        /// </summary>
        private HslCommunication.Profinet.Siemens.SiemensS7Net siemensTcpNet = null;//通讯实例
        private string message = "";//消息
        private Thread thMonitor_Write=null;
        private Thread thMonitor_Read = null;
        /// <summary>
        /// Written by StartJob and StopJob, and polled about once per millisecond by both monitor
        /// loops.
        /// </summary>
        private bool ExitMonitorJob = false; //监视线程停止标志

        /// <summary>
        /// 消息
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// 工作状态
        /// </summary>
        public bool Working
        {
            get;
            set;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SiemensTcpNet(HslCommunication.Profinet.Siemens.SiemensPLCS siemensPLCS)
        {
            //仪器通讯接口初始化
            siemensTcpNet = new HslCommunication.Profinet.Siemens.SiemensS7Net(siemensPLCS);
            // S1200 and S1500 use rack 0, slot 0. S300 uses slot 2 and S400 uses slot 3. Any other
            // model keeps the client's own rack and slot values.
            switch (siemensPLCS)
            {
                case HslCommunication.Profinet.Siemens.SiemensPLCS.S1200:
                case HslCommunication.Profinet.Siemens.SiemensPLCS.S1500:
                    {
                        siemensTcpNet.Rack = 0;
                        siemensTcpNet.Slot = 0;
                    }
                    break;
                case HslCommunication.Profinet.Siemens.SiemensPLCS.S300:
                    {
                        siemensTcpNet.Rack = 0;
                        siemensTcpNet.Slot = 2;
                    }
                    break;
                case HslCommunication.Profinet.Siemens.SiemensPLCS.S400:
                    {
                        siemensTcpNet.Rack = 0;
                        siemensTcpNet.Slot = 3;
                    }
                    break;
            }
        }

        /// <summary>
        /// 打开通讯接口
        /// </summary>
        /// <param name="Address"></param>
        /// <returns></returns>
        public bool OpenConnect(string Address,int port)
        {
            IPAddress address;
            // TryParse only accepts numeric IPv4 or IPv6 text, so a host name is rejected here
            // before any connection is tried.
            if (!IPAddress.TryParse(Address, out address))
            {
                Message = "IP地址输入有误！";
                return false;
            }
            // Address and port must be on the client before ConnectServer, which connects to them.
            siemensTcpNet.IpAddress = Address;
            siemensTcpNet.Port = port;
            try
            {
                OperateResult stateResult = siemensTcpNet.ConnectServer();
                if (stateResult.IsSuccess)
                {
                    // On success Message holds the library's own "connected" text rather than a
                    // local string.
                    Message = HslCommunication.StringResources.Language.ConnectedSuccess;
                    return true;
                }
                else
                {
                    Message = stateResult.Message;
                    return false;
                }
            }
            catch (Exception err)
            {
                // The log line records the declaring class and the current method's name, taken
                // from frame 0 of a fresh stack trace, followed by the full exception text.
                DebugHelper.WriteException("Position " + MethodBase.GetCurrentMethod().ReflectedType.FullName + "." + new StackTrace().GetFrame(0).GetMethod().Name + "  " + err.ToString(), err.GetType().ToString());
                this.Message = err.Message;
                return false;
            }
        }

        /// <summary>
        /// 关闭通讯接口
        /// </summary>
        public void CloseConnect()
        {
            // Closes the client connection. Reads and writes after this go through the client and
            // report failure through their return values.
            siemensTcpNet.ConnectClose();
        }

        /// <summary>
        /// 启动工作模式
        /// </summary>
        public void StartJob()
        {
            //状态处理线程
            ExitMonitorJob = false;
            // Both threads are background threads, so they do not keep the process alive if
            // StopJob is never called.
            thMonitor_Write = new Thread(this.MonitorJob_Write);
            thMonitor_Write.IsBackground = true;
            thMonitor_Write.Start();
            thMonitor_Read = new Thread(this.MonitorJob_Read);
            thMonitor_Read.IsBackground = true;
            thMonitor_Read.Start();
            // Working is set only after both threads have started.
            Working = true;
        }

        /// <summary>
        /// 停止工作模式
        /// </summary>
        public void StopJob()
        {
            try
            {
                //状态处理线程
                ExitMonitorJob = true;
                // Each Join waits until its loop sees the flag, at most about one sleep pass. If
                // StartJob was never called, the thread is null and the Join throws. The catch
                // then returns and Working is left as it was.
                thMonitor_Write.Join();
                thMonitor_Read.Join();

                Working = false;
            }
            catch (System.Exception)
            {
                return;
            }
            return;
        }

        /// <summary>
        /// 写值
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public bool WriteValue(string address, bool value)
        {
            // Locking the shared client serialises this call with every other read and write on
            // the instance, so frames from two threads never interleave.
            lock (siemensTcpNet)
            {
                try
                {
                    // The bool overload writes a single bit address. Only an exception sets
                    // Message; a write the library reports as failed just returns false.
                    OperateResult write = siemensTcpNet.Write(address, value);
                    return write.IsSuccess;
                }
                catch (System.Exception e)
                {
                    DebugHelper.WriteException("Position " + MethodBase.GetCurrentMethod().ReflectedType.FullName + "." + new StackTrace().GetFrame(0).GetMethod().Name + "  " + e.ToString(), e.GetType().ToString());
                    this.Message = e.Message;
                    return false;
                }
            }
        }

        /// <summary>
        /// 写值
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public bool WriteValue(string address, short value)
        {
            lock (siemensTcpNet)
            {
                try
                {
                    // The short value is written as a 16-bit word at the address.
                    OperateResult write = siemensTcpNet.Write(address, value);
                    return write.IsSuccess;
                }
                catch (System.Exception e)
                {
                    DebugHelper.WriteException("Position " + MethodBase.GetCurrentMethod().ReflectedType.FullName + "." + new StackTrace().GetFrame(0).GetMethod().Name + "  " + e.ToString(), e.GetType().ToString());
                    this.Message = e.Message;
                    return false;
                }
            }
        }

        /// <summary>
        /// 写值
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public bool WriteValue(string address, int value)
        {
            lock (siemensTcpNet)
            {
                try
                {
                    // The int value is written as a 32-bit double word at the address.
                    OperateResult write = siemensTcpNet.Write(address, value);
                    return write.IsSuccess;
                }
                catch (System.Exception e)
                {
                    DebugHelper.WriteException("Position " + MethodBase.GetCurrentMethod().ReflectedType.FullName + "." + new StackTrace().GetFrame(0).GetMethod().Name + "  " + e.ToString(), e.GetType().ToString());
                    this.Message = e.Message;
                    return false;
                }
            }
        }

        /// <summary>
        /// 读BIT值
        /// </summary>
        /// <param name="AddrName"></param>
        /// <returns></returns>
        public bool ReadBitValue(string AddrName)
        {
            lock (siemensTcpNet)
            {
                try
                {
                    HslCommunication.OperateResult<bool> readResult = siemensTcpNet.ReadBool(AddrName);
                    if (readResult.IsSuccess == true)
                    {
                        return readResult.Content;
                    }
                    else
                    {
                        // A failed bit read returns false, the same as a bit that is off; Message
                        // then holds the reason.
                        this.Message = readResult.Message;
                        return false;
                    }
                }
                catch (System.Exception e)
                {
                    DebugHelper.WriteException("Position " + MethodBase.GetCurrentMethod().ReflectedType.FullName + "." + new StackTrace().GetFrame(0).GetMethod().Name + "  " + e.ToString(), e.GetType().ToString());
                    this.Message = e.Message;
                    return false;
                }
            }
        }

        /// <summary>
        /// 读字值
        /// </summary>
        /// <param name="AddrName"></param>
        /// <returns></returns>
        public Int16 ReadWValue(string AddrName)
        {
            lock (siemensTcpNet)
            {
                try
                {
                    HslCommunication.OperateResult<Int16> readResult = siemensTcpNet.ReadInt16(AddrName);
                    if (readResult.IsSuccess == true)
                    {
                        return readResult.Content;
                    }
                    else
                    {
                        // A failed read returns -1, which looks the same as a register that really
                        // holds -1; Message then holds the reason.
                        this.Message = readResult.Message;
                        return -1;
                    }
                }
                catch (System.Exception e)
                {
                    DebugHelper.WriteException("Position " + MethodBase.GetCurrentMethod().ReflectedType.FullName + "." + new StackTrace().GetFrame(0).GetMethod().Name + "  " + e.ToString(), e.GetType().ToString());
                    this.Message = e.Message;
                    return -1;
                }
            }
        }

        /// <summary>
        /// 读双字值
        /// </summary>
        /// <param name="AddrName"></param>
        /// <returns></returns>
        public Int32 ReadDWValue(string AddrName)
        {
            lock (siemensTcpNet)
            {
                try
                {
                    HslCommunication.OperateResult<Int32> readResult = siemensTcpNet.ReadInt32(AddrName);
                    if (readResult.IsSuccess == true)
                    {
                        return readResult.Content;
                    }
                    else
                    {
                        // As with ReadWValue, -1 means either a failed read or a real stored -1,
                        // and Message gives the reason only when the read failed.
                        this.Message = readResult.Message;
                        return -1;
                    }
                }
                catch (System.Exception e)
                {
                    DebugHelper.WriteException("Position " + MethodBase.GetCurrentMethod().ReflectedType.FullName + "." + new StackTrace().GetFrame(0).GetMethod().Name + "  " + e.ToString(), e.GetType().ToString());
                    this.Message = e.Message;
                    return -1;
                }
            }
        }

        /// <summary>
        /// 监视处理线程
        /// </summary>
        private void MonitorJob_Write()
        {
            // The loop only sleeps about 1 ms per pass until ExitMonitorJob is set. count runs
            // from 1 to 100 and drops to 0 on the pass where it reaches 101.
            Int64 count = 0;
            do
            {
                count++;
                if (count > 100)
                {
                    count = 0;
                }

                Thread.Sleep(1);
            } while (!ExitMonitorJob);
        }

        /// <summary>
        /// Sleeps in 1 ms steps until StopJob sets ExitMonitorJob. It never touches the PLC.
        /// </summary>
        private void MonitorJob_Read()
        {
             do
             {
                Thread.Sleep(1);
             } while (!ExitMonitorJob);
            
        }
    }
}
