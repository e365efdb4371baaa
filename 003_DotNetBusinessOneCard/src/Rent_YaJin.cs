/*
 * Groups deposit refunds, one Rent_YaJinDetail per deposit card with its own refund ways, plus
 * shared money rows and SQL strings.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 退押金：押金票号明细、收支记录与更新语句
    /// </summary>
    [Serializable]
    public class Rent_YaJin
    {
        public List<Rent_YaJinDetail> 押金票号明细 { get; set; }

        public List<ticketmoneyListEntity> ticketmoneyListEntityLst { get; set; }

        public List<string> 更新Sql { get; set; }
    }
}
