/*
 * Reads a resident ID card through a native serial-port reader library. InitReader opens the
 * device and keeps its handle in DevID, GetIDMsg loads the card and then pulls name, number,
 * address and sex one field at a time, and CloseReader releases the handle. DevID must come from a
 * successful InitReader before the other calls. Each method reports its outcome through an out
 * string, and exceptions from the native calls are caught and turned into messages rather than
 * thrown.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DotNet.Business.CardRW
{
    public class MingTaiIDReader
    {        
        //阅读器连接编号
        public int DevID = 0;

        /// <summary>
        /// 传给读卡器接口的字符缓冲区容量（接口写入的信息长于 StringBuilder 的默认容量16）
        /// </summary>
        private const int InfoBufferSize = 256;

        #region   ----------------------阅读器连接操作-----------------------------

        /// <summary>
        /// 打开串口，连接阅读器
        /// </summary>
        /// <param name="ComPort">串口号1~4</param>
        /// <param name="_Baud">波特率</param>
        /// <param name="Msg">打开信息</param>
        /// <returns>成功true ，失败false</returns>
        public bool InitReader(Int32 ComPort, Int32 _Baud, out string Msg)
        {
            Msg = "";
            try
            {
                // Any positive handle counts as success; zero or negative is failure, and DevID
                // keeps that value either way.
                DevID = device_open(ComPort, _Baud);
                if (DevID > 0)
                {
                    Msg = "连接明泰身份证阅读器成功";
                    return true;
                }
                else
                {
                    Msg = "连接明泰身份证阅读器失败，请检查设备连接情况";
                    return false;
                }
            }
            catch (Exception ex) { Msg = ex.Message; return false; }
        }

        /// <summary>
        /// 关闭阅读器连接
        /// </summary>
        /// <param name="Msg"></param>
        public void CloseReader(out string Msg)
        {
            Msg = "";
            try
            {
                // Close signals success with 0, unlike open, which succeeds on a positive value.
                if (device_close(DevID) == 0)
                    Msg = "关闭明泰身份证阅读器成功";
                else
                    Msg = "关闭明泰身份证阅读器失败";
            }
            catch (Exception ex)
            {
                Msg = ex.Message;
            }
        }

        #endregion

        /// <summary>
        /// 获取身份证信息
        /// </summary>
        /// <param name="MingTaiReaderMsg">返回身份证信息</param>
        /// <param name="Msg">返回状态信息</param>
        /// <returns>成功true ，否则false</returns>
        public bool GetIDMsg(MingTaiReaderMsg MingTaiReaderMsg, out string Msg)
        {
            // Msg accumulates progress: after a successful read it begins with 读取身份证信息成功 and a
            // later failure appends its own text. The outer catch replaces it, e.g. when a null
            // MingTaiReaderMsg is passed in.
            Msg = "";
            Int32 value = -1;
            try
            {
                //-------------------------==读取身份证信息到临时缓冲区==-------------------------
                StringBuilder pDataPath = new StringBuilder(InfoBufferSize);
                try
                {
                    value = IDCard_ReadCard(DevID, pDataPath);
                }
                catch (Exception ex)
                {
                    Msg += "读取身份证信息异常:" + ex.Message;
                    return false;
                }
                // On a non-zero result the same 256-character buffer holds the reader's error
                // text, which is appended to Msg.
                if (value != 0)
                {
                    Msg += "读取身份证信息失败:" + pDataPath.ToString();
                    return false;
                }
                Msg += "读取身份证信息成功 ";
                //------------------------------读取身份证姓名------------------------
                StringBuilder pName = new StringBuilder(InfoBufferSize);
                // Fields are read in the order name, number, address, sex. The first failure
                // returns false, but fields already assigned keep their values, so the caller's
                // object may be partly filled.
                try
                {
                    value = IDCard_GetCardInfo(DevID, (int)EnumIDMsg.MingTaiIDHead.姓名, pName);
                }
                catch (Exception ex)
                {
                    Msg += "读取身份证姓名信息异常:" + ex.Message;
                    return false;
                }
                if (value != 0)
                {
                    Msg += "读取身份证姓名信息失败:" + pName.ToString();
                    return false;
                }
                MingTaiReaderMsg.IDName = pName.ToString();
                //--------------------------------读取身份证号码----------------------------------
                StringBuilder pIDNumber = new StringBuilder(InfoBufferSize);
                try
                {
                    value = IDCard_GetCardInfo(DevID, (int)EnumIDMsg.MingTaiIDHead.公民身份证号码, pIDNumber);
                }
                catch (Exception ex)
                {
                    Msg += "读取身份证号码信息异常:" + ex.Message;
                    return false;
                }
                if (value != 0)
                {
                    Msg += "读取身份证号码信息失败:" + pIDNumber.ToString();
                    return false;
                }
                MingTaiReaderMsg.IDNumber = pIDNumber.ToString();
                //---------------------------------读取身份证地址---------------------------------
                StringBuilder pIDAddr = new StringBuilder(InfoBufferSize);
                try
                {
                    value = IDCard_GetCardInfo(DevID, (int)EnumIDMsg.MingTaiIDHead.住址, pIDAddr);
                }
                catch (Exception ex)
                {
                    Msg += "读取身份证地址信息异常:" + ex.Message;
                    return false;
                }
                if (value != 0)
                {
                    Msg += "读取身份证地址信息失败:" + pIDAddr.ToString();
                    return false;
                }
                MingTaiReaderMsg.IDAddr = pIDAddr.ToString();
                //---------------------------------读取身份证性别---------------------------------
                StringBuilder pSex = new StringBuilder(InfoBufferSize);
                try
                {
                    value = IDCard_GetCardInfo(DevID, (int)EnumIDMsg.MingTaiIDHead.性别, pSex);
                }
                catch (Exception ex)
                {
                    Msg += "读取身份证性别信息异常:" + ex.Message;
                    return false;
                }
                if (value != 0)
                {
                    Msg += "读取身份证性别信息失败:" + pSex.ToString();
                    return false;
                }
                MingTaiReaderMsg.IDSex = pSex.ToString();
                //--------------------------------蜂鸣器响一声提示---------------------------------
                try
                {
                    // One beep with VoiceTime 500 and GapTime 1000. A failure here returns false
                    // even though all four fields were already stored.
                    device_beep(DevID, 500, 1000, 1);
                }
                catch (Exception ex)
                {
                    Msg += "提示声音异常:" + ex.Message;
                    return false;
                }
                Msg += "获取身份证信息成功";               
                return true;
            }
            catch (Exception ex)
            {
                Msg = ex.Message;
                return false;
            }
        }

        #region   ----------------------阅读器DLL引用-----------------------------
        /// <summary>
        /// Native entry points. Each StringBuilder is passed as a writable buffer whose capacity,
        /// InfoBufferSize in every call here, is the space the library may write into.
        /// </summary>
        [DllImport(@"mtx_32.dll")]
        extern static Int32 device_open(Int32 port, Int32 baud);
        [DllImport(@"mtx_32.dll")]
        extern static Int32 device_close(Int32 DevID);
        [DllImport(@"mtx_32.dll")]
        extern static Int32 IDCard_ReadCard(Int32 DevID, StringBuilder Data);
        [DllImport(@"mtx_32.dll")]
        extern static Int32 IDCard_GetCardInfo(Int32 DevID, Int32 Index,StringBuilder Data);
        [DllImport(@"mtx_32.dll")]
        extern static Int32 device_beep(Int32 DevID, Int32 VoiceTime, Int32 GapTime, Int32 RepeatCount);

        #endregion

    }

    /// <summary>
    /// Filled by GetIDMsg. Each field starts as an empty string, so one that was never read stays
    /// empty rather than null.
    /// </summary>
    public class MingTaiReaderMsg
    {
        public string IDName= string.Empty;
        public string IDNumber = string.Empty;
        public string IDAddr = string.Empty;
        public string IDSex = string.Empty;
    }
}
