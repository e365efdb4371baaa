namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 订单支付查询中的售票票种
    /// </summary>
    public class SaleTicketkind
    {
    }
}
