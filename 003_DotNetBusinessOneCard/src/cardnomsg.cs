using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 出票请求类
    /// </summary>
    public class cardnomsg
    {
        /// <summary>
        /// 卡号ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string cardno { get; set; }
        /// <summary>
        /// 票种ID
        /// </summary>
        public int kindno { get; set; }
        /// <summary>
        /// 票品ID
        /// </summary>
        public int kindtypecode { get; set; }
        /// <summary>
        /// 订单号/发售批次号
        /// </summary>
        public int orderno { get; set; }
        /// <summary>
        /// 销售日期YYYYmmddHHiins(14位)
        /// </summary>
        public string saledate { get; set; }
        /// <summary>
        /// 操作员号
        /// </summary>
        public int operatorid { get; set; }
        /// <summary>
        /// 销售系统号
        /// </summary>
        public string salesystem { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string socialno { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 结算单价
        /// </summary>
        public decimal jsprice { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int salenum { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal discountmoney { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal realmoney { get; set; }
        /// <summary>
        /// 航班号
        /// </summary>
        public string bookid { get; set; }
        /// <summary>
        /// 时段ID
        /// </summary>
        public string timelimid { get; set; }
        /// <summary>
        /// 时段类型
        /// </summary>
        public int timelimtype { get; set; }
        /// <summary>
        /// 座位号
        /// </summary>
        public string seatid { get; set; }
        /// <summary>
        /// 支付方式列表
        /// </summary>
        public List<paywaymsg> paywaylist { get; set; }
        /// <summary>
        /// ID卡信息列表
        /// </summary>
        public List<IDmsg> IDlist { get; set; }
    }
    /// <summary>
    /// 支付方式信息
    /// </summary>
    public class paywaymsg
    {
        /// <summary>
        /// 支付方式ID
        /// </summary>
        public int paywayid { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal money { get; set; }
    }
    /// <summary>
    /// ID卡信息
    /// </summary>
    public class IDmsg
    {
        /// <summary>
        /// 证件类型ID
        /// </summary>
        public int IDTypeid { get; set; }
        /// <summary>
        /// 证件号
        /// </summary>
        public string IDNumber { get; set; }
        /// <summary>
        /// 证件姓名
        /// </summary>
        public string IDName { get; set; }
    }
    /// <summary>
    /// 卡列表响应
    /// </summary>
    public class UpLoadCardListresult
    {
        /// <summary>
        /// 报文头
        /// </summary>
        public resultmsg head { get; set; }
        /// <summary>
        /// 个性化卡状态信息列表
        /// </summary>
        public List<item3> retlist { get; set; }
    }
    /// <summary>
    /// 个性化卡状态信息
    /// </summary>
    public class item3
    {
        /// <summary>
        /// 卡号ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 状态码
        /// </summary>
        public int statecode { get; set; }
        /// <summary>
        /// 状态描述
        /// </summary>
        public string describe { get; set; }
    }
    /// <summary>
    /// 消费请求类
    /// </summary>
    public class UpLoadCardCheckList
    {
        /// <summary>
        /// 报文头
        /// </summary>
        public Header head { get; set; }
        /// <summary>
        /// 个性化卡消费信息列表
        /// </summary>
        public List<cardnoCheckmsg> cardnolist { get; set; }
    }
    /// <summary>
    /// 个性化卡消费信息
    /// </summary>
    public class cardnoCheckmsg
    {
        /// <summary>
        /// 卡号ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string cardno { get; set; }
        /// <summary>
        /// 订单号/发售批次号
        /// </summary>
        public int orderno { get; set; }
        /// <summary>
        /// 检票设备ID
        /// </summary>
        public int equipid { get; set; }
        /// <summary>
        /// 使用日期YYYYmmddHHiins(14位)
        /// </summary>
        public string checkdate { get; set; }
        /// <summary>
        /// 岗位ID
        /// </summary>
        public int postitemid { get; set; }
        /// <summary>
        /// 账户ID
        /// </summary>
        public int accountid { get; set; }
        /// <summary>
        /// 消费次数
        /// </summary>
        public int comsumecount { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal comsumemoney { get; set; }
    }
    /// <summary>
    /// 退票请求类
    /// </summary>
    public class UpLoadCardBackList
    {
        /// <summary>
        /// 报文头
        /// </summary>
        public Header head { get; set; }
        /// <summary>
        /// 个性化卡退票信息列表
        /// </summary>
        public List<cardnoBackmsg> cardnolist { get; set; }
    }
    /// <summary>
    /// 个性化卡退票信息
    /// </summary>
    public class cardnoBackmsg
    {
        /// <summary>
        /// 卡号ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string cardno { get; set; }
        /// <summary>
        /// 票种ID
        /// </summary>
        public int kindno { get; set; }
        /// <summary>
        /// 票品ID
        /// </summary>
        public int kindtypecode { get; set; }
        /// <summary>
        /// 订单号/发售批次号
        /// </summary>
        public int orderno { get; set; }
        /// <summary>
        /// 退单日期YYYYmmddHHiins(14位)
        /// </summary>
        public string backdate { get; set; }
        /// <summary>
        /// 操作员号
        /// </summary>
        public int operatorid { get; set; }
        /// <summary>
        /// 销售系统号
        /// </summary>
        public string salesystem { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string socialno { get; set; }
        /// <summary>
        /// 退票张数
        /// </summary>
        public int salenum { get; set; }
        /// <summary>
        /// 退票金额
        /// </summary>
        public decimal salemoney { get; set; }
        /// <summary>
        /// 退票手续费
        /// </summary>
        public decimal discount { get; set; }
        /// <summary>
        /// 实退金额
        /// </summary>
        public decimal backmoney { get; set; }
        /// <summary>
        /// 手续费票种类型(1卡账户,2银行卡)
        /// </summary>
        public int backtype { get; set; }
        /// <summary>
        /// 时段ID
        /// </summary>
        public string timelimid { get; set; }
        /// <summary>
        /// 时段类型
        /// </summary>
        public int timelimtype { get; set; }
        /// <summary>
        /// 座位号
        /// </summary>
        public string seatid { get; set; }
        /// <summary>
        /// 支付方式列表
        /// </summary>
        public List<paywaymsg> paywaylist { get; set; }
    }
    /// <summary>
    /// 充值请求类
    /// </summary>
    public class UpLoadCardAddMoneyList
    {
        /// <summary>
        /// 报文头
        /// </summary>
        public Header head { get; set; }
        /// <summary>
        /// 个性化卡充值信息列表
        /// </summary>
        public List<cardnoAddMoneymsg> cardnolist { get; set; }
    }
    /// <summary>
    /// 个性化卡充值信息
    /// </summary>
    public class cardnoAddMoneymsg
    {
        /// <summary>
        /// 卡号ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string cardno { get; set; }
        /// <summary>
        /// 票种ID
        /// </summary>
        public int kindno { get; set; }
        /// <summary>
        /// 订单号/发售批次号
        /// </summary>
        public int orderno { get; set; }
        /// <summary>
        /// 充值日期YYYYmmddHHiins(14位)
        /// </summary>
        public string adddate { get; set; }
        /// <summary>
        /// 操作员号
        /// </summary>
        public int operatorid { get; set; }
        /// <summary>
        /// 岗位ID
        /// </summary>
        public int postitemid { get; set; }
        /// <summary>
        /// 账户ID
        /// </summary>
        public int accountid { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string itype { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal paymoney { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public int paywayid { get; set; }
        /// <summary>
        /// 充值赠送金额
        /// </summary>
        public decimal adddiscount { get; set; }
        /// <summary>
        /// 账户余额
        /// </summary>
        public decimal addaccountmoney { get; set; }
        /// <summary>
        /// 充值岗位次数
        /// </summary>
        public int addpostitemtimes { get; set; }
    }
    /// <summary>
    /// 票种信息
    /// </summary>
    public class TicketKind
    {
        /// <summary>
        /// 票种名称
        /// </summary>
        public string ticketname { get; set; }
        /// <summary>
        /// 票种编码
        /// </summary>
        public string ticketno { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 显示价
        /// </summary>
        public decimal priceshow { get; set; }
    }
}
