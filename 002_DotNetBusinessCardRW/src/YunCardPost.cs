/*
 * Builds binary command frames for networked card terminals, sends each one over TCP and returns
 * or unpacks the reply. Every command method writes the same head (0x5e 0x5e 0x7f, a two-byte
 * length, a command byte), then the two-byte device number, a command-specific payload and an XOR
 * check byte. It hands the frame to Send, which opens one connection per call, waits for a whole
 * reply frame and returns it, or an empty array on failure. The bool methods report success when
 * reply byte 6 is 0x66, and the record readers unpack fixed offsets into TPostRecordInfo or
 * TPostRecordCount. The private helpers convert numbers, hex text and strings to and from byte
 * runs, with the most significant byte first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
namespace DotNet.Business.CardRW
{
    /// <summary>
    /// All members are static, and each command is one self-contained connect, send, receive and
    /// close. In every request the byte at offset 4 counts the command byte, the two device bytes
    /// and the payload, but not the 5-byte head or the check byte, so a whole frame is that count
    /// plus 6. For example, SetDevId sends 0x05 for 1 + 2 + 2 bytes, 11 bytes in all.
    /// </summary>
    public class YunCardPost
    {
        #region 属性

        /// <summary>
        /// 应用程序当前运行路径
        /// </summary>
        public static string AppPath { get { return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName); } }
        #endregion

        /// <summary>
        /// Every terminal is reached on this one TCP port. Only the IP address differs from call to
        /// call. Internal so that the tests can point it at a listener of their own.
        /// </summary>
        internal static int iport = 9566;

        /// <summary>
        /// 同步消费系统时间
        /// </summary>
        /// <param name="ip">设备IP地址</param>
        /// <param name="DevId">设备唯一编号</param>
        /// <param name="dt">要设置的时间</param>
        /// <returns></returns>
        public static bool SetDevtime(string ip, int DevId, DateTime dt)
        {
            // The format gives six two-digit decimal pairs. Each pair is parsed as a decimal
            // number and sent as a plain binary byte, so minute 45 goes out as 0x2D, not 0x45.
            string swData = dt.ToString("yyMMddHHmmss");
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            // 0x0A is 10: the command byte, two device bytes, six time bytes and the weekday byte.
            sendByte.Add(0x0A);
            sendByte.Add(0x09);

            // The device number takes two bytes, most significant first: 300 gives "12C", padded
            // to "012C", giving {0x01, 0x2C}. Every command method places it at offsets 6 and 7.
            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            for (int i = 0; i < 6; i++)
            {
                sendByte.Add(Convert.ToByte(swData.Substring(2 * i, 2)));
            }

           
            // DayOfWeek counts Sunday as 0 through Saturday as 6, so the weekday byte is 0 to 6.
            sendByte.Add((byte)dt.DayOfWeek);
            // The check byte XORs every byte from offset 5, the command byte, to the current end.
            // The marker and length bytes are left out, so the check must be appended last.
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            // Send returns an empty array on any failure. The Length > 6 test keeps index 6 in
            // range and turns those failures into false.
            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 远程激活设备卡片功能
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="CardPwd"></param>
        /// <returns></returns>
        public static bool SetDevCardPwd(string ip, int DevId, string CardPwd)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            // 0x09 is 1 + 2 + 6 password bytes.
            sendByte.Add(0x09);
            sendByte.Add(0x38);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }


            // CardPwd is read as hex digits and left-padded with zeros to 12: "123456" gives 00 00
            // 00 12 34 56. A non-hex character makes Convert.ToByte throw FormatException, which
            // is not caught here.
            byte[] cardPwdByte = HexStringToByteArray(CardPwd, 6);
            for (int i = 0; i < cardPwdByte.Length; i++)
            {
                sendByte.Add(cardPwdByte[i]);
            }
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 远程设定设备编号(即,设备ID)
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="NewDevId"></param>
        /// <returns></returns>
        public static bool SetDevId(string ip, int DevId, int NewDevId)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            // 0x05 counts the command, the current device number and the new one.
            sendByte.Add(0x05);
            sendByte.Add(0x07);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }


            // The new number is encoded like the current one and follows it, so the terminal
            // addressed by DevId receives NewDevId.
            byte[] newDevByte = IntToByteArray(NewDevId, 2);
            for (int i = 0; i < newDevByte.Length; i++)
            {
                sendByte.Add(newDevByte[i]);
            }
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 设备屏幕文字
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="ScreenInfo"></param>
        /// <returns></returns>
        public static bool SetDevScreenInfo(string ip, int DevId, String ScreenInfo)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            // 0x13 is 19: 1 + 2 + 16 text bytes.
            sendByte.Add(0x13);
            sendByte.Add(0x0d);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // The text is padded with spaces to 16 bytes under Encoding.Default. Text that already
            // encodes to 16 bytes or more is sent uncut.
            byte[] screenByte = StringToByteArray(ScreenInfo, 16);
            for (int i = 0; i < screenByte.Length; i++)
            {
                sendByte.Add(screenByte[i]);
            }
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 设备开关声音
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="IsOpen"></param>
        /// <returns></returns>
        public static bool SetDevSound(string ip, int DevId, bool IsOpen)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x04);
            sendByte.Add(0x39);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // The switch becomes a single payload byte, 0x01 for on and 0x00 for off, matching the
            // 0x04 count.
            if (IsOpen == true)
            {
                sendByte.Add(0x01);
            }
            else
            {
                sendByte.Add(0x00);
            }

            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 设备启用充值方式
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="Type1"></param>
        /// <param name="Type2"></param>
        /// <returns></returns>
        public static bool SetDevMoneyType(string ip, int DevId, bool Type1, bool Type2)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x05);
            sendByte.Add(0x5A);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // Type1 and Type2 each take one flag byte, in that order, which is why the count is
            // 0x05.
            if (Type1 == true)
            {
                sendByte.Add(0x01);
            }
            else
            {
                sendByte.Add(0x00);
            }

            if (Type2 == true)
            {
                sendByte.Add(0x01);
            }
            else
            {
                sendByte.Add(0x00);
            }

            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 远程设置设备菜单密码
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="MenuPassWord"></param>
        /// <returns></returns>
        public static bool SetMenuPassWord(string ip, int DevId, string MenuPassWord)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x07);
            sendByte.Add(0x0C);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // The menu password is sent as text, not hex, padded with spaces to 4 bytes: "12" goes
            // out as '1', '2', ' ', ' '.
            byte[] MenuPassWordByte = StringToByteArray(MenuPassWord, 4);
            for (int i = 0; i < MenuPassWordByte.Length; i++)
            {
                sendByte.Add(MenuPassWordByte[i]);
            }
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 远程设置设备工作模式
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="WorkMode"></param>
        /// <returns></returns>
        public static bool SetWorkMode(string ip, int DevId, byte WorkMode)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x04);
            sendByte.Add(0x10);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // WorkMode is sent as one raw byte. Its value is not checked here.
            sendByte.Add(WorkMode);
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// 远程设置设备进出模式
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="WorkInOut"></param>
        /// <returns></returns>
        public static bool SetWorkInOut(string ip, int DevId, byte WorkInOut)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x04);
            sendByte.Add(0x11);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // WorkInOut is sent the same way as WorkMode in SetWorkMode, under command 0x11.
            sendByte.Add(WorkInOut);
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// 设置设备定值金额
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="FixedMoney"></param>
        /// <returns></returns>
        public static bool SetFixedMoney(string ip, int DevId, decimal FixedMoney)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x06);
            sendByte.Add(0x1d);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // The amount goes out in tenths over three bytes. 12.5 becomes 125, which is {0x00,
            // 0x00, 0x7D}. Convert.ToInt32 rounds ties to even, so 1.25 becomes 12.5 and then 12.
            byte[] FixedMoneyByte = DecimalToByteArray10(FixedMoney, 3);
            for (int i = 0; i < FixedMoneyByte.Length; i++)
            {
                sendByte.Add(FixedMoneyByte[i]);
            }
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// 设置设备允许离线数
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="AllowLeave"></param>
        /// <returns></returns>
        public static bool SetAllowLeave(string ip, int DevId, int AllowLeave)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x05);
            sendByte.Add(0x1b);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // The allowance takes two bytes, most significant first: 1000 gives {0x03, 0xE8}.
            byte[] AllowLeaveByte = IntToByteArray(AllowLeave, 2);
            for (int i = 0; i < AllowLeaveByte.Length; i++)
            {
                sendByte.Add(AllowLeaveByte[i]);
            }
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 不带离线消费记录数的待补金额列表  由离线模式设置函数内部添加 空“0”
        /// 待补金额设置默认为空
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="rebateList"></param>
        /// <returns></returns>
        public static bool SetLeaveRebate(string ip, int DevId, string rebateList)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            // 0x12 is 18: 1 + 2 + 15 list bytes.
            sendByte.Add(0x12);
            sendByte.Add(0x21);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // rebateList is read as up to 30 hex digits, left-padded with zeros, so "1" gives
            // fourteen zero bytes followed by 0x01.
            byte[] rebateByte = HexStringToByteArray(rebateList, 15);
            for (int i = 0; i < rebateByte.Length; i++)
            {
                sendByte.Add(rebateByte[i]);
            }
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 设置黑名单中一个卡有效
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="cardno"></param>
        /// <returns></returns>
        /// 
        public static bool SetLostCard(string ip, int DevId, string cardno)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x07);
            sendByte.Add(0x24);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // cardno is read as hex, four bytes, left-padded: "1A2B" gives 00 00 1A 2B.
            byte[] LossCardByte = HexStringToByteArray(cardno, 4);
            for (int i = 0; i < LossCardByte.Length; i++)
            {
                sendByte.Add(LossCardByte[i]);
            }
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 设置黑名单中一个卡无效
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="cardno"></param>
        /// <returns></returns>
        /// 
        public static bool SetUnLostCard(string ip, int DevId, string cardno)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x07);
            // The layout matches SetLostCard. Only the command byte differs, 0x25 instead of 0x24.
            sendByte.Add(0x25);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            byte[] UnLossCardByte = HexStringToByteArray(cardno, 4);
            for (int i = 0; i < UnLossCardByte.Length; i++)
            {
                sendByte.Add(UnLossCardByte[i]);
            }
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 清空设备黑名单
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <returns></returns>
        /// 
        public static bool SetClearBlackCard(string ip, int DevId)
        {
            List<Byte> sendByte = new List<byte>();
            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            // There is no payload: 0x03 covers just the command byte and the two device bytes.
            sendByte.Add(0x03);
            sendByte.Add(0x22);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // For DevId 1 the check is 0x22 ^ 0x00 ^ 0x01 = 0x23, and the frame is 5e 5e 7f 00 03
            // 22 00 01 23.
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取设备消费记录
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <returns></returns>
        /// 
        public static TPostRecordInfo[] GetDevRecord(string ip, int DevId)
        {

            List<Byte> sendByte = new List<byte>();
            List<TPostRecordInfo> postList = new List<TPostRecordInfo>();

            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x03);
            sendByte.Add(0x28);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

           
             sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

             // A failed exchange returns an empty array. memcpy1 then swallows the index error,
             // len stays {0, 0}, nlen is 0, and the method returns an empty array.
             byte[] recvByte = Send(sendByte.ToArray(), ip);
             byte[] len = new byte[2];
             byte[] mByte = new byte[58];
             memcpy1(len, recvByte, 3, 2);
             int nlen = ByteArrayToInt(len);
             // When nlen > 3, Send returned nlen + 6, so at least 10 bytes, and index 7 exists.
             // Byte 7 holds the record count, and 58-byte records follow from offset 8. A reply
             // read into the 1024-byte receive buffer holds at most 17 whole records (8 + 17 × 58
             // = 994).
             if (nlen > 3)
             {
                 int count = recvByte[7];
                 for (int i = 0; i < count; i++)
                 {
                     // mByte is reused for each record, and a complete copy overwrites all 58
                     // bytes. Only record offsets 0 to 24 are read below.
                     memcpy1(mByte, recvByte, 8 + i * 58, 58);
                     TPostRecordInfo one = new TPostRecordInfo();
                     // Bytes 0 to 5 are written as unpadded decimal numbers behind "20", so the
                     // first byte supplies the year's last two digits. Convert.ToDateTime parses
                     // with the current culture and throws FormatException on impossible values,
                     // and that exception leaves this method.
                     string tStr = "20" + mByte[0] + "-" + mByte[1] + "-" + mByte[2] + " " + mByte[3] + ":" + mByte[4] + ":" + mByte[5];
                     one.posttime = Convert.ToDateTime(tStr);

                     byte[] mField = new byte[3];
                     memcpy1(mField, mByte, 6, 3);
                     // The card number is three bytes, most significant first, written in decimal
                     // with at least six digits: {0x00, 0x01, 0xF4} is 500, which becomes
                     // "000500".
                     one.cardno = ByteArrayToInt(mField).ToString().PadLeft(6, '0');

                     byte[] mDevId = new byte[2];
                     memcpy1(mDevId, mByte, 9, 2);
                     one.devid = ByteArrayToInt(mDevId);

                     // mField is reused for each 3-byte field. Every copy overwrites all three
                     // bytes.
                     memcpy1(mField, mByte, 11, 3);
                     // Money fields are in tenths: {0x00, 0x04, 0xE2} is 1250, which becomes
                     // 125.0.
                     one.postmoney = ByteArrayToDecimal10(mField);
                     // The rate is the raw byte value, as a whole number.
                     one.rate = mByte[14];
                     memcpy1(mField, mByte, 15, 3);
                     one.balance1 = ByteArrayToDecimal10(mField);

                     memcpy1(mField, mByte, 18, 3);
                     one.balance2 = ByteArrayToDecimal10(mField);

                     one.posttype = mByte[21];
                     one.ordertype = mByte[22];

                     memcpy1(mDevId, mByte, 23, 2);
                     // mDevId is reused for the two serial bytes at offsets 23 and 24.
                     one.CardSerialno = ByteArrayToInt(mDevId);

                     postList.Add(one);
                 }
             }

            return postList.ToArray();
        }

        /// <summary>
        /// 删除设备消费记录
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <returns></returns>
        /// 
        public static bool DeleteDevRecord(string ip, int DevId, byte recordcount)
        {
            List<Byte> sendByte = new List<byte>();

            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x04);
            sendByte.Add(0x29);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // recordcount is a single byte, so one call names at most 255 records.
            sendByte.Add(recordcount);
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));
            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 读取最总消费记录信息
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <returns></returns>
        /// 
        public static TPostRecordCount GetDevRecordCount(string ip, int DevId)
        {
            List<Byte> sendByte = new List<byte>();
            // one keeps all fields at zero unless the reply succeeds, so a failed exchange and a
            // terminal with no records return the same values.
            TPostRecordCount one = new TPostRecordCount();

            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x03);
            sendByte.Add(0x23);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));
            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                byte[] mbyte = new byte[4];
                byte[] mCount = new byte[2];
                // The reply holds a two-byte count at offsets 7 and 8, a four-byte total in tenths
                // at 9 to 12, and a second two-byte count at 13 and 14.
                memcpy1(mCount, recvByte, 7, 2);

                one.postallcount = ByteArrayToInt(mCount);
                memcpy1(mbyte, recvByte, 9, 4);
                // Four bytes give eight hex digits. Convert.ToInt32 in base 16 reads a value with
                // the top bit set as a negative two's-complement number.
                one.postallmoney = ByteArrayToDecimal10(mbyte);

                memcpy1(mCount, recvByte, 13, 2);
                one.postrealcount = ByteArrayToInt(mCount);

            }
            return one;
        }

        /// <summary>
        /// 获取下发记录
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        /// 
        public static TPostRecordInfo[] GetDevDownRecord(string ip, int DevId, int index)
        {

            List<Byte> sendByte = new List<byte>();
            List<TPostRecordInfo> postList = new List<TPostRecordInfo>();

            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x06);
            sendByte.Add(0x26);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }


            // The index takes three bytes, most significant first: 70000 is 0x011170, which gives
            // {0x01, 0x11, 0x70}.
            byte[] indexByte = IntToByteArray(index, 3);
            for (int i = 0; i < indexByte.Length; i++)
            {
                sendByte.Add(indexByte[i]);
            }


            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));

            byte[] recvByte = Send(sendByte.ToArray(), ip);
            byte[] len = new byte[2];
            byte[] mByte = new byte[58];
            memcpy1(len, recvByte, 3, 2);
            int nlen = ByteArrayToInt(len);
            // The reply is unpacked exactly as in GetDevRecord: the count at byte 7, then 58-byte
            // records from offset 8.
            if (nlen > 3)
            {
                int count = recvByte[7];
                for (int i = 0; i < count; i++)
                {
                    // As in GetDevRecord, mByte is shared by all records, and each full copy
                    // replaces every byte.
                    memcpy1(mByte, recvByte, 8 + i * 58, 58);
                    TPostRecordInfo one = new TPostRecordInfo();
                    string tStr = "20" + mByte[0] + "-" + mByte[1] + "-" + mByte[2] + " " + mByte[3] + ":" + mByte[4] + ":" + mByte[5];
                    one.posttime = Convert.ToDateTime(tStr);

                    byte[] mField = new byte[3];
                    memcpy1(mField, mByte, 6, 3);
                    one.cardno = ByteArrayToInt(mField).ToString().PadLeft(6, '0');

                    byte[] mDevId = new byte[2];
                    memcpy1(mDevId, mByte, 9, 2);
                    one.devid = ByteArrayToInt(mDevId);

                    // The 3-byte mField is refilled for each money field before it is converted.
                    memcpy1(mField, mByte, 11, 3);
                    one.postmoney = ByteArrayToDecimal10(mField);
                    one.rate = mByte[14];
                    memcpy1(mField, mByte, 15, 3);
                    one.balance1 = ByteArrayToDecimal10(mField);

                    memcpy1(mField, mByte, 18, 3);
                    one.balance2 = ByteArrayToDecimal10(mField);

                    one.posttype = mByte[21];
                    one.ordertype = mByte[22];

                    memcpy1(mDevId, mByte, 23, 2);
                    one.CardSerialno = ByteArrayToInt(mDevId);

                    postList.Add(one);
                }
            }

            return postList.ToArray();
        }
        /// <summary>
        /// 清空下发记录
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="DevId"></param>
        /// <returns></returns>
        /// 
        public static bool ClearDevDownRecord(string ip, int DevId)
        {
            List<Byte> sendByte = new List<byte>();

            sendByte.Add(0x5e);
            sendByte.Add(0x5e);
            sendByte.Add(0x7f);
            sendByte.Add(0x00);
            sendByte.Add(0x04);
            sendByte.Add(0x27);

            byte[] devByte = IntToByteArray(DevId, 2);
            for (int i = 0; i < devByte.Length; i++)
            {
                sendByte.Add(devByte[i]);
            }

            // The fixed payload byte 0x01 is the one extra byte that the 0x04 count covers beyond
            // the command and device number.
            sendByte.Add(0x01);
            sendByte.Add(SumCheck(sendByte.ToArray(), 5, sendByte.Count - 5));
            byte[] recvByte = Send(sendByte.ToArray(), ip);
            if (recvByte.Length > 6 && recvByte[6] == 0x66)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 发送接收数据
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static byte[] Send(byte[] message, string ip)
        {
            // lMsg gets bytes only once a whole reply has been copied, so callers see either a
            // complete frame or zero bytes.
            List<byte> lMsg = new List<byte>();

            GC.Collect();
            // A new IPv4 TCP socket is opened for each call and closed in the finally block.
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Sending and receiving have a 5000 ms limit. Connect uses the socket's default
            // behaviour.
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 5000);

            IPAddress iPAddress = null;
            IPEndPoint iPEndPoint = null;
            // IPAddress.Parse runs before the try, so an ip that cannot be parsed throws
            // FormatException to the caller instead of being logged.
            iPAddress = IPAddress.Parse(ip);
            iPEndPoint = new IPEndPoint(iPAddress, iport);

            try
            {
                // A refused connection or an expired 5000 ms send or receive timeout raises
                // SocketException, which the catch below handles.
                socket.Connect(iPEndPoint);
                if (socket.Connected)
                {
                    // Both the request and the reply are written to CardRWLog.Error as hex text.
                    CardRWLog.Error("发送:", ByteArrayToHexString(message));
                    socket.Send(message, message.Length, SocketFlags.None);
                    byte[] recvBuf = new byte[1024];
                    // Receive is repeated, up to 1024 bytes, until the whole frame named by the
                    // length bytes has arrived or the terminal closes the connection.
                    int got = socket.Receive(recvBuf);
                    // At least 5 bytes are needed before the length bytes at offsets 3 and 4 can
                    // be read, and the frame is that value plus 6 bytes. A reply whose length
                    // bytes are 00 03 is complete at 9 bytes.
                    while (got > 0 && got < recvBuf.Length && (got < 5 || got < ((recvBuf[3] << 8) | recvBuf[4]) + 6))
                    {
                        int n = socket.Receive(recvBuf, got, recvBuf.Length - got, SocketFlags.None);
                        // A return of zero means the terminal closed the connection, so the loop
                        // stops with whatever has arrived.
                        if (n <= 0) break;
                        got += n;
                    }
                    byte[] len = new byte[2];
                    memcpy1(len, recvBuf, 3, 2);
                    int nlen = ByteArrayToInt(len);
                    // A zero length returns nothing. Bytes of the frame that never arrived read as
                    // zeros from the buffer, and a frame larger than 1024 bytes is copied only up
                    // to the buffer's end.
                    if (nlen > 0)
                    {
                        nlen = nlen + 6;
                        byte[] mByte = new byte[nlen];
                        memcpy1(mByte, recvBuf, 0, nlen);
                        lMsg.AddRange(mByte);
                        CardRWLog.Error("接收:", ByteArrayToHexString(mByte));
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so the caller sees the empty result
                // instead.
                CardRWLog.Error("POST发送接收", e.ToString());
            }
            finally
            {
                // Closing in finally releases the socket whether the exchange succeeded or threw.
                socket.Close();
                iPEndPoint = null;
                GC.Collect();
            }
            return lMsg.ToArray();
        }


        #region 满足C++兼容性函数
        /// <summary>
        /// 字符串复制函数
        /// </summary>
        /// <param name="mDest">目的串</param>
        /// <param name="mSrc">原串</param>
        /// <param name="mLen">长度</param>
        private static void memcpy(byte[] mDest, byte[] mSrc, int mLen)
        {
            try
            {
                // Copies the first mLen bytes. An out-of-range index or a null array ends the copy
                // silently and keeps what was already copied.
                for (int i = 0; i < mLen; i++)
                {
                    mDest[i] = mSrc[i];
                }
            }
            catch {; }
        }

        /// <summary>
        /// 字符串复制函数
        /// </summary>
        /// <param name="mDest">目的串</param>
        /// <param name="mSrc">原串</param>
        /// <param name="mOffSet">原串位置</param>
        /// <param name="mLen">长度</param>
        private static void memcpy1(byte[] mDest, byte[] mSrc, int mOffSet, int mLen)
        {
            try
            {
                // Copies mLen bytes starting at mOffSet in mSrc into the start of mDest. Any
                // exception is swallowed, so reply parsing gets zeros or earlier bytes from a
                // short reply instead of an exception.
                for (int i = 0; i < mLen; i++)
                {
                    mDest[i] = mSrc[mOffSet + i];
                }
            }
            catch {; }
        }

        /// <summary>
        /// 清空目标串
        /// </summary>
        /// <param name="Buf">缓冲区</param>
        /// <param name="mLen">长度</param>
        private static void SetBufToZero(byte[] Buf, int mLen)
        {
            // There is no catch here: an mLen beyond Buf's length throws IndexOutOfRangeException.
            for (int i = 0; i < mLen; i++)
            {
                Buf[i] = 0;
            }
        }
        #endregion

        #region 串口下发指令时用到的转换函数
        /// <summary>
        /// 16进制字符串转换成Byte数组(小端模式)
        /// </summary>
        /// <param name="s">16进制字符串</param>
        /// <returns></returns>
        private static byte[] HexStringToByteArray(string s, int len)
        {
            s = s.Replace("   ", " ");
            // A shorter string is left-padded with '0' to 2 × len digits: "ABC" with len 2 becomes
            // "0ABC", giving {0x0A, 0xBC}.
            if (s.Length < len * 2)
            {
                int size = len * 2 - s.Length;
                for (int i = 0; i < size; i++)
                {
                    s = '0' + s;
                }
            }
            byte[] Buffer = new byte[len];
            // Exactly len bytes are taken from the first 2 × len characters, so longer input keeps
            // its leading digits: "12345" with len 2 gives {0x12, 0x34}.
            for (int i = 0; i < len; i++)
            {
                Buffer[i] = Convert.ToByte(s.Substring(2 * i, 2), 16);
            }
            return Buffer;
        }

        /// <summary>
        /// Byte数组转换成16进制字符串
        /// </summary>
        /// <param name="s">Byte数组</param>
        /// <returns></returns>
        private static string ByteArrayToHexString(byte[] s)
        {
            // Each byte becomes two uppercase hex digits, first byte first: {0x01, 0x2C} gives
            // "012C". An empty array gives an empty string.
            string str = string.Empty;
            for (int i = 0; i < s.Length; i++)
            {
                str += s[i].ToString("X2");
            }
            return str;
        }

        /// <summary>
        /// Byte数组转换成16进制字符串
        /// </summary>
        /// <param name="s">Byte数组</param>
        /// <returns></returns>
        private static string ByteArrayToHexString(byte[] s, int len)
        {
            string str = string.Empty;
            // With at least len bytes, only the first len bytes are used, giving 2 × len
            // characters. Otherwise all bytes are used and the text is left-padded to len
            // characters: {0xAB} with len 4 gives "00AB".
            if (s.Length >= len)
            {
                for (int i = 0; i < len; i++)
                {
                    str += s[i].ToString("X2");
                }
            }
            else
            {
                for (int i = 0; i < s.Length; i++)
                {
                    str += s[i].ToString("X2");
                }
                str = str.PadLeft(len, '0');
            }
            return str;
        }

        /// <summary>
        /// 整数转Byte数组(小端模式)
        /// </summary>
        /// <param name="value">整数值</param>
        /// <param name="len">要转换的Byte数组长度</param>
        /// <returns></returns>
        private static byte[] IntToByteArray(int value, int len)
        {
            // "X2" gives at least two hex digits, which HexStringToByteArray pads and splits so
            // the most significant byte comes first. -1 gives "FFFFFFFF", which becomes {0xFF,
            // 0xFF} for len 2.
            string str = value.ToString("X2");
            return HexStringToByteArray(str, len);
        }

        /// <summary>
        /// Byte数组转整数(小端模式)
        /// </summary>
        /// <param name="s">要转换的Byte数组</param>
        /// <returns></returns>
        private static int ByteArrayToInt(byte[] s)
        {
            // The bytes are read back in the same order, first byte most significant. Up to four
            // bytes fit an int, and four bytes with the top bit set come out negative.
            string str = ByteArrayToHexString(s);
            return Convert.ToInt32(str, 16);
        }

        /// <summary>
        /// decimal转长度为3的Byte数组(小端模式)
        /// </summary>
        /// <param name="value">decimal(两位小数点)</param>
        /// <returns></returns>
        private static byte[] DecimalToByteArray100(decimal value, int len)
        {
            // The value is carried in hundredths: 1.23 becomes 123, which is {0x00, 0x00, 0x7B}
            // for len 3. A value whose hundredths exceed the int range makes Convert.ToInt32 throw
            // OverflowException.
            int r = Convert.ToInt32(value * 100);
            return IntToByteArray(r, len);
        }

        /// <summary>
        /// 长度为3的Byte数组转decimal(小端模式)
        /// </summary>
        /// <param name="s">要转换的Byte数组</param>
        /// <returns></returns>
        private static decimal ByteArrayToDecimal100(byte[] s)
        {
            int s2 = ByteArrayToInt(s);
            // This reverses DecimalToByteArray100: 123 becomes 1.23.
            return Convert.ToDecimal(s2) / 100;
        }

        /// <summary>
        /// decimal转长度为3的Byte数组(小端模式)
        /// </summary>
        /// <param name="value">decimal(一位小数点)</param>
        /// <returns></returns>
        private static byte[] DecimalToByteArray10(decimal value, int len)
        {
            // The value is carried in tenths. Convert.ToInt32 rounds ties to even, so 0.25 becomes
            // 2.5 and then 2.
            int r = Convert.ToInt32(value * 10);
            return IntToByteArray(r, len);
        }

        /// <summary>
        /// 长度为3的Byte数组转decimal(小端模式)
        /// </summary>
        /// <param name="s">要转换的Byte数组</param>
        /// <returns></returns>
        private static decimal ByteArrayToDecimal10(byte[] s)
        {
            int s2 = ByteArrayToInt(s);
            // This reverses DecimalToByteArray10: 125 becomes 12.5.
            return Convert.ToDecimal(s2) / 10;
        }


        /// <summary>
        /// string转长度为6的Byte数组(不足位数补空格)
        /// </summary>
        /// <param name="value">原string</param>
        /// <returns></returns>
        private static byte[] StringToByteArray(string value, int len)
        {
            // Bytes are counted under Encoding.Default, which can exceed the character count for
            // non-ASCII text. Adding len minus that count single-byte spaces makes a shorter value
            // exactly len bytes: "ab" with len 4 gives "ab  ". A value already at or above len
            // bytes is returned unchanged.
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

        /// <summary>
        /// byte[]转string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ByteArrayToString(byte[] value)
        {
            // The bytes are decoded with Encoding.Default and surrounding whitespace is trimmed,
            // which removes the space padding StringToByteArray adds.
            string s = System.Text.Encoding.Default.GetString(value, 0, value.Length);
            return s.Trim();
        }

        /// <summary>
        /// 数据校验函数
        /// </summary>
        /// <param name="bData">校验数据缓冲区</param>
        /// <param name="mIndex">起始偏移量</param>
        /// <param name="nLen">校验长度</param>
        /// <returns></returns>
        private static byte SumCheck(byte[] bData, int mIndex, int nLen)
        {
            byte mCheck = 0;
            // Every command method passes Count - 5, which is always smaller than the buffer, so
            // this early return does not apply to them.
            if (nLen >= bData.Length) return 0; //如果提供的长度不小于缓冲区的实际长度，则返回0

            for (int i = 0; i < nLen; i++)
            {
                // XOR is order-free, and a run of equal byte pairs cancels out: 0x22 ^ 0x00 ^ 0x01
                // is 0x23.
                mCheck = (byte)(mCheck ^ bData[mIndex + i]);
            }

            return mCheck;
        }

        #endregion
    }

    /// <summary>
    /// POST消费记录结构体
    /// </summary>
    public class TPostRecordInfo
    {
        /// <summary>
        /// This is built from record bytes 0 to 5 as year, month, day, hour, minute and second.
        /// </summary>
        public DateTime posttime;
        /// <summary>
        /// The decimal form of record bytes 6 to 8, at least six digits.
        /// </summary>
        public string cardno;
        /// <summary>
        /// This comes from record bytes 9 and 10.
        /// </summary>
        public int devid;
        /// <summary>
        /// This comes from record bytes 11 to 13, in tenths.
        /// </summary>
        public decimal postmoney;
        /// <summary>
        /// This is the raw value of record byte 14.
        /// </summary>
        public decimal rate;
        /// <summary>
        /// This comes from record bytes 15 to 17, in tenths.
        /// </summary>
        public decimal balance1;
        /// <summary>
        /// This comes from record bytes 18 to 20, in tenths.
        /// </summary>
        public decimal balance2;
        /// <summary>
        /// This is the raw value of record byte 21.
        /// </summary>
        public int posttype; //0050票额卡 0060钱包卡
        /// <summary>
        /// This is the raw value of record byte 22.
        /// </summary>
        public int ordertype;
        /// <summary>
        /// This comes from record bytes 23 and 24.
        /// </summary>
        public int CardSerialno;
    }

    /// <summary>
    ///  POST消费记录统计信息
    /// </summary>
    public class TPostRecordCount
    {
        /// <summary>
        /// This comes from reply bytes 9 to 12, in tenths.
        /// </summary>
        public decimal postallmoney;
        /// <summary>
        /// This comes from reply bytes 7 and 8.
        /// </summary>
        public int postallcount;
        /// <summary>
        /// This comes from reply bytes 13 and 14.
        /// </summary>
        public int postrealcount;
    }

}
