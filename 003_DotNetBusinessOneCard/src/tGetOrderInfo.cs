/*
 * Holds the lookup keys for an order query behind a Header: ID number, voucher, order ID, user ID,
 * electronic ticket code and phone. The type only stores them. Which keys a query uses or requires
 * is not decided here, and any key left unset stays null.
 */
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 订单查询信息
    /// </summary>
    public class tGetOrderInfo
    {
        private Header _head;

        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        /// <summary>
        /// 身份证号
        /// </summary>
        private string _idnum;

        public string idnum
        {
            get { return _idnum; }
            set { _idnum = value; }
        }
        /// <summary>
        /// 漫山通用券
        /// </summary>
        private string _voucher;

        public string voucher
        {
            get { return _voucher; }
            set { _voucher = value; }
        }
        /// <summary>
        /// 订单ID
        /// </summary>
        private string _orderid;

        public string orderid
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        private string _personid;

        public string personid
        {
            get { return _personid; }
            set { _personid = value; }
        }
        /// <summary>
        ///（电子票）区分码 或 条码
        /// </summary>
        private string _DZPBarCode;

        /// <summary>
        /// One string serves for either the distinguishing code or the barcode, and nothing here
        /// records which of the two it holds.
        /// </summary>
        public string DZPBarCode
        {
            get { return _DZPBarCode; }
            set { _DZPBarCode = value; }
        }
        /// <summary>
        /// 手机号
        /// </summary>
        private string _mobile;

        /// <summary>
        /// Stored as given, with no format or length check.
        /// </summary>
        public string mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
    }
}
