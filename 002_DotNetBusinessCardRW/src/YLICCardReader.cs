/*
 * Talks to a card reader over a serial port through one shared instance, created on first use by
 * GetInstance. Bytes arrive on the port's DataReceived thread and are queued as chunks.
 * RecComPortData drains the queue into one frame whose second byte gives its length. GetCardno
 * either sends a five-byte command with an XOR checksum or, in auto-read mode, just waits for the
 * reader's next frame, then formats four bytes of the reply as hex. Init must open the port first,
 * at 9600 baud 8N1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;

namespace DotNet.Business.CardRW
{
    public class YLICCardReader : AbstractDev
    {
        /// <summary>
        /// Reused command buffer; GetCardno overwrites its first five bytes on each call.
        /// </summary>
        byte[] cSendData;
        /// <summary>
        /// 是否已收到串口数据
        /// </summary>
        volatile bool IsRec = false;
        /// <summary>
        /// With the value true, as set here, GetCardno neither clears buffers nor sends a command;
        /// it only waits for a frame the reader sends by itself.
        /// </summary>
        private bool IsAutoReadCard = true;
        List<byte> RecPortList = new List<byte>();
        /// <summary>
        /// Holds byte[] chunks from the receive handler. Enqueue and Dequeue both lock on the queue
        /// itself because they run on different threads.
        /// </summary>
        Queue ByteList = new Queue();
        private SerialPort mpPort;

        /// <summary>
        /// Private so GetInstance is the only way in; the handler is attached once here, so
        /// repeated Init calls do not stack handlers.
        /// </summary>
        private YLICCardReader()
        {
            this.mpPort = new SerialPort();
            mpPort.DataReceived += new SerialDataReceivedEventHandler(mpPort_DataReceived);
            this.cSendData = new byte[64];
        }

        /// <summary>
        /// Runs on a SerialPort worker thread and reads exactly what is buffered at that moment. A
        /// later burst arrives as a separate chunk, which is why frames are reassembled downstream.
        /// </summary>
        void mpPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            IsRec = true;
            int n = mpPort.BytesToRead;
            byte[] buf = new byte[n];
            mpPort.Read(buf, 0, n);
            lock (ByteList)
            {
                ByteList.Enqueue(buf);
            }
        }
        /// <summary>
        /// First waits for any data, spinning up to 2000 Sleep(0) yields. It then polls up to
        /// Readtimes times, sleeping 2 ms whenever the queue is empty; with 200 polls that is at
        /// least about 400 ms. A frame is complete when the byte at index 1, the length byte, plus
        /// 2 is at most the bytes collected; bytes past that are dropped. For example, a length byte
        /// of 8 needs 10 bytes. Returns an empty list when no complete frame arrives.
        /// </summary>
        List<byte> RecComPortData(int Readtimes)
        {
            List<byte> rePortList = new List<byte>();
            bool blIsOK = false;
            int nTimes2 = 0;
            while (IsRec == false)
            {
                nTimes2++;
                System.Threading.Thread.Sleep(0);
                if (nTimes2 > 2000)
                {
                    break;
                }
            }
            int times = 0;
            for (times = 0; times < Readtimes; times++)
            {
                if (ByteList.Count <= 0)
                {
                    System.Threading.Thread.Sleep(2);
                    continue;
                }
                byte[] buf;
                lock (ByteList)
                {
                    buf = (byte[])ByteList.Dequeue();
                }

                rePortList.AddRange(buf);
                // Length is not checked until at least 7 bytes have arrived.
                if (rePortList.Count >= 7)
                {
                    //ES,LE,CMD,INFO
                    byte bytCount = rePortList[1];
                    // A length byte of 0 never completes a frame. IsRec is reset only on success,
                    // so after a timeout the next call skips the initial wait.
                    if (bytCount > 0 && (bytCount + 2) <= rePortList.Count)
                    {
                        rePortList.RemoveRange(bytCount + 2, rePortList.Count - (bytCount + 2));
                        IsRec = false;
                        blIsOK = true;
                        break;
                    }
                }
            }
            if (blIsOK == false)
            {
                rePortList.Clear();
            }
            return rePortList;
        }

        /// <summary>
        /// 获取卡号
        /// </summary>
        /// <returns></returns>
        public override string GetCardno()
        {
            string strCardno = string.Empty;
            List<byte> rePortList = new List<byte>();
            try
            {
                ///命令
                byte[] cMsg = new byte[11];
                int n = 0;
                cSendData[n++] = 0x7f;//STX 
                cSendData[n++] = 0x03;   //LEN 
                cSendData[n++] = 0x02;   ///CMD 
                cSendData[n++] = 0x26;   ///INF0
                // XOR of the first four bytes: 0x7F ^ 0x03 = 0x7C, ^ 0x02 = 0x7E, ^ 0x26 = 0x58,
                // so the checksum byte is 0x58.
                cSendData[n++] = this.SumCheck(this.cSendData, 0, 4); //校验位
                int n2 = 0;
                //如果是死循环读寄存器则不进行清空;
                if (IsAutoReadCard == false)
                {
                    ClearBuffer(); 
                    n2 = this.SendCommData(cSendData, n);
                }
                else
                {
                    // Making n2 equal n lets the check below pass, so the reply is awaited without
                    // anything being sent.
                    n2=n;
                }                
                if (n2 == n)
                {
                    rePortList = RecComPortData(200);
                    if (rePortList.Count>0)
                    {
                        byte[] buf = rePortList.ToArray();
                        // Bytes at indices 6 to 9 become two uppercase hex digits each, so 0x01,
                        // 0x23, 0x45, 0x67 gives "01234567". Any exception, including a reply
                        // shorter than 10 bytes, yields an empty string and is logged.
                        for (int i = 0; i < 4; i++)
                        {
                            strCardno += buf[i + 6].ToString("X2");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                strCardno = string.Empty;
                CardRWLog.Error(this.GetType().ToString(), ex.ToString());
            }
            return strCardno;

        }

        public override void Halt()
        {

        }
        public override bool CardAuthentication(bool mode, byte mBlockNo, byte[] pwd)
        {
            bool result = false;
            return result;
        }
        public override bool CardBlockRead(byte Blockno, byte[] BlockData)
        {
            bool result = false;
            return result;
        }
        public override bool CardBlockWrite(byte Blockno, byte[] BlockData)
        {
            bool result = false;
            return result;
        }
        /// <summary>
        /// Initialize value  
        /// </summary>
        public override bool CardIniVal(byte mBlockNo, byte[] value)
        {
            bool result = false;
            return result;
        }
        /// <summary>
        /// Read value
        /// </summary>
        public override bool CardReadVal(byte mBlockNo, byte[] mBuf)
        {
            bool result = false;
            return result;
        }
        public override bool CardAddVal(byte mBlockNo, byte[] mBuf)
        {
            bool result = false;
            return result;
        }
        public override bool CardDelVal(byte mBlockNo, byte[] mBuf)
        {
            bool result = false;
            return result;
        }

        public uint CardReset()
        {
            uint result = 0;
            return result;
        }
        /// <summary>
        /// Opens the port if needed and returns 0 when that fails. Otherwise it clears pending
        /// input and queued chunks, so only the reply to this command is collected, then writes the
        /// bytes.
        /// </summary>
        private int SendCommData(byte[] buffer, int dwBytesWritten)
        {
            int mLength = -1;
            if (!this.mpPort.IsOpen)
            {
                try
                {
                    this.mpPort.Open();
                }
                catch
                {
                    mLength = 0;
                }
                if (mLength == 0)
                {
                    return 0;
                }
            }
            try
            {
                ClearBuffer();
                mpPort.Write(buffer, 0, dwBytesWritten);
                mLength = dwBytesWritten;
            }
            catch
            {
                mLength = dwBytesWritten;
            }

            return mLength;
        }
        /// <summary>
        /// 清空读写器端口数据
        /// </summary>
        bool ClearBuffer()
        {
            // Resetting IsRec makes RecComPortData wait for fresh data instead of acting on an old
            // arrival flag.
            IsRec = false;
            mpPort.DiscardInBuffer();
            mpPort.DiscardOutBuffer();
            RecPortList.Clear();
            lock (ByteList)
            {
                ByteList.Clear();
            }
            return true;
        }
        /// <summary>
        /// XORs nLen bytes starting at mIndex. It returns 0 without reading when nLen is not
        /// smaller than the array length.
        /// </summary>
        private byte SumCheck(byte[] bData, int mIndex, int nLen)
        {
            byte result = 0;
            if (nLen >= bData.Length)
            {
                return 0;
            }
            for (int i = 0; i < nLen; i++)
            {
                result ^= bData[mIndex + i];
            }
            return result;
        }

        private static YLICCardReader m_inst;

        /// <summary>
        /// Creates the single instance on first call and returns the same object afterwards.
        /// </summary>
        public static YLICCardReader GetInstance()
        {
            if (m_inst == null)
            {
                m_inst = new YLICCardReader();
            }

            return m_inst;
        }
        /// <summary>
        /// Port 3 becomes "COM3". Settings are applied before Open, and any exception from Open,
        /// such as a missing port or one already open, gives false.
        /// </summary>
        public override bool Init(int port)
        {
            bool blRet = false;
            this.mpPort.PortName = "COM" + port.ToString();
            this.mpPort.BaudRate = 9600;
            this.mpPort.StopBits = StopBits.One;
            this.mpPort.DataBits = 8;
            this.mpPort.Parity = Parity.None;
            try
            {
                this.mpPort.Open();
                blRet = true;
            }
            catch
            {
                blRet = false;
            }
            return blRet;
        }


        /// <summary>
        /// Closes only when the port is open, so calling it twice or before Init does nothing.
        /// </summary>
        public override void Close()
        {
            if (this.mpPort != null)
            {
                if (this.mpPort.IsOpen)
                {
                    this.mpPort.Close();
                }
            }
        }
        public override void PWMBeep(int times)
        {

        }
    }
}
