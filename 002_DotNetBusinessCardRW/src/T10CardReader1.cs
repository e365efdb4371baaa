/*
 * Wraps a dcrf32 contactless card reader behind the AbstractDev interface: it reads the serial
 * number of Type A cards and the data of Chinese identity and residence cards. Init opens the
 * device and keeps its handle in icdev. GetCardno, Halt, PWMBeep and ReadPeopleInfo pass that
 * handle to the native calls until Close releases it and resets it to -1. ReadPeopleInfo must
 * succeed before the identity properties mean anything. It fills PeopleInfo with the text block at
 * offsets 0..254 and the photo block at 256..1279, and stores the card-type marker in
 * byFgnCardSign. Each property picks byte offsets by that marker and decodes UTF-16LE text, so the
 * properties show whatever the last ReadPeopleInfo left in these two buffers.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace DotNet.Business.CardRW
{
    /// <summary>
    /// T10 身份证读卡器
    /// </summary>
    public class T10CardReader1 : AbstractDev
    {
        /// <summary>
        /// icdev
        /// </summary>
        private Int32 icdev = -1;

        /// <summary>
        /// 身份信息
        /// </summary>
        byte[] PeopleInfo = new byte[1288];

        /// <summary>
        /// 外国人永久居留证识读
        /// </summary>
        byte[] byFgnCardSign = new byte[2];

        
        /// <summary>
        /// Filled by dc_SamAReadCardInfo in ReadPeopleInfo. Its bytes 248..249 become
        /// byFgnCardSign, and its first 255 bytes are copied into PeopleInfo.
        /// </summary>
        byte[] pucMsg = new Byte[255];// 基本信息
        /// <summary>
        /// Receives the photo block from the same read; ReadPeopleInfo copies 1024 bytes of it into
        /// PeopleInfo starting at offset 256.
        /// </summary>
        byte[] pucPHMsg = new byte[1024];//11069非压缩照片//1024压缩照片
        /// <summary>
        /// Filled by the same native call, but no member copies it into PeopleInfo, so no property
        /// exposes it.
        /// </summary>
        byte[] pucFingerMsg = new byte[1024];// 指纹信息
        /// <summary>
        /// Passed to the native read as its extra buffer; no property reads from it.
        /// </summary>
        byte[] pucExtraMsg = new byte[70];// 住址信息

        /// <summary>
        /// These lengths are passed by ref to dc_SamAReadCardInfo so the native side can write back
        /// the sizes it filled. They live as fields, so each read starts with the values left by
        /// the previous one.
        /// </summary>
        int pucMsgLen = 0;
        int pucPHMsgLen = 0;
        int pucFingerMsgLen = 0;
        int pucExtraMsgLen = 0;

        #region 不安全代码段
        /// <summary>
        /// Backing field for GetInstance; it stays null until the first call.
        /// </summary>
        private static T10CardReader1 m_inst;
        /// <summary>
        /// 获取一个T10读卡机的实例。
        /// </summary>
        /// <returns></returns>
        public static T10CardReader1 GetInstance() {
            // The instance is created on the first call and returned on every later call, so all
            // users of GetInstance share one handle and one set of buffers.
            if (m_inst == null) {
                m_inst = new T10CardReader1();
            }
            return m_inst;
        }

        [DllImport("winmm")]
        private static extern uint timeGetTime();

        [DllImport("winmm")]
        private static extern void timeBeginPeriod(int t);

        [DllImport("winmm")]
        private static extern void timeEndPeriod(int t);
        #endregion

        //DLL_File.dll UNPACK.DLL WltRS.dll
        // 用以下接口组可完成单个射频卡读卡
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_init(Int16 port, Int32 baud);

        /// <summary>
        /// Releases a handle returned by dc_init; Close calls it only when icdev is positive.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_exit(Int32 icdev);

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_halt(Int32 icdev);      //关闭对应射频卡通讯端口,并将RF输出置为关

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_reset(Int32 icdev, UInt32 sec);        //上电或是断电再上电后,系统恢复延迟时间，主要用于强制让天线进入睡眠状态用的

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_config_card(Int32 icdev, Char cardtype);			//设置读写卡类型 'A'/'a'---TypeA卡；'B'/'b'----TypeB卡

        /// <summary>
        /// GetCardno calls this with mode 0 and a 100-byte buffer. SnrLen is passed by ref so the
        /// native side can write a length back, but GetCardno reads a fixed 4 bytes.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_card_n(Int32 icdev, byte _Mode, ref UInt32 SnrLen, [Out]byte[] _Snr);   //寻卡并返回卡序列号

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_beep(Int32 icdev, UInt16 _Msec);        //使蜂鸣器发声

        //密码验证，读取块数据要先验证，写块数据也需要先验证 注意加密
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_authentication_passaddr(Int32 icdev, byte _Mode, byte _Addr, [In]byte[] passbuff);

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_write(Int32 icdev, byte adr, [In]byte[] sdata);			//向指定卡块写入数据

        /// <summary>
        /// The hex variants take and return hexadecimal text in byte arrays, so buffers for them
        /// need two bytes per data byte.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_write_hex(Int32 icdev, int adr, [In]byte[] sdata);		//向指定卡块写入数据(16进制字符串)

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_read(Int32 icdev, byte adr, [Out]byte[] sdata);			//指定卡块读数据

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_read_hex(Int32 icdev, int adr, [Out]byte[] sdata);		//指定卡块读数据(返回16进制字符串)
        [DllImport("dcrf32.dll")]
        public static extern Int16 a_hex([In]byte[] a, [Out]byte[] hex, Int16 len);

        [DllImport("dcrf32.dll")]
        public static extern Int16 hex_a([In]byte[] hex, [Out]byte[] a, Int16 length);

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_initval(Int32 icdev, byte _Adr, UInt32 _Value);		//向卡指定区块写数值（仅Typ A系列卡）

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_readval(Int32 icdev, byte _Adr, ref UInt32 _Value);	//向卡指定区块读数值（仅Typ A系列卡）

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_increment(Int32 icdev, byte _Adr, UInt32 _Value);		//指定区块数加

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_decrement(Int32 icdev, byte _Adr, UInt32 _Value);		//指定区块减

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_restore(Int32 icdev, byte _Adr);//修改数据前，先将数据装入缓冲区

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_transfer(Int32 icdev, byte _Adr);						

        /// <summary>
        /// The rlen argument is a single byte passed by ref, so the length this call can report
        /// fits in 0..255.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_pro_resetInt(Int32 icdev, ref byte rlen, [Out]byte[] receive_data);	//CPU卡复位

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_pro_commandlinkInt(Int32 icdev, UInt32 slen, [In]byte[] sendbuffer, ref UInt32 rlen, [Out]byte[] databuffer, byte timeout);

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_card_b(Int32 icdev, [Out]byte[] rbuf);

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_MFPL0_writeperso(Int32 icdev, [In]UInt32 BNr, [Out]byte[] dataperso);

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_auth_ulc(Int32 icdev, [In]byte[] key);				//4. ULC卡密钥验证

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_verifypin_4442(Int32 icdev, [In]byte[] passwd);		//验证4442卡密码

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_write_4442(Int32 icdev, Int16 offset, Int16 length, [In]byte[] data_buffer);		//向4442卡写指定数据

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_read_4442(Int32 icdev, Int16 offset, Int16 length, [Out]byte[] data_buffer);		//从4442卡读指定数据

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_verifypin_4428(Int32 icdev, [In]byte[] passwd);		//验证4428卡密码

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_write_4428(Int32 icdev, Int16 offset, Int16 length, [In]byte[] data_buffer);

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_read_4428(Int32 icdev, Int16 offset, Int16 length, [Out]byte[] data_buffer);

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_setcpu(Int32 icdev, [In]byte _Byte);

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_write_24c(Int32 icdev, Int16 offset, Int16 length, [In]byte[] data_buffer);			//向24C系列卡写数据

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_read_24c(Int32 icdev, Int16 offset, Int16 length, [Out]byte[] data_buffer);			//从24C系列卡读数据

        //CPU卡操作
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_cpureset(Int32 icdev, ref byte rlen, [Out]byte[] databuffer);							//cpu卡复位

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_cpuapduInt(Int32 icdev, UInt32 slen, [In]byte[] sendbuffer, ref UInt32 rlen, [Out]byte[] databuffer);		//发P-UAPDU指令到CPU卡

        /// <summary>
        /// Every [Out] array here is allocated by the caller and must be at least as large as what
        /// the native side writes. Each length is passed by ref alongside its buffer.
        /// ReadPeopleInfo calls this with type 1 and the four pucXxx buffers.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_SamAReadCardInfo(Int32 handle, Int32 type, ref Int32 text_len, [Out]byte[] text, ref Int32 photo_len, [Out]byte[] photo, ref Int32 fingerprint_len, [Out]byte[] fingerprint, ref Int32 extra_len, [Out]byte[] extra);			//一次性读取身份证文字、照片等

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_find_i_d(Int32 handle);

        [DllImport("dcrf32.dll")]
        public static extern Int32 dc_start_i_d(Int32 handle);

        /// <summary>
        /// These query functions return a native pointer, not a managed string. A caller has to
        /// turn it into text with a Marshal.PtrToString method that matches the native encoding.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern IntPtr dc_i_d_query_name(Int32 handle);

        [DllImport("dcrf32.dll")]
        public static extern IntPtr dc_i_d_query_sex(Int32 handle);

        [DllImport("dcrf32.dll")]
        public static extern IntPtr dc_i_d_query_nation(Int32 handle);

        [DllImport("dcrf32.dll")]
        public static extern IntPtr dc_i_d_query_birth(Int32 handle);

        [DllImport("dcrf32.dll")]
        public static extern IntPtr dc_i_d_query_address(Int32 handle);

        [DllImport("dcrf32.dll")]
        public static extern IntPtr dc_i_d_query_id_number(Int32 handle);

        [DllImport("dcrf32.dll")]
        public static extern IntPtr dc_i_d_query_department(Int32 handle);

        [DllImport("dcrf32.dll")]
        public static extern IntPtr dc_i_d_query_expire_day(Int32 handle);

        /// <summary>
        /// bmp_len is passed by ref next to a caller-sized buffer, so the buffer must be allocated
        /// large enough before the call.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_i_d_query_photo_bmp_buffer(Int32 handle, [Out]byte[] bmp_buffer, ref Int32 bmp_len);
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_i_d_query_photo_file(Int32 handle, [Out]byte[] FileName);

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_end_i_d(Int32 handle);


        /// <summary>
        /// All name, date and code outputs are caller-allocated byte arrays filled in place, so
        /// each must be sized for its field before the call.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_ParseTextInfo(Int32 handle, Int32 charset, Int32 info_len, [Out]byte[] info,
                                                    [Out]byte[] name, [Out]byte[] sex,
                                                    [Out]byte[] nation, [Out]byte[] birth_day,
                                                    [Out]byte[] address, [Out]byte[] id_number,
                                                            [Out]byte[] department, [Out]byte[] expire_start_day,
                                                    [Out]byte[] expire_end_day, [Out]byte[] reserved);

        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_ParseTextInfoForForeigner(Int32 handle, Int32 charset, Int32 info_len, [Out]byte[] info,
                                                    [Out]byte[] english_name, [Out]byte[] sex,
                                                    [Out]byte[] id_number, [Out]byte[] citizenship,
                                                    [Out]byte[] chinese_name, [Out]byte[] expire_start_day,
                                                            [Out]byte[] expire_end_day, [Out]byte[] birth_day,
                                                    [Out]byte[] version_number, [Out]byte[] department_code,
                                                    [Out]byte[] type_sign, [Out]byte[] reserved);
        /// <summary>
        /// Takes the raw photo block as info and fills photo, with photo_len passed by ref like the
        /// other length arguments.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_ParsePhotoInfo(Int32 handle, Int32 type, Int32 info_len, [Out]byte[] info, ref Int32 photo_len, [Out]byte[] photo);
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_ParseOtherInfo(Int32 icdev, Int32 flag, [In]byte[] in_info, [Out]byte[] out_info);//解析指纹
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_Scan2DBarcodeStart(Int32 icdev, byte mode);
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_Scan2DBarcodeGetData(Int32 icdev, ref Int32 rlen, [Out]byte[] rdata);
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_Scan2DBarcodeExit(Int32 icdev);
        /// <summary>
        /// Declared Cdecl, unlike the dcrf32 imports, which use the DllImport default of Winapi. A
        /// declared convention that differs from the export's real one corrupts the stack on
        /// return.
        /// </summary>
        [DllImport("DLL_File.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int unpack(byte[] pi_szSrcWltData, byte[] szDstPicData, int iIsSaveToBmp);
        /// <summary>
        /// StringBuilder marshals as a writable character buffer. HeaderImage passes the path of
        /// the .wlt file and 2, and treats a return of 1 as success.
        /// </summary>
        [DllImport("WltRS.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern int GetBmp(System.Text.StringBuilder Wlt_File, int intf);

        /// <summary>
        /// 初始化
        /// </summary>
        public override System.Boolean Init(int port) {
            // The port argument is not used; port value 100 and 115200 baud are always passed to
            // dc_init.
            Int16 p = 100;
            icdev = dc_init(p, 115200);
            // A negative result is kept in icdev. Because Close only releases positive handles, a
            // failed Init leaves nothing for Close to release.
            if (icdev < 0) {
                CardRWLog.Info("T10", "初始化身份证读卡器失败");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 关闭对象
        /// </summary>
        public override void Close() {
            // Only a positive handle is released, and the reset to -1 makes a second Close do
            // nothing.
            if (icdev > 0) {
                dc_exit(icdev);
                icdev = -1;
            }
        }

        /// <summary>
        /// 获取卡号
        /// </summary>
        /// <returns></returns>
        public override System.String GetCardno() {
            string nCardno = string.Empty;

            UInt32 len = 0;
            byte[] snr = new byte[100];
            // Selects Type A before searching. This status is overwritten by the next call, so
            // success depends only on dc_card_n.
            Int16 st = dc_config_card(icdev, 'A');
            st = dc_card_n(icdev, 0, ref len, snr);
            // On success the first 4 serial bytes become uppercase hex, for example 12 AB 03 FF
            // gives "12AB03FF". On any non-zero status the result stays empty.
            if (st == 0) {
                for (int i = 0; i < 4; i++) {
                    nCardno += snr[i].ToString("X2");
                }
            }
            return nCardno;
        }

        /// <summary>
        /// 停止卡片操作
        /// </summary>
        public override void Halt() {
            // Uses the stored handle as is, so it must follow a successful Init.
            dc_halt(icdev);
        }

        /// <summary>
        /// PWM 鸣响指定的次数
        /// </summary>
        public override void PWMBeep(int times) {
            // The int is cast to ushort and passed as dc_beep's _Msec argument. The unchecked cast
            // wraps large values, for example 70000 becomes 4464.
            dc_beep(icdev, (ushort)times);
        }

        /// <summary>
        /// 写入数据到卡
        /// </summary>
        /// <param name="Blockno"></param>
        /// <param name="BlockData"></param>
        /// <returns></returns>
        public override bool CardBlockWrite(byte Blockno, byte[] BlockData) {
            return true;
        }

        /// <summary>
        /// 从卡里面读取出数据来
        /// </summary>
        /// <param name="Blockno"></param>
        /// <param name="BlockData"></param>
        /// <returns></returns>
        public override bool CardBlockRead(byte Blockno, byte[] BlockData) {
            return true;
        }

        public override bool CardAuthentication(bool mode, byte mBlockNo, byte[] pwd) {
            return true;
        }
        public override bool CardIniVal(byte mBlockNo, byte[] value) {
            return true;
        }

        public override bool CardReadVal(byte mBlockNo, byte[] mBuf) {
            return true;
        }
        public override bool CardAddVal(byte mBlockNo, byte[] mBuf) {
            return true;
        }
        public override bool CardDelVal(byte mBlockNo, byte[] mBuf) {
            return true;
        }

        /// <summary>
        /// The marker comes from bytes 248..249 of the text block. A second byte that is not zero
        /// always falls back to 1, whatever the first byte is.
        /// </summary>
        public int IDCardType {
            get {
                if ((byFgnCardSign[0] == 'I' || byFgnCardSign[0] == 'Y') && byFgnCardSign[1] == 0)
                    return 11; // 外国人永久居留证
                else if (byFgnCardSign[0] == 'J' && byFgnCardSign[1] == 0)
                    return 3; // 港澳居住证
                else
                    return 1; // 居民身份证
            }
        }

        //姓名
        public string Name {
            // The same two-byte marker picks the layout. 'I' and 'Y' share the 11 result of
            // IDCardType, but they read names from different offsets here.
            get {
                if (byFgnCardSign[0] == 'I' && byFgnCardSign[1] == 0) {
                    byte[] bufname = new byte[120];
                    Array.Copy(PeopleInfo, 0, bufname, 0, 120);
                    // Encoding.Unicode decodes UTF-16LE, so 120 bytes give at most 60 characters;
                    // spaces and NUL padding are then removed.
                    string str = Encoding.Unicode.GetString(bufname, 0, 120).Replace(" ", "");
                    return str.Replace(" ", "").Replace("\0", "");
                }
                else if (byFgnCardSign[0] == 'J' && byFgnCardSign[1] == 0) {
                    byte[] bufname = new byte[30];
                    memcpy1(bufname, PeopleInfo, 0, 30);
                    string str = Encoding.Unicode.GetString(bufname, 0, 30).Replace(" ", "");
                    return str.Replace(" ", "").Replace("\0", "");

                }
                else if (byFgnCardSign[0] == 'Y' && byFgnCardSign[1] == 0) {
                    byte[] bufname = new byte[70];
                    // For a 'Y' card the name sits in the 70 bytes at 52..121, the same range that
                    // Address reads for other card types.
                    Array.Copy(PeopleInfo, 52, bufname, 0, 70);
                    string str = Encoding.Unicode.GetString(bufname, 0, 70).Replace(" ", "");
                    return str.Replace(" ", "").Replace("\0", "");
                }
                else {
                    // The default layout reads the same 30 bytes as the 'J' branch, which gives at
                    // most 15 characters.
                    byte[] bufname = new byte[30];
                    memcpy1(bufname, PeopleInfo, 0, 30);
                    string str = Encoding.Unicode.GetString(bufname, 0, 30).Replace(" ", "");
                    return str.Replace(" ", "").Replace("\0", "");
                }
            }
        }

        //性别
        public string Sex {
            get {
                int sex = 0;
                byte[] Hold = new byte[2];
                // Both 'I' and 'Y' read the sex code at offset 120; 'J' and the default use the
                // memcpy1 call with 30 and 2.
                if (byFgnCardSign[0] == 'I' && byFgnCardSign[1] == 0) {
                    Array.Copy(PeopleInfo, 120, Hold, 0, 2);
                }
                else if (byFgnCardSign[0] == 'J' && byFgnCardSign[1] == 0) {
                    memcpy1(Hold, PeopleInfo, 30, 2);
                }
                else if (byFgnCardSign[0] == 'Y' && byFgnCardSign[1] == 0) { //外国人永久居留证
                    Array.Copy(PeopleInfo, 120, Hold, 0, 2);
                }
                else {
                    memcpy1(Hold, PeopleInfo, 30, 2);
                }
                // Only the first byte is used, as an ASCII digit. For example 0x31 - 48 = 1 gives
                // 男, 0x32 gives 女, and any other byte, including a zero byte (-48), gives 未知.
                sex = Hold[0] - 48;
                string convsex = string.Empty;
                switch (sex) {
                    case 1: convsex = "男"; break;
                    case 2: convsex = "女"; break;
                    default: convsex = "未知"; break;
                }
                return convsex;
            }
        }

        ///民族
        public string Nation {
            get {
                // Foreign-permit layouts hold the nationality as 6 bytes of text (3 characters) at
                // 152 or 242, while the default layout holds a numeric code.
                if (byFgnCardSign[0] == 'I' && byFgnCardSign[1] == 0) {
                    byte[] bufnation = new byte[6];
                    Array.Copy(PeopleInfo, 152, bufnation, 0, 6);
                    return Encoding.Unicode.GetString(bufnation).Replace(" ", "").Replace("\0", "");

                }
                else if (byFgnCardSign[0] == 'J' && byFgnCardSign[1] == 0) {
                    // The 'J' layout carries no value here, so an empty string is returned.
                    return "";
                }
                else if (byFgnCardSign[0] == 'Y' && byFgnCardSign[1] == 0) {
                    byte[] bufnation = new byte[6];
                    Array.Copy(PeopleInfo, 242, bufnation, 0, 6);
                    return Encoding.Unicode.GetString(bufnation).Replace(" ", "").Replace("\0", "");
                }
                else {
                    byte[] bufnation = new byte[4];
                    memcpy1(bufnation, PeopleInfo, 32, 4);
                    // The code is two UTF-16 digits at 32..35, and bufnation[0] and bufnation[2] are
                    // the low bytes of the two digits. For "01" the bytes are 30 00 31 00, so
                    // (0x30 - 48) * 10 + (0x31 - 48) = 1, which ConvNation maps to 汉.
                    int nation = (bufnation[0] - 48) * 10 + (bufnation[2] - 48);
                    return ConvNation(nation);
                }

            }
        }
        /// <summary>
        /// Maps codes 1..56 to names, and anything else to 未知. For example 56 gives 基诺. An all-zero
        /// digit field gives (0 - 48) * 10 + (0 - 48) = -528, which also gives 未知.
        /// </summary>
        private string ConvNation(int nNation) {
            string converedNation = "";
            switch (nNation) {
                case 1: converedNation = "汉"; break;
                case 2: converedNation = "蒙古"; break;
                case 3: converedNation = "回"; break;
                case 4: converedNation = "藏"; break;
                case 5: converedNation = "维吾尔"; break;
                case 6: converedNation = "苗"; break;
                case 7: converedNation = "彝"; break;
                case 8: converedNation = "壮"; break;
                case 9: converedNation = "布依"; break;
                case 10: converedNation = "朝鲜"; break;
                case 11: converedNation = "满"; break;
                case 12: converedNation = "侗"; break;
                case 13: converedNation = "瑶"; break;
                case 14: converedNation = "白"; break;
                case 15: converedNation = "土家"; break;
                case 16: converedNation = "哈尼"; break;
                case 17: converedNation = "哈萨克"; break;
                case 18: converedNation = "傣"; break;
                case 19: converedNation = "黎"; break;
                case 20: converedNation = "傈僳"; break;
                case 21: converedNation = "佤"; break;
                case 22: converedNation = "畲"; break;
                case 23: converedNation = "高山"; break;
                case 24: converedNation = "拉祜"; break;
                case 25: converedNation = "水"; break;
                case 26: converedNation = "东乡"; break;
                case 27: converedNation = "纳西"; break;
                case 28: converedNation = "景颇"; break;
                case 29: converedNation = "柯尔克孜"; break;
                case 30: converedNation = "土"; break;
                case 31: converedNation = "达斡尔"; break;
                case 32: converedNation = "仫佬"; break;
                case 33: converedNation = "羌"; break;
                case 34: converedNation = "布朗"; break;
                case 35: converedNation = "撒拉"; break;
                case 36: converedNation = "毛南"; break;
                case 37: converedNation = "仡佬"; break;
                case 38: converedNation = "锡伯"; break;
                case 39: converedNation = "阿昌"; break;
                case 40: converedNation = "普米"; break;
                case 41: converedNation = "塔吉克"; break;
                case 42: converedNation = "怒"; break;
                case 43: converedNation = "乌孜别克"; break;
                case 44: converedNation = "俄罗斯"; break;
                case 45: converedNation = "鄂温克"; break;
                case 46: converedNation = "德昴"; break;
                case 47: converedNation = "保安"; break;
                case 48: converedNation = "裕固"; break;
                case 49: converedNation = "京"; break;
                case 50: converedNation = "塔塔尔"; break;
                case 51: converedNation = "独龙"; break;
                case 52: converedNation = "鄂伦春"; break;
                case 53: converedNation = "赫哲"; break;
                case 54: converedNation = "门巴"; break;
                case 55: converedNation = "珞巴"; break;
                case 56: converedNation = "基诺"; break;
                default:
                    converedNation = "未知"; break;
            }
            return converedNation;
        }
        //出生日期
        public string Born {
            get {
                byte[] Hold = new byte[16];
                // 'I' and 'Y' read the 16-byte date at offset 220, and the other layouts read it
                // at offset 36. All of them format it with ConvBorn type 1.
                if (byFgnCardSign[0] == 'I' && byFgnCardSign[1] == 0) {
                    Array.Copy(PeopleInfo, 220, Hold, 0, 16);
                }
                else if (byFgnCardSign[0] == 'J' && byFgnCardSign[1] == 0) {
                    Array.Copy(PeopleInfo, 36, Hold, 0, 16);
                }
                else if (byFgnCardSign[0] == 'Y' && byFgnCardSign[1] == 0) {
                    Array.Copy(PeopleInfo, 220, Hold, 0, 16);
                }
                else {
                    Array.Copy(PeopleInfo, 36, Hold, 0, 16);
                }
                string born = ConvBorn(Hold,1);
                return born.Replace(" ", "").Replace("\0", "");
            }
        }
        //生日格式转换
        private string ConvBorn(byte[] cDate, int nType) {
            // The 16-byte input holds 8 UTF-16 digits: bytes 0..7 are the year, 8..11 the month
            // and 12..15 the day. Each part is decoded from exactly that many bytes, so the extra
            // space in the target arrays is never read.
            byte[] buffer = new byte[4];
            byte[] byYear = new byte[10];
            byte[] byMonth = new byte[6];
            byte[] byDay = new byte[6];
            memcpy(byYear, cDate, 8);
            for (int i = 0; i < 4; ++i) {
                buffer[i] = cDate[8 + i];
            }
            memcpy(byMonth, buffer, 4);
            for (int j = 0; j < 4; ++j) {
                buffer[j] = cDate[12 + j];
            }
            memcpy(byDay, buffer, 4);
            // For example, the UTF-16 text "19900101" gives year "1990", month "01" and day "01".
            // Type 1 turns that into "1990年01月01日", type 2 into "1990-01-01" and type 3 into
            // "1990.01.01".
            String year = Encoding.Unicode.GetString(byYear, 0, 8).Replace("\0", "");
            String month = Encoding.Unicode.GetString(byMonth, 0, 4).Replace("\0", "");
            String day = Encoding.Unicode.GetString(byDay, 0, 4).Replace("\0", "");

            switch (nType) {
                case 1:
                    string theDate;
                    // A field that starts with 长期 fits in the 8 year bytes and is returned alone.
                    // The leftover month and day bytes are dropped, so a permanent end date shows
                    // as 长期 instead of a broken date.
                    if (year.Trim() == "长期")
                        theDate = year;
                    else
                        theDate = year + "年" + month + "月" + day + "日";
                    return theDate;
                case 2: return year + "-" + month + "-" + day;
                case 3: return year + "." + month + "." + day;
                default: return year + "年" + month + "月" + day + "日";
            }
        }
        //住址
        public string Address {
            get {
                byte[] bufaddr = new byte[70];
                // Both foreign-permit layouts return an empty address. 'J' and the default read 70
                // bytes (35 characters) at offset 52.
                if (byFgnCardSign[0] == 'I' && byFgnCardSign[1] == 0) {
                    return "";
                }
                else if (byFgnCardSign[0] == 'J' && byFgnCardSign[1] == 0) {
                    Array.Copy(PeopleInfo, 52, bufaddr, 0, 70);
                    string str = Encoding.Unicode.GetString(bufaddr, 0, 70).Replace(" ", "");
                    return str.Replace(" ", "").Replace("\0", "");
                }
                else if (byFgnCardSign[0] == 'Y' && byFgnCardSign[1] == 0) {
                    return "";
                }
                else {
                    Array.Copy(PeopleInfo, 52, bufaddr, 0, 70);
                    string str = Encoding.Unicode.GetString(bufaddr, 0, 70).Replace(" ", "");
                    return str.Replace(" ", "").Replace("\0", "");

                }
            }
        }
        //身份证号码
        public string IDCardNo {
            get {
                // The 'I' layout reads 30 bytes (15 characters) at offset 122. The other three
                // branches are identical and read 36 bytes (18 characters) from the same offset.
                if (byFgnCardSign[0] == 'I' && byFgnCardSign[1] == 0) {
                    byte[] bufcode = new byte[30];
                    Array.Copy(PeopleInfo, 122, bufcode, 0, 30);
                    return Encoding.Unicode.GetString(bufcode).Replace(" ", "").Replace("\0", "");
                }
                else if (byFgnCardSign[0] == 'J' && byFgnCardSign[1] == 0) {
                    byte[] bufcode = new byte[36];
                    Array.Copy(PeopleInfo, 122, bufcode, 0, 36);
                    return Encoding.Unicode.GetString(bufcode).Replace(" ", "").Replace("\0", "");
                }
                else if (byFgnCardSign[0] == 'Y' && byFgnCardSign[1] == 0) {
                    byte[] bufcode = new byte[36];
                    Array.Copy(PeopleInfo, 122, bufcode, 0, 36);
                    return Encoding.Unicode.GetString(bufcode).Replace(" ", "").Replace("\0", "");
                }
                else {
                    byte[] bufcode = new byte[36];
                    Array.Copy(PeopleInfo, 122, bufcode, 0, 36);
                    return Encoding.Unicode.GetString(bufcode).Replace(" ", "").Replace("\0", "");

                }
            }
        }
        //签发机关，首次申领机关
        public string GDept {
            // The marker is not checked here, so every card type reads the same 30 bytes at offset
            // 158.
            get {
                byte[] bufgdept = new byte[30];
                memcpy1(bufgdept, PeopleInfo, 158, 30);
                string converedGDept = Encoding.Unicode.GetString(bufgdept, 0, 30).Replace(" ", "").Replace("\0", "");
                return converedGDept;
            }
        }
        //证件有效期起始
        public string UserLifeBeginDate {
            // Reads 16 bytes at 188 and formats them as a type 1 date, for every card type.
            get {
                byte[] bufUserLifeBDate = new byte[16];
                memcpy1(bufUserLifeBDate, PeopleInfo, 188, 16);
                String beginDate = ConvBorn(bufUserLifeBDate,1);
                return beginDate.Replace(" ", "").Replace("\0", "");
            }
        }
        //证件有效期截至
        public string UserLifeEndDate {
            // Reads 16 bytes at 204. A 长期 value passes through ConvBorn unchanged, so a permanent
            // validity shows as 长期.
            get {
                byte[] bufUserLifeEDate = new byte[16];
                memcpy1(bufUserLifeEDate, PeopleInfo, 204, 16);
                String endDate = ConvBorn(bufUserLifeEDate,1);
                return endDate.Replace(" ", "").Replace("\0", "");
            }
        }
        ///照片
        public string IDPic {
            // Encodes all 1024 photo bytes, including any zero padding, so the result is always 4
            // * ceil(1024 / 3) = 1368 Base64 characters long.
            get {
                byte[] photo = new byte[1024];
                memcpy1(photo, PeopleInfo, 256, 1024);
                return Convert.ToBase64String(photo);
            }
        }

        /// <summary>
        /// Writes the raw photo block to zp.wlt in the 身份证读取照片 folder under AppPath, then asks
        /// GetBmp to convert that file.
        /// </summary>
        public string HeaderImage() {
            byte[] BmpPhoto = new byte[1024];
            string filename = string.Empty;

            try {
                memcpy1(BmpPhoto, PeopleInfo, 256, 1024);
                string imgpath = AppPath + @"\身份证读取照片";
                // File.Create throws when the folder does not exist. The empty catch below turns
                // that, like any other exception here, into an empty return value.
                FileStream fs = File.Create(imgpath + @"\zp.wlt");
                fs.Write(BmpPhoto, 0, 1024);
                fs.Close();
                StringBuilder strbuild = new StringBuilder();
                strbuild.Append(imgpath + @"\zp.wlt");
                // Only a return of 1 sets the result. The code returns the zp.bmp path without
                // checking that the file exists.
                int nRet = GetBmp(strbuild, 2);
                if (nRet == 1) { filename = imgpath + @"\zp.bmp"; }
            }
            catch { }
            return filename;
        }

        /// <summary>
        /// 读取身份证
        /// </summary>
        public Int32 ReadPeopleInfo() {
            // Returns 0 only when the native read succeeds and the buffers are copied. A non-zero
            // status or an exception leaves it at -1.
            int rv = -1;
            try {
                // The buffers go through SetBufToZero before each read. Because these steps run
                // before the native call, a failed read does not leave the previous card's text or
                // photo in PeopleInfo.
                SetBufToZero(PeopleInfo, PeopleInfo.Length);
                SetBufToZero(pucMsg, pucMsg.Length);
                SetBufToZero(pucPHMsg, pucPHMsg.Length);
                SetBufToZero(pucFingerMsg, pucFingerMsg.Length);
                // Reads text, photo and fingerprint in one call, with type 1, using the handle
                // from Init.
                Int16 rvs = dc_SamAReadCardInfo(this.icdev, 1, ref pucMsgLen, pucMsg, ref pucPHMsgLen, pucPHMsg, ref pucFingerMsgLen, pucFingerMsg, ref pucExtraMsgLen, pucExtraMsg);
                if (rvs == 0) {
                    // The marker is taken only on success. After a failed read, byFgnCardSign
                    // keeps the previous card's value, so the properties keep using that layout.
                    Array.Copy(pucMsg, 248, byFgnCardSign, 0, 2);
                    // The text block fills PeopleInfo 0..254, and the photo block goes to
                    // 256..1279 below. Every property offset refers to these two ranges.
                    memcpy1(PeopleInfo, pucMsg, 0, 255);
                    // 256 + 1024 = 1280 bytes are needed, which fits within the 1288-byte
                    // PeopleInfo.
                    memcpy2(PeopleInfo, 256, pucPHMsg, 0, 1024);
                    rv = 0;
                }
            }
            catch (Exception ex) { CardRWLog.Error(this.GetType().ToString(), ex.ToString()); }
            // Any exception has already been logged through CardRWLog with this type's name, and
            // the caller sees only -1.
            return rv;
        }
    }
}
