/*
 * Holds one school's code, name, contact person and phone, plus an int state that chooses how
 * funds are loaded.
 */
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    public class Social
    {
        /// <summary>
        /// 学校编码
        /// </summary>
        private string jok;
        public string tno
        {
            get { return jok; }
            set { jok = value; }
        }
        /// <summary>
        /// 学校名称
        /// </summary>
        private string jol;
        public string tname
        {
            get { return jol; }
            set { jol = value; }
        }
        /// <summary>
        /// 联系人姓名
        /// </summary>
        private string jom;
        public string cname
        {
            get { return jom; }
            set { jom = value; }
        }
        /// <summary>
        /// 联系人电话
        /// </summary>
        private string jon;
        public string ctel
        {
            get { return jon; }
            set { jon = value; }
        }
        /// <summary>
        /// 是否圈存 0：微信 1：省心通
        /// </summary>
        private int joo;
        /// <summary>
        /// The int default of 0 selects WeChat, so a record built without setting state falls to
        /// that option; values other than 0 and 1 are stored as given.
        /// </summary>
        public int state
        {
            get { return joo; }
            set { joo = value; }
        }
    }
}
