/*
 * Holds one payment record: a tid, a trade id, the payment time, a pay id and amount, an sv order
 * id with its pay and give amounts, and account and auth-token strings. Properties are plain
 * get/set with no checks.
 */
using System;

namespace DotNet.Business.OneCard
{
    public class tbpay
    {
        private string _tid;
        private string _tradeid;
        /// <summary>
        /// Non-nullable, so it reads DateTime.MinValue when never set.
        /// </summary>
        private DateTime _paydate;
        /// <summary>
        /// payid and the three money fields are nullable, so null means not supplied and differs
        /// from 0. Callers must check HasValue before doing arithmetic with them.
        /// </summary>
        private int? _payid;
        private decimal? _paymoney;
        private decimal? _svpaymoney;
        private decimal? _svgivemoney;
        private string _svorderid;
        private string _moneyAccount;
        private string _appAuthToken;

        public string tid
        {
            set { _tid = value; }
            get { return _tid; }
        }
        public string tradeid
        {
            set { _tradeid = value; }
            get { return _tradeid; }
        }
        public DateTime paydate
        {
            set { _paydate = value; }
            get { return _paydate; }
        }
        public int? payid
        {
            set { _payid = value; }
            get { return _payid; }
        }
        public decimal? paymoney
        {
            set { _paymoney = value; }
            get { return _paymoney; }
        }
        public decimal? svpaymoney
        {
            set { _svpaymoney = value; }
            get { return _svpaymoney; }
        }
        public decimal? svgivemoney
        {
            set { _svgivemoney = value; }
            get { return _svgivemoney; }
        }
        public string svorderid
        {
            set { _svorderid = value; }
            get { return _svorderid; }
        }
        public string moneyAccount
        {
            set { _moneyAccount = value; }
            get { return _moneyAccount; }
        }
        public string appAuthToken
        {
            set { _appAuthToken = value; }
            get { return _appAuthToken; }
        }
    }
}
