/*
 * Pairs a request and a reply for per-date ticket stock of one product. TicketDateStock_Req names
 * the product and a date range, and TicketDateStock returns a product id with a list of
 * TicketDateStockMsg entries. Both are plain get/set holders with no checks.
 */
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    public class TicketDateStock_Req
    {
        private string _productid;
        /// <summary>
        /// Start and end dates are kept as strings, so no date format and no start-before-end order
        /// is imposed here.
        /// </summary>
        private string _startTime;
        private string _endTime;
        /// <summary>
        /// 产品编号
        /// </summary>
        public string productid
        {
            set { _productid = value; }
            get { return _productid; }
        }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string startTime
        {
            set { _startTime = value; }
            get { return _startTime; }
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string endTime
        {
            set { _endTime = value; }
            get { return _endTime; }
        }
    }

    public class TicketDateStock
    {
        private string _productid;
        /// <summary>
        /// Null until assigned; callers must set it or check for null before reading or adding
        /// entries.
        /// </summary>
        private List<TicketDateStockMsg> _skuList;

        public string productid
        {
            set { _productid = value; }
            get { return _productid; }
        }

        public List<TicketDateStockMsg> skuList
        {
            set { _skuList = value; }
            get { return _skuList; }
        }
    }
}
