/*
 * Extends the generated session contract with stock-deduction and pre-order operations, each given
 * an operation name that must not clash with those inherited from ItActivitySessionServiceAuto.
 */
using System.ServiceModel;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DotNet.Business;
using DotNet.Utilities;
using System.Data.Common;

namespace DotNet.Business.OneCard
{
    [ServiceContract]
    public interface ItActivitySessionService : ItActivitySessionServiceAuto
    {
        #region 实时扣减状态
        /// <summary>
        /// TimeLimUseStock takes tActivitySessionAll items and an int offline flag, and returns
        /// bool.
        /// </summary>
        [OperationContract(Name = "TimeLimUseStock1")]
        bool TimeLimUseStock(BaseUserInfo userInfo, List<tActivitySessionAll> list, int offline);

        /// <summary>
        /// The cancel call takes tActivitySessionLockEntity records, the type served by
        /// ItActivitySessionLockServiceAuto, not the tActivitySessionAll items passed to
        /// TimeLimUseStock.
        /// </summary>
        [OperationContract(Name = "TimeLimUseStockCancel1")]
        bool TimeLimUseStockCancel(BaseUserInfo userInfo, List<tActivitySessionLockEntity> list, int offline);

        /// <summary>
        ///  预占状态 SourcePreOrder
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="时段请求"></param>
        /// <param name="座位请求"></param>
        /// <param name="HotelBook">预定人</param>
        /// <param name="RoomUpdateMsgLst"></param>
        /// <param name="Msg">预约信息</param>
        /// <returns></returns>
        [OperationContract(Name = "SourcePreOrder1")]
        bool SourcePreOrder(BaseUserInfo userInfo, List<tActivitySessionAll> 时段请求, List<tActivitySessionAll> 座位请求,
            HotelBook HotelBook, List<RoomUpdateMsg> RoomUpdateMsgLst, out string Msg);

        #endregion
    }
}
