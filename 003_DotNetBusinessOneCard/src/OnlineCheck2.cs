/*
 * Plain data carriers for online ticket check-off. OnlineCheck2 pairs a product id with an opaque
 * data string. OnlineCheck describes a check batch: a count, a timestamp string, an operation
 * serial number, detail rows and a flat list of ticket numbers. OnlineCheckDetail rows live inside
 * OnlineCheck.list. No class here validates or computes anything, and every property only reads or
 * writes its backing field.
 */
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
	    /// <summary>
    /// 联机核销票
    /// </summary>
	public class OnlineCheck2
	{
        private string _pid;
        /// <summary>
        /// Kept as a string. Nothing here encrypts or decrypts it, so callers own its encoding.
        /// </summary>
        private string _data;
        /// <summary>
        /// 通用头-》产品ID
        /// </summary>
        public string pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        /// <summary>
        /// 加密数据
        /// </summary>
        public string data
        {
            get { return _data; }
            set { _data = value; }
        }
	}
    /// <summary>
    /// 联机核销票
    /// </summary>
    public class OnlineCheck
    {
        /// <summary>
        /// Not derived from list or ticketlist. The setter stores any value, so keeping it equal to
        /// their counts falls to whoever fills the object.
        /// </summary>
        private int _totalnum;
        /// <summary>
        /// Stored as a string rather than a DateTime, so no date format is parsed or checked.
        /// </summary>
        private string _pdate;
        private string _handleid;
        /// <summary>
        /// Both lists stay null until assigned, so readers must check for null before iterating.
        /// </summary>
        private List<OnlineCheckDetail> _list;
        private List<string> _ticketlist;
        /// <summary>
        /// 总数量
        /// </summary>
        public int totalnum
        {
            get { return _totalnum; }
            set { _totalnum = value; }
        }
        /// <summary>
        /// 运营端当前系统时间
        /// </summary>
        public string pdate
        {
            get { return _pdate; }
            set { _pdate = value; }
        }
        /// <summary>
        /// 操作流水号
        /// </summary>
        public string handleid
        {
            get { return _handleid; }
            set { _handleid = value; }
        }
        /// <summary>
        /// 检票列表
        /// </summary>
        public List<OnlineCheckDetail> list
        {
            get { return _list; }
            set { _list = value; }
        }
        /// <summary>
        /// 票号列表
        /// </summary>
        public List<string> ticketlist
        {
            get
            {
                return _ticketlist;
            }
            set
            {
                _ticketlist = value;
            }
        }
    }
    /// <summary>
    /// 联机核销门票
    /// </summary>
    public class OnlineCheckDetail
    {
        /// <summary>
        /// The number of tickets for this row. Any int is accepted, including zero or negative
        /// values.
        /// </summary>
        private int _snum;
        private string _sid;
        /// <summary>
        /// 数量
        /// </summary>
        public int snum
        {
            get { return _snum; }
            set { _snum = value; }
        }
        /// <summary>
        /// 票DESKey
        /// </summary>
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
    }
}
