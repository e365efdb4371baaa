namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 产品类型:票类(ticket_kind)和卡(card)的 VIPMode 列
    /// </summary>
    public enum VIPMode
    {
        /// <summary>
        /// 会员卡,出票时按证件写入 card_BiaoXian,取票、退票时一并更新
        /// </summary>
        分账消费卡 = 5,

        /// <summary>
        /// 消费充值卡,余额记在 tVIPMemberCard(线上"消费充值卡"票类建为 VIPMode 9,延期时同步其有效期)
        /// </summary>
        VIP充值卡 = 9
    }
}
