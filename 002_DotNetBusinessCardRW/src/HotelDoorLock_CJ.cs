/*
 * Wraps the native ICDLL.dll card-reader functions for hotel door-lock cards and turns their
 * integer return codes into Chinese status text through SetMsg. Each public method passes
 * StringBuilder buffers to a native call and copies the results into public fields on the
 * instance, so callers read those fields after a call returns true. OpenCardReaderPort must
 * succeed before CloseReaderPort will call ClosePort, because closing is gated on bOpenPort.
 * SetMsg also sets b新卡 on return code 7, and ReadCardData later reads that flag to decide whether
 * to fetch the bare card number. Only ReadCardNO clears it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 读卡器操作类
    /// </summary>
    public class HotelDoorLock_CJ
    {
        #region WindowAPI
        /// <summary>
        /// 打开对应USB口的读卡器。
        /// </summary>
        /// <returns></returns>
        [DllImport("ICDLL.dll", EntryPoint = "OpenPort", CallingConvention = CallingConvention.Cdecl)]
        static extern int OpenPort();

        /// <summary>
        /// 蜂鸣提示
        /// </summary>
        /// <returns></returns>
        [DllImport("ICDLL.dll", EntryPoint = "beep", CallingConvention = CallingConvention.Cdecl)]
        static extern int beep();

        /// <summary>
        /// 取消放在感应区的卡片内容，返回该卡卡号。
        /// </summary>
        /// <param name="Cardno"></param>
        /// <returns></returns>
        [DllImport("ICDLL.dll", EntryPoint = "CancelCard", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int CancelCard(StringBuilder Cardno);

        /// <summary>
        /// 将数据写入放在感应区的新卡片，返回该卡卡号。
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="Cardno"></param>
        /// <returns></returns>
        [DllImport("ICDLL.dll", EntryPoint = "IssueData", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int IssueData(StringBuilder msg, StringBuilder Cardno);

        /// <summary>
        /// 用于关闭设备口。
        /// </summary>
        /// <returns></returns>
        [DllImport("ICDLL.dll", EntryPoint = "ClosePort", CallingConvention = CallingConvention.Cdecl)]
        static extern int ClosePort();

        /// <summary>
        /// 用于返回放在感应区的IC卡的卡号，返回数值为字符
        /// </summary>
        /// <param name="Cardno"></param>
        /// <returns></returns>
        [DllImport("ICDLL.dll", EntryPoint = "GetCardNo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCardNo(StringBuilder Cardno);

        /// <summary>
        /// 读取放在感应区的卡片扇区6数据，返回该卡卡号和内容。
        /// </summary>
        /// <param name="Cardno"></param>
        /// <returns></returns>
        [DllImport("ICDLL.dll", EntryPoint = "ReadData", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int ReadData(StringBuilder Cardno);

        #endregion

        /// <summary>
        /// 传给读卡器接口的字符缓冲区容量
        /// </summary>
        private const int CardBufferSize = 1024;

        /// <summary>
        /// 打开读卡器端口
        /// </summary>
        /// <param name="Msg"></param>
        /// <returns></returns>
        public bool OpenCardReaderPort(out string Msg)
        {
            // Returns true only when OpenPort returns 0; Msg always carries the text for the
            // OpenPort code, not the beep code.
            bool flag = false;
            try
            {
                Msg = "";
                int ret = OpenPort();
                if (ret == 0)
                {
                    // CloseReaderPort checks this flag and skips ClosePort if the port was never
                    // opened here.
                    this.bOpenPort = true;
                    flag = true;
                }
                Msg = SetMsg(ret);
                // The beep runs whatever OpenPort returned and its result is discarded; because
                // flag is already set, a throw here still returns true, but Msg holds the
                // exception text.
                ret = beep();
            }

            catch (Exception ex)
            {
                Msg = ex.Message;
            }
            return flag;
        }

        /// <summary>
        /// 返回消息格式
        /// </summary>
        /// <param name="iMsg"></param>
        /// <returns></returns>
        private string SetMsg( int iMsg)
        {
            // Maps reader return codes to messages; 6 and any value outside 0–5 and 7 fall through
            // to the unknown-error text.
            if ( 0 == iMsg)
                return "操作成功";
            if ( 1 == iMsg)
                return "无卡";
            if ( 2 == iMsg)
                return "卡错误";
            if ( 3 == iMsg)
                return "密码错误";
            if ( 4 == iMsg)
                return "串口通讯错误";
            if ( 5 == iMsg)
                return "授权错误";
            if ( 7 == iMsg)
            {
                // Side effect: code 7 latches b新卡 to true, and it stays true across later calls
                // until ReadCardNO resets it.
                this.b新卡 = true;
                return "新卡";
            }
            return "未知错误";
        }

        /// <summary>
        /// 读卡器数据操作类
        /// 工作流程：从门锁端读取的得到的卡类型
        /// 放置卡片的的时候根据返回的信息进行操作，如果是未写过的新卡，直接可以进行写卡操作
        /// 如果是做过的卡片，需要先取消卡片的应用状态，然过放置到读卡器发射的到位置 进行写卡操作或读取卡信息的操作
        /// </summary>
        /// <param name="retmsg"></param>
        /// <returns></returns>
        public bool ReadCardData(out string retmsg)
        {
            // Returns true whenever ReadData returns 0, even if the data could not be parsed; on
            // failure retmsg gets the SetMsg text, and on success it stays empty.
            bool flag = false;
            retmsg = "";
            try
            {
                // Clears every parsed field first so that values from an earlier card never
                // survive a failed or partial read.
                this.卡型 = string.Empty;
                this.房号 = string.Empty;
                this.楼号 = string.Empty;
                this.层号 = string.Empty;
                this.卡号 = string.Empty;
                this.起始时间 = string.Empty;
                this.结束时间 = string.Empty;
                this.挂失 = string.Empty;

                // Capacity of the buffer the native call writes into; the card data and card
                // number must fit in CardBufferSize characters.
                StringBuilder cardNo = new StringBuilder(CardBufferSize);
                int rect = ReadData( cardNo);
                if (rect == 0)
                {
                    string text = cardNo.ToString();
                    this.读取的数据 = text;
                    // The template is used only for its length of 49 characters; fields are parsed
                    // only when the data is exactly that long.
                    string exampleText = "T0|R8-1-1|S0|CA61ECDEC|D2401261636|O2401301200|L1";
                    if (this.读取的数据.Length == exampleText.Length)
                    {
                        // Takes the first two characters, which hold the type tag in the template,
                        // such as "T0" for a guest card; anything unmatched stays "未知".
                        string typeS = text.Substring(0, 2);
                        this.卡型 = "未知";
                        if (typeS == "T10")
                        {
                            this.卡型 = "时钟卡";
                        }
                        if (typeS == "T12")
                        {
                            this.卡型 = "授权卡";
                        }
                        if (typeS == "T0")
                        {
                            this.卡型 = "客人卡";
                        }
                        if (typeS == "T6")
                        {
                            this.卡型 = "总控卡";
                        }
                        if (typeS == "T8")
                        {
                            this.卡型 = "房号设置卡";
                        }
                        // Fixed offsets into the template: the room is the five characters after
                        // "R" at index 3, and the card number is the eight characters after "C" at
                        // index 13.
                        this.房号 = text.Substring(4, 5);
                        this.卡号 = text.Substring(14, 8);
                        // Turns the ten yyMMddHHmm digits after "D" (index 24 onward) into
                        // "20yy-MM-dd HH:mm:01"; the end time does the same with the digits after
                        // "O" (index 36 onward).
                        this.起始时间 = "20" + text.Substring(24, 2) + "-" + text.Substring(26, 2) + "-" + text.Substring(28, 2) + " " + text.Substring(30, 2) + ":" + text.Substring(32, 2) + ":01";
                        this.结束时间 = "20" + text.Substring(36, 2) + "-" + text.Substring(38, 2) + "-" + text.Substring(40, 2) + " " + text.Substring(42, 2) + ":" + text.Substring(44, 2) + ":01";
                    }
                    // Success only means ReadData returned 0; when the length check fails, the
                    // parsed fields stay empty.
                    flag = true;
                }
                else
                {
                    retmsg = SetMsg(rect);
                    // The flag may come from this call's code 7 or from an earlier call, since
                    // SetMsg never clears it.
                    if (this.b新卡)
                    {
                        StringBuilder scardNo = new StringBuilder(CardBufferSize);
                        // The return code of GetCardNo is ignored; 卡号 gets whatever text the
                        // buffer holds, possibly empty.
                        GetCardNo(scardNo);
                        this.卡号 = scardNo.ToString();
                    }
                }
            }

            catch (Exception ex)
            {
               retmsg = ex.Message;
            }
            return flag;
        }

        /// <summary>
        /// 读取卡号 
        /// </summary>
        /// <param name="retmsg"></param>
        /// <returns></returns>
        public bool ReadCardNO(out string retmsg)
        {
            bool flag = false;
            retmsg = "";
            try
            {
                this.卡型 = string.Empty;
                this.房号 = string.Empty;
                this.楼号 = string.Empty;
                this.层号 = string.Empty;
                this.卡号 = string.Empty;
                this.起始时间 = string.Empty;
                this.结束时间 = string.Empty;
                this.挂失 = string.Empty;
                // The only place b新卡 is reset, so calling this clears a new-card state left by
                // earlier calls.
                this.b新卡 = false;

                StringBuilder cardNo = new StringBuilder(CardBufferSize);
                GetCardNo(cardNo);
                // The GetCardNo return code is not checked; a read counts as valid only if the
                // buffer holds exactly eight characters, matching the card-number width in
                // ReadCardData.
                if (string.IsNullOrEmpty(cardNo.ToString()) || cardNo.ToString().Length != 8)
                {
                    retmsg = "读卡失败：" + cardNo.ToString();
                    return false;
                }
                else
                {
                    this.卡号 = cardNo.ToString();
                    return true;
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            // Reached only when an exception occurs, so false is returned with the exception
            // message.
            return flag;
        }

        /// <summary>
        /// 取消卡片的应用状态，这样才能再写卡用。
        /// </summary>
        /// <param name="Msg">操作结果信息</param>
        /// <returns>切换卡片应用状态是否成功，true是成功，false失败</returns>
        public bool CancelCardData(out string Msg)
        {
            bool flag = false;
            try
            {
                Msg = "";
                StringBuilder cardNo = new StringBuilder(CardBufferSize);
                // On success the reader returns the cancelled card's number in the buffer, which
                // is stored in 卡号.
                int rect = CancelCard( cardNo);
                if (rect == 0)
                {
                    flag = true;
                    this.卡号 = cardNo.ToString();
                }
                // Msg is set from the return code on both success and failure.
                Msg = SetMsg(rect);
            }
            catch (Exception ex)
            {
                Msg = ex.Message;
            }
            return flag;
        }

        /// <summary>
        /// 写房卡 将数据写到卡片中
        /// </summary>
        /// <param name="RoomCardData">房卡信息</param>
        /// <param name="Msg">操作结果信息</param>
        /// <returns></returns>
        public bool WriteRoomCardData(RoomCardData RoomCardData, out string Msg)
        {
            bool flag = false;
            Msg = "";
            try
            {
                // yyyyMMddHHmm gives twelve characters; the Substring below drops the century,
                // leaving yyMMddHHmm to match the layout ReadCardData parses.
                string sBeginDate = RoomCardData.BeginDate.ToString("yyyyMMddHHmm");
                string sEndDate = RoomCardData.EndDate.ToString("yyyyMMddHHmm");
                // Builds a guest-card payload "T0|R<room>|S0|D<begin>|O<end>|L<0 or 1>"; there is
                // no C field, because the card number comes back from IssueData in cardNo.
                string cardData = "T0|R" + RoomCardData.RoomNO +
                    "|S0|D" + sBeginDate.Substring(2, sBeginDate.Length - 2) +
                    "|O" + sEndDate.Substring(2, sBeginDate.Length - 2) +
                    "|L" + (RoomCardData.bLost ? "1" : "0");
                StringBuilder msg = new StringBuilder(cardData);
                StringBuilder cardNo = new StringBuilder(CardBufferSize);
                // IssueData receives the payload as an ANSI string and fills cardNo with the
                // number of the card it wrote.
                int rect = IssueData( msg, cardNo);
                if (rect == 0)
                {
                    this.卡号 = cardNo.ToString();
                    flag = true;
                }
                Msg = SetMsg(rect);
            }
            catch (Exception ex)
            {
                Msg = ex.Message;
            }
            return flag;
        }

        /// <summary>
        /// 关闭读卡器端口
        /// </summary>
        /// <param name="Msg"></param>
        /// <returns></returns>
        public bool CloseReaderPort( out string Msg)
        {
            bool flag = false;
            try
            {
                Msg = "";
                // When the port was not opened by OpenCardReaderPort, the method returns false
                // with an empty Msg and makes no native call.
                if (this.bOpenPort)
                {
                    int rect = ClosePort();
                    if (0 == rect)
                        flag = true;
                    Msg = SetMsg(rect);
                }
            }
            catch (Exception ex)
            {
                Msg = ex.Message;
            }
            return flag;
        }

        //外部属性
        public string 读取的数据 = string.Empty;
        /// <summary>
        /// Result fields are filled by the read, cancel and write methods; ReadCardData and
        /// ReadCardNO reset them to empty at the start of each call.
        /// </summary>
        public string 卡型 = string.Empty;
        public string 房号 = string.Empty;
        public string 楼号 = string.Empty;
        public string 层号 = string.Empty;
        public string 卡号 = string.Empty;
        public string 起始时间 = string.Empty;
        public string 结束时间 = string.Empty;
        public string 挂失 = string.Empty;
        /// <summary>
        /// Set to true by SetMsg on code 7 and read by ReadCardData.
        /// </summary>
        public bool b新卡 = false;
        public bool bOpenPort = false;
    }


    #region 数据对象
    /// <summary>
    /// 房卡信息
    /// </summary>
    public class RoomCardData
    {
        /// <summary>
        /// Input to WriteRoomCardData: RoomNO is placed after "R", both dates are reduced to
        /// yyMMddHHmm, and bLost becomes L1 or L0. ReadCardData reads the room from fixed offsets,
        /// so only a five-character RoomNO lines up with its parsing.
        /// </summary>
        public string RoomNO = string.Empty;
        public DateTime BeginDate;
        public DateTime EndDate;
        public bool bLost = false;
    }
    #endregion
}
