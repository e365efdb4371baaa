namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 售票途径 (Paidtype of a card / seat row: the code of its tSaleType row).
    /// Only the two members the refund of a seat compares with are known; the code names
    /// no number for them, so they keep their declaration order.
    /// </summary>
    public enum PaidType
    {
        /// <summary>放票</summary>
        放票,
        /// <summary>团体渠道预留座</summary>
        团体渠道预留座
    }
}
