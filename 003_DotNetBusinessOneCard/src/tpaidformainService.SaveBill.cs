/*
 * Saves a ticket sale as one business-database transaction. SaveBill opens the user-center
 * connection, then, under payInfoLock, opens the business connection and checks that any mobile
 * payment is not already linked to an order. It then inserts the main bill and writes the
 * resulting order number onto every dependent record before adding or updating it. That order
 * number is the shared key linking seats, card stock, appointments, reservation counts, payment
 * details, pay ways, the mobile payment, cards, sale items and card tails. The SaveNew2 overloads
 * fill their missing trailing arguments with null and pass everything on to a longer SaveNew2
 * overload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using DotNet.Business;
using Newtonsoft.Json;

namespace DotNet.Business.OneCard
{

	/// <summary>
	/// tpaidformainService
	/// 收款主表
	/// </summary>
	public partial class tpaidformainService: MarshalByRefObject, ItpaidformainService, ItpaidformainServiceAuto
	{
		/// <summary>
		/// 新增售票单
		/// </summary>
		public string SaveBill(BaseUserInfo userInfo,tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, 
            tPayInfoEntity tPayInfoEntity, List<cardEntity> cardEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
            List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst,
            List<CardStockEntity> CardStockEntityLst, List<tActivitySessionSeatEntity> tActivitySessionSeatLst, List<tCardResCountEntity> tCardResCountEntityLst, List<tcardsaledEntity> tcardsaledEntityLst,SocialMoneyRecordEntity SocialMoneyRecordEntity,
            out string statusCode, out string statusMessage)
        {
            // Stays empty if the sale is refused for a reused mobile payment, so the caller gets
            // an empty key, an empty statusCode and an explanatory statusMessage.
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;

			using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
			{
				try
				{
					userCenterDbHelper.Open(UserCenterDbConnection);

					// Holding payInfoLock across both the check and the later stamping of the
					// order number means two calls sharing this lock cannot both see the same
					// mobile payment as unused and both sell against it.
					lock (payInfoLock)
					using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
					{
						try
						{
							dbHelper.Open(BusinessDbConnection);

							if ( tPayInfoEntity != null)
							{
								//移动支付未被售票
								tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
								// The check runs before BeginTransaction, so returning early here
								// leaves nothing to roll back; the finally blocks still close both
								// connections.
								tPayInfoEntity tPayInfoEntity2 = tPayInfoManager.GetEntity(tPayInfoEntity.Id.ToString());
								// A positive Orderno means an earlier sale already stamped this
								// payment, which SaveBill itself does further down when it updates
								// the mobile payment.
								if (tPayInfoEntity2.Orderno > 0)
								{
									statusMessage = "移动支付已经被使用,需要重新支付才可售票";
									return result;
								}
							}
					
							dbHelper.BeginTransaction();

							//售票主表
							var tpaidformainManager = new tpaidformainManager(dbHelper, userInfo);
							// AddEntity returns the new main-bill key as a string; it is both the
							// method's return value and, converted to int (for example "1024" to
							// 1024), the order number for every later record.
							result = tpaidformainManager.AddEntity(tpaidformainEntity);
							int Orderno = ConvertUtil.ToInt32(result);
                            //update移动记录
                            if (SocialMoneyRecordEntity!=null)
                            {
                                var SocialMoneyRecordManager = new SocialMoneyRecordManager(dbHelper, userInfo);
                                // This record stores the order number as a string, unlike most of
                                // the other records, which take the int.
                                SocialMoneyRecordEntity.Orderno = Orderno.ToString();
                                SocialMoneyRecordManager.UpdateEntity(SocialMoneyRecordEntity);
                            }

							//新增
							if (tActivitySessionSeatLst.Count > 0)
							{
								//活动计数
								List<ActivityCount> ActivityCountList = new List<ActivityCount>();

								var tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelper, userInfo);
								foreach (var tActivitySessionSeatEntity in tActivitySessionSeatLst)
								{
									tActivitySessionSeatEntity.Orderno = Orderno.ToString();

									// A seat with no Id is new: it takes its Code as Id and is
									// inserted twice, first into the table named by
									// tActivitySessionSeatAllEntity.TableName and then into its
									// own table. Existing seats are updated in both tables in the
									// same order.
									if (tActivitySessionSeatEntity.Id == null)
									{
										tActivitySessionSeatEntity.Id = tActivitySessionSeatEntity.Code;
										// CurrentTableName decides which table the manager's next
										// Add or Update writes to, so it must be set before each
										// call; it is left pointing at the entity's own table.
										tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatAllEntity.TableName;
										tActivitySessionSeatManager.Add(tActivitySessionSeatEntity);
										tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatEntity.TableName;
										tActivitySessionSeatManager.Add(tActivitySessionSeatEntity);
									}
									else
									{
										tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatAllEntity.TableName;
										tActivitySessionSeatManager.Update(tActivitySessionSeatEntity);
										tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatEntity.TableName;
										tActivitySessionSeatManager.Update(tActivitySessionSeatEntity);
									}

									// Seat counts are summed per ActivitySessionID. For example,
									// two entries for session 5 with SeatCount 2 and 3 give one
									// ActivityCount with salecount 5. SeatCount.Value throws if
									// SeatCount is null.
									var ActivityCountendity = ActivityCountList.FirstOrDefault(c => c.ActivityId == tActivitySessionSeatEntity.ActivitySessionID);
									if (ActivityCountendity == null)
									{
										ActivityCountendity = new ActivityCount();
										ActivityCountendity.ActivityId = tActivitySessionSeatEntity.ActivitySessionID;
										ActivityCountendity.salecount = tActivitySessionSeatEntity.SeatCount.Value;
										ActivityCountList.Add(ActivityCountendity);
									}
									else
									{
										ActivityCountendity.salecount = ActivityCountendity.salecount + tActivitySessionSeatEntity.SeatCount.Value;
									}
								}

								//锁票的解锁
								dbHelper.ExecuteNonQuery("update tActivitySessionLock set Enabled=1,orderno=" + Orderno + " where orderID =" + dbHelper.GetParameter("orderID"),
									new IDbDataParameter[] { dbHelper.MakeParameter("orderID", tActivitySessionSeatLst[0].StockCode) });
							}

							//CardStockEntity
							if (CardStockEntityLst.Count > 0)
							{
								var CardStockManager = new CardStockManager(dbHelper, userInfo);
								foreach (var CardStockEntity in CardStockEntityLst)
								{
									// Each stock entry gets Status 1 and this order number before
									// it is updated.
									CardStockEntity.Status = 1;
									CardStockEntity.Orderno = Orderno;
									CardStockManager.Update(CardStockEntity);
								}
							}

							//预约
							var AppointmentManager = new tCardNoAndPeopleManager(dbHelper, userInfo);
							// Appointment rows are always added as not deleted (DeletionStateCode
							// 0) and enabled, whatever those fields held on input.
							for (int i = 0; i < tCardNoAndPeopleEntityEntityLst.Count; i++)
							{
								tCardNoAndPeopleEntityEntityLst[i].Orderno = Orderno;
                                tCardNoAndPeopleEntityEntityLst[i].DeletionStateCode = 0;
                                tCardNoAndPeopleEntityEntityLst[i].Enabled = 1;
								AppointmentManager.Add(tCardNoAndPeopleEntityEntityLst[i]);
							}

							//tCardResCount
							var tCardResCountManager = new tCardResCountManager(dbHelper, userInfo);
							for (int i = 0; i < tCardResCountEntityLst.Count; i++)
							{
								tCardResCountEntityLst[i].Orderno = Orderno;
                                tCardResCountEntityLst[i].DeletionStateCode = 0;
                                tCardResCountEntityLst[i].Enabled = 1;

                                // Copies Idnolist and Idnamelist from the first card with the same
                                // Idcard. If no card matches, the reservation count keeps the
                                // values it came with.
                                var cardEntity = cardEntityLst.FirstOrDefault(c => c.Idcard == tCardResCountEntityLst[i].Idcard);
                                if (cardEntity != null)
                                {
                                    tCardResCountEntityLst[i].Idnolist = cardEntity.Idnolist;
                                    tCardResCountEntityLst[i].Idnamelist = cardEntity.Idnamelist;
                                }

								tCardResCountManager.Add(tCardResCountEntityLst[i]);
							}

							//多种支付方式的明细
							var ticketmoneyListManager = new ticketmoneyListManager(dbHelper, userInfo);
							for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
							{
								ticketmoneyListEntityLst[i].Orderno = Orderno;
								// OperateID is set to the order number as well, the same as for
								// the sale items below.
								ticketmoneyListEntityLst[i].OperateID = Orderno;
								ticketmoneyListManager.Add(ticketmoneyListEntityLst[i]);
							}

							//支付方式
							var ticketpaywayManager = new ticketpaywayManager(dbHelper, userInfo);
							for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
							{
								ticketpaywayEntityLst[i].SaleDate = tpaidformainEntity.Dt;
								ticketpaywayEntityLst[i].Orderno = Orderno;
								// An Id whose text is neither empty nor "0" marks an existing pay
								// way, which is updated. An Id of 0 is inserted as a new row
								// instead.
								if (ticketpaywayEntityLst[i].Id.ToString() != "" && ticketpaywayEntityLst[i].Id.ToString() != "0")
								{
									ticketpaywayManager.Update(ticketpaywayEntityLst[i]);
								}
								else
								{
									string paywayId = ticketpaywayManager.Add(ticketpaywayEntityLst[i]);
									// Only a newly inserted pay way whose TPayWayid equals the
									// mobile payment's PayType passes its new id to Payid. If
									// several match, the last one wins; the value is saved when
									// the mobile payment is updated next.
									if (tPayInfoEntity != null && ticketpaywayEntityLst[i].TPayWayid == tPayInfoEntity.PayType)
									{
										tPayInfoEntity.Payid = ConvertUtil.ToInt32(paywayId);
									}
								}
							}

							//更新移动支付中的售票单号
							if (tPayInfoEntity != null)
							{
								var tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
								// Stamping the order number here is what makes the check at the
								// start refuse this payment on any later sale.
								tPayInfoEntity.Orderno = Orderno;
								tPayInfoManager.Update(tPayInfoEntity);
							}


							//卡表
							var cardManager = new cardManager(dbHelper, userInfo);
							// Cards are always inserted, never updated, each carrying this order
							// number.
							for (int i = 0; i < cardEntityLst.Count; i++)
							{
								cardEntityLst[i].Orderno = Orderno;
								cardManager.Add(cardEntityLst[i]);
							}

							//售票明细
							var tCardFTInPosItemManager = new tCardFTInPosItemManager(dbHelper, userInfo);
							for (int i = 0; i < tCardFTInPosItemEntityLst.Count; i++)
							{
                                // Sale items take their date from the main bill's Dt, the same as
                                // pay ways and card tails, so all rows of one sale share the same
                                // date.
                                tCardFTInPosItemEntityLst[i].SaleDate = tpaidformainEntity.Dt;
                                tCardFTInPosItemEntityLst[i].Orderno = Orderno;
								tCardFTInPosItemEntityLst[i].OperateID = Orderno;
								tCardFTInPosItemManager.Add(tCardFTInPosItemEntityLst[i]);
							}

                            //卡尾
                            var tcardsaledManager = new tcardsaledManager(dbHelper, userInfo);
                            // Card-tail rows are added last, with the same date and order number
                            // as the other records.
                            for (int i = 0; i < tcardsaledEntityLst.Count; i++)
                            {
                                tcardsaledEntityLst[i].SaleDate = tpaidformainEntity.Dt;
                                tcardsaledEntityLst[i].Orderno = Orderno;
                                tcardsaledManager.Add(tcardsaledEntityLst[i]);
                            }

							// Nothing written since BeginTransaction is permanent until this
							// commit; statusCode is set to OKAdd only after it succeeds.
							dbHelper.CommitTransaction();
							statusCode = StatusCode.OKAdd.ToString();
						}
						catch (Exception ex)
						{
							// Any failure in the sale undoes every insert and update made in the
							// transaction before the exception goes to the caller.
							if (dbHelper.InTransaction) dbHelper.RollbackTransaction();

							throw ex;
						}
						finally
						{
							// If a transaction is still open on the way out, it is rolled back and
							// statusMessage asks the user to try again.
							if (dbHelper.InTransaction)
							{
								dbHelper.RollbackTransaction();
								statusMessage = "事务执行失败,请重新操作";
							}
							// Closes the business connection on every path, including the early
							// return for a reused mobile payment.
							dbHelper.Close();
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					// Closes the user-center connection after the business connection, whether the
					// sale succeeded, was refused or threw.
					userCenterDbHelper.Close();
				}
			}
			// On success this is the new main-bill key; after an early refusal it is still empty.
			return result;
		}


        /// <summary>
        /// 新增
        /// </summary>
        public string SaveNew2(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst,
    tPayInfoEntity tPayInfoEntity, List<cardEntity> cardEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
    List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst,
    List<CardStockEntity> CardStockEntityLst, List<tCardResCountEntity> tCardResCountEntityLst, List<tcardsaledEntity> tcardsaledEntityLst,
    out string statusCode, out string statusMessage)
        {
            // Passes null for both the VIP member card list and the mobile bill, then forwards to
            // the overload that takes both.
            return SaveNew2(userInfo, tpaidformainEntity, ticketpaywayEntityLst, tPayInfoEntity, cardEntityLst, tCardFTInPosItemEntityLst,
                ticketmoneyListEntityLst, tCardNoAndPeopleEntityEntityLst, CardStockEntityLst, tCardResCountEntityLst, tcardsaledEntityLst, null,
                null,
                out statusCode, out statusMessage);
        }

        /// <summary>
        /// 新增
        /// </summary>
        public string SaveNew2(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst,
			tPayInfoEntity tPayInfoEntity, List<cardEntity> cardEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
			List<ticketmoneyListEntity> ticketmoneyListEntityLst,List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst,
			List<CardStockEntity> CardStockEntityLst, List<tCardResCountEntity> tCardResCountEntityLst, List<tcardsaledEntity> tcardsaledEntityLst, 
            List<tVIPMemberCardEntity> tVIPMemberCardEntityLst, 
            out string statusCode, out string statusMessage)
        {
            // Passes the VIP member card list through unchanged and null for the mobile bill.
            return SaveNew2(userInfo, tpaidformainEntity, ticketpaywayEntityLst, tPayInfoEntity, cardEntityLst, tCardFTInPosItemEntityLst,
                ticketmoneyListEntityLst, tCardNoAndPeopleEntityEntityLst, CardStockEntityLst, tCardResCountEntityLst, tcardsaledEntityLst, tVIPMemberCardEntityLst,
                null,
                out statusCode, out statusMessage);
        }

        /// <summary>
        /// 新增
        /// </summary>
        public string SaveNew2(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst,
			tPayInfoEntity tPayInfoEntity, List<cardEntity> cardEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
			List<ticketmoneyListEntity> ticketmoneyListEntityLst,List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst,
			List<CardStockEntity> CardStockEntityLst, List<tCardResCountEntity> tCardResCountEntityLst,List<tcardsaledEntity> tcardsaledEntityLst,List<tVIPMemberCardEntity> tVIPMemberCardEntityLst,tMobileBillMainEntity tMobileBillMain,
			out string statusCode, out string statusMessage)
		{
			// Forwards the mobile bill, with the three trailing arguments after it set to null.
			return SaveNew2(userInfo, tpaidformainEntity, ticketpaywayEntityLst, tPayInfoEntity, cardEntityLst, tCardFTInPosItemEntityLst,
				ticketmoneyListEntityLst, tCardNoAndPeopleEntityEntityLst, CardStockEntityLst, tCardResCountEntityLst, tcardsaledEntityLst, tVIPMemberCardEntityLst, 
				tMobileBillMain, null, null, null,
				out statusCode, out statusMessage);
		}

    }
}
