/*
 * Saves one complete sale as a single order, writing the order header and then every dependent
 * record to the business database inside one transaction. A payment record that already carries an
 * order number stops the save before anything is written, and ticket kinds plus guardian pairs are
 * read up front. Then the order row is inserted and its new id is stamped onto each child record.
 * Child records cover stock, payments, money lists, stored-value cards, per-person card rows,
 * mobile bills, dining tables and seats. The transaction commits only if statusCode is still empty
 * at the end; otherwise it rolls back.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;

using DotNet.Utilities;
using System.Data;

namespace DotNet.Business.OneCard
{
    public partial class tpaidformainService : System.MarshalByRefObject, ItpaidformainService, ItpaidformainServiceAuto
    {

        /// <summary>
        /// Returns the new order id as text. statusCode ends as StatusCode.OK on commit and
        /// StatusCode.Error when a stored-value balance update matched no row; it stays empty on
        /// the early return for an already used payment. Each list argument other than
        /// tVIPMemberCardEntityLst, tMobileBillDetails, LockerAutoRightEntityLst and
        /// tActivitySessionSeatLst is iterated without a null check, so callers pass empty lists
        /// rather than null. The entities passed in are modified in place (Orderno, Id, APPID,
        /// SaleDate), so callers see the saved values afterwards.
        /// </summary>
        public string SaveNew2(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
            List<ticketpaywayEntity> ticketpaywayEntityLst,
            tPayInfoEntity tPayInfoEntity,
            List<cardEntity> cardEntityLst,
            List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
            List<ticketmoneyListEntity> ticketmoneyListEntityLst,
            List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst,
            List<CardStockEntity> CardStockEntityLst,
            List<tCardResCountEntity> tCardResCountEntityLst,
            List<tcardsaledEntity> tcardsaledEntityLst,
            List<tVIPMemberCardEntity> tVIPMemberCardEntityLst,
            tMobileBillMainEntity tMobileBillMain,
            List<tActivitySessionSeatEntity> tActivitySessionSeatLst,
            List<tMobileBillDetailEntity> tMobileBillDetails,
            List<LockerAutoRightEntity> LockerAutoRightEntityLst,
            out string statusCode, out string statusMessage)
        {
            // Holds the id string from tpaidformainManager.AddEntity once the order row is
            // inserted; stays empty if the method returns before the insert.
            string strReturn = string.Empty;

            // Both out values start empty; an empty statusCode at the end is what lets the
            // transaction commit.
            statusCode = string.Empty;
            statusMessage = string.Empty;
            // This helper is for the user-center database; it is opened below and closed in the
            // outer finally, while all order writes go through dbHelperBusiness.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try only rethrows, so its real job is the finally that closes the
                // user-center connection.
                try
                {
                // The connection must be open before the business work starts, because the outer
                // finally always calls Close on it.
                dbHelper.Open(UserCenterDbConnection);
               
                // The lock serializes calls that lock the same object. Without it, two concurrent
                // sales could both read the same payment record as unused before either one writes
                // its order number back.
                lock (payInfoLock)
                using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    // Everything from here to the commit runs on the business connection; the
                    // finally below rolls back any transaction left open and closes the
                    // connection.
                    try
                    {
                        // The connection is opened before any manager is built on it, since each
                        // manager below is handed this helper.
                        dbHelperBusiness.Open(BusinessDbConnection);
                        //保存券流水表
                        ticketmoneyListManager ticketmoneyListManager = new ticketmoneyListManager(dbHelperBusiness, userInfo);

                        // A mobile payment is accepted only if its stored copy has no order number
                        // yet; the entity is reloaded by Id so a stale client copy cannot hide
                        // prior use.
                        if (tPayInfoEntity != null)
                        {
                            //判断该记录是否已经使用
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelperBusiness, userInfo);
                            // The passed entity is replaced by the stored one, so the Update near
                            // the end writes the database values plus the new Orderno, not the
                            // client's copy. GetEntity is assumed to return an entity for an
                            // existing Id.
                            tPayInfoEntity = tPayInfoManager.GetEntity(tPayInfoEntity.Id.ToString());
                            // Orderno greater than zero means an earlier order already consumed
                            // this payment; the method returns the empty string with statusCode
                            // still empty.
                            if (tPayInfoEntity.Orderno > 0)
                            {
                                statusMessage = "移动支付已经被使用,需要重新支付才可售票";
                                // This return happens before BeginTransaction, so nothing has been
                                // written; the finally blocks still close both connections.
                                return strReturn;
                            }
                        }
                        // Merchant settings are read before the transaction; ActModel is used
                        // later to decide how a dining table's state changes.
                        MerchantInfoEntity MerchantInfo = DBServiceHelper.MerchantInfoService.GetEntity(userInfo, userInfo.MerchantID.ToString());

                        // ticketkindEntityList caches each distinct kind used by cardEntityLst so
                        // later lookups avoid repeated reads. VIPkind_noList holds only the kinds
                        // of cards whose VIPMode is 分账消费卡.
                        ticketkindManager ticketkindManager = new ticketkindManager(dbHelperBusiness, userInfo);
                        List<ticketkindEntity> VIPkind_noList = new List<ticketkindEntity>();
                        List<ticketkindEntity> ticketkindEntityList = new List<ticketkindEntity>();
                        // Each card's Kind_no is fetched at most once per list. For example, three
                        // cards of kind 7 cause one GetEntity call, and the second and third find
                        // it via FirstOrDefault.
                        foreach (var item in cardEntityLst)
                        {
                            var ticketkindEntityExist = ticketkindEntityList.FirstOrDefault(p => p.Id == item.Kind_no);
                            if (ticketkindEntityExist == null)
                            {
                                ticketkindEntity ticketkindEntity = ticketkindManager.GetEntity(item.Kind_no.ToString());
                                // Kinds that are not found, or that come back without an Id, are
                                // left out of the cache, so later lookups for that Kind_no return
                                // null.
                                if (ticketkindEntity != null && ticketkindEntity.Id != null)
                                {
                                    ticketkindEntityList.Add(ticketkindEntity);
                                }
                            }
                            // The second cache is filled the same way but only for 分账消费卡 cards; it
                            // is consulted when per-person card rows are written below.
                            if (item.VIPMode == (int)VIPMode.分账消费卡)
                            {
                                var ticketkindEntityExist2 = VIPkind_noList.FirstOrDefault(p => p.Id == item.Kind_no);
                                if (ticketkindEntityExist2 == null)
                                {
                                    ticketkindEntity ticketkindEntity = ticketkindManager.GetEntity(item.Kind_no.ToString());
                                    if (ticketkindEntity != null && ticketkindEntity.Id != null)
                                    {
                                        VIPkind_noList.Add(ticketkindEntity);
                                    }
                                }
                            }
                        }
                        // The dining table is loaded only for a mobile bill with JobType 2 and a
                        // positive TableID; otherwise cyt stays null and the table steps below are
                        // skipped.
                        DotNet.Business.OneCard.CanYinTableEntity cyt = null;
                        if(tMobileBillMain!=null && tMobileBillMain.JobType == 2 && tMobileBillMain.TableID>0)
                        {
                            cyt= DBServiceHelper.CanYinTableService.GetEntity(userInfo, tMobileBillMain.TableID.ToString());
                        }

                        // dt stays null unless a guardian lookup is needed; it is only read for
                        // cards listed in mainCardnoYes, which is filled in the same condition
                        // that fills dt.
                        DataTable dt = null;
                        List<string> mainCardnoYes = new List<string>();
                        // A separate copy of the card list is used for the inner loop, so the
                        // nested scan over companion cards reads a list distinct from the one
                        // being iterated.
                        List<cardEntity> cardEntityLst2 = cardEntityLst.ToList();
                        // Finds cards sold together with a main ticket whose kind requires a
                        // guardian (NeedParentID 1). For each such main card, every card whose
                        // SellWithId equals its Cardno and whose VIPMode is 分账消费卡 is added to
                        // mainCardnoYes.
                        foreach (var item in cardEntityLst)
                        {
                            //  门票主票类型（主票是否需要监护人）
                            ticketkindEntity ticketkindEntity = ticketkindEntityList.FirstOrDefault(p => p.Id == item.Kind_no);
                            // The kind comes from the cache built above, so a card whose kind was
                            // not found would give a null ticketkindEntity here.
                            if (item.VIPMode != (int)VIPMode.分账消费卡 && ticketkindEntity.NeedParentID == 1)
                            {
                                foreach (var child in cardEntityLst2)
                                {
                                    if (item.Cardno == child.SellWithId)
                                    {
                                        if (child.VIPMode == (int)VIPMode.分账消费卡)
                                        {
                                            mainCardnoYes.Add(child.Cardno);
                                        }
                                    }
                                }
                            }


                        }
                        // The guardian query runs only when at least one companion card needs it.
                        // It returns every non-deleted person with a positive ParentID, joined to
                        // that parent's ID number, name and phone.
                        if (mainCardnoYes.Count > 0)
                        {
                            dt = dbHelperBusiness.Fill(@"select a.IDNumber as 被监护人证件,b.IDNumber as 监护人证件,b.name as 监护人,b.Phone as 监护人手机
                                                                                from BaseStaffNew(nolock)  a
                                                                                left join BaseStaffNew(nolock)  b on a.ParentID=b.id    
                                                                                where ISNULL(a.DeletionStateCode,0)=0 
                                                                                and isnull(a.ParentID,0) > 0
                                                                                and ISNULL(b.DeletionStateCode,0)=0");
                        }
                        // All reads that do not need the transaction are done; every write from
                        // here on is part of this one transaction.
                        dbHelperBusiness.BeginTransaction();

                        DateTime dt1 = System.DateTime.Now;
                        //保存订单
                        tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelperBusiness, userInfo);
                        // The order header is inserted first because each child record below
                        // stores its id as Orderno.
                        strReturn = tpaidformainManager.AddEntity(tpaidformainEntity);

                        // AddEntity returns the new key as text, e.g. "1024", which becomes 1024
                        // here and is copied into every dependent row.
                        int insertId = DotNet.Utilities.ConvertUtil.ToInt32(strReturn);
                        tpaidformainEntity.Id = insertId;

                        //保存disp_Stock
                        if (CardStockEntityLst.Count > 0)
                        {
                            // Pre-allocated stock items are marked Status 1 and bound to this
                            // order.
                            CardStockManager CardStockManager = new CardStockManager(dbHelperBusiness, userInfo);
                            foreach (CardStockEntity item in CardStockEntityLst)
                            {
                                item.Status = 1;
                                item.Orderno = insertId;
                                CardStockManager.Update(item);
                            }
                        }


                        // Updates stock per mobile bill line depending on the kind's StockType.
                        // The kind is looked up in the cache built from cardEntityLst, so each
                        // detail's Kind_no needs a matching card in that list.
                        if (tMobileBillDetails != null)
                        {
                            //ticketkindShopStockManager
                            ticketkindShopStockManager ticketkindShopStockManager = new ticketkindShopStockManager(dbHelperBusiness, userInfo);
                            for (int i = 0; i < tMobileBillDetails.Count; i++)
                            {
                                ticketkindEntity ticketkindEntity = ticketkindEntityList.FirstOrDefault(p => p.Id == tMobileBillDetails[i].Kind_no);
                                // For 标签 stock, the sold quantity is subtracted from this
                                // merchant's shop stock row for that kind.
                                if (ticketkindEntity.StockType == (int)ticketkind.StockType2.标签)
                                {
                                    int rts2=dbHelperBusiness.ExecuteNonQuery(@"update ticket_kind_Shop_Stock set StockCountValid=StockCountValid-"+ tMobileBillDetails[i].Salenum+@",StockCountAll=StockCountAll- "+ tMobileBillDetails[i].Salenum+ @" where kindno="+ tMobileBillDetails[i].Kind_no+ @" and ShopID="+ userInfo.MerchantID);
                                    // No row was updated, meaning no stock row exists yet for this
                                    // kind and shop, so one is created already in deficit. For
                                    // example, Salenum 3 gives StockCountAll -3 and
                                    // StockCountValid -3.
                                    if(rts2==0)
                                    {
                                        ticketkindShopStockEntity ticketkindShopStockEntity = new ticketkindShopStockEntity()
                                        {
                                            SalePrice = ticketkindEntity.TicketPrice,
                                            Kindno = ticketkindEntity.Id,
                                            ShopID = userInfo.MerchantID,
                                            StockCountAll = -tMobileBillDetails[i].Salenum,
                                            StockCountBad = 0,
                                            StockCountValid = -tMobileBillDetails[i].Salenum,
                                            StockAlert = 0,
                                            UsePrice = 1,
                                            DeletionStateCode = 0,
                                            Enabled = 1
                                        };
                                        // A row added here is decremented by later sales through
                                        // the update above instead of being re-created.
                                        ticketkindShopStockManager.Add(ticketkindShopStockEntity);
                                    }
                                }
                                else if (ticketkindEntity.StockType == (int)ticketkind.StockType2.计时 || ticketkindEntity.StockType == (int)ticketkind.StockType2.次卡)
                                {
                                    //预存非实名制的库存  增加销售数量
                                    int rts = dbHelperBusiness.ExecuteNonQuery(@"update t_daysale set salecount=salecount+" + tMobileBillDetails[i].Salenum + @" where saledate =convert(varchar(10),getdate(),21)  and DeletionStateCode=0 and  kindno=" + tMobileBillDetails[i].Kind_no + @"");
                                    // Same update-then-insert pattern for 计时 and 次卡 kinds: today's
                                    // t_daysale row for the kind is incremented, or created with
                                    // Salenum as its first count. The style-21 convert keeps only
                                    // the yyyy-mm-dd part of the current date.
                                    if(rts==0)
                                    {
                                        rts = dbHelperBusiness.ExecuteNonQuery(@"insert into t_daysale(kindno,saledate,salecount,DeletionStateCode)values(" + tMobileBillDetails[i].Kind_no + @",convert(varchar(10),getdate(),21)," + tMobileBillDetails[i].Salenum + @",0)");
                                    }
                                }

                            }
                        }
                        // Locker rights are inserted as passed in; unlike most child lists they
                        // are not stamped with the order id here.
                        if (LockerAutoRightEntityLst != null && LockerAutoRightEntityLst.Count > 0)
                        {
                            LockerAutoRightManager lockerCol = new LockerAutoRightManager(dbHelperBusiness, userInfo);
                            foreach (LockerAutoRightEntity lar in LockerAutoRightEntityLst)
                            {
                                lockerCol.Add(lar);
                            }
                        }


                        tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(dbHelperBusiness, userInfo);


                        //保存tCardNoAndPeople
                        tCardNoAndPeopleManager tCardNoAndPeopleManager = new tCardNoAndPeopleManager(dbHelperBusiness, userInfo);
                        // People attached to the order are saved as active, non-deleted rows
                        // carrying the order id.
                        for (int i = 0; i < tCardNoAndPeopleEntityEntityLst.Count; i++)
                        {
                            tCardNoAndPeopleEntityEntityLst[i].Orderno = insertId;
                            tCardNoAndPeopleEntityEntityLst[i].DeletionStateCode = 0;
                            tCardNoAndPeopleEntityEntityLst[i].Enabled = 1;
                            tCardNoAndPeopleManager.Add(tCardNoAndPeopleEntityEntityLst[i]);
                        }

                        //保存ticketmoneyList
                        for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                        {
                            //保存ticketmoneyList

                            ticketmoneyListManager.CurrentTableName = ticketmoneyListEntity.TableName;
                            // A money list row that already names an order keeps it; only rows
                            // with a null or zero Orderno get the new id. OperateID is always set
                            // to the new order.
                            if (ticketmoneyListEntityLst[i].Orderno == null || ticketmoneyListEntityLst[i].Orderno == 0)
                                ticketmoneyListEntityLst[i].Orderno = insertId;
                            ticketmoneyListEntityLst[i].OperateID = insertId;
                            // The same entity is added to two tables in turn, selected by
                            // CurrentTableName. The id returned by the first insert is the one
                            // kept, because the push record below uses it as Pid.
                            string moneyListId = ticketmoneyListManager.Add(ticketmoneyListEntityLst[i]);

                            // The table name is switched back and forth for each row, so the
                            // manager must not be used for other tables inside this loop.
                            ticketmoneyListManager.CurrentTableName = ticketmoneyListCurEntity.TableName;
                            ticketmoneyListManager.Add(ticketmoneyListEntityLst[i]);

                            // Overwrites the entity Id after both inserts so that later code
                            // reading this list sees the first table's key.
                            ticketmoneyListEntityLst[i].Id = Convert.ToInt32(moneyListId);
                        }
                        //保存tCardResCount
                        tCardResCountManager tCardResCountManager = new tCardResCountManager(dbHelperBusiness, userInfo);
                        // Each resource-count row is linked to the order and takes the ID-number
                        // and name lists of the card with the same Cardno, when such a card is in
                        // cardEntityLst.
                        for (int i = 0; i < tCardResCountEntityLst.Count; i++)
                        {
                            tCardResCountEntityLst[i].Orderno = insertId;

                            cardEntity card = cardEntityLst.FirstOrDefault(p => p.Cardno == tCardResCountEntityLst[i].Cardno);
                            if (card != null)
                            {
                                tCardResCountEntityLst[i].Idnolist = card.Idnolist;
                                tCardResCountEntityLst[i].Idnamelist = card.Idnamelist;
                            }

                            tCardResCountManager.Add(tCardResCountEntityLst[i]);
                        }

                        //保存ticketpayway
                        ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(dbHelperBusiness, userInfo);
                        // Payment-way rows take the order date and id; a row with a non-empty,
                        // non-zero Id already exists and is updated, while any other row is
                        // inserted.
                        for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                        {
                            ticketpaywayEntityLst[i].SaleDate = tpaidformainEntity.Dt;
                            ticketpaywayEntityLst[i].Orderno = insertId;
                            if (ticketpaywayEntityLst[i].Id.ToString() != "" && ticketpaywayEntityLst[i].Id.ToString() != "0")
                            {
                                ticketpaywayManager.Update(ticketpaywayEntityLst[i]);
                            }
                            else
                            {
                                ticketpaywayManager.Add(ticketpaywayEntityLst[i]);
                            }
                        }

                        //保存tPayInfo
                        if (tPayInfoEntity != null)
                        {
                            // The payment loaded at the start is now bound to this order, which is
                            // what makes the check at the top reject it on later attempts.
                            tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelperBusiness, userInfo);
                            tPayInfoEntity.Orderno = insertId;
                            tPayInfoManager.Update(tPayInfoEntity);

                            // When the payment was a 消费卡抵扣 deduction, its Transaction_id is the id
                            // of an existing money list row. That row is tied to this order in
                            // both money list tables.
                            if (tPayInfoEntity.Name == "消费卡抵扣")
                            {
                                dbHelperBusiness.ExecuteNonQuery("update ticketmoneyList set OperateID=" + insertId + " where id =@Transaction_id", new IDbDataParameter[] { dbHelperBusiness.MakeParameter("Transaction_id", tPayInfoEntity.Transaction_id) });
                                dbHelperBusiness.ExecuteNonQuery("update ticketmoneyList_Cur set OperateID=" + insertId + " where id =@Transaction_id", new IDbDataParameter[] { dbHelperBusiness.MakeParameter("Transaction_id", tPayInfoEntity.Transaction_id) });
                            }
                        }
                        //更新消费卡余额
                        tVIPMemberCardManager tVIPMemberCardManager;
                        // A null list skips stored-value card handling entirely; an empty list
                        // does nothing.
                        if (tVIPMemberCardEntityLst != null)
                        {
                            tVIPMemberCardManager = new tVIPMemberCardManager(dbHelperBusiness, userInfo);
                            for (int i = 0; i < tVIPMemberCardEntityLst.Count; i++)
                            {
                                // A card with a null or zero Id is new: it is inserted with this
                                // order as its first and last order. The returned key is then
                                // written to the matching card's APPID.
                                if (tVIPMemberCardEntityLst[i].Id == null || tVIPMemberCardEntityLst[i].Id == 0)
                                {
                                    tVIPMemberCardEntityLst[i].Orderno = insertId;
                                    tVIPMemberCardEntityLst[i].LastOrderno = insertId;
                                    string appid = tVIPMemberCardManager.Add(tVIPMemberCardEntityLst[i]);
                                    // This runs before the card rows are saved further down, so
                                    // the APPID set here is stored with the card.
                                    var cardEntity = cardEntityLst.FirstOrDefault(p => p.Cardno == tVIPMemberCardEntityLst[i].Cardno);
                                    if (cardEntity != null)
                                        cardEntity.APPID = appid;
                                }
                                else
                                {
                                    // Existing cards are updated with optimistic concurrency: the
                                    // row changes only if its Vn still equals the value the caller
                                    // read, and Vn is incremented. For example, a caller holding
                                    // Vn 4 succeeds once and leaves Vn at 5, so a second writer
                                    // still holding 4 updates nothing.
                                    string sqlVipCard = "update tVIPMemberCard set Balancemoney=" + tVIPMemberCardEntityLst[i].Balancemoney + @",Givemoney=" + tVIPMemberCardEntityLst[i].Givemoney +
                                            ",Paymoney=" + tVIPMemberCardEntityLst[i].Paymoney + ",AllGivemoney=" + tVIPMemberCardEntityLst[i].AllGivemoney + ",AllPaymoney=" + tVIPMemberCardEntityLst[i].AllPaymoney + ""
                                     + ",Uploaded=2,LastOrderno=" + insertId + ",Vn=Vn+1 where id =" + tVIPMemberCardEntityLst[i].Id + "and Vn=" + tVIPMemberCardEntityLst[i].Vn + "";

                                    int rts = dbHelperBusiness.ExecuteNonQuery(sqlVipCard);
                                    // Zero rows means the card changed or vanished since it was
                                    // read. Setting statusCode makes the whole order roll back at
                                    // the end, but the loop still finishes the remaining cards
                                    // first.
                                    if (rts == 0)
                                    {
                                        statusCode = StatusCode.Error.ToString();
                                        statusMessage = "消费卡余额更新失败";
                                    }
                                    // Cards with a member id also get a pending push record (State
                                    // 0) asking for a stored-value update notice for that card.
                                    if (!String.IsNullOrEmpty(tVIPMemberCardEntityLst[i].Menberid))
                                    {
                                        //插入推送表
                                        tcinfopushEntity tcinfopushEntity1 = new tcinfopushEntity();
                                        tcinfopushEntity1.State = 0;
                                        tcinfopushEntity1.Tid = StringUtil.GetNewObjId();
                                        tcinfopushEntity1.Jingquid = userInfo.jingquCode;
                                        tcinfopushEntity1.Ttype = "svupdateoff";
                                        tcinfopushEntity1.Pid = "0";

                                        // Pid is the money list id of the first money row with the
                                        // same Cardno, taken from the ids assigned in the money
                                        // list loop; it stays "0" when none matches.
                                        foreach (var item in ticketmoneyListEntityLst)
                                        {
                                            if (item.Cardno == tVIPMemberCardEntityLst[i].Cardno)
                                            {
                                                tcinfopushEntity1.Pid = item.Id.ToString();
                                                break;
                                            }

                                        }
                                        tcinfopushEntity1.Pdate = DateTime.Now;
                                        tcinfopushEntity1.Vn = 0;
                                        tcinfopushEntity1.Enabled = 0;
                                        tcinfopushEntity1.DeletionStateCode = 0;

                                        SVCardInfoOffRep rep = new SVCardInfoOffRep();
                                        rep.head = new DotNet.Business.OneCard.Header();
                                        rep.head.partnerid = userInfo.jingquCode;
                                        rep.head.TargetName = "svupdateoff";
                                        rep.head.noncestr = DSCommon.GenerateOutTradeNo();
                                        // The header is signed with an MD5 of partner id, nonce
                                        // and the scenic-area key joined by '#'; the serialized
                                        // request is stored in Reqdata for later sending.
                                        rep.head.sign = DSCommon.MD5(rep.head.partnerid + "#" + rep.head.noncestr + "#" + userInfo.jingquKey);

                                        rep.cardno = new List<string>();
                                        rep.cardno.Add(tVIPMemberCardEntityLst[i].Cardno);

                                        tcinfopushEntity1.Reqdata = DotNet.Utilities.StringUtil.JsonSerialize(rep);

                                        tcinfopushManager tcinfopushManager = new tcinfopushManager(dbHelperBusiness, userInfo);
                                        tcinfopushManager.Add(tcinfopushEntity1);
                                    }
                                }
                            }
                        }

                        //保存卡表cardManager
                        cardManager cardManager = new cardManager(dbHelperBusiness, userInfo);
                        //保存卡表cardBiaoXian
                        cardBiaoXianManager cardBiaoXianManager = new cardBiaoXianManager(dbHelperBusiness, userInfo);
                        // Every card row is saved with the order id. Cards whose VIPMode is 分账消费卡
                        // and that have ID numbers also get one per-person row each.
                        foreach (var item in cardEntityLst)
                        {
                            //保存卡表cardManager
                            item.Orderno = insertId;
                            cardManager.Add(item);

                            //保存卡表cardBiaoXian
                            if (item.VIPMode == (int)VIPMode.分账消费卡 && !string.IsNullOrEmpty(item.Idnolist))
                            {
                                ticketkindEntity ticketkindEntity = VIPkind_noList.FirstOrDefault(p => p.Id == item.Kind_no);

                                List<string> idnoss = new List<string>();
                                // Idnolist is a comma-separated list: "A" yields one entry, and
                                // "A,B" yields two, so two rows are written.
                                if (item.Idnolist.IndexOf(',') < 0)
                                    idnoss.Add(item.Idnolist);
                                else
                                    idnoss = item.Idnolist.Split(',').ToList();
                                foreach (string idno in idnoss)
                                {

                                    cardBiaoXianEntity cardBiaoXianEntity = new cardBiaoXianEntity();
                                    // Usedate and, further down, Bodate are read with .Value, so
                                    // these cards must carry both dates.
                                    cardBiaoXianEntity.Bodate = item.Usedate.Value.ToString("yyyy-MM-dd HH:mm:ss");

                                    // The name defaults to the card's whole Idnamelist and is
                                    // replaced by the Name of the first attached person whose
                                    // IDNumber matches this entry.
                                    string Idname = item.Idnamelist;
                                    for (int index = 0; index < tCardNoAndPeopleEntityEntityLst.Count; index++)
                                    {
                                        if (tCardNoAndPeopleEntityEntityLst[index].IDNumber == idno)
                                        {
                                            Idname = tCardNoAndPeopleEntityEntityLst[index].Name;
                                            break;
                                        }
                                    }


                                    cardBiaoXianEntity.Cardno = item.Cardno;
                                    //身份证
                                    cardBiaoXianEntity.DeletionStateCode = 0;
                                    // The first identity starts with fixed placeholder sex, type
                                    // "O" and validity, which are overwritten below when the ID
                                    // number can be parsed.
                                    cardBiaoXianEntity.Enabled = 1;
                                    cardBiaoXianEntity.SortCode = 1;
                                    cardBiaoXianEntity.Idname = Idname;
                                    cardBiaoXianEntity.Idno = idno;
                                    cardBiaoXianEntity.Idsex = "男";
                                    cardBiaoXianEntity.Idtype = "O";
                                    cardBiaoXianEntity.Idvalidate = "9999-12-31";

                                    // A card listed in mainCardnoYes is a companion of a
                                    // guardian-required ticket. For it, the first identity is
                                    // replaced by the guardian found for this ID number in the
                                    // query result.
                                    bool isMainCardno = false;
                                    foreach (var cardNo in mainCardnoYes)
                                    {
                                        if (cardNo == item.Cardno)
                                        {
                                            isMainCardno = true;
                                            break;
                                        }
                                    }
                                    if (isMainCardno)
                                    {
                                        // dt is non-null here because mainCardnoYes is non-empty
                                        // only when the guardian query ran; a holder with no
                                        // guardian row keeps their own identity.
                                        foreach (DataRow dr in dt.Rows)
                                        {
                                            if (dr["被监护人证件"].ToString() == idno)
                                            {
                                                cardBiaoXianEntity.Idname = dr["监护人"].ToString();
                                                cardBiaoXianEntity.Idno = dr["监护人证件"].ToString();
                                                break;
                                            }
                                        }
                                    }

                                    // A valid 18-digit ID card gives type "I" and derived sex,
                                    // birthday, age and end date. Any other number still goes
                                    // through GetBirthdayAgeSex, gets type "O", and a validity
                                    // that many days after today, where the count comes from
                                    // GetRandomSeed(30, 1000).
                                    if (DotNet.Utilities.StringUtil.CheckIDCard18(cardBiaoXianEntity.Idno))
                                    {
                                        BirthdayAgeSex birthdayAgeSex = DotNet.Utilities.StringUtil.GetBirthdayAgeSex(cardBiaoXianEntity.Idno, item.Bodate.Value);
                                        cardBiaoXianEntity.Idsex = birthdayAgeSex.Sex;
                                        cardBiaoXianEntity.Idtype = "I";
                                        cardBiaoXianEntity.Birthday = birthdayAgeSex.Birthday;
                                        cardBiaoXianEntity.Age = birthdayAgeSex.Age;
                                        cardBiaoXianEntity.Idvalidate = DotNet.Utilities.StringUtil.GetSFZEnddate(cardBiaoXianEntity.Idno,cardBiaoXianEntity.Bodate);
                                    }
                                    else
                                    {
                                        BirthdayAgeSex birthdayAgeSex = DotNet.Utilities.StringUtil.GetBirthdayAgeSex(cardBiaoXianEntity.Idno, item.Bodate.Value);
                                        cardBiaoXianEntity.Idsex = birthdayAgeSex.Sex;
                                        cardBiaoXianEntity.Birthday = birthdayAgeSex.Birthday;
                                        cardBiaoXianEntity.Idtype = "O";
                                        cardBiaoXianEntity.Age = birthdayAgeSex.Age;
                                        int dayIndex = DotNet.Utilities.StringUtil.GetRandomSeed(30, 1000);
                                        cardBiaoXianEntity.Idvalidate = DateTime.Now.AddDays(dayIndex).ToString("yyyy-MM-dd");
                                    }
                                    // The second identity always describes the holder, so after a
                                    // guardian swap the row keeps both guardian (first) and holder
                                    // (second).
                                    cardBiaoXianEntity.Idname2 = Idname;
                                    cardBiaoXianEntity.Idno2 = idno;
                                    cardBiaoXianEntity.Idsex2 = "男";
                                    cardBiaoXianEntity.Idtype2 = "O";
                                    cardBiaoXianEntity.Idvalidate2 = "9999-12-31";

                                    // The same parsing as for the first identity, applied to the
                                    // holder's own ID number.
                                    if (DotNet.Utilities.StringUtil.CheckIDCard18(cardBiaoXianEntity.Idno2))
                                    {
                                        BirthdayAgeSex birthdayAgeSex = DotNet.Utilities.StringUtil.GetBirthdayAgeSex(cardBiaoXianEntity.Idno2, item.Bodate.Value);
                                        cardBiaoXianEntity.Idsex2 = birthdayAgeSex.Sex;
                                        cardBiaoXianEntity.Idtype2 = "I";
                                        cardBiaoXianEntity.Birthday2 = birthdayAgeSex.Birthday;
                                        cardBiaoXianEntity.Age2 = birthdayAgeSex.Age;
                                        cardBiaoXianEntity.Idvalidate2 = DotNet.Utilities.StringUtil.GetSFZEnddate(cardBiaoXianEntity.Idno2,cardBiaoXianEntity.Bodate);
                                    }
                                    else
                                    {
                                        BirthdayAgeSex birthdayAgeSex = DotNet.Utilities.StringUtil.GetBirthdayAgeSex(cardBiaoXianEntity.Idno2, item.Bodate.Value);
                                        cardBiaoXianEntity.Idsex2 = birthdayAgeSex.Sex;
                                        cardBiaoXianEntity.Birthday2 = birthdayAgeSex.Birthday;
                                        cardBiaoXianEntity.Idtype2 = "O";
                                        cardBiaoXianEntity.Age2 = birthdayAgeSex.Age;
                                        int dayIndex = DotNet.Utilities.StringUtil.GetRandomSeed(30, 1000);
                                        cardBiaoXianEntity.Idvalidate2 = DateTime.Now.AddDays(dayIndex).ToString("yyyy-MM-dd");
                                    }

                                    cardBiaoXianEntity.Kind_no = item.Kind_no;
                                    // item.Orderno was set to the new order id before
                                    // cardManager.Add, so this row is linked to the same order.
                                    cardBiaoXianEntity.Orderno = item.Orderno;
                                    cardBiaoXianEntity.Paidtype = item.Paidtype;
                                    cardBiaoXianEntity.Prtstate = "已取票";
                                    cardBiaoXianEntity.Prttime = DateTime.Now;
                                    cardBiaoXianEntity.Prtstatemsg = "";
                                    cardBiaoXianEntity.Saletime = item.Makedate;
                                    // The card price is split evenly across the people on the
                                    // card. For example, Price 100 with two ID numbers gives 50
                                    // per row.
                                    cardBiaoXianEntity.Price = item.Price / idnoss.Count;
                                    cardBiaoXianManager.Add(cardBiaoXianEntity);
                                }

                            }

                        }

                        //保存单用户账务表
                        tCardFTInPosItemManager tCardFTInPosItemManager = new tCardFTInPosItemManager(dbHelperBusiness, userInfo);
                        // Account item rows take the order date and id as both Orderno and
                        // OperateID.
                        for (int i = 0; i < tCardFTInPosItemEntityLst.Count; i++)
                        {
                            tCardFTInPosItemEntityLst[i].SaleDate = tpaidformainEntity.Dt;
                            tCardFTInPosItemEntityLst[i].Orderno = insertId;
                            tCardFTInPosItemEntityLst[i].OperateID = insertId;
                            tCardFTInPosItemManager.Add(tCardFTInPosItemEntityLst[i]);
                        }


                        //保存包销售单
                        tcardsaledManager tcardsaledManager = new tcardsaledManager(dbHelperBusiness, userInfo);
                        // Package sale rows take the order date and id.
                        for (int i = 0; i < tcardsaledEntityLst.Count; i++)
                        {
                            tcardsaledEntityLst[i].SaleDate = tpaidformainEntity.Dt;
                            tcardsaledEntityLst[i].Orderno = insertId;
                            tcardsaledManager.Add(tcardsaledEntityLst[i]);
                        }

                        // The mobile bill is marked successful and linked to the order, copying
                        // the order's Out_trade_no.
                        if (tMobileBillMain != null)
                        {
                            tMobileBillMainManager tMobileBillMainManager = new tMobileBillMainManager(dbHelperBusiness, userInfo);
                            tMobileBillMain.Orderno = insertId;
                            tMobileBillMain.Enabled = insertId;
                            tMobileBillMain.Description = "成功";
                            tMobileBillMain.Out_trade_no = tpaidformainEntity.Out_trade_no;
                            tMobileBillMainManager.Update(tMobileBillMain);

                            // JobType 2 bills affect the dining table, and the effect depends on
                            // the merchant's ActModel, read before the transaction.
                            if (tMobileBillMain.JobType == 2)
                            {
                                // In ActModel 0 a free table (State 0) is marked occupied (State
                                // 1); a table that is already occupied or has a null State is left
                                // alone.
                                if (MerchantInfo.ActModel == 0)
                                {
                                    //餐饮扫餐桌码模式
                                    if (cyt != null && cyt.State!=null && cyt.State==0)
                                    {
                                        //餐桌修改使用
                                        CanYinTableManager cytm = new CanYinTableManager(dbHelperBusiness, userInfo);
                                        cyt.State = 1;
                                        cytm.Update(cyt);


                                    }
                                }
                                else if(MerchantInfo.ActModel==1)
                                {
                                    //扫码点餐模式  餐桌不仅不需要锁定还需要释放餐桌

                                    if (cyt !=null)
                                    {
                                        // In ActModel 1 the table is set free again, whatever its
                                        // current state.
                                        CanYinTableManager cytm = new CanYinTableManager(dbHelperBusiness, userInfo);
                                        cyt.State = 0;
                                        cytm.Update(cyt);


                                    }
                                    //下单端点餐模式 取消该订单
                                    if (!String.IsNullOrEmpty(tMobileBillMain.OtherData ))
                                    {
                                        // A non-empty OtherData is a BatchBZ value, and every
                                        // mobile bill with that batch is soft-deleted by setting
                                        // DeletionStateCode to 1.
                                        dbHelperBusiness.ExecuteNonQuery(@"update tMobileBillMain set DeletionStateCode=1 where BatchBZ=@BatchBZ", new IDbDataParameter[] { dbHelperBusiness.MakeParameter("BatchBZ", tMobileBillMain.OtherData) });

                                    }
                                }


                            }
                        }

                        //锁票
                        if (tActivitySessionSeatLst != null && tActivitySessionSeatLst.Count > 0)
                        {
                            // Seats without an Id are new sales: they take Code as their Id and
                            // are inserted into the all-seats table and the current table. Seats
                            // with an Id are updated in both tables.
                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(dbHelperBusiness, userInfo);
                            foreach (tActivitySessionSeatEntity item in tActivitySessionSeatLst)
                            {
                                item.Orderno = insertId.ToString();
                                if (item.Id == null)
                                {
                                    //直接销售的取消预约锁更新所有字段  
                                    item.Id = item.Code;
                                    // The table name is switched before each call so one manager
                                    // writes both tables; the order is all-seats first, then
                                    // current.
                                    tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatAllEntity.TableName;
                                    tActivitySessionSeatManager.Add(item);
                                    tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                    tActivitySessionSeatManager.Add(item);
                                } 
                                else {
                                    tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatAllEntity.TableName;
                                    tActivitySessionSeatManager.Update(item);
                                    tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                    tActivitySessionSeatManager.Update(item);
                                }
                            }
                            // The session lock row is found by the first seat's StockCode and
                            // bound to this order. A null StockCode is sent as an empty string, so
                            // no lock row with a real code is touched.
                            dbHelperBusiness.ExecuteNonQuery("update tActivitySessionLock set Enabled=1,orderno="+ insertId + @" where orderID =@StockCode", new IDbDataParameter[] { dbHelperBusiness.MakeParameter("StockCode", (object)tActivitySessionSeatLst[0].StockCode ?? string.Empty) });
                        }

                        // The only step that sets statusCode before this point is a failed
                        // stored-value update, so an empty code means every step succeeded.
                        if (string.IsNullOrEmpty(statusCode))
                        {
                            // After commit the code becomes OK; strReturn holds the new order id.
                            dbHelperBusiness.CommitTransaction();
                            statusCode = StatusCode.OK.ToString();
                        }
                        else
                        {
                            // On rollback strReturn still holds the id returned by AddEntity, so
                            // callers go by statusCode, not by the returned string.
                            dbHelperBusiness.RollbackTransaction();
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception rolls back any open transaction before being rethrown to
                        // the caller.
                        if (dbHelperBusiness.InTransaction) dbHelperBusiness.RollbackTransaction();

                        throw ex;
                    }
                    finally
                    {
                        // Any path that leaves the transaction open reaches this check; it rolls
                        // back and sets the failure message.
                        if (dbHelperBusiness.InTransaction)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            statusMessage = "事务执行失败,请重新操作";
                        }

                        // The business connection is closed on every path, including the early
                        // return for a used payment.
                        dbHelperBusiness.Close();
                    }
                }
                }
                catch (Exception ex)
                {
                    // Exceptions from the business block pass through here unchanged to the
                    // caller.
                    throw ex;
                }
                finally
                {
                    // The user-center connection opened at the start is closed on every path.
                    dbHelper.Close();
                }
            }
            // Empty on the early return, otherwise the order id text from AddEntity.
            return strReturn;
        }
    }
}
