/*
 * Reads second-generation identity cards through a native reader library and returns the card
 * fields as decoded strings. It can also read the UID of a contactless card. ReadPeopleInfo finds,
 * selects and reads a card. It then copies the text block and the photo block into the shared
 * PeopleInfo buffer, and the two-byte type sign into byFgnCardSign. Every field property and
 * HeaderImage later slices that same buffer, choosing offsets from the type sign, so a successful
 * ReadPeopleInfo must come before any property is read. The one instance comes from GetInstance,
 * and the port in cCVR_USBCOM is used by Init and by every identity-card call.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 读二代身份证
    /// </summary>
    public class HXJ15PeopleCardReader : AbstractDev
    {
        /// <summary>
        /// PiccMemActive in GetCardno writes the 4-byte UID of the contactless card here, and the
        /// hex card number is built from these bytes.
        /// </summary>
        byte[] mypiccserial = new byte[4]; //用于保存寻到卡的卡序列号


        /// <summary>
        /// Holds the text block from offset 0 for 255 bytes and the 1024-byte photo block from
        /// offset 256, so 1280 of its 1288 bytes are filled; every field property and HeaderImage
        /// read their data from here.
        /// </summary>
        private byte[] PeopleInfo = new byte[1288];//使用系统返回的长度根据身份证类型不固定
        /// <summary>
        /// Two-byte type sign copied from text bytes 248 and 249 on a successful read. Each
        /// property compares it with 0x49, 0x4a or 0x59 (second byte 0x00) to pick a field layout.
        /// Any other value, including the initial zeros, falls through to the standard layout.
        /// </summary>
        private byte[] byFgnCardSign = new byte[2];
        /// <summary>
        /// Output buffers for SDT_StartFindIDCard and SDT_SelectIDCard respectively.
        /// </summary>
        private byte[] CardPUCIIN = new byte[255];
        private byte[] pucManaMsg = new byte[255];
        /// <summary>
        /// Raw text message filled by SDT_ReadBaseMsg; only its first 255 bytes are moved into
        /// PeopleInfo.
        /// </summary>
        private byte[] pucCHMsg = new byte[255];
        /// <summary>
        /// Raw photo message filled by SDT_ReadBaseMsg; only its first 1024 bytes are moved into
        /// PeopleInfo at offset 256.
        /// </summary>
        private byte[] pucPHMsg = new byte[3024];
        /// <summary>
        /// Lengths written back by SDT_ReadBaseMsg through ref; the copies into PeopleInfo use
        /// fixed sizes instead of these values.
        /// </summary>
        private uint puiCHMsgLen = 0;
        private uint puiPHMsgLen = 0;
        /// <summary>
        /// Port number passed to Init and to every identity-card call, 1001 unless changed through
        /// cCVR_USBCOM.
        /// </summary>
        private int CVR_USBCOM = 1001;
        private bool IsRec = false;
        /// <summary>
        /// Single instance created on demand by GetInstance and shared by all callers.
        /// </summary>
        private static HXJ15PeopleCardReader m_inst;
        //身份证读卡dll
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "SDT_StartFindIDCard", CallingConvention = CallingConvention.StdCall)]
        private static extern int SDT_StartFindIDCard(int iPort, byte[] pucManaInfo, int iIfOpen);

        /// <summary>
        /// Second step of a read, after finding; SAM_SelectCard treats a returned status of 0x90 as
        /// success.
        /// </summary>
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "SDT_SelectIDCard", CallingConvention = CallingConvention.StdCall)]
        private static extern int SDT_SelectIDCard(int iPort, byte[] pucManaMsg, int iIfOpen);

        /// <summary>
        /// Third step of a read: fills the text and photo buffers and reports their lengths;
        /// ReadPeopleInfo treats a returned status of 0x90 as success.
        /// </summary>
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "SDT_ReadBaseMsg", CallingConvention = CallingConvention.StdCall)]
        private static extern int SDT_ReadBaseMsg(int iPort, byte[] pucCHMsg, ref uint puiCHMsgLen, byte[] pucPHMsg, ref uint puiPHMsgLen, int iIfOpen);

        /// <summary>
        /// 接触非接触式身份证阅读卡 返回身份证(文本+图片)与追加地址
        /// </summary>
        /// <param name="iPort"></param>
        /// <param name="pucCHMsg"></param>
        /// <param name="puiCHMsgLen"></param>
        /// <param name="pucPHMsg"></param>
        /// <param name="puiPHMsgLen"></param>
        /// <param name="pucFPMsg"></param>
        /// <param name="puiFPMsgLen"></param>
        /// <param name="iIfOpen"></param>
        /// <returns></returns>
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "SDT_ReadBaseFPMsg", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int SDT_ReadBaseFPMsg(int iPort, byte[] pucCHMsg, ref uint puiCHMsgLen,
            byte[] pucPHMsg, ref uint puiPHMsgLen, byte[] pucFPMsg, ref uint puiFPMsgLen, int iIfOpen);

        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "SDT_GetSAMIDToStr", CallingConvention = CallingConvention.StdCall)]
        private extern static int SDT_GetSAMIDToStr(int iPort, StringBuilder pcSAMID, int iIfOpen);
        //返回弹性文本数据
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "SDT_ReadNewAppMsg", CallingConvention = CallingConvention.StdCall)]
        private static extern int SDT_ReadNewAppMsg(int iPort, byte[] pucAppMsg, ref uint puiAppMsgLen, int iIfOpen);

        //解wlt格式为bmp格式
        [DllImport("DLL_File.dll", EntryPoint = "unpack", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int unpack(byte[] pi_szSrcWltData, byte[] szDstPicData, int iIsSaveToBmp);

        //解wlt格式为bmp格式
        [DllImport("WltRS.dll", EntryPoint = "GetBmp", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GetBmp(StringBuilder Wlt_File, int intf);

        /// <summary>
        /// Opens the reader on a port at a baud rate; Init treats a return of 0 as success.
        /// </summary>
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "CarderOpen", CallingConvention = CallingConvention.StdCall)]
        private static extern int CarderOpen(int iCom, int iBaud);
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "CarderClose", CallingConvention = CallingConvention.StdCall)]
        private static extern int CarderClose();
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "CardActive", CallingConvention = CallingConvention.StdCall)]
        private static extern int CardActive(byte ucCardNo, byte[] ATR, ref int nATRLen);
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "CardAPDU", CallingConvention = CallingConvention.StdCall)]
        private static extern int CardAPDU(byte ucCardNo, byte[] CApdu, int nCAPDULen, byte[] RApdu, ref int nRAPDULen, double OutTime);
        /// <summary>
        /// Activates a contactless card, writing its type into the first buffer and its UID into
        /// the second; GetCardno treats a return of 0 as success.
        /// </summary>
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "PiccMemActive", CallingConvention = CallingConvention.StdCall)]
        private static extern int PiccMemActive(UInt16 usDelayTimes, byte[] pucCardType, byte[] pucUID);
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "PiccMemAuthSector", CallingConvention = CallingConvention.StdCall)]
        private static extern int PiccMemAuthSector(byte ucSectorNo, byte ucKeyType, byte[] ucKey);

        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "PiccMemReadBlock", CallingConvention = CallingConvention.StdCall)]
        private static extern int PiccMemReadBlock(byte ucBlockNo, byte[] ucBlockData);
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "PiccMemWriteBlock", CallingConvention = CallingConvention.StdCall)]
        private static extern int PiccMemWriteBlock(byte ucBlockNo, byte[] ucBlockData);
        [DllImport("HxgcDeviceApi_J10.dll", EntryPoint = "PiccMemHalt", CallingConvention = CallingConvention.StdCall)]
        private static extern int PiccMemHalt();
        #region -----IC卡部分-----
        /// <summary>
        /// 获取卡号
        /// </summary>
        /// <returns></returns>
        public override string GetCardno()
        {
            // Stays empty unless activation returns 0, so an empty result covers both "no card"
            // and a thrown exception.
            string cardUID = string.Empty;
            try
            {
                //激活卡片
                byte[] cardType = new byte[1];
                mypiccserial.Initialize();
                // A delay argument of 0 is passed, and the UID lands in mypiccserial for
                // conversion to hex below.
                int iresult = PiccMemActive(0x00, cardType, mypiccserial);
                if (iresult == 0)
                {
                    // The card is halted once its UID is in hand, before the bytes are formatted.
                    PiccMemHalt();
                    cardUID = ByteArrayToHexString(mypiccserial);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the native calls are logged here, and the empty string is
                // returned.
                CardRWLog.Error(GetType().ToString(), e.ToString());
            }
            return cardUID;
        }
        #endregion

        public override void Halt()
        {
        }
        /// <summary>
        /// 块验证
        /// </summary>
        /// <param name="mode">模式k=false,k=true</param>
        /// <param name="mBlockNo">块号</param>
        /// <param name="pwd">密码</param>
        /// <returns></returns>
        public override bool CardAuthentication(bool mode, byte mBlockNo, byte[] pwd)
        {
            bool flag = false;
            // A key of any length other than 6 bytes returns false at once. A null key throws
            // here, because this check sits before the try block.
            if (pwd.Length != 6)
            {
                return flag;
            }
            try
            {
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 读取指定块
        /// </summary>
        /// <param name="Blockno">块号</param>
        /// <param name="BlockData">数据</param>
        /// <returns></returns>
        public override bool CardBlockRead(byte Blockno, byte[] BlockData)
        {
            bool flag = false;
            try
            {
            }
            catch (Exception e)
            {
                flag = false;
                CardRWLog.Error(GetType().ToString(), e.ToString());
            }
            return flag;
        }

        /// <summary>
        /// 写指定块
        /// </summary>
        /// <param name="Blockno"></param>
        /// <param name="BlockData"></param>
        /// <returns></returns>
        public override bool CardBlockWrite(byte Blockno, byte[] BlockData)
        {
            bool flag = false;
            try
            {
            }
            catch (Exception e)
            {
                CardRWLog.Error(GetType().ToString(), e.ToString());
            }
            return flag;
        }
        public override bool CardIniVal(byte mBlockNo, byte[] value)
        {
            bool flag = false;
            return flag;
        }
        public override bool CardReadVal(byte mBlockNo, byte[] mBuf)
        {

            bool flag = false;
            return flag;
        }

        /// <summary>
        /// 增加值
        /// </summary>
        /// <param name="mBlockNo">块号</param>
        /// <param name="mBuf">数据 长度4</param>
        /// <returns></returns>
        public override bool CardAddVal(byte mBlockNo, byte[] mBuf)
        {
            bool flag = false;
            return flag;
        }

        /// <summary>
        /// 减
        /// </summary>
        /// <param name="mBlockNo">块号</param>
        /// <param name="mBuf">数据4字节</param>
        /// <returns></returns>
        public override bool CardDelVal(byte mBlockNo, byte[] mBuf)
        {
            int vLen = 0;
            bool flag = false;
            return flag;
        }
        /// <summary>
        /// 按逻辑异或校验
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="mIndex"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        private byte SumCheck(byte[] bData, int mIndex, int nLen)
        {
            // Accumulates the XOR of nLen bytes starting at mIndex; for example, the bytes 0x12
            // and 0x34 give 0x26.
            byte bCS = 0;
            // Returns 0 when nLen is not shorter than the whole array, and a caller cannot tell
            // this apart from a checksum that really is 0. mIndex plus nLen must also stay within
            // bData, or the loop throws.
            if (nLen >= bData.Length)
            {
                return 0;
            }
            for (int i = 0; i < nLen; i++)
            {
                bCS ^= bData[mIndex + i];
            }
            return bCS;
        }
        /// <summary>
        /// 获取身份证号码类型
        /// 户口簿身份证1
        /// 外国人永久居留证:3
        /// 武装警察身份证:11
        /// </summary>
        public int IDCardType
        {
            get
            {
                // Type 11 for sign 0x49 or 0x59, type 3 for 0x4a, and 1 for anything else,
                // including a reader that has never completed a read.
                if ((byFgnCardSign[0] == 0x49 || byFgnCardSign[0] == 0x59) && byFgnCardSign[1] == 0x00)
                    //军官离退休证 返回'Y'的ASCII码（59H）也按此处理
                    return 11;
                else if (byFgnCardSign[0] == 0x4a && byFgnCardSign[1] == 0x00)
                    return 3;
                else
                    return 1;
            }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get
            {
                byte[] bName;
                // Each branch decodes a fixed byte span as UTF-16 little-endian text and strips
                // spaces and NUL padding. A 30-byte span yields at most 15 characters, a 70-byte
                // span 35 and a 120-byte span 60.
                if (byFgnCardSign[0] == 0x49 && byFgnCardSign[1] == 0x00)
                {
                    //军官、武警、离退休证
                    bName = new byte[120];
                    // For the 0x49 layout the name field runs 120 bytes from offset 0, four times
                    // the standard width.
                    Array.Copy(PeopleInfo, 0, bName, 0, 120);
                    string sName = System.Text.Encoding.Unicode.GetString(bName, 0, 120).Replace(" ", "");
                    return sName.Replace(" ", "").Replace("\0", "");
                }
                else if (byFgnCardSign[0] == 0x4a && byFgnCardSign[1] == 0x00)
                {
                    //军官、外国人永居住证
                    bName = new byte[30];
                    memcpy1(bName, PeopleInfo, 0, 30);
                    string sName = System.Text.Encoding.Unicode.GetString(bName, 0, 30).Replace(" ", "");
                    return sName.Replace(" ", "").Replace("\0", "");
                }
                else if (byFgnCardSign[0] == 0x59 && byFgnCardSign[1] == 0x00)
                {
                    //台湾居民居住证
                    bName = new byte[70];
                    // For the 0x59 layout the name starts at byte 52, the same place where the
                    // standard layout keeps its address.
                    Array.Copy(PeopleInfo, 52, bName, 0, 70);
                    string sName = System.Text.Encoding.Unicode.GetString(bName, 0, 70).Replace(" ", "");
                    return sName.Replace(" ", "").Replace("\0", "");
                }
                else
                {
                    bName = new byte[30];
                    memcpy1(bName, PeopleInfo, 0, 30);
                    string sName = System.Text.Encoding.Unicode.GetString(bName, 0, 30).Replace(" ", "");
                    return sName.Replace(" ", "").Replace("\0", "");
                }
            }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex
        {
            get
            {
                int nSex = 0;
                byte[] bSex = new byte[2];//性别
                // The sex code sits at byte 120 for the 0x49 and 0x59 layouts and at offset 30 for
                // the others.
                if (byFgnCardSign[0] == 0x49 && byFgnCardSign[1] == 0x00)
                {
                    //军官、武警、离退休证
                    Array.Copy(PeopleInfo, 120, bSex, 0, 2);
                }
                else if (byFgnCardSign[0] == 0x4a && byFgnCardSign[1] == 0x00)
                {
                    //军官、外国人永居住证
                    memcpy1(bSex, PeopleInfo, 30, 2);
                }
                else if (byFgnCardSign[0] == 0x59 && byFgnCardSign[1] == 0x00)
                {
                    //台湾居住证
                    Array.Copy(PeopleInfo, 120, bSex, 0, 2);
                }
                else
                {
                    memcpy1(bSex, PeopleInfo, 30, 2);
                }
                //转换
                nSex = bSex[0] - 0x30;
                string sSex = string.Empty;
                // Only the low byte of the UTF-16 digit is used: '1' (0x31) gives 1 and 男, '2'
                // gives 2 and 女, and a zeroed field gives -48 and 未知.
                switch (nSex)
                {
                    case 0x1:
                        sSex = "男";
                        break;
                    case 0x2:
                        sSex = "女";
                        break;
                    default:
                        sSex = "未知";
                        break;
                }
                return sSex;
            }
        }


        /// <summary>
        /// 民族
        /// </summary>
        public string Nation
        {
            get
            {
                byte[] bNation;
                int nNation = 0;//民族
                // The 0x49 and 0x59 layouts hold the nation as up to three text characters. The
                // 0x4a layout has no nation field and returns an empty string. The standard layout
                // holds a two-digit code that ConvNation maps to a name.
                if (byFgnCardSign[0] == 0x49 && byFgnCardSign[1] == 0x00)
                {
                    //军官、武警、离退休证
                    bNation = new byte[6];
                    Array.Copy(PeopleInfo, 152, bNation, 0, 6);
                    return System.Text.Encoding.Unicode.GetString(bNation).Replace(" ", "").Replace("\0", "");
                }
                else if (byFgnCardSign[0] == 0x4a && byFgnCardSign[1] == 0x00)
                {
                    //军官、外国人永居住证
                    return "";
                }
                else if (byFgnCardSign[0] == 0x59 && byFgnCardSign[1] == 0x00)
                {
                    //台湾居住证
                    bNation = new byte[6];
                    Array.Copy(PeopleInfo, 242, bNation, 0, 6);
                    return System.Text.Encoding.Unicode.GetString(bNation).Replace(" ", "").Replace("\0", "");
                }
                else
                {
                    bNation = new byte[4];
                    memcpy1(bNation, PeopleInfo, 32, 4);
                    // The low bytes of both digits are used. Example: code "01" is the
                    // bytes 30 00 31 00, so bNation[0] is 0x30, bNation[2] is 0x31 and the code is 1 (汉).
                    nNation = (bNation[0] - 0x30) * 10 + (bNation[2] - 0x30);
                    // A zeroed field gives (0-48)*10+(0-48) = -528, which ConvNation turns into
                    // 未知.
                    return ConvNation(nNation);
                }
            }
        }


        /// <summary>
        /// Maps codes 1 to 56 to nation names; zero, negative numbers and any other value give 未知.
        /// </summary>
        private string ConvNation(int nNation)
        {
            string sNation = "";
            switch (nNation)
            {
                case 1:
                    sNation = "汉";
                    break;
                case 2:
                    sNation = "蒙古";
                    break;
                case 3:
                    sNation = "回";
                    break;
                case 4:
                    sNation = "藏";
                    break;
                case 5:
                    sNation = "维吾尔";
                    break;
                case 6:
                    sNation = "苗";
                    break;
                case 7:
                    sNation = "彝";
                    break;
                case 8:
                    sNation = "壮";
                    break;
                case 9:
                    sNation = "布依";
                    break;
                case 10:
                    sNation = "朝鲜";
                    break;
                case 11:
                    sNation = "满";
                    break;
                case 12:
                    sNation = "侗";
                    break;
                case 13:
                    sNation = "瑶";
                    break;
                case 14:
                    sNation = "白";
                    break;
                case 15:
                    sNation = "土家";
                    break;
                case 16:
                    sNation = "哈尼";
                    break;
                case 17:
                    sNation = "哈萨克";
                    break;
                case 18:
                    sNation = "傣";
                    break;
                case 19:
                    sNation = "黎";
                    break;
                case 20:
                    sNation = "傈僳";
                    break;
                case 21:
                    sNation = "佤";
                    break;
                case 22:
                    sNation = "畲";
                    break;
                case 23:
                    sNation = "高山";
                    break;
                case 24:
                    sNation = "拉祜";
                    break;
                case 25:
                    sNation = "水";
                    break;
                case 26:
                    sNation = "东乡";
                    break;
                case 27:
                    sNation = "纳西";
                    break;
                case 28:
                    sNation = "景颇";
                    break;
                case 29:
                    sNation = "柯尔克孜";
                    break;
                case 30:
                    sNation = "土";
                    break;
                case 31:
                    sNation = "达斡尔";
                    break;
                case 32:
                    sNation = "仫佬";
                    break;
                case 33:
                    sNation = "羌";
                    break;
                case 34:
                    sNation = "布朗";
                    break;
                case 35:
                    sNation = "撒拉";
                    break;
                case 36:
                    sNation = "毛南";
                    break;
                case 37:
                    sNation = "仡佬";
                    break;
                case 38:
                    sNation = "锡伯";
                    break;
                case 39:
                    sNation = "阿昌";
                    break;
                case 40:
                    sNation = "普米";
                    break;
                case 41:
                    sNation = "塔吉克";
                    break;
                case 42:
                    sNation = "怒";
                    break;
                case 43:
                    sNation = "乌孜别克";
                    break;
                case 44:
                    sNation = "俄罗斯";
                    break;
                case 45:
                    sNation = "鄂温克";
                    break;
                case 46:
                    sNation = "德昴";
                    break;
                case 47:
                    sNation = "保安";
                    break;
                case 48:
                    sNation = "裕固";
                    break;
                case 49:
                    sNation = "京";
                    break;
                case 50:
                    sNation = "塔塔尔";
                    break;
                case 51:
                    sNation = "独龙";
                    break;
                case 52:
                    sNation = "鄂伦春";
                    break;
                case 53:
                    sNation = "赫哲";
                    break;
                case 54:
                    sNation = "门巴";
                    break;
                case 55:
                    sNation = "珞巴";
                    break;
                case 56:
                    sNation = "基诺";
                    break;
                default:
                    sNation = "未知";
                    break;
            }
            return sNation;
        }
        /// <summary>
        /// 生日
        /// </summary>
        public string Born
        {
            get
            {
                byte[] bBorn = new byte[16];
                // The birth date is 16 bytes, eight UTF-16 digits, at byte 220 for the 0x49 and
                // 0x59 layouts and at byte 36 otherwise.
                if (byFgnCardSign[0] == 0x49 && byFgnCardSign[1] == 0x00)
                {
                    //军官、武警、离退休证
                    Array.Copy(PeopleInfo, 220, bBorn, 0, 16);
                }
                else if (byFgnCardSign[0] == 0x4a && byFgnCardSign[1] == 0x00)
                {
                    //军官、外国人永居住证
                    Array.Copy(PeopleInfo, 36, bBorn, 0, 16);
                }
                else if (byFgnCardSign[0] == 0x59 && byFgnCardSign[1] == 0x00)
                {
                    //台湾居住证
                    Array.Copy(PeopleInfo, 220, bBorn, 0, 16);

                }
                else
                {
                    Array.Copy(PeopleInfo, 36, bBorn, 0, 16);
                }

                // Type 1 gives the 年月日 form, and the remaining spaces and NULs are then stripped.
                string sBorn = ConvBorn(bBorn, 1);
                return sBorn.Replace(" ", "").Replace("\0", "");
            }
        }
        /// <summary>
        /// Splits 16 bytes of UTF-16 text into a 4-character year (bytes 0 to 7), a 2-character
        /// month (bytes 8 to 11) and a 2-character day (bytes 12 to 15). It then joins them
        /// according to nType: type 1 and any unlisted value use 年, 月 and 日, type 2 uses hyphens
        /// and type 3 uses dots.
        /// </summary>
        private string ConvBorn(byte[] cDate, int nType)
        {
            byte[] bPart = new byte[4];
            byte[] cYear = new byte[10];
            byte[] cMonth = new byte[6];
            byte[] cDay = new byte[6];
            memcpy(cYear, cDate, 8);
            // Month and day are staged through the 4-byte bPart before being placed in their own
            // buffers.
            for (int i = 0; i < 4; i++)
            {
                bPart[i] = cDate[8 + i];
            }
            memcpy(cMonth, bPart, 4);
            for (int i = 0; i < 4; i++)
            {
                bPart[i] = cDate[12 + i];
            }
            memcpy(cDay, bPart, 4);
            // NUL padding is removed from each part before they are joined.
            string sYear = System.Text.Encoding.Unicode.GetString(cYear, 0, 8).Replace("\0", "");
            string sMonth = System.Text.Encoding.Unicode.GetString(cMonth, 0, 4).Replace("\0", "");
            string sDay = System.Text.Encoding.Unicode.GetString(cDay, 0, 4).Replace("\0", "");
            string sBorn;

            switch (nType)
            {
                case 1:
                    // Only type 1 checks for 长期. When the year text trims to that word, month and
                    // day are dropped and the word alone is returned. Born, UserLifeBeginDate and
                    // UserLifeEndDate all pass type 1, so this case applies to each of them.
                    if (sYear.Trim() == "长期")
                        sBorn = sYear;
                    else
                        sBorn = sYear + "年" + sMonth + "月" + sDay + "日";
                    break;
                case 2:
                    // Types 2 and 3 skip the 长期 check and always join all three parts.
                    sBorn = sYear + "-" + sMonth + "-" + sDay;
                    break;
                case 3:
                    sBorn = sYear + "." + sMonth + "." + sDay;
                    break;
                default:
                    sBorn = sYear + "年" + sMonth + "月" + sDay + "日";
                    break;
            }
            return sBorn;
        }
        /// <summary>
        /// 住址
        /// </summary>
        public string Address
        {
            get
            {
                byte[] bAddress = new byte[70];
                // Only the standard and 0x4a layouts carry an address, 70 bytes (35 characters) at
                // byte 52; the 0x49 and 0x59 layouts return an empty string.
                if (byFgnCardSign[0] == 0x49 && byFgnCardSign[1] == 0x00)
                {
                    //军官、武警、离退休证
                    return "";
                }
                else if (byFgnCardSign[0] == 0x4a && byFgnCardSign[1] == 0x00)
                {
                    //军官、外国人永居住证
                    Array.Copy(PeopleInfo, 52, bAddress, 0, 70);
                    string sAddress = System.Text.Encoding.Unicode.GetString(bAddress, 0, 70).Replace(" ", "").Replace("\0", "");
                    return sAddress.Replace(" ", "").Replace("\0", "");
                }
                else if (byFgnCardSign[0] == 0x59 && byFgnCardSign[1] == 0x00)
                {
                    //台湾居住证
                    return "";
                }
                else
                {
                    Array.Copy(PeopleInfo, 52, bAddress, 0, 70);
                    string sAddress = System.Text.Encoding.Unicode.GetString(bAddress, 0, 70).Replace(" ", "").Replace("\0", "");
                    return sAddress.Replace(" ", "").Replace("\0", "");
                }
            }
        }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string IDCardNo
        {
            get
            {
                byte[] bIDCardNo;
                // Every layout reads the number from byte 122. The 0x49 layout takes 30 bytes (15
                // characters), and the other layouts take 36 bytes (18 characters).
                if (byFgnCardSign[0] == 0x49 && byFgnCardSign[1] == 0x00)
                {
                    //军官、武警、离退休证
                    bIDCardNo = new byte[30];
                    Array.Copy(PeopleInfo, 122, bIDCardNo, 0, 30);
                    return System.Text.Encoding.Unicode.GetString(bIDCardNo).Replace(" ", "").Replace("\0", "");
                }
                else if (byFgnCardSign[0] == 0x4a && byFgnCardSign[1] == 0x00)
                {
                    //军官、外国人永居住证
                    bIDCardNo = new byte[36];
                    Array.Copy(PeopleInfo, 122, bIDCardNo, 0, 36);
                    return System.Text.Encoding.Unicode.GetString(bIDCardNo).Replace(" ", "").Replace("\0", "");
                }
                else if (byFgnCardSign[0] == 0x59 && byFgnCardSign[1] == 0x00)
                {
                    //台湾居住证
                    bIDCardNo = new byte[36];
                    Array.Copy(PeopleInfo, 122, bIDCardNo, 0, 36);
                    return System.Text.Encoding.Unicode.GetString(bIDCardNo).Replace(" ", "").Replace("\0", "");
                }
                else
                {
                    bIDCardNo = new byte[36];
                    Array.Copy(PeopleInfo, 122, bIDCardNo, 0, 36);
                    return System.Text.Encoding.Unicode.GetString(bIDCardNo).Replace(" ", "").Replace("\0", "");
                }
            }
        }

        /// <summary>
        /// 签发机关
        /// </summary>
        public string GDept
        {
            get
            {
                // The issuing authority is read from offset 158 for every card type; byFgnCardSign
                // is not consulted.
                byte[] bGDept = new byte[30];
                memcpy1(bGDept, PeopleInfo, 158, 30);
                string sGDept = System.Text.Encoding.Unicode.GetString(bGDept, 0, 30).Replace(" ", "").Replace("\0", "");
                return sGDept;
            }
        }

        /// <summary>
        /// 证卡生效开始日期
        /// </summary>
        public string UserLifeBeginDate
        {
            get
            {
                byte[] bUserLifeBeginDate = new byte[16];
                // The start date is read from offset 188 and the end date in UserLifeEndDate from
                // offset 204, each 16 bytes formatted by ConvBorn type 1.
                memcpy1(bUserLifeBeginDate, PeopleInfo, 188, 16);
                string sUserLifeBeginDate = ConvBorn(bUserLifeBeginDate, 1);
                return sUserLifeBeginDate.Replace(" ", "").Replace("\0", "");
            }
        }
        /// <summary>
        /// 证卡生效结束日期
        /// </summary>
        public string UserLifeEndDate
        {
            get
            {
                byte[] bUserLifeEndDate = new byte[16];
                // An end field holding 长期 comes back as that word alone, because of the check in
                // ConvBorn.
                memcpy1(bUserLifeEndDate, PeopleInfo, 204, 16);
                string sUserLifeEndDate = ConvBorn(bUserLifeEndDate, 1);
                return sUserLifeEndDate.Replace(" ", "").Replace("\0", "");
            }
        }

        /// <summary>
        /// 照片
        /// </summary>
        public string IDPic
        {
            get
            {
                // Returns the 1024 undecoded photo bytes from offset 256 as Base64, which is 1368
                // characters; HeaderImage is the method that turns the same bytes into a bitmap
                // file.
                byte[] bIDPic = new byte[1024];
                memcpy1(bIDPic, PeopleInfo, 256, 1024);
                return Convert.ToBase64String(bIDPic);


            }
        }
        /// <summary>
        /// wlt转换为bmp格式保存
        /// </summary>
        /// <returns></returns>
        public string HeaderImage()
        {
            // The same 1024 photo bytes that IDPic returns are written to zp.wlt in the 身份证读取照片
            // folder under AppPath. File.Create replaces any earlier file there.
            byte[] wltbuffer = new byte[1024];
            string fileName = string.Empty;

            try
            {
                memcpy1(wltbuffer, PeopleInfo, 256, 1024);
                string filePath = AppPath + "\\身份证读取照片";
                // File.Create throws if the folder does not exist, and the empty catch below then
                // leaves the result as an empty string.
                FileStream fs = File.Create(filePath + "\\" + "zp.wlt");
                fs.Write(wltbuffer, 0, 1024);
                fs.Close();
                StringBuilder sb = new StringBuilder();
                sb.Append(filePath + "\\zp.wlt");
                //解wlt为bmp格式照片
                int ret = GetBmp(sb, 2);
                if (ret == 1)
                {
                    fileName = filePath + "\\zp.bmp";
                }
            }
            catch
            {

            }
            return fileName;
        }
        /// <summary>
        /// 读基础信息 返回 0成功 非0失败
        /// </summary>
        /// <returns></returns>
        public int ReadPeopleInfo()
        {
            // Stays -1 if the read status is anything other than 0x90 or if an exception is
            // thrown. A result of -11 means no card was found, and -2 means selection failed.
            int nRet = -1;
            try
            {
                // All three working buffers are cleared before the find step.
                SetBufToZero(PeopleInfo, PeopleInfo.Length);
                SetBufToZero(pucCHMsg, pucCHMsg.Length);
                SetBufToZero(pucPHMsg, pucPHMsg.Length);
                //寻卡
                uint findstate = SAM_FindCard();
                if (findstate == 0)
                {
                    nRet = -11;
                    return nRet;
                }
                //选卡
                findstate = SAM_SelectCard();
                if (findstate == 0)
                {
                    nRet = -2;
                    return nRet;
                }

                // Both length values are written back through ref, and the returned status decides
                // whether the buffers are copied.
                int state = SDT_ReadBaseMsg(CVR_USBCOM, pucCHMsg, ref puiCHMsgLen, pucPHMsg, ref puiPHMsgLen, 1);

                if (state == 0x90)
                {
                    // byFgnCardSign is only replaced here, so a failed read leaves the previous
                    // card's sign in place.
                    Array.Copy(pucCHMsg, 248, byFgnCardSign, 0, 2);
                    // Text goes into PeopleInfo from offset 0 for 255 bytes, and photo data from
                    // offset 256 for 1024 bytes. Every property offset and the 256 used by IDPic
                    // and HeaderImage depend on this arrangement.
                    memcpy1(PeopleInfo, pucCHMsg, 0, 255);
                    memcpy2(PeopleInfo, 256, pucPHMsg, 0, 1024);
                    nRet = 0;
                }
            }
            catch (Exception e)
            {
                CardRWLog.Error(GetType().ToString(), e.ToString());
            }
            return nRet;
        }
        /// <summary>
        /// 寻卡
        /// </summary>
        /// <returns></returns>
        private uint SAM_FindCard()
        {
            // Returns 1 only when the find call reports status 0x9F; any other status or an
            // exception gives 0.
            uint uiRet = 0;
            try
            {
                int state = SDT_StartFindIDCard(CVR_USBCOM, CardPUCIIN, 1);
                if (state == 0x9F)
                {
                    uiRet = 1;
                }
            }
            catch (Exception e)
            {
                CardRWLog.Error(GetType().ToString(), e.ToString());
                uiRet = 0;
            }
            return uiRet;
        }

        /// <summary>
        /// 用IIN来选卡 
        /// </summary>
        /// <returns></returns>
        private uint SAM_SelectCard()
        {
            // Returns 1 only when the select call reports status 0x90; any other status or an
            // exception gives 0.
            uint uiRet = 0;
            try
            {
                int state = SDT_SelectIDCard(CVR_USBCOM, pucManaMsg, 1);
                if (state == 0x90)
                {
                    uiRet = 1;
                }
            }
            catch (Exception e)
            {
                CardRWLog.Error(GetType().ToString(), e.ToString());
                uiRet = 0;
            }
            return uiRet;
        }

        /// <summary>
        /// 身份证读卡器端口号
        /// </summary>
        public int cCVR_USBCOM
        {
            // Read by Init and by every identity-card call, so a new value takes effect on the
            // next such call.
            set { CVR_USBCOM = value; }
            get { return CVR_USBCOM; }
        }

        /// <summary>
        /// 获取本类的唯一实例
        /// </summary>
        /// <returns>身份证读卡器实例</returns>
        public static HXJ15PeopleCardReader GetInstance()
        {
            // Creates the instance on the first call and returns the same object afterwards; the
            // private constructor below leaves no other way to obtain one.
            if (m_inst == null)
            {
                m_inst = new HXJ15PeopleCardReader();
            }
            return m_inst;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        private HXJ15PeopleCardReader()
        {

        }

        /// <summary>
        /// 初始化读卡器COM口参数
        /// </summary>
        /// <param name="port">读卡器COM口值</param>
        /// <returns>True:成功 False:失败</returns>
        public override bool Init(int port)
        {
            // Opens the reader on the port held in CVR_USBCOM at 115200 baud, so set cCVR_USBCOM
            // before calling Init. A return of 0 gives true, and any other return or an exception
            // gives false.
            bool ret = false;
            try
            {
                int res = CarderOpen(CVR_USBCOM, 115200);
                if (res == 0)
                {
                    ret = true;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// 关闭读卡器
        /// </summary>
        public override void Close()
        {
            // Counterpart of Init, closing the reader through the same native library.
            CarderClose();
        }
        /// <summary>
        /// 读卡器播放声音
        /// </summary>
        /// <param name="times">次数</param>
        public override void PWMBeep(int times)
        {

        }
    }
}
