/*
 * Packs a count of entry and exit records with the operator and the entry time window it covers,
 * behind a Header. Every property reads and writes its private field directly, with no checks.
 */
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 上传出入记录总人数
    /// </summary>
    public class UpLoadExitRecordCount
    {
        /// <summary>
        /// 公共头
        /// </summary>
        private Header _head;

        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        /// <summary>
        ///  操作人ID
        /// </summary>
        private string _operateid;

        public string operateid
        {
            get { return _operateid; }
            set { _operateid = value; }
        }

        /// <summary>
        ///入园起始时间
        /// </summary>
        private string _bdate;

        /// <summary>
        /// Both bounds are plain strings, so no date format and no bdate-before-edate order is
        /// enforced here.
        /// </summary>
        public string bdate
        {
            get { return _bdate; }
            set { _bdate = value; }
        }
        /// <summary>
        ///入园结束时间
        /// </summary>
        private string _edate;

        public string edate
        {
            get { return _edate; }
            set { _edate = value; }
        }

        /// <summary>
        ///出入记录数
        /// </summary>
        private int _num;

        /// <summary>
        /// An int that reads as 0 when never set, so an unset count cannot be told apart from a
        /// real zero.
        /// </summary>
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

    }
}
