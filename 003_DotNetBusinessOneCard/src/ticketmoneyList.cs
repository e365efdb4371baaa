namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 交易记录表(ticketmoneyList)的取值
    /// </summary>
    public static class ticketmoneyList
    {
        /// <summary>
        /// 操作类型(Rectype 列)
        /// </summary>
        public enum ticketmoneyListRecType
        {
            /// <summary>
            /// 卡的充值和充值退款(充值记为正,退回时记为负);售票时的充值记录写作 Rectype 2
            /// </summary>
            IC卡充退金额 = 2,

            /// <summary>
            /// 结算退卡:退卡时清零全部余额
            /// </summary>
            结算退卡 = 5
        }
    }
}
