/*
 * Saves one payment or refund as a single business-database transaction, linked by one order
 * number. The new tpaidformain row's key becomes that number, and it is written into the
 * ticketpayway row, each card update, each tbackticket row and the room-use detail. The staff
 * member's HotelYuer balance is then raised by the room-use AllMoney, and the work is committed.
 * Any failure rolls everything back and rethrows to the caller.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data;
	using System.ServiceModel;

    /// <summary>
    /// tpaidformain
    /// </summary>	
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public partial class tpaidformainService : MarshalByRefObject, ItpaidformainService, ItpaidformainServiceAuto
    {
        private string serviceName = "tpaidformain";
        #region 定义变量
		private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion 定义变量

		/// <summary>
		/// Returns the key string from AddEntity, and sets statusCode to OKAdd only after the
		/// commit succeeds.
		/// </summary>
		public string BackTicket(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, ticketpaywayEntity ticketpaywayEntity, List<cardEntity> cardEntityLst, List<tbackticketEntity> tbackticketEntityLst, tRoomUseInDetailEntity tRoomUseInDetailEntity, string BaseStaffID, out string statusCode, out string statusMessage)
        {
			string resultValue = string.Empty;
			statusCode = string.Empty;
			statusMessage = string.Empty;
			//初始化用户中心数据库连接
			using (IDbHelper UserCenterDbHelperOpen = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					//打开用户中心数据库连接
					UserCenterDbHelperOpen.Open(UserCenterDbConnection);
					//初始化业务数据库连接
					using (IDbHelper BusinessDbHelperOpen = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							//打开业务数据库连接
							BusinessDbHelperOpen.Open(BusinessDbConnection);
							//开启事务
							BusinessDbHelperOpen.BeginTransaction();
							tpaidformainManager tpaidformainManager = new tpaidformainManager(BusinessDbHelperOpen, userInfo);
							// Inserts the main record first, because every later write needs the
							// key it returns.
							resultValue = tpaidformainManager.AddEntity(tpaidformainEntity);
							var Orderno = ConvertUtil.ToInt32(resultValue);
							// Writes the key back onto the caller's entity so it matches the
							// stored row.
							tpaidformainEntity.Id = Orderno;

							ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(BusinessDbHelperOpen, userInfo);
							ticketpaywayEntity.Orderno = Orderno;
							ticketpaywayManager.Add(ticketpaywayEntity);

							cardManager cardManager = new cardManager(BusinessDbHelperOpen, userInfo);
							// An empty list skips the card updates. A null list throws, and the
							// whole transaction rolls back.
							for (int i = 0; i < cardEntityLst.Count; i++)
							{
								cardEntityLst[i].BackTicketOrderno = Orderno;
								cardManager.Update(cardEntityLst[i]);
							}

							tbackticketManager tbackticketManager = new tbackticketManager(BusinessDbHelperOpen, userInfo);
							for (int i = 0; i < tbackticketEntityLst.Count; i++)
							{
								// For refund rows the order number is stored in OperateID, not in
								// an Orderno field.
								tbackticketEntityLst[i].OperateID = Orderno;
								tbackticketManager.Add(tbackticketEntityLst[i]);
							}
							tRoomUseInDetailManager tRoomUseInDetailManager = new tRoomUseInDetailManager(BusinessDbHelperOpen, userInfo);
							// This entity keeps the order number as text.
							tRoomUseInDetailEntity.Orderno = Orderno.ToString();
							tRoomUseInDetailManager.Update(tRoomUseInDetailEntity);

							// Values are bound as parameters, not pasted into the SQL. For
							// example, a HotelYuer of 100 and an AllMoney of 30 leave 130.
							string sql2 = "update BaseStaffNew set HotelYuer =HotelYuer+"+ BusinessDbHelperOpen.GetParameter("AllMoney")+"  where  id="+ BusinessDbHelperOpen.GetParameter("id")+"    ";
							IDbDataParameter[] sql2Parameters = new IDbDataParameter[] { BusinessDbHelperOpen.MakeParameter("AllMoney", tRoomUseInDetailEntity.AllMoney), BusinessDbHelperOpen.MakeParameter("id", BaseStaffID) };
							var UpdateBaseStaffNew = BusinessDbHelperOpen.ExecuteNonQuery(sql2, sql2Parameters);

							// Commits only after every write has succeeded, so the order number
							// never appears on only some tables.
							BusinessDbHelperOpen.CommitTransaction();
							statusCode = StatusCode.OKAdd.ToString();
						}
						catch (Exception ex)
						{
							//抛出异常
							if (BusinessDbHelperOpen.InTransaction) BusinessDbHelperOpen.RollbackTransaction();
							throw ex;
						}
						finally
						{
							//关闭连接
							if (BusinessDbHelperOpen.InTransaction)
							{
								// Runs on every exit. A transaction still open here has not been
								// committed, so it is rolled back.
								BusinessDbHelperOpen.RollbackTransaction();
								statusMessage = "事务执行失败,请重新操作";
							}
							BusinessDbHelperOpen.Close();
						}
					}
				}
				catch (Exception ex)
				{
					//抛出异常
					throw ex;
				}
				finally
				{
					//关闭连接
					UserCenterDbHelperOpen.Close();
				}
			}
			return resultValue;
		}
    }
}
