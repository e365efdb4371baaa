/*
 * Reads identity-card text fields and card serial numbers through two native reader libraries, one
 * opened on a serial port and one found and opened by its own port number. The serial path closes
 * and reopens the decoder on every public call, reads or polls, then always closes it again in a
 * finally block. The port number for that path lives in a static field, so every instance shares
 * it and Close acts on whichever port was set last. XZX_GetPeopleCardData slices a fixed-layout
 * byte buffer into an XZX_IDData. XZX_GetPeopleCardData_USB sets the output formats, opens the
 * port, selects the card and lets the library fill an IDCardData in place.
 */
using System;
using System.Text;

namespace DotNet.Business.CardRW
{
    public class XZXPeopleCardReader
    {
        /// <summary>
        /// Port number returned by Syn_FindReader in Init_USB. The USB read uses it and its finally
        /// block closes it, even when the search returned zero or less.
        /// </summary>
        private int m_iPort;

        /// <summary>
        /// Static, so a port set through any instance changes the port that Init opens and Close
        /// closes for all instances.
        /// </summary>
        private static int m_ComPort = 1;

        /// <summary>
        /// Fixed baud passed to XZX_Init on every open; nothing in this class changes it.
        /// </summary>
        private static int m_ComBaud = 115200;

        ////设备操作
        [System.Runtime.InteropServices.DllImport(@"XZX_Port\ThirdInOne.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool XZX_Init(int port, int baud);

        [System.Runtime.InteropServices.DllImport(@"XZX_Port\ThirdInOne.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool XZX_Close(int port);

        [System.Runtime.InteropServices.DllImport(@"XZX_Port\ThirdInOne.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern void XZX_Beep2(byte ON_100ms);

        [System.Runtime.InteropServices.DllImport(@"XZX_Port\ThirdInOne.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern void XZX_Led(bool bOn);

        [System.Runtime.InteropServices.DllImport(@"XZX_Port\ThirdInOne.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool XZX_LoadKey(byte[] mode, byte[] sectionNum, ref byte[] key); //加载密钥

        //////寻卡,用的CPU的读
        [System.Runtime.InteropServices.DllImport(@"XZX_Port\ThirdInOne.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern unsafe bool XZX_LookupCard(byte nType, byte* SerialNum, byte* nSerialLen);

        /////M1cpu密码认证
        [System.Runtime.InteropServices.DllImport(@"XZX_Port\ThirdInOne.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool XZX_Authenticate(byte[] mode, byte[] sectionNum); //[验证密码]

        ///// M1cpu读写数据

        [System.Runtime.InteropServices.DllImport(@"XZX_Port\ThirdInOne.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern unsafe int XZX_ReadMefire(byte Block_Adr, byte* _Data);

        [System.Runtime.InteropServices.DllImport(@"XZX_Port\ThirdInOne.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool XZX_WriteMefire(byte[] Start_Block, ref byte[] data);

        [System.Runtime.InteropServices.DllImport(@"XZX_Port\ThirdInOne.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool XZX_GT_Halt();

        [System.Runtime.InteropServices.DllImport(@"XZX_Port\ThirdInOne.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool XZX_GT_Reset();

        /// <summary>
        /// The functions from this second library return int codes. The callers below treat 0 as
        /// success, except Syn_FindReader, whose positive result is kept as the port number.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_GetCOMBaud(int iPort, ref uint puiBaudRate);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_SetCOMBaud(int iPort, uint uiCurrBaud, uint uiSetBaud);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_OpenPort(int iPort);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_ClosePort(int iPort);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_SetMaxRFByte(int iPort, byte ucByte, int iIfOpen);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_ResetSAM(int iPort, int iIfOpen);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_GetSAMStatus(int iPort, int iIfOpen);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_GetSAMID(int iPort, ref byte pucSAMID, int iIfOpen);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_GetSAMIDToStr(int iPort, ref byte pcSAMID, int iIfOpen);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_StartFindIDCard(int iPort, ref byte pucIIN, int iIfOpen);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_SelectIDCard(int iPort, ref byte pucSN, int iIfOpen);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_ReadBaseMsg(int iPort, ref byte pucCHMsg, ref uint puiCHMsgLen, ref byte pucPHMsg, ref uint puiPHMsgLen, int iIfOpen);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_ReadBaseMsgToFile(int iPort, ref byte pcCHMsgFileName, ref uint puiCHMsgFileLen, ref byte pcPHMsgFileName, ref uint puiPHMsgFileLen, int iIfOpen);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_ReadBaseFPMsg(int iPort, ref byte pucCHMsg, ref uint puiCHMsgLen, ref byte pucPHMsg, ref uint puiPHMsgLen, ref byte pucFPMsg, ref uint puiFPMsgLen, int iIfOpen);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_ReadBaseFPMsgToFile(int iPort, ref byte pcCHMsgFileName, ref uint puiCHMsgFileLen, ref byte pcPHMsgFileName, ref uint puiPHMsgFileLen, ref byte pcFPMsgFileName, ref uint puiFPMsgFileLen, int iIfOpen);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_ReadNewAppMsg(int iPort, ref byte pucAppMsg, ref uint puiAppMsgLen, int iIfOpen);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_GetBmp(int iPort, ref byte Wlt_File);

        /// <summary>
        /// Fills the caller's IDCardData through the ref parameter; the struct's layout must match
        /// what the native side writes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_ReadMsg(int iPortID, int iIfOpen, ref IDCardData pIDCardData);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_ReadFPMsg(int iPortID, int iIfOpen, ref IDCardData pIDCardData, ref byte cFPhotoname);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_FindReader();

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_FindUSBReader();

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_SetPhotoPath(int iOption, ref byte cPhotoPath);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_SetPhotoType(int iType);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_SetPhotoName(int iType);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_SetSexType(int iType);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_SetNationType(int iType);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_SetBornType(int iType);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_SetUserLifeBType(int iType);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_SetUserLifeEType(int iType, int iOption);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_USBHIDM1Reset(int iPort, ref uint pdwCardSN, ref byte pbSize);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_USBHIDM1AuthenKey(int iPort, byte KeyType, byte BlockNo, ref byte pKey);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_USBHIDM1ReadBlock(int iPort, byte BlockNo, ref byte pBlock);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_USBHIDM1WriteBlock(int iPort, byte BlockNo, ref byte pBlock);

        [System.Runtime.InteropServices.DllImport(@"XZX_USB\SynIDCardAPI.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int Syn_USBHIDM1Halt(int iPort);

        private static int m_BeepTime = 10;

        private static int m_ReadTime = 1200;

        private static int m_HaveEM = 0;

        private static int m_HaveMefire = 1;

        /// <summary>
        /// Reads and writes the static m_ComPort, so setting it on one instance affects every
        /// instance.
        /// </summary>
        public int ComPort
        {
            get { return m_ComPort; }
            set { m_ComPort = value; }
        }
        /// <summary>
        /// Copies len bytes one at a time, advancing both offsets. A len of 0 or less copies
        /// nothing, and a range past either array's end throws IndexOutOfRangeException partway
        /// through, leaving dst partly written.
        /// </summary>
        public void mem_copy(byte[] dst, int dst_offst, byte[] src, int src_offst, int len)
        {
            for (int i = 0; i < len; i++)
            {
                dst[dst_offst++] = src[src_offst++];
            }
        }
        /// <summary>
        /// Opens the serial decoder at the fixed baud. Any exception from the native call, such as
        /// a missing library, is turned into false.
        /// </summary>
        private bool Init(int port)
        {
            bool blRet = false;
            // Must come before XZX_Init, which reads the static port number rather than the
            // parameter.
            ComPort = port;
            try
            {
                if (XZX_Init(m_ComPort, m_ComBaud))
                {
                    blRet = true;
                }
                else
                {
                    blRet = false;
                }
            }
            catch (Exception ex)
            {
                blRet = false;
            }
            return blRet;
        }
        ////串口解码器关闭
        private bool Close()
        {
            // Closes the port in the static m_ComPort, not one passed in. Both a false result and
            // an exception give false, and no caller shown here acts on that result.
            bool blRet = false;
            try
            {
                if (XZX_Close(m_ComPort))
                {
                    blRet = true;
                }
                else
                {
                    blRet = false;
                }
            }
            catch (Exception ex)
            {
                blRet = false;
            }
            return blRet;
        }
        /// <summary>
        /// Close, open, read one buffer, slice it into fields, then close in finally. Returns null
        /// when the open fails, when the read returns 0 or less, or when any exception occurs.
        /// </summary>
        public XZX_IDData XZX_GetPeopleCardData(int port)
        {
            try
            {
                // Closes whatever port was last used before reopening on the requested one; the
                // result is ignored so a port that was not open does not block the read.
                Close(); //解码器关闭 
                bool blRet = Init(port); //解码器打开 
                if (blRet == false) return null;
                Int32 ret = 0;
                byte[] buf;
                // The fields parsed below take 240 bytes, and the trailing name field takes 1024
                // more, 1264 in all, which fits in 2048.
                buf = new byte[2048];
                unsafe
                {
                    // Pins the managed array so the native read can write through the pointer
                    // without the garbage collector moving it.
                    fixed (byte* pCh = buf)
                    {
                        ret = XZX_ReadMefire(255, pCh);
                    }
                }
                // Only the sign of the count is checked; a positive count shorter than 1264 still
                // parses the whole layout from the zero-initialised buffer.
                if (ret > 0)
                {
                    byte[] cName = new byte[30];//姓名
                    byte[] cSex = new byte[6];//性别
                    byte[] cNation = new byte[20];//民族
                    byte[] cBorn = new byte[16]; //生日
                    byte[] cAddress = new byte[70];//地址
                    byte[] cIDCardNo = new byte[36];//证件号
                    byte[] cGrantDept = new byte[30];//签发单位
                    byte[] cUserLife = new byte[32];
                    byte[] cPhotoFileName = new byte[1024]; // ASCII型头像文件名，最大1KB
                    ///截取数据段
                    int nBegPosi = 0;
                    ////由于有多个返回值，所以分别获取
                    mem_copy(cName, 0, buf, nBegPosi, 30); nBegPosi += 30;     /* 姓名 */
                    mem_copy(cSex, 0, buf, nBegPosi, 6); nBegPosi += 6;        /* 性别 */
                    mem_copy(cNation, 0, buf, nBegPosi, 20); nBegPosi += 20; /* 民族 */
                    mem_copy(cBorn, 0, buf, nBegPosi, 16); nBegPosi += 16;     /* 出生日期 ，数据格式 20010101 */
                    mem_copy(cAddress, 0, buf, nBegPosi, 70); nBegPosi += 70;/* 住址 */
                    mem_copy(cIDCardNo, 0, buf, nBegPosi, 36); nBegPosi += 36;/* 身份证号码 */
                    mem_copy(cGrantDept, 0, buf, nBegPosi, 30); nBegPosi += 30;/* 签发单位 */
                    mem_copy(cUserLife, 0, buf, nBegPosi, 32); nBegPosi += 32;/* 有效期限 YYYYMMDD-YYYYMMDD  数据格式20201010-20301010*/
                    mem_copy(cPhotoFileName, 0, buf, nBegPosi, 1024);       /* 头像文件名 */
                    XZX_IDData xZX_IDData = new XZX_IDData();
                    // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
                    // .NET Core and later. Replace removes every NUL, not only the trailing
                    // padding, so an unpadded field keeps its full text.
                    xZX_IDData.Name = System.Text.Encoding.Default.GetString(cName).Replace("\0","");//强制转换byte数组
                    xZX_IDData.Nation = System.Text.Encoding.Default.GetString(cNation).Replace("\0", "");
                    xZX_IDData.Sex = System.Text.Encoding.Default.GetString(cSex).Replace("\0", "");
                    xZX_IDData.Born = System.Text.Encoding.Default.GetString(cBorn).Replace("\0", "");
                    xZX_IDData.IDCardNo = System.Text.Encoding.Default.GetString(cIDCardNo).Replace("\0", "");
                    xZX_IDData.Address = System.Text.Encoding.Default.GetString(cAddress).Replace("\0", "");
                    xZX_IDData.GrantDept = System.Text.Encoding.Default.GetString(cGrantDept).Replace("\0", "");
                    xZX_IDData.UserLife = System.Text.Encoding.Default.GetString(cUserLife).Replace("\0", "");
                    return xZX_IDData;
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                // Runs after every return above, including the early null when Init fails, so the
                // port is always closed on the way out.
                Close();
            }
        }

        /// <summary>
        /// Returns null when the decoder cannot be opened, an empty string when no card answers or
        /// an exception occurs, and otherwise eight uppercase hex digits built from the first four
        /// serial bytes.
        /// </summary>
        public unsafe string XZX_GetICCardNO(int port)
        {
            try
            {                   
                Close(); //解码器关闭 

                bool blRet = Init(port); //解码器打开 
                if (blRet == false) return null;
                byte[] nSerialNum = new byte[16];//返回的数据
                byte[] nSerialLen = new byte[16];//返回的数据长度           
                byte[] nSerialNumUID = new byte[4];//返回的数据,UID引用
                Array.Clear(nSerialNum, 0, nSerialNum.Length);
                Array.Clear(nSerialNumUID, 0, nSerialNumUID.Length);
                byte[] byHandle = new byte[4];
                // Both arrays are pinned together so the lookup can write the serial number and
                // its length byte through raw pointers.
                fixed (byte* pSerialNum = nSerialNum)
                {
                    fixed (byte* pSerialLen = nSerialNumUID)
                    {
                        // On success the reader beeps, and the first four bytes of nSerialNum are
                        // used whatever length the lookup reported.
                        if (XZX_LookupCard(1, pSerialNum, pSerialLen) == true)
                        {
                            XZX_Beep2(10);//蜂鸣
                            ////截取读到的字节，数据长度（N+1位传入，读出时为数据长度位读出N位卡号）
                            byte[] b = new byte[1];
                            byte[] c = new byte[1];
                            byte[] d = new byte[1];
                            byte[] e = new byte[1];
                            byte[] f = new byte[1];
                            int nBegPosi = 0;
                            ////由于有多个返回值，所以分别获取
                            mem_copy(b, 0, nSerialNum, nBegPosi, 1); nBegPosi++;     //  卡序列号
                            mem_copy(c, 0, nSerialNum, nBegPosi, 1); nBegPosi++;     //  卡序列号
                            mem_copy(d, 0, nSerialNum, nBegPosi, 1); nBegPosi++;     //  卡序列号
                            mem_copy(e, 0, nSerialNum, nBegPosi, 1);      //  卡序列号
                            mem_copy(f, 0, byHandle, 0, 1);      //  卡序列号
                            // BitConverter.ToString on a one-byte array gives two uppercase hex
                            // digits without a hyphen, so bytes 0x12, 0xAB, 0x03, 0xFF become
                            // "12ABFF03"'s pieces "12", "AB", "03", "FF".
                            string b16 = BitConverter.ToString(b);
                            string c16 = BitConverter.ToString(c);
                            string d16 = BitConverter.ToString(d);
                            string e16 = BitConverter.ToString(e);
                            // Concatenated in buffer order, so the example bytes give "12AB03FF".
                            return b16 + c16 + d16 + e16;                            
                        }
                        return "";
                    }
                }
            }
            catch (Exception ex)
            {
                return "";
            }
            finally
            {
                // Closes the decoder in every outcome, including after the null return when Init
                // fails.
                Close();
            }
        }
        /// <summary>
        /// Searches for a reader and keeps the returned value as m_iPort whether or not it is
        /// positive; only a positive value counts as found.
        /// </summary>
        private bool Init_USB()
        {
            int ret = 0;
            try
            {
                uint[] intCardSN = new uint[1];
                ret = Syn_FindReader();
                m_iPort = ret;
                if (ret > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Find the reader, set output formats, open the port, set the RF frame size, find and
        /// select the card, then read into CardMsg. True only when Syn_ReadMsg returns 0.
        /// </summary>
        public bool XZX_GetPeopleCardData_USB(ref IDCardData CardMsg)
        {
            int ret, port, len;
            try
            {
                bool blRet = Init_USB();
                if (blRet == false) return false;
                byte[] pucIIN = new byte[4];
                byte[] pucSN = new byte[8];
                port = m_iPort;
                len = 0;
                // Output formats are set on every call before the port is opened, so each read
                // returns text sex and nation and YYYYMMDD dates as the inline notes describe.
                Syn_SetPhotoType(0);//照片的位图格式
                Syn_SetSexType(1);  //性别（1文字，2代码）
                Syn_SetNationType(1); //民族（1文字 2代码）
                Syn_SetBornType(1); //出生日期( 1:YYYYMMDD   2:YYYY年MM月DD日 )
                Syn_SetUserLifeBType(1); //有效期起始日期( 1:YYYYMMDD   2:YYYY年MM月DD日 )
                Syn_SetUserLifeEType(1, 1); //有效期截止日期( 1:YYYYMMDD   2:YYYY年MM月DD日;option:1只有截止日期、2起始日期与截止日期都有)
                if (Syn_OpenPort(port) == 0)
                {
                    if (Syn_SetMaxRFByte(port, 60, 0) == 0)
                    {
                        // The codes from the find and select calls are overwritten; only
                        // Syn_ReadMsg's code decides the result.
                        ret = Syn_StartFindIDCard(port, ref pucIIN[0], 0);
                        ret = Syn_SelectIDCard(port, ref pucSN[0], 0);
                        ret = Syn_ReadMsg(port, 0, ref CardMsg);//USB没有其他参数
                        if (ret == 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                // The close is wrapped in its own try so a failure there cannot replace the return
                // value already chosen or raise from finally.
                try
                {
                    Syn_ClosePort(m_iPort);
                }
                catch (Exception ex)
                {
                }
            }
        }
    }
    /// <summary>
    /// Plain holder filled by XZX_GetPeopleCardData with NUL-stripped strings. Fields that call
    /// does not assign stay null.
    /// </summary>
    public class XZX_IDData
    {
        public string Name;
        public string Nation;
        public string Born;
        public string Address;
        public string IDCardNo;
        public string GrantDept;
        public string UserLife;
        public string PhotoFileName;
        public string Sex;
    }
}
