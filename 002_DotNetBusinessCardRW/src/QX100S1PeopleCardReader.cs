/*
 * Wraps the native SSSE32.dll reader library so a desk card reader can be driven through the
 * AbstractDev interface, as one shared instance returned by GetInstance. Init opens the device
 * named "USB1" and keeps the returned handle in Rhandle, which GetCardno, ReadPeopleInfo, PWMBeep
 * and Close pass back to the library. ReadPeopleInfo reads an identity card and, on success,
 * stores the card type in icardType. The Nation, Address and IDCardType getters branch on that
 * type, while each text property fetches its field through a library getter that takes no handle.
 * The expected order is Init, then ReadPeopleInfo, then the properties, then Close.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 二代证读卡器
    /// </summary>
    public class QX100S1PeopleCardReader : AbstractDev
    {
        private int ret;

        //DLL库API函数
        #region
        [DllImport("SSSE32.dll")]
        public static extern int ICC_Reader_Open(StringBuilder dev_Name);	//连通设备
        /// <summary>
        /// Takes the handle that ICC_Reader_Open returned and that this class keeps in Rhandle.
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int ICC_Reader_Close(int ReaderHandle);	//关闭设备

        
        /// <summary>
        /// StringBuilder parameters in these imports act as caller-allocated output buffers: the
        /// marshaller hands the native side a writable buffer sized by the builder's Capacity, so
        /// callers must reserve enough room before the call.
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int Rcard(int ReaderHandle, Byte ctime, int track, Byte[] rlen, StringBuilder data);//刷卡

        [DllImport("SSSE32.dll")]
        public static extern int ICC_ScanCodeSM(int ReaderHandle, byte ctime, StringBuilder QRCodeInfo, int WFlag);//上位机扫描用户条码命令
        [DllImport("SSSE32.dll")]
        public static extern int ICC_CtrScanCode(int ReaderHandle, int inFlae, int WFlag);//扫描控制命令
        [DllImport("SSSE32.dll")]
        public static extern int ICC_ScanCodeStar(int ReaderHandle, StringBuilder QRCodeInfo, int WFlag);//上位机开启连续扫描二维条码命令
        [DllImport("SSSE32.dll")]
        public static extern int ICC_ScanCodeStop(int ReaderHandle, StringBuilder QRCodeInfo, int WFlag);//上位机关闭连续扫描二维条码命令
        [DllImport("SSSE32.dll")]
        public static extern int ICC_ScanCodeRead(int ReaderHandle, StringBuilder QRCodeInfo);//读取扫描代码
        [DllImport("SSSE32.dll")]
        public static extern int ICC_PosBeep(int ReaderHandle, Byte time);		//蜂鸣

        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_SetTypeA(int ReaderHandle);		//设置A型卡

        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_Select(int ReaderHandle, Byte cardtype);//选取卡片类型

        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_Request(int ReaderHandle);			//寻卡



        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_anticoll(int ReaderHandle, Byte[] uid);			//防冲突
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_Authentication_Pass(int ReaderHandle, Byte Mode, Byte SecNr, Byte[] PassWord);//验证密钥
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_Read(int ReaderHandle, Byte Addr, Byte[] Data);		//读
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_Write(int ReaderHandle, Byte Addr, Byte[] Data);		//写

        [DllImport("SSSE32.dll")]
        public static extern int StrToHex(StringBuilder strIn, int len, Byte[] HexOut);			//字符串转换成16进制
        [DllImport("SSSE32.dll")]
        public static extern int HexToStr(Byte[] strIn, int inLen, StringBuilder strOut);			//16进制转换成字符串

        [DllImport("SSSE32.dll")]
        public static extern int ICC_Reader_pre_PowerOn(int ReaderHandle, Byte SLOT, Byte[] Response);//预上电
        [DllImport("SSSE32.dll")]
        public static extern int ICC_Reader_Application(int ReaderHandle, Byte SLOT, int Lenth_of_Command_APDU, Byte[] Command_APDU, Byte[] Response_APDU);//流动上电
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_PowerOnTypeA(int ReaderHandle, Byte[] Response);//TypeA非接触预上电
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_Application(int ReaderHandle, int Lenth_of_Command_APDU, Byte[] Command_APDU, Byte[] Response_APDU);//非接触流动上电

        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_SSCardInfo1(int ReaderHandle, StringBuilder pSSCardID, StringBuilder pIDNum, StringBuilder pName, byte[] pSex, byte[] pBorn);	//读取社保卡正反面信息
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_CardInfo(int ReaderHandle, byte[] sn, byte[] date, byte[] kh, byte[] kh_len, int iType);	//读取交通部卡信息
        [DllImport("SSSE32.dll")]
        public static extern int ICC_GetBankCardNo(int ReaderHandle, int nType, byte[] bankCardNo, byte[] kh_len);	//读取银行卡账号
        [DllImport("SSSE32.dll")]
        public static extern int ICC_DispSound(int ReaderHandle, int nType, int nMode); //语音播报
        [DllImport("SSSE32.dll")]
        public static extern int ICC_GetInputPass(int ReaderHandle, int ctime, byte[] rlen, int start, int stop, byte[] cpass);	//读取输入密码
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_ReadIDMsg(int RHandle, StringBuilder pBmpFile, StringBuilder pName, StringBuilder pSex, StringBuilder pNation,
            StringBuilder pBirth, StringBuilder pAddress, StringBuilder pCertNo, StringBuilder pDepartment, StringBuilder pEffectData, StringBuilder pExpire, StringBuilder pErrMsg); //新sam业务 PICC_Reader_ReadIDCard
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_Read_CardID(int ReaderHandle, byte[] UID);	//获取身份证卡号
        /// <summary>
        /// blent is passed by ref, so the library can write a value back into the caller's
        /// variable.
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int ICC_SelscetScan(int ReaderHandle, byte[] pCodeInfo, ref int blent);	//选择扫描
        [DllImport("SSSE32.dll")]
        public static extern int ICC_StopSelscetScan(int ReaderHandle);	//停止选择扫描
        [DllImport("SSSE32.dll")]
        public static extern int iReadCardBas(int iType, byte[] pOutInfo);
        [DllImport("SSSE32.dll")]
        public static extern int iReadCardBasKH(int iType, byte[] pOutInfo);
        [DllImport("SSSE32.dll")]
        public static extern int iReadCardBas_HSM_Step1(int iType, byte[] pOutInfo);
        [DllImport("SSSE32.dll")]
        public static extern int iReadCardBas_HSM_Step2(byte[] pKey, byte[] pOutInfo);
        /// <summary>
        /// 卡介质读取
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int M1UID(int Rhandle, byte[] M1UID);


        /// <summary>
        /// 15693卡防冲突
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_Inventory(int Rhandle, byte[] resp);
        /// <summary>
        /// 15693卡读块
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_15693_Read(int Rhandle, byte blockAddr, byte[] resp);
        /// <summary>
        /// 15693卡写块
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_15693_Write(int Rhandle, byte blockAddr, byte[] data, byte[] resp);
        /// <summary>
        /// 设置15693卡的AFI功能
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_AFI(int Rhandle, byte[] data, byte[] resp);

        /// <summary>
        /// 设置15693卡的DSFID功能
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_DSFID(int Rhandle, byte[] data, byte[] resp);
        /// <summary>
        /// 读取15693卡系统信息
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_SystemInfor(int Rhandle, byte[] resp);
        /// <summary>
        /// 15693锁卡
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_LockDataBlock(int Rhandle, byte blockAddr, byte[] resp);
        /// <summary>
        /// ReadPeopleInfo treats a zero result from this call as success and only then queries
        /// GetCardType.
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int PICC_Reader_ReadIDCard(int ReaderHandle, StringBuilder err);
        /// <summary>
        /// Takes no reader handle; its result is stored in icardType, whose values 0, 1, 2 and 4
        /// are the ones the properties below distinguish.
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int GetCardType();
        /// <summary>
        /// This getter and those after it take only an output buffer and no handle; the properties
        /// call them with 100-character StringBuilders, and HeaderImage gives GetBmpFile 200.
        /// </summary>
        [DllImport("SSSE32.dll")]
        public static extern int GetName(StringBuilder name);
        [DllImport("SSSE32.dll")]
        public static extern int GetSex(StringBuilder sex);
        [DllImport("SSSE32.dll")]
        public static extern int GetNation(StringBuilder Nation);
        [DllImport("SSSE32.dll")]
        public static extern int GetBirth(StringBuilder Birth);
        [DllImport("SSSE32.dll")]
        public static extern int GetAddress(StringBuilder Address);
        [DllImport("SSSE32.dll")]
        public static extern int GetCertNo(StringBuilder CertNo);
        [DllImport("SSSE32.dll")]
        public static extern int GetDepartemt(StringBuilder Departemt);
        [DllImport("SSSE32.dll")]
        public static extern int GetEffectDate(StringBuilder EffectDate);
        [DllImport("SSSE32.dll")]
        public static extern int GetExpireDate(StringBuilder ExpireDate);
        [DllImport("SSSE32.dll")]
        public static extern int GetBmpFile(StringBuilder pBmpfilepath);           //取照片
        [DllImport("SSSE32.dll")]
        public static extern int GetEnName(StringBuilder EnName);      //取英文名称
        [DllImport("SSSE32.dll")]
        public static extern int GetNationalityCode(StringBuilder NationalityCode); //国籍编码
        [DllImport("SSSE32.dll")]
        public static extern int GetTXZHM(StringBuilder txzhm);    //取台湾居民来往内地通行证号码
        [DllImport("SSSE32.dll")]
        public static extern int GetTXZQFCS(StringBuilder txzqfcs);    //取台湾居民来往内地通行证签发次数
        [DllImport("SSSE32.dll")]
        public static extern int GetHZCS(StringBuilder txzqfcs);
        #endregion

        /// <summary>
        /// 取得卡ID
        /// </summary>
        /// <returns></returns>
        public override string GetCardno()
        {
            // Stays empty unless the UID read succeeds, so a failed read and an exception both
            // give callers an empty string.
            string s_CardID = string.Empty;
            try
            {
                Byte[] ID = new Byte[1];
                mypiccserial.Initialize();
                // M1UID writes the card UID into the shared 4-byte field mypiccserial; only a zero
                // status leads to hex conversion through ByteArrayToHexString, so any other status
                // leaves the result empty.
                int res = M1UID(Rhandle, mypiccserial);
                if (res == 0)
                {
                    s_CardID = ByteArrayToHexString(mypiccserial);
                }
            }
            catch (Exception e)
            {//异常处理
                // Exceptions from the native call, such as DllNotFoundException when SSSE32.dll
                // cannot be loaded, are logged with the class name and not rethrown.
                CardRWLog.Error(GetType().ToString(), e.ToString());
            }
            return s_CardID;
        }
        /// <summary>
        /// 停止射频
        /// </summary>
        public override void Halt()
        {

        }
        /// <summary>
        /// 校验密钥
        /// </summary>
        /// <param name="mode">key验证模式: false:KEY_A验证,ture:KEY_B验证</param>
        /// <param name="mBlockNo">块数据块</param>
        /// <param name="pwd">密钥数组</param>
        /// <returns></returns>
        public override bool CardAuthentication(bool mode, byte mBlockNo, byte[] pwd)
        {
            bool returnValue = false;
            // Keys must be exactly 6 bytes; any other length returns false before the library is
            // involved.
            if (pwd.Length != 6) return returnValue;
            try
            {
            }
            catch (Exception e)
            {//异常处理
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// 读取块数据
        /// </summary>
        /// <param name="Blockno"></param>
        /// <param name="BlockData"></param>
        /// <returns></returns>
        public override bool CardBlockRead(byte Blockno, byte[] BlockData)
        {
            bool returnValue = false;
            try
            {
            }
            catch (Exception e)
            {//异常处理
                returnValue = false;
                CardRWLog.Error(GetType().ToString(), e.ToString());
            }
            return returnValue;
        }

        /// <summary>
        /// 写块数据数据
        /// </summary>
        /// <param name="Blockno"></param>
        /// <param name="BlockData"></param>
        /// <returns></returns>
        public override bool CardBlockWrite(byte Blockno, byte[] BlockData)
        {
            bool returnValue = false;
            try
            {          
            }
            catch (Exception e)
            {//异常处理
                CardRWLog.Error(GetType().ToString(), e.ToString());
            }
            return returnValue;
        }

        /// <summary>
        /// 卡初始化值
        /// </summary>
        /// <param name="mBlockNo"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool CardIniVal(byte mBlockNo, byte[] value)
        {
            bool returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// 读卡值
        /// </summary>
        /// <param name="mBlockNo"></param>
        /// <param name="mBuf"></param>
        /// <returns></returns>
        public override bool CardReadVal(byte mBlockNo, byte[] mBuf)
        {
            bool returnValue = false;
            return returnValue;
        }
        /// <summary>
        /// 卡累加值，金额(扇区管理密码)
        /// </summary>
        /// <param name="mBlockNo"></param>
        /// <param name="mBuf"></param>
        /// <returns>false:fail true：success</returns>
        public override bool CardAddVal(byte mBlockNo, byte[] mBuf)
        {
            bool returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// 卡值递减,金额
        /// </summary>
        /// <param name="mBlockNo"></param>
        /// <param name="mBuf"></param>
        /// <returns></returns>
        public override bool CardDelVal(byte mBlockNo, byte[] mBuf)
        {
            int val = 0;
            bool res = false;
            return res;
        }

        /// <summary>
        /// SXR与PSAM卡异或运算
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="mIndex"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        private Byte SumCheck(Byte[] bData, int mIndex, int nLen)
        {
            // XORs nLen bytes starting at mIndex: for bData {0x12, 0x34, 0x56}, mIndex 0 and nLen
            // 2, the result is 0x12 ^ 0x34 = 0x26.
            Byte temp = 0;
            int Index;
            // The guard compares only nLen with the array length, so nLen equal to or above it
            // returns 0 (nLen 3 on a 3-byte array gives 0). An nLen of 0 or less also yields 0
            // because the loop never runs, and an mIndex + nLen past the end throws
            // IndexOutOfRangeException.
            if (nLen >= bData.Length) return 0;

            for (Index = 0; Index < nLen; Index++)
                temp ^= bData[mIndex + Index];
            return temp;
        }

        /// <summary>
        /// Maps the library's card type to another code: 0 gives 1, 1 and 4 give 11, 2 gives 3, and
        /// any other value, 3 included, falls back to 1. Before any successful ReadPeopleInfo,
        /// icardType is 0, so the result is 1.
        /// </summary>
        public int IDCardType
        {
            get
            {
                if (icardType == 0) return 1;
                if (icardType == 1) return 11;
                if (icardType == 2) return 3;
                if (icardType == 4) return 11;
                return 1;
            }
        }

        public string Name
        {
            get
            {
                // The status returned by GetName is discarded, so the string is whatever the
                // library left in the 100-character buffer.
                StringBuilder Msg = new StringBuilder(100);
                GetName(Msg);
                return Msg.ToString();
            }
        }

        public string Sex
        {
            get
            {
                StringBuilder Msg = new StringBuilder(100);
                GetSex(Msg);
                return Msg.ToString();
            }
        }

        public string Nation
        {
            get
            {
                StringBuilder Msg = new StringBuilder(100);
                // Nation is read only when the card type is 0; every other type returns an empty
                // string without calling the library.
                if (icardType == 0)
                {
                    GetNation(Msg);
                    return Msg.ToString();
                }
                else return "";
            }
        }

        public string Born
        {
            get
            {
                // Returns the library's birth text unchanged; unlike the validity-date properties,
                // it does not strip spaces or NUL characters.
                StringBuilder Msg = new StringBuilder(100);
                GetBirth(Msg);
                return Msg.ToString();
            }
        }
        /// <summary>
        /// Formats a date stored as UTF-16 text in cDate: bytes 0-7 hold the year (four
        /// characters), bytes 8-11 the month and bytes 12-15 the day (two characters each), so
        /// cDate needs at least 16 bytes.
        /// </summary>
        private string ConvBorn(byte[] cDate, int nType)
        {
            // Buf stages the four month bytes and is then reused for the four day bytes; y, m and
            // d are larger than needed, and only their first 8, 4 and 4 bytes are decoded.
            byte[] Buf = new byte[4];
            byte[] y = new byte[10];
            byte[] m = new byte[6];
            byte[] d = new byte[6];
            memcpy(y, cDate, 8);			//从第560开始年月日
            int i = 0;
            for (; i < 4; i++) Buf[i] = cDate[8 + i];
            memcpy(m, Buf, 4);				//月
            for (i = 0; i < 4; i++) Buf[i] = cDate[12 + i];
            memcpy(d, Buf, 4);				//日

            string strYear, strMonth, strDay, strDate;
            // NUL characters are removed after decoding, so a field padded with zero bytes shrinks
            // to its visible characters.
            strYear = System.Text.Encoding.Unicode.GetString(y, 0, 8).Replace("\0", "");
            strMonth = System.Text.Encoding.Unicode.GetString(m, 0, 4).Replace("\0", "");
            strDay = System.Text.Encoding.Unicode.GetString(d, 0, 4).Replace("\0", "");
            // With year "2001", month "05" and day "09", nType 2 gives "2001-05-09", 3 gives
            // "2001.05.09", and 1 or any other value gives "2001年05月09日".
            switch (nType)
            {
                case 1:
                    // Only type 1 passes the "长期" marker through as the whole date instead of
                    // appending month and day.
                    if (strYear.Trim() == "长期") strDate = strYear;
                    else strDate = strYear + "年" + strMonth + "月" + strDay + "日";
                    break;
                case 2:
                    strDate = strYear + "-" + strMonth + "-" + strDay;
                    break;
                case 3:
                    strDate = strYear + "." + strMonth + "." + strDay;
                    break;
                default:
                    strDate = strYear + "年" + strMonth + "月" + strDay + "日";
                    break;
            }
            return strDate;
        }
        public string Address
        {
            get
            {
                StringBuilder Msg = new StringBuilder(100);
                // The library is queried only for card types 0 and 2; every other type gets an
                // empty string without a library call.
                if (icardType == 0 ||
                    icardType == 2)
                {
                    GetAddress(Msg);
                    return Msg.ToString();
                }
                else return "";
            }
        }

        public string IDCardNo
        {
            get
            {
                StringBuilder Msg = new StringBuilder(100);
                // The certificate number comes straight from GetCertNo with its status ignored and
                // no trimming.
                GetCertNo(Msg);
                return Msg.ToString();
            }
        }
        /// <summary>
        /// Always empty; no library call backs this property.
        /// </summary>
        public string GDept
        {
            get
            {
                return "";
            }
        }
        public string UserLifeBeginDate
        {
            get
            {
                StringBuilder Msg = new StringBuilder(100);
                GetEffectDate(Msg);
                // Spaces and NUL characters are both removed, so "2015 01 01" comes back as
                // "20150101"; UserLifeEndDate applies the same cleanup.
                return Msg.ToString().Replace(" ", "").Replace("\0", "");
            }
        }

        public string UserLifeEndDate
        {
            get
            {
                StringBuilder Msg = new StringBuilder(100);
                GetExpireDate(Msg);
                return Msg.ToString().Replace(" ", "").Replace("\0", "");
            }
        }
        /// <summary>
        /// Always empty; HeaderImage is the member that asks the library for the photo file.
        /// </summary>
        public string IDPic
        {
            get
            {
                return "";
            }
        }
        public string HeaderImage()
        {
            byte[] RetBuff = new byte[1024];
            string filepath = String.Empty;
            try
            {
                // GetBmpFile writes a file path into a 200-character buffer and its status is not
                // checked; if the call throws, the empty filepath string is returned instead.
                StringBuilder pBmppath = new StringBuilder(200);
                GetBmpFile(pBmppath);
                return pBmppath.ToString();
            }
            catch
            {
                return filepath;
            }
        }

        /// <summary>
        /// 身份证读取（标准卡:为国内身份证，非标准卡为外国人永久身份证，港澳回乡证，台胞证）
        /// </summary>
        /// <returns></returns>
        public int ReadPeopleInfo()
        {
            // Stays -1 only when the native call throws; otherwise it carries the library's
            // status.
            int statue = -1;
            try
            {				
                StringBuilder err = new StringBuilder(100);
                statue = PICC_Reader_ReadIDCard(Rhandle, err);
                // icardType changes only on success, so after a failed read the properties keep
                // using the type from the last successful read.
                if (statue == 0)
                    icardType = GetCardType();//获得身份证的类型
                
            }
            catch (Exception ex)
            {
                CardRWLog.Error(this.GetType().ToString(), ex.ToString());
            }
            return statue;
        }
        private uint SAM_FindCard()
        {
            uint status = 0;			
            return status;
        }
        private uint SAM_SelectCard()
        {
            uint status = 0;		
            return status;
        }

        /// <summary>
        /// Created lazily on the first GetInstance call. Later calls return the same object, so
        /// Rhandle and icardType are shared by all callers, and the private constructor prevents
        /// any other instance.
        /// </summary>
        private static QX100S1PeopleCardReader m_inst = null;
        public static QX100S1PeopleCardReader GetInstance()
        {
            if (m_inst == null)
            {
                m_inst = new QX100S1PeopleCardReader();
            }
            return m_inst;
        }
        /// <summary>
        /// UID buffer written by M1UID in GetCardno and reused on every call.
        /// </summary>
        private byte[] mypiccserial = new byte[4];
        /// <summary>
        /// Holds -99 until Init runs; Init replaces it with whatever ICC_Reader_Open returns,
        /// negative failure values included.
        /// </summary>
        private int Rhandle = -99;
        /// <summary>
        /// Device name handed to ICC_Reader_Open by Init.
        /// </summary>
        private StringBuilder devname = new StringBuilder("USB1");
        private byte[] PeopleInfo = new byte[1288];
        private byte[] byFgnCardSign = new byte[2];
        /// <summary>
        /// Set only by ReadPeopleInfo after a successful read; IDCardType, Nation and Address
        /// branch on it.
        /// </summary>
        private int icardType = 0;
        private bool IsRec = false;
        private QX100S1PeopleCardReader()
        {
        }
        public override bool Init(int port)
        {
            bool success = false;
            try
            {
                // Any non-negative handle counts as connected. If the call throws, Rhandle keeps
                // its previous value and false is returned.
                Rhandle = ICC_Reader_Open(devname);
                if (Rhandle >= 0)
                {
                    success = true;//连接成功
                }
            }
            catch
            {
                success = false;//连接失败	
            }
            return success;
        }
        public override void Close()
        {
            // Rhandle is not reset here, so it still holds the closed handle afterwards.
            ICC_Reader_Close(Rhandle);
        }
        public override void PWMBeep(int times)
        {
            // The int is cast to byte without a range check; in the default unchecked context, 300
            // becomes 44 and -1 becomes 255.
            ICC_PosBeep(Rhandle, (byte)times);
        }
    }
}
