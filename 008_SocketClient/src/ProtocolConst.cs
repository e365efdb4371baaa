/*
 * Holds shared buffer sizes, a timeout and command label strings as public static fields; none is
 * readonly, so any code can change them at run time.
 */
namespace SocketClient
{
    public class ProtocolConst
    {
        public ProtocolConst()
        {
        }

        /// <summary>
        /// Both buffer sizes start at 4096, and SocketTimeOutMS is 30000, which is 30 seconds if
        /// read as milliseconds.
        /// </summary>
        public static int InitBufferSize = 4096;
        public static int ReceiveBufferSize = 4096;
        public static int SocketTimeOutMS = 30000;
    }

    public class CMDType
    {
        public CMDType()
        {
        }
        /// <summary>
        /// Each field holds a fixed Chinese text label; any code using these labels depends on the
        /// exact text.
        /// </summary>
        public static string SysTime = "同步时间";
        public static string OpenGateA = "A向开门";
        public static string OpenGateB = "B向开门";
        public static string DownLoadBlackCard = "下载黑名单";
        public static string DownLoadDevInfo = "下载设备信息";
        public static string DownLoadCardPrice = "下载设备价格列表";
        public static string UpLoadCardPostRecord = "请求上报脱机消费记录";
        public static string StopAB = "禁止通行";
        public static string AutoRunAB = "自由通行";
        public static string RunAB = "恢复正常";
        public static string ExitCTApp = "退出系统";        
    } 
}
