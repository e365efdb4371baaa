/*
 * Paged reply to a card-member query. It carries a resultmsg header, the paging figures and one
 * page of mcinfo rows. Every property stores what it is given, and nothing keeps the figures
 * consistent with each other or with list.
 */
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
		/// <summary>
    /// 通卡会员信息查询
    /// </summary>
    public class Resultmclist
    {
        private resultmsg _head;
        private int _everyPage;
        private int _totalRecords;
        /// <summary>
        /// Not computed from totalRecords and everyPage. For example, 45 records at 10 per page
        /// would be 5 pages, but this field holds only what the sender set.
        /// </summary>
        private int _totalPage;
        private int _currentPage;
        /// <summary>
        /// Null until assigned. Its length need not match everyPage, because the last page may be
        /// shorter.
        /// </summary>
        private List<mcinfo> _list;
        /// <summary>
        /// 温馨提示、返回码
        /// </summary>
        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }
        /// <summary>
        /// 每页记录条数
        /// </summary>
        public int everyPage
        {
            get { return _everyPage; }
            set { _everyPage = value; }
        }
        /// <summary>
        /// 记录总数
        /// </summary>
        public int totalRecords
        {
            get { return _totalRecords; }
            set { _totalRecords = value; }
        }
        /// <summary>
        /// 总页数
        /// </summary>
        public int totalPage
        {
            get { return _totalPage; }
            set { _totalPage = value; }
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
        /// 会员列表
        /// </summary>
        public List<mcinfo> list
        {
            get { return _list; }
            set { _list = value; }
        }
    }
}
