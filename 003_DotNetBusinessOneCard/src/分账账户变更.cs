/*
 * Carries one balance change for a split account: the account id and the decimal amount changed.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 分账账户的余额变更：账户ID与变更金额
    /// </summary>
    [Serializable]
    public class 分账账户变更
    {
        public string 账户ID { get; set; }

        public decimal 变更金额 { get; set; }
    }
}
