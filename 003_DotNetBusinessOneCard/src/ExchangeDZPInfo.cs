/*
 * Holds one electronic-ticket exchange record: the ticket card string and the exchange time, kept
 * as plain get/set properties with no validation.
 */
using System;

namespace DotNet.Business.OneCard
{
	    /// <summary>
    /// 兑换电子票
    /// </summary>
	public class ExchangeDZPInfo
	{
        private string _DZPCard;
        /// <summary>
        /// DateTime is a value type, so this reads as DateTime.MinValue until a time is assigned.
        /// </summary>
        private DateTime _ExchangeDate  ;
        /// <summary>
        /// 电子票
        /// </summary>
        public string DZPCard
        {
            get { return _DZPCard; }
            set { _DZPCard = value; }
        }
        /// <summary>
        /// 兑换时间
        /// </summary>
        public DateTime ExchangeDate
        {
            get { return _ExchangeDate; }
            set { _ExchangeDate = value; }
        }
	}
}
