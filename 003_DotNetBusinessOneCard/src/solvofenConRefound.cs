namespace DotNet.Business.OneCard
{
	    /// <summary>
    /// 退票确认
    /// </summary>
	public class solvofenConRefound
	{
        /// <summary>
        /// Confirms or rejects a refund request, which is identified by handleid, together with the
        /// common header.
        /// </summary>
        private Header _head;
        private string _handleid;
        /// <summary>
        /// Any int is accepted. Values outside 1, 2 and 3 are not rejected here.
        /// </summary>
        private int _result;
        /// <summary>
        /// 通用头
        /// </summary>
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        /// <summary>
        /// 退票申请流水
        /// </summary>
        public string handleid
        {
            get { return _handleid; }
            set { _handleid = value; }
        }
        /// <summary>
        /// 确认结果：1：同意 2：拒绝 3：取消申请
        /// </summary>
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
	}
}
