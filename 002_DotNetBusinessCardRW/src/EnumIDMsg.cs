namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 身份证信息序号
    /// </summary>
    public class EnumIDMsg
    {
        /// <summary>
        /// 明泰读卡器 IDCard_GetCardInfo 的信息序号：0姓名 1性别 2民族 3出生 4住址 5号码 6签发机关 7起始 8截止 9保留
        /// </summary>
        public enum MingTaiIDHead
        {
            姓名 = 0,
            性别 = 1,
            住址 = 4,
            公民身份证号码 = 5
        }
    }
}
