/*
 * Groups a card entity with its rental list rows and a list of strings; because the class is
 * serializable, runtime serialization carries all three together.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 按卡租赁：卡、租赁清单与更新语句
    /// </summary>
    [Serializable]
    public class RentRecord2
    {
        public cardEntity cardEntity { get; set; }

        public List<RentRecordListEntity> RentRecordListEntityLst { get; set; }

        public List<string> UpdateLst { get; set; }
    }
}
