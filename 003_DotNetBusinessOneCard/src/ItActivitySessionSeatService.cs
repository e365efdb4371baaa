/*
 * Extends the generated ItActivitySessionSeatServiceAuto contract with composite operations that
 * accept a session, its areas, seats and ticket lists together in one call, plus string-list
 * batches and a seat state change. WCF requires unique operation names across an inherited
 * contract, so the new overloads carry names such as Add2 to Add8, BatchAdd2 and Update2 that do
 * not collide with Add1, BatchAdd1 and Update1 from the base. Every operation here returns its
 * outcome through out statusCode and statusMessage.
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
    /// <summary>
    /// WCF requires ServiceContract on each interface in an inherited contract, so it is repeated
    /// here even though the base interface carries it.
    /// </summary>
    [ServiceContract]
    public interface ItActivitySessionSeatService : ItActivitySessionSeatServiceAuto
    {
        /// <summary>
        /// The operation name Update2 belongs to this Update overload, while the C# method Update2
        /// below is published as Update21. A client calling Update2 on the wire therefore reaches
        /// this method, not that one.
        /// </summary>
        [OperationContract(Name = "Update2")]
        string Update(BaseUserInfo userInfo, tActivitySessionAreaEntity tActivitySessionAreaEntity,
          List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// Update3 is exposed as Update31 and takes a whole tActivitySessionEntity, returning an
        /// int like the base Update rather than a string.
        /// </summary>
        [OperationContract(Name = "Update31")]
        int Update3(BaseUserInfo userInfo, tActivitySessionEntity tActivitySessionEntity, out string statusCode,
         out string statusMessage);


        [OperationContract(Name = "Update21")]
        string Update2(BaseUserInfo userInfo, tActivitySessionAreaEntity tActivitySessionAreaEntity,
            List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, out string statusCode,
            out string statusMessage);

        /// <summary>
        /// Add2 to Add7 differ in which levels they carry: areas and seats (Add2); plus in-use
        /// tickets (Add3); one area with seats and in-use tickets (Add4); a session with ticket
        /// groups, tickets, areas and seats (Add5); one area with seats (Add6); or a session with
        /// in-use tickets, areas and seats (Add7).
        /// </summary>
        [OperationContract(Name = "Add2")]
        string Add(BaseUserInfo userInfo, List<tActivitySessionAreaEntity> tActivitySessionAreaEntityLst,
            List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, out string statusCode,
            out string statusMessage);


        [OperationContract(Name = "Add3")]
        string Add(BaseUserInfo userInfo, List<tActivitySessionAreaEntity> tActivitySessionAreaEntityLst,
           List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst,
            List<tActivitySessionTicketInUseEntity> tActivitySessionTicketEntityLst,
           out string statusCode,
           out string statusMessage);
        [OperationContract(Name = "Add4")]
        string Add(BaseUserInfo userInfo, tActivitySessionAreaEntity tActivitySessionAreaEntity,
         List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst,
           List<tActivitySessionTicketInUseEntity> tActivitySessionTicketInUseEntityLst,
         out string statusCode,
         out string statusMessage);

       
        [OperationContract(Name = "Add5")]
        string Add(BaseUserInfo userInfo, tActivitySessionEntity tPlaceAreaEntity, List<tActivitySessionTicketGroupEntity> tActivitySessionTicketGroupEntityLst,
            List<tActivitySessionTicketEntity> tActivitySessionTicketEntityLst,
            List<tActivitySessionAreaEntity> tActivitySessionAreaEntityLst, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst,
            out string statusCode,
            out string statusMessage);

        /// <summary>
        /// Add6 has the same shape as Add4 without the in-use ticket list.
        /// </summary>
        [OperationContract(Name = "Add6")]
        string Add(BaseUserInfo userInfo, tActivitySessionAreaEntity tPlaceAreaEntity, List<tActivitySessionSeatEntity> tPlaceAreaSeatEntityLst,
           
            out string statusCode,
            out string statusMessage);


        /// <summary>
        /// Add7 differs from Add5 by taking in-use tickets directly, with no ticket group list.
        /// </summary>
        [OperationContract(Name = "Add7")]
        string Add(BaseUserInfo userInfo, tActivitySessionEntity tPlaceAreaEntity,
            List<tActivitySessionTicketInUseEntity> tActivitySessionTicketEntityLst,
            List<tActivitySessionAreaEntity> tActivitySessionAreaEntityLst, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst,
            out string statusCode,
            out string statusMessage);

        /// <summary>
        /// BatchAdd2 takes a tActivityEntity on top of the four lists that CopyAdd takes without
        /// it.
        /// </summary>
        [OperationContract(Name = "BatchAdd2")]
        string BatchAdd(BaseUserInfo userInfo, tActivityEntity tActivityEntity,
            List<tActivitySessionEntity> tActivitySessionEntityNewLst,
            List<tActivitySessionAreaEntity> tActivitySessionAreaEntityLst,
            List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst,
            List<tActivitySessionTicketInUseEntity> tActivitySessionTicketEntityLst,
            out string statusCode,
            out string statusMessage);

        /// <summary>
        /// 复制添加
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tActivitySessionEntityNewLst"></param>
        /// <param name="tActivitySessionAreaEntityLst"></param>
        /// <param name="tActivitySessionSeatEntityLst"></param>
        /// <param name="tActivitySessionTicketInUseEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "CopyAdd1")]
        string CopyAdd(BaseUserInfo userInfo,
            List<tActivitySessionEntity> tActivitySessionEntityNewLst,
            List<tActivitySessionAreaEntity> tActivitySessionAreaEntityLst,
            List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst,
            List<tActivitySessionTicketInUseEntity> tActivitySessionTicketInUseEntityLst,
            out string statusCode,
            out string statusMessage);


        /// <summary>
        /// BatchSqlList1 takes plain strings rather than entities, although the parameter is named
        /// tPlaceAreaSeatEntityLst. BatchSqlList2 adds a tActivitySessionEntity before the same
        /// list.
        /// </summary>
        [OperationContract(Name = "BatchSqlList1")]
        string BatchSqlList(BaseUserInfo userInfo, List<string> tPlaceAreaSeatEntityLst,

            out string statusCode,
            out string statusMessage);

        [OperationContract(Name = "BatchSqlList2")]
        string BatchSqlList(BaseUserInfo userInfo, tActivitySessionEntity tActivitySessionEntity, List<string> tPlaceAreaSeatEntityLst,
           out string statusCode,
           out string statusMessage);

        /// <summary>
        /// 排座票
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tPlaceSeatTypeTicketEntityLst"></param>
        /// <param name="tActivitySessionTicketInUseEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "Add8")]
        string Add(BaseUserInfo userInfo,
                List<tPlaceSeatTypeTicketEntity> tPlaceSeatTypeTicketEntityLst,
                List<tActivitySessionTicketInUseEntity> tActivitySessionTicketInUseEntityLst,
                out string statusCode,
                out string statusMessage);


        /// <summary>
        /// 修改座位锁定状态
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tActivitySessionEntity"></param>
        /// <param name="SeatIdList"></param>
        /// <param name="SeatState"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "SetSeatState1")]
        string SetSeatState(BaseUserInfo userInfo, tActivitySessionEntity tActivitySessionEntity, List<string> SeatIdList, int SeatState,
                        out string statusCode,
                        out string statusMessage);

    }
}
