using System.Collections.Generic;
using Newtonsoft.Json;

namespace DotNet.Utilities
{
    /// <summary>
    /// One entry in the list of available reports, identified by reportcode.
    /// </summary>
    public class reportitem
    {
        /// <summary>
        /// 报表代码
        /// </summary>
        public string reportcode { get; set; }
        /// <summary>
        /// 报表名称
        /// </summary>
        public string reportname { get; set; }
        /// <summary>
        /// 报表类型
        /// </summary>
        public string reporttype { get; set; }

    }
    /// <summary>
    /// Full definition of one report: its parameter inputs, configuration items, result columns,
    /// and the subtotal and grand-total settings. Member names carry no JsonProperty attributes, so
    /// Newtonsoft.Json matches JSON keys to these names as written, and renaming a member changes
    /// the expected key.
    /// </summary>
    public class Reportinfo
    {
        /// <summary>
        /// 报表代码
        /// </summary>
        public string reportcode { get; set; }
        /// <summary>
        /// 报表名称
        /// </summary>
        public string reportname { get; set; }
        /// <summary>
        /// 参数缺省值
        /// </summary>
        public ParasDefualt parasDefualt { get; set; }
        /// <summary>
        /// 参数
        /// </summary>
        public List<Paras> paras { get; set; }
        /// <summary>
        /// 配置参数集合
        /// </summary>
        public List<dataItems> items { get; set; }
        /// <summary>
        /// 查询列
        /// </summary>
        public List<ListCols> listCols { get; set; }

        /// <summary>
        /// 小计
        /// </summary>
        public SumConfs xiaojiConfs { get; set; }
        /// <summary>
        /// 合计
        /// </summary>
        public SumConfs hejiConfs { get; set; }

    }
    public class ParasDefualt
    {
        /// <summary>
        /// 报表代码
        /// </summary>
        public string reportcode { get; set; }
    }
    /// <summary>
    /// Describes one input control shown for a report parameter. canshukey matters only for the
    /// card-swipe control type.
    /// </summary>
    public class Paras
    {
        /// <summary>
        /// 参数名
        /// </summary>
        public string colid { get; set; }
        /// <summary>
        /// 参数中文名
        /// </summary>
        public string colname { get; set; }
        /// <summary>
        /// 控件类型
        /// </summary>
        public string inputtype { get; set; }
        /// <summary>
        /// 列类型
        /// </summary>
        public string ctype { get; set; }
        /// <summary>
        /// 控件类型为刷卡时的条件列名 如carno
        /// </summary>
        public string canshukey { get; set; }
        /// <summary>
        /// 控件的缺省值
        /// </summary>
        public string value { get; set; }
    }
    /// <summary>
    /// Property names are mapped to the short JSON keys "k", "t" and "v" through JsonProperty, so
    /// serialized item data uses those keys and not the C# names. Renaming a property is safe, but
    /// changing an attribute string breaks reading and writing of existing data.
    /// </summary>
    public class dataItems
    {
        /// <summary>
        /// 键
        /// </summary>
        [JsonProperty("k")]
        public string ItemKey { get; set; }
        /// <summary>
        /// 文本
        /// </summary>
        [JsonProperty("t")]
        public string ItemText { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        [JsonProperty("v")]
        public string ItemValue { get; set; }
    }
    /// <summary>
    /// One result column. canshukey names the field that a query by this column filters on.
    /// </summary>
    public class ListCols
    {
        /// <summary>
        /// 参数名
        /// </summary>
        public string colid { get; set; }
        /// <summary>
        /// 参数中文名
        /// </summary>
        public string colname { get; set; }
        /// <summary>
        /// 列头显示名
        /// </summary>
        public string coltext { get; set; }
        /// <summary>
        /// 参数key 如按机器查询 此时该值为shebeinbr
        /// </summary>
        public string canshukey { get; set; }
        
    }
    /// <summary>
    /// Used for both subtotals and grand totals in Reportinfo. The groupby array lists the columns
    /// that rows are grouped on, and cols lists the columns that get summed.
    /// </summary>
    public class SumConfs
    {
        /// <summary>
        /// 汇总分组依据列
        /// </summary>
        public string[] groupby { get; set; }
        /// <summary>
        /// 需汇总的列数组
        /// </summary>
        public string[] cols { get; set; }
    }

    /// <summary>
    /// Filter values for one report query. Every field is a string, including the dates and the
    /// date type, so any parsing or range checking happens wherever the values are consumed.
    /// </summary>
    public class ReportWhere
    {
        /// <summary>
        /// 报表代码
        /// </summary>
        public string reportcode { get; set; }
        /// <summary>
        /// 日期类型 1为按消费日期 2为按制卡日期
        /// </summary>
        public string datetype { get; set; }
        /// <summary>
        /// 起始制卡时间
        /// </summary>
        public string maktedate1 { get; set; }
        /// <summary>
        /// 结束制卡时间
        /// </summary>
        public string maktedate2 { get; set; }
        /// <summary>
        /// 起始消费日期
        /// </summary>
        public string usedate1 { get; set; }
        /// <summary>
        /// 结束消费日期
        /// </summary>
        public string usedate2 { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string danwei { get; set; }
        /// <summary>
        /// 区域
        /// </summary>
        public string qvdao { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string mendian { get; set; }
        /// <summary>
        /// 营业员
        /// </summary>
        public string saleuser { get; set; }
        /// <summary>
        /// 商品
        /// </summary>
        public string shangpin { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string shangpinname { get; set; }
        /// <summary>
        /// 消费设备
        /// </summary>
        public string shebei { get; set; }
        /// <summary>
        /// 岗位
        /// </summary>
        public string positem { get; set; }
        /// <summary>
        /// 开始营业日期
        /// </summary>
        public string bodate1 { get; set; }
        /// <summary>
        /// 结束营业日期
        /// </summary>
        public string bodate2 { get; set; }
    }
}
