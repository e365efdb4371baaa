/*
 * Defines a request/response pair for fetching a cardholder's photo. MCCardPersonFace sends a
 * Header and the customer tid, and ResultMCCardPersonFace returns a resultmsg head with the tid,
 * name, ID number and stored photo. Both are plain property holders with no logic.
 */
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    //1拍照人员列表获取
    public class MCCardPersonFace
    {
        private Header jod;
        /// <summary>
        /// 包头
        /// </summary>
        public Header head
        {
            get { return jod; }
            set { jod = value; }
        }
        private string joe;
        /// <summary>
        /// 客户tid
        /// </summary>
        public string persontid
        {
            get { return joe; }
            set { joe = value; }
        }
    }
    /// <summary>
    /// The response repeats persontid, so a caller handling several lookups can match each result
    /// to its request by that value.
    /// </summary>
    public class ResultMCCardPersonFace
    {

        private resultmsg jof;
        /// <summary>
        /// 返回结果。
        /// </summary>
        public resultmsg head
        {
            get { return jof; }
            set { jof = value; }
        }
        private string jog;
        /// <summary>
        /// 客户tid
        /// </summary>
        public string persontid
        {
            get { return jog; }
            set { jog = value; }
        }
        private string joh;

        /// <summary>
        /// 姓名
        /// </summary>
        public string idname
        {
            get { return joh; }
            set { joh = value; }
        }
        private string joi;

        /// <summary>
        /// 证件No
        /// </summary>
        public string idno
        {
            get { return joi; }
            set { joi = value; }
        }
        /// <summary>
        /// The photo travels as a string, and this class neither encodes nor decodes it.
        /// </summary>
        private string joj;
        /// <summary>
        /// 上海交通卡头像库照片
        /// </summary>
        public string imgdata
        {
            get { return joj; }
            set { joj = value; }
        }
    }
}
