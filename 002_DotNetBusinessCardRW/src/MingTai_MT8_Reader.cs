/*
 * Drives an ID-card reader through a native library and turns its answers into text fields, a
 * birth date and a photo file path. Native entry points are declared as extern methods. The
 * instance handle icdev is opened by Init, used by ReadPeopleInfo and released by Close, so Init
 * must succeed before that read. GetIDCardInfo and GetIDCardInfoWithPhoto instead open and close
 * their own connection on each call, fill a fresh IDCard object, and report problems through its
 * Message1 text instead of throwing. All three read paths fetch ten indexed fields and reformat
 * the date fields by inserting dots.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 名台MT8身份证读取
    /// </summary>
    public class MingTai_MT8_Reader : AbstractDev
    {
        /// <summary>
        /// Shared instance handed out by GetInstance; it stays null until the first call, and every
        /// later call returns the same object.
        /// </summary>
        private static MingTai_MT8_Reader m_inst;

        /// <summary>
        /// Result of the last GetIDCardInfo or GetIDCardInfoWithPhoto call. Both methods replace it
        /// with a new IDCard at their start, so a caller holding an earlier reference keeps the
        /// earlier data.
        /// </summary>
        public IDCard IDCard1;//身份证

        #region 二代证文字信息读取dll导入

        /// <summary>
        /// Opens the reader and returns a handle. Every caller here treats a value above zero as
        /// success and passes that value as icdev to the other calls.
        /// </summary>
        [DllImport("mtx_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int device_open(Int32 nPort, Int64 ulBaud);   // 打开连接设备

        /// <summary>
        /// Releases a handle from device_open. GetIDCardInfo and GetIDCardInfoWithPhoto treat a
        /// return of 0 as a successful close.
        /// </summary>
        [DllImport("mtx_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int device_close(Int32 icdev);   // 关闭设备

        [DllImport("mtx_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int IDCard_Read(Int32 icdev, ref UInt32 iLen, [MarshalAs(UnmanagedType.LPArray)] byte[] iddata);

        /// <summary>
        /// Reads the card without saving a photo. A return of 0 counts as success; otherwise
        /// GetIDCardInfo decodes message as the failure text.
        /// </summary>
        [DllImport("mtx_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int IDCard_ReadCard(Int32 icdev, [MarshalAs(UnmanagedType.LPArray)] byte[] message);

        /// <summary>
        /// Fills infodata with one text field of the card last read. The callers pass indexes 0 to
        /// 9 and a 79-byte buffer, and map each index to a fixed field.
        /// </summary>
        [DllImport("mtx_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int IDCard_GetCardInfo(int icdev, int index, [MarshalAs(UnmanagedType.LPArray)] byte[] infodata);

        /// <summary>
        /// Like IDCard_ReadCard, but also takes a file path as bytes where the photo is expected to
        /// be written. Both callers check that file afterwards, and failure text comes back in
        /// message.
        /// </summary>
        [DllImport("mtx_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int IDCard_ReadCard_Extra(int icdev, [MarshalAs(UnmanagedType.LPArray)] byte[] lpInPhoneSaveFile, [MarshalAs(UnmanagedType.LPArray)] byte[] message);

        /// <summary>
        /// Sounds the reader's buzzer. The callers here always pass the same delay value and beep
        /// twice after a successful read.
        /// </summary>
        [DllImport("mtx_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int device_beep(int icdev, short delaytime, int times);   // 让读写器发出蜂鸣
        #endregion

        /// <summary>
        /// Returns the shared instance and creates it on the first call. The new modifier hides the
        /// base class's GetInstance, so the static type used at the call site decides which of the
        /// two runs.
        /// </summary>
        public new static MingTai_MT8_Reader GetInstance()
        {
            if (m_inst == null)
            {
                m_inst = new MingTai_MT8_Reader();
            }
            return m_inst;
        }

        /// <summary>
        /// Opens the device on port 0 at 9600 baud and stores the handle in icdev. It returns false
        /// when the handle is zero or negative, and icdev then keeps that value.
        /// </summary>
        public override bool Init(int port)
        {
            icdev = device_open(0, 9600);
            if (icdev <= 0)
            {
                return (false);
            }
            return true;
        }

        public override void Close()
        {
            // Only a positive handle is closed. Resetting icdev to -1 makes a second Close do
            // nothing.
            if (icdev > 0)
            {
                device_close(icdev);
                icdev = -1;
            }
        }

        public override void PWMBeep(int times)
        {
            // Beeps on the handle from Init, so Init should have succeeded first.
            device_beep(icdev, 1285, times);
        }

        /// <summary>
        /// 读卡流水号
        /// </summary>
        public override string GetCardno()
        {
            // Returns an empty string; this reader makes no device call for a serial number.
            string cardno = string.Empty;
            return cardno;
        }

        /// <summary>
        /// 停止读取卡片
        /// </summary>
        public override void Halt()
        {

        }
        /// <summary>
        /// 写卡
        /// </summary>
        public override Boolean CardBlockWrite(Byte Blockno, Byte[] BlockData)
        {
            // Returns true without calling the device. The same holds for the other IC-card block
            // and value operations below.
            return true;
        }

        /// <summary>
        /// IC卡读取指定数据扇区
        /// </summary>
        public override Boolean CardBlockRead(Byte Blockno, Byte[] BlockData)
        {
            return true;
        }

        /// <summary>
        /// IC卡验证密码
        /// </summary>
        public override Boolean CardAuthentication(Boolean mode, Byte mBlockNo, Byte[] pwd)
        {
            return true;
        }

        /// <summary>
        /// 对块作初始值操作
        /// </summary>
        public override Boolean CardIniVal(Byte mBlockNo, Byte[] value)
        {
            return true;
        }

        /// <summary>
        /// 读块中的值
        /// </summary>
        public override Boolean CardReadVal(Byte mBlockNo, Byte[] mBuf)
        {
            return true;
        }

        /// <summary>
        /// 对卡进行加值操作
        /// </summary>
        public override Boolean CardAddVal(Byte mBlockNo, Byte[] mBuf)
        {
            return true;
        }

        /// <summary>
        /// IC卡减值
        /// </summary>
        public override Boolean CardDelVal(Byte mBlockNo, Byte[] mBuf)
        {
            return true;
        }

        #region 扩展接口
        // 身份证信息
        int icdev = -1;
        /// <summary>
        /// These backing fields hold the fields from the last ReadPeopleInfo. That method clears
        /// all of them at its start, so a failed read leaves them empty and never holds values from
        /// the card before.
        /// </summary>
        private string personName = string.Empty;			//姓名
        private string personSex = string.Empty;				//性别
        private string personNation = string.Empty;				//名族
        private string personBorn = string.Empty;					//出生日期
        private string personAddress = string.Empty;				//地址
        private string personIDCardNo = string.Empty;				//公民身份证号码
        private string personGDept = string.Empty;						//签发机关
        private string personreserved = string.Empty;				//保留段
        private string personUserLifeBeginDate = string.Empty;	//有效起始日期
        private string personUserLifeEndDate = string.Empty;		//有效截至日期
        private string personHeaderImage = string.Empty;			//头像

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            // Trailing whitespace is cut on read, so the stored value may still end in padding.
            get { return personName.TrimEnd(); }
        }

        /// <summary>
        /// 性别
        /// </summary>
        public string Sex
        {
            get { return personSex; }
        }

        /// <summary>
        /// 名族
        /// </summary>
        public string Nation
        {
            get { return personNation; }
        }

        /// <summary>
        /// Maps a numeric code to an ethnic-group name: codes 1 to 56 each have a name, and any
        /// other value, including 0 or a negative number, gives "未知". For example, 3 gives "回".
        /// </summary>
        private string ConvNation(int nNation)
        {
            string szText = "";
            switch (nNation)
            {
                case 1: szText = "汉"; break;
                case 2: szText = "蒙古"; break;
                case 3: szText = "回"; break;
                case 4: szText = "藏"; break;
                case 5: szText = "维吾尔"; break;
                case 6: szText = "苗"; break;
                case 7: szText = "彝"; break;
                case 8: szText = "壮"; break;
                case 9: szText = "布依"; break;
                case 10: szText = "朝鲜"; break;
                case 11: szText = "满"; break;
                case 12: szText = "侗"; break;
                case 13: szText = "瑶"; break;
                case 14: szText = "白"; break;
                case 15: szText = "土家"; break;
                case 16: szText = "哈尼"; break;
                case 17: szText = "哈萨克"; break;
                case 18: szText = "傣"; break;
                case 19: szText = "黎"; break;
                case 20: szText = "傈僳"; break;
                case 21: szText = "佤"; break;
                case 22: szText = "畲"; break;
                case 23: szText = "高山"; break;
                case 24: szText = "拉祜"; break;
                case 25: szText = "水"; break;
                case 26: szText = "东乡"; break;
                case 27: szText = "纳西"; break;
                case 28: szText = "景颇"; break;
                case 29: szText = "柯尔克孜"; break;
                case 30: szText = "土"; break;
                case 31: szText = "达斡尔"; break;
                case 32: szText = "仫佬"; break;
                case 33: szText = "羌"; break;
                case 34: szText = "布朗"; break;
                case 35: szText = "撒拉"; break;
                case 36: szText = "毛南"; break;
                case 37: szText = "仡佬"; break;
                case 38: szText = "锡伯"; break;
                case 39: szText = "阿昌"; break;
                case 40: szText = "普米"; break;
                case 41: szText = "塔吉克"; break;
                case 42: szText = "怒"; break;
                case 43: szText = "乌孜别克"; break;
                case 44: szText = "俄罗斯"; break;
                case 45: szText = "鄂温克"; break;
                case 46: szText = "德昴"; break;
                case 47: szText = "保安"; break;
                case 48: szText = "裕固"; break;
                case 49: szText = "京"; break;
                case 50: szText = "塔塔尔"; break;
                case 51: szText = "独龙"; break;
                case 52: szText = "鄂伦春"; break;
                case 53: szText = "赫哲"; break;
                case 54: szText = "门巴"; break;
                case 55: szText = "珞巴"; break;
                case 56: szText = "基诺"; break;
                default: szText = "未知"; break;

            }
            return szText;
        }
        /// <summary>
        /// 出生日期
        /// </summary>
        public string Born
        {
            get { return personBorn.TrimEnd(); }
        }

        /// <summary>
        /// Builds a date string from cDate, which is read as UTF-16 text. Bytes 0-7 give four year
        /// characters, bytes 8-11 two month characters and bytes 12-15 two day characters. cDate
        /// must therefore have at least 16 bytes, or indexing it throws.
        /// </summary>
        private string ConvBorn(byte[] cDate, int nType)
        {
            byte[] temp = new byte[4];

            byte[] bYear = new byte[10];
            byte[] bMonth = new byte[6];
            byte[] bDay = new byte[6];

            memcpy(bYear, cDate, 8);

            // The month and day bytes are gathered through temp starting at offsets 8 and 12. Only
            // the first 4 bytes of bMonth and bDay are decoded, which is two UTF-16 characters
            // each.
            for (int i = 0; i < 4; i++)
            {
                temp[i] = cDate[8 + i];
            }
            memcpy(bMonth, temp, 4);

            for (int i = 0; i < 4; i++)
            {
                temp[i] = cDate[12 + i];
            }
            memcpy(bDay, temp, 4);

            // Decoding 8 bytes with Encoding.Unicode gives four characters, and NUL characters are
            // removed, so an empty year part gives an empty string instead of padding.
            string szYear = System.Text.Encoding.Unicode.GetString(bYear, 0, 8).Replace("\0", "");
            string szMonth = System.Text.Encoding.Unicode.GetString(bMonth, 0, 4).Replace("\0", "");
            string szDay = System.Text.Encoding.Unicode.GetString(bDay, 0, 4).Replace("\0", "");

            string szBorn = "";

            // Chooses the layout: 1 gives the 年/月/日 form, 2 uses dashes and 3 uses dots. Any other
            // value falls back to the 年/月/日 form. With year "1980", month "01" and day "01", type
            // 2 gives "1980-01-01".
            switch (nType)
            {
                case 1:        //XXXX年 XX月 XX日
                    szBorn = szYear + "年" + szMonth + "月" + szDay + "日";
                    break;
                case 2:        //XXXX-XX-XX
                    szBorn = szYear + "-" + szMonth + "-" + szDay;
                    break;
                case 3:        //XXXX.XX.XX
                    szBorn = szYear + "." + szMonth + "." + szDay;
                    break;
                default:
                    szBorn = szYear + "年" + szMonth + "月" + szDay + "日";
                    break;
            }

            return szBorn;
        }

        /// <summary>
        /// 住址
        /// </summary>
        public string Address
        {
            get { return personAddress.TrimEnd(); }
        }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string IDCardNo
        {
            get { return personIDCardNo; }
        }
        /// <summary>
        /// 签发机关
        /// </summary>
        public string GDept
        {
            get { return personGDept; }
        }
        /// <summary>
        /// 保留段
        /// </summary>
        public string reserved
        {
            get { return personreserved; }
        }

        /// <summary>
        /// 有效起始日期
        /// </summary>
        public string UserLifeBeginDate
        {
            // Holds the start date already dotted by ReadPeopleInfo, for example "2010.05.01".
            get { return personUserLifeBeginDate.TrimEnd(); }
        }
        /// <summary>
        /// 有效截至日期
        /// </summary>
        public string UserLifeEndDate
        {
            // Holds either a dotted date or the unformatted long-term text, as chosen in
            // ReadPeopleInfo.
            get { return personUserLifeEndDate.TrimEnd(); }
        }
        /// <summary>
        /// 头像图片路径
        /// </summary>
        public string HeaderImage
        {
            // Holds the path of the saved photo, and only after a read where the file could be
            // loaded as an image; otherwise it is empty.
            get { return personHeaderImage; }
        }

        /// <summary>
        /// 读取身份证
        /// </summary>
        public int ReadPeopleInfo()
        {
            // Returns 0 on success and -11 when the native card read fails. Exceptions from the
            // native calls or from the date formatting are rethrown to the caller. It reads
            // through icdev, so Init must have opened the device first.
            int nReturn = -1;
            try
            {
                personName = string.Empty;       //姓名
                personAddress = string.Empty;    //地址
                personBorn = string.Empty;               //出生日期
                personGDept = string.Empty;              //签发机关
                personIDCardNo = string.Empty;           //公民身份证号码
                personNation = string.Empty;             //名族
                personreserved = string.Empty;           //保留段
                personSex = string.Empty;    //性别
                personUserLifeBeginDate = string.Empty;  //有效起始日期
                personUserLifeEndDate = string.Empty;    //有效截至日期
                personHeaderImage = string.Empty;        //头像

                // The photo is saved as IDCard.bmp in the folder named by the USERPROFILE
                // environment variable. Every read uses the same path, so each one overwrites the
                // photo of the one before.
                string personHeaderImagePath = System.Environment.GetEnvironmentVariable("USERPROFILE") + "\\IDCard.bmp";

                //删除已存在的头像指定文件
                try
                {
                    // An old photo is deleted first, so the later file check only finds a photo
                    // written by this read. Errors while deleting are ignored, and the read goes
                    // on.
                    System.IO.FileInfo fi = new System.IO.FileInfo(personHeaderImagePath);
                    if (fi.Exists)
                    {
                        fi.Delete();
                    }
                }
                catch { }

                byte[] message = new byte[100];
                byte[] lpPhotoSaveFile = System.Text.Encoding.ASCII.GetBytes(personHeaderImagePath);

                // The path bytes go straight to the native call. A nonzero result returns -11 at
                // once, so the field loop only runs after a successful card read.
                int iRet1 = IDCard_ReadCard_Extra(icdev, lpPhotoSaveFile, message);

                if (iRet1 != 0)
                {
                    nReturn = -11;
                    return nReturn;
                }

                if (iRet1 == 0)
                {
                    // Indexes 0 to 9 are fetched in order, and each one is written into the field
                    // fixed by the switch below. The return value of IDCard_GetCardInfo is not
                    // checked, so a field that fails stays as whatever the zeroed buffer decodes
                    // to.
                    for (int i = 0; i < 10; i++)
                    {
                        byte[] idata = new byte[79];
                        IDCard_GetCardInfo(icdev, i, idata);
                        // Encoding.Default is the machine's ANSI code page, so how the Chinese
                        // text comes out depends on the system locale. The NUL padding of the
                        // buffer is cut off here, since Trim below keeps it.
                        String info = System.Text.Encoding.Default.GetString(idata).TrimEnd('\0');
                        switch (i)
                        {
                            case 0:
                                // Control characters U+0000 to U+001F are stripped from the text
                                // fields, which removes leftover NULs, tabs and line breaks inside
                                // the value.
                                personName = System.Text.RegularExpressions.Regex.Replace(info, @"[\u0000-\u001F]", "");
                                break;
                            case 1:
                                personSex = System.Text.RegularExpressions.Regex.Replace(info, @"[\u0000-\u001F]", "");

                                break;
                            case 2:
                                personNation = System.Text.RegularExpressions.Regex.Replace(info, @"[\u0000-\u001F]", "");
                                break;
                            case 3:
                                // Dots go after the year and then after the month. Trimmed
                                // "19800101" becomes "1980.0101" after the first insert and
                                // "1980.01.01" after the second. A value shorter than 4 characters
                                // makes Insert throw, and the exception is rethrown.
                                info = info.Trim().Insert(4, ".");
                                info = info.Trim().Insert(7, ".");
                                personBorn = info;
                                break;
                            case 4:
                                personAddress = System.Text.RegularExpressions.Regex.Replace(info, @"[\u0000-\u001F]", "");
                                break;
                            case 5:
                                personIDCardNo = System.Text.RegularExpressions.Regex.Replace(info, @"[\u0000-\u001F]", "");
                                break;
                            case 6:
                                personGDept = System.Text.RegularExpressions.Regex.Replace(info, @"[\u0000-\u001F]", "");
                                break;
                            case 7:
                                info = info.Trim().Insert(4, ".");
                                info = info.Trim().Insert(7, ".");
                                personUserLifeBeginDate = info;
                                break;
                            case 8:
                                // An expiry of 长期 (long-term) is kept as text without dots; any
                                // other value gets the same year.month.day formatting as the dates
                                // above.
                                if (!info.Contains("长期"))
                                {
                                    info = info.Trim().Insert(4, ".");
                                    info = info.Trim().Insert(7, ".");
                                }
                                personUserLifeEndDate = info;
                                break;
                            case 9:
                                personreserved = info.Trim();
                                break;
                        }
                    }

                    // The photo path is only published if the file exists and loads as an image,
                    // so HeaderImage stays empty when no usable photo was written.
                    Image image = GetImageFromPath(personHeaderImagePath);
                    if (image != null)
                    {
                        personHeaderImage = personHeaderImagePath;
                    }

                    // Two beeps signal a successful read before 0 is returned.
                    device_beep(icdev, 1285, 2);
                    nReturn = 0;
                }
                else
                {
                    return -11;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return nReturn;
        }

        #region 名台设备OLD
        /// <summary>
        /// 读取二代证信息
        /// </summary>
        public bool GetIDCardInfo()
        {
            // Opens its own connection instead of using icdev, and the finally block closes it
            // again. This method can therefore run without Init, and on success it leaves no
            // handle open.
            int Port = 0;
            // Gathers a trace of the steps reached. It is added to Message1 only on the success
            // path, because every failure branch returns before that point.
            string resultstring = "";
            IDCard1 = new IDCard();
            try
            {
                resultstring = "begin";
                resultstring += "new ";
                Port = device_open(0, 9600);
                
                resultstring += "device_open OK";

                if (Port > 0)
                {
                    // The handle is also kept in idev so that the finally block can close it.
                    this.idev = Port;
                    //成功地返回身份证认证照片或文字资料
                    byte[] message = new byte[100];
                    int iRet = IDCard_ReadCard(Port, message);
                    resultstring += " IDCard_ReadCard OK";
                    if (iRet == 0)
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            byte[] idata = new byte[79];
                            IDCard_GetCardInfo(Port, i, idata);

                            resultstring += " IDCard_GetCardInfo " + i + " OK";

                            String info = System.Text.Encoding.Default.GetString(idata).TrimEnd('\0');

                            switch (i)
                            {
                                case 0:
                                    IDCard1.SName = Regex.Replace(info, @"[\u0000-\u001F]", "");
                                    // Besides control characters, question marks are removed from
                                    // the name.
                                    IDCard1.SName = IDCard1.SName.Replace("?", "");
                                    break;
                                case 1:
                                    IDCard1.SSex = Regex.Replace(info, @"[\u0000-\u001F]", "");
                                    break;
                                case 2:
                                    IDCard1.SNation = Regex.Replace(info, @"[\u0000-\u001F]", "");
                                    break;
                                case 3:
                                    info = info.Trim().Insert(4, ".");
                                    info = info.Trim().Insert(7, ".");
                                    // The dotted birth date is parsed into a DateTime. If parsing
                                    // fails, the exception is caught below and the method returns
                                    // false, with the text in Message1.
                                    IDCard1.DBirthday = DateTime.Parse(info);
                                    break;
                                case 4:
                                    IDCard1.SAddress = Regex.Replace(info, @"[\u0000-\u001F]", "");
                                    break;
                                case 5:
                                    IDCard1.SIDNumber = Regex.Replace(info, @"[\u0000-\u001F]", "");
                                    break;
                                case 6:
                                    IDCard1.SIssueDepartment = Regex.Replace(info, @"[\u0000-\u001F]", "");
                                    break;
                                case 7:
                                    info = info.Trim().Insert(4, ".");
                                    info = info.Trim().Insert(7, ".");
                                    IDCard1.DValidFromDate = info;
                                    break;
                                case 8:
                                    info = info.Trim().Insert(4, ".");
                                    info = info.Trim().Insert(7, ".");
                                    // Unlike ReadPeopleInfo, the expiry date always gets dots
                                    // inserted; a value shorter than 4 characters makes Insert
                                    // throw, which ends in the catch block.
                                    IDCard1.DValidExpiryDate = info;
                                    break;
                                case 9:
                                    IDCard1.SReserve = info.Trim();
                                    break;
                            }
                        }

                        device_beep(Port, 1285, 2);
                    }
                    else
                    {
                        // The native message buffer is decoded whole and added to the failure
                        // text.
                        IDCard1.Message1 = "身份证读取失败！" + System.Text.Encoding.Default.GetString(message);
                        return false;
                    }
                }
                else
                {
                    IDCard1.Message1 = "读卡器连接失败！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception turns into a false return, and its full ToString text goes into
                // Message1. The finally block then adds the close status after it.
                IDCard1.Message1 = "读取信息异常请重试！" + ex.ToString();
                return false;
            }
            finally
            {
                try
                {
                    // Runs on every path, including the early returns. It adds whether
                    // device_close succeeded to Message1, and any exception from closing is
                    // swallowed.
                    if (this.idev > 0)
                    {
                        int closeResult = device_close(this.idev);
                        if (closeResult == 0)
                        {
                            IDCard1.Message1 += "读卡器已关闭！!!";
                        }
                        else
                        {
                            IDCard1.Message1 += "读卡器关闭失败！";
                        }
                    }
                }
                catch { }
            }
            // On success, Message1 ends with the close status followed by the step trace, for
            // example "读卡器已关闭！!!begin new device_open OK ...". Appending works even when Message1
            // was still null.
            IDCard1.Message1 += resultstring;
            return true;
        }

        /// <summary>
        /// 返回身份证信息和图片
        /// </summary>
        public bool GetIDCardInfoWithPhoto()
        {
            // Port stays 0 until device_open succeeds, so the finally block only closes a handle
            // that was really opened.
            int Port = 0;
            IDCard1 = new IDCard();
            try
            {
                // Uses the same IDCard.bmp path as ReadPeopleInfo, and an old file is deleted
                // first for the same reason.
                string Photopath = System.Environment.GetEnvironmentVariable("USERPROFILE") + "\\IDCard.bmp";
                //删除已存在的头像指定文件
                try
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(Photopath);
                    if (fi.Exists)
                    {
                        fi.Delete();
                    }
                }
                catch { }
                Port = 0;
                Port = device_open(0, 9600);
                if (Port > 0)
                {
                    //成功地返回身份证认证照片或文字资料
                    byte[] message = new byte[100];
                    byte[] savefileName = System.Text.Encoding.ASCII.GetBytes(Photopath);

                    int iRet = IDCard_ReadCard_Extra(Port, savefileName, message);
                    if (iRet == 0)
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            byte[] idata = new byte[79];
                            IDCard_GetCardInfo(Port, i, idata);
                            String info = System.Text.Encoding.Default.GetString(idata).TrimEnd('\0');
                            switch (i)
                            {
                                case 0:
                                    // This method only trims the text fields and does not strip
                                    // control characters or question marks, so these values can
                                    // differ from what GetIDCardInfo returns for the same card.
                                    IDCard1.SName = info.Trim();
                                    break;
                                case 1:
                                    IDCard1.SSex = info.Trim();
                                    break;
                                case 2:
                                    IDCard1.SNation = info.Trim();
                                    break;
                                case 3:
                                    info = info.Trim().Insert(4, ".");
                                    info = info.Trim().Insert(7, ".");
                                    IDCard1.DBirthday = DateTime.Parse(info);
                                    break;
                                case 4:
                                    IDCard1.SAddress = info.Trim();
                                    break;
                                case 5:
                                    IDCard1.SIDNumber = info.Trim();
                                    break;
                                case 6:
                                    IDCard1.SIssueDepartment = info.Trim();
                                    break;
                                case 7:
                                    info = info.Trim().Insert(4, ".");
                                    info = info.Trim().Insert(7, ".");
                                    IDCard1.DValidFromDate = info;
                                    break;
                                case 8:
                                    info = info.Trim().Insert(4, ".");
                                    info = info.Trim().Insert(7, ".");
                                    IDCard1.DValidExpiryDate = info;
                                    break;
                                case 9:
                                    IDCard1.SReserve = info.Trim();
                                    break;
                            }
                        }

                        device_beep(Port, 1285, 2);

                        // BPhoto and SPhotoPath are set only when the saved file loads as an
                        // image. A successful text read with no usable photo still returns true,
                        // and those two stay null.
                        Image image = GetImageFromPath(Photopath);
                        if (image != null)
                        {
                            IDCard1.BPhoto = image;
                            IDCard1.SPhotoPath = Photopath;
                        }
                    }
                    else
                    {
                        // The failure text is the decoded native message with surrounding
                        // whitespace trimmed, and false is returned after the finally block closes
                        // the port.
                        IDCard1.Message1 = "身份证读取失败！" + System.Text.Encoding.Default.GetString(message).Trim();
                        return false;
                    }
                }
                else
                {
                    IDCard1.Message1 = "读卡器连接失败！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Here only the exception's Message goes into Message1, where GetIDCardInfo uses
                // the full ToString text.
                IDCard1.Message1 = "读取信息异常请重试！" + ex.Message;
                return false;
            }
            finally
            {
                try
                {
                    if (Port > 0)
                    {
                        int closeResult = device_close(Port);
                        if (closeResult == 0)
                        {
                            IDCard1.Message1 += "读卡器已关闭！";
                        }
                        else
                        {
                            IDCard1.Message1 += "读卡器关闭失败！";
                        }
                    }
                }
                catch { }
            }
            return true;
        }

        /// <summary>
        /// 从文件读取图片
        /// </summary>
        private Image GetImageFromPath(string path)
        {
            // Returns null when the file is missing or cannot be read or decoded as an image; all
            // exceptions are swallowed.
            Image image = null;
            try
            {
                if (System.IO.File.Exists(path))
                {
                    // The stream is closed right after the image is built from it.
                    System.IO.FileStream fs = System.IO.File.OpenRead(path);
                    image = Image.FromStream(fs);
                    fs.Close();
                }
            }
            catch (Exception)
            {
            }
            return image;
        }

        /// <summary>
        /// Handle used only by GetIDCardInfo's finally block to close the connection that method
        /// opened. It keeps its last value between calls.
        /// </summary>
        private int idev = 0;
        #endregion
        #endregion
    }

    /// <summary>
    /// 身份证信息
    /// </summary>
    public class IDCard
    {
        /// <summary>
        /// 姓名
        /// </summary>
        private string sName;
        /// <summary>
        /// 性别
        /// </summary>
        private string sSex;
        /// <summary>
        /// 民族
        /// </summary>
        private string sNation;
        /// <summary>
        /// 出生日期
        /// </summary>
        private DateTime dBirthday;
        /// <summary>
        /// 地址
        /// </summary>
        private string sAddress;
        /// <summary>
        /// 身份证号码
        /// </summary>
        private string sIDNumber;
        /// <summary>
        /// 签发机关
        /// </summary>
        private string sIssueDepartment;
        /// <summary>
        /// 有效起始日期
        /// </summary>
        private string dValidFromDate;
        /// <summary>
        /// 有效结束日期
        /// </summary>
        private string dValidExpiryDate;
        /// <summary>
        /// 保留区
        /// </summary>
        private string sReserve;
        /// <summary>
        /// 照片
        /// </summary>
        private System.Drawing.Image bPhoto;
        /// <summary>
        /// 错误信息
        /// </summary>
        private string Message;
        /// <summary>
        /// 照片路径
        /// </summary>
        private string sPhotoPath;

        /// <summary>
        /// IDCard is a plain holder whose properties wrap the private fields with no checks.
        /// DBirthday is a DateTime, while both validity dates are dotted strings.
        /// </summary>
        public string SName
        {
            get { return sName; }
            set { sName = value; }
        }
        public string SSex
        {
            get { return sSex; }
            set { sSex = value; }
        }
        public string SNation
        {
            get { return sNation; }
            set { sNation = value; }
        }
        public DateTime DBirthday
        {
            get { return dBirthday; }
            set { dBirthday = value; }
        }
        public string SAddress
        {
            get { return sAddress; }
            set { sAddress = value; }
        }
        public string SIDNumber
        {
            get { return sIDNumber; }
            set { sIDNumber = value; }
        }
        public string SIssueDepartment
        {
            get { return sIssueDepartment; }
            set { sIssueDepartment = value; }
        }
        public string DValidFromDate
        {
            get { return dValidFromDate; }
            set { dValidFromDate = value; }
        }
        public string DValidExpiryDate
        {
            get { return dValidExpiryDate; }
            set { dValidExpiryDate = value; }
        }
        public string SReserve
        {
            get { return sReserve; }
            set { sReserve = value; }
        }
        public System.Drawing.Image BPhoto
        {
            get { return bPhoto; }
            set { bPhoto = value; }
        }

        /// <summary>
        /// Exposes the private Message field, which the reader methods use for failure text, close
        /// status and the step trace.
        /// </summary>
        public string Message1
        {
            get { return Message; }
            set { Message = value; }
        }

        public string SPhotoPath
        {
            get
            {
                return sPhotoPath;
            }
            set
            {
                sPhotoPath = value;
            }
        }
    }
}
