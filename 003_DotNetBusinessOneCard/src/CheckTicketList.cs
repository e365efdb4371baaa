/*
 * Holds one paper ticket's barcode and ID as two plain string properties. tCheckOrderInfo gathers
 * these in its ticketList, and nothing here checks either value.
 */
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 成功过核销的纸质票
    /// </summary>
    public class CheckTicketList
    {
        /// <summary>
        ///纸质票条码
        /// </summary>
        private string _snum;

        public string snum
        {
            get { return _snum; }
            set { _snum = value; }
        }
        /// <summary>
        /// 纸质票ID
        /// </summary>
        private string _sid;

        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
    }
}
