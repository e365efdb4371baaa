using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Property names are the reply's JSON keys, since no attributes map them, so renaming one
    /// leaves it at its default. Only state is nullable, so an absent value stays null instead of
    /// reading as 0. The other ints become 0 when missing, and a JSON null in them makes
    /// deserialization fail. seatlist stays null when the reply omits it.
    /// </summary>
    public class Arealist
    {
        /// <summary>
        /// 分区ID
        /// </summary>
        public string tid { get; set; }

        /// <summary>
        /// 分区名称
        /// </summary>
        public string tname { get; set; }

        /// <summary>
        /// 区分区最大座位数
        /// </summary>
        public int nsnum { get; set; }

        /// <summary>
        /// 1区分区售出座位数
        /// </summary>
        public int nssalenum { get; set; }

        /// <summary>
        /// 空分区用座位组表示 ID
        /// </summary>
        public string nsgroupid { get; set; }

        /// <summary>
        /// 活动信息对应的分区表示ID
        /// </summary>
        public string groupid { get; set; }

        /// <summary>
        /// 座位显示区域类型 1：分区（默认） 2：行 3：列
        /// </summary>
        public string seatnamerule { get; set; }

        /// <summary>
        /// 分区形态 0：长方形 （缺少组开始行/列编号及区域背景编码值）1：折线 2：三角形 3：不规则形状（缺少顶点列表，调用方式同：折线）
        /// </summary>
        public string showmodel { get; set; }

        /// <summary>
        /// 分区是否被锁定：0：否（默认） 1：是
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 状态 0：否（默认） 1：是
        /// </summary>
        public int? state { get; set; }

        /// <summary>
        /// 座位行数
        /// </summary>
        public int row { get; set; }

        /// <summary>
        /// 座位列数
        /// </summary>
        public int col { get; set; }

        /// <summary>
        /// 当前区域剩余座位总数
        /// </summary>
        public int num { get; set; }

        /// <summary>
        /// 当前区域已售出座位数
        /// </summary>
        public int snum { get; set; }

        /// <summary>
        /// 当前区域不销售的座位数
        /// </summary>
        public int nonum { get; set; }

        /// <summary>
        /// 排序序号
        /// </summary>
        public int sortnum { get; set; }

        /// <summary>
        /// 座位列表
        /// </summary>
        public List<Seatlist> seatlist { get; set; }

    }

    /// <summary>
    /// Price is decimal, so amounts keep exact cents, unlike a binary floating type.
    /// </summary>
    public class Pricelist
    {

        /// <summary>
        /// 票价ID
        /// </summary>
        public string ticketid { get; set; }

        /// <summary>
        /// 价格类型ID
        /// </summary>
        public string cid { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal price { get; set; }
    }

    /// <summary>
    /// Row and col count from 1, and 0 marks an empty position. Scenery and aisle entries have no
    /// groupid, so not every entry is a sellable seat.
    /// </summary>
    public class Seatlist
    {

        /// <summary>
        /// 位置ID
        /// </summary>
        public string tid { get; set; }

        /// <summary>
        /// 横坐标信息默认从1,2,3,坐标轴0为空
        /// </summary>
        public int row { get; set; }

        /// <summary>
        /// 纵坐标信息默认从1,2,3…… 坐标轴0为空
        /// </summary>
        public int col { get; set; }

        /// <summary>
        /// 座位组ID (景物或者过道是没有这个ID的)
        /// </summary>
        public string groupid { get; set; }

        /// <summary>
        /// 座位号 如：1排1号
        /// </summary>
        public string tname { get; set; }

        /// <summary>
        /// 序号 如：0101
        /// </summary>
        public string xuhao { get; set; }

        /// <summary>
        /// 是否上架：0否，1是
        /// </summary>
        public int state { get; set; }

        /// <summary>
        /// 是否售出：0否，1是
        /// </summary>
        public int booked { get; set; }
    }

    /// <summary>
    /// planlist is null, not empty, when the reply has no such key.
    /// </summary>
    public class SeatStockRsp
    {
        /// <summary>
        /// 对象头
        /// </summary>
        public resultmsg head { get; set; }

        /// <summary>
        /// 场次列表
        /// </summary>
        public List<SeatSaleStock>planlist { get; set; }
    }

    /// <summary>
    /// vn is the data version number of this plan's stock.
    /// </summary>
    public class SeatSaleStock
    {
        /// <summary>
        /// 计划ID
        /// </summary>
        public string tid { get; set; }

        /// <summary>
        /// 数据版本号
        /// </summary>
        public int vn { get; set; }

        /// <summary>
        /// 分区列表
        /// </summary>
        public List<StockArea> arealist { get; set; }
    }

}
