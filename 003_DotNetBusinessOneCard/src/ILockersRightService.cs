/*
 * Declares a WCF contract that adds multi-entity operations on top of ILockersRightServiceAuto, so
 * one call can carry a LockersRightEntity together with related records such as
 * tequipdetailEntity, payment lists, cardEntity or LockersRightBackDetailEntity. Each operation
 * reports its outcome through the out parameters statusCode and statusMessage. Add and Rent style
 * operations return a string, while Update2, Update3 and "Update" return an int. Because C#
 * overloads share a method name, each OperationContract gives an explicit Name. These names must
 * stay unique across this interface and everything it inherits, or WCF rejects the contract when
 * the service starts.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Clients of this contract see both these operations and the inherited ones on one endpoint.
    /// </summary>
    [ServiceContract]
    public interface ILockersRightService : ILockersRightServiceAuto
    {
        /// <summary>
        /// Same entities as Update3 below, minus the tPosDownTaskEntity.
        /// </summary>
        [OperationContract(Name = "Update2")]
        int Update(BaseUserInfo userInfo, tequipdetailEntity tequipdetailEntity, LockersRightEntity LockersRightEntity, out string statusCode, out string statusMessage);
        [OperationContract(Name = "Update3")]
        int Update(BaseUserInfo userInfo, tequipdetailEntity tequipdetailEntity, LockersRightEntity LockersRightEntity, tPosDownTaskEntity tPosDownTaskEntity, out string statusCode, out string statusMessage);
        /// <summary>
        /// The entity order here (right, task, equipment) differs from Update3 (equipment, right,
        /// task), so positional callers must follow each signature.
        /// </summary>
        [OperationContract(Name = "Add5")]
        string Add(BaseUserInfo userInfo, LockersRightEntity LockersRightEntity, tPosDownTaskEntity tPosDownTaskEntity, tequipdetailEntity tequipdetailEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 租用
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="ticketpaywayEntityLst"></param>
        /// <param name="tPayInfoEntity"></param>
        /// <param name="LockersRightEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "RentNew1")]
        string RentNew(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity, LockersRightEntity LockersRightEntity, out string statusCode, out string statusMessage);



        /// <summary>
        /// Overloads Add2 to Add4 share the LockersRightEntity first parameter and add more related
        /// entities in turn.
        /// </summary>
        [OperationContract(Name = "Add2")]
        string Add(BaseUserInfo userInfo, LockersRightEntity entity, ticketmoneyListEntity ticketmoneyList, out string statusCode, out string statusMessage);
        /// <summary>
        /// Takes two separate ticketmoneyListEntity arguments, ticketmoneyList and
        /// ticketmoneyList2, plus a cardEntity.
        /// </summary>
        [OperationContract(Name = "Add3")]
        string Add(BaseUserInfo userInfo, LockersRightEntity entity, tequipdetailEntity tequipdetailEntity, ticketmoneyListEntity ticketmoneyList, ticketmoneyListEntity ticketmoneyList2, cardEntity card, out string statusCode, out string statusMessage);

        /// <summary>
        /// This wire name has no numeric suffix, unlike the others; renaming it changes the
        /// operation name clients bind to.
        /// </summary>
        [OperationContract(Name = "Update")]
        int Update(BaseUserInfo userInfo, LockersRightEntity entity, tequipdetailEntity tequipdetailEntity, ticketmoneyListEntity ticketmoneyList, cardEntity card, out string statusCode, out string statusMessage);



        /// <summary>
        /// Same argument set as Add3 with a LockersRightBackDetailEntity inserted after the right
        /// entity.
        /// </summary>
        [OperationContract(Name = "Add4")]
        string Add(BaseUserInfo userInfo, LockersRightEntity entity, LockersRightBackDetailEntity LockersRightBackDetailEntity, tequipdetailEntity tequipdetailEntity, ticketmoneyListEntity ticketmoneyList, ticketmoneyListEntity ticketmoneyList2, cardEntity card, out string statusCode, out string statusMessage);

        /// <summary>
        /// 租用
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tequipdetailEntity"></param>
        /// <param name="entity"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="ticketpaywayEntityLst"></param>
        /// <param name="tPayInfoEntityLst"></param>
        /// <param name="tpaidfordetailEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "Rent1")]
        string Rent(BaseUserInfo userInfo, tequipdetailEntity tequipdetailEntity, LockersRightEntity entity, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, tpaidfordetailEntity tpaidfordetailEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// Takes payment lists and an equipment detail; the list parameters accept several payway
        /// and pay info records in one call.
        /// </summary>
        [OperationContract(Name = "RentBack1")]
        string RentBack(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, tpaidfordetailEntity tpaidfordetailEntity, LockersRightEntity LockersRight, LockersRightBackDetailEntity LockersRightBackDetailEntity,tequipdetailEntity tequipdetailEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// Compared with RentBack, drops tequipdetailEntity and adds a TicketZLYHRecordEntity at
        /// the end.
        /// </summary>
        [OperationContract(Name = "RentBackNew1")]
        string RentBackNew(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, tpaidfordetailEntity tpaidfordetailEntity, LockersRightEntity LockersRight, LockersRightBackDetailEntity LockersRightBackDetailEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, TicketZLYHRecordEntity TicketZLYHRecordEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// The wire name appends 1 to the method name, giving RentBackNew21; callers using the raw
        /// name must use that form.
        /// </summary>
        [OperationContract(Name = "RentBackNew21")]
        string RentBackNew2(BaseUserInfo userInfo, LockersRightEntity LockersRight, LockersRightBackDetailEntity LockersRightBackDetailEntity, tbackticketMainEntity tbackticketMainEntity, TicketZLYHRecordEntity TicketZLYHRecordEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// The smallest refund variant, carrying only the back detail and tbackticketMainEntity.
        /// </summary>
        [OperationContract(Name = "RentBackNew31")]
        string RentBackNew3(BaseUserInfo userInfo, LockersRightBackDetailEntity LockersRightBackDetailEntity, tbackticketMainEntity tbackticketMainEntity, out string statusCode, out string statusMessage);
    }


}
