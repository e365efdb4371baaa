/*
 * Holds one row of an uploaded social-insurance enrollee list behind a Header. The row carries the
 * ticket and ticket type it relates to, the insured person's name and phone, and a numeric state.
 * Each property reads and writes its private field directly, with no validation.
 */
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 上传社保参保人员名单
    /// </summary>
    public class UpLoadSocialList
    {
        private Header _head;
        /// <summary>
        /// 请求头
        /// </summary>
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }

        private string _tno;
        /// <summary>
        /// 票号
        /// </summary>
        public string tno
        {
            get { return _tno; }
            set { _tno = value; }
        }
        private string _tname;
        /// <summary>
        /// 票种名称
        /// </summary>
        public string tname
        {
            get { return _tname; }
            set { _tname = value; }
        }
        private string _cname;
        /// <summary>
        /// 参保人姓名
        /// </summary>
        public string cname
        {
            get { return _cname; }
            set { _cname = value; }
        }
        private string _ctel;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string ctel
        {
            get { return _ctel; }
            set { _ctel = value; }
        }
        /// <summary>
        /// No state values are defined here; any int is accepted, and a new object reads 0.
        /// </summary>
        private int _state;
        /// <summary>
        /// 状态
        /// </summary>
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
    }
}
