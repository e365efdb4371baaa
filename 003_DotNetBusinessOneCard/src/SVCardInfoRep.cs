/*
 * Pairs a Header with a transit card number and its member card id, linking the two identifiers in
 * one message; both are free-form strings and neither is checked here.
 */
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    public class SVCardInfoRep
    {
        private Header jqt;
        /// <summary>
        /// 包头
        /// </summary>
        public Header head
        {
            get { return jqt; }
            set { jqt = value; }
        }

        private string jqu;
        /// <summary>
        /// 交通卡号
        /// </summary>
        public string cardno
        {
            get { return jqu; }
            set { jqu = value; }
        }
        private string jqv;
        /// <summary>
        /// 会员卡Id
        /// </summary>
        public string mcid
        {
            get { return jqv; }
            set { jqv = value; }
        }
    }
}
