/*
 * Drives a card reader through native functions in mi.dll behind the AbstractDev interface.
 * GetCardno reads the card's serial as hex text, and Halt makes the same GET_SNR call with the
 * other mode. CardAuthentication only stores a six-byte key in mycardpwd. CardBlockRead and
 * CardBlockWrite copy that key into each native call, so CardAuthentication has to run before
 * them. Every native call passes IntPtr.Zero as the handle and 0 as the address, so Init and Close
 * need to do nothing. The one shared instance comes from GetInstance.
 */
using System;
using System.Runtime.InteropServices;
using DotNet.Business;

namespace DotNet.Business.CardRW
{
    public class YKCardReader : AbstractDev
    {
        /// <summary>
        /// Set by the first GetInstance call and returned by every later call.
        /// </summary>
        private static YKCardReader m_inst;

        [DllImport("mi.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern byte GET_SNR(IntPtr comHandle, int DeviceAddress, byte halt, byte mode, byte[] serial, byte[] value);

        [DllImport("mi.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern byte API_PCDRead(IntPtr comHandle, int DeviceAddress, byte mode, byte add_blk, byte num_blk, byte[] serial, byte[] piccdata);

        [DllImport("mi.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern byte API_PCDWrite(IntPtr comHandle, int DeviceAddress, byte mode, byte add_blk, byte num_blk, byte[] serial, byte[] piccdata);

        [DllImport("mi.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern byte API_ControlBuzzer(IntPtr comHandle, int DeviceAddress, byte freq, byte duration, byte[] value);

        /// <summary>
        /// 卡片的UID （卡片序列号）
        /// </summary>
        private byte[] mypiccserial = new byte[255];
        /// <summary>
        /// Output buffer for GET_SNR, and the source of the card number in GetCardno.
        /// </summary>
        private byte[] myvalue = new byte[255];
        /// <summary>
        /// Key saved by CardAuthentication and sent with every block read or write.
        /// </summary>
        private byte[] mycardpwd = new byte[6];

        public override string GetCardno()
        {
            string mstr = string.Empty;
            try
            {
                // A return value of 0 means success. Any other status leaves mstr empty.
                byte result2 = YKCardReader.GET_SNR(IntPtr.Zero, 0, 0x26, 0, mypiccserial, myvalue);
                if (result2 == 0)
                {
                    // The first four bytes become eight uppercase hex digits. For example, bytes
                    // 1A 2B 3C 4D give "1A2B3C4D".
                    for (int i = 0; i < 4; i++)
                    {
                        mstr = mstr + myvalue[i].ToString("X2");
                    }
                    // A serial of all zeros is treated as no card, so callers get an empty string
                    // in both cases.
                    if (mstr == "00000000")
                    {
                        mstr = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the caller still gets a string, which
                // may be empty.
                CardRWLog.Error(GetType().ToString(), ex.ToString());
            }
            return mstr;
        }

        public override void Halt()
        {
            string mstr = string.Empty;
            try
            {
                // Same call as in GetCardno but with mode 1. The status and the hex text it builds
                // are not passed back to the caller.
                byte result2 = YKCardReader.GET_SNR(IntPtr.Zero, 0, 0x26, 1, mypiccserial, myvalue);
                if (result2 == 0)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        mstr = mstr + myvalue[i].ToString("X2");
                    }
                }
            }
            catch (Exception ex)
            {
                CardRWLog.Error(GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Neither mode nor mBlockNo is used. The key only reaches the card when a later block read
        /// or write is made. pwd must hold at least six bytes, or the copy throws
        /// IndexOutOfRangeException, and only its first six are kept.
        /// </summary>
        public override bool CardAuthentication(bool mode, byte mBlockNo, byte[] pwd)
        {
            for (int i = 0; i < 6; i++)
            {
                mycardpwd[i] = pwd[i];
            }
            return true;
        }

        public override bool CardBlockRead(byte Blockno, byte[] BlockData)
        {
            bool result = false;
            try
            {
                // A new copy of the stored key goes into the parameter that the native signature
                // calls serial.
                byte[] pwd = new byte[6];
                for (int i = 0; i < 6; i++)
                {
                    pwd[i] = mycardpwd[i];
                }
                // Mode 2 with a block count of 1 reads the single block Blockno into BlockData.
                byte result2 = YKCardReader.API_PCDRead(IntPtr.Zero, 0, 2, Blockno, 1, pwd, BlockData);
                if (result2 == 0)
                {
                    result = true;
                }
                else
                {
                    // On a failed read, BlockData is handed to SetBufToZero over its whole length,
                    // so the caller gets no leftover data along with false.
                    SetBufToZero(BlockData, BlockData.Length);
                }
            }
            catch (Exception ex)
            {
                result = false;
                CardRWLog.Error(GetType().ToString(), ex.ToString());
            }
            return result;
        }

        public override bool CardBlockWrite(byte Blockno, byte[] BlockData)
        {
            bool result = false;
            try
            {
                byte[] pwd = new byte[6];
                for (int i = 0; i < 6; i++)
                {
                    pwd[i] = mycardpwd[i];
                }
                // Same arguments as the read. Unlike CardBlockRead, a failed write leaves
                // BlockData as it was.
                byte result2 = YKCardReader.API_PCDWrite(IntPtr.Zero, 0, 2, Blockno, 1, pwd, BlockData);
                if (result2 == 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                CardRWLog.Error(GetType().ToString(), ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns false without calling the reader. The same is true of CardReadVal, CardAddVal
        /// and CardDelVal.
        /// </summary>
        public override bool CardIniVal(byte mBlockNo, byte[] value)
        {
            bool b;
            b = false;
            return b;
        }
        
        public override bool CardReadVal(byte mBlockNo, byte[] mBuf)
        {
            bool b;
            b = false;
            return b;
        }
        
        public override bool CardAddVal(byte mBlockNo, byte[] mBuf)
        {
            bool b;
            b = false;
            return b ;
        }
        
        public override bool CardDelVal(byte mBlockNo, byte[] mBuf)
        {
            bool b;
            b=false;

            return b ;
        }
        

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns></returns>
        public static YKCardReader GetInstance()
        {
            // Built lazily on the first call. The private constructor leaves this as the only way
            // to get an instance.
            if (m_inst == null)
            {
                m_inst = new YKCardReader();
            }
            return m_inst;
        }

        #region BasicCardManager 成员

        public override void Close()
        {
        }

        /// <summary>
        /// port is ignored and the result is always true, because the native calls take no port or
        /// handle here.
        /// </summary>
        public override bool Init(int port)
        {
            bool results = true;
            
            return results;
        }

        public override void PWMBeep(int times)
        {
            byte duration = 0;
            byte[] pbuff = new byte[255];
            // The value is capped to fit the byte duration. For example, 300 becomes 255 and 50
            // stays 50.
            if (times > 255) { duration = 255; } else { duration = (byte)times; }
            // The buzzer status is not checked, so PWMBeep reports nothing back to the caller.
            byte result2 = YKCardReader.API_ControlBuzzer(IntPtr.Zero, 0, 1, duration, pbuff);
        }

        #endregion

        #region 构造函数
        private YKCardReader() { }
        #endregion

    }
}
