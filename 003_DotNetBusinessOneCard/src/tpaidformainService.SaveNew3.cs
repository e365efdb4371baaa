/*
 * Saves one sale order and everything attached to it inside a single business-database
 * transaction. It first refuses a mobile payment record that already carries an order number. It
 * then caches the ticket kinds of the sold cards and gathers guardian data, and inserts the main
 * order row to obtain the order number gNO. Most child records are stamped with gNO before they
 * are written: stock, people, money-list rows, pay ways, debts, pay info, consumption cards,
 * cards, insurance rows, bindings and sale statistics. Depending on tMobileBillMain.JobType and
 * BatchBZ, it also applies hotel, rental or catering data that is deserialized from OtherData,
 * then updates session seats. The transaction commits only while statusCode is still empty, and
 * both database helpers are closed in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using DotNet.Business;
using System.Data;
using System.Security.Cryptography;
using Newtonsoft.Json;
using DotNet.Business.OneCard;
namespace DotNet.Business.OneCard
{
    public partial class tpaidformainService : MarshalByRefObject, ItpaidformainService, ItpaidformainServiceAuto
    {

        #region SaveNew3
        /// <summary>
        /// Returns the string id that tpaidformainManager.AddEntity produced for the new main
        /// order. It returns an empty string only when the mobile-payment check stops the call
        /// before that insert. Later early returns and rollbacks still return the id string, even
        /// though the row was undone. statusCode ends as StatusCode.OK after a commit and as
        /// VipSaveFail when a consumption-card update matched no row; it stays empty on the early
        /// returns. Lists that are not null-checked below, such as cardEntityLst,
        /// CardStockEntityLst and ticketpaywayEntityLst, are enumerated directly, so they must not
        /// be null.
        /// </summary>
        public string SaveNew3(BaseUserInfo userInfo,
                                tpaidformainEntity tpaidformainEntity,
                                    List<ticketpaywayEntity> ticketpaywayEntityLst,
                                    tPayInfoEntity tPayInfoEntity,
                                    List<cardEntity> cardEntityLst,
                                    List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
                                    List<ticketmoneyListEntity> ticketmoneyListEntityLst,
                                    List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst,
                                    List<CardStockEntity> CardStockEntityLst,
                                    List<tCardResCountEntity> tCardResCountEntityLst,
                                    List<tcardsaledEntity> tcardsaledEntityLst,
                //--------------------消费卡相关--------------------
                                    List<tVIPMemberCardEntity> tVIPMemberCardEntityLst,
                //--------------------手机预售票相关------------------
                                    tMobileBillMainEntity tMobileBillMain,
                                    List<tActivitySessionSeatEntity> tActivitySessionSeatLst,
                                    List<tMobileBillDetailEntity> tMobileBillDetails,
                    //--------------------储物柜--------------------
                                    List<LockerAutoRightEntity> LockerAutoRightEntityLst,
                //--------------------场次座位--------------------
                                    List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst,
                                    List<TActivitySessionSaleCount> TActivitySessionSaleCountLst,
            //--------------------绑定相关--------------------
                                    List<CardBindEntity> CardBindEntityLst,
            /*--------------返回值--------------------*/
                                    out string statusCode,
                                    out string statusMessage)
        {
            // The out parameters must be assigned before any return. An empty statusCode also
            // serves as the "no failure so far" flag that the commit decision checks at the end.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            // The user-center helper is opened outside the business try block and is closed in the
            // outer finally. The using statement also disposes it on every exit, including the
            // early returns from inside the lock.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Calls that lock the same payInfoLock object run this block one at a time. As
                    // a result, the check that the pay record has no Orderno and the later update
                    // that sets its Orderno cannot interleave between two such calls.
                    lock (payInfoLock)
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // This manager is shared by the money-list loop below. That loop switches
                        // its CurrentTableName between two tables for each row.
                        ticketmoneyListManager tickManager = new ticketmoneyListManager(dbHelperBusiness, userInfo);
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The mobile-payment guard runs before BeginTransaction. Leaving here
                            // therefore needs no rollback, and returnValue is still empty.
                            if (tPayInfoEntity != null)
                            {
                                tPayInfoManager tpayInfomanager = new tPayInfoManager(dbHelperBusiness, userInfo);
                                // The pay record is reloaded by Id instead of using the caller's
                                // copy, so the Orderno test sees what is actually stored. The
                                // reloaded object replaces the parameter and is the one stamped
                                // with gNO further down.
                                tPayInfoEntity = tpayInfomanager.GetEntity(tPayInfoEntity.Id.ToString());
                                // A positive Orderno means an earlier sale already consumed this
                                // payment. The call then returns with only statusMessage set and
                                // statusCode still empty.
                                if (tPayInfoEntity.Orderno > 0)
                                {
                                    statusMessage = "移动支付已经被使用,需要重新支付才可售票";
                                    return returnValue;
                                }
                            }
                            #region
                            // The merchant record is read through the service layer. Its ActModel
                            // later decides how a dining table's State changes when the mobile
                            // bill has JobType 2.
                            MerchantInfoEntity ent = DBServiceHelper.MerchantInfoService.GetEntity(userInfo, userInfo.MerchantID.ToString());
                            // ticketKindLst acts as a per-call cache of ticket kinds keyed by Id.
                            // Later lookups for cards and for mobile bill details search only this
                            // list, which is built from cardEntityLst.
                            ticketkindManager ticketkindManager = new ticketkindManager(dbHelperBusiness, userInfo);
                            List<ticketkindEntity> ticketKindLst = new List<ticketkindEntity>();
                            // Example: cards with Kind_no 5, 5, 7 cause two GetEntity calls, and
                            // the cache becomes [5, 7]. The second card with kind 5 is found in
                            // the list.
                            foreach (var c in cardEntityLst)
                            {
                                var ticketkindEntity = ticketKindLst.FirstOrDefault(p => p.Id == c.Kind_no);
                                if (ticketkindEntity == null)
                                {
                                    // A kind is cached only when it comes back with an Id. A kind
                                    // that is not found is therefore fetched again for every card
                                    // that carries that Kind_no.
                                    ticketkindEntity = ticketkindManager.GetEntity(c.Kind_no.ToString());
                                    if (ticketkindEntity != null && ticketkindEntity.Id.HasValue)
                                    {
                                        ticketKindLst.Add(ticketkindEntity);
                                    }
                                }
                            }
                            // The dining table is looked up only for JobType 2 bills with a
                            // positive TableID, and this happens before the transaction starts.
                            // The State changes on it are written near the end, depending on the
                            // merchant's ActModel.
                            CanYinTableEntity tableentity = null;
                            if (tMobileBillMain != null && tMobileBillMain.JobType == 2 && tMobileBillMain.TableID != null && tMobileBillMain.TableID > 0)
                            {
                                tableentity = DBServiceHelper.CanYinTableService.GetEntity(userInfo, tMobileBillMain.TableID.ToString());
                            }
                            // ldt stays null unless sFZList gets at least one entry. The insurance
                            // code reads ldt only for cards found in sFZList, so whenever that
                            // code reads it, it has been filled.
                            DataTable ldt = null;
                            List<string> sFZList = new List<string>();
                            // ToList makes a second list over the same card objects, and the inner
                            // loop scans that list while the outer loop walks cardEntityLst.
                            var tempCardEntity = cardEntityLst.ToList();
                            // sFZList collects card numbers whose insured person is replaced by a
                            // guardian later. Example: card A is not in 分账消费卡 mode and its kind
                            // has NeedParentID 1, and card B is in 分账消费卡 mode with SellWithId
                            // equal to A.Cardno. Then B.Cardno is added. If A also has BBaoXian 1,
                            // A.Cardno is added as well.
                            foreach (var c in cardEntityLst)
                            {
                                var ticketkindEntity = ticketKindLst.FirstOrDefault(p => p.Id == c.Kind_no);
                                // Only cards whose ticket kind has NeedParentID equal to 1
                                // contribute. The same card number can be added more than once,
                                // which does no harm because the list is used only for membership
                                // tests.
                                if (c.VIPMode != (int)VIPMode.分账消费卡 && ticketkindEntity.NeedParentID == 1)
                                {
                                    foreach (var c2 in tempCardEntity)
                                    {
                                        if (c.Cardno == c2.SellWithId && c2.VIPMode == (int)VIPMode.分账消费卡)
                                        {
                                            sFZList.Add(c2.Cardno);  //被监护人证件号码
                                        }
                                    }
                                }
                                if (c.BBaoXian == 1&& ticketkindEntity.NeedParentID == 1)
                                {
                                    sFZList.Add(c.Cardno);  //被监护人证件号码
                                }
                            }
                            // The query runs only when some card needs a guardian. It is not
                            // filtered by sFZList: it loads every non-deleted staff row with a
                            // positive ParentID, together with its parent's ID number, name and
                            // phone. Matching happens in memory against each insured ID.
                            if (sFZList.Count > 0)
                            {
                                ldt = dbHelperBusiness.Fill(@"select a.IDNumber as 被监护人证件,b.IDNumber as 监护人证件,b.name as 监护人,b.Phone as 监护人手机
                                                                                from BaseStaffNew(nolock)  a
                                                                                left join BaseStaffNew(nolock)  b on a.ParentID=b.id    
                                                                                where ISNULL(a.DeletionStateCode,0)=0 
                                                                                and isnull(a.ParentID,0) > 0
                                                                                and ISNULL(b.DeletionStateCode,0)=0");
                            }
                            //创建交易
                            dbHelperBusiness.BeginTransaction();
                            DateTime dt = System.DateTime.Now;
                            #region
                            //tpaidformain-主表保存
                            tpaidformainManager manger = new tpaidformainManager(dbHelperBusiness, userInfo);
                            // AddEntity returns the new row's id as a string. It becomes the
                            // method's return value and, as gNO, the order number written onto
                            // most of the records that follow.
                            returnValue = manger.AddEntity(tpaidformainEntity);
                            int gNO = DotNet.Utilities.ConvertUtil.ToInt32(returnValue);
                            // Writing the id back keeps the passed-in entity consistent with the
                            // stored row. The rent-return branch inserts a second order through
                            // the same manager later.
                            tpaidformainEntity.Id = gNO;
                            #endregion
                            // CardStockEntityLst is counted without a null check. Each stock row
                            // is marked Status 1 and tied to this order.
                            if (CardStockEntityLst.Count > 0)
                            {
                                CardStockManager cardStockManager = new CardStockManager(dbHelperBusiness, userInfo);
                                foreach (var cas in CardStockEntityLst)
                                {
                                    cas.Status = 1;
                                    cas.Orderno = gNO;
                                    cardStockManager.Update(cas);
                                }
                            }
                            //商城售票扣除库存
                            if (tMobileBillDetails != null)
                            {
                                // For each mobile bill detail, the ticket kind comes from the
                                // card-based cache. Its StockType chooses the stock counter to
                                // adjust: 3 means per-shop stock; 1 or 2 means the daily sale
                                // count. Any other value changes nothing.
                                ticketkindShopStockManager ticketkindShopStockManager = new ticketkindShopStockManager(dbHelperBusiness, userInfo);
                                for (int i = 0; i < tMobileBillDetails.Count; i++)
                                {
                                    var ticketkind = ticketKindLst.FirstOrDefault(p => p.Id == tMobileBillDetails[i].Kind_no);
                                    //跟踪库存 
                                    if (ticketkind.StockType == 3)
                                    {
                                        // Both the valid and the total per-shop stock drop by the
                                        // sold quantity for this kind and merchant. Example:
                                        // Salenum 2 with StockCountValid 10 and StockCountAll 12
                                        // leaves 8 and 10.
                                        int s = dbHelperBusiness.ExecuteNonQuery("update ticket_kind_Shop_Stock set StockCountValid=StockCountValid-" + tMobileBillDetails[i].Salenum
                                            + ",StockCountAll=StockCountAll- " + tMobileBillDetails[i].Salenum + " where kindno=" + tMobileBillDetails[i].Kind_no + " and ShopID=" + userInfo.MerchantID);
                                        // No existing stock row for this kind and shop means
                                        // nothing was updated. A row is then created that starts
                                        // at minus the sold quantity, so Salenum 2 gives
                                        // StockCountAll and StockCountValid of -2, as if stock
                                        // began at zero.
                                        if (s == 0)
                                        {
                                            ticketkindShopStockEntity tkss = new ticketkindShopStockEntity()
                                            {
                                                SalePrice = ticketkind.TicketPrice,
                                                Kindno = ticketkind.Id,
                                                ShopID = userInfo.MerchantID,
                                                StockCountAll = -tMobileBillDetails[i].Salenum,
                                                StockCountBad = 0,
                                                StockCountValid = -tMobileBillDetails[i].Salenum,
                                                StockAlert = 0,
                                                UsePrice = 1,
                                                DeletionStateCode = 0,
                                                Enabled = 1,
                                            };
                                            ticketkindShopStockManager.Add(tkss);
                                        }
                                    }
                                    //统计库存
                                    else if (ticketkind.StockType == 1 || ticketkind.StockType == 2)
                                    {
                                        // The day key is the database server's current date as
                                        // yyyy-mm-dd text, from style 21 truncated to 10
                                        // characters. The update increases that day's count for
                                        // the kind.
                                        int s = dbHelperBusiness.ExecuteNonQuery("update t_daysale set salecount=salecount+" +
                                            tMobileBillDetails[i].Salenum + " where saledate =convert(varchar(10),getdate(),21)  and DeletionStateCode=0 and  kindno=" + tMobileBillDetails[i].Kind_no);
                                        // The first sale of a kind on a given day finds no row to
                                        // update and inserts one. Example: selling 3, then 2,
                                        // gives one row with salecount 5.
                                        if (s == 0)
                                        {
                                            dbHelperBusiness.ExecuteNonQuery("insert into t_daysale(kindno,saledate,salecount,DeletionStateCode)values(" + tMobileBillDetails[i].Kind_no + ",convert(varchar(10),getdate(),21)," + tMobileBillDetails[i].Salenum + ",0)");
                                        }
                                    }
                                }
                            }
                            //储物柜自动分配权限
                            if (LockerAutoRightEntityLst != null && LockerAutoRightEntityLst.Count > 0)
                            {
                                // Locker rights are inserted exactly as the caller built them;
                                // they are not stamped with gNO here.
                                LockerAutoRightManager lockermanager = new LockerAutoRightManager(dbHelperBusiness, userInfo);
                                foreach (var l in LockerAutoRightEntityLst)
                                {
                                    lockermanager.Add(l);
                                }
                            }
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(dbHelperBusiness, userInfo);
                            tCardNoAndPeopleManager tCardNoAndPeopleManager = new tCardNoAndPeopleManager(dbHelperBusiness, userInfo);
                            // People rows get the order number and are marked not deleted and
                            // enabled. The insurance code later searches this same list to find a
                            // name for each insured ID number.
                            for (int i = 0; i < tCardNoAndPeopleEntityEntityLst.Count; i++)
                            {
                                tCardNoAndPeopleEntityEntityLst[i].Orderno = gNO;
                                tCardNoAndPeopleEntityEntityLst[i].DeletionStateCode = 0;
                                tCardNoAndPeopleEntityEntityLst[i].Enabled = 1;
                                tCardNoAndPeopleManager.Add(tCardNoAndPeopleEntityEntityLst[i]);
                            }
                            // Each money-list row is written twice. The first write goes to
                            // ticketmoneyListEntity.TableName and the second to
                            // ticketmoneyListCurEntity.TableName, using the same entity and
                            // manager.
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                // The table name is reset at the start of each pass because the
                                // previous pass left the manager pointing at the second table.
                                tickManager.CurrentTableName = ticketmoneyListEntity.TableName;
                                // A caller-supplied nonzero Orderno is kept, and only a null or
                                // zero one is replaced by gNO. OperateID is set to gNO in every
                                // case.
                                if (ticketmoneyListEntityLst[i].Orderno == null || ticketmoneyListEntityLst[i].Orderno == 0)
                                    ticketmoneyListEntityLst[i].Orderno = gNO;
                                ticketmoneyListEntityLst[i].OperateID = gNO;
                                // The id from the first table's insert is captured before the
                                // table is switched. That id, not the second insert's, is stored
                                // on the entity.
                                string moneyListId = tickManager.Add(ticketmoneyListEntityLst[i]);
                                tickManager.CurrentTableName = ticketmoneyListCurEntity.TableName;
                                tickManager.Add(ticketmoneyListEntityLst[i]);
                                // Keeping the id on the entity lets the consumption-card push
                                // below use it as Pid for the card with the same number.
                                ticketmoneyListEntityLst[i].Id = Convert.ToInt32(moneyListId);
                            }
                            // Resource-count rows are tied to this order. When a sold card has the
                            // same Cardno, the row takes that card's ID number and name lists; the
                            // first such card wins. Rows with no matching card keep their own
                            // lists.
                            tCardResCountManager tCardResCountManager = new tCardResCountManager(dbHelperBusiness, userInfo);
                            for (int i = 0; i < tCardResCountEntityLst.Count; i++)
                            {
                                tCardResCountEntityLst[i].Orderno = gNO;
                                var tempEntity = cardEntityLst.FirstOrDefault(p => p.Cardno == tCardResCountEntityLst[i].Cardno);
                                if (tempEntity != null)
                                {
                                    tCardResCountEntityLst[i].Idnolist = tempEntity.Idnolist;
                                    tCardResCountEntityLst[i].Idnamelist = tempEntity.Idnamelist;
                                }
                                tCardResCountManager.Add(tCardResCountEntityLst[i]);
                            }
                            /*------------------------------------------支付方式记录------------------------------------------*/
                            ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(dbHelperBusiness, userInfo);
                            // Every pay way gets the main order's Dt as its sale date and gNO as
                            // its order number. Either branch leaves r holding the pay-way row id,
                            // which a debt record refers to.
                            for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                            {
                                ticketpaywayEntityLst[i].SaleDate = tpaidformainEntity.Dt;
                                ticketpaywayEntityLst[i].Orderno = gNO;
                                string r = "";
                                // A nullable Id with no value prints as an empty string, so both
                                // null and zero are treated as new rows. Any other Id updates the
                                // existing row and keeps that Id.
                                if (ticketpaywayEntityLst[i].Id.ToString() != "" && ticketpaywayEntityLst[i].Id.ToString() != "0")
                                {
                                    r = ticketpaywayEntityLst[i].Id.ToString();
                                    ticketpaywayManager.Update(ticketpaywayEntityLst[i]);
                                }
                                else
                                {
                                    r = ticketpaywayManager.Add(ticketpaywayEntityLst[i]);
                                }
                                //挂账生成记录挂账欠款 
                                if (!string.IsNullOrEmpty(ticketpaywayEntityLst[i].DebtPeople))
                                {
                                    // For a pay way charged to a debtor, AllMoney and AllMoney2 of
                                    // that debtor both rise by the received amount; the debtor id
                                    // is passed as a parameter. Example: Rec_money 50 on AllMoney
                                    // 200 gives 250.
                                    dbHelperBusiness.ExecuteNonQuery("update tDebtPerson set AllMoney = AllMoney+" + ticketpaywayEntityLst[i].Rec_money +
                                        " ,AllMoney2 = AllMoney2+" + ticketpaywayEntityLst[i].Rec_money + "  where id =" + dbHelperBusiness.GetParameter("DebtPeople"),
                                        new IDbDataParameter[] { dbHelperBusiness.MakeParameter("DebtPeople", ticketpaywayEntityLst[i].DebtPeople) });
                                    //增加挂账记录
                                    tDebtRecordEntity tDebtRecordEntity = new tDebtRecordEntity();
                                    // The debt record links the debtor, the pay-way row r and this
                                    // order. It stores the sale time as local-time text in
                                    // yyyy-MM-dd HH:mm:ss form.
                                    tDebtRecordEntity.Peoplenm = ticketpaywayEntityLst[i].DebtPeople;
                                    tDebtRecordEntity.Ticketpaywayid = Convert.ToInt32(r);
                                    tDebtRecordEntity.Orderno = gNO;
                                    tDebtRecordEntity.Payway1 = 0;
                                    tDebtRecordEntity.Recmoney = ticketpaywayEntityLst[i].Rec_money;
                                    tDebtRecordEntity.Saledatetime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    tDebtRecordManager tdebtManager = new tDebtRecordManager(dbHelperBusiness, userInfo);
                                    tdebtManager.Add(tDebtRecordEntity);
                                }
                            }
                            /*------------------------------------------支付流水记录------------------------------------------*/
                            if (tPayInfoEntity != null)//移动支付流程
                            {
                                tPayInfoManager tpayInfomanager = new tPayInfoManager(dbHelperBusiness, userInfo);
                                // Writing gNO onto the reloaded pay record is the write that the
                                // guard at the top detects on any later attempt to reuse this
                                // payment.
                                tPayInfoEntity.Orderno = gNO;
                                tpayInfomanager.Update(tPayInfoEntity);
                                // For this pay record name, Transaction_id is used as a money-list
                                // row id. That row gets OperateID gNO in both the main and the
                                // _Cur money-list tables.
                                if (tPayInfoEntity.Name == "消费卡抵扣")
                                {
                                    dbHelperBusiness.ExecuteNonQuery("update ticketmoneyList set OperateID=" + gNO + "where id =" + tPayInfoEntity.Transaction_id);
                                    dbHelperBusiness.ExecuteNonQuery("update ticketmoneyList_Cur set OperateID=" + gNO + "where id =" + tPayInfoEntity.Transaction_id);
                                }
                            }
                            /*-------------------------------------------消费卡更新-------------------------------------------*/
                            if (tVIPMemberCardEntityLst != null)
                            {
                                // Consumption cards split into two cases: new cards are inserted,
                                // and existing cards are updated with a version check.
                                tVIPMemberCardManager tVIPMemberCardManager2 = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                                for (int i = 0; i < tVIPMemberCardEntityLst.Count; i++)
                                {
                                    // A card with no Id is new. It is inserted with gNO as both
                                    // Orderno and LastOrderno.
                                    if (tVIPMemberCardEntityLst[i].Id == null || tVIPMemberCardEntityLst[i].Id == 0)
                                    {
                                        tVIPMemberCardEntityLst[i].Orderno = gNO;
                                        tVIPMemberCardEntityLst[i].LastOrderno = gNO;
                                        var Appids = tVIPMemberCardManager2.Add(tVIPMemberCardEntityLst[i]);
                                        var cardsEnity = cardEntityLst.ToList();
                                        // The value that Add returns is stored as APPID on the
                                        // first sold card with the same card number. Cards are
                                        // reference objects and are inserted only later, so that
                                        // APPID is saved with the card row.
                                        var cardEntity = cardsEnity.FirstOrDefault(p => p.Cardno == tVIPMemberCardEntityLst[i].Cardno);
                                        if (cardEntity != null)
                                            cardEntity.APPID = Appids;
                                    }
                                    else
                                    {
                                        // The update overwrites the balance fields with the
                                        // caller's values, marks Uploaded 2, sets LastOrderno and
                                        // increments Vn. It does this only where both id and Vn
                                        // match the caller's copy, which is an optimistic version
                                        // check.
                                        string sql = "update tVIPMemberCard set Balancemoney=" + tVIPMemberCardEntityLst[i].Balancemoney +
                                           ",Givemoney=" + tVIPMemberCardEntityLst[i].Givemoney +
                                           ",Paymoney=" + tVIPMemberCardEntityLst[i].Paymoney +
                                           ",AllGivemoney=" + tVIPMemberCardEntityLst[i].AllGivemoney +
                                           ",AllPaymoney=" + tVIPMemberCardEntityLst[i].AllPaymoney +
                                            ",Uploaded=2,LastOrderno=" + gNO + ",Vn=Vn+1 where id =" + tVIPMemberCardEntityLst[i].Id +
                                           "and Vn=" + tVIPMemberCardEntityLst[i].Vn + "";
                                        int k = dbHelperBusiness.ExecuteNonQuery(sql);
                                        // Example: the caller read Vn 4, but another sale already
                                        // raised it to 5, so zero rows change. statusCode then
                                        // becomes VipSaveFail, the remaining steps still run, and
                                        // the final check rolls everything back.
                                        if (k == 0)
                                        {
                                            statusCode = StatusCode.VipSaveFail.ToString();
                                            statusMessage = "消费卡余额更新失败";
                                        }
                                        // Cards with a Menberid also queue an outgoing push
                                        // record. It is inserted in the same transaction, so it
                                        // disappears if the sale is rolled back.
                                        if (!string.IsNullOrEmpty(tVIPMemberCardEntityLst[i].Menberid))
                                        {
                                            var s = new tcinfopushEntity();
                                            s.State = 0;
                                            s.Tid = StringUtil.GetNewObjId();
                                            s.Jingquid = userInfo.jingquCode;
                                            s.Ttype = "svupdateoff";
                                            s.Pid = "0";
                                            // Pid becomes the id of the first money-list row with
                                            // the same card number, or stays "0" when there is
                                            // none.
                                            foreach (var t in ticketmoneyListEntityLst)
                                            {
                                                if (t.Cardno == tVIPMemberCardEntityLst[i].Cardno)
                                                {
                                                    s.Pid = t.Id.ToString();
                                                    break;
                                                }
                                            }
                                            s.Pdate = DateTime.Now;
                                            s.Vn = 0;
                                            s.Enabled = 0;
                                            s.DeletionStateCode = 0;
                                            //上报票务协议类型
                                            var tempI5 = new SVCardInfoOffRep();
                                            // 为了兼容保留上报jason 格式，
                                            tempI5.head = new Header();
                                            tempI5.head.partnerid = userInfo.jingquCode;
                                            tempI5.head.TargetName = ("svupdateoff");
                                            tempI5.head.noncestr = DSCommon.GenerateOutTradeNo();
                                            // The sign is DSCommon.MD5 applied to the partner id,
                                            // the nonce and jingquKey joined with '#'. The nonce
                                            // comes from DSCommon.GenerateOutTradeNo.
                                            tempI5.head.sign = DSCommon.MD5(tempI5.head.partnerid + "#" + tempI5.head.noncestr + "#" + userInfo.jingquKey);
                                            tempI5.cardno = new List<string>();
                                            tempI5.cardno.Add(tVIPMemberCardEntityLst[i].Cardno);
                                            // The request body is stored as JSON in Reqdata
                                            // together with State 0. It carries the header and a
                                            // list holding the one card number.
                                            s.Reqdata = StringUtil.JsonSerialize(tempI5);
                                            tcinfopushManager pusher = new tcinfopushManager(dbHelperBusiness, userInfo);
                                            pusher.Add(s);
                                        }
                                    }
                                }
                            }
                            #region
                            cardManager cardManager = new cardManager(dbHelperBusiness, userInfo);
                            cardBiaoXianManager cardBiaoXianManager = new cardBiaoXianManager(dbHelperBusiness, userInfo);
                            ////选票操作 录入卡
                            foreach (var p in cardEntityLst)
                            {
                                // Cards are inserted after the consumption-card loop so that any
                                // APPID assigned there is included. Each card's Orderno is gNO,
                                // and the insurance rows below copy it.
                                p.Orderno = gNO;
                                cardManager.Add(p);
                                // Insurance rows are built only for cards with BBaoXian 1 and a
                                // non-empty Idnolist, one row per ID in the list.
                                if (p.BBaoXian == 1 && !string.IsNullOrEmpty(p.Idnolist))
                                {
                                    List<string> IdLst = new List<string>();
                                    // A list without commas becomes one entry; otherwise Split
                                    // keeps every piece. Example: "A,B" gives two rows, and a
                                    // trailing comma adds an empty entry that also gets a row.
                                    if (p.Idnolist.IndexOf(',') < 0) IdLst.Add(p.Idnolist);
                                    else IdLst = p.Idnolist.Split(',').ToList();

                                    foreach (var s in IdLst)
                                    {
                                        cardBiaoXianEntity ss = new cardBiaoXianEntity();
                                        // The policy start text comes from the card's Usedate,
                                        // which must have a value here. The birthday and age
                                        // calculations below use the card's Bodate instead.
                                        ss.Bodate = p.Usedate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                                        // The name starts as the card's whole Idnamelist text. It
                                        // is replaced by the Name of the first people row whose
                                        // IDNumber equals this ID.
                                        string Idname = p.Idnamelist;
                                        for (int i = 0; i < tCardNoAndPeopleEntityEntityLst.Count; i++)
                                        {
                                            if (tCardNoAndPeopleEntityEntityLst[i].IDNumber == s)
                                            {
                                                Idname = tCardNoAndPeopleEntityEntityLst[i].Name;
                                                break;
                                            }
                                        }
                                        // The sex, type "O" and far-future validity set here are
                                        // defaults. They are overwritten once the ID number is
                                        // examined below.
                                        ss.Cardno = p.Cardno;
                                        ss.DeletionStateCode = 0;
                                        ss.Enabled = 1;
                                        ss.SortCode = 1;
                                        ss.Idname = Idname;
                                        ss.Idno = s;
                                        ss.Idsex = "男";
                                        ss.Idtype = "O";
                                        ss.Idvalidate = "9999-12-31";
                                        // xb is true when this card's number is in sFZList. In
                                        // that case ldt was loaded earlier, and the insured person
                                        // is swapped for the guardian.
                                        bool xb = false;
                                        foreach (var l in sFZList)
                                        {
                                            if (l == p.Cardno)
                                            {
                                                xb = true;
                                                break;
                                            }
                                        }
                                        if (xb)
                                        {
                                            // The first guardian row whose dependant ID equals
                                            // this ID supplies the guardian's name and ID. With no
                                            // matching row, the original name and ID stay.
                                            foreach (DataRow dr in ldt.Rows)
                                            {
                                                if (dr["被监护人证件"].ToString() == s)
                                                {
                                                    ss.Idname = dr["监护人"].ToString();
                                                    ss.Idno = dr["监护人证件"].ToString();
                                                    break;
                                                }
                                            }
                                        }
                                        //如果被保险人证件是18位身证 计算有效期 到身份证有效日期
                                        if (StringUtil.CheckIDCard18(ss.Idno))
                                        {
                                            // An 18-digit ID, which may be the guardian's, gives
                                            // sex, birthday and age relative to the card's Bodate
                                            // and sets type "I". Its validity end comes from
                                            // GetSFZEnddate with the policy start text.
                                            var g = StringUtil.GetBirthdayAgeSex(ss.Idno, p.Bodate.Value);
                                            ss.Idsex = g.Sex;
                                            ss.Idtype = "I";
                                            ss.Birthday = g.Birthday;
                                            ss.Age = g.Age;
                                            ss.Idvalidate = StringUtil.GetSFZEnddate(ss.Idno, ss.Bodate);
                                        }
                                        else
                                        {
                                            // Other IDs still take sex, birthday and age from the
                                            // same helper but keep type "O". Their validity date
                                            // is set to today plus a number of days returned by
                                            // GetRandomSeed(30, 1000).
                                            var g = StringUtil.GetBirthdayAgeSex(ss.Idno, p.Bodate.Value);
                                            ss.Idsex = g.Sex;
                                            ss.Birthday = g.Birthday;
                                            ss.Idtype = "O";
                                            ss.Age = g.Age;
                                            var ssd = StringUtil.GetRandomSeed(30, 1000);
                                            ss.Idvalidate = System.DateTime.Now.AddDays(ssd).ToString("yyyy-MM-dd");
                                        }
                                        //  投保人信息暂时和被吧险人一致
                                        ss.Idname2 = Idname;
                                        ss.Idno2 = s;
                                        ss.Idsex2 = "男";
                                        ss.Idtype2 = "O";
                                        ss.Idvalidate2 = "9999-12-31";
                                        // These fields are derived in the same two ways as the
                                        // first set, but from the original ID.
                                        if (StringUtil.CheckIDCard18(ss.Idno2))
                                        {
                                            var g = StringUtil.GetBirthdayAgeSex(ss.Idno2, p.Bodate.Value);
                                            ss.Idsex2 = g.Sex;
                                            ss.Idtype2 = "I";
                                            ss.Birthday2 = g.Birthday;
                                            ss.Age2 = g.Age;
                                            ss.Idvalidate2 = StringUtil.GetSFZEnddate(ss.Idno2, ss.Bodate);
                                        }
                                        else
                                        {
                                            var g = StringUtil.GetBirthdayAgeSex(ss.Idno2, p.Bodate.Value);
                                            ss.Idsex2 = g.Sex;
                                            ss.Birthday2 = g.Birthday;
                                            ss.Idtype2 = "O";
                                            ss.Age2 = g.Age;
                                            var ssd = StringUtil.GetRandomSeed(30, 1000);
                                            ss.Idvalidate2 = System.DateTime.Now.AddDays(ssd).ToString("yyyy-MM-dd");
                                        }
                                        ss.Kind_no = p.Kind_no;
                                        // p.Orderno is gNO at this point because it was set just
                                        // before the card insert.
                                        ss.Orderno = p.Orderno;
                                        ss.Paidtype = p.Paidtype;
                                        ss.Prtstate = "已取票";
                                        ss.Prttime = DateTime.Now;
                                        ss.Prtstatemsg = "";
                                        ss.Saletime = p.Makedate;
                                        ss.Usedate = p.Makedate;
                                        // The card price is split evenly across the insured IDs.
                                        // Example: Price 90 with three IDs gives 30 per row.
                                        ss.Price = p.Price / IdLst.Count;
                                        cardBiaoXianManager.Add(ss);
                                    }
                                }
                            }
                            #endregion
                            // This binding manager is reused by the rental branches further down.
                            // Caller-supplied bindings get gNO as both their main and their own
                            // order number.
                            CardBindManager CardBindManager = new CardBindManager(dbHelperBusiness, userInfo);
                            foreach (var cardBind in CardBindEntityLst)
                            {
                                cardBind.MainOrderno = gNO;
                                cardBind.Orderno = gNO;
                                CardBindManager.Add(cardBind);
                            }
                            // POS item rows take the main order's Dt as sale date and gNO as both
                            // Orderno and OperateID.
                            tCardFTInPosItemManager tCardFTInPosItemManager = new tCardFTInPosItemManager(dbHelperBusiness, userInfo);
                            for (int i = 0; i < tCardFTInPosItemEntityLst.Count; i++)
                            {
                                tCardFTInPosItemEntityLst[i].SaleDate = tpaidformainEntity.Dt;
                                tCardFTInPosItemEntityLst[i].Orderno = gNO;
                                tCardFTInPosItemEntityLst[i].OperateID = gNO;
                                tCardFTInPosItemManager.Add(tCardFTInPosItemEntityLst[i]);
                            }
                            /*---------------------------------------售卡统计信息保存---------------------------------------*/
                            tcardsaledManager tcardsaledManager = new tcardsaledManager(dbHelperBusiness, userInfo);
                            // Card sale statistics rows are tied to this order and dated with the
                            // main order's Dt.
                            for (int i = 0; i < tcardsaledEntityLst.Count; i++)
                            {
                                tcardsaledEntityLst[i].SaleDate = tpaidformainEntity.Dt;
                                tcardsaledEntityLst[i].Orderno = gNO;
                                tcardsaledManager.Add(tcardsaledEntityLst[i]);
                            }
                            /*---------------------------------------手机预售票相关更新---------------------------------------*/
                            if (tMobileBillMain != null)
                            {
                                // The mobile bill is marked with this order's number and
                                // Out_trade_no. Enabled is set to gNO itself rather than to a flag
                                // value.
                                tMobileBillMainManager tMobileBillMainManager = new tMobileBillMainManager(dbHelperBusiness, userInfo);
                                tMobileBillMain.Orderno = gNO;
                                tMobileBillMain.Enabled = gNO;
                                tMobileBillMain.Description = "成功";
                                tMobileBillMain.Out_trade_no = tpaidformainEntity.Out_trade_no;
                                tMobileBillMainManager.Update(tMobileBillMain);
                                // JobType 2 covers dining tables. With ActModel 0, the table is
                                // set to State 1 only if its State was null or 0. With ActModel 1,
                                // it is set to 0 unconditionally. Other ActModel values leave it
                                // alone.
                                if (tMobileBillMain.JobType == 2)
                                {
                                    if (ent.ActModel == 0)
                                    {
                                        if (tableentity != null && (tableentity.State == null || tableentity.State == 0))
                                        {
                                            CanYinTableManager CanYinTableManager = new CanYinTableManager(dbHelperBusiness, userInfo);
                                            tableentity.State = 1; CanYinTableManager.Update(tableentity);
                                        }
                                    }
                                    if (ent.ActModel == 1)
                                    {
                                        if (tableentity != null)
                                        {
                                            CanYinTableManager CanYinTableManager = new CanYinTableManager(dbHelperBusiness, userInfo);
                                            tableentity.State = 0; CanYinTableManager.Update(tableentity);
                                        }
                                        // With ActModel 1 and non-empty OtherData, every mobile
                                        // bill whose BatchBZ equals OtherData is marked deleted.
                                        // OtherData is passed as a parameter.
                                        if (!string.IsNullOrEmpty(tMobileBillMain.OtherData))
                                        {
                                            dbHelperBusiness.ExecuteNonQuery("update tMobileBillMain set DeletionStateCode=1 where BatchBZ=" + dbHelperBusiness.GetParameter("BatchBZ"),
                                                new IDbDataParameter[] { dbHelperBusiness.MakeParameter("BatchBZ", tMobileBillMain.OtherData) });
                                        }
                                    }
                                }
                                // JobType 3 holds hotel operations. Each block compares BatchBZ
                                // with a different literal, so at most one of them runs in a call,
                                // and OtherData must be non-empty for any to run.
                                if (tMobileBillMain.JobType == 3)
                                {
                                    if (!string.IsNullOrEmpty(tMobileBillMain.OtherData) && tMobileBillMain.BatchBZ == "0") //开房
                                    {
                                        // Check-in data arrives as HotelLiveIn JSON. A null result
                                        // skips the whole block.
                                        var c = Newtonsoft.Json.JsonConvert.DeserializeObject<HotelLiveIn>(tMobileBillMain.OtherData);
                                        if (c != null)
                                        {
                                            tRoomUseInBookManager Tuinb = new tRoomUseInBookManager(dbHelperBusiness, userInfo);
                                            // A booking without an Id is new. It takes its Code as
                                            // Id, gets gNO and is inserted; otherwise the existing
                                            // booking is updated.
                                            if (string.IsNullOrEmpty(c.预订主表.Id))
                                            {
                                                c.预订主表.Orderno = gNO;
                                                c.预订主表.Id = c.预订主表.Code;
                                                Tuinb.Add(c.预订主表);
                                            }
                                            else
                                                Tuinb.Update(c.预订主表);
                                            // Room calendar rows are only updated, never inserted.
                                            // Plan rows follow the same Id-or-Code rule as the
                                            // booking.
                                            foreach (var h in c.房间日历)
                                            {
                                                tRoomUseInDateManager Tuind1 = new tRoomUseInDateManager(dbHelperBusiness, userInfo);
                                                Tuind1.Update(h);
                                            }
                                            foreach (var d in c.入住计划)
                                            {
                                                tRoomUsePlanManager Turoomp = new tRoomUsePlanManager(dbHelperBusiness, userInfo);
                                                if (string.IsNullOrEmpty(d.Id))
                                                {
                                                    d.Id = d.Code;
                                                    Turoomp.Add(d);
                                                }
                                                else
                                                    Turoomp.Update(d);
                                            }
                                            // Payment rows store gNO as text in Orderno and are
                                            // always inserted.
                                            foreach (var d in c.缴费记录)
                                            {
                                                tRoomUseInPayBillManager Turoompb = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                                                d.Orderno = gNO.ToString();
                                                Turoompb.Add(d);
                                            }
                                            // Each card claims the first enabled detail row whose
                                            // RoomTypeID equals the card's Kind_no as text and
                                            // whose PayBillID is still empty, then stops. Example:
                                            // two cards of kind 12 and three matching details
                                            // leave the third detail unclaimed.
                                            foreach (var p in cardEntityLst)
                                            {
                                                foreach (var d in c.清单明细)
                                                {
                                                    if (d.Enabled == 1 && d.RoomTypeID == p.Kind_no.ToString() && string.IsNullOrEmpty(d.PayBillID))
                                                    {
                                                        d.PayBillID = p.Cardno;
                                                        break;
                                                    }
                                                }
                                            }
                                            // All detail rows, claimed or not, are inserted with
                                            // gNO.
                                            tRoomUseInDetailManager Tuind = new tRoomUseInDetailManager(dbHelperBusiness, userInfo);
                                            foreach (var d in c.清单明细)
                                            {
                                                d.Orderno = gNO.ToString();
                                                Tuind.Add(d);
                                            }
                                            foreach (var d in c.房卡发行)
                                            {
                                                tRoomLoginCardManager Turlcard = new tRoomLoginCardManager(dbHelperBusiness, userInfo);
                                                Turlcard.Add(d);
                                            }
                                            foreach (var d in c.入住登记人员)
                                            {
                                                tRoomLoginPeopleManager Turlpeople = new tRoomLoginPeopleManager(dbHelperBusiness, userInfo);
                                                Turlpeople.Add(d);
                                            }
                                            // The raw SQL statements carried in the JSON run in
                                            // list order inside the same transaction.
                                            for (int i = 0; i < c.批量更新.Count; i++)
                                                dbHelperBusiness.ExecuteNonQuery(c.批量更新[i]);
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(tMobileBillMain.OtherData) && tMobileBillMain.BatchBZ == "3") //退款
                                    {
                                        // Refund data arrives as HotelBackInMoney JSON. A null
                                        // result skips the block.
                                        var c = Newtonsoft.Json.JsonConvert.DeserializeObject<HotelBackInMoney>(tMobileBillMain.OtherData);
                                        if (c != null)
                                        {
                                            if (c.tRoomUseInBookEntity != null)
                                            {
                                                tRoomUseInBookManager Tuinb = new tRoomUseInBookManager(dbHelperBusiness, userInfo);
                                                Tuinb.Update(c.tRoomUseInBookEntity);
                                            }
                                            foreach (var d in c.入住计划)
                                            {
                                                tRoomUsePlanManager Turoomp = new tRoomUsePlanManager(dbHelperBusiness, userInfo);
                                                Turoomp.Update(d);
                                            }
                                            // Here the carried SQL runs before the payment record
                                            // and the stock release, not after them as in
                                            // check-in.
                                            for (int i = 0; i < c.批量更新.Count; i++)
                                                dbHelperBusiness.ExecuteNonQuery(c.批量更新[i]);
                                            // The refund payment is a single optional record
                                            // rather than a list, and it gets gNO as text.
                                            if (c.缴费记录 != null)
                                            {
                                                tRoomUseInPayBillManager Turoompb = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                                                c.缴费记录.Orderno = gNO.ToString();
                                                Turoompb.Add(c.缴费记录);
                                            }
                                            tRoomUseInBookLstManager Turinblst = new tRoomUseInBookLstManager(dbHelperBusiness, userInfo);
                                            foreach (var d in c.tRoomUseInBookLstEntityLst)
                                            {
                                                Turinblst.Update(d);
                                            }
                                            // Each room update message releases room-type stock.
                                            // Count is subtracted from UseCount and UseCount2 for
                                            // the merchant and room type on dates from
                                            // BeginUseDate up to, but not including, EndUseDate.
                                            // Example: Count 1 from day 1 to day 3 lowers the rows
                                            // for day 1 and day 2.
                                            foreach (var b in c.RoomUpdateMsgLst)
                                            {
                                                string sql = @"update tRoomTypeUseInDate set UseCount =UseCount-" + b.Count + ",UseCount2 =UseCount2-" + b.Count + "  where  MerchantID=" + dbHelperBusiness.GetParameter("MerchantID") +
                                                                     "  and  RoomTypeID =" + dbHelperBusiness.GetParameter("RoomTypeID") + " and UseDate >=" + dbHelperBusiness.GetParameter("BeginUseDate") + "     and UseDate <" + dbHelperBusiness.GetParameter("EndUseDate") + "   ";
                                                int k = dbHelperBusiness.ExecuteNonQuery(sql, new IDbDataParameter[]
                                                {
                                                    dbHelperBusiness.MakeParameter("MerchantID", b.MerchantID + string.Empty),
                                                    dbHelperBusiness.MakeParameter("RoomTypeID", b.RoomType + string.Empty),
                                                    dbHelperBusiness.MakeParameter("BeginUseDate", b.BeginUseDate + string.Empty),
                                                    dbHelperBusiness.MakeParameter("EndUseDate", b.EndUseDate + string.Empty)
                                                });
                                                // If a release touches no row, the whole sale is
                                                // rolled back and the call returns the id string
                                                // with a message. statusCode stays empty.
                                                if (k == 0)
                                                {
                                                    if (dbHelperBusiness.InTransaction) dbHelperBusiness.RollbackTransaction();
                                                    statusMessage = "释放房间类型库存失败";
                                                    return returnValue;
                                                }
                                            }
                                            // Detail rows are updated only after every stock
                                            // release has succeeded.
                                            tRoomUseInDetailManager Tuind = new tRoomUseInDetailManager(dbHelperBusiness, userInfo);
                                            for (int i = 0; i < c.tRoomUseInDetailEntityLst.Count; i++)
                                            {
                                                Tuind.Update(c.tRoomUseInDetailEntityLst[i]);
                                            }
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(tMobileBillMain.OtherData) && tMobileBillMain.BatchBZ == "4") //员工登记
                                    {
                                        // Staff registration arrives as HotelLogin JSON. Only the
                                        // first payment record is used, and the staff account's
                                        // HotelYuer rises by its AllMoney.
                                        var c = Newtonsoft.Json.JsonConvert.DeserializeObject<HotelLogin>(tMobileBillMain.OtherData);

                                        string sql = @" update BaseStaffNew set HotelYuer =HotelYuer+" + c.缴费记录[0].AllMoney +
                                                    "  where  id=" + dbHelperBusiness.GetParameter("Id") + "    ";
                                        int k = dbHelperBusiness.ExecuteNonQuery(sql, new IDbDataParameter[] { dbHelperBusiness.MakeParameter("Id", c.开房账户.Id + string.Empty) });
                                        tRoomUseInPayBillManager Turoompb = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                                        // That payment record is tied to gNO, and the main order's
                                        // PayDetail is appended to its description in square
                                        // brackets before it is inserted.
                                        c.缴费记录[0].Orderno = gNO.ToString();
                                        c.缴费记录[0].Description = c.缴费记录[0].Description + "  [" + tpaidformainEntity.PayDetail + "]";
                                        Turoompb.Add(c.缴费记录[0]);



                                    }

                                    if (!string.IsNullOrEmpty(tMobileBillMain.OtherData) && tMobileBillMain.BatchBZ == "1") //订房
                                    {
                                        // Booking data arrives as HotelBook JSON. Its carried SQL
                                        // runs first, then the booking row is inserted with gNO.
                                        var c = Newtonsoft.Json.JsonConvert.DeserializeObject<HotelBook>(tMobileBillMain.OtherData);
                                        for (int i = 0; i < c.批量更新.Count; i++)
                                            dbHelperBusiness.ExecuteNonQuery(c.批量更新[i]);
                                        tRoomUseInBookManager Tuinb = new tRoomUseInBookManager(dbHelperBusiness, userInfo);
                                        c.tRoomUseInBookEntity.Orderno = gNO;
                                        Tuinb.Add(c.tRoomUseInBookEntity);
                                        tRoomUseInDetailManager Tuind = new tRoomUseInDetailManager(dbHelperBusiness, userInfo);
                                        // Each card claims the first detail with a matching
                                        // RoomTypeID and empty PayBillID. Unlike check-in, there
                                        // is no Enabled test here.
                                        foreach (var p in cardEntityLst)
                                        {
                                            foreach (var d in c.tRoomUseInDetailEntityLst)
                                            {
                                                if (d.RoomTypeID == p.Kind_no.ToString() && string.IsNullOrEmpty(d.PayBillID))
                                                {
                                                    d.PayBillID = p.Cardno;
                                                    break;
                                                }
                                            }
                                        }
                                        foreach (var d in c.tRoomUseInDetailEntityLst)
                                        {
                                            d.Orderno = gNO.ToString();
                                            Tuind.Add(d);
                                        }

                                        // Booking list rows and payment rows are inserted as
                                        // given. Only the payments get gNO.
                                        tRoomUseInBookLstManager Turinblst = new tRoomUseInBookLstManager(dbHelperBusiness, userInfo);
                                        foreach (var d in c.tRoomUseInBookLstEntityLst)
                                        {
                                            Turinblst.Add(d);
                                        }
                                        foreach (var d in c.缴费记录)
                                        {
                                            tRoomUseInPayBillManager Turoompb = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                                            d.Orderno = gNO.ToString();
                                            Turoompb.Add(d);
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(tMobileBillMain.OtherData) && tMobileBillMain.BatchBZ == "5") //续房
                                    {
                                        // Stay-extension data arrives as HotelBill JSON. Detail
                                        // rows are inserted with Id set from Code when they have
                                        // no Id, otherwise updated, and all carry gNO.
                                        var c = Newtonsoft.Json.JsonConvert.DeserializeObject<HotelBill>(tMobileBillMain.OtherData);
                                        tRoomUseInDetailManager Tuind = new tRoomUseInDetailManager(dbHelperBusiness, userInfo);
                                        foreach (var d in c.清单明细)
                                        {
                                            d.Orderno = gNO.ToString();
                                            if (string.IsNullOrEmpty(d.Id))
                                            {
                                                d.Id = d.Code;
                                                Tuind.Add(d);
                                            }
                                            else
                                                Tuind.Update(d);
                                        }

                                        #region 余额减少
                                        // The staff account is reduced by the absolute amount, so
                                        // an AllMoney of -80 or 80 both subtract 80. AllMoney must
                                        // have a value.
                                        string sql3 = @" update BaseStaffNew set HotelYuer =HotelYuer-" + Math.Abs(c.tRoomUseInPayBillEntity.AllMoney.Value) +
                                                  "  where  id=" + dbHelperBusiness.GetParameter("Id") + "    ";
                                        int k3 = dbHelperBusiness.ExecuteNonQuery(sql3, new IDbDataParameter[] { dbHelperBusiness.MakeParameter("Id", c.BaseStaffNewEntity.Id + string.Empty) });
                                        // The payment record gets gNO and PayDetail appended in
                                        // brackets, matching the staff registration branch.
                                        tRoomUseInPayBillManager Turoompb = new tRoomUseInPayBillManager(dbHelperBusiness, userInfo);
                                        c.tRoomUseInPayBillEntity.Orderno = gNO.ToString();
                                        c.tRoomUseInPayBillEntity.Description = c.tRoomUseInPayBillEntity.Description + "   [" + tpaidformainEntity.PayDetail + "]";
                                        Turoompb.Add(c.tRoomUseInPayBillEntity);
                                        #endregion
                                    }
                                }
                                // JobType 4 holds rental operations. As with hotels, each block
                                // tests a different BatchBZ literal on non-empty OtherData, so at
                                // most one of them runs.
                                if (tMobileBillMain.JobType == 4)
                                {
                                    if (!string.IsNullOrEmpty(tMobileBillMain.OtherData) && tMobileBillMain.BatchBZ == "0") //开单
                                    {
                                        // A new rental arrives as RentRecord JSON. When there are
                                        // sold cards, the first one's number becomes YJCardNo on
                                        // the rental main row, which is then inserted with gNO.
                                        var c = Newtonsoft.Json.JsonConvert.DeserializeObject<RentRecord>(tMobileBillMain.OtherData);
                                        if (c != null)
                                        {
                                            RentRecordManager RentRecordManager = new RentRecordManager(dbHelperBusiness, userInfo);
                                            if (cardEntityLst.Count > 0)
                                                c.主表.YJCardNo = cardEntityLst[0].Cardno;
                                            c.主表.Orderno = gNO;
                                            RentRecordManager.Add(c.主表);
                                            var RentRecordDetailManager = new RentRecordDetailManager(dbHelperBusiness, userInfo);
                                            foreach (var p in c.物品明细)
                                            {
                                                RentRecordDetailManager.Add(p);
                                            }
                                            var RentRecordListManager = new RentRecordListManager(dbHelperBusiness, userInfo);
                                            foreach (var p in c.物品列表)
                                            {
                                                RentRecordListManager.Add(p);
                                            }
                                        }
                                    }
                                    // A return arrives as Rent_Back JSON. Discount ticket records
                                    // are inserted first.
                                    if (!string.IsNullOrEmpty(tMobileBillMain.OtherData) && tMobileBillMain.BatchBZ == "1") //退还
                                    {
                                        var c = Newtonsoft.Json.JsonConvert.DeserializeObject<Rent_Back>(tMobileBillMain.OtherData);
                                        var TicketZLYHRecordManager = new TicketZLYHRecordManager(dbHelperBusiness, userInfo);
                                        foreach (var p in c.优惠票号)
                                        {
                                            TicketZLYHRecordManager.Add(p);
                                        }
                                        // A positive refund amount with a refund order present
                                        // creates a second main order through the same manager.
                                        // Its id s is linked to the rental record, the card, the
                                        // back-ticket row and each refund pay way.
                                        if (c.退款金额 > new decimal(0))
                                        {
                                            if (c.tpaidformainEntity != null)
                                            {
                                                var s = manger.Add(c.tpaidformainEntity);
                                                c.RentRecordEntity.BackMoneyOrderno = ConvertUtil.ToInt32(s);
                                                if (c.cardEntity != null)
                                                {
                                                    c.cardEntity.BackTicketOrderno = ConvertUtil.ToInt32(s);
                                                    cardManager.Update(c.cardEntity);
                                                }
                                                if(c.tbackticketEntity!=null)
                                                {
                                                  var tbackticketManager = new tbackticketManager(dbHelperBusiness, userInfo);
                                                    c.tbackticketEntity.OperateID = ConvertUtil.ToInt32(s);
                                                    tbackticketManager.Add(c.tbackticketEntity);
                                                }
                                                // Each refund way inserts a pay-way row under order
                                                // s. A pay-info row for it is linked through Payid
                                                // to the new pay-way id.
                                                foreach (var p in c.退款方式)
                                                {
                                                    p.ticketpaywayEntity.Orderno = ConvertUtil.ToInt32(s);
                                                    var t = ticketpaywayManager.Add(p.ticketpaywayEntity);
                                                    if (p.tPayInfoEntity != null)
                                                    {
                                                        var tpayInfomanager = new tPayInfoManager(dbHelperBusiness, userInfo);
                                                        p.tPayInfoEntity.Payid = ConvertUtil.ToInt32(t);
                                                        p.tPayInfoEntity.Orderno = ConvertUtil.ToInt32(s);
                                                        tpayInfomanager.Add(p.tPayInfoEntity);
                                                    }
                                                }
                                            }
                                        }
                                        var RentRecordManager = new RentRecordManager(dbHelperBusiness, userInfo);
                                        // The return itself is recorded under this call's order
                                        // gNO, while a refund uses order s. The rental record, its
                                        // details and its list rows are then updated.
                                        c.RentRecordEntity.BackBillOrderno = ConvertUtil.ToInt32(gNO);
                                        RentRecordManager.Update(c.RentRecordEntity);
                                        var RentRecordDetailManager = new RentRecordDetailManager(dbHelperBusiness, userInfo);
                                        foreach (var p in c.RentRecordDetailEntityLst)
                                        {
                                            RentRecordDetailManager.Update(p);
                                        }
                                        var RentRecordListManager = new RentRecordListManager(dbHelperBusiness, userInfo);
                                        foreach (var p in c.RentRecordListEntityLstUpdate)
                                        {
                                            RentRecordListManager.Update(p);
                                        }
                                        // The carried SQL statements run last for returns.
                                        for (int i = 0; i < c.更新Sql.Count; i++)
                                            dbHelperBusiness.ExecuteNonQuery(c.更新Sql[i]);
                                    }
                                    if (!string.IsNullOrEmpty(tMobileBillMain.OtherData) && tMobileBillMain.BatchBZ == "2") //买卡租赁
                                    {
                                        // For buying a card in rental mode, OtherData is the main
                                        // card as cardEntity JSON. A new binding links it to the
                                        // first sold card.
                                        var c = Newtonsoft.Json.JsonConvert.DeserializeObject<cardEntity>(tMobileBillMain.OtherData);
                                        var CardBindEntity = new CardBindEntity();
                                        CardBindEntity.Id = StringUtil.GetNewObjId();
                                        CardBindEntity.MainCardNo = c.Cardno;
                                        CardBindEntity.MainKindno = c.Kind_no;
                                        CardBindEntity.MainOrderno = c.Orderno;
                                        if (cardEntityLst.Count > 0)
                                        {
                                            CardBindEntity.CardNo = cardEntityLst[0].Cardno;
                                            CardBindEntity.Kindno = cardEntityLst[0].Kind_no;
                                            // The main card's Lastmoney rises by the first sold
                                            // card's Rec_money, with a null balance treated as 0.
                                            dbHelperBusiness.ExecuteNonQuery("update card set Lastmoney=isnull(Lastmoney,0)+" + cardEntityLst[0].Rec_money + "  where id = " + c.Id);
                                        }

                                        CardBindEntity.CreateOn = DateTime.Now;
                                        // The creator is read from the first sold card, outside
                                        // the Count check above.
                                        CardBindEntity.CreateUserId = cardEntityLst[0].Makeuser;
                                        CardBindEntity.OperType = 2;
                                        CardBindEntity.Orderno = gNO;
                                        CardBindManager.Add(CardBindEntity);


                                        // The money-list row records the balance change on the
                                        // main card. Example: a Lastmoney of 100 in the JSON and
                                        // Rec_money 30 give BeforeMoney 100 and LastMoney 130.
                                        var ticketmoneyListEntity = new ticketmoneyListEntity();
                                        ticketmoneyListEntity.Code = cardEntityLst[0].Cardno;
                                        ticketmoneyListEntity.Orderno = c.Orderno;
                                        ticketmoneyListEntity.Cardno = c.Cardno;
                                        ticketmoneyListEntity.Name = "租赁余额";
                                        ticketmoneyListEntity.Logiccardno = "";
                                        ticketmoneyListEntity.Passdt = System.DateTime.Now;
                                        ticketmoneyListEntity.CheckIP = "";
                                        ticketmoneyListEntity.Ecuno = 220;
                                        ticketmoneyListEntity.Mcno = "";
                                        ticketmoneyListEntity.PosItem = 0;
                                        ticketmoneyListEntity.TerminalSerialno = 0;
                                        ticketmoneyListEntity.TerminalNum = "";
                                        ticketmoneyListEntity.Rectype = 0;
                                        ticketmoneyListEntity.CardSerialno = 1;
                                        ticketmoneyListEntity.Kind_no = cardEntityLst[0].Kind_no;
                                        ticketmoneyListEntity.PosItemType = 0;
                                        // Both balances come from the deserialized card, not from
                                        // a fresh database read.
                                        ticketmoneyListEntity.BeforeMoney = c.Lastmoney;
                                        ticketmoneyListEntity.Rec_money = cardEntityLst[0].Rec_money;
                                        ticketmoneyListEntity.LastMoney = c.Lastmoney + cardEntityLst[0].Rec_money;
                                        ticketmoneyListEntity.IsWrite = 0;
                                        ticketmoneyListEntity.DeletionStateCode = 0;
                                        ticketmoneyListEntity.Enabled = 0;
                                        ticketmoneyListEntity.CreateBy = "";
                                        ticketmoneyListEntity.CreateOn = System.DateTime.Now;
                                        ticketmoneyListEntity.CreateUserId = cardEntityLst[0].Makeuser;
                                        ticketmoneyListEntity.OperateOrder = 1;
                                        ticketmoneyListEntity.Status = 0;
                                        ticketmoneyListEntity.BackMoney = new decimal(0);
                                        ticketmoneyListEntity.BackTimes = 0;
                                        ticketmoneyListEntity.UpLoaded = 0;
                                        ticketmoneyListEntity.OperateID = gNO;
                                        ticketmoneyListEntity.MerchantInfoID = cardEntityLst[0].MerchantInfoID;
                                        ticketmoneyListEntity.ISend = 0;
                                        ticketmoneyListEntity.Description = "";
                                        ticketmoneyListEntity.InOut = 0;
                                        ticketmoneyListEntity.Idnolist = "";
                                        ticketmoneyListEntity.Idnamelist = "";
                                        ticketmoneyListEntity.TActivitySessionId = "";

                                        ticketmoneyListEntity.CheckIP = "";
                                        ticketmoneyListEntity.PayType = 0;
                                        ticketmoneyListEntity.Paymoney = cardEntityLst[0].Rec_money;
                                        ticketmoneyListEntity.Givemoney = new decimal(0);
                                        ticketmoneyListEntity.AllGivemoney = new decimal(0);
                                        ticketmoneyListEntity.RefundGivemoney = new decimal(0);
                                        ticketmoneyListEntity.RefundPaymoney = new decimal(0);
                                        ticketmoneyListEntity.LastGiveMoney = new decimal(0);
                                        ticketmoneyListEntity.AllPaymoney = new decimal(0);
                                        ticketmoneyListEntity.LastPayMoney = new decimal(0);
                                        ticketmoneyListEntity.Allowtimes = 0;
                                        ticketmoneyListEntity.Posttimes = 0;
                                        ticketmoneyListEntity.Willmoney = cardEntityLst[0].Rec_money;
                                        ticketmoneyListEntity.Rebate = 1;
                                        // This row is written through a fresh manager with no
                                        // CurrentTableName set here. The loop over money-list rows
                                        // near the top sets a table name before each of its
                                        // inserts.
                                        var ticketmoneyListManager = new ticketmoneyListManager(dbHelperBusiness, userInfo);
                                        ticketmoneyListManager.Add(ticketmoneyListEntity);
                                    }
                                    if (!string.IsNullOrEmpty(tMobileBillMain.OtherData) && tMobileBillMain.BatchBZ == "3") //卡续租
                                    {
                                        // A card lease renewal arrives as Rent_Back2 JSON. The
                                        // list rows are updated, and a new binding links its card
                                        // to the first sold card.
                                        var c = Newtonsoft.Json.JsonConvert.DeserializeObject<Rent_Back2>(tMobileBillMain.OtherData);
                                        var RentRecordListManager = new RentRecordListManager(dbHelperBusiness, userInfo);
                                        foreach (var p in c.RentRecordListEntityLstUpdate)
                                        {
                                            RentRecordListManager.Update(p);
                                        }
                                        var CardBindEntity = new CardBindEntity();
                                        CardBindEntity.Id = StringUtil.GetNewObjId();
                                        CardBindEntity.MainCardNo = c.cardEntity.Cardno;
                                        CardBindEntity.MainKindno = c.cardEntity.Kind_no;
                                        CardBindEntity.MainOrderno = c.cardEntity.Orderno;
                                        if (cardEntityLst.Count > 0)
                                        {
                                            CardBindEntity.CardNo = cardEntityLst[0].Cardno;
                                            CardBindEntity.Kindno = cardEntityLst[0].Kind_no;
                                        }
                                        // The deposit on the renewed card's row is cleared to 0
                                        // before the binding is stored with OperType 0.
                                        dbHelperBusiness.ExecuteNonQuery("update card set Yajin=0 where id = " + c.cardEntity.Id);

                                        CardBindEntity.OperType = 0;
                                        CardBindEntity.Orderno = gNO;
                                        CardBindManager.Add(CardBindEntity);
                                    }

                                    if (!string.IsNullOrEmpty(tMobileBillMain.OtherData) && tMobileBillMain.BatchBZ == "4") //交押金
                                    {
                                        // Deposit payment arrives as a JSON list of deposit bills,
                                        // each matched to a sold card by amount.
                                        var c = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Rent_YaJinBill>>(tMobileBillMain.OtherData);
                                        List<string> ls = new List<string>();
                                        // For each card, the first bill whose deposit equals the
                                        // card's Rec_money and whose ticket number is not yet in
                                        // ls is used. Example: cards 50, 50, 20 with bills T1 50,
                                        // T2 50, T3 20 give T1, T2 and T3 in order. A card with no
                                        // equal amount gets nothing.
                                        for (int i = 0; i < cardEntityLst.Count; i++)
                                        {
                                            foreach (var m in c)
                                            {
                                                if (m.押金金额 == cardEntityLst[i].Rec_money)
                                                {
                                                    // ls makes each bill match at most one card. A bill
                                                    // already used is skipped, and the search moves to
                                                    // the next bill.
                                                    if (ls.IndexOf(m.票号.Cardno) >= 0)
                                                    {
                                                        continue;
                                                    }
                                                    ls.Add(m.票号.Cardno);
                                                    // The matched deposit is added to the bill's card
                                                    // row, and that card's resource-count rows get
                                                    // PreCondtion 2.
                                                    dbHelperBusiness.ExecuteNonQuery("update card set Yajin=isnull(Yajin,0)+" + m.押金金额 + "  where id = " + m.票号.Id);
                                                    //售票状态更新：
                                                    dbHelperBusiness.ExecuteNonQuery("update t_Card_ResCount set PreCondtion=2  where Cardno = " + dbHelperBusiness.GetParameter("Cardno"),
                                                        new IDbDataParameter[] { dbHelperBusiness.MakeParameter("Cardno", m.票号.Cardno + string.Empty) });

                                                    // The bill's binding is pointed at the paying card
                                                    // and this order before it is inserted.
                                                    m.CardBindEntity.CardNo = cardEntityLst[i].Cardno;
                                                    m.CardBindEntity.Orderno = gNO;
                                                    CardBindManager.Add(m.CardBindEntity);
                                                    //押金收支记录
                                                    var ticketmoneyListEntity = new ticketmoneyListEntity();
                                                    // The deposit money-list row starts from 0 and ends
                                                    // at the deposit amount, with InOut -1. Its CheckIP
                                                    // and TerminalNum come from the main order.
                                                    ticketmoneyListEntity.Name = "租赁押金";
                                                    ticketmoneyListEntity.Cardno = m.票号.Cardno;
                                                    ticketmoneyListEntity.Code = "";
                                                    ticketmoneyListEntity.Logiccardno = "";
                                                    ticketmoneyListEntity.Passdt = System.DateTime.Now;
                                                    ticketmoneyListEntity.CheckIP = tpaidformainEntity.SalePCIP;
                                                    ticketmoneyListEntity.Ecuno = 220;
                                                    ticketmoneyListEntity.PayType = 0;
                                                    ticketmoneyListEntity.PosItem = 0;
                                                    ticketmoneyListEntity.TerminalSerialno = 0;
                                                    ticketmoneyListEntity.TerminalNum = tpaidformainEntity.TerminalNum;
                                                    ticketmoneyListEntity.Rectype = 0;
                                                    ticketmoneyListEntity.CardSerialno = 1;
                                                    ticketmoneyListEntity.Kind_no = 0;
                                                    ticketmoneyListEntity.PosItemType = 0;
                                                    ticketmoneyListEntity.BeforeMoney = new decimal(0);
                                                    ticketmoneyListEntity.Rec_money = m.押金金额;
                                                    ticketmoneyListEntity.LastMoney = m.押金金额;
                                                    ticketmoneyListEntity.People_id = 0;
                                                    ticketmoneyListEntity.IsWrite = 0;
                                                    ticketmoneyListEntity.DeletionStateCode = 0;
                                                    ticketmoneyListEntity.Posttimes = 0;
                                                    ticketmoneyListEntity.Allowtimes = ticketmoneyListEntity.Posttimes;
                                                    ticketmoneyListEntity.Enabled = 0;
                                                    ticketmoneyListEntity.CreateBy = "";
                                                    ticketmoneyListEntity.CreateUserId = cardEntityLst[0].Makeuser;
                                                    ticketmoneyListEntity.OperateOrder = 1;
                                                    ticketmoneyListEntity.Willmoney = new decimal(0);
                                                    ticketmoneyListEntity.Rebate = 1;
                                                    ticketmoneyListEntity.Status = 0;
                                                    ticketmoneyListEntity.BackMoney = new decimal(0);
                                                    ticketmoneyListEntity.MerchantInfoID = cardEntityLst[0].MerchantInfoID;
                                                    ticketmoneyListEntity.ISend = 0;
                                                    ticketmoneyListEntity.InOut = -1;
                                                    ticketmoneyListEntity.UpLoaded = 0;
                                                    ticketmoneyListEntity.Idnamelist = "";
                                                    ticketmoneyListEntity.Idnolist = "";
                                                    ticketmoneyListEntity.BackTimes = 0;
                                                    ticketmoneyListEntity.Paymoney = new decimal(0);
                                                    ticketmoneyListEntity.Givemoney = new decimal(0);
                                                    ticketmoneyListEntity.RefundGivemoney = new decimal(0);
                                                    ticketmoneyListEntity.RefundPaymoney = new decimal(0);
                                                    ticketmoneyListEntity.LastPayMoney = new decimal(0);
                                                    ticketmoneyListEntity.LastGiveMoney = new decimal(0);
                                                    ticketmoneyListEntity.Description = "";
                                                    ticketmoneyListEntity.PayType = 0;
                                                    var ticketmoneyListManager = new ticketmoneyListManager(dbHelperBusiness, userInfo);
                                                    ticketmoneyListManager.Add(ticketmoneyListEntity);
                                                    // Leaving the bill loop here moves straight on to
                                                    // the next card.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    //租赁修改余额
                                    if (!string.IsNullOrEmpty(tMobileBillMain.OtherData) && tMobileBillMain.BatchBZ == "5")
                                    {
                                        // Balance deductions arrive as RentRecord2 JSON. Its list
                                        // rows are paired with the sold cards by index, so the
                                        // list needs at least as many entries as there are cards.
                                        var c = Newtonsoft.Json.JsonConvert.DeserializeObject<RentRecord2>(tMobileBillMain.OtherData);
                                        var ticketmoneyListManager = new ticketmoneyListManager(dbHelperBusiness, userInfo);
                                        var RentRecordListManager = new RentRecordListManager(dbHelperBusiness, userInfo);
                                        for (int i = 0; i < cardEntityLst.Count; i++)
                                        {
                                            // Each paired list row gets gNO and the card number,
                                            // then is inserted.
                                            c.RentRecordListEntityLst[i].Orderno = gNO;
                                            c.RentRecordListEntityLst[i].Code = cardEntityLst[i].Cardno;
                                            RentRecordListManager.Add(c.RentRecordListEntityLst[i]);

                                            var ticketmoneyListEntity = new ticketmoneyListEntity();
                                            ticketmoneyListEntity.Code = cardEntityLst[i].Cardno;
                                            ticketmoneyListEntity.Orderno = c.cardEntity.Orderno;
                                            ticketmoneyListEntity.Cardno = c.cardEntity.Cardno;
                                            ticketmoneyListEntity.Logiccardno = "";
                                            ticketmoneyListEntity.Passdt = System.DateTime.Now;
                                            ticketmoneyListEntity.CheckIP = "";
                                            ticketmoneyListEntity.Ecuno = 220;
                                            ticketmoneyListEntity.Mcno = "";
                                            ticketmoneyListEntity.PosItem = 0;
                                            ticketmoneyListEntity.TerminalSerialno = 0;
                                            ticketmoneyListEntity.TerminalNum = "";
                                            ticketmoneyListEntity.Rectype = 3;
                                            ticketmoneyListEntity.CardSerialno = 1;
                                            ticketmoneyListEntity.Kind_no = cardEntityLst[i].Kind_no;
                                            ticketmoneyListEntity.PosItemType = 0;
                                            // The running balance is kept on the deserialized card
                                            // in memory, so successive rows chain. Example:
                                            // starting at 100, cards 30 and 20 give rows 100 to 70
                                            // and 70 to 50, with Rec_money -30 and -20.
                                            ticketmoneyListEntity.BeforeMoney = c.cardEntity.Lastmoney;
                                            ticketmoneyListEntity.Rec_money = -1 * cardEntityLst[i].Rec_money;
                                            c.cardEntity.Lastmoney = c.cardEntity.Lastmoney - cardEntityLst[i].Rec_money;
                                            ticketmoneyListEntity.LastMoney = c.cardEntity.Lastmoney;
                                            ticketmoneyListEntity.IsWrite = 0;
                                            ticketmoneyListEntity.DeletionStateCode = 0;
                                            ticketmoneyListEntity.Enabled = 0;
                                            ticketmoneyListEntity.CreateBy = "";
                                            ticketmoneyListEntity.CreateOn = System.DateTime.Now;
                                            ticketmoneyListEntity.CreateUserId = cardEntityLst[i].Makeuser;
                                            ticketmoneyListEntity.OperateOrder = 1;
                                            ticketmoneyListEntity.Status = 0;
                                            ticketmoneyListEntity.BackMoney = new decimal(0);
                                            ticketmoneyListEntity.BackTimes = 0;
                                            ticketmoneyListEntity.UpLoaded = 0;
                                            ticketmoneyListEntity.OperateID = gNO;
                                            ticketmoneyListEntity.MerchantInfoID = cardEntityLst[i].MerchantInfoID;
                                            ticketmoneyListEntity.ISend = 0;
                                            ticketmoneyListEntity.Description = "租赁物品[" + c.RentRecordListEntityLst[i].Name + "]";
                                            ticketmoneyListEntity.InOut = 0;
                                            ticketmoneyListEntity.Idnolist = "";
                                            ticketmoneyListEntity.Idnamelist = "";
                                            ticketmoneyListEntity.TActivitySessionId = "";

                                            ticketmoneyListEntity.CheckIP = "";
                                            ticketmoneyListEntity.PayType = 0;
                                            ticketmoneyListEntity.Paymoney = -1 * cardEntityLst[i].Rec_money;
                                            ticketmoneyListEntity.Givemoney = new decimal(0);
                                            ticketmoneyListEntity.AllGivemoney = new decimal(0);
                                            ticketmoneyListEntity.RefundGivemoney = new decimal(0);
                                            ticketmoneyListEntity.RefundPaymoney = new decimal(0);
                                            ticketmoneyListEntity.LastGiveMoney = new decimal(0);
                                            ticketmoneyListEntity.AllPaymoney = new decimal(0);
                                            ticketmoneyListEntity.LastPayMoney = new decimal(0);
                                            ticketmoneyListEntity.Allowtimes = 0;
                                            ticketmoneyListEntity.Posttimes = 0;
                                            ticketmoneyListEntity.Willmoney = -1 * cardEntityLst[i].Rec_money;
                                            ticketmoneyListEntity.Rebate = 1;
                                            // These rows only record the change. The card's stored
                                            // balance is changed by the carried statements that
                                            // follow.
                                            ticketmoneyListManager.Add(ticketmoneyListEntity);
                                        }
                                        // Each carried statement must change at least one row.
                                        // Otherwise the whole sale is rolled back and the call
                                        // returns with a message and an empty statusCode.
                                        for (int z = 0; z < c.UpdateLst.Count; z++)
                                        {
                                            if (dbHelperBusiness.ExecuteNonQuery(c.UpdateLst[z]) < 1)
                                            {
                                                if (dbHelperBusiness.InTransaction)
                                                    dbHelperBusiness.RollbackTransaction();
                                                statusMessage = "扣租赁余额失败";
                                                return returnValue;
                                            }
                                        }
                                    }
                                }
                                //堂食餐饮
                                if (tMobileBillMain.JobType == 5 && !string.IsNullOrEmpty(tMobileBillMain.OtherData))
                                {
                                    // Catering data arrives as 堂食餐饮 JSON. In both branches the
                                    // main catering row gets PayDetail appended to BrokeMsg before
                                    // it is updated.
                                    var c = Newtonsoft.Json.JsonConvert.DeserializeObject<堂食餐饮>(tMobileBillMain.OtherData);
                                    //外卖
                                    if (c.CateringMainEntity.CaterType == 1)
                                    {
                                        // With CaterType 1, the detail rows are new and are
                                        // inserted with gNO.
                                        var CateringMainManager = new CateringMainManager(dbHelperBusiness, userInfo);
                                        c.CateringMainEntity.BrokeMsg += tpaidformainEntity.PayDetail;
                                        CateringMainManager.Update(c.CateringMainEntity);
                                        var cateringDetailManager = new CateringDetailManager(dbHelperBusiness, userInfo);
                                        foreach (var m1 in c.CateringDetailEntityLst)
                                        {
                                            m1.Orderno = gNO;
                                            cateringDetailManager.Add(m1);
                                        }
                                    }
                                    else
                                    {
                                        // For every other CaterType, the details already exist and
                                        // are updated with gNO.
                                        var CateringMainManager = new CateringMainManager(dbHelperBusiness, userInfo);
                                        c.CateringMainEntity.BrokeMsg += tpaidformainEntity.PayDetail;
                                        CateringMainManager.Update(c.CateringMainEntity);
                                        var cateringDetailManager = new CateringDetailManager(dbHelperBusiness, userInfo);
                                        foreach (var m1 in c.CateringDetailEntityLst)
                                        {
                                            m1.Orderno = gNO;
                                            cateringDetailManager.Update(m1);
                                        }
                                        // Dining tables holding this catering bill are freed:
                                        // State is set to 0 and MainID is cleared. The bill's
                                        // table records get Enabled 2.
                                        dbHelperBusiness.ExecuteNonQuery("update CanYinTable set state=0,MainID='' where MainID=" + dbHelperBusiness.GetParameter("MainID"),
                                            new IDbDataParameter[] { dbHelperBusiness.MakeParameter("MainID", c.CateringMainEntity.Id + string.Empty) });
                                        dbHelperBusiness.ExecuteNonQuery("update CateringTableRcord set Enabled=2  where MainBill=" + dbHelperBusiness.GetParameter("MainBill"),
                                            new IDbDataParameter[] { dbHelperBusiness.MakeParameter("MainBill", c.CateringMainEntity.Id + string.Empty) });
                                    }
                                }
                            }
                            /*---------------------------------------场次座位更新---------------------------------------*/
                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelperBusiness, userInfo);
                            // Seats from the mobile flow without an Id take their Code as Id and
                            // are inserted; the others are updated. Each one carries gNO as text.
                            if (tActivitySessionSeatLst != null && tActivitySessionSeatLst.Count > 0)
                            {
                                foreach (var se in tActivitySessionSeatLst)
                                {
                                    se.Orderno = gNO.ToString();
                                    if (se.Id == null)
                                    {
                                        se.Id = se.Code;
                                        // The table name is set before each write because the
                                        // manager is shared by both seat lists.
                                        tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                        tActivitySessionSeatManager.Add(se);
                                    }
                                    else
                                    {

                                        tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                        tActivitySessionSeatManager.Update(se);
                                    }
                                }
                                // Session lock rows for the mobile bill's Timelimitid are marked
                                // Enabled 1 and tied to this order.
                                dbHelperBusiness.ExecuteNonQuery("update tActivitySessionLock set Enabled=1,orderno=" + gNO + " where orderID =" + dbHelperBusiness.GetParameter("OrderID"),
                                    new IDbDataParameter[] { dbHelperBusiness.MakeParameter("OrderID", tMobileBillMain.Timelimitid + string.Empty) });
                            }
                            // Seats in the second list are only updated. Their locks are released
                            // only when a mobile bill was passed.
                            if (tActivitySessionSeatEntityLst != null && tActivitySessionSeatEntityLst.Count > 0)
                            {
                                foreach (var se in tActivitySessionSeatEntityLst)
                                {
                                    se.Orderno = gNO.ToString();
                                    tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                    tActivitySessionSeatManager.Update(se);
                                }
                                if (tMobileBillMain != null)
                                    dbHelperBusiness.ExecuteNonQuery("update tActivitySessionLock set Enabled=1,orderno=" + gNO + " where orderID =" + dbHelperBusiness.GetParameter("OrderID"),
                                        new IDbDataParameter[] { dbHelperBusiness.MakeParameter("OrderID", tMobileBillMain.Timelimitid + string.Empty) });
                            }
                            // statusCode is still empty unless a consumption-card version check
                            // failed. In that case every write since the transaction began is
                            // rolled back, and statusCode keeps VipSaveFail.
                            if (string.IsNullOrEmpty(statusCode))
                            {
                                dbHelperBusiness.CommitTransaction();
                                statusCode = StatusCode.OK.ToString();
                            }
                            else
                            {
                                // After this rollback, returnValue still holds the id of the main
                                // order row that was just undone.
                                dbHelperBusiness.RollbackTransaction();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception undoes the open transaction and is rethrown to the
                            // caller. The finally block below still closes the connection.
                            if (dbHelperBusiness.InTransaction) dbHelperBusiness.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Any exit that still has an open transaction has it rolled back, and
                            // statusMessage is replaced.
                            if (dbHelperBusiness.InTransaction)
                            {
                                dbHelperBusiness.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            // The business connection is closed on every path, including the early
                            // returns inside the transaction.
                            dbHelperBusiness.Close();
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the business block or from opening the user-center
                    // connection reach the caller from here. The finally block still closes the
                    // user-center helper.
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            // On the normal path this is the new main order id as a string.
            return returnValue;
                        #endregion
                    }
        #endregion
    }
}
