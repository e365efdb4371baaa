/*
 * Like the check-in bundle, but built around a staff entity instead of a booking: one staff entity
 * and six lists, held as one serializable object without logic.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 员工开房：开房账户、入住计划、房间日历、清单明细、房卡发行、缴费记录与批量更新语句
    /// </summary>
    [Serializable]
    public class HotelLogin
    {
        public BaseStaffNewEntity 开房账户 { get; set; }

        public List<tRoomUsePlanEntity> 入住计划 { get; set; }

        public List<tRoomUseInDateEntity> 房间日历 { get; set; }

        public List<tRoomUseInDetailEntity> 清单明细 { get; set; }

        public List<tRoomLoginCardEntity> 房卡发行 { get; set; }

        public List<tRoomUseInPayBillEntity> 缴费记录 { get; set; }

        public List<string> 批量更新 { get; set; }
    }
}
