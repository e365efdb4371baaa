namespace DotNet.Business.CardRW
{
    /// <summary>
    /// Field bag for one gate opening. Nothing is initialised here, so unset strings stay null,
    /// numbers 0 and flags false. OpenDir, PassDir and VoiceType start at their enum's value 0.
    /// </summary>
    public class ClsOpenGataTick
    {
        /// <summary>
        /// 票号
        /// </summary>
        public string TickNo;
        /// <summary>
        /// 发卡器读到的卡号
        /// </summary>
        public string HexTickNo;
        /// <summary>
        /// 票类型名称
        /// </summary>
        public string TicketType;
        /// <summary>
        /// 开门柜门方向
        /// </summary>
        public enuPassDir OpenDir;
        /// <summary>
        /// 持票人通过方向
        /// </summary>
        public enuPassDir PassDir;
        /// <summary>
        /// 余额
        /// </summary> 
        public decimal Balance;
        /// <summary>
        /// 押金余额
        /// </summary>
        public decimal postmoney;
        public int OpenNum;
        /// <summary>
        /// 开门员工
        /// </summary>
        public int OpenTeam;
        public int cardback;
        /// <summary>
        /// 行程结束显示提示语
        /// </summary>
        public string mShowStr;
        /// <summary>
        /// 语音类型
        /// </summary>
        public enuVoice VoiceType;
        /// <summary>
        /// 是否用语音播
        /// </summary>
        public bool isplay;
        /// <summary>
        /// 是否显示余额
        /// </summary>
        public bool IsShowBalance;
    }
}
