/*
 * Bundles one rental's main record, its item detail rows and its item list rows into one
 * serializable object.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 租赁登记：租赁主表、物品明细与物品列表
    /// </summary>
    [Serializable]
    public class RentRecord
    {
        public RentRecordEntity 主表 { get; set; }

        public List<RentRecordDetailEntity> 物品明细 { get; set; }

        public List<RentRecordListEntity> 物品列表 { get; set; }
    }
}
