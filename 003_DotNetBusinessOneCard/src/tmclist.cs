/*
 * Request for a paged card-member lookup by card number. It sends the common header plus the page
 * index and page size, and its paging fields match those returned in Resultmclist.
 */
namespace DotNet.Business.OneCard
{
		/// <summary>
    /// 通卡会员信息查询
    /// </summary>
    public class tmclist
    {
        private Header _head;
        /// <summary>
        /// Defaults to 0 when unset. No bounds check is made, and this class does not fix whether
        /// pages start at 0 or 1.
        /// </summary>
        private int _currentPage;
        /// <summary>
        /// Zero or negative sizes are not rejected here.
        /// </summary>
        private int _everyPage;
        private string _cardno;
        /// <summary>
        /// 公共头
        /// </summary>
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        /// <summary>
        /// 当前页
        /// </summary>
        public int currentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }
        /// <summary>
        /// 每页大小
        /// </summary>
        public int everyPage
        {
            get { return _everyPage; }
            set { _everyPage = value; }
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
    }
}
