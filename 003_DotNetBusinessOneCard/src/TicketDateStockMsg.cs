/*
 * Describes one ticket kind's sale data for a date, as returned by a CRM lookup. It holds the kind
 * id and name, the usable date range, the sale date, the price, the saleable stock and a spare
 * int. All dates are strings and all fields are set and read directly, with no checks.
 */
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
	    /// <summary>
    /// 主动查票日期CRM提供
    /// </summary>
	public class TicketDateStockMsg
    { 
        private string _skuid;
        private string _skuname;
        /// <summary>
        /// Start and end of the usable range are kept as strings. Nothing checks their format or
        /// that the start falls on or before the end.
        /// </summary>
        private string _usebdate;
        private string _useEdate;
        private string _bodate;
        /// <summary>
        /// Decimal keeps currency amounts such as 0.10 exact, with no binary floating-point
        /// rounding.
        /// </summary>
        private decimal _price;
        /// <summary>
        /// Any int is stored. A zero or negative value is not rejected here.
        /// </summary>
        private int _stock;
        private int _state;
        /// <summary>
        /// 票种号
        /// </summary>
        public string skuid
        {
            get{ return _skuid; }
            set {  _skuid = value; }
        }
        /// <summary>
        /// 票种名称
        /// </summary>
        public string skuname
        {
            get{ return _skuname; }
            set {  _skuname = value; }
        }
        /// <summary>
        /// 开始启用日期
        /// </summary>
        public string usebdate
        {
            get{ return _usebdate; }
            set {  _usebdate = value; }
        }
        /// <summary>
        /// 截止启用日期
        /// </summary>
        public string useEdate
        {
            get{ return _useEdate; }
            set {  _useEdate = value; }
        }
        /// <summary>
        /// 销售日期
        /// </summary>
        public string bodate
        {
            get{ return _bodate; }
            set {  _bodate = value; }
        }
        /// <summary>
        /// 票价
        /// </summary>
        public decimal price
        {
            get{ return _price; }
            set {  _price = value; }
        }
        /// <summary>
        /// 可售数量
        /// </summary>
        public int stock
        {
            get{ return _stock; }
            set {  _stock = value; }
        }
        /// <summary>
        /// 已售数量
        /// </summary>
        /// 暂时未用,保留字段,无意义
        public int state
        {
            get{ return _state; }
            set {  _state = value; }
        }
	}
}
