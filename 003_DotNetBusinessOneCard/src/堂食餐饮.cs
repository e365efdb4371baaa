/*
 * Bundles one dine-in catering main record with its list of detail records so they travel
 * together.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 堂食餐饮：餐饮主单与明细
    /// </summary>
    [Serializable]
    public class 堂食餐饮
    {
        public CateringMainEntity CateringMainEntity { get; set; }

        public List<CateringDetailEntity> CateringDetailEntityLst { get; set; }
    }
}
