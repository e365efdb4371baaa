/*
 * Abstract base for card readers. Subclasses supply the device operations: opening a port,
 * beeping, finding, authenticating and halting a card, and reading or writing blocks and values.
 * The base class supplies byte helpers. The memcpy methods and SetBufToZero copy or clear arrays
 * one index at a time. The number and money converters all pass through hex strings, giving
 * big-endian byte layouts.
 */
using System;
using System.IO;

namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 读卡设备基类：每种读卡器实现寻卡、认证、块读写等设备操作，
    /// 这里提供各读卡器与卡结构类共用的字节转换函数。
    /// </summary>
    public abstract class AbstractDev
    {
        #region 设备操作
        public abstract bool Init(int port);
        public abstract void Close();
        public abstract void PWMBeep(int times);
        public abstract string GetCardno();
        public abstract void Halt();
        public abstract bool CardAuthentication(bool mode, byte mBlockNo, byte[] pwd);
        public abstract bool CardBlockRead(byte Blockno, byte[] BlockData);
        public abstract bool CardBlockWrite(byte Blockno, byte[] BlockData);
        public abstract bool CardIniVal(byte mBlockNo, byte[] value);
        public abstract bool CardReadVal(byte mBlockNo, byte[] mBuf);
        public abstract bool CardAddVal(byte mBlockNo, byte[] mBuf);
        public abstract bool CardDelVal(byte mBlockNo, byte[] mBuf);
        #endregion

        /// <summary>
        /// 应用程序当前运行路径
        /// </summary>
        public static string AppPath { get { return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName); } }

        #region 满足C++兼容性函数
        /// <summary>
        /// Copies mLen bytes from the start of mSrc to the start of mDest. An index past either
        /// array ends the copy quietly and keeps the bytes already copied.
        /// </summary>
        public void memcpy(byte[] mDest, byte[] mSrc, int mLen)
        {
            try
            {
                for (int i = 0; i < mLen; i++)
                {
                    mDest[i] = mSrc[i];
                }
            }
            catch {; }
        }

        /// <summary>
        /// Reads from mSrc at mOffSet but always writes from mDest[0]. For example, mOffSet 4 and
        /// mLen 2 copy mSrc[4] and mSrc[5] into mDest[0] and mDest[1].
        /// </summary>
        public void memcpy1(byte[] mDest, byte[] mSrc, int mOffSet, int mLen)
        {
            try
            {
                for (int i = 0; i < mLen; i++)
                {
                    mDest[i] = mSrc[mOffSet + i];
                }
            }
            catch {; }
        }

        /// <summary>
        /// 从源的mSrcOffSet处拷贝mLen个字节到目标的mDestOffSet处
        /// </summary>
        public void memcpy2(byte[] mDest, int mDestOffSet, byte[] mSrc, int mSrcOffSet, int mLen)
        {
            // An out-of-range index is caught and ignored, so the caller cannot tell a short copy
            // from a full one.
            try
            {
                for (int i = 0; i < mLen; i++)
                {
                    mDest[mDestOffSet + i] = mSrc[mSrcOffSet + i];
                }
            }
            catch {; }
        }

        /// <summary>
        /// Unlike the memcpy methods this has no catch. An mLen above Buf.Length zeroes the whole
        /// array and then throws IndexOutOfRangeException.
        /// </summary>
        public void SetBufToZero(byte[] Buf, int mLen)
        {
            for (int i = 0; i < mLen; i++)
            {
                Buf[i] = 0;
            }
        }
        #endregion

        #region 串口下发指令时用到的转换函数
        /// <summary>
        /// 十六进制字符串转为len个字节，不足时左补0
        /// </summary>
        public byte[] HexStringToByteArray(string s, int len)
        {
            s = s.Replace("   ", " ");
            // A short string is padded on the left, so "1F4" with len 2 becomes "01F4" and then
            // the bytes 0x01, 0xF4. A string longer than len*2 keeps only its first len*2
            // characters.
            if (s.Length < len * 2)
            {
                int size = len * 2 - s.Length;
                for (int i = 0; i < size; i++)
                {
                    s = '0' + s;
                }
            }
            byte[] Buffer = new byte[len];
            for (int i = 0; i < len; i++)
            {
                Buffer[i] = Convert.ToByte(s.Substring(2 * i, 2), 16);
            }
            return Buffer;
        }

        public string ByteArrayToHexString(byte[] s)
        {
            string str = string.Empty;
            for (int i = 0; i < s.Length; i++)
            {
                str += s[i].ToString("X2");
            }
            return str;
        }

        /// <summary>
        /// 整数按高位在前转为len个字节
        /// </summary>
        public byte[] IntToByteArray(int value, int len)
        {
            // X2 gives at least two uppercase digits and no padding to len. For example, 500 gives
            // "1F4", and HexStringToByteArray widens it to len bytes.
            string str = value.ToString("X2");
            return HexStringToByteArray(str, len);
        }

        public int ByteArrayToInt(byte[] s)
        {
            string str = ByteArrayToHexString(s);
            // Reads the bytes as one big-endian hex number, so {0x01, 0xF4} gives 500.
            return Convert.ToInt32(str, 16);
        }

        /// <summary>
        /// 金额乘10取整后转为len个字节
        /// </summary>
        public byte[] DecimalToByteArray10(decimal value, int len)
        {
            // Stores money in tenths. Convert.ToInt32 rounds half to even, so 12.34 becomes 123
            // and 12.35 becomes 124. For example, 50.5 gives 505, which is 0x01, 0xF9 for len 2.
            int r = Convert.ToInt32(value * 10);
            return IntToByteArray(r, len);
        }

        public decimal ByteArrayToDecimal10(byte[] s)
        {
            int s2 = ByteArrayToInt(s);
            return Convert.ToDecimal(s2) / 10;
        }

        /// <summary>
        /// 字符串按系统默认编码转为字节，不足len个字节时右补空格
        /// </summary>
        public byte[] StringToByteArray(string value, int len)
        {
            // Padding is counted in encoded bytes rather than characters. A value already at or
            // over len bytes is returned as encoded, without padding or cutting.
            int i = System.Text.Encoding.Default.GetBytes(value).Length;
            if (i < len)
            {
                for (int c = 0; c < len - i; c++)
                {
                    value = value + " ";
                }
            }
            return System.Text.Encoding.Default.GetBytes(value);
        }

        public string ByteArrayToString(byte[] value)
        {
            string s = System.Text.Encoding.Default.GetString(value, 0, value.Length);
            // Trim removes the trailing spaces that StringToByteArray pads with, and any other
            // white space at either end.
            return s.Trim();
        }
        #endregion
    }
}
