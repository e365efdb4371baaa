/*
 * Reply to a card-voucher exchange. It carries only a resultmsg header and no payload, and head
 * stays null until set.
 */
namespace DotNet.Business.OneCard
{
		/// <summary>
    /// 兑卡券
    /// </summary>
	public class ResultcsTicketExchange
    {
        private resultmsg _head;
        /// <summary>
        /// 温馨提示、返回码
        /// </summary>
        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }
	}
}
