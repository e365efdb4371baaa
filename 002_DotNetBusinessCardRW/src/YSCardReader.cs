/*
 * Drives a card reader through native functions in OUR_MIFARE.dll behind the AbstractDev
 * interface. GetCardno polls for a card and fills the shared four-byte mypiccserial.
 * CardAuthentication refreshes that serial and authenticates one sector with a six-byte key.
 * CardBlockRead and CardBlockWrite then pass only a block number and a buffer, with no key or
 * serial. So the usual order is GetCardno, then CardAuthentication, then the block calls. The one
 * shared instance comes from GetInstance.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DotNet.Business.CardRW
{
    public class YSCardReader : AbstractDev
    {
        private static YSCardReader m_inst;

        [DllImport("OUR_MIFARE.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern byte picchalt();

        [DllImport("OUR_MIFARE.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern byte pcdbeep(int xms);

        [DllImport("OUR_MIFARE.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern byte piccrequest(byte[] serial);

        [DllImport("OUR_MIFARE.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern byte piccrequestex(byte[] serial);

        [DllImport("OUR_MIFARE.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern byte piccauthkey1(byte[] serial, byte area, byte keyA1B0, byte[] picckey);

        [DllImport("OUR_MIFARE.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern byte piccread(byte block, byte[] piccdata);

        [DllImport("OUR_MIFARE.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern byte piccwrite(byte block, byte[] piccdata);

        [DllImport("OUR_MIFARE.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern byte pcdgetdevicenumber(byte[] devicenumber);

        /// <summary>
        /// 卡片的UID （卡片序列号）
        /// </summary>
        private byte[] mypiccserial = new byte[4];
        
        public override string GetCardno()
        {
            string mstr = string.Empty;
            try
            {
                // The buffer is cleared first, so a failed request can't leave the previous card's
                // serial behind.
                SetBufToZero(mypiccserial, mypiccserial.Length);
                byte ishas = YSCardReader.piccrequest(mypiccserial);
                if (ishas == 0)
                {
                    // Runs only after piccrequest returns 0. Its own status is not checked before
                    // the buffer is turned into hex.
                    YSCardReader.piccrequestex(mypiccserial);
                    mstr = ByteArrayToHexString(mypiccserial);
                }
            }
            catch (Exception ex)
            {
                CardRWLog.Error(GetType().ToString(), ex.ToString());
            }
            return mstr;
        }

        private string getOneTypeIDCardFromByte(byte[] realBuffer)
        {

            // The hex text is parsed as a signed byte and then left-padded with zeros to ten
            // characters. For example, {0x7F} gives "7F", which parses to 127 and becomes
            // "0000000127".
            string m_pCardNo = Convert.ToSByte(byte2hexNum(realBuffer), 16).ToString();
            int length0 = m_pCardNo.Length;
            if (!(length0 == 10))
            {
                // Results already ten or more characters long are returned unchanged, because j is
                // then zero or negative and the loop adds nothing.
                int j = 10 - length0;
                System.Text.StringBuilder buf = new StringBuilder();
                for (int i = 0; i < j; i++)
                {
                    buf.Append("0");
                }
                m_pCardNo = buf.ToString() + m_pCardNo;
            }

            return m_pCardNo;
        }


        /// <summary>
        /// 将byte数组转换为十六进制数据
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static string byte2hexNum(byte[] buffer)
        {
            // A null buffer returns null, and an empty buffer returns an empty string.
            if (buffer != null)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < buffer.Length; i++)
                {
                    // Each byte becomes two uppercase hex digits, with a leading zero added when
                    // needed. For example, {0x0A, 0xFF} gives "0AFF".
                    string s = (((byte)(buffer[i] & 0x00ff))).ToString("x").ToUpper();//后面加".ToUpper()"使返回的字母大写即可
                    if (s.Length == 1)
                    {
                        s = "0" + s;
                    }
                    sb.Append(s);
                }
                return sb.ToString();
            }
            return null;
        }

        public override void Halt()
        {
            // The status from picchalt is not passed on to the caller.
            byte isdone = picchalt();
        }

        public override bool CardAuthentication(bool mode, byte mBlockNo, byte[] pwd)
        {
            bool b = false;
            // A key that is not exactly six bytes is rejected before any native call is made.
            if (pwd.Length != 6)
            {
                return b;
            }
            try
            {
                // The sector is the block number divided by 4. For example, block 9 is in sector
                // 2.
                byte piccarea = (byte)(mBlockNo / 4);
                byte keyA1B0 = 0x0;
                // mode true sends 0 as keyA1B0 and mode false sends 1.
                if (!mode)
                {
                    keyA1B0 = 0x1;
                }
                // The serial is requested again so that piccauthkey1 gets the card that is
                // currently present.
                YSCardReader.piccrequestex(mypiccserial);
                byte isdone = YSCardReader.piccauthkey1(mypiccserial, piccarea, keyA1B0, pwd);
                if (isdone == 0)
                {
                    b = true;
                }
            }
            catch (Exception)
            {
                b = false;
            }

            return b;
        }

        public override bool CardBlockRead(byte Blockno, byte[] BlockData)
        {
            bool isok = false;
            try
            {

                // A status of 0 means success. On failure, BlockData is left as the native call
                // left it, with no clearing.
                byte isdone = YSCardReader.piccread(Blockno, BlockData);
                if (isdone == 0)
                {
                    isok = true;
                }

            }
            catch (Exception ex)
            {
                isok = false;
                CardRWLog.Error(GetType().ToString(), ex.ToString());
            }
            return isok;
        }

        public override bool CardBlockWrite(byte Blockno, byte[] BlockData)
        {
            bool isok = false;
            try
            {

                // Neither a key nor a serial is passed here. The card state comes from the earlier
                // piccauthkey1 call.
                byte isdone = YSCardReader.piccwrite(Blockno, BlockData);
                if (isdone == 0)
                {
                    isok = true;
                }

            }
            catch (Exception ex)
            {
                CardRWLog.Error(GetType().ToString(), ex.ToString());
            }
            return isok;
        }

        /// <summary>
        /// Returns false without calling the reader. The same is true of CardReadVal, CardAddVal
        /// and CardDelVal.
        /// </summary>
        public override 
            bool CardIniVal(byte mBlockNo, byte[] value)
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
        public static YSCardReader GetInstance()
        {
            // Built lazily on the first call. The private constructor leaves this as the only way
            // to get an instance.
            if (m_inst == null)
            {
                m_inst = new YSCardReader();
            }
            return m_inst;
        }

        #region BasicCardManager 成员

        public override void Close()
        {
        }

        /// <summary>
        /// port is ignored and the result is always true, because none of the imported functions
        /// takes a port.
        /// </summary>
        public override bool Init(int port)
        {
            bool results = true;
            
            return results;
        }

        public override void PWMBeep(int times)
        {
            // times is passed through unchanged as the native xms argument, and the status is not
            // checked.
            YSCardReader.pcdbeep(times);
        }

        #endregion

        #region 构造函数
        private YSCardReader() { }
        #endregion

    }
}
