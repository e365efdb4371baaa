using System;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 零售商品导入:一条导入的商品,含票种、门店票种与门店库存
    /// </summary>
    [Serializable]
    public class 零售商品导入
    {
        /// <summary>
        /// 票种(商品),Id 为空时新建
        /// </summary>
        public ticketkindEntity ticketkindEntity { get; set; }

        /// <summary>
        /// 门店票种
        /// </summary>
        public ticketkindShopEntity ticketkindShopEntity { get; set; }

        /// <summary>
        /// 门店库存
        /// </summary>
        public ticketkindShopStockEntity ticketkindShopStockEntity { get; set; }
    }
}
