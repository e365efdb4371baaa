/*
 * Plain serializable holder with no logic; 押金金额 is nullable, so null means no amount set, which is
 * distinct from zero.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 收押金：押金金额、押金票号与绑定
    /// </summary>
    [Serializable]
    public class Rent_YaJinBill
    {
        public decimal? 押金金额 { get; set; }

        public cardEntity 票号 { get; set; }

        public CardBindEntity CardBindEntity { get; set; }
    }
}
