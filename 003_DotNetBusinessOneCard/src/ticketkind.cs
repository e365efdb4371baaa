namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 票类(ticket_kind)的取值
    /// </summary>
    public static class ticketkind
    {
        /// <summary>
        /// 库存类型(StockType 列):1、2 的售出按日计入 t_daysale,3 按门店计入 ticket_kind_Shop_Stock
        /// </summary>
        public enum StockType2
        {
            计时 = 1,

            次卡 = 2,

            标签 = 3
        }
    }
}
