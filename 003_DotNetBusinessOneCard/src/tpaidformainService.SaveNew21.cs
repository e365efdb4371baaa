/*
 * Saves a new ticket sale order with all its dependent rows in one business-database transaction.
 * The work runs under a lock. It first rejects an order whose mobile payment is already linked to
 * an order, caches the ticket kinds of the cards, and loads guardian data when a card needs it.
 * Then it inserts the main order row and uses the returned key to stamp every child list (seats,
 * vouchers, people, counts, commissions, pay ways, payment, cards, real-name rows, sale items)
 * before committing. On an exception it rolls back and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Newtonsoft.Json;

namespace DotNet.Business.OneCard
{
    public partial class tpaidformainService : MarshalByRefObject, ItpaidformainService, ItpaidformainServiceAuto
    {
        /// <summary>
        ///     新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tpaidformainEntity">添加的实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回信息</param>
        /// <returns>影响行数</returns>
        public string SaveNew2(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity, List<cardEntity> cardEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst, List<CardStockEntity> CardStockEntityLst, List<tActivitySessionSeatEntity> tActivitySessionSeatLst, List<tCardResCountEntity> tCardResCountEntityLst, List<tcardsaledEntity> tcardsaledEntityLst, out string statusCode, out string statusMessage)
        {

            // On success result holds the new order's key as a string; it stays empty on the early
            // return for an already used payment.
            string result = string.Empty;
            // statusCode is only set to OK after the commit, so an empty code tells the caller
            // nothing was saved.
            statusCode = string.Empty;
            statusMessage = string.Empty;
            // 定义数据库

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened here and closed in the outer finally,
                    // whatever the outcome.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The lock covers the payment check and the later linking of the payment to
                    // the new order. Without it, two concurrent requests could both pass the
                    // Orderno check before either one writes its order number.
                    lock (payInfoLock)
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Everything up to the commit uses this single connection, so the
                            // reads and the transaction share it.
                            businessDbHelper.Open(BusinessDbConnection);
                            #region 判断是否已完成移动支付，有记录时取消提交
                            // A payment row that already carries an order number was used by an
                            // earlier sale. The method then returns before any transaction starts,
                            // with only statusMessage set.
                            if (tPayInfoEntity != null)
                            {
                                //判断是否已经完成移动支付，以免重复支付
                                var tPayInfoManager = new tPayInfoManager(businessDbHelper, userInfo);
                                var payInfo = tPayInfoManager.GetEntity(tPayInfoEntity.Id.ToString());
                                if (payInfo.Orderno > 0)
                                {
                                    statusMessage = "移动支付已经被使用,需要重新支付才可售票";
                                    return result;
                                }
                            }
                            #endregion 判断是否已完成移动支付，有记录时取消提交

                            #region 取票客户信息作为监护人
                            // Stays null unless some card needs guardian data; it is only read for
                            // cards listed in walkInInfoIdnol.
                            DataTable walkInInfo = null;
                            // 实名制内嵌数据库
                            List<string> walkInInfoIdnol = new List<string>();

                            // A separate list of the same cards, scanned in the inner loop below
                            // while the outer loop runs over cardEntityLst.
                            var listCard = cardEntityLst.ToList();
                            var ticketkindManager = new ticketkindManager(businessDbHelper, userInfo);
                            List<ticketkindEntity> ticketkindEntityLst = new List<ticketkindEntity>();
                            // Builds a cache of ticket kinds so each distinct Kind_no is fetched
                            // once. A kind is kept only when it was found with a non-null Id.
                            foreach (var card in cardEntityLst)
                            {
                                var ticketkindEntity =
                                    ticketkindEntityLst.FirstOrDefault(m => m.Id == card.Kind_no);
                                if (ticketkindEntity == null)
                                {
                                    ticketkindEntity = ticketkindManager.GetEntity(card.Kind_no.ToString());
                                    if (ticketkindEntity != null && ticketkindEntity.Id != null)
                                    {
                                        ticketkindEntityLst.Add(ticketkindEntity);
                                    }

                                }


                            }
                            // Collects the card numbers of split-account consumption cards sold
                            // with a main card whose kind requires a parent. Example: main card
                            // "A100" has a kind with NeedParentID 1, and card "B200" is a 分账消费卡
                            // with SellWithId "A100", so "B200" is added.
                            foreach (var card主票号 in cardEntityLst)
                            {
                                //判断是否会员自主才票
                                var ticketkindEntity =
                                    ticketkindEntityLst.FirstOrDefault(m => m.Id == card主票号.Kind_no);

                                if (card主票号.VIPMode != (int)VIPMode.分账消费卡 && ticketkindEntity.NeedParentID == 1)
                                {
                                    foreach (var cardinfo in listCard)
                                    {
                                        if (card主票号.Cardno == cardinfo.SellWithId && cardinfo.VIPMode == (int)VIPMode.分账消费卡)
                                        {
                                            walkInInfoIdnol.Add(cardinfo.Cardno);
                                        }
                                    }
                                }
                            }
                            if (walkInInfoIdnol.Count > 0)
                            {
                                // Loads every ward-to-guardian pair from the staff table, skipping
                                // deleted rows and rows without a parent. The rows are not
                                // filtered here; they are matched later by the ward's ID number.
                                walkInInfo = businessDbHelper.Fill(@"select a.IDNumber as 被监护人证件,b.IDNumber as 监护人证件,b.name as 监护人,b.Phone as 监护人手机
                                                                                from BaseStaffNew(nolock)  a
                                                                                left join BaseStaffNew(nolock)  b on a.ParentID=b.id    
                                                                                where ISNULL(a.DeletionStateCode,0)=0 
                                                                                and isnull(a.ParentID,0) > 0
                                                                                and ISNULL(b.DeletionStateCode,0)=0");
                            }
                            #endregion 信息作为监护人

                            #region 保存信息

                            // The transaction starts only after the read-only checks, so every
                            // insert and update below commits or rolls back as one unit.
                            businessDbHelper.BeginTransaction();
                            DateTime d = DateTime.Now;
                            var tpaidformainManager = new tpaidformainManager(businessDbHelper, userInfo);

                            // The main row is inserted first because its returned key becomes the
                            // order number written into every child row below.
                            result = tpaidformainManager.AddEntity(tpaidformainEntity);
                            int id = ConvertUtil.ToInt32(result);
                            //保存团队活动的信息
                            if (tActivitySessionSeatLst.Count > 0)
                            {
                                // Aggregates seat counts per activity session. Example: two seat
                                // rows for the same session with SeatCount 2 and 3 give a
                                // salecount of 5. SeatCount must have a value, since .Value on an
                                // empty nullable throws.
                                var activiyCountList = new List<ActivityCount>();
                                var manager = new tActivitySessionSeatManager(businessDbHelper, userInfo);
                                foreach (var entity in tActivitySessionSeatLst)
                                {
                                    //如果是详细座位选择，则保存活动统计数据
                                    entity.Orderno = id.ToString();
                                    // A seat row without an Id is a new row, so Code is used as
                                    // its Id and it is added. Otherwise the existing row is
                                    // updated.
                                    if (entity.Id == null)
                                    {
                                        entity.Id = entity.Code;//手机终端上传过来时没有Id
                                        // Each seat row is written to the "all" table and then to
                                        // the current table. The manager is switched back
                                        // afterwards so it is left on the current table for the
                                        // next row.
                                        manager.CurrentTableName = tActivitySessionSeatAllEntity.TableName;
                                        manager.Add(entity);
                                        manager.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                        manager.Add(entity);
                                    }
                                    else
                                    {
                                        manager.CurrentTableName = tActivitySessionSeatAllEntity.TableName;
                                        manager.Update(entity);
                                        manager.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                        manager.Update(entity);
                                    }
                                    var activitycount = activiyCountList.FirstOrDefault(m => m.ActivityId == entity.ActivitySessionID);
                                    if (activitycount == null)
                                    {
                                        activitycount = new ActivityCount();
                                        activitycount.ActivityId = entity.ActivitySessionID;
                                        activitycount.salecount = entity.SeatCount.Value;
                                        activiyCountList.Add(activitycount);
                                    }
                                    else
                                    {
                                        activitycount.salecount = activitycount.salecount + entity.SeatCount.Value;
                                    }

                                }
                                // Enables the session lock rows and writes the order number into
                                // them. Only the first seat's StockCode is used as the lock's
                                // orderID, so all seat rows are expected to share one lock.
                                businessDbHelper.ExecuteNonQuery("update tActivitySessionLock set Enabled=1,orderno=" + id + " where orderID =" + businessDbHelper.GetParameter("orderID"),
                                    new IDbDataParameter[] { businessDbHelper.MakeParameter("orderID", tActivitySessionSeatLst[0].StockCode) });
                            }

                            /*保存现金抵扣券的信息，并保存起主ID*/
                            if (CardStockEntityLst.Count > 0)
                            {
                                var cardStockManager = new CardStockManager(businessDbHelper, userInfo);
                                foreach (CardStockEntity entity in CardStockEntityLst)
                                {
                                    // Each voucher is marked with status 1 and tied to the new
                                    // order.
                                    entity.Status = 1;
                                    entity.Orderno = id;
                                    cardStockManager.Update(entity);
                                }
                            }

                            //保存多人票的需要填写有效证件信息
                            var tCardNoAndPeopleManager = new tCardNoAndPeopleManager(businessDbHelper, userInfo);
                            // Each people row is stamped with the order number and saved as not
                            // deleted and enabled.
                            for (int i = 0; i < tCardNoAndPeopleEntityEntityLst.Count; i++)//实体类型的集合数据
                            {
                                tCardNoAndPeopleEntityEntityLst[i].Orderno = id;
                                tCardNoAndPeopleEntityEntityLst[i].DeletionStateCode = 0;
                                tCardNoAndPeopleEntityEntityLst[i].Enabled = 1;
                                tCardNoAndPeopleManager.Add(tCardNoAndPeopleEntityEntityLst[i]);
                            }

                            //存储票量信息
                            var cardcountmanager = new tCardResCountManager(businessDbHelper, userInfo);
                            // Each count row gets the ID number and name lists of the card with
                            // the same Cardno. When no card matches, the row keeps its own lists.
                            for (int i = 0; i < tCardResCountEntityLst.Count; i++)
                            {
                                tCardResCountEntityLst[i].Orderno = id;
                                tCardResCountEntityLst[i].DeletionStateCode = 0;
                                tCardResCountEntityLst[i].Enabled = 1;
                                //保存证件
                                var cardentity = cardEntityLst.FirstOrDefault(m => m.Cardno == tCardResCountEntityLst[i].Cardno);
                                if (cardentity != null)
                                {
                                    tCardResCountEntityLst[i].Idnolist = cardentity.Idnolist;
                                    tCardResCountEntityLst[i].Idnamelist = cardentity.Idnamelist;
                                }
                                cardcountmanager.Add(tCardResCountEntityLst[i]);
                            }

                            //返佣收益表
                            var ticketmoneyListManager = new ticketmoneyListManager(businessDbHelper, userInfo);
                            // Each commission row gets the new order key both as Orderno and as
                            // OperateID.
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)//实体类型的集合数据  对公返佣收益组
                            {
                                ticketmoneyListEntityLst[i].Orderno = id;
                                ticketmoneyListEntityLst[i].OperateID = id;
                                ticketmoneyListManager.Add(ticketmoneyListEntityLst[i]);
                            }

                            //暂存表
                            var ticketmoneyListCurManager = new ticketmoneyListCurManager(businessDbHelper, userInfo);
                            // This loop reads the same list entries after the loop above has
                            // stamped them, so the staging copies are built from the stamped
                            // entries.
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                var entity = new ticketmoneyListCurEntity();
                                // The copy is built and then added.
                                entity.GetCopy(ticketmoneyListEntityLst[i]);
                                ticketmoneyListCurManager.Add(entity);
                            }

                            //保存当前结算方式
                            var ticketpaywayMgr = new ticketpaywayManager(businessDbHelper, userInfo);
                            for (int i = 0; i < ticketpaywayEntityLst.Count; i++)//实体类型的集合数据
                            {
                                ticketpaywayEntityLst[i].SaleDate = tpaidformainEntity.Dt;
                                ticketpaywayEntityLst[i].Orderno = id;
                                // A pay-way row whose Id is neither empty nor "0" already exists
                                // and is updated; otherwise it is inserted. Example: an Id of 0
                                // leads to Add.
                                if (ticketpaywayEntityLst[i].Id.ToString() != "" && ticketpaywayEntityLst[i].Id.ToString() != "0")
                                {
                                    ticketpaywayMgr.Update(ticketpaywayEntityLst[i]);
                                }
                                else
                                {
                                    ticketpaywayMgr.Add(ticketpaywayEntityLst[i]);
                                }
                            }

                            //保存扫码信息
                            if (tPayInfoEntity != null)
                            {
                                // Writing the order number links the payment to this order. Later
                                // calls then stop at the Orderno check near the top.
                                var tPayInfoManager = new tPayInfoManager(businessDbHelper, userInfo);
                                tPayInfoEntity.Orderno = id;
                                tPayInfoManager.Update(tPayInfoEntity);
                            }

                            var cardManager = new cardManager(businessDbHelper, userInfo);
                            var cardBiaos = new cardBiaoXianManager(businessDbHelper, userInfo);
                            // Every card is saved with the order number. Only split-account
                            // consumption cards that carry ID numbers also get one real-name row
                            // per ID number.
                            foreach (cardEntity c in cardEntityLst)
                            {
                                c.Orderno = id;
                                cardManager.Add(c);
                                if (c.VIPMode == (int)VIPMode.分账消费卡 && !string.IsNullOrEmpty(c.Idnolist))
                                {//自主取票核验录名单
                                    var ticketkindEntity = ticketkindEntityLst.FirstOrDefault(m => m.Id == c.Kind_no);

                                    List<string> idnoList = new List<string>();
                                    // A list with no comma is taken as one ID number; otherwise it
                                    // is split on commas. Example: "X1,X2" yields two rows for the
                                    // card.
                                    if (c.Idnolist.IndexOf(',') < 0) idnoList.Add(c.Idnolist);
                                    else idnoList = c.Idnolist.Split(',').ToList();
                                    foreach (string tmpidno in idnoList)
                                    {
                                        cardBiaoXianEntity ce = new cardBiaoXianEntity();
                                        // Usedate must have a value, since .Value is read here for
                                        // the row's business date string.
                                        ce.Bodate = c.Usedate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                                        // The name defaults to the card's whole name list and is
                                        // replaced by the name of the first people row whose
                                        // IDNumber matches this ID number.
                                        string tmpName = c.Idnamelist;
                                        for (int i = 0; i < tCardNoAndPeopleEntityEntityLst.Count; i++)
                                        {
                                            if (tCardNoAndPeopleEntityEntityLst[i].IDNumber == tmpidno)
                                            {
                                                tmpName = tCardNoAndPeopleEntityEntityLst[i].Name;
                                                break;
                                            }
                                        }
                                        #region 录入实名证件信息
                                        // Sex "男", type "O" and validity "9999-12-31" are
                                        // placeholders; the ID check below overwrites the sex and
                                        // type in both branches.
                                        ce.Cardno = c.Cardno;
                                        ce.DeletionStateCode = 0;
                                        ce.Enabled = 1;
                                        ce.Idname = tmpName;
                                        ce.Idno = tmpidno;
                                        ce.Idsex = "男";
                                        ce.Idtype = "O";
                                        ce.Idvalidate = "9999-12-31";
                                        // A card listed in walkInInfoIdnol was sold with a main
                                        // card whose kind needs a parent, so its first identity
                                        // slot takes the guardian instead.
                                        bool isworkin = false;
                                        foreach (var uID in walkInInfoIdnol)
                                        {
                                            if (uID == c.Cardno)
                                            {
                                                isworkin = true;
                                                break;
                                            }
                                        }
                                        if (isworkin)
                                        {
                                            // walkInInfo was filled whenever walkInInfoIdnol had
                                            // entries, so it is not null here. The first row whose
                                            // ward ID equals this ID number supplies the
                                            // guardian's name and ID number.
                                            foreach (DataRow dr in walkInInfo.Rows)
                                            {
                                                if (dr["被监护人证件"].ToString() == tmpidno)
                                                {
                                                    ce.Idname = dr["监护人"].ToString();
                                                    ce.Idno = dr["监护人证件"].ToString(); break;
                                                }
                                            }
                                        }
                                        // An ID that passes the 18-digit check gives sex, birthday
                                        // and age relative to the card's Bodate, type "I", and a
                                        // validity end date computed from the ID and the business
                                        // date.
                                        if (StringUtil.CheckIDCard18(ce.Idno))
                                        {
                                            //身份证需要计算属性
                                            BirthdayAgeSex bbs = StringUtil.GetBirthdayAgeSex(ce.Idno, c.Bodate.Value);
                                            ce.Idsex = bbs.Sex;
                                            ce.Idtype = "I";
                                            ce.Birthday = bbs.Birthday;
                                            ce.Age = bbs.Age;
                                            //身份证有效期
                                            ce.Idvalidate = StringUtil.GetSFZEnddate(ce.Idno, ce.Bodate);
                                        }
                                        else
                                        {
                                            //身份证不够格式的随机日期处理，30天到1000天之内
                                            BirthdayAgeSex bbs = StringUtil.GetBirthdayAgeSex(ce.Idno, c.Bodate.Value);
                                            ce.Idsex = bbs.Sex;
                                            ce.Birthday = bbs.Birthday;
                                            ce.Idtype = "O";
                                            ce.Age = bbs.Age;
                                            int I_Idvalidate = StringUtil.GetRandomSeed(30, 1000);
                                            ce.Idvalidate = DateTime.Now.AddDays(I_Idvalidate).ToString("yyyy-MM-dd");
                                        }
                                        //两个身份证座位
                                        ce.Idname2 = tmpName;
                                        ce.Idno2 = tmpidno;
                                        ce.Idsex2 = "男";
                                        ce.Idtype2 = "O";
                                        ce.Idvalidate2 = "9999-12-31";
                                        // The second slot is filled by the same two branches as
                                        // the first, but from the original ID number.
                                        if (StringUtil.CheckIDCard18(ce.Idno2))
                                        {
                                            //身份证需要计算属性
                                            BirthdayAgeSex bbs = StringUtil.GetBirthdayAgeSex(ce.Idno2, c.Bodate.Value);
                                            ce.Idsex2 = bbs.Sex;
                                            ce.Idtype2 = "I";
                                            ce.Birthday2 = bbs.Birthday;
                                            ce.Age2 = bbs.Age;
                                            //身份证有效期
                                            ce.Idvalidate2 = StringUtil.GetSFZEnddate(ce.Idno2, ce.Bodate);
                                        }
                                        else
                                        {
                                            //身份证不够格式的随机日期处理，30天到1000天之内
                                            BirthdayAgeSex bbs = StringUtil.GetBirthdayAgeSex(ce.Idno2, c.Bodate.Value);
                                            ce.Idsex2 = bbs.Sex;
                                            ce.Birthday2 = bbs.Birthday;
                                            ce.Idtype2 = "O";
                                            ce.Age2 = bbs.Age;
                                            int I_Idvalidate = StringUtil.GetRandomSeed(30, 1000);
                                            ce.Idvalidate2 = DateTime.Now.AddDays(I_Idvalidate).ToString("yyyy-MM-dd");
                                        }
                                        #endregion 完整实名制证件信息
                                        //其他信息
                                        ce.SortCode = 1;
                                        ce.Kind_no = c.Kind_no;
                                        // This is the new order key, set on the card before it was
                                        // added.
                                        ce.Orderno = c.Orderno;
                                        ce.Paidtype = c.Paidtype;
                                        //取票情况
                                        ce.Prtstate = "已取票";
                                        ce.Prttime = DateTime.Now;
                                        ce.Prtstatemsg = "";
                                        ce.Saletime = c.Makedate;
                                        // The card price is split evenly across its ID numbers.
                                        // Example: a price of 90 with three ID numbers gives 30
                                        // per row.
                                        ce.Price = c.Price / idnoList.Count;
                                        cardBiaos.Add(ce);
                                    }
                                }
                            }


                            //保存fast2000票核数信息
                            var tCardFTInPosItemManager = new tCardFTInPosItemManager(businessDbHelper, userInfo);
                            // Each fast2000 item row takes the order's date, with the new key as
                            // both order number and OperateID.
                            for (int i = 0; i < tCardFTInPosItemEntityLst.Count; i++)
                            {
                                tCardFTInPosItemEntityLst[i].SaleDate = tpaidformainEntity.Dt;
                                tCardFTInPosItemEntityLst[i].Orderno = id;
                                tCardFTInPosItemEntityLst[i].OperateID = id;
                                tCardFTInPosItemManager.Add(tCardFTInPosItemEntityLst[i]);
                            }


                            var tcardsaledManager = new tcardsaledManager(businessDbHelper, userInfo);
                            // Each sold-item row takes the order's date and order number.
                            for (int i = 0; i < tcardsaledEntityLst.Count; i++)
                            {
                                tcardsaledEntityLst[i].SaleDate = tpaidformainEntity.Dt;
                                tcardsaledEntityLst[i].Orderno = id;
                                tcardsaledManager.Add(tcardsaledEntityLst[i]);
                            }
                            // The commit comes after every child write, so a failure in any of
                            // them leaves nothing saved.
                            businessDbHelper.CommitTransaction();
                            // OK is reported only after a successful commit.
                            statusCode = StatusCode.OK.ToString();

                            #endregion 保存信息
                        }
                        catch (Exception ex)
                        {
                            // Any failure inside the transaction rolls it back before the
                            // exception is passed on.
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // A transaction that is still open when leaving is rolled back, and
                            // statusMessage asks the user to try again.
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            // The business connection is closed on every path, including the early
                            // return.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors from either connection are passed on unchanged to the caller.
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed whatever the outcome.
                    userCenterDbHelper.Close();
                }
            }
            // Returns the new order key, or an empty string when the payment was already used.
            return result;
        }
    }
}
