/*
 * Declares the service contract for daily room-use records, adding four booking operations to the
 * inherited generated contract; each takes the caller's BaseUserInfo and reports outcome through
 * out parameters.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Net.Cache;
using System.Net.Security;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 用于记录每日使用情况
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseInDateService : ItRoomUseInDateServiceAuto
    {
        /// <summary>
        /// Unlike the three void operations below, this returns a bool and only a status message,
        /// with no status code.
        /// </summary>
        [OperationContract(Name = "RoomUseStock")]
        bool RoomUseStock(BaseUserInfo userInfo, List<tRoomAll> tRoomAllLst, out string statusMessage);
        /// <summary>
        /// Operation names must stay distinct from the inherited ones such as Add1, since the
        /// contract hierarchy shares one name space.
        /// </summary>
        [OperationContract(Name = "BookRoomSavePre")]
        void BookRoomSavePre(BaseUserInfo userInfo, tRoomUseInBookEntity tRoomUseInBookEntity, List<tRoomUseInBookDetailEntity> tRoomUseInBookDetailEntityLst, out string statusCode, out string statusMessage);        
        [OperationContract(Name = "BookRoomSave")]
        void BookRoomSave(BaseUserInfo userInfo, tRoomUseInBookEntity tRoomUseInBookEntity, List<RoomUpdateMsg> RoomUpdateMsgLst,out string statusCode, out string statusMessage);
        /// <summary>
        /// Results come back only through statusCode and statusMessage.
        /// </summary>
        [OperationContract(Name = "ApplyRoomSave")]
        void ApplyRoomSave(BaseUserInfo userInfo, tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity, List<string> UpdateLst, csApplyRoom Lin,out string statusCode, out string statusMessage);
    }
}
