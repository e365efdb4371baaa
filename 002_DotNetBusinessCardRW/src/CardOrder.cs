namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 卡内定单（发卡信息）
    /// </summary>
    public class CardOrder
    {
        // 起始标志
        public byte beginflag = 0;
        // 逻辑卡号（数字）
        public string LogicCardno = string.Empty;
        // 级别
        public byte level = 0;
        // 持卡人姓名，卡内占8个字节
        public string name = string.Empty;
        // 部门
        public byte deptid = 0;
        // 卡类型
        public int cardtype = 0;
        // 是否需要（ZH卡结构）
        public byte IsNeed = 0;
        // 卡状态（ZH卡结构）
        public byte CardStatus = 0;
        // 有效起始日期 yyMMdd
        public string beginDate = string.Empty;
        // 有效截止日期 yyMMdd
        public string endDate = string.Empty;
        // 定单号
        public int orderno = 0;
        // 消费密码，4位数字
        public string postpwd = string.Empty;
        // 使用地点
        public int useAddr = 0;
        // 客户编号
        public int CustomerId = 0;
        // 消费上限
        public int maxlimit = 0;

        public CardOrder()
        {
        }
    }
}
