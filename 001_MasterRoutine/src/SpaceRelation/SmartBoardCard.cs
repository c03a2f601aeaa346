/*
 * Drives a board on a serial port with four-byte frames: 0x02, the machine byte, a payload byte
 * and 0x03. A parameter frame carries four extra ASCII hex digits before the 0x03. Callers queue
 * commands and parameters through the two Set overloads. The background write thread sends them on
 * each pass of about 1 ms: all pending parameters first, then at most one command. It then reads
 * at most one reply byte, raising InspectEvent for codes 26 to 29 and ErrEvent for anything else.
 * Connected and SetHostAddr send a request and wait for the reply directly, and refuse while
 * Working. The expected order is OpenConnect, optional Connected or SetHostAddr, StartJob,
 * StopJob, CloseConnect.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace MasterRoutine.SpaceRelation
{	/// <summary>
    /// 串行口
    /// </summary>
    public class SmartBoardCard
    {
        /// <summary>
        /// The handler receives 0, -1, -2 or -3, mapped from reply bytes 26 to 29. It runs on the
        /// background write thread, not the caller's thread.
        /// </summary>
        public delegate void InspectEventHandler(int type); //接检测到的卡片委托
        public event InspectEventHandler InspectEvent;//事件

        /// <summary>
        /// Receives unknown reply codes and exception messages, also on the background write
        /// thread.
        /// </summary>
        public delegate void ErrEventHandler(string DES); //错误信息委托
        public event ErrEventHandler ErrEvent;//事件

        private readonly SerialPort m_Comm = new SerialPort();
        private string message = "";//消息
        private Thread thMonitor_Write=null;
        private Thread thMonitor_Read = null;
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
        /// 链接状态
        /// </summary>
        public bool LinkState
        {
            get { return m_Comm.IsOpen; }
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
        /// command is a FIFO queue of pending commands. parameter holds at most one pending value
        /// per key. Both are locked on themselves, because callers add to them while the write
        /// thread drains them.
        /// </summary>
        readonly List<Enum_CMD> command = new List<Enum_CMD>();
        readonly Dictionary<byte, int> parameter = new Dictionary<byte, int>();
        /// <summary>
        /// Second byte of every frame. It starts at 0x55 and changes only when SetHostAddr gets a
        /// matching reply.
        /// </summary>
        byte machineByte = 0X55;//机号

        /// <summary>
        /// 打开串口
        /// </summary>
        public bool OpenConnect(int port,int baudRate)
		{
			try
			{
                // Any parameters queued before this open are dropped. The command queue is not
                // cleared here; StartJob clears it.
                parameter.Clear();
                m_Comm.ReadBufferSize = 1024;
                m_Comm.WriteBufferSize = 1024;
                m_Comm.BaudRate = baudRate;
                m_Comm.DataBits = 8;
                m_Comm.Parity = Parity.None;
                m_Comm.StopBits = StopBits.One;
                // The port number is turned into a port name, for example 3 becomes "COM3".
                // Settings are applied before Open because the port is configured while closed.
                m_Comm.PortName = "COM" + port.ToString();
                m_Comm.Open();
				message = "";
				return m_Comm.IsOpen;
			}
			catch (Exception err)
			{
				// On failure the exception text is kept in Message and false is returned. On
				// success Message is emptied.
				message = err.Message;
				return false;
			}
		}

		/// <summary>
		/// 关闭串口 
		/// </summary>
		public void CloseConnect()
		{
			// Closing only when open means a second CloseConnect does nothing.
			if (m_Comm.IsOpen) m_Comm.Close();
		}

        /// <summary>
        /// 启动工作模式
        /// </summary>
        public void StartJob()
        {
            // With the port closed StartJob does nothing: no threads start and Working stays
            // false.
            if (!m_Comm.IsOpen)
            {
                return;
            }

            // Older commands are dropped and SoftReset becomes the first command the write thread
            // sends. Parameters still pending go out before it, because each pass flushes
            // parameters first.
            command.Clear();
            this.Set(Enum_CMD.SoftReset);

            // Stale bytes are discarded so the write thread does not treat them as replies.
            this.m_Comm.DiscardInBuffer();
            //状态处理线程
            ExitMonitorJob = false;
            thMonitor_Write = new Thread(this.MonitorJob_Write);
            thMonitor_Write.IsBackground = true;
            thMonitor_Write.Start();
            thMonitor_Read = new Thread(this.MonitorJob_Read);
            thMonitor_Read.IsBackground = true;
            thMonitor_Read.Start();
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
                // The null checks let StopJob run without error even when StartJob never started
                // the threads.
                if (thMonitor_Write != null)
                {
                    thMonitor_Write.Join();
                }
                if (thMonitor_Read != null)
                {
                    thMonitor_Read.Join();
                }

                Working = false;
            }
            catch (System.Exception)
            {
                return;
            }
            return;
        }

        /// <summary>
        /// 连接状态
        /// </summary>
        /// <returns></returns>
        public bool Connected()
        {
            int i;
            if (!m_Comm.IsOpen)
            {
                return false;// 返回失败 串口未打开！
            }

            // While working, the write thread reads incoming bytes on every pass and could take
            // this request's reply, so the check is refused.
            if (Working)
            {
                return false;// 返回失败 工作模式下不能检查连接状态
            }

            // Only the first four bytes are sent: 0x02, machine byte, 0x09, 0x03.
            byte[] SendBuffer = new byte[200];
            i = 0;
            SendBuffer[i] = 0x02; i++;
            SendBuffer[i] = machineByte; i++;
            SendBuffer[i] = 0x09; i++;//查询
            SendBuffer[i] = 0x03; i++;

            m_Comm.DiscardInBuffer();
            m_Comm.Write(SendBuffer, 0, i); // 发送请求命令
            Thread.Sleep(10);
            // Success needs the single reply byte to equal the machine byte. WaitReply gives -2 on
            // timeout, which no byte value 0 to 255 can match. The whole wait is the 10 ms sleep
            // plus up to about 20 ms of polling.
            if (WaitReply() == machineByte)
            {
                return true;
            }

            // 返回失败，设备没反应
            return false;
        }
        
        /// <summary>
        /// 设置地址
        /// </summary>
        /// <param name="hostAddr"></param>
        /// <returns></returns>
        public bool SetHostAddr(byte hostAddr)
        {
            int i;
            if (!m_Comm.IsOpen)
            {
                return false;// 返回失败 串口未打开！
            }

            if (Working)
            {
                return false;// 返回失败 工作模式下不能检查连接状态
            }

            byte[] SendBuffer = new byte[200];
            i = 0;
            SendBuffer[i] = 0x02; i++;
            // This frame carries 0 in the machine-byte slot and the new address as payload, so it
            // does not depend on the current address.
            SendBuffer[i] = (byte)0; i++;
            SendBuffer[i] = hostAddr; i++;
            SendBuffer[i] = 0x03; i++;

            m_Comm.DiscardInBuffer();
            m_Comm.Write(SendBuffer, 0, i); // 发送请求命令
            Thread.Sleep(500);
            // The device answers with the new address; only then do later frames use it.
            if (WaitReply() == hostAddr)
            {
                machineByte = hostAddr;
                return true;
            }

            // 返回失败，设备没反应
            return false;
        }

        /// <summary>
        /// 设置指令
        /// </summary>
        /// <param name="index"></param>
        public void Set(Enum_CMD index)
        {
            // Appends to the end of the queue. The write thread takes one command per pass, so
            // five queued commands need at least five passes.
            lock (command)
            {
                command.Add(index);
            }
        }
        
        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public bool Set(byte key, int value)
        {
            // Returns false when the key is already pending. The new value is then dropped and the
            // older one is sent. For example, Set(5, 10) returns true, and Set(5, 20) before the
            // next flush returns false. After the flush, Set(5, 20) returns true again.
            bool result = false;
            lock (parameter)
            {
                if (!parameter.ContainsKey(key))
                {
                    parameter.Add(key, value);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 串口监听线程
        /// </summary>
        private void MonitorJob_Write()
        {
            Int64 count = 0;
            int inReply;

            do
            {
                try
                {
                    if (m_Comm.IsOpen)
                    {
                        // All pending parameters are sent before one queued command on each pass.
                        this.SetParameter();
                        this.SetCommand();

                        count++;
                        if(count > 100)
                        {
                            count = 0;
                        }

                        // 读取查询
                        inReply = this.Get_Reply();
                        if (inReply != -1)
                        {
                            switch (inReply)
                            {
                                case 26: // 卡片在检测区允许通过
                                    this.InspectEvent?.Invoke(0);
                                    break;

                                case 27: // 卡片在检测区不允许通过
                                    this.InspectEvent?.Invoke(-1);
                                    break;

                                case 28: // 卡片己装满
                                    this.InspectEvent?.Invoke(-2);
                                    break;

                                case 29: // 委托方应该请求系统区的报警信息
                                    this.InspectEvent?.Invoke(-3);
                                    break;
                                default:
                                    // Any other byte, including an echo of a sent frame, is
                                    // reported as text followed by its decimal value.
                                    this.ErrEvent?.Invoke("收到SBC指令:" + inReply);
                                    break;
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    // The port closed or failed under this pass: the error is reported and the
                    // loop goes on, skipping the port while it stays closed.
                    message = err.Message;
                    this.ErrEvent?.Invoke(err.Message);
                }
                Thread.Sleep(1);
            } while (!ExitMonitorJob);

        }

        /// <summary>
        /// 串口监听线程
        /// </summary>
        private void MonitorJob_Read()
        {
            // Sleeps in 1 ms steps until ExitMonitorJob is set. It reads nothing from the port.
            do
            {
                if (m_Comm.IsOpen)
                {
                  
                }

                Thread.Sleep(1);
            } while (!ExitMonitorJob);
        }

        /// <summary>
        /// 从列表中读取指令 发送
        /// </summary>
        private void SetCommand()
        {
            lock (command)
            {
                if (command.Count > 0)
                {
                    // Takes the oldest command first. The serial write happens inside the lock, so
                    // Set callers wait while a frame is sent.
                    Enum_CMD index = command[0];
                    command.RemoveAt(0);

                    this.Write(index);
                }
            }
        }

        /// <summary>
        /// 从列表中读取参数 发送
        /// </summary>
        private void SetParameter()
        {
            lock (parameter)
            {
                if (parameter.Count > 0)
                {
                    foreach (var entry in parameter)
                    {
                        // Each key goes out as its own eight-byte frame. The map is cleared
                        // afterwards whatever Write returned, so a parameter whose send returned
                        // false is not retried.
                        this.Write(entry.Key, entry.Value);
                    }
                    parameter.Clear();
                }
            }
        }

        /// <summary>
        /// 写指令
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private Boolean Write(Enum_CMD index)
        {

            if (!m_Comm.IsOpen)
            {
                return false;// 返回失败 串口未打开！
            }

            // An Enum_CMD value matched by no case leaves number at 0, and a frame with 0 as
            // payload is still sent.
            byte number = 0;
            switch (index)
            {
                case Enum_CMD.RunSoft:
                    number = 161;
                    break;

                case Enum_CMD.EndSoft:
                    number = 162;
                    break;

                case Enum_CMD.Passed:
                    number = 177;
                    break;

                case Enum_CMD.Failed:
                    number = 178;
                    break;

                case Enum_CMD.FullBox:
                    number = 191;
                    break;

                case Enum_CMD.CallTips:
                    number = 221;
                    break;

                case Enum_CMD.SoftAlarm:
                    number = 222;
                    break;

                case Enum_CMD.SoftReset:
                    number = 223;
                    break;
            }
            // The buffer is larger than needed, but only the four bytes counted by i are written
            // to the port.
            byte[] SendBuffer = new byte[201];
            int i = 0;
            SendBuffer[i] = 0x02; i++;
            SendBuffer[i] = machineByte; i++;
            SendBuffer[i] = number; i++;
            SendBuffer[i] = 0x03; i++;

            // 发送请求命令
            m_Comm.Write(SendBuffer, 0, i);
            // The 1 ms pause after each frame means frames sent in one pass go out at least about
            // 1 ms apart.
            Thread.Sleep(1);
            return true;// 返回成功
        }


        private Boolean Write(byte key, int value)
        {

            if (!m_Comm.IsOpen)
            {
                return false;// 返回失败 串口未打开！
            }

            byte[] SendBuffer = new byte[201];
            string hexText;
            int i = 0;
            SendBuffer[i] = 0x02; i++;
            SendBuffer[i] = machineByte; i++;
            SendBuffer[i] = key; i++;
            // The value becomes hex text padded on the left to four characters. For example, if
            // the helper gives "FF" for 255, padding makes "00FF", which is sent as four ASCII
            // bytes.
            hexText = SmartNet.ConvertHelpers.DEC_to_HEX(value).PadLeft(4, '0');

            Byte[] data = System.Text.Encoding.ASCII.GetBytes(hexText);

            // Only the first four characters are sent. Hex text longer than four characters, for a
            // value above 0xFFFF, loses its trailing digits.
            for (int j = 0; j <= 3; j++)
            {
                SendBuffer[i] = data[j]; i++;
            }
            SendBuffer[i] = 0x03; i++;
            // 发送请求命令
            m_Comm.Write(SendBuffer, 0, i);
            Thread.Sleep(1);
            return true;// 返回成功
        }

        /// <summary>
        /// 等待回应
        /// </summary>
        /// <returns></returns>
        private int WaitReply()
        {

            // WaitReply polls without sleeping for up to 200000 ticks, which is 20 ms at 100 ns
            // per tick. It returns the first byte that arrives, or -2 on timeout.
            DateTime startTime=DateTime.Now;
            long startTicks=startTime.Ticks;

            // 等待回复数据
            do
            {
                if (m_Comm.BytesToRead > 0)
                {
                    return m_Comm.ReadByte();
                }

                startTime = DateTime.Now; //获得当前时间
            } while ((startTime.Ticks - startTicks) <= 200000);//延时20毫秒
            return -2;// 返回失败， 未收到回复
        }

        /// <summary>
        /// 得到应答数据
        /// </summary>
        /// <returns></returns>
        int Get_Reply()
        {
            // Returns one byte when any is buffered, otherwise -1. The -1 lets the caller skip the
            // pass and keeps it apart from WaitReply's timeout value of -2.
            if (m_Comm.BytesToRead > 0)
            {
                return m_Comm.ReadByte();
            }
            else
            {
                return -1;
            }
        }
    }
}
