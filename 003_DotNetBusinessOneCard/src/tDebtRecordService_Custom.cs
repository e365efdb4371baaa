/*
 * Adds two combined writes to tDebtRecordService that touch several tables through one business
 * connection inside a single transaction. Add inserts a tDebtRecord row and updates tPayInfo and
 * ticketpayway rows; Update applies lists of tDebtRecord and tDebtPerson updates. Unlike the
 * generated methods, these write no text log, audit entry or exception log and take no debug
 * timing; failures roll back the business transaction and are rethrown. The user-center connection
 * is opened and closed but not otherwise used.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using DotNet.Utilities;
    using System.ServiceModel;
    using System.Collections.Generic;

    public partial class tDebtRecordService : MarshalByRefObject, ItDebtRecordService, ItDebtRecordServiceAuto
    {
        /// <summary>
        /// 添加记录，同时更新付款信息与票据付款方式
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="tDebtRecordEntity">tDebtRecord实体</param>
        /// <param name="tPayInfoEntity">付款信息实体，可为空</param>
        /// <param name="ticketpaywayEntity">票据付款方式实体</param>
        /// <param name="statusCode">操作状态代码</param>
        /// <param name="statusMessage">自定义返回信息</param>
        /// <returns>返回 0</returns>
        public int Add(BaseUserInfo userInfo, tDebtRecordEntity tDebtRecordEntity, tPayInfoEntity tPayInfoEntity, ticketpaywayEntity ticketpaywayEntity, out string statusCode, out string statusMessage)
        {
            // result is never reassigned, so a successful call returns 0; failure is reported only
            // through the exception.
            int result = 0;
            statusCode = string.Empty;

            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            // One transaction covers the insert and both updates; all three
                            // managers are built on this same businessHelper.
                            businessHelper.BeginTransaction();

                            tDebtRecordManager tDebtRecordManager = new tDebtRecordManager(businessHelper, userInfo);
                            // The insert goes through the manager's Add rather than the AddEntity
                            // used by the generated methods.
                            tDebtRecordManager.Add(tDebtRecordEntity);


                            // A null tPayInfoEntity skips that update; the insert and the
                            // ticketpayway update still run.
                            if (tPayInfoEntity != null)
                            {
                                tPayInfoManager tPayInfoManager = new tPayInfoManager(businessHelper, userInfo);
                                tPayInfoManager.UpdateEntity(tPayInfoEntity);
                            }

                            ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(businessHelper, userInfo);

                            // ticketpaywayEntity has no null check, so this update runs on every
                            // call.
                            ticketpaywayManager.UpdateEntity(ticketpaywayEntity);
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tDebtRecordManager.GetStateMessage(statusCode);
                            // Status and message are set before commit; if the commit throws, the
                            // rollback below runs and the out values do not reach the caller.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all three writes, then rethrows without logging.
                            businessHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // 关闭连接
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Updates each tDebtRecord entity and then each tDebtPerson entity inside one transaction,
        /// so a failure in either list undoes every update from both. statusMessage is only ever
        /// set to string.Empty. A null list throws in its foreach and triggers the rollback.
        /// </summary>
        public void Update(BaseUserInfo userInfo,
            List<tDebtRecordEntity> tDebtRecordEntityLst,
            List<tDebtPersonEntity> tDebtPersonEntityLst,
            out string statusCode, out string statusMessage)
        {

            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 打开连接
                            businessHelper.Open(this.BusinessDbConnection);
                            businessHelper.BeginTransaction();

                            tDebtRecordManager tDebt = new tDebtRecordManager(businessHelper, userInfo);
                            
                            foreach(tDebtRecordEntity item in tDebtRecordEntityLst)
                                tDebt.Update(item);

                            tDebtPersonManager tDebtPerson = new tDebtPersonManager(businessHelper, userInfo);

                            foreach(tDebtPersonEntity item in tDebtPersonEntityLst)
                                tDebtPerson.Update(item);
                            // Commit precedes setting statusCode, so OKUpdate is reported only for
                            // a committed transaction.
                            businessHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            businessHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // 关闭连接
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // 关闭连接
                    userCenterHelper.Close();
                }
            }
        }
    }
}
