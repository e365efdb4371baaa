/*
 * Turns a paid online booking into an offline sale bill and returns the new order number as a
 * string. It first blocks a second concurrent run for the same booking id by holding that id in
 * the shared LockCardCheck set. It then checks the booking's state, payment and prior order
 * number, and resolves the printer code, merchant, sale type and payment lines. Next it walks
 * every booking detail, building in-memory lists of cards, balance rows, allowance rows, person
 * bindings, seats and session-lock counters. All of these are written inside one transaction on
 * helper, stamped with the id returned for the new paid-form main row, and committed only while
 * statusCode is still empty.
 */
using DotNet.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tbticketsaleService
    /// <例如：Add、Update、Delete、GetList、GetPageList />
    /// </summary>
    public partial class tbticketsaleService : System.MarshalByRefObject, ItbticketsaleService, ItbticketsaleServiceAuto
    {
        /// <summary>
        /// Produces the sale bill for one booking and returns the new order number. If the booking
        /// already has one and Ordertype is not 4, it returns that existing number instead; on a
        /// validation failure it returns an empty string. statusCode and statusMessage carry the
        /// outcome, and an empty statusCode just before commit is the signal that the transaction
        /// may be committed. CardStockEntityLst supplies pre-stocked card numbers when no
        /// ticket-list rows exist. tbticketsaledetailEntityLst may be null or empty, in which case
        /// the details are read from the database.
        /// </summary>
        public string DSOrderBuildSaleBillNew(BaseUserInfo UserInfo, tbticketsaleEntity tbticketsaleEntity, List<CardStockEntity> CardStockEntityLst, List<tbticketsaledetailEntity> tbticketsaledetailEntityLst, out string statusCode, out string statusMessage)
        {
            // Every early return hands back this empty string, so callers see an empty result on
            // any validation failure.
            string result = string.Empty;
            // Both out parameters must be assigned before any return. statusCode is also checked
            // near the end: the transaction commits only if nothing has written into it by then.
            statusCode = string.Empty;
            statusMessage = string.Empty;
            // This helper does the detail reads and all of the transactional writes. It is opened
            // below, closed in the inner finally and disposed in the outer finally, so the
            // connection is released on every path.
            IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType);
            // The outer try/finally exists only to dispose the helper, even when the inner finally
            // or a catch throws.
            try
            {
                // True means this call owns the booking id inside LockCardCheck and must remove it
                // when done. It is set to false only when another call already holds the id, so
                // that the finally block does not remove the other caller's marker.
                bool IsLock = true;

                try
                {
                    //加入生成售票单的列表时，表示正在生成售票单，防止并发
                    lock (LockCardCheck)
                    {
                        // The check and the add happen inside one lock on LockCardCheck, so two
                        // threads cannot both pass. Example: two calls arrive with the same
                        // Tb_ticketsale_id. The first adds the id and proceeds; the second finds
                        // it present and returns the in-progress error.
                        if (LockCardCheck.Contains(tbticketsaleEntity.Tb_ticketsale_id))
                        {
                            statusCode = StatusCode.Error.ToString();
                            statusMessage = "正在生成中";
                            // Clearing IsLock before returning stops the finally block from
                            // releasing the id, which still belongs to the call that is generating
                            // the bill.
                            IsLock = false;
                            return result;
                        }
                        else
                        {
                            // Marks this booking as in progress. The finally block removes the id
                            // on every exit path, including every early return and any exception
                            // that follows.
                            LockCardCheck.Add(tbticketsaleEntity.Tb_ticketsale_id);
                        }
                    }


                    // Reads the SystemInfo table and uses only its first row, so at least one row
                    // must exist. That row supplies CheckTicketEndTime for ticket validity and the
                    // hotel build settings used for room bills.
                    DataTable dt = DBServiceHelper.businessDbHelper.Fill("select *  from SystemInfo ");
                    var systemInfo = new SystemInfoEntity(dt.Rows[0]);
                    // A booking with State 0 is rejected before anything is read or written.
                    if (tbticketsaleEntity.State == 0)
                    {
                        statusCode = StatusCode.Error.ToString();
                        statusMessage = "预订单状态无效，无法生成售票单";
                        return result;
                    }
                    // Only Ifpay2 == 1 is accepted. For Ordertype 4 the code later sets Ifpay2 to
                    // 2, so a repeat run for the same type-4 booking stops here.
                    if (!(tbticketsaleEntity.Ifpay2 == 1))
                    {
                        statusCode = StatusCode.Error.ToString();
                        statusMessage = "预订单未支付，无法生成售票单";
                        return result;
                    }
                    // For every Ordertype except 4, a nonzero Orderno means the bill already
                    // exists; the existing number is returned with an OK status and nothing is
                    // written. Example: Orderno 1234 returns "1234". A null nullable Orderno gives
                    // an empty string from ToString and falls through. Type-4 bookings skip this
                    // check and rely on the Ifpay2 check above instead.
                    if (!((tbticketsaleEntity.Ordertype == 4)))
                        if (!string.IsNullOrEmpty(tbticketsaleEntity.Orderno.ToString()) && tbticketsaleEntity.Orderno != 0)
                        {
                            statusCode = StatusCode.OK.ToString();
                            result = tbticketsaleEntity.Orderno.ToString();
                            return result;
                        }
                    //判断有没有机器，没有机器就申请造票号
                    var ppno = "01";
                    // Finds the printer code registered for this computer's name. That code is
                    // later passed into card-number generation, so each machine produces its own
                    // number range.
                    string sqll = "select  PrintCode  from  TicketBZInEquip(nolock) where  EquipNM='" + MachineInfo.GetComputerName() + "'  and isnull(DeletionStateCode,0)=0";
                    DataTable dtq = DBServiceHelper.businessDbHelper.Fill(UserInfo, sqll);
                    if (!(dtq == null || dtq.Rows.Count <= 0))
                    {
                        // A registered machine reuses its stored PrintCode as is.
                        ppno = dtq.Rows[0]["PrintCode"].ToString();
                    }
                    else
                    {
                        // For an unregistered machine, the PrintCode of the newest row by ID is
                        // parsed as hexadecimal, incremented and formatted as at least two
                        // uppercase hex digits. Example: "0A" becomes 11, which gives "0B"; a null
                        // code reads as 0 and gives "01". If the table has no rows, ppno stays
                        // "1".
                        DataTable dtb = DBServiceHelper.businessDbHelper.Fill(UserInfo, "select top 1 isnull(PrintCode,0)   from   TicketBZInEquip(nolock)  order by ID desc ");
                        ppno = "1";
                        if (!(dtb == null || dtb.Rows.Count <= 0))
                        {
                            ppno = (int.Parse(dtb.Rows[0][0].ToString(), NumberStyles.HexNumber) + 1).ToString("X2");
                        }
                        // Registers this machine with the new code so the next call finds it
                        // through the query above. The registration runs before the transaction
                        // begins, so a later failure does not undo it.
                        TicketBZInEquipEntity tbeqq = new TicketBZInEquipEntity();
                        tbeqq.PrintCode = ppno;
                        tbeqq.EquipNM = MachineInfo.GetComputerName();
                        string newId = string.Empty, errorMsg = string.Empty;
                        DBServiceHelper.TicketBZInEquipService.Add(UserInfo, tbeqq, out newId, out errorMsg);
                        // The service reports success by returning the OKAdd status text in newId.
                        // Anything else aborts with a message naming the machine.
                        if (newId != StatusCode.OKAdd.ToString())
                        {
                            statusMessage = "添加票号打印设备[" + tbeqq.EquipNM + "]失败，请联系系统维护人员";
                            statusCode = StatusCode.Error.ToString();
                            return result;
                        }
                    }
                    // Opens helper on the business connection. Reads through helper and the later
                    // transaction both depend on this call.
                    helper.Open(BusinessDbConnection);
                    // Pdate must be set, since .Value on a null nullable throws
                    // InvalidOperationException. The resulting sale date is stamped on the main
                    // record, pay lines, cards and balance rows.
                    DateTime DaySaleDt = tbticketsaleEntity.Pdate.Value;
                    // This machine's IP is recorded on the pay lines and balance rows as the sale
                    // terminal.
                    string ip = MachineInfo.GetIPAddress();
                    // Ticket kinds collected per detail. Near the end the code looks up each
                    // card's StockType in this list to choose how stock is counted.
                    List<ticketkindEntity> ticketkindEntityLst = new List<ticketkindEntity>();
                    var socialiniEntity = DBServiceHelper.socialiniService.GetEntityBySocialCode(UserInfo, tbticketsaleEntity.Socialno);
                    // The collections below are filled during validation and the per-detail loop
                    // and written only inside the transaction. An early return therefore leaves
                    // none of them in the database.
                    var cardEntityLst = new List<cardEntity>();
                    var tFTInPosItemEntityLst = new List<tCardFTInPosItemEntity>();
                    var tcardsaledEntityLst = new List<tcardsaledEntity>();
                    var ticketmoneyListEntityLst = new List<ticketmoneyListEntity>();
                    SocialMoneyRecordEntity socialMoneyRecordEntity = null;

                    var CanSaleCardNoLst = new List<string>();
                    // Maps each pay line to its mobile-payment record, or to null when the line
                    // has none. When written, every key gets the order number and an Id, and each
                    // non-null value is linked to that Id through Payid.
                    var tPayInfoEntityDic = new Dictionary<ticketpaywayEntity, tPayInfoEntity>();
                    // Person-to-card bindings. They feed the comma-joined Idnolist and Idnamelist
                    // on cards and balance rows, the t_CardNoAndPeople rows, the health-code rows
                    // and the insurance rows.
                    var tCardNoAndPeopleEntityEntityLst = new List<tCardNoAndPeopleEntity>();
                    // Locker right rows for kinds with AutoDownRight set. Their Code is filled
                    // with the order number when they are written.
                    var returnCardForLockerEntityEntityLst = new List<LockerAutoRightEntity>(); ;
                    // Seat rows to insert, when they have no Id, or to update, when they have one,
                    // once the order number is known.
                    var tActivitySessionSeatEntityLst = new List<tActivitySessionSeatEntity>();
                    var tCardResCountEntityLst = new List<tCardResCountEntity>();
                    // The member card named by the booking's Mcid. It stays null when no Mcid is
                    // given or no card is found.
                    tVIPMemberCardEntity tVIPMemberCardEntity = null;
                    // The first unused entry of the member card's Oprecord list. It is chosen at
                    // most once per call because the chooser tests for null.
                    Oprecord opCard = null;
                    List<Oprecord> OprecordList = null;
                    var tbticketsalepayEntityLst = new List<tbticketsalepayEntity>();
                    // Mobile-payment record taken from Tpayway1, or built from tb_ticketsale_pay
                    // rows whose pay way has ScanCodePay set.
                    tPayInfoEntity zhifuyinentity = null;
                    // Seats already stored for this booking in a session that has existing locks.
                    // The assigned-seat path searches here before it queries the database.
                    var tActivitySessionSeatEntityEntityLst = new List<tActivitySessionSeatEntity>();
                    // Disabled locks already stored for this order. A nonzero count makes the lock
                    // phase enable these rows instead of creating new ones.
                    var tActivitySessionLockEntityEntityLst = new List<tActivitySessionLockEntity>();

                    // Quantity and settlement money summed over all details. When the count is
                    // nonzero, they replace the header totals on the main record.
                    int SaleCount = 0;
                    decimal SaleMoney = 0;
                    //处理商户信息  
                    MerchantInfoEntity merchantInfoEntity = null;
                    // Resolves the merchant by Shopid. Wherever merchantInfoEntity stays null, the
                    // code falls back to UserInfo.MerchantID.
                    if (!string.IsNullOrEmpty(tbticketsaleEntity.Shopid))
                    {
                        // QuoteSqlText doubles single quotes, so the Shopid value stays inside its
                        // SQL string literal.
                        var dta = DBServiceHelper.businessDbHelper.Fill("select * from MerchantInfo where code ='" + QuoteSqlText(tbticketsaleEntity.Shopid) + "' and DeletionStateCode=0 and Enabled =1");
                        if (!(dta == null || dta.Rows.Count <= 0))
                        {
                            merchantInfoEntity = new MerchantInfoEntity(dta.Rows[0]);
                        }
                    }

                    // Defaults to -1 when no tSaleType row matches. The query compares the enabled
                    // column with Ordertype; for example, Ordertype 4 picks the code of the first
                    // row whose enabled equals 4.
                    int Paidtype = -1;
                    string sqla = "select code   from  tSaleType(nolock)  where enabled=" + tbticketsaleEntity.Ordertype;
                    DataTable dta6 = DBServiceHelper.businessDbHelper.Fill(sqla);
                    if (dta6.Rows.Count > 0)
                    {
                        Paidtype = ConvertUtil.ToInt32(dta6.Rows[0]["code"].ToString());
                    }
                    // JobType may be changed by the Ptype switch in the card loop, to 2 or 1. The
                    // last value set is written to the main record and to every pay line. billtype
                    // becomes 3 once any detail has Stockatype 1 and is never reset.
                    int JobType = 0;
                    int billtype = 0;

                    //增加收款主记录
                    tpaidformainEntity tpaidformainEntity = new tpaidformainEntity();
                    // A fresh object id serves as the business code of the main record. Its
                    // numeric id, returned when the record is inserted, becomes the order number.
                    tpaidformainEntity.Code = StringUtil.GetNewObjId();
                    tpaidformainEntity.Name = "线上订单";
                    tpaidformainEntity.Userid = UserInfo.Id;
                    tpaidformainEntity.Dt = DaySaleDt;
                    // Totalmoney starts from the booking's Realaccount and Totalmoney2 from
                    // Totalaccount. Both are replaced by the computed SaleMoney when any quantity
                    // was counted.
                    tpaidformainEntity.Totalmoney = tbticketsaleEntity.Realaccount;
                    tpaidformainEntity.Totalmoney2 = tbticketsaleEntity.Totalaccount;
                    tpaidformainEntity.Addtotalmoney = 0;
                    tpaidformainEntity.Givetotalmoney = 0;
                    tpaidformainEntity.SalePCIP = ip;
                    tpaidformainEntity.DeletionStateCode = 0;
                    tpaidformainEntity.Enabled = 1;
                    tpaidformainEntity.TerminalNum = UserInfo.EquipCode;
                    tpaidformainEntity.CreateBy = UserInfo.RealName;
                    tpaidformainEntity.CreateUserId = UserInfo.Id;
                    tpaidformainEntity.MerchantInfoID = merchantInfoEntity == null ? UserInfo.MerchantID : merchantInfoEntity.Id;
                    tpaidformainEntity.Windowsno = "0";
                    // Bookno ties the main record back to the booking id.
                    tpaidformainEntity.Bookno = tbticketsaleEntity.Tb_ticketsale_id;
                    tpaidformainEntity.Paidtype = Paidtype;
                    tpaidformainEntity.Phone = tbticketsaleEntity.Mobileno;
                    tpaidformainEntity.Socialno = tbticketsaleEntity.Socialno;
                    tpaidformainEntity.SocialNM = tbticketsaleEntity.Socialname;
                    tpaidformainEntity.Phone = tbticketsaleEntity.Mobileno;
                    tpaidformainEntity.People = tbticketsaleEntity.Personname;
                    tpaidformainEntity.SaleCount = tbticketsaleEntity.Totalnum;
                    tpaidformainEntity.TicketCount = tbticketsaleEntity.Totalnum;
                    tpaidformainEntity.JobType = JobType;
                    tpaidformainEntity.TableID = 0;
                    tpaidformainEntity.SaleNO = tbticketsaleEntity.Saleno;
                    tpaidformainEntity.BillType = 0;
                    // Only a booking that is already in State 4 carries its GetTicketTime onto the
                    // main record, pay lines and cards.
                    if (tbticketsaleEntity.State == 4)
                    {
                        tpaidformainEntity.GetTicketTime = tbticketsaleEntity.GetTicketTime;
                    }
                    #region  支付方式
                    // Accumulates "Name[amount]" for every pay line and stores the result as
                    // PayDetail. Example: two lines give "A[50]B[30]".
                    string paytring = "";
                    // A nonzero Tpayway1 names an existing mobile-payment record. It is rejected
                    // when it is already linked to an order (Orderno > 0) or when it has been
                    // marked deleted (DeletionStateCode 1).
                    if (tbticketsaleEntity.Tpayway1 != 0 && !string.IsNullOrEmpty(tbticketsaleEntity.Tpayway1.ToString()))
                    {
                        zhifuyinentity = DBServiceHelper.tPayInfoService.GetEntity(UserInfo, tbticketsaleEntity.Tpayway1.ToString());
                        if (zhifuyinentity != null)
                        {
                            if (zhifuyinentity.Orderno > 0)
                            {
                                statusMessage = "移动支付已经被使用,需要重新支付才可售票";
                                return result;
                            }
                            if (zhifuyinentity.DeletionStateCode == 1)
                            {
                                statusMessage = "该移动支付未使用，并已经退款,需要重新支付才可售票";
                                return result;
                            }
                        }
                    }

                    // The first explicit pay way is loaded and its fields are overwritten for this
                    // sale. Because the loaded line already has an Id, it is updated rather than
                    // inserted when written. Any mobile-payment record found above is attached to
                    // it.
                    if (tbticketsaleEntity.TicketPayWayID != "0" && !string.IsNullOrEmpty(tbticketsaleEntity.TicketPayWayID))
                    {
                        var tticketpaywayEntity = DBServiceHelper.ticketpaywayService.GetEntity(UserInfo, tbticketsaleEntity.TicketPayWayID);
                        tticketpaywayEntity.Paidtype = Paidtype;
                        tticketpaywayEntity.BillType = 0;
                        tticketpaywayEntity.Socialno = tbticketsaleEntity.Socialno;
                        tticketpaywayEntity.SocialNM = tbticketsaleEntity.Socialname;
                        tPayInfoEntityDic.Add(tticketpaywayEntity, zhifuyinentity);
                        paytring += tticketpaywayEntity.Name + "[" + tticketpaywayEntity.Rec_money + "]";
                    }

                    // The second explicit pay way is prepared the same way but never gets a
                    // mobile-payment record.
                    if (tbticketsaleEntity.TicketPayWayID2 != "0" && !string.IsNullOrEmpty(tbticketsaleEntity.TicketPayWayID2))
                    {
                        var tticketpaywayEntity = DBServiceHelper.ticketpaywayService.GetEntity(UserInfo, tbticketsaleEntity.TicketPayWayID2);
                        tticketpaywayEntity.Paidtype = Paidtype;
                        tticketpaywayEntity.BillType = 0;
                        tticketpaywayEntity.Socialno = tbticketsaleEntity.Socialno;
                        tticketpaywayEntity.SocialNM = tbticketsaleEntity.Socialname;

                        tPayInfoEntityDic.Add(tticketpaywayEntity, null);
                        paytring += tticketpaywayEntity.Name + "[" + tticketpaywayEntity.Rec_money + "]";
                    }

                    // Pay lines are derived from tb_ticketsale_pay only when the booking named no
                    // explicit pay way.
                    if (tPayInfoEntityDic.Count == 0)
                    {
                        //把支付数据插入收款数据
                        string sqlp = "select * from tb_ticketsale_pay where tb_ticketsale_id='" + QuoteSqlText(tbticketsaleEntity.Tb_ticketsale_id) + "'";
                        DataTable dtp = DBServiceHelper.businessDbHelper.Fill(sqlp);
                        // With no pay rows at all, one default line is built from the header
                        // Payway. Its received amount is Totalaccount and its settlement amount is
                        // Realaccount.
                        if (dtp == null || dtp.Rows.Count == 0)
                        {
                            //如果主表的支付字段大于0，而子表支付表记录数为0，则做默认支付插入动作
                            int payid = 0;
                            string paynm = "";
                            // Maps the online pay code to a local TPayWayid and label. Examples: 1
                            // becomes 4, 99 becomes 7, 200 becomes 1; any unlisted code becomes 0.
                            switch (tbticketsaleEntity.Payway)
                            {
                                case 1: payid = 4; paynm = "支付宝"; break;
                                case 2: payid = 2; paynm = "银联"; break;
                                case 3: payid = 3; paynm = "微信"; break;
                                case 99: payid = 7; paynm = "扣预存"; break;
                                case 200: payid = 1; paynm = "现金"; break;
                                case 999: payid = 999; paynm = "混合支付"; break;
                                case 7: payid = 9; paynm = "创识聚合"; break;
                                default:
                                    payid = 0; paynm = "未知"; break;
                            }
                            var tticketpaywayEntity = new ticketpaywayEntity();
                            // A new line has no Id, so it is inserted rather than updated when the
                            // pay lines are written.
                            tticketpaywayEntity.Code = StringUtil.GetNewObjId();
                            tticketpaywayEntity.Name = paynm;
                            tticketpaywayEntity.Orderno = 0;
                            tticketpaywayEntity.Tb_ticketsale_id = tbticketsaleEntity.Tb_ticketsale_id;
                            tticketpaywayEntity.Rec_money = tbticketsaleEntity.Totalaccount;
                            tticketpaywayEntity.JieSuanMoney = tbticketsaleEntity.Realaccount;
                            tticketpaywayEntity.Socialno = tbticketsaleEntity.Socialno;
                            tticketpaywayEntity.SocialNM = tbticketsaleEntity.Socialname;
                            tticketpaywayEntity.Add_date = DaySaleDt;
                            tticketpaywayEntity.SaleDate = DaySaleDt;
                            tticketpaywayEntity.Bodate = tbticketsaleEntity.Bodate;
                            tticketpaywayEntity.SaleIP = ip;
                            tticketpaywayEntity.SaleUser = UserInfo.Id;
                            tticketpaywayEntity.Userid = UserInfo.Id;
                            tticketpaywayEntity.DeletionStateCode = 0;
                            tticketpaywayEntity.Enabled = 1;
                            tticketpaywayEntity.CreateBy = UserInfo.UserName;
                            tticketpaywayEntity.CreateUserId = UserInfo.Id;
                            tticketpaywayEntity.MerchantInfoID = merchantInfoEntity == null ? UserInfo.MerchantID : merchantInfoEntity.Id;
                            tticketpaywayEntity.Windowsno = "0";
                            tticketpaywayEntity.PayType = 1;
                            tticketpaywayEntity.Paidtype = Paidtype;
                            tticketpaywayEntity.BillType = 0;
                            tticketpaywayEntity.TPayWayid = payid;
                            tticketpaywayEntity.OperateOrder = 1;
                            if (tbticketsaleEntity.State == 4)
                            {
                                tticketpaywayEntity.UseDate = tbticketsaleEntity.GetTicketTime;
                            }
                            // The default line carries no mobile-payment record.
                            tPayInfoEntityDic.Add(tticketpaywayEntity, null);

                            // This branch records the settlement amount in PayDetail, while the
                            // explicit pay-way branches record Rec_money.
                            paytring += paynm + "[" + tticketpaywayEntity.JieSuanMoney + "]";
                        }
                        else
                        {
                            // Builds one pay line per tb_ticketsale_pay row, using the same code
                            // mapping as above.
                            for (int i = 0; i < dtp.Rows.Count; i++)
                            {
                                tbticketsalepayEntity paye = new tbticketsalepayEntity(dtp.Rows[i]);
                                int payid = 0;
                                string paynm = "";
                                switch (paye.Payid)
                                {
                                    case 1: payid = 4; paynm = "支付宝"; break;
                                    case 2: payid = 2; paynm = "银联"; break;
                                    case 3: payid = 3; paynm = "微信"; break;
                                    case 99: payid = 7; paynm = "扣预存"; break;
                                    case 200: payid = 1; paynm = "现金"; break;
                                    case 999: payid = 999; paynm = "混合支付"; break;
                                    case 7: payid = 9; paynm = "创识聚合"; break;
                                    default:
                                        payid = 0; paynm = "未知"; break;
                                }
                                var tticketpaywayEntity = new ticketpaywayEntity();
                                // Reusing the row's Code as the line's Code, and below as the
                                // mobile-payment record's Code and Out_trade_no, keeps those
                                // records traceable to the online pay row.
                                tticketpaywayEntity.Code = paye.Code;
                                tticketpaywayEntity.Name = paynm;
                                tticketpaywayEntity.Orderno = 0;
                                tticketpaywayEntity.Tb_ticketsale_id = tbticketsaleEntity.Tb_ticketsale_id;
                                // Received and settlement amounts are both the row's Paymoney, so
                                // a partial payment row contributes exactly its own amount.
                                tticketpaywayEntity.Rec_money = paye.Paymoney;
                                tticketpaywayEntity.JieSuanMoney = paye.Paymoney;
                                tticketpaywayEntity.Socialno = tbticketsaleEntity.Socialno;
                                tticketpaywayEntity.SocialNM = tbticketsaleEntity.Socialname;
                                tticketpaywayEntity.Add_date = DaySaleDt;
                                tticketpaywayEntity.SaleDate = DaySaleDt;
                                tticketpaywayEntity.Bodate = tbticketsaleEntity.Bodate;
                                tticketpaywayEntity.SaleIP = ip;
                                tticketpaywayEntity.SaleUser = UserInfo.Id;
                                tticketpaywayEntity.Userid = UserInfo.Id;
                                tticketpaywayEntity.DeletionStateCode = 0;
                                tticketpaywayEntity.Enabled = 1;
                                tticketpaywayEntity.CreateBy = UserInfo.UserName;
                                tticketpaywayEntity.CreateUserId = UserInfo.Id;
                                tticketpaywayEntity.MerchantInfoID = merchantInfoEntity == null ? UserInfo.MerchantID : merchantInfoEntity.Id;
                                tticketpaywayEntity.Windowsno = "0";
                                tticketpaywayEntity.PayType = 1;
                                tticketpaywayEntity.Paidtype = Paidtype;
                                tticketpaywayEntity.BillType = 0;
                                tticketpaywayEntity.TPayWayid = payid;
                                tticketpaywayEntity.OperateOrder = 1;
                                if (tbticketsaleEntity.State == 4)
                                {
                                    tticketpaywayEntity.UseDate = tbticketsaleEntity.GetTicketTime;
                                }
                                paytring += paynm + "[" + tticketpaywayEntity.JieSuanMoney + "]";

                                //生成交易miao
                                tPayWayEntity tpayway = DBServiceHelper.tPayWayService.GetEntity(UserInfo, payid.ToString());
                                // Only pay ways with ScanCodePay of at least 1 get a synthetic
                                // mobile-payment record, marked as already paid (PayStatus 3) with
                                // the online trade id.
                                if (tpayway.ScanCodePay >= 1)
                                {
                                    // A new instance is created for each row, so every dictionary
                                    // value is its own object even though the variable is reused.
                                    zhifuyinentity = new tPayInfoEntity();
                                    zhifuyinentity.Name = tpayway.Name;
                                    zhifuyinentity.Auth_code = "线上支付";
                                    zhifuyinentity.Cash_fee = paye.Paymoney;
                                    zhifuyinentity.PayMoney = zhifuyinentity.Cash_fee;
                                    zhifuyinentity.Total_fee = zhifuyinentity.Cash_fee;
                                    zhifuyinentity.Coupon_fee = 0;
                                    zhifuyinentity.CommitDate = paye.Paydate;
                                    zhifuyinentity.CreateBy = UserInfo.UserName;
                                    zhifuyinentity.CreateOn = zhifuyinentity.CommitDate;
                                    zhifuyinentity.CreateUserId = UserInfo.Id;
                                    zhifuyinentity.DeletionStateCode = 0;
                                    zhifuyinentity.Enabled = 1;
                                    zhifuyinentity.MakeDate = zhifuyinentity.CommitDate;
                                    zhifuyinentity.Makeuser = UserInfo.Id;
                                    zhifuyinentity.Ordertype = 4;
                                    zhifuyinentity.Transaction_id = paye.Tradeid;
                                    zhifuyinentity.PayType = tpayway.Id;
                                    zhifuyinentity.Code = paye.Code;
                                    zhifuyinentity.Out_trade_no = paye.Code;
                                    zhifuyinentity.PayStatus = 3;
                                    zhifuyinentity.PayStatusDesc = "支付成功";
                                    // Orderno and Payid start at 0 and are filled in when the pay
                                    // lines are written inside the transaction.
                                    zhifuyinentity.Orderno = 0;
                                    zhifuyinentity.Payid = 0;
                                    zhifuyinentity.PayDate = paye.Paydate;
                                    zhifuyinentity.Terminal = UserInfo.EquipCode;
                                    zhifuyinentity.MerchantInfoID = merchantInfoEntity == null ? UserInfo.MerchantID : merchantInfoEntity.Id;
                                    zhifuyinentity.Description = "线上收款";
                                    zhifuyinentity.Backmoney = 0;
                                    zhifuyinentity.AppAuthToken = paye.AppAuthToken;
                                    zhifuyinentity.MoneyAccount = paye.MoneyAccount;
                                }

                                // The same ScanCodePay test decides whether this line carries the
                                // record built above or null.
                                tPayInfoEntityDic.Add(tticketpaywayEntity, tpayway.ScanCodePay >= 1 ? zhifuyinentity : null);

                            }
                        }
                    }
                    // Stores the accumulated payment description on the main record.
                    tpaidformainEntity.PayDetail = paytring;
                    #endregion
                    #region  扣预存校验
                    // A deposit deduction must be unused (no Orderno yet) and successful (State
                    // 1). It is stamped with the new order number during the transaction, so it
                    // cannot be reused by a later sale.
                    if (!string.IsNullOrEmpty(tbticketsaleEntity.DepositOperateid))
                    {
                        socialMoneyRecordEntity = DBServiceHelper.SocialMoneyRecordService.GetEntity(UserInfo, tbticketsaleEntity.DepositOperateid);
                        if (!string.IsNullOrEmpty(socialMoneyRecordEntity.Orderno))
                        {
                            statusCode = StatusCode.Error.ToString();
                            statusMessage = "扣预存记录已经被使用，无法用于新的售票,请重新付款";
                            return result;
                        }
                        if (!(socialMoneyRecordEntity.State == 1))
                        {
                            statusCode = StatusCode.Error.ToString();
                            statusMessage = "扣预存未支付成功,请重新付款";
                            return result;
                        }
                    }
                    #endregion

                    #region 下面有自动生一二维码，并写入数据库，若需要使用原一二维码，从数据库中node里取出数据给tbticketsaledetailEntityLst赋值

                    // A caller may pass the details directly. Otherwise they are read from the
                    // database for this booking, and an empty result simply means no cards are
                    // generated.
                    if (tbticketsaledetailEntityLst == null)
                        tbticketsaledetailEntityLst = new List<tbticketsaledetailEntity>();
                    if (tbticketsaledetailEntityLst.Count == 0)
                    {
                        string sqlb = "select a.*   from tb_ticketsale_detail(nolock) a  where a.tb_ticketsale_id='" + QuoteSqlText(tbticketsaleEntity.Tb_ticketsale_id) + "' ";
                        DataTable dtb = helper.Fill(sqlb);
                        foreach (DataRow item in dtb.Rows)
                        {
                            var detail = new tbticketsaledetailEntity(item);
                            tbticketsaledetailEntityLst.Add(detail);
                        }
                    }

                    // Every stored ticket-list row across all details. Each is stamped with the
                    // order number once the main record exists.
                    var tbticketsaleListEntityLst = new List<tbticketsaleListEntity>();

                    // Sessions touched by this booking, each added once by Id. The lock phase
                    // visits each of them.
                    var tActivitySessionEntityLst = new List<tActivitySessionEntity>();

                    // Per-session counters, also split by seat type for assigned seating, that
                    // record how many places this order takes. The lock phase turns them into
                    // session counter updates and lock rows.
                    var seatlocksaleLst = new List<seatlocksale>();

                    List<string> fupiao = new List<string>();
                    //根据订单明细生成电子票
                    //并判断是否需要写入卡数据
                    for (int i = 0; i < tbticketsaledetailEntityLst.Count; i++)
                    {
                        // Each detail yields a ticket kind, validity dates, card numbers and a
                        // group of card-related rows. One bad detail aborts the whole call before
                        // anything is written.
                        var tbticketsaledetailEntity = tbticketsaledetailEntityLst[i];
                        // Once any detail has Stockatype 1, billtype becomes 3 for the rest of the
                        // call. This later affects OfflineUse and which session counter is raised.
                        if (tbticketsaledetailEntity.Stockatype == 1)//配票
                        {
                            billtype = 3;
                        }
                        //获取票类信息
                        ticketkindEntity tticketkindEntity = null;
                        // Looks up the local ticket kind by the detail's Cscode. The special codes
                        // -100 and -101 create a missing kind on the fly; any other missing code
                        // aborts.
                        DataTable dtk = helper.Fill("select * from ticket_kind where Code ='" + QuoteSqlText(tbticketsaledetailEntity.Cscode) + "' and isnull(DeletionStateCode,0)=0 ");
                        if (dtk == null || dtk.Rows.Count == 0)
                        {
                            // Creates the -100 kind with fixed defaults through the service,
                            // before the transaction begins. A failure aborts the call with a
                            // message naming the kind.
                            if (tbticketsaledetailEntity.Cscode == "-100")
                            {
                                tticketkindEntity = new ticketkindEntity();
                                tticketkindEntity.Code = -100;
                                tticketkindEntity.Name = "收款码";
                                tticketkindEntity.Charstart = "SKM";
                                tticketkindEntity.Area_no = "";
                                tticketkindEntity.BackTicketMoneyWay = 1;
                                tticketkindEntity.BackTicketMoneyValue = 1;
                                tticketkindEntity.BindFace = 0;
                                tticketkindEntity.BindHandMsg = 0;
                                tticketkindEntity.BindICCard = 0;
                                tticketkindEntity.BindIDNumber = 0;
                                tticketkindEntity.BuPiaoPrice = 0;
                                tticketkindEntity.DeletionStateCode = 0;
                                tticketkindEntity.DuiHuanValibleCard = 0;
                                tticketkindEntity.Enabled = 1;
                                tticketkindEntity.GroupValibleCard = 0;
                                tticketkindEntity.IsCheck = 0;
                                tticketkindEntity.Isprint = 0;
                                tticketkindEntity.Yajin = 0;
                                tticketkindEntity.IsSaleOne = 1;
                                tticketkindEntity.IsSaleOneAll = 1;
                                tticketkindEntity.SaleMachineGetCard = 0;
                                tticketkindEntity.SaleMachineSaleCard = 1;
                                tticketkindEntity.SankeValibleCard = 0;
                                tticketkindEntity.TicketPrice = 0;
                                tticketkindEntity.TicketDays = 0;
                                tticketkindEntity.ZjNum = 0;
                                tticketkindEntity.Yajin = 0;
                                tticketkindEntity.ZjMaxNum = 0;
                                tticketkindEntity.ZjInputType = 0;
                                tticketkindEntity.VIPMode = 8;
                                tticketkindEntity.OnlineVipCardCode = "";
                                tticketkindEntity.BuPiaoPrice = 0;
                                tticketkindEntity.Report_ID = "-1";
                                tticketkindEntity.Report_ID = "-1";
                                tticketkindEntity.OnlySFZSale = 0;
                                tticketkindEntity.ValidDateType = 0;
                                tticketkindEntity.PictureID = 0;
                                tticketkindEntity.IsFeatures = 0;
                                tticketkindEntity.SaleTicketType = 0;
                                tticketkindEntity.Tfare = 0;
                                tticketkindEntity.Addtfare = 0;
                                tticketkindEntity.Givetfare = 0;
                                tticketkindEntity.TicketGroup = 0;
                                tticketkindEntity.VoiceText = "";
                                tticketkindEntity.ValidDateBegin = System.DateTime.Now;
                                tticketkindEntity.ValidDateEnd = System.DateTime.Now;
                                tticketkindEntity.CanBackTime = "";
                                tticketkindEntity.Yajin = 0;
                                tticketkindEntity.Stock = 0;
                                tticketkindEntity.StockType = 0;
                                tticketkindEntity.IndexValue = "SKM";

                                string newId = string.Empty, errorMsg = string.Empty;
                                var newkindRet = DBServiceHelper.ticketkindService.Add(UserInfo, tticketkindEntity, out newId, out errorMsg);
                                if (newId != StatusCode.OKAdd.ToString())
                                {
                                    statusMessage = "添加票类[" + tticketkindEntity.Name + "]失败，请联系系统维护人员";
                                    statusCode = StatusCode.Error.ToString();
                                    return result;
                                }
                                else
                                {
                                    // After a successful add, an upload task is queued for the new
                                    // kind, passing the value returned by the service.
                                    CreateUploadTask(UserInfo, "ticket", newkindRet, tticketkindEntity.Name);
                                }
                            }
                            else if (tbticketsaledetailEntity.Cscode == "-101")
                            {
                                tticketkindEntity = new ticketkindEntity();
                                tticketkindEntity.Code = -101;
                                tticketkindEntity.Name = "消费充值卡";
                                tticketkindEntity.Charstart = "SVC";
                                tticketkindEntity.Area_no = "";
                                tticketkindEntity.BackTicketMoneyWay = 1;
                                tticketkindEntity.BackTicketMoneyValue = 1;
                                tticketkindEntity.BindFace = 0;
                                tticketkindEntity.BindHandMsg = 0;
                                tticketkindEntity.BindICCard = 0;
                                tticketkindEntity.BindIDNumber = 0;
                                tticketkindEntity.BuPiaoPrice = 0;
                                tticketkindEntity.DeletionStateCode = 0;
                                tticketkindEntity.DuiHuanValibleCard = 0;
                                tticketkindEntity.Enabled = 1;
                                tticketkindEntity.GroupValibleCard = 0;
                                tticketkindEntity.IsCheck = 0;
                                tticketkindEntity.Isprint = 0;
                                tticketkindEntity.IsSaleOne = 1;
                                tticketkindEntity.IsSaleOneAll = 1;
                                tticketkindEntity.SaleMachineGetCard = 0;
                                tticketkindEntity.SaleMachineSaleCard = 0;
                                tticketkindEntity.SankeValibleCard = 0;
                                tticketkindEntity.TicketPrice = 0;
                                tticketkindEntity.TicketDays = 0;
                                tticketkindEntity.ZjNum = 0;
                                tticketkindEntity.ZjMaxNum = 0;
                                tticketkindEntity.ZjInputType = 0;
                                tticketkindEntity.VIPMode = 9;
                                tticketkindEntity.OnlineVipCardCode = "";
                                tticketkindEntity.BuPiaoPrice = 0;
                                tticketkindEntity.Report_ID = "-1";
                                tticketkindEntity.Report_ID2 = "-1";
                                tticketkindEntity.OnlySFZSale = 0;
                                tticketkindEntity.ValidDateType = 0;
                                tticketkindEntity.PictureID = 0;
                                tticketkindEntity.IsFeatures = 0;
                                tticketkindEntity.SaleTicketType = 0;
                                tticketkindEntity.Tfare = 0;
                                tticketkindEntity.Addtfare = 0;
                                tticketkindEntity.Givetfare = 0;
                                tticketkindEntity.TicketGroup = 0;
                                tticketkindEntity.VoiceText = "";
                                tticketkindEntity.Yajin = 0;
                                tticketkindEntity.Stock = 0;
                                tticketkindEntity.StockType = 0;
                                tticketkindEntity.IndexValue = "CZK";
                                tticketkindEntity.ValidDateBegin = System.DateTime.Now;
                                tticketkindEntity.ValidDateEnd = System.DateTime.Now;
                                tticketkindEntity.CanBackTime = "";
                                string newId = string.Empty, errorMsg = string.Empty;
                                var newkindRet = DBServiceHelper.ticketkindService.Add(UserInfo, tticketkindEntity, out newId, out errorMsg);
                                if (newId != StatusCode.OKAdd.ToString())
                                {
                                    statusMessage = "添加票类[" + tticketkindEntity.Name + "]失败，请联系系统维护人员";
                                    statusCode = StatusCode.Error.ToString();
                                    return result;
                                }
                                else
                                {
                                    CreateUploadTask(UserInfo, "ticket", newkindRet, tticketkindEntity.Name);
                                }
                            }
                            else
                            {
                                // Any other unknown code means the online goods have no matching
                                // local kind. The call aborts and names the goods.
                                statusMessage = "商品[" + tbticketsaledetailEntity.GoodsName + "]未配置线下票类";
                                statusCode = StatusCode.Error.ToString();
                                return result;
                            }
                        }
                        else
                        {
                            tticketkindEntity = new ticketkindEntity(dtk.Rows[0]);
                        }
                        // Records the kind so the stock phase can find its StockType for each
                        // card.
                        ticketkindEntityLst.Add(tticketkindEntity);

                        // Type-4 bookings count CurrentNum and all others count Salenum; a null
                        // Jiesuanprice counts as 0. Example: Salenum 3 at price 50 adds 3 to
                        // SaleCount and 150 to SaleMoney.
                        SaleCount += (int)(tbticketsaleEntity.Ordertype == 4 ? tbticketsaledetailEntity.CurrentNum : tbticketsaledetailEntity.Salenum);
                        SaleMoney += (int)(tbticketsaleEntity.Ordertype == 4 ? tbticketsaledetailEntity.CurrentNum : tbticketsaledetailEntity.Salenum) * (tbticketsaledetailEntity.Jiesuanprice == null ? 0 : (decimal)tbticketsaledetailEntity.Jiesuanprice);

                        // tkball is the number of cards to produce for this detail and the bound
                        // of the card loop below.
                        int tkball = (int)(tbticketsaleEntity.Ordertype == 4 ? tbticketsaledetailEntity.CurrentNum : tbticketsaledetailEntity.Salenum);
                        //已取票状态
                        if (tbticketsaleEntity.State == 4)
                        {
                            // For a booking that is already collected (State 4), a zero quantity
                            // falls back to GetNum, the count already handed out.
                            if (!(tkball != 0))
                            {
                                tkball = (int)tbticketsaledetailEntity.GetNum;
                            }
                        }
                        // onlygive multiplies money, use counts and prices per card. With
                        // Operateid "1", the whole quantity collapses into one card carrying that
                        // many uses. Example: quantity 4 gives tkball 1 and onlygive 4, so the
                        // card has Saletimes 4 and money of 4 times the price.
                        int onlygive = 1;//只赠送不输出内容的
                        if (tbticketsaledetailEntity.Operateid == "1")
                        {
                            onlygive = tkball;
                            tkball = 1;
                        }
                        //等于也可以 ,准备sum_qty张电子票
                        DateTime bodate = tbticketsaledetailEntity.Bdate.Value;
                        // Validity starts at the detail's Bdate, which must be set. The end date
                        // is chosen by the kind's TicketDaysType and ValidDateType.
                        DateTime Enddate = bodate;
                        if ((tticketkindEntity.TicketDaysType == null) || (tticketkindEntity.TicketDaysType == 0))
                        {
                            // ValidDateType 0 means relative validity: the end is the check end
                            // time on the start day plus TicketDays - 1 days. Example: start on
                            // day D, CheckTicketEndTime 18:00 and TicketDays 3 give an end of D+2
                            // at 18:00.
                            if (tticketkindEntity.ValidDateType == 0)
                            {
                                DateTime bodate2 = ConvertUtil.ToDateTime(bodate.ToString("yyyy-MM-dd") + " " + systemInfo.CheckTicketEndTime);
                                Enddate = bodate2.AddDays(ConvertUtil.ToDouble(tticketkindEntity.TicketDays == null ? (int?)null : tticketkindEntity.TicketDays - 1));
                            }
                            else
                            {
                                // Any other ValidDateType uses the kind's fixed begin and end
                                // dates, but only when both are set. Otherwise the end stays at
                                // the start date.
                                if (tticketkindEntity.ValidDateBegin != null && tticketkindEntity.ValidDateEnd != null)
                                {
                                    bodate = tticketkindEntity.ValidDateBegin.Value;
                                    Enddate = tticketkindEntity.ValidDateEnd.Value;
                                }
                            }
                            // In these relative and fixed cases, a later Edate on the detail
                            // extends the end but never shortens it.
                            if (tbticketsaledetailEntity.Edate.Value > Enddate)
                            {
                                Enddate = tbticketsaledetailEntity.Edate.Value;
                            }
                        }
                        else
                        {
                            // A nonzero TicketDaysType takes the detail's Edate directly as the
                            // end.
                            Enddate = tbticketsaledetailEntity.Edate.Value;
                        }

                        //票类售卖积分明细
                        var cardtypeAccountDT = helper.Fill("select  a.AccountID,a.AddMoney  from  CardTypeOnAccount(nolock) a where isnull(a.DeletionStateCode,0)=0  and a.kind_no=" + tticketkindEntity.Id);
                        // Loads the kind's per-area allowances. Each area gives, for every card,
                        // one balance row carrying use counts, one card-allowance row and one
                        // revenue-share row. The account rows read just above, each an AccountID
                        // with an AddMoney amount, likewise give one balance row and one
                        // card-allowance row per card.
                        var sightarealist = helper.Fill("select  a.* from  sightarea_detail a where isnull(a.DeletionStateCode,0)=0 and a.kind_no=" + tticketkindEntity.Id);
                        List<sightareadetailEntity> sightareadetailEntityLst = new List<sightareadetailEntity>();
                        foreach (DataRow item in sightarealist.Rows)
                        {
                            sightareadetailEntity sal = new sightareadetailEntity(item);
                            sightareadetailEntityLst.Add(sal);
                        }

                        //查出该订单明细对应票的列表
                        var tbticketsaleListEntityxx = new List<tbticketsaleListEntity>();
                        // Collects the card numbers for this detail. Stored ticket-list rows come
                        // first; otherwise they come from stock cards or are generated.
                        List<string> lstCode1 = new List<string>();
                        // Ticket-list rows are matched to the detail through
                        // tb_ticketsale_List_id, which holds the detail's id.
                        string sqlb = @"select a.* 
                                from tb_ticketsale_List(nolock) a   
                                where a.tb_ticketsale_id='" + QuoteSqlText(tbticketsaleEntity.Tb_ticketsale_id) + "' and tb_ticketsale_List_id='" + QuoteSqlText(tbticketsaledetailEntity.Tb_ticketsale_detail_id) + "'";
                        DataTable dttt33 = helper.Fill(sqlb);
                        if (dttt33 != null && dttt33.Rows.Count > 0)
                        {
                            foreach (DataRow item in dttt33.Rows)
                            {
                                // Each list row's Code becomes a card number, and the row itself
                                // is kept twice: per detail to match cards by index, and overall
                                // to be stamped with the order number.
                                var ticksld = new tbticketsaleListEntity(item);
                                lstCode1.Add(ticksld.Code);
                                tbticketsaleListEntityxx.Add(ticksld);
                                //团体卡，号是根据身份证生成
                                tbticketsaleListEntityLst.Add(ticksld);

                                string sidno = item["idno"].ToString();
                                if (!string.IsNullOrEmpty(sidno))
                                {
                                    //查询一下该是否包含了姓名，如果没有职业，则自动补充一个
                                    string sqlx = "select * from tb_ticketsale_List_ID where tb_ticketsale_List_id ='" + QuoteSqlText(ticksld.Tb_ticketsale_List_id) + "' and code = '" + QuoteSqlText(ticksld.Code) + "'";
                                    // For a ticket that carries an ID number, every ID row stored
                                    // for that ticket is turned into a binding.
                                    DataTable idtable = helper.Fill(sqlx);
                                    foreach (DataRow row in idtable.Rows)
                                    {
                                        var ID = new tbticketsaleListIDEntity(row);
                                        // A guardian number (Idno2) marks the ticket code. The
                                        // insurance step then uses the guardian's identity in
                                        // place of the holder's for that card.
                                        if (!string.IsNullOrEmpty(ID.Idno2))//有监护人
                                        {
                                            if (!fupiao.Contains(ticksld.Code))
                                                fupiao.Add(ticksld.Code);
                                        }

                                        //查一下是否本单位，如果不是本单位的，数据不进行生成
                                        var empdt = helper.Fill("select id,name from BaseStaffNew(nolock) where IDNumber ='" + QuoteSqlText(ID.Idno) + "' and   ISNULL(DeletionStateCode,0)=0");
                                        // A person not found as an active BaseStaffNew record is
                                        // skipped without a binding and without an error.
                                        if (empdt.Rows.Count <= 0)
                                        {
                                            continue;
                                        }
                                        //查一下该身份证是否有效

                                        if (!(!DSCommon.isblacklist(sidno)))
                                        {
                                            // A blacklisted number aborts the whole call. The
                                            // check uses the list row's idno rather than the ID
                                            // row's Idno.
                                            statusMessage = "证件号码[" + sidno + "]限制售票";
                                            statusCode = StatusCode.Error.ToString();
                                            return result;
                                        }

                                        // The binding copies the ticket's real price as both
                                        // expected and received money, and uses the validity
                                        // window computed for this detail.
                                        var tCardNoAndPeopleEntity = new tCardNoAndPeopleEntity();
                                        tCardNoAndPeopleEntity.Cardno = ticksld.Code;
                                        tCardNoAndPeopleEntity.Kind_No = tticketkindEntity.Id;
                                        tCardNoAndPeopleEntity.PeopleID = ConvertUtil.ToInt32(empdt.Rows[0]["id"].ToString());
                                        tCardNoAndPeopleEntity.Name = empdt.Rows[0]["name"].ToString();
                                        tCardNoAndPeopleEntity.DisCount = 1;
                                        tCardNoAndPeopleEntity.TicketSaleDiscountID = 0;
                                        tCardNoAndPeopleEntity.WillMoney = ticksld.Ticketrealprice;
                                        tCardNoAndPeopleEntity.YouHuiMoney = 0;
                                        tCardNoAndPeopleEntity.Rec_Money = ticksld.Ticketrealprice;
                                        tCardNoAndPeopleEntity.BeginDate = bodate;
                                        tCardNoAndPeopleEntity.EndDate = Enddate;
                                        tCardNoAndPeopleEntity.Socialno = tbticketsaleEntity.Socialno;
                                        tCardNoAndPeopleEntity.SocialNM = tbticketsaleEntity.Socialname;
                                        tCardNoAndPeopleEntity.Paidtype = Paidtype;
                                        tCardNoAndPeopleEntity.DeletionStateCode = 0;
                                        tCardNoAndPeopleEntity.Enabled = 1;
                                        //2023-1-4 新增身份证信息
                                        tCardNoAndPeopleEntity.IDNumber = ID.Idno;
                                        // BSFZ is 1 when the number passes the 18-digit ID check,
                                        // and 0 otherwise.
                                        tCardNoAndPeopleEntity.BSFZ = DotNet.Utilities.StringUtil.CheckIDCard18(tCardNoAndPeopleEntity.IDNumber) ? 1 : 0;
                                        tCardNoAndPeopleEntityEntityLst.Add(tCardNoAndPeopleEntity);

                                    }
                                }
                                else if ((ticksld.Iszuhe == 1))
                                {
                                    //查询组合出卡
                                    string sqlc = @"select distinct idno 
                                    from tb_ticketsale_zuheList(nolock) a   
                                    where  a.idno <>'' and  a.tb_ticketsale_id='" + QuoteSqlText(tbticketsaleEntity.Tb_ticketsale_id) + "' and tb_ticketsale_List_zuheid='" + QuoteSqlText(ticksld.Code) + "'";
                                    // A combined ticket (Iszuhe 1) draws its distinct non-empty ID
                                    // numbers from tb_ticketsale_zuheList instead. The same staff
                                    // and blacklist rules apply.
                                    DataTable dttt3 = helper.Fill(sqlc);
                                    if (dttt3 != null && dttt3.Rows.Count > 0)
                                    {
                                        foreach (DataRow row in dttt3.Rows)
                                        {
                                            string sidno2 = row["idno"].ToString();
                                            if (!string.IsNullOrEmpty(sidno2))
                                            {
                                                //查一下是否本单位，如果不是本单位的，数据不进行生成
                                                var empdt = helper.Fill("select id,name from BaseStaffNew(nolock) where IDNumber ='" + QuoteSqlText(sidno2) + "' and   ISNULL(DeletionStateCode,0)=0");
                                                if (empdt.Rows.Count <= 0)
                                                {
                                                    continue;
                                                }
                                                //查一下该身份证是否有效
                                                if (!(!DSCommon.isblacklist(sidno2)))
                                                {
                                                    statusMessage = "证件号码[" + sidno2 + "]限制售票";
                                                    statusCode = StatusCode.Error.ToString();
                                                    return result;
                                                }
                                                var tCardNoAndPeopleEntity2 = new tCardNoAndPeopleEntity();
                                                tCardNoAndPeopleEntity2.Cardno = ticksld.Code;
                                                tCardNoAndPeopleEntity2.Kind_No = tticketkindEntity.Id;
                                                tCardNoAndPeopleEntity2.PeopleID = ConvertUtil.ToInt32(empdt.Rows[0]["id"].ToString());
                                                tCardNoAndPeopleEntity2.Name = empdt.Rows[0]["name"].ToString();
                                                tCardNoAndPeopleEntity2.DisCount = 1;
                                                tCardNoAndPeopleEntity2.TicketSaleDiscountID = 0;
                                                tCardNoAndPeopleEntity2.WillMoney = ticksld.Ticketrealprice;
                                                tCardNoAndPeopleEntity2.YouHuiMoney = 0;
                                                tCardNoAndPeopleEntity2.Rec_Money = ticksld.Ticketrealprice;
                                                tCardNoAndPeopleEntity2.BeginDate = bodate;
                                                tCardNoAndPeopleEntity2.EndDate = Enddate;
                                                tCardNoAndPeopleEntity2.Socialno = tbticketsaleEntity.Socialno;
                                                tCardNoAndPeopleEntity2.SocialNM = tbticketsaleEntity.Socialname;
                                                tCardNoAndPeopleEntity2.Paidtype = Paidtype;
                                                tCardNoAndPeopleEntity2.DeletionStateCode = 0;
                                                tCardNoAndPeopleEntity2.Enabled = 1;
                                                //2023-1-4 新增身份证信息
                                                tCardNoAndPeopleEntity2.IDNumber = sidno2;
                                                tCardNoAndPeopleEntity2.BSFZ = DotNet.Utilities.StringUtil.CheckIDCard18(tCardNoAndPeopleEntity2.IDNumber) ? 1 : 0;
                                                tCardNoAndPeopleEntityEntityLst.Add(tCardNoAndPeopleEntity2);
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Without list rows, stock cards whose Kind_no equals this kind supply
                            // the numbers, in their given order.
                            if (CardStockEntityLst.Count > 0)
                            {
                                foreach (CardStockEntity item in CardStockEntityLst)
                                {
                                    if (item.Kind_no == tticketkindEntity.Id)
                                    {
                                        // Only stock cards of this kind are taken, so a mixed
                                        // stock list is shared out among details by kind.
                                        lstCode1.Add(item.Cardno);
                                    }
                                }
                            }
                            else
                            {
                                //生成指定的卡号
                                lstCode1 = StringUtil.GetCardnoList(tticketkindEntity.Charstart, ppno, tkball);
                            }
                        }
                        //处理会员卡的消眅
                        if (!string.IsNullOrEmpty(tbticketsaleEntity.Mcid))
                        {
                            // With a member card id present, the member card is loaded. Its
                            // bindings and money history then shape the cards and balance rows for
                            // every detail.
                            string sqlb2 = "select  *  from tVIPMemberCard(nolock) where mcid='" + QuoteSqlText(tbticketsaleEntity.Mcid) + "' ";
                            DataTable dthhb2 = DBServiceHelper.businessDbHelper.Fill(sqlb2);
                            if (dthhb2.Rows.Count > 0)
                            {
                                tVIPMemberCardEntity = new tVIPMemberCardEntity(dthhb2.Rows[0]);
                                // On the card's first use (no LastOrderno), the member card's own
                                // date range replaces the computed validity. A zero-money binding
                                // is added for the booking person.
                                if (tVIPMemberCardEntity.LastOrderno == null || tVIPMemberCardEntity.LastOrderno == 0)
                                {
                                    bodate = tVIPMemberCardEntity.Bdate.Value;
                                    Enddate = tVIPMemberCardEntity.Edate.Value;

                                    var tCardNoAndPeopleEntity2 = new tCardNoAndPeopleEntity();
                                    tCardNoAndPeopleEntity2.Cardno = tVIPMemberCardEntity.Cardno;
                                    tCardNoAndPeopleEntity2.Kind_No = tticketkindEntity.Id;
                                    tCardNoAndPeopleEntity2.PeopleID = 0;
                                    tCardNoAndPeopleEntity2.Name = tbticketsaleEntity.Personname;
                                    tCardNoAndPeopleEntity2.DisCount = 1;
                                    tCardNoAndPeopleEntity2.TicketSaleDiscountID = 0;
                                    tCardNoAndPeopleEntity2.WillMoney = 0;
                                    tCardNoAndPeopleEntity2.YouHuiMoney = 0;
                                    tCardNoAndPeopleEntity2.Rec_Money = 0;
                                    tCardNoAndPeopleEntity2.BeginDate = bodate;
                                    tCardNoAndPeopleEntity2.EndDate = Enddate;
                                    tCardNoAndPeopleEntity2.Socialno = tbticketsaleEntity.Socialno;
                                    tCardNoAndPeopleEntity2.SocialNM = tbticketsaleEntity.Socialname;
                                    tCardNoAndPeopleEntity2.Paidtype = Paidtype;
                                    tCardNoAndPeopleEntity2.DeletionStateCode = 0;
                                    tCardNoAndPeopleEntity2.Enabled = 1;
                                    //2023-1-4 新增身份证信息
                                    tCardNoAndPeopleEntity2.IDNumber = tbticketsaleEntity.PersonID;
                                    tCardNoAndPeopleEntity2.BSFZ = DotNet.Utilities.StringUtil.CheckIDCard18(tCardNoAndPeopleEntity2.IDNumber) ? 1 : 0;
                                    tCardNoAndPeopleEntityEntityLst.Add(tCardNoAndPeopleEntity2);
                                }
                                //把之前已经生成的卡查出来,
                                string sqlb22 = "select  *  from t_CardNoAndPeople(nolock) where orderno='" + tVIPMemberCardEntity.LastOrderno + "'";
                                DataTable dthhb22 = DBServiceHelper.businessDbHelper.Fill(sqlb22);
                                for (int ppx = 0; ppx < dthhb22.Rows.Count; ppx++)
                                {
                                    var hhtCardNoAndPeopleEntity = new tCardNoAndPeopleEntity(dthhb22.Rows[ppx]);
                                    bool findeleita = false;
                                    for (int jj = 0; jj < tCardNoAndPeopleEntityEntityLst.Count; jj++)
                                    {
                                        if (tCardNoAndPeopleEntityEntityLst[jj].IDNumber == hhtCardNoAndPeopleEntity.IDNumber)
                                        {
                                            findeleita = true;
                                            break;
                                        }
                                    }
                                    if (!findeleita)
                                    {
                                        var tCardNoAndPeopleEntity2 = new tCardNoAndPeopleEntity();
                                        tCardNoAndPeopleEntity2.Cardno = tVIPMemberCardEntity.Cardno;
                                        tCardNoAndPeopleEntity2.Kind_No = tticketkindEntity.Id;
                                        tCardNoAndPeopleEntity2.PeopleID = hhtCardNoAndPeopleEntity.PeopleID;
                                        tCardNoAndPeopleEntity2.Name = hhtCardNoAndPeopleEntity.Name;
                                        tCardNoAndPeopleEntity2.DisCount = 1;
                                        tCardNoAndPeopleEntity2.TicketSaleDiscountID = 0;
                                        tCardNoAndPeopleEntity2.WillMoney = hhtCardNoAndPeopleEntity.WillMoney;
                                        tCardNoAndPeopleEntity2.YouHuiMoney = 0;
                                        tCardNoAndPeopleEntity2.Rec_Money = hhtCardNoAndPeopleEntity.Rec_Money;
                                        tCardNoAndPeopleEntity2.BeginDate = bodate;
                                        tCardNoAndPeopleEntity2.EndDate = Enddate;
                                        tCardNoAndPeopleEntity2.Socialno = tbticketsaleEntity.Socialno;
                                        tCardNoAndPeopleEntity2.SocialNM = tbticketsaleEntity.Socialname;
                                        tCardNoAndPeopleEntity2.Paidtype = Paidtype;
                                        tCardNoAndPeopleEntity2.DeletionStateCode = 0;
                                        tCardNoAndPeopleEntity2.Enabled = 1;
                                        //2023-1-4 新增身份证信息
                                        tCardNoAndPeopleEntity2.IDNumber = hhtCardNoAndPeopleEntity.IDNumber;
                                        tCardNoAndPeopleEntity2.BSFZ = DotNet.Utilities.StringUtil.CheckIDCard18(tCardNoAndPeopleEntity2.IDNumber) ? 1 : 0;
                                        tCardNoAndPeopleEntityEntityLst.Add(tCardNoAndPeopleEntity2);
                                    }
                                }

                                // For Vctype 3, the first Oprecord entry with Use false is chosen
                                // once for the whole call. If none is found, the call aborts.
                                if ((tVIPMemberCardEntity.Vctype == 3) && (opCard == null))//30表示消费充值卡,充值卡的使用，如果未找到充值记录，则报错
                                {
                                    string upk = tVIPMemberCardEntity.Oprecord;
                                    OprecordList = StringUtil.JsonDeserialize<List<Oprecord>>(upk);
                                    opCard = OprecordList.FirstOrDefault(p => !p.Use);//还未使用的
                                    if (opCard == null)
                                    {
                                        statusMessage = "订单[" + tbticketsaleEntity.Tb_ticketsale_id + "]没有对应的消费卡使用记录";
                                        statusCode = StatusCode.Error.ToString();
                                        return result;
                                    }
                                }

                            }
                        }
                        // Holds the session for this detail, or null when the detail names no
                        // session or the session lookup finds nothing.
                        tActivitySessionEntity nowtActivitySessionEntity = null;
                        //如果是线上定场
                        if (!string.IsNullOrEmpty(tbticketsaledetailEntity.ActivitySessionID))
                        {
                            // The session is looked up by pid and visit date. The first time a
                            // session is seen, the disabled locks already stored for this order
                            // are loaded; later details with the same session reuse them.
                            nowtActivitySessionEntity = null;
                            //查找场次,加入场次动态数组，如果已经存在，则不重复
                            //场次ID bodate productplaceid persontypeid
                            sqlb = @"select  *  from tActivitySession(nolock)   where pid ='" + QuoteSqlText(tbticketsaledetailEntity.ActivitySessionID) + "' and bodate ='" + tbticketsaledetailEntity.Bodate + "' and Enabled=1 and DeletionStateCode=0";
                            // An empty result leaves nowtActivitySessionEntity null, which skips
                            // all seat handling for this detail.
                            DataTable dttt3 = DBServiceHelper.businessDbHelper.Fill(UserInfo, sqlb);
                            if (dttt3 != null && dttt3.Rows.Count > 0)
                            {
                                nowtActivitySessionEntity = new tActivitySessionEntity(dttt3.Rows[0]);
                                var temptActivitySessionEntity = tActivitySessionEntityLst.FirstOrDefault(p => p.Id == nowtActivitySessionEntity.Id);
                                if (temptActivitySessionEntity == null)
                                {
                                    tActivitySessionEntityLst.Add(nowtActivitySessionEntity);
                                    //查询该订单是不是已经 1.生成过定场座位，如果生成过且未释放，也不生成 2.如果活动没有座位，也不用生成
                                    sqlb = "select * from tActivitySessionLock(nolock)  where ActivityID ='" + QuoteSqlText(nowtActivitySessionEntity.Id) + "' and bodate ='" + tbticketsaledetailEntity.Bodate + "' and orderID='" + QuoteSqlText(tbticketsaledetailEntity.Tb_ticketsale_id) + "'  and Enabled=0 and DeletionStateCode=0";
                                    // Only locks with Enabled=0 are collected: places held for
                                    // this order earlier and not yet confirmed.
                                    DataTable dttt4 = DBServiceHelper.businessDbHelper.Fill(UserInfo, sqlb);
                                    foreach (DataRow itemt in dttt4.Rows)
                                    {
                                        var oneLockentity = new tActivitySessionLockEntity(itemt);
                                        tActivitySessionLockEntityEntityLst.Add(oneLockentity);
                                    }
                                }
                            }

                            //查询已经生成的座位列表
                            if (tActivitySessionLockEntityEntityLst.Count > 0)
                            {
                                //如果该票类已经生成了定场座位，则不用生成
                                sqlb = "select * from tActivitySessionSeat(nolock)  where ActivitySessionID ='" + QuoteSqlText(tbticketsaledetailEntity.ActivitySessionID) + "' and bodate ='" + tbticketsaledetailEntity.Bodate + "' and stockCode='" + QuoteSqlText(tbticketsaledetailEntity.Tb_ticketsale_id) + "' and DeletionStateCode =0 and Enabled=1 and DeletionStateCode=0";
                                // When locks exist, the seats already stored under this booking
                                // are loaded so the assigned-seat path can reuse them.
                                DataTable dttt55 = DBServiceHelper.businessDbHelper.Fill(UserInfo, sqlb);
                                foreach (DataRow item in dttt55.Rows)
                                {
                                    tActivitySessionSeatEntityEntityLst.Add(new tActivitySessionSeatEntity(item));
                                }
                            }
                        }

                        //有座位锁的话分配座位
                        //开始生成票和写入卡号到订单明细中
                        for (int j = 0; j < tkball; j++)
                        {
                            // The card loop assumes lstCode1 holds at least tkball numbers.
                            string cardno = lstCode1[j];
                            // Member cards of Vctype 1 or 2 always replace the card number with
                            // the member card number. Vctype 3 does so only for kinds in VIP充值卡
                            // mode with an opening record (optype 0).
                            if (tVIPMemberCardEntity != null)
                            {
                                if (tVIPMemberCardEntity.Vctype == 1 || tVIPMemberCardEntity.Vctype == 2)
                                {
                                    cardno = tVIPMemberCardEntity.Cardno;
                                }
                                else if (tVIPMemberCardEntity.Vctype == 3 && tticketkindEntity.VIPMode == (int)VIPMode.VIP充值卡 && opCard.optype == 0)
                                {
                                    cardno = tVIPMemberCardEntity.Cardno;
                                }
                            }
                            // Kinds with AutoDownRight 1 queue a locker right for each card. Its
                            // Code is filled with the order number when written.
                            if (tticketkindEntity.AutoDownRight == 1)
                            {
                                var lockerAutoRightEntity = new LockerAutoRightEntity();
                                lockerAutoRightEntity.Cardno = cardno;
                                lockerAutoRightEntity.ActTime = DaySaleDt;
                                lockerAutoRightEntity.Status = 0;
                                lockerAutoRightEntity.Enabled = 1;
                                returnCardForLockerEntityEntityLst.Add(lockerAutoRightEntity);
                            }

                            //对应一个电子票
                            tbticketsaleListEntity ticksaleentity = null;
                            // Ticket-list rows and card numbers were added in the same order, so
                            // index j pairs each card with its list row.
                            if (tbticketsaleListEntityxx.Count > 0)
                            {
                                ticksaleentity = tbticketsaleListEntityxx[j];
                            }

                            //插入卡表和预约记录表
                            var onetCardEntity = new tcardsaledEntity();
                            // The sale-card row starts with Orderno 0 and gets the real number
                            // during the transaction.
                            onetCardEntity.Name = "售票";
                            onetCardEntity.Cardno = cardno;
                            onetCardEntity.Logiccardno = cardno;
                            onetCardEntity.Starttime = bodate;
                            onetCardEntity.Endtime = Enddate;
                            onetCardEntity.Kind_no = tticketkindEntity.Id;
                            onetCardEntity.Equip_group = 0;
                            onetCardEntity.Allowtimes = 0;
                            onetCardEntity.Condition = 0;
                            onetCardEntity.Makeuser = UserInfo.Id;
                            onetCardEntity.Price = tbticketsaledetailEntity.Jiesuanprice;
                            onetCardEntity.Orderno = 0;//这个要后更新 
                            onetCardEntity.CheckTicketType = 0;
                            onetCardEntity.AllowTimesType = 0;
                            onetCardEntity.Sightarea_ZuHeID = 0;
                            onetCardEntity.PassType = 0;
                            onetCardEntity.Sale_TC = 0;
                            onetCardEntity.SaleDate = DaySaleDt;
                            tcardsaledEntityLst.Add(onetCardEntity);
                            #region 插入余额明细表和交易卡表
                            //余额记录表 
                            foreach (DataRow item in cardtypeAccountDT.Rows)
                            {
                                // One balance row per account configured for the kind. Rec_money
                                // and LastMoney are AddMoney times onlygive, while Willmoney is
                                // the unmultiplied AddMoney. Example: AddMoney 20 with onlygive 3
                                // gives 60 and 20.
                                var ticktmoneylist = new ticketmoneyListEntity();
                                ticktmoneylist.Cardno = cardno;
                                ticktmoneylist.Logiccardno = cardno;
                                ticktmoneylist.Passdt = DaySaleDt;
                                ticktmoneylist.CheckIP = ip;
                                ticktmoneylist.Ecuno = 220;
                                ticktmoneylist.PosItem = 0;
                                ticktmoneylist.TerminalSerialno = 0;
                                ticktmoneylist.TerminalNum = UserInfo.EquipCode;
                                ticktmoneylist.Rectype = 2;
                                ticktmoneylist.CardSerialno = 1;
                                ticktmoneylist.Kind_no = tticketkindEntity.Id;
                                ticktmoneylist.PosItemType = ConvertUtil.ToInt32(item["AccountID"].ToString());
                                ticktmoneylist.BeforeMoney = 0;
                                ticktmoneylist.Rec_money = ConvertUtil.ToDecimal(item["AddMoney"].ToString()) * onlygive;
                                ticktmoneylist.LastMoney = ConvertUtil.ToDecimal(item["AddMoney"].ToString()) * onlygive;
                                ticktmoneylist.People_id = 0;
                                ticktmoneylist.IsWrite = 0;
                                ticktmoneylist.DeletionStateCode = 0;
                                ticktmoneylist.Posttimes = 0;
                                ticktmoneylist.Enabled = 0;
                                ticktmoneylist.CreateBy = UserInfo.UserName;
                                ticktmoneylist.CreateUserId = UserInfo.Id;
                                ticktmoneylist.MerchantInfoID = merchantInfoEntity == null ? UserInfo.MerchantID : merchantInfoEntity.Id;
                                ticktmoneylist.OperateOrder = 1;
                                ticktmoneylist.Willmoney = ConvertUtil.ToDecimal(item["AddMoney"].ToString());
                                ticktmoneylist.Rebate = 1;
                                ticktmoneylist.Status = 0;
                                ticktmoneylist.BackMoney = 0;
                                ticktmoneylist.BackTimes = 0;
                                ticktmoneylist.ISend = 0;
                                ticktmoneylist.InOut = -1;
                                if (tbticketsaleEntity.Ordertype == 4)//线上退款的
                                {
                                    // Type-4 bookings record PayType 0 and all others PayType 1.
                                    ticktmoneylist.PayType = 0;
                                }
                                else
                                {
                                    ticktmoneylist.PayType = 1;
                                }
                                // Joins the ID numbers and names of every binding for this card
                                // with commas. Example: two bindings give "id1,id2" and
                                // "name1,name2".
                                foreach (var it in tCardNoAndPeopleEntityEntityLst)
                                {
                                    if (it.Cardno == ticktmoneylist.Cardno)
                                    {
                                        if (string.IsNullOrEmpty(ticktmoneylist.Idnolist))
                                        {
                                            ticktmoneylist.Idnolist = it.IDNumber;
                                            ticktmoneylist.Idnamelist = it.Name;
                                        }
                                        else
                                        {
                                            ticktmoneylist.Idnolist += "," + it.IDNumber;
                                            ticktmoneylist.Idnamelist += "," + it.Name;
                                        }
                                    }
                                }

                                ticketmoneyListEntityLst.Add(ticktmoneylist);

                                //交易卡记录表
                                tCardResCountEntity tCardResCountEntity = new tCardResCountEntity();
                                // The matching card-allowance row carries the same money as its
                                // money allowance, with no use counts.
                                tCardResCountEntity.Cardno = cardno;
                                tCardResCountEntity.AllowMoney1 = ticktmoneylist.Rec_money;
                                tCardResCountEntity.AllowMoney2 = ticktmoneylist.Rec_money;
                                tCardResCountEntity.AllowTimes1 = 0;
                                tCardResCountEntity.DayConsumeTimes = 0;
                                tCardResCountEntity.LastConsumeTime = System.DateTime.Now;
                                tCardResCountEntity.AllowTimes2 = 0;
                                tCardResCountEntity.AllowTimesNinOne = 0;
                                tCardResCountEntity.CardPosItemID = 0;
                                tCardResCountEntity.KindNo = tticketkindEntity.Id;
                                tCardResCountEntity.T_AccountID = ticktmoneylist.PosItemType;
                                tCardResCountEntity.Voucher = tbticketsaleEntity.Saleno;
                                tCardResCountEntity.ValidDateTimeBegin = bodate;
                                tCardResCountEntity.ValidDateTimeEnd = Enddate;
                                // Status 3 follows LineRefundLock 1. A paired list row overrides
                                // it: Rstate 2 gives 3 and any other Rstate gives 0.
                                tCardResCountEntity.CardStatus = tbticketsaleEntity.LineRefundLock == 1 ? 3 : 0;
                                if (ticksaleentity != null)
                                {
                                    if (ticksaleentity.Rstate == 2)
                                    {
                                        tCardResCountEntity.CardStatus = 3;//已取票，则回写盘已经入场
                                    }
                                    else
                                    {
                                        tCardResCountEntity.CardStatus = 0;
                                    }
                                }

                                // Rows for session tickets carry the session id.
                                if (nowtActivitySessionEntity != null)//如果是入场票的活动，需要写入
                                {
                                    tCardResCountEntity.TActivitySessionId = nowtActivitySessionEntity.Id;
                                }
                                tCardResCountEntityLst.Add(tCardResCountEntity);
                            }
                            #endregion
                            #region 余额明细表的后续记录扣款信息插入
                            foreach (var item in sightareadetailEntityLst)
                            {
                                // One balance row per area, carrying use counts instead of money.
                                // Example: Allowtimes 2 with onlygive 3 sets both Allowtimes and
                                // Posttimes to 6.
                                var ticktmoneylist = new ticketmoneyListEntity();
                                ticktmoneylist.Cardno = cardno;
                                ticktmoneylist.Logiccardno = cardno;
                                ticktmoneylist.Passdt = DaySaleDt;
                                ticktmoneylist.CheckIP = ip;
                                ticktmoneylist.Ecuno = 220;
                                ticktmoneylist.PosItem = item.PosItem;
                                ticktmoneylist.TerminalSerialno = 0;
                                ticktmoneylist.TerminalNum = UserInfo.EquipCode;
                                ticktmoneylist.Rectype = 2;
                                ticktmoneylist.CardSerialno = 1;
                                ticktmoneylist.Kind_no = tticketkindEntity.Id;
                                ticktmoneylist.PosItemType = 0;
                                ticktmoneylist.BeforeMoney = 0;
                                ticktmoneylist.Rec_money = 0;
                                ticktmoneylist.LastMoney = 0;
                                ticktmoneylist.People_id = 0;
                                ticktmoneylist.IsWrite = 0;
                                ticktmoneylist.DeletionStateCode = 0;
                                ticktmoneylist.Allowtimes = (item.Allowtimes * onlygive);
                                ticktmoneylist.Posttimes = (item.Allowtimes * onlygive);
                                ticktmoneylist.Enabled = 0;
                                ticktmoneylist.CreateBy = UserInfo.UserName;
                                ticktmoneylist.CreateUserId = UserInfo.Id;
                                ticktmoneylist.MerchantInfoID = merchantInfoEntity == null ? UserInfo.MerchantID : merchantInfoEntity.Id;
                                ticktmoneylist.OperateOrder = 1;
                                ticktmoneylist.Willmoney = 0;
                                ticktmoneylist.Rebate = 1;
                                ticktmoneylist.Status = 0;
                                ticktmoneylist.BackMoney = 0;
                                ticktmoneylist.BackTimes = 0;
                                ticktmoneylist.Paymoney = 0;
                                ticktmoneylist.Givemoney = 0;
                                ticktmoneylist.RefundGivemoney = 0;
                                ticktmoneylist.RefundPaymoney = 0;
                                ticktmoneylist.LastPayMoney = 0;
                                ticktmoneylist.LastGiveMoney = 0;
                                ticktmoneylist.MerchantInfoID = merchantInfoEntity == null ? UserInfo.MerchantID : merchantInfoEntity.Id;

                                foreach (var it in tCardNoAndPeopleEntityEntityLst)
                                {
                                    if (it.Cardno == ticktmoneylist.Cardno)
                                    {
                                        if (string.IsNullOrEmpty(ticktmoneylist.Idnolist))
                                        {
                                            ticktmoneylist.Idnolist = it.IDNumber;
                                            ticktmoneylist.Idnamelist = it.Name;
                                        }
                                        else
                                        {
                                            ticktmoneylist.Idnolist += "," + it.IDNumber;
                                            ticktmoneylist.Idnamelist += "," + it.Name;
                                        }
                                    }
                                }

                                ticketmoneyListEntityLst.Add(ticktmoneylist);
                                //交易卡记录表
                                tCardResCountEntity tCardResCountEntity = new tCardResCountEntity();
                                // The card-allowance row takes the area's uses, its NInOne value,
                                // its pos item and its precondition, with no money allowance.
                                tCardResCountEntity.Cardno = cardno;
                                tCardResCountEntity.AllowMoney1 = 0;
                                tCardResCountEntity.AllowMoney2 = 0;
                                tCardResCountEntity.AllowTimes1 = ticktmoneylist.Posttimes;
                                tCardResCountEntity.DayConsumeTimes = 0;
                                tCardResCountEntity.LastConsumeTime = System.DateTime.Now;
                                tCardResCountEntity.AllowTimes2 = ticktmoneylist.Posttimes;
                                tCardResCountEntity.AllowTimesNinOne = item.NInOne;
                                tCardResCountEntity.CardPosItemID = ticktmoneylist.PosItem;
                                tCardResCountEntity.Name = item.Name;
                                tCardResCountEntity.PreCondtion = item.PreCondtion;
                                tCardResCountEntity.KindNo = tticketkindEntity.Id;
                                tCardResCountEntity.T_AccountID = 0;
                                tCardResCountEntity.Voucher = tbticketsaleEntity.Saleno;
                                tCardResCountEntity.ValidDateTimeBegin = bodate;
                                tCardResCountEntity.ValidDateTimeEnd = Enddate;
                                tCardResCountEntity.CardStatus = tbticketsaleEntity.LineRefundLock == 1 ? 3 : 0;
                                if (ticksaleentity != null)
                                {
                                    if (ticksaleentity.Rstate == 2)
                                    {
                                        tCardResCountEntity.CardStatus = 3;//已取票，则回写盘已经入场
                                    }
                                    else
                                    {
                                        tCardResCountEntity.CardStatus = 0;
                                    }
                                }

                                if (nowtActivitySessionEntity != null)//如果是入场票的活动，需要写入
                                {
                                    tCardResCountEntity.TActivitySessionId = nowtActivitySessionEntity.Id;
                                }
                                tCardResCountEntityLst.Add(tCardResCountEntity);
                            }


                            #endregion
                            #region 卡票分配表
                            //卡票分配表
                            foreach (var item in sightareadetailEntityLst)
                            {
                                // Revenue-share rows: FTMoney is the area's Sale_TC rate times the
                                // price times onlygive. Example: rate 0.4, price 100 and onlygive
                                // 1 give 40. A null price makes the nullable result null.
                                var tFTInPosItemEntity = new tCardFTInPosItemEntity();
                                tFTInPosItemEntity.Orderno = 0;
                                tFTInPosItemEntity.Cardno = cardno;
                                tFTInPosItemEntity.KindNo = tticketkindEntity.Id;
                                tFTInPosItemEntity.CardPrice = tbticketsaledetailEntity.Jiesuanprice * onlygive;
                                tFTInPosItemEntity.CardPostItem = item.PosItem;
                                tFTInPosItemEntity.FTMoney = item.Sale_TC * tbticketsaledetailEntity.Jiesuanprice * onlygive;
                                tFTInPosItemEntity.Rate = item.Sale_TC;
                                tFTInPosItemEntity.InType = 0;
                                tFTInPosItemEntity.SaleDate = DaySaleDt;
                                tFTInPosItemEntityLst.Add(tFTInPosItemEntity);
                            }

                            #endregion
                            #region 卡信息
                            //卡信息
                            var tcardEntity = new cardEntity();
                            // The card itself. Fields later changed on this object, such as seat
                            // and session, still appear in cardEntityLst because the list holds
                            // the same reference.
                            tcardEntity.Cardno = cardno;
                            tcardEntity.Labno = cardno;
                            tcardEntity.Logiccardno = "";
                            tcardEntity.MediumType = 1;
                            tcardEntity.Premakedate = DaySaleDt;
                            tcardEntity.LevelStatus = 1;
                            tcardEntity.LevelUser = UserInfo.Id;
                            tcardEntity.MerchantInfoID = merchantInfoEntity == null ? UserInfo.MerchantID : merchantInfoEntity.Id;
                            tcardEntity.Leveldate = DaySaleDt;
                            tcardEntity.Name = "售票";
                            tcardEntity.Makedate = DaySaleDt;
                            tcardEntity.Makeuser = UserInfo.Id;
                            tcardEntity.Starttime = bodate;
                            tcardEntity.Endtime = Enddate;
                            tcardEntity.Orderno = 0;//这个要后更新 
                            tcardEntity.People_id = "";
                            tcardEntity.Yajin = 0;
                            tcardEntity.Cipher = "";
                            tcardEntity.BuildDate = DaySaleDt;
                            // A kind with no BbaoXian value gives 0. Cards with 1 get insurance
                            // rows after they are written.
                            tcardEntity.BBaoXian = tticketkindEntity.BbaoXian == null ? 0 : tticketkindEntity.BbaoXian;
                            tcardEntity.Kind_no = tticketkindEntity.Id;
                            tcardEntity.KindName = tticketkindEntity.Name;
                            tcardEntity.Condition = 0;
                            tcardEntity.Subject = "商品销售";
                            // Status follows the same rule as the allowance rows: 3 under
                            // LineRefundLock, overridden below by the list row's Rstate.
                            tcardEntity.CardStatus = (tbticketsaleEntity.LineRefundLock == 1) ? 3 : 0;
                            if (tbticketsaleEntity.State == 4)
                            {
                                tcardEntity.Usedate = tbticketsaleEntity.GetTicketTime;
                            }

                            if (ticksaleentity != null)//如果是入场票的活动，需要更新
                            {
                                if (ticksaleentity.Rstate == 2)
                                {
                                    tcardEntity.CardStatus = 3;//已取票，则回写盘已经入场
                                }
                                else
                                {
                                    tcardEntity.CardStatus = 0;
                                }
                                // With a list row present, Usedate comes from its Checkdate,
                                // replacing the State 4 pickup time.
                                tcardEntity.Usedate = ticksaleentity.Checkdate;
                                //生成卡数据的时候，就插入指纹的操作人员数据
                                //1-次数卡 2-功能卡(游戏卡) 3-充值卡 4-套餐卡(二次卡) 5-卡司 6-异种联票 7充值抵扣卡 8伙伴卡 9物品银行 10人员类型 11积分卡
                                switch (ticksaleentity.Ptype)
                                {
                                    // Maps the online product type to a local VIPMode; types 2 and
                                    // 4 also set JobType. Examples: Ptype 4 gives VIPMode 2 and
                                    // JobType 1, Ptype 13 gives VIPMode 6, and unlisted types give
                                    // 0.
                                    case 1:
                                        tcardEntity.VIPMode = 0;
                                        break;
                                    case 2:
                                        tcardEntity.VIPMode = 4;
                                        JobType = 2; //1-图片上传 2-指纹采集 3-客户签名
                                        break;
                                    case 3:
                                        tcardEntity.VIPMode = 7;
                                        break;
                                    case 4:
                                        tcardEntity.VIPMode = 2;
                                        JobType = 1;
                                        break;
                                    case 5:
                                        tcardEntity.VIPMode = 1;
                                        break;
                                    case 6:
                                        tcardEntity.VIPMode = 5;
                                        break;
                                    case 7:
                                        tcardEntity.VIPMode = 6;
                                        break;
                                    case 8:
                                    case 13:
                                        tcardEntity.VIPMode = 6;
                                        break;
                                    case 9:
                                        tcardEntity.VIPMode = 9;
                                        break;
                                    case 10:
                                        tcardEntity.VIPMode = 8;
                                        break;
                                    case 11:
                                        tcardEntity.VIPMode = 9;
                                        break;
                                    case 12:
                                        tcardEntity.VIPMode = 9;
                                        break;
                                    default:
                                        tcardEntity.VIPMode = 0;
                                        break;
                                }
                                tcardEntity.SellWithId = ticksaleentity.SellWithId;//写入取票人姓名身份证

                                // The mapped mode must equal the kind's VIPMode. A mismatch aborts
                                // the call, so the online product and the local kind must be
                                // configured alike.
                                if (tcardEntity.VIPMode != tticketkindEntity.VIPMode)
                                {
                                    statusMessage = "订单[" + tbticketsaleEntity.Tb_ticketsale_id + "]绑定的线下产品品类与线上的品类不一致";
                                    statusCode = StatusCode.Error.ToString();
                                    return result;
                                }
                            }

                            tcardEntity.Enabled = 1;
                            tcardEntity.DeletionStateCode = 0;
                            tcardEntity.Allowtimes = 0;
                            // Saletimes holds the number of entries this card stands for. Seats,
                            // the daily sale counter and shop stock all count by this value.
                            tcardEntity.Saletimes = onlygive;
                            tcardEntity.Price = tbticketsaledetailEntity.Jiesuanprice;
                            tcardEntity.Price2 = tbticketsaledetailEntity.Price;
                            tcardEntity.AllowTimesType = 0;
                            tcardEntity.CardSerialno = 0;//第几张卡
                            tcardEntity.Lastmoney = 0;
                            tcardEntity.Lastmoney2 = 0;
                            // Original, received and expected money are the settlement price times
                            // onlygive. Example: price 50 with onlygive 3 gives 150 for each.
                            tcardEntity.Orgprice = tcardEntity.Price * onlygive;
                            tcardEntity.Rec_money = tcardEntity.Price * onlygive;
                            tcardEntity.Will_money = tcardEntity.Price * onlygive;
                            tcardEntity.YouHuiMoney = 0;
                            tcardEntity.Backmoney = 0;
                            tcardEntity.SocialNM = tbticketsaleEntity.Socialname;
                            tcardEntity.Socialno = tbticketsaleEntity.Socialno;
                            tcardEntity.Paidtype = Paidtype;
                            tcardEntity.BillType = 0;
                            tcardEntity.Bookid = tbticketsaleEntity.Tb_ticketsale_id;
                            // The visit date comes from the booking header, date part only, and
                            // must be set. The seat rows and the stock counters reuse it.
                            tcardEntity.Bodate = tbticketsaleEntity.Bodate.Value.Date;
                            foreach (var it in tCardNoAndPeopleEntityEntityLst)
                            {
                                if (it.Cardno == tcardEntity.Cardno)
                                {
                                    if (string.IsNullOrEmpty(tcardEntity.Idnolist))
                                    {
                                        tcardEntity.Idnolist = it.IDNumber;
                                        tcardEntity.Idnamelist = it.Name;
                                    }
                                    else
                                    {
                                        tcardEntity.Idnolist += "," + it.IDNumber;
                                        tcardEntity.Idnamelist += "," + it.Name;
                                    }
                                }
                            }
                            // Added before the session handling below, which still updates this
                            // same object.
                            cardEntityLst.Add(tcardEntity);

                            // Seat handling needs a found session and stored list rows. Generated
                            // or stock card numbers never get seats.
                            if (!string.IsNullOrEmpty(tbticketsaledetailEntity.ActivitySessionID) && nowtActivitySessionEntity != null && tbticketsaleListEntityxx.Count > 0)//如果是人次类 和自主活动，不要求有座位，需要生成座位
                            {
                                tcardEntity.ActivitySessionID = nowtActivitySessionEntity.Id;

                                //更新定场锁
                                tcardEntity.StockCode = tbticketsaleEntity.Tb_ticketsale_id;
                                // The list row is matched by card number rather than by index.
                                var tbticketsaleListEntity = tbticketsaleListEntityxx.FirstOrDefault(p => p.Code == cardno);
                                if (tbticketsaleListEntity != null)
                                {
                                    //自由入场
                                    if (nowtActivitySessionEntity.Activitytype == 0)
                                    {
                                        //锁定
                                        var LockData = tActivitySessionLockEntityEntityLst.FirstOrDefault(p => p.ActivityID == nowtActivitySessionEntity.Id);
                                        // Free entry (Activitytype 0): places are counted per
                                        // session only when no lock exists yet for it. Locks that
                                        // already exist are confirmed later instead of being
                                        // counted again.
                                        if (LockData == null)
                                        {
                                            var seatlock = seatlocksaleLst.FirstOrDefault(p => p.sessionid == nowtActivitySessionEntity.Id);
                                            if (seatlock == null)
                                            {
                                                seatlock = new seatlocksale();
                                                seatlock.sessionid = nowtActivitySessionEntity.Id;
                                                seatlock.Seattype = "";
                                                seatlock.useatsale = 0;
                                                seatlocksaleLst.Add(seatlock);
                                            }
                                            // Example: three free-entry cards in one session raise
                                            // useatsale to 3, which later becomes one lock row
                                            // with LockCount 3.
                                            seatlock.useatsale = seatlock.useatsale + 1;//定场锁
                                        }

                                        //自由入场也生成一个座位数据，以记录该卡使用记录
                                        var seatEntity = new tActivitySessionSeatEntity();
                                        // Free entry still records one seat row per card, with no
                                        // real seat, as the card's usage record. The card points
                                        // to that row through Seatid.
                                        seatEntity.ActivitySessionID = nowtActivitySessionEntity.Id;
                                        seatEntity.ActivitySessionPID = nowtActivitySessionEntity.Pid;
                                        seatEntity.ActivityID = nowtActivitySessionEntity.ActivityID;
                                        seatEntity.ActivityName = nowtActivitySessionEntity.ActivityName;
                                        seatEntity.Bodate = tcardEntity.Bodate;
                                        seatEntity.Activitytype = 0;

                                        seatEntity.IsUseSeat = 0;
                                        seatEntity.StockCode = tbticketsaleListEntity.Tb_ticketsale_id;
                                        seatEntity.BUsed = 1;
                                        seatEntity.BUsedTime = DaySaleDt;
                                        seatEntity.CardNo = tcardEntity.Cardno;
                                        seatEntity.Code = StringUtil.GetNewObjId();
                                        seatEntity.Name = nowtActivitySessionEntity.Name;
                                        // The card's Orderno is still 0 here; the seat's Orderno
                                        // is overwritten with the real number when seats are
                                        // written.
                                        seatEntity.Orderno = tcardEntity.Orderno.ToString();
                                        seatEntity.Paidtype = tcardEntity.Paidtype;
                                        seatEntity.PlaceAreaID = tbticketsaleListEntity.PlaceAreaID;
                                        seatEntity.PlaceID = tbticketsaleListEntity.PlaceID;
                                        seatEntity.RowIndex = tbticketsaleListEntity.RowIndex;
                                        seatEntity.SeatCount = tcardEntity.Saletimes;
                                        seatEntity.Priceareaid = tbticketsaleListEntity.Pricegroup;
                                        seatEntity.Persontypeid = tbticketsaleListEntity.persontypeid;
                                        seatEntity.SText = tbticketsaleListEntity.SText;
                                        seatEntity.ColumnIndex = tbticketsaleListEntity.ColumnIndex;
                                        seatEntity.DeletionStateCode = 0;
                                        seatEntity.IVersion = 0;
                                        seatEntity.Enabled = 1;
                                        seatEntity.SeatType = "";
                                        seatEntity.Kind_no = tcardEntity.Kind_no;
                                        seatEntity.OfflineUse = 0;
                                        if (billtype == 3)
                                        {
                                            // Seats created after billtype has become 3 are marked
                                            // OfflineUse 3.
                                            seatEntity.OfflineUse = 3;
                                        }
                                        tActivitySessionSeatEntityLst.Add(seatEntity);
                                        tcardEntity.Seatid = seatEntity.Code;
                                    }
                                    else if ((nowtActivitySessionEntity.Activitytype == 1) && (nowtActivitySessionEntity.IsTimeToSeat != 1))
                                    {
                                        // Assigned seating without time slots: the stored seat is
                                        // found by seat id, or by card number when the seat text
                                        // reads "无座". Failing that, it is fetched through the seat
                                        // service; failing that, a new seat is built from the list
                                        // row.
                                        tActivitySessionSeatEntity seat = null;
                                        if (tbticketsaleListEntity.SText != "无座")
                                        {
                                            seat = tActivitySessionSeatEntityEntityLst.FirstOrDefault(p => p.ActivitySessionID == nowtActivitySessionEntity.Id && p.Code == tbticketsaleListEntity.SeatId);
                                        }
                                        else
                                        {
                                            seat = tActivitySessionSeatEntityEntityLst.FirstOrDefault(p => p.ActivitySessionID == nowtActivitySessionEntity.Id && p.CardNo == cardno);
                                        }
                                        if (seat == null || seat.Id == null)
                                        {
                                            seat = DBServiceHelper.tActivitySessionSeatService.GetEntity(UserInfo, tbticketsaleListEntity.SeatId);
                                        }
                                        if (seat == null || seat.Id == null)
                                        {
                                            // A new seat keeps the online seat id in OnlineID.
                                            // Because it has no Id, it is inserted rather than
                                            // updated when written.
                                            seat = new tActivitySessionSeatEntity();
                                            seat.DeletionStateCode = 0;
                                            seat.Activitytype = 1;
                                            seat.IVersion = 0;
                                            seat.Enabled = 1;
                                            seat.ActivityID = nowtActivitySessionEntity.ActivityID;
                                            seat.ActivityName = nowtActivitySessionEntity.ActivityName;
                                            seat.IsUseSeat = tbticketsaleListEntity.IsUseSeat;
                                            seat.OnlineID = tbticketsaleListEntity.SeatId;
                                            seat.ActivitySessionID = nowtActivitySessionEntity.Id;
                                            seat.ActivitySessionPID = nowtActivitySessionEntity.Pid;
                                            seat.Bodate = tcardEntity.Bodate;
                                            seat.StockCode = tbticketsaleListEntity.Tb_ticketsale_id;
                                            seat.Name = nowtActivitySessionEntity.Name;
                                            seat.PlaceID = tbticketsaleListEntity.PlaceID;
                                            seat.RowIndex = tbticketsaleListEntity.RowIndex;
                                            seat.PlaceAreaID = tbticketsaleListEntity.PlaceAreaID;
                                            seat.PlaceArea = tbticketsaleListEntity.Area;
                                            seat.Priceareaid = tbticketsaleListEntity.Pricegroup;
                                            seat.Persontypeid = tbticketsaleListEntity.persontypeid;
                                            seat.SText = tbticketsaleListEntity.SText;
                                            seat.ColumnIndex = tbticketsaleListEntity.ColumnIndex;
                                            seat.OfflineUse = 0;
                                        }

                                        // Whether reused or new, the seat is marked used by this
                                        // card and carries the card's kind and use count.
                                        seat.BUsed = 1;
                                        seat.BUsedTime = DaySaleDt;
                                        seat.CardNo = tcardEntity.Cardno;
                                        seat.Bodate = tcardEntity.Bodate;
                                        seat.Orderno = tcardEntity.Orderno.ToString();
                                        seat.Paidtype = tcardEntity.Paidtype;
                                        seat.SeatCount = tcardEntity.Saletimes;
                                        seat.Kind_no = tcardEntity.Kind_no;
                                        tActivitySessionSeatEntityLst.Add(seat);
                                        tcardEntity.Seatid = tbticketsaleListEntity.SeatId;

                                        //锁定 
                                        var LockData = tActivitySessionLockEntityEntityLst.FirstOrDefault(p => p.ActivityID == nowtActivitySessionEntity.Id);
                                        if (LockData == null)
                                        {
                                            // Assigned places are counted per session and price
                                            // area, and only while the session has no stored lock.
                                            var seatlock = seatlocksaleLst.FirstOrDefault(p => p.sessionid == nowtActivitySessionEntity.Id && p.Seattype == seat.Priceareaid);
                                            if (seatlock == null)
                                            {
                                                seatlock = new seatlocksale();
                                                seatlock.sessionid = nowtActivitySessionEntity.Id;
                                                seatlock.Seattype = seat.Priceareaid;
                                                seatlock.seatsale = 0;
                                                seatlocksaleLst.Add(seatlock);
                                            }
                                            seatlock.seatsale = seatlock.seatsale + 1;//数字的记录
                                        }
                                    }
                                    else if ((nowtActivitySessionEntity.Activitytype == 1) && (nowtActivitySessionEntity.IsTimeToSeat == 1))
                                    {
                                        //排钟
                                        string sqlx = "select * from tActivitySessionTicketInUse where DeletionStateCode =0 and tActivitySessionID='" + nowtActivitySessionEntity.Id + "' and Kindno='" + tcardEntity.Kind_no + "'";
                                        // Time-slot sessions need a mapping row for the session
                                        // and this card's kind. Without one the call aborts, and
                                        // the mapping's SeatType is used as the counter key.
                                        DataTable dtref = DBServiceHelper.businessDbHelper.Fill(sqlx);
                                        tActivitySessionTicketInUseEntity ticketInUseEntity = null;
                                        //售票的时候，修改售票数
                                        if (!(dtref != null && dtref.Rows.Count > 0))
                                        {
                                            statusCode = StatusCode.Error.ToString();
                                            statusMessage = "门票[" + tcardEntity.KindName + "]未关联座位类型，无法生成售票单.请在对应排班里座位类型关联票类";

                                            return result;
                                        }
                                        else
                                        {
                                            ticketInUseEntity = new tActivitySessionTicketInUseEntity(dtref.Rows[0]);
                                        }
                                        var LockData = tActivitySessionLockEntityEntityLst.FirstOrDefault(p => p.ActivityID == nowtActivitySessionEntity.Id);
                                        if (LockData == null)
                                        {
                                            var seatlock = seatlocksaleLst.FirstOrDefault(p => p.sessionid == nowtActivitySessionEntity.Id && p.Seattype == ticketInUseEntity.SeatType);
                                            if (seatlock == null)
                                            {
                                                seatlock = new seatlocksale();
                                                seatlock.sessionid = nowtActivitySessionEntity.Id;
                                                seatlock.Seattype = ticketInUseEntity.SeatType;
                                                seatlock.seatsale = 0;
                                                seatlocksaleLst.Add(seatlock);
                                            }
                                            seatlock.seatsale = seatlock.seatsale + 1;//数字的记录
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }


                    #endregion
                    if (SaleCount != 0)
                    {
                        // Header totals are replaced by the per-detail sums. Example: details of 2
                        // at 50 and 1 at 30 give SaleCount 3 and both totals 130.
                        tpaidformainEntity.Totalmoney = SaleMoney;
                        tpaidformainEntity.Totalmoney2 = SaleMoney;
                        tpaidformainEntity.SaleCount = SaleCount;
                    }
                    if (tVIPMemberCardEntity != null)
                    {
                        if (tVIPMemberCardEntity.Vctype == 3)
                        {
                            if (opCard != null)
                            {
                                // An opening record (optype 0) sets the member card's balances
                                // directly from the record. It also adds one top-up balance row of
                                // pay plus gift money.
                                if (opCard.optype == 0)//充值消费，充值
                                {
                                    tVIPMemberCardEntity.Paymoney = opCard.paymoney;
                                    tVIPMemberCardEntity.Givemoney = opCard.givemoney;
                                    tVIPMemberCardEntity.AllPaymoney = opCard.paymoney;
                                    tVIPMemberCardEntity.AllGivemoney = opCard.givemoney;
                                    tVIPMemberCardEntity.Balancemoney = opCard.balancemoney;

                                    //增加交易记录
                                    ticketmoneyListEntity ticketmoneyListEntity = new ticketmoneyListEntity();
                                    ticketmoneyListEntity.Cardno = tVIPMemberCardEntity.Cardno;
                                    ticketmoneyListEntity.Code = opCard.orderid;
                                    ticketmoneyListEntity.Name = opCard.recordid;
                                    ticketmoneyListEntity.Logiccardno = "";
                                    ticketmoneyListEntity.Passdt = Convert.ToDateTime(opCard.pdate);
                                    ticketmoneyListEntity.CheckIP = "线上平台";
                                    ticketmoneyListEntity.Ecuno = 220;
                                    ticketmoneyListEntity.PosItem = 0;
                                    ticketmoneyListEntity.TerminalSerialno = 0;
                                    ticketmoneyListEntity.TerminalNum = "线上平台";
                                    ticketmoneyListEntity.Rectype = 2;
                                    ticketmoneyListEntity.Allowtimes = 0;
                                    ticketmoneyListEntity.MerchantInfoID = merchantInfoEntity == null ? UserInfo.MerchantID : merchantInfoEntity.Id;
                                    ticketmoneyListEntity.CardSerialno = 1;
                                    ticketmoneyListEntity.Kind_no = tVIPMemberCardEntity.Kind_no;
                                    ticketmoneyListEntity.PosItemType = 1;
                                    ticketmoneyListEntity.BeforeMoney = 0;
                                    // Example: paymoney 100 and givemoney 20 give Rec_money and
                                    // LastMoney of 120.
                                    ticketmoneyListEntity.Rec_money = opCard.paymoney + opCard.givemoney;
                                    ticketmoneyListEntity.LastMoney = ticketmoneyListEntity.Rec_money;
                                    ticketmoneyListEntity.People_id = 0;
                                    ticketmoneyListEntity.IsWrite = 0;
                                    ticketmoneyListEntity.DeletionStateCode = 0;
                                    ticketmoneyListEntity.Enabled = 0;
                                    ticketmoneyListEntity.CreateBy = UserInfo.UserName;
                                    ticketmoneyListEntity.CreateOn = DaySaleDt;
                                    ticketmoneyListEntity.CreateUserId = UserInfo.Id;
                                    ticketmoneyListEntity.OperateOrder = 1;
                                    ticketmoneyListEntity.Willmoney = ticketmoneyListEntity.Rec_money;
                                    ticketmoneyListEntity.Rebate = 1;
                                    ticketmoneyListEntity.Posttimes = 0;
                                    ticketmoneyListEntity.Status = 0;
                                    ticketmoneyListEntity.BackMoney = 0;
                                    ticketmoneyListEntity.InOut = -1;
                                    ticketmoneyListEntity.ISend = 0;
                                    ticketmoneyListEntity.UpLoaded = 0;
                                    ticketmoneyListEntity.BackTimes = 0;
                                    ticketmoneyListEntity.Idnamelist = tVIPMemberCardEntity.Idname;
                                    ticketmoneyListEntity.Idnolist = tVIPMemberCardEntity.Idno;
                                    ticketmoneyListEntity.Paymoney = opCard.paymoney;
                                    ticketmoneyListEntity.Givemoney = opCard.givemoney;
                                    ticketmoneyListEntity.AllPaymoney = opCard.paymoney;
                                    ticketmoneyListEntity.AllGivemoney = opCard.givemoney;
                                    ticketmoneyListEntity.RefundGivemoney = 0;
                                    ticketmoneyListEntity.RefundPaymoney = 0;
                                    ticketmoneyListEntity.LastPayMoney = opCard.cardpaymoney;
                                    ticketmoneyListEntity.LastGiveMoney = opCard.cardgivemoney;
                                    if (!string.IsNullOrEmpty(opCard.remark))
                                    {
                                        ticketmoneyListEntity.Description = opCard.remark;
                                    }
                                    else
                                    {
                                        ticketmoneyListEntity.Description = "开卡";
                                    }
                                    ticketmoneyListEntity.PayType = 1;
                                    ticketmoneyListEntityLst.Add(ticketmoneyListEntity);

                                    //查找出卡实体，刷新余额
                                    var tempcard = cardEntityLst.FirstOrDefault(p => p.Cardno == tVIPMemberCardEntity.Cardno);
                                    // The balance is also copied onto a generated card with the
                                    // member card number, which exists only when the card loop
                                    // used that number.
                                    if (tempcard != null)
                                    {
                                        tempcard.Lastmoney = tVIPMemberCardEntity.Paymoney;
                                        tempcard.Lastmoney2 = tVIPMemberCardEntity.Givemoney;
                                        tempcard.APPID = tVIPMemberCardEntity.Id.ToString();
                                    }

                                }
                                else if (opCard.optype == 1)//消费
                                {
                                    //增加交易记录
                                    ticketmoneyListEntity ticketmoneyListEntity = new ticketmoneyListEntity();
                                    // A consumption record (optype 1) adds to the current balance
                                    // rather than replacing it. The new balance row keeps the
                                    // member card's own Orderno, so it is not overwritten when
                                    // written.
                                    ticketmoneyListEntity.Cardno = tVIPMemberCardEntity.Cardno;
                                    ticketmoneyListEntity.Orderno = tVIPMemberCardEntity.Orderno;
                                    ticketmoneyListEntity.Code = opCard.orderid;
                                    ticketmoneyListEntity.Name = opCard.recordid;
                                    ticketmoneyListEntity.Logiccardno = "";
                                    ticketmoneyListEntity.Passdt = Convert.ToDateTime(opCard.pdate);
                                    ticketmoneyListEntity.CheckIP = "线上平台";
                                    ticketmoneyListEntity.Ecuno = 220;
                                    ticketmoneyListEntity.PosItem = 0;
                                    ticketmoneyListEntity.TerminalSerialno = 0;
                                    ticketmoneyListEntity.TerminalNum = "线上平台";
                                    ticketmoneyListEntity.Rectype = 0;
                                    ticketmoneyListEntity.Allowtimes = 0;
                                    ticketmoneyListEntity.MerchantInfoID = merchantInfoEntity == null ? UserInfo.MerchantID : merchantInfoEntity.Id;
                                    ticketmoneyListEntity.CardSerialno = 1;
                                    ticketmoneyListEntity.Kind_no = tVIPMemberCardEntity.Kind_no;
                                    ticketmoneyListEntity.PosItemType = 1;
                                    // BeforeMoney is the card's current balance and LastMoney is
                                    // that balance plus the record's balancemoney.
                                    ticketmoneyListEntity.BeforeMoney = tVIPMemberCardEntity.Balancemoney;
                                    ticketmoneyListEntity.Rec_money = opCard.balancemoney;
                                    ticketmoneyListEntity.LastMoney = ticketmoneyListEntity.BeforeMoney + opCard.balancemoney;
                                    ticketmoneyListEntity.People_id = 0;
                                    ticketmoneyListEntity.IsWrite = 0;
                                    ticketmoneyListEntity.DeletionStateCode = 0;
                                    ticketmoneyListEntity.Enabled = 0;
                                    ticketmoneyListEntity.CreateBy = UserInfo.UserName;
                                    ticketmoneyListEntity.CreateOn = DaySaleDt;
                                    ticketmoneyListEntity.CreateUserId = UserInfo.Id;
                                    ticketmoneyListEntity.OperateOrder = 1;
                                    ticketmoneyListEntity.Willmoney = ticketmoneyListEntity.Rec_money;
                                    ticketmoneyListEntity.Rebate = 1;
                                    ticketmoneyListEntity.Posttimes = 0;
                                    ticketmoneyListEntity.Status = 0;
                                    ticketmoneyListEntity.BackMoney = 0;
                                    ticketmoneyListEntity.InOut = -1;
                                    ticketmoneyListEntity.ISend = 0;
                                    ticketmoneyListEntity.UpLoaded = 0;
                                    ticketmoneyListEntity.BackTimes = 0;
                                    ticketmoneyListEntity.Idnamelist = tVIPMemberCardEntity.Idname;
                                    ticketmoneyListEntity.Idnolist = tVIPMemberCardEntity.Idno;
                                    ticketmoneyListEntity.Paymoney = opCard.paymoney;
                                    ticketmoneyListEntity.Givemoney = opCard.givemoney;
                                    ticketmoneyListEntity.AllPaymoney = tVIPMemberCardEntity.AllPaymoney + opCard.paymoney;
                                    ticketmoneyListEntity.AllGivemoney = tVIPMemberCardEntity.AllGivemoney + opCard.givemoney;
                                    ticketmoneyListEntity.RefundGivemoney = 0;
                                    ticketmoneyListEntity.RefundPaymoney = 0;
                                    ticketmoneyListEntity.LastPayMoney = tVIPMemberCardEntity.Paymoney + opCard.paymoney;
                                    ticketmoneyListEntity.LastGiveMoney = tVIPMemberCardEntity.Givemoney + opCard.givemoney;

                                    if (!string.IsNullOrEmpty(opCard.remark))
                                    {
                                        ticketmoneyListEntity.Description = opCard.remark;
                                    }
                                    else
                                    {
                                        ticketmoneyListEntity.Description = "充值";
                                    }
                                    ticketmoneyListEntity.PayType = 1;
                                    ticketmoneyListEntityLst.Add(ticketmoneyListEntity);

                                    //更新充值卡余额数据
                                    tpaidformainEntity.PreOrderNo = tVIPMemberCardEntity.Orderno;
                                    // Example: balance 100, paymoney 50 and givemoney 10 give a
                                    // balance of 160, with Paymoney up by 50 and Givemoney up by
                                    // 10.
                                    tVIPMemberCardEntity.Balancemoney = tVIPMemberCardEntity.Balancemoney + opCard.paymoney + opCard.givemoney;
                                    tVIPMemberCardEntity.Givemoney = tVIPMemberCardEntity.Givemoney + opCard.givemoney;
                                    tVIPMemberCardEntity.Paymoney = tVIPMemberCardEntity.Paymoney + opCard.paymoney;
                                    tVIPMemberCardEntity.AllGivemoney = tVIPMemberCardEntity.AllGivemoney + opCard.givemoney;
                                    tVIPMemberCardEntity.AllPaymoney = tVIPMemberCardEntity.AllPaymoney + opCard.paymoney;
                                    tVIPMemberCardEntity.Uploaded = 2;
                                    //查找出卡实体，刷新余额
                                    var tempcard = cardEntityLst.FirstOrDefault(p => p.Cardno == tVIPMemberCardEntity.Cardno);
                                    if (tempcard != null)
                                    {
                                        tempcard.Lastmoney = opCard.paymoney;
                                        tempcard.Lastmoney2 = opCard.givemoney;
                                        tempcard.APPID = tVIPMemberCardEntity.Id.ToString();
                                    }
                                }
                                // The consumed entry is removed and the list is serialised back
                                // into Oprecord. The member card update in the transaction then
                                // saves it, so the entry is not picked again.
                                OprecordList.Remove(opCard);
                                tVIPMemberCardEntity.Oprecord = StringUtil.JsonSerialize(OprecordList);
                            }
                        }
                    }
                    //如果有存在未使用的卡，需要先删除之前的数据
                    if (CanSaleCardNoLst.Count > 0)
                    {
                        DBServiceHelper.tcardsaledService.BatchSetDeleteByCardno(UserInfo, CanSaleCardNoLst);
                    }

                    #region 检测下如果是活动，是否生成预约单

                    // A hotel booking still awaiting payment and linked to this booking through
                    // OperateID is marked paid. It also gets a pay bill and one room-detail row
                    // per unused ticket-list row.
                    string sql10 = "select  a.*  from  tRoomUseInBook(nolock) a where a.State=1 and a.PayState=0 and a.BillType=3 and OperateID='" + QuoteSqlText(tbticketsaleEntity.Tb_ticketsale_id) + "'";
                    DataTable dtr9 = DBServiceHelper.businessDbHelper.Fill(sql10);
                    tRoomUseInBookEntity tRoomUseInBookEntity = null;
                    tRoomUseInPayBillEntity HtRoomUseInPayBillEntity = null;
                    List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst = new List<tRoomUseInDetailEntity>();
                    if (dtr9.Rows.Count > 0)
                    {
                        //取得订单和订单详情，也要生成一个入住单
                        tRoomUseInBookEntity = new tRoomUseInBookEntity(dtr9.Rows[0]);
                        // The Orderno set here is only a placeholder; the real number is set
                        // during the transaction.
                        tRoomUseInBookEntity.PayState = 1;
                        tRoomUseInBookEntity.Orderno = 0;
                        tRoomUseInBookEntity.PayMoney = tRoomUseInBookEntity.BookMoney;
                        tRoomUseInBookEntity.Saleno = tbticketsaleEntity.Saleno;
                        // The pay bill's Orderno stays "0" until the order number is known.
                        HtRoomUseInPayBillEntity = new tRoomUseInPayBillEntity();
                        HtRoomUseInPayBillEntity.Id = StringUtil.GetNewObjId();
                        HtRoomUseInPayBillEntity.TMobileBillMainID = tRoomUseInBookEntity.Id;
                        HtRoomUseInPayBillEntity.Orderno = "0";
                        HtRoomUseInPayBillEntity.BillType = 0;
                        HtRoomUseInPayBillEntity.AllMoney = tRoomUseInBookEntity.BookMoney;
                        HtRoomUseInPayBillEntity.BillDateTime = System.DateTime.Now;


                        string sql11 = "select  a.*  from tb_ticketsale_detail a where a.tb_ticketsale_id ='" + QuoteSqlText(tRoomUseInBookEntity.OperateID) + "'";
                        DataTable dtr11 = DBServiceHelper.businessDbHelper.Fill(sql11);
                        // A hotel booking with no sale details or no ticket-list rows aborts the
                        // call.
                        if (dtr11.Rows.Count == 0)
                        {
                            statusMessage = "酒店预订单ID[" + tRoomUseInBookEntity.Id + "]不存在tb_ticketsale_detail，无法做支付后处理";
                            statusCode = StatusCode.Error.ToString();
                            return result;
                        }
                        //查询副单
                        string sql111 = "select  a.*  from tb_ticketsale_List a where a.tb_ticketsale_id ='" + QuoteSqlText(tRoomUseInBookEntity.OperateID) + "'  ";
                        DataTable dtr111 = DBServiceHelper.businessDbHelper.Fill(sql111);
                        if (dtr111 == null || dtr111.Rows.Count == 0)
                        {
                            statusMessage = "酒店预订单ID[" + tRoomUseInBookEntity.Id + "]不存在tb_ticketsale_List，无法做支付后处理";
                            statusCode = StatusCode.Error.ToString();
                            return result;
                        }

                        // Candidate room types are the ticket kinds with VIPMode 7, excluding code
                        // -104. A list row's Ticketno is matched against their code.
                        string sqlhtk = "select *  from ticket_kind where  VIPMode=7 and ISNULL( DeletionStateCode,0)=0 and  code not in ('-104')   ";
                        DataTable dthtk = DBServiceHelper.businessDbHelper.Fill(sqlhtk);
                        foreach (DataRow row11 in dtr11.Rows)
                        {
                            tbticketsaledetailEntity roomdetail = new tbticketsaledetailEntity(row11);
                            string strday = roomdetail.Bodate.Value.ToString("yyyy-MM-dd");
                            foreach (DataRow row111 in dtr111.Rows)
                            {
                                tbticketsaleListEntity ticksaleentityref = new tbticketsaleListEntity(row111);
                                // Only list rows belonging to this detail and still in Rstate 0
                                // produce room-detail rows, one each.
                                if (ticksaleentityref.Tb_ticketsale_List_id == roomdetail.Tb_ticketsale_detail_id && ticksaleentityref.Rstate == 0)
                                {
                                    //生成酒店的房型记录
                                    //生成酒店的明细表
                                    tRoomUseInDetailEntity tRoomUseInDetailEntity = new tRoomUseInDetailEntity();
                                    tRoomUseInDetailEntity.Code = DotNet.Utilities.StringUtil.GetNewObjId();
                                    tRoomUseInDetailEntity.Id = tRoomUseInDetailEntity.Code;
                                    tRoomUseInDetailEntity.OrderID = tRoomUseInBookEntity.Id;
                                    tRoomUseInDetailEntity.RoomID = "";
                                    tRoomUseInDetailEntity.RoomText = "";
                                    tRoomUseInDetailEntity.RoomArea = "";
                                    tRoomUseInDetailEntity.MerchantID = tRoomUseInBookEntity.MerchantID;
                                    tRoomUseInDetailEntity.BillType = 0;
                                    if (systemInfo.HotelBuildType == 0)
                                    {
                                        // HotelBuildType 0 bills on the stay day at
                                        // HotelBuildTime; any other value bills the next day.
                                        // Example: day D with a build time of 12:00 gives D 12:00
                                        // or D+1 12:00.
                                        tRoomUseInDetailEntity.BillDateTime = ConvertUtil.ToDateTime(strday + " " + systemInfo.HotelBuildTime);
                                    }
                                    else
                                    {
                                        tRoomUseInDetailEntity.BillDateTime = ConvertUtil.ToDateTime(strday + " " + systemInfo.HotelBuildTime).AddDays(1);
                                    }

                                    tRoomUseInDetailEntity.BillDate = strday;
                                    // The pay bill link stores the ticket code, which is also the
                                    // card number.
                                    tRoomUseInDetailEntity.PayBillID = ticksaleentityref.Code;//即卡号
                                    tRoomUseInDetailEntity.Orderno = "";
                                    tRoomUseInDetailEntity.ICount = 1;
                                    tRoomUseInDetailEntity.Enabled = 1;
                                    tRoomUseInDetailEntity.PriceType = "线上售价";
                                    tRoomUseInDetailEntity.DefaultPrice = roomdetail.Price;
                                    tRoomUseInDetailEntity.LowPrice = roomdetail.Price;
                                    tRoomUseInDetailEntity.Price = roomdetail.Price;
                                    tRoomUseInDetailEntity.AllMoney = roomdetail.Price;
                                    //通过票类，获取酒店对应的品类
                                    string hroomtypeid = "";
                                    for (int i = 0; i < dthtk.Rows.Count; i++)
                                    {
                                        if (dthtk.Rows[i]["code"].ToString() == ticksaleentityref.Ticketno)
                                        {
                                            hroomtypeid = dthtk.Rows[i]["id"].ToString();
                                            break;
                                        }
                                    }

                                    // A Ticketno with no matching room type aborts the call.
                                    if (string.IsNullOrEmpty(hroomtypeid))
                                    {
                                        statusMessage = "不存在编号为[" + ticksaleentityref.Ticketno + "]的酒店房型，无法做支付后处理";
                                        statusCode = StatusCode.Error.ToString();
                                        return result;
                                    }
                                    else
                                    {
                                        tRoomUseInDetailEntity.RoomTypeID = hroomtypeid;
                                    }
                                    tRoomUseInDetailEntity.PayState = 0;
                                    tRoomUseInDetailEntity.OldBillID = "";
                                    tRoomUseInDetailEntityLst.Add(tRoomUseInDetailEntity);
                                }
                            }
                        }
                    }
                    #endregion

                    try
                    {
                        // A collected booking (State 4) keeps its state. Otherwise type 4 moves to
                        // 3 and every other type moves to 2.
                        if (tbticketsaleEntity.State != 4)
                        {
                            tbticketsaleEntity.State = tbticketsaleEntity.Ordertype == 4 ? 3 : 2;
                        }
                        //线上售票的话，订单状态更新到
                        if (tbticketsaleEntity.Ordertype == 4) //线上售票的时候，把尾款支付成功的记录插入
                        {
                            // Setting Ifpay2 to 2 makes the payment check at the top reject any
                            // later run for this type-4 booking.
                            tbticketsaleEntity.Ifpay2 = 2;
                            tbticketsaleEntity.GetTicketTime = System.DateTime.Now;
                        }
                        // The consumed pay-way and deposit references are cleared so the saved
                        // booking no longer points at them.
                        tbticketsaleEntity.TicketPayWayID = "";
                        tbticketsaleEntity.TicketPayWayID2 = "";
                        tbticketsaleEntity.DepositOperateid = "";
                        // Caches each distinct card kind once while the card numbers for the
                        // insurance preload are collected.
                        ticketkindManager ticketkindmanager = new ticketkindManager(helper, UserInfo);
                        List<ticketkindEntity> ticketkindentityhhLst = new List<ticketkindEntity>();
                        // Starting with an empty literal keeps the IN list valid when no card
                        // qualifies. Example: one qualifying card C1 gives "'','C1'".
                        string cardnostr = "''";
                        foreach (cardEntity c in cardEntityLst)
                        {
                            var tticketkind = ticketkindentityhhLst.FirstOrDefault(p => p.Id == c.Kind_no);
                            if (tticketkind == null)
                            {
                                tticketkind = ticketkindmanager.GetEntity(c.Kind_no.ToString());
                                if (tticketkind != null && tticketkind.Id != null)
                                {
                                    ticketkindentityhhLst.Add(tticketkind);
                                }
                            }
                            //会员卡
                            if (c.VIPMode == (int)VIPMode.分账消费卡)
                            {
                                // Member split-consumption cards and insured cards of kinds with
                                // NeedParentID 1 are the ones preloaded.
                                cardnostr += ",'" + QuoteSqlText(c.Cardno) + "'";
                            }
                            if (c.BBaoXian == 1 && tticketkind.NeedParentID == 1)
                            {
                                cardnostr += ",'" + QuoteSqlText(c.Cardno) + "'";
                            }

                        }
                        //取出相关的身份证的数据

                        DataTable dtok = DBServiceHelper.businessDbHelper.Fill("select * from card_BiaoXian where cardno in (" + cardnostr + ")");
                        // The guardian mapping is loaded only when some ticket has a guardian. It
                        // is read only for those cards, so it is never null where it is used.
                        DataTable dtok2 = null;
                        if (fupiao.Count > 0)
                        {
                            //查询所有学生列表，获取他们的监护人
                            dtok2 = helper.Fill(@"select a.IDNumber as 被监护人证件,b.IDNumber as 监护人证件,b.name as 监护人,b.Phone as 监护人手机
                                                                                from BaseStaffNew(nolock)  a
                                                                                left join BaseStaffNew(nolock)  b on a.ParentID=b.id    
                                                                                where ISNULL(a.DeletionStateCode,0)=0 
                                                                                and isnull(a.ParentID,0) > 0
                                                                                and ISNULL(b.DeletionStateCode,0)=0");
                        }

                        //开启事务
                        helper.BeginTransaction();
                        // Beginning the transaction first means the main record, the booking
                        // update and every row written below through helper commit or roll back
                        // together.
                        tpaidformainManager tpaidformainmanager = new tpaidformainManager(helper, UserInfo);
                        // Writes the JobType left by the last card that set one.
                        tpaidformainEntity.JobType = JobType;

                        // The value AddEntity returns is both the method's result and the order
                        // number stamped on every row written after this point.
                        result = tpaidformainmanager.AddEntity(tpaidformainEntity).ToString();
                        int intret = ConvertUtil.ToInt32(result);

                        tbticketsaleManager tbticketsalemanager = new tbticketsaleManager(helper, UserInfo);
                        // Saving the booking with its order number makes a later call return this
                        // number instead of building again, for every Ordertype except 4.
                        tbticketsaleEntity.Orderno = intret;
                        tbticketsalemanager.UpdateEntity(tbticketsaleEntity);

                        if (tRoomUseInBookEntity != null)
                        {
                            // The hotel booking, pay bill and room details all receive the same
                            // order number.
                            tRoomUseInBookManager tRoomUseInBookmanager = new tRoomUseInBookManager(helper, UserInfo);
                            tRoomUseInBookEntity.Orderno = intret;
                            tRoomUseInBookmanager.Update(tRoomUseInBookEntity);
                            //要生成单据和要插入单据详情
                            tRoomUseInPayBillManager HtRoomUseInPayBillmanager = new tRoomUseInPayBillManager(helper, UserInfo);
                            HtRoomUseInPayBillEntity.Orderno = intret.ToString();
                            HtRoomUseInPayBillmanager.Add(HtRoomUseInPayBillEntity);//添加

                            //生成单据和要插入单据详情
                            tRoomUseInDetailManager roomdetailmanager = new tRoomUseInDetailManager(helper, UserInfo);
                            foreach (var tt in tRoomUseInDetailEntityLst)
                            {
                                tt.Orderno = intret.ToString();
                                roomdetailmanager.Add(tt);
                            }
                        }

                        if (tVIPMemberCardEntity != null)
                        {
                            // LastOrderno always moves to this order, while Orderno is set only
                            // when empty, so it keeps the card's first order.
                            tVIPMemberCardEntity.LastOrderno = intret;
                            if (tVIPMemberCardEntity.Orderno == null || tVIPMemberCardEntity.Orderno == 0 || string.IsNullOrEmpty(tVIPMemberCardEntity.Orderno.ToString()))
                            {
                                tVIPMemberCardEntity.Orderno = intret;
                            }
                            //判断卡当前的流水号是否比订单存在的流水号大
                            var tVIPMemberCardManager = new tVIPMemberCardManager(helper, UserInfo);
                            // Optimistic update: it matches both id and version and increments Vn.
                            // Example: another writer already raised Vn from 5 to 6, so this
                            // update with vn 5 changes no rows. It runs through
                            // DBServiceHelper.businessDbHelper rather than helper.
                            string zsqlp5 = @"update tVIPMemberCard set Balancemoney=@Balancemoney,Givemoney=@Givemoney,
                               Paymoney=@Paymoney,Orderno=@Orderno,Oprecord=@Oprecord,AllPaymoney=@AllPaymoney,AllGivemoney=@AllGivemoney,
                               Shangpinid=@Shangpinid,Uploaded=2,LastOrderno=@LastOrderno,Vn=Vn+1
                               where id =" + tVIPMemberCardEntity.Id + " and vn =" + tVIPMemberCardEntity.Vn + "";
                            var dicHead = new List<KeyValuePair<string, object>>();
                            dicHead.Add(new KeyValuePair<string, object>("Balancemoney", tVIPMemberCardEntity.Balancemoney != null ? tVIPMemberCardEntity.Balancemoney : 0));
                            dicHead.Add(new KeyValuePair<string, object>("Givemoney", tVIPMemberCardEntity.Givemoney != null ? tVIPMemberCardEntity.Givemoney : 0));
                            dicHead.Add(new KeyValuePair<string, object>("Paymoney", tVIPMemberCardEntity.Paymoney != null ? tVIPMemberCardEntity.Paymoney : 0));

                            dicHead.Add(new KeyValuePair<string, object>("Oprecord", tVIPMemberCardEntity.Oprecord != null ? tVIPMemberCardEntity.Oprecord : ""));
                            dicHead.Add(new KeyValuePair<string, object>("Orderno", tVIPMemberCardEntity.Orderno));
                            dicHead.Add(new KeyValuePair<string, object>("Shangpinid", tVIPMemberCardEntity.Shangpinid != null ? tVIPMemberCardEntity.Shangpinid : ""));
                            dicHead.Add(new KeyValuePair<string, object>("LastOrderno", tVIPMemberCardEntity.LastOrderno != null ? tVIPMemberCardEntity.LastOrderno : 0));
                            dicHead.Add(new KeyValuePair<string, object>("AllGivemoney", tVIPMemberCardEntity.AllGivemoney != null ? tVIPMemberCardEntity.AllGivemoney : 0));
                            dicHead.Add(new KeyValuePair<string, object>("AllPaymoney", tVIPMemberCardEntity.AllPaymoney != null ? tVIPMemberCardEntity.AllPaymoney : 0));
                            int iresult = DBServiceHelper.businessDbHelper.ExecuteNonQuery(UserInfo, zsqlp5, dicHead);
                            // No affected row sets statusCode to Other, and that later makes the
                            // transaction roll back instead of commit.
                            if (iresult == 0)
                            {
                                statusCode = StatusCode.Other.ToString();
                                statusMessage = "消费卡余额更新失败";
                            }
                        }

                        if (socialMoneyRecordEntity != null)
                        {
                            SocialMoneyRecordManager socialMoneyRecordManager = new SocialMoneyRecordManager(helper, UserInfo);
                            // Stamping the deposit record marks it as used, so the deposit check
                            // rejects it next time.
                            socialMoneyRecordEntity.Orderno = intret.ToString();
                            socialMoneyRecordManager.UpdateEntity(socialMoneyRecordEntity);
                        }

                        if (returnCardForLockerEntityEntityLst != null && returnCardForLockerEntityEntityLst.Count > 0)
                        {
                            LockerAutoRightManager lockerAutoRightEntityManager = new LockerAutoRightManager(helper, UserInfo);
                            foreach (var t in returnCardForLockerEntityEntityLst)
                            {
                                // Locker rights use the order number as their Code.
                                t.Code = intret.ToString();
                                lockerAutoRightEntityManager.Add(t);
                            }
                        }

                        //多寄包的话，把卡的状态更新为使用中，并更新订单号
                        if (CardStockEntityLst != null && CardStockEntityLst.Count > 0)
                        {
                            CardStockManager cardStockManager = new CardStockManager(helper, UserInfo);
                            foreach (CardStockEntity cs in CardStockEntityLst)
                            {
                                // Stock cards become status 1 and are tied to this order.
                                cs.Status = 1;
                                cs.Orderno = intret;
                                cardStockManager.Update(cs);
                            }
                        }

                        //生成健康码表数据
                        tHealthCodeManager thhm = new tHealthCodeManager(helper, UserInfo);
                        var thhtCardNoAndPeopleManager2 = new tCardNoAndPeopleManager(helper, UserInfo);

                        cardEntity tempql = null;
                        for (int i = 0; i < tCardNoAndPeopleEntityEntityLst.Count; i++)
                        {
                            // Every binding is stored with the order number and active flags.
                            tCardNoAndPeopleEntityEntityLst[i].Orderno = intret;
                            tCardNoAndPeopleEntityEntityLst[i].DeletionStateCode = 0;
                            tCardNoAndPeopleEntityEntityLst[i].Enabled = 1;
                            thhtCardNoAndPeopleManager2.Add(tCardNoAndPeopleEntityEntityLst[i]);

                            // When health codes are enabled, a binding with an ID number gets a
                            // health-code row for its card; bindings whose card is not in
                            // cardEntityLst are skipped. The certificate type is 10 when the
                            // number passes the 18-digit check, otherwise 99.
                            if (BaseSystemInfo.bHealthCode && !string.IsNullOrEmpty(tCardNoAndPeopleEntityEntityLst[i].IDNumber))
                            {
                                tempql = cardEntityLst.FirstOrDefault(p => p.Cardno == tCardNoAndPeopleEntityEntityLst[i].Cardno);
                                if (tempql == null)
                                {
                                    continue;
                                }
                                tHealthCodeEntity thmentity = new tHealthCodeEntity();
                                thmentity.Bodate = tempql.Bodate;
                                thmentity.Cardno = tempql.Cardno;
                                thmentity.Code = tempql.Code;
                                thmentity.CertificateType = "99";//证件类型???,默认为其它证件99 身份证做10

                                if (StringUtil.CheckIDCard18(tCardNoAndPeopleEntityEntityLst[i].IDNumber))
                                {
                                    thmentity.CertificateType = "10";//身份证
                                }
                                thmentity.IDName = tCardNoAndPeopleEntityEntityLst[i].Name;
                                thmentity.IDNumber = tCardNoAndPeopleEntityEntityLst[i].IDNumber;
                                thmentity.Kind_No = tempql.Kind_no;
                                thmentity.CreateBy = UserInfo.RealName;
                                thmentity.CreateUserId = UserInfo.Id;
                                thmentity.Hstate = 0;
                                thmentity.DeletionStateCode = 0;
                                thmentity.Enabled = 1;
                                thmentity.Orderno = tempql.Orderno;
                                thmentity.Paidtype = tempql.Paidtype;
                                thmentity.Pdate = tempql.Makedate;
                                thmentity.SocialNM = tempql.SocialNM;
                                thmentity.SortCode = tempql.SortCode;
                                thhm.Add(thmentity);
                            }
                        }


                        //更新交易记录表
                        ticketmoneyListManager ticketmoneyListmanager = new ticketmoneyListManager(helper, UserInfo);
                        for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                        {
                            // The table name is set on every pass from the entity type's
                            // TableName.
                            ticketmoneyListmanager.CurrentTableName = ticketmoneyListEntity.TableName;
                            // Rows that already hold an order number, such as the member card's
                            // consumption row, keep it. OperateID always becomes the new order
                            // number.
                            if (ticketmoneyListEntityLst[i].Orderno == null || ticketmoneyListEntityLst[i].Orderno == 0)
                            {
                                ticketmoneyListEntityLst[i].Orderno = intret;
                            }
                            ticketmoneyListEntityLst[i].OperateID = intret;
                            ticketmoneyListmanager.Add(ticketmoneyListEntityLst[i]);
                        }


                        //生成交易卡记录表
                        tCardResCountManager tCardResCountmanager = new tCardResCountManager(helper, UserInfo);
                        cardEntity tcardemtity = null;
                        for (int i = 0; i < tCardResCountEntityLst.Count; i++)
                        {
                            // Each card-allowance row copies the joined ID numbers and names from
                            // its card.
                            tcardemtity = cardEntityLst.FirstOrDefault(p => p.Cardno == tCardResCountEntityLst[i].Cardno);
                            if (tcardemtity != null)
                            {
                                tCardResCountEntityLst[i].Idnolist = tcardemtity.Idnolist;
                                tCardResCountEntityLst[i].Idnamelist = tcardemtity.Idnamelist;
                            }
                            tCardResCountEntityLst[i].Orderno = intret;
                            tCardResCountmanager.Add(tCardResCountEntityLst[i]);
                        }


                        //生成 ticketmoneyListCurEntity	明细表
                        ticketmoneyListCurManager ticketmoneyListcurmanager = new ticketmoneyListCurManager(helper, UserInfo);
                        for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                        {
                            ticketmoneyListCurEntity	curEntity = new ticketmoneyListCurEntity();
                            // A copy of every balance row is also written to the current-balance
                            // table, after the order numbers have been set.
                            curEntity.GetCopy(ticketmoneyListEntityLst[i]);
                            ticketmoneyListcurmanager.Add(curEntity);
                        }


                        //插入支付信息表
                        if (tPayInfoEntityDic != null)
                        {
                            tPayInfoManager tPayInfomanager = new tPayInfoManager(helper, UserInfo);
                            ticketpaywayManager ticketpaywaymanager = new ticketpaywayManager(helper, UserInfo);
                            foreach (var pi in tPayInfoEntityDic)
                            {
                                pi.Key.Orderno = intret;
                                pi.Key.JobType = JobType;
                                // A pay line with no Id, which covers the derived lines, is
                                // inserted and receives its new Id; loaded lines are updated.
                                if (string.IsNullOrEmpty(pi.Key.Id.ToString()) || (pi.Key.Id == 0))
                                {
                                    string newPayId = ticketpaywaymanager.Add(pi.Key).ToString();
                                    pi.Key.Id = Convert.ToInt32(newPayId);
                                }
                                else
                                {
                                    ticketpaywaymanager.Update(pi.Key);
                                }

                                if (pi.Value != null)
                                {
                                    // The mobile-payment record is linked to the order and to the
                                    // pay line's Id. It is updated when it already has an Id and
                                    // inserted otherwise.
                                    pi.Value.Orderno = intret;
                                    pi.Value.Payid = pi.Key.Id;
                                    if (pi.Value.Id != null)
                                    {
                                        tPayInfomanager.Update(pi.Value);
                                    }
                                    else
                                    {
                                        tPayInfomanager.Add(pi.Value);
                                    }
                                }
                            }
                        }

                        //更新库存
                        ticketkindShopStockManager shopStockManager = new ticketkindShopStockManager(helper, UserInfo);
                        cardManager tcardManager = new cardManager(helper, UserInfo);
                        cardBiaoXianManager tcardBiaoXianManager = new cardBiaoXianManager(helper, UserInfo);
                        for (int i = 0; i < cardEntityLst.Count; i++)
                        {
                            // LineRefundLock 1 forces status 3 even when a list row had set 0,
                            // just before the card is inserted.
                            cardEntityLst[i].Orderno = intret;
                            cardEntityLst[i].CardStatus = tbticketsaleEntity.LineRefundLock == 1 ? 3 : cardEntityLst[i].CardStatus;
                            tcardManager.Add(cardEntityLst[i]);

                            //如果是线上人脸,则生成人脸的数据
                            if (cardEntityLst[i].BBaoXian == 1 && !string.IsNullOrEmpty(cardEntityLst[i].Idnolist))//如果配置后是报险要写入的
                            {
                                // Insured cards with ID numbers get one insurance row per
                                // comma-separated ID.
                                List<string> idplist = new List<string>();
                                if (cardEntityLst[i].Idnolist.IndexOf(',') < 0)
                                {
                                    idplist.Add(cardEntityLst[i].Idnolist);
                                }
                                else
                                {
                                    idplist = cardEntityLst[i].Idnolist.Split(',').ToList();
                                }
                                foreach (string idstr in idplist)
                                {
                                    cardBiaoXianEntity biaoxian = new cardBiaoXianEntity();
                                    biaoxian.Bodate = cardEntityLst[i].Bodate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                                    // The name starts as the card's whole joined name list and is
                                    // replaced by the binding's name when one matches the ID.
                                    string idpnm = cardEntityLst[i].Idnamelist;
                                    for (int j = 0; j < tCardNoAndPeopleEntityEntityLst.Count; j++)
                                    {
                                        if (tCardNoAndPeopleEntityEntityLst[j].IDNumber == idstr)
                                        {
                                            idpnm = tCardNoAndPeopleEntityEntityLst[j].Name;
                                            break;
                                        }
                                    }
                                    biaoxian.Cardno = cardEntityLst[i].Cardno;
                                    biaoxian.Bookno = tbticketsaleEntity.Tb_ticketsale_id;
                                    biaoxian.DeletionStateCode = 0;
                                    biaoxian.Enabled = 0;
                                    biaoxian.SortCode = 11;
                                    biaoxian.Idname = idpnm;
                                    biaoxian.Idno = idstr;
                                    biaoxian.Idsex = "男";
                                    biaoxian.Idtype = "O";
                                    biaoxian.Idvalidate = "9999-12-31";
                                    //7-11岁，一次性5、监护人5
                                    //成人
                                    bool fundup = false;
                                    // A card marked as having a guardian takes the guardian's name
                                    // and number as the first identity, looked up in the guardian
                                    // mapping by the holder's number.
                                    foreach (string u in fupiao)
                                    {
                                        if (u == cardEntityLst[i].Cardno)
                                        {
                                            fundup = true;
                                            break;
                                        }
                                    }


                                    //一次性的
                                    if (fundup)
                                    {
                                        for (int ii = 0; ii < dtok2.Rows.Count; ii++)
                                        {
                                            if (dtok2.Rows[ii]["被监护人证件"].ToString() == idstr)
                                            {
                                                biaoxian.Idname = dtok2.Rows[ii]["监护人"].ToString();
                                                biaoxian.Idno = dtok2.Rows[ii]["监护人证件"].ToString();
                                                break;
                                            }
                                        }
                                    }

                                    ////合法身份证解析生日
                                    if (StringUtil.CheckIDCard18(biaoxian.Idno))
                                    {
                                        // A number that passes the 18-digit check yields sex,
                                        // birthday and age as of the card's visit date, type I,
                                        // and a validity end from GetSFZEnddate.
                                        var dateandage = StringUtil.GetBirthdayAgeSex(biaoxian.Idno, cardEntityLst[i].Bodate.Value);
                                        biaoxian.Idsex = dateandage.Sex;
                                        biaoxian.Idtype = "I";
                                        biaoxian.Birthday = dateandage.Birthday;
                                        biaoxian.Age = dateandage.Age;
                                        biaoxian.Idvalidate = StringUtil.GetSFZEnddate(biaoxian.Idno, biaoxian.Bodate);
                                    }
                                    else
                                    {
                                        //非法身份证解析地址
                                        var dateandage = StringUtil.GetBirthdayAgeSex(biaoxian.Idno, cardEntityLst[i].Bodate.Value);
                                        biaoxian.Idsex = dateandage.Sex;
                                        biaoxian.Birthday = dateandage.Birthday;
                                        biaoxian.Idtype = "O";
                                        biaoxian.Age = dateandage.Age;
                                        // Other numbers get type O and a validity end that many
                                        // days from now, where the day count comes from
                                        // GetRandomSeed(30, 1000).
                                        int randomDays = StringUtil.GetRandomSeed(30, 1000);
                                        biaoxian.Idvalidate = DateTime.Now.AddDays(randomDays).ToString("yyyy-MM-dd");
                                    }

                                    // The second identity is always the card holder's own ID and
                                    // name.
                                    biaoxian.Idname2 = idpnm;
                                    biaoxian.Idno2 = idstr;
                                    biaoxian.Idsex2 = "男";
                                    biaoxian.Idtype2 = "O";
                                    biaoxian.Idvalidate2 = "9999-12-31";

                                    //合法身份证解析生日
                                    if (StringUtil.CheckIDCard18(biaoxian.Idno2))
                                    {
                                        var dateandage = StringUtil.GetBirthdayAgeSex(biaoxian.Idno2, cardEntityLst[i].Bodate.Value);
                                        biaoxian.Idsex2 = dateandage.Sex;
                                        biaoxian.Idtype2 = "I";
                                        biaoxian.Birthday2 = dateandage.Birthday;
                                        biaoxian.Age2 = dateandage.Age;
                                        biaoxian.Idvalidate2 = StringUtil.GetSFZEnddate(biaoxian.Idno2, biaoxian.Bodate);
                                    }
                                    else
                                    {
                                        //非法身份证解析地址
                                        var dateandage = StringUtil.GetBirthdayAgeSex(biaoxian.Idno2, cardEntityLst[i].Bodate.Value);
                                        biaoxian.Idsex2 = dateandage.Sex;
                                        biaoxian.Birthday2 = dateandage.Birthday;
                                        biaoxian.Idtype2 = "O";
                                        biaoxian.Age2 = dateandage.Age;
                                        int randomDays = StringUtil.GetRandomSeed(30, 1000);
                                        biaoxian.Idvalidate2 = DateTime.Now.AddDays(randomDays).ToString("yyyy-MM-dd");
                                    }
                                    // Without a guardian swap both identities are the same person,
                                    // so the second copies the first's parsed fields, including
                                    // any random validity.
                                    if (biaoxian.Idno == biaoxian.Idno2)
                                    {
                                        biaoxian.Idsex2 = biaoxian.Idsex;
                                        biaoxian.Idtype2 = biaoxian.Idtype;
                                        biaoxian.Idvalidate2 = biaoxian.Idvalidate;
                                        biaoxian.Birthday2 = biaoxian.Birthday;
                                        biaoxian.Age2 = biaoxian.Age;
                                    }

                                    biaoxian.Kind_no = cardEntityLst[i].Kind_no;
                                    biaoxian.Orderno = cardEntityLst[i].Orderno;
                                    biaoxian.Paidtype = cardEntityLst[i].Paidtype;
                                    // The print state reads as collected for State 4 bookings and
                                    // as sold otherwise.
                                    biaoxian.Prtstate = tbticketsaleEntity.State == 4 ? "已取票" : "已售票";
                                    biaoxian.Prttime = System.DateTime.Now;
                                    biaoxian.Prtstatemsg = "";
                                    biaoxian.Saletime = cardEntityLst[i].Makedate;
                                    // The card price is split evenly across its IDs. Example:
                                    // price 90 with three IDs gives 30 each.
                                    biaoxian.Price = cardEntityLst[i].Price / idplist.Count;

                                    // An insurance row already stored for the card number is
                                    // updated with its Id; otherwise a new row is inserted.
                                    var oldbx = dtok.Select("cardno='" + biaoxian.Cardno + "'");
                                    if (oldbx.Length == 0)
                                    {
                                        tcardBiaoXianManager.Add(biaoxian);
                                    }
                                    else
                                    {
                                        var oldentity = new cardBiaoXianEntity(oldbx[0]);
                                        biaoxian.Id = oldentity.Id;
                                        tcardBiaoXianManager.Update(biaoxian);
                                    }
                                }
                            }

                            // Member split-consumption cards get insurance rows through the same
                            // steps.
                            if (cardEntityLst[i].VIPMode == (int)VIPMode.分账消费卡 && !string.IsNullOrEmpty(cardEntityLst[i].Idnolist))//会员卡的
                            {
                                List<string> idplist = new List<string>();
                                if (cardEntityLst[i].Idnolist.IndexOf(',') < 0)
                                {
                                    idplist.Add(cardEntityLst[i].Idnolist);
                                }
                                else
                                {
                                    idplist = cardEntityLst[i].Idnolist.Split(',').ToList();
                                }
                                foreach (string idstr in idplist)
                                {
                                    cardBiaoXianEntity biaoxian = new cardBiaoXianEntity();
                                    biaoxian.Bodate = cardEntityLst[i].Bodate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                                    string idpnm = cardEntityLst[i].Idnamelist;
                                    for (int j = 0; j < tCardNoAndPeopleEntityEntityLst.Count; j++)
                                    {
                                        if (tCardNoAndPeopleEntityEntityLst[j].IDNumber == idstr)
                                        {
                                            idpnm = tCardNoAndPeopleEntityEntityLst[j].Name;
                                            break;
                                        }
                                    }
                                    biaoxian.Cardno = cardEntityLst[i].Cardno;
                                    biaoxian.Bookno = tbticketsaleEntity.Tb_ticketsale_id;
                                    biaoxian.DeletionStateCode = 0;
                                    biaoxian.Enabled = 0;
                                    biaoxian.SortCode = 11;
                                    biaoxian.Idname = idpnm;
                                    biaoxian.Idno = idstr;
                                    biaoxian.Idsex = "男";
                                    biaoxian.Idtype = "O";
                                    biaoxian.Idvalidate = "9999-12-31";
                                    //7-11岁，一次性5、监护人5
                                    //成人
                                    //一次性的
                                    bool fundup = false;
                                    foreach (string u in fupiao)
                                    {
                                        if (u == cardEntityLst[i].Cardno)
                                        {
                                            fundup = true;
                                            break;
                                        }
                                    }

                                    if (fundup)
                                    {
                                        for (int ii = 0; ii < dtok2.Rows.Count; ii++)
                                        {
                                            if (dtok2.Rows[ii]["被监护人证件"].ToString() == idstr)
                                            {
                                                biaoxian.Idname = dtok2.Rows[ii]["监护人"].ToString();
                                                biaoxian.Idno = dtok2.Rows[ii]["监护人证件"].ToString();
                                                break;
                                            }
                                        }
                                    }
                                    ////合法身份证解析生日
                                    if (StringUtil.CheckIDCard18(biaoxian.Idno))
                                    {
                                        var dateandage = StringUtil.GetBirthdayAgeSex(biaoxian.Idno, cardEntityLst[i].Bodate.Value);
                                        biaoxian.Idsex = dateandage.Sex;
                                        biaoxian.Idtype = "I";
                                        biaoxian.Birthday = dateandage.Birthday;
                                        biaoxian.Age = dateandage.Age;
                                        biaoxian.Idvalidate = StringUtil.GetSFZEnddate(biaoxian.Idno, biaoxian.Bodate);
                                    }
                                    else
                                    {
                                        //非法身份证解析地址
                                        var dateandage = StringUtil.GetBirthdayAgeSex(biaoxian.Idno, cardEntityLst[i].Bodate.Value);
                                        biaoxian.Idsex = dateandage.Sex;
                                        biaoxian.Birthday = dateandage.Birthday;
                                        biaoxian.Idtype = "O";
                                        biaoxian.Age = dateandage.Age;
                                        int randomDays = StringUtil.GetRandomSeed(30, 1000);
                                        biaoxian.Idvalidate = DateTime.Now.AddDays(randomDays).ToString("yyyy-MM-dd");
                                    }

                                    biaoxian.Idname2 = idpnm;
                                    biaoxian.Idno2 = idstr;
                                    biaoxian.Idsex2 = "男";
                                    biaoxian.Idtype2 = "O";
                                    biaoxian.Idvalidate2 = "9999-12-31";

                                    //合法身份证解析生日
                                    if (StringUtil.CheckIDCard18(biaoxian.Idno2))
                                    {
                                        var dateandage = StringUtil.GetBirthdayAgeSex(biaoxian.Idno2, cardEntityLst[i].Bodate.Value);
                                        biaoxian.Idsex2 = dateandage.Sex;
                                        biaoxian.Idtype2 = "I";
                                        biaoxian.Birthday2 = dateandage.Birthday;
                                        biaoxian.Age2 = dateandage.Age;
                                        biaoxian.Idvalidate2 = StringUtil.GetSFZEnddate(biaoxian.Idno2, biaoxian.Bodate);
                                    }
                                    else
                                    {
                                        //非法身份证解析地址
                                        var dateandage = StringUtil.GetBirthdayAgeSex(biaoxian.Idno2, cardEntityLst[i].Bodate.Value);
                                        biaoxian.Idsex2 = dateandage.Sex;
                                        biaoxian.Birthday2 = dateandage.Birthday;
                                        biaoxian.Idtype2 = "O";
                                        biaoxian.Age2 = dateandage.Age;
                                        int randomDays = StringUtil.GetRandomSeed(30, 1000);
                                        biaoxian.Idvalidate2 = DateTime.Now.AddDays(randomDays).ToString("yyyy-MM-dd");
                                    }
                                    if (biaoxian.Idno == biaoxian.Idno2)
                                    {
                                        biaoxian.Idsex2 = biaoxian.Idsex;
                                        biaoxian.Idtype2 = biaoxian.Idtype;
                                        biaoxian.Idvalidate2 = biaoxian.Idvalidate;
                                        biaoxian.Birthday2 = biaoxian.Birthday;
                                        biaoxian.Age2 = biaoxian.Age;
                                    }

                                    biaoxian.Kind_no = cardEntityLst[i].Kind_no;
                                    biaoxian.Orderno = cardEntityLst[i].Orderno;
                                    biaoxian.Paidtype = cardEntityLst[i].Paidtype;
                                    biaoxian.Prtstate = tbticketsaleEntity.State == 4 ? "已取票" : "已售票";
                                    biaoxian.Prttime = System.DateTime.Now;
                                    biaoxian.Prtstatemsg = "";
                                    biaoxian.Saletime = cardEntityLst[i].Makedate;
                                    biaoxian.Price = cardEntityLst[i].Price / idplist.Count;

                                    var oldbx = dtok.Select("cardno='" + biaoxian.Cardno + "'");
                                    if (oldbx.Length == 0)
                                    {
                                        tcardBiaoXianManager.Add(biaoxian);
                                    }
                                    else
                                    {
                                        var oldentity = new cardBiaoXianEntity(oldbx[0]);
                                        biaoxian.Id = oldentity.Id;
                                        tcardBiaoXianManager.Update(biaoxian);
                                    }
                                }
                            }

                            //是否增加人数量 ticketkindShopStockEntity
                            //库存类型:0-无限库存 1-配票 2-限额库存 3-自己管理库存，对应的库存的计算为2，字段记录不用管理
                            var tkind = ticketkindEntityLst.FirstOrDefault(p => p.Id == cardEntityLst[i].Kind_no);
                            if (tkind.StockType == 1 || tkind.StockType == 2)
                            {
                                //日售统计表更新
                                string sq343110 = "update t_daysale set salecount=salecount+" + cardEntityLst[i].Saletimes + " where saledate ='" + cardEntityLst[i].Bodate + "'  and DeletionStateCode=0 and  kindno=" + cardEntityLst[i].Kind_no + "";

                                // Zero affected rows means no daily row exists yet, so one is
                                // inserted with the card's count.
                                int intxhu = helper.ExecuteNonQuery(sq343110);
                                if (intxhu == 0)
                                {
                                    string sq343111 = "insert into t_daysale(kindno,saledate,salecount,DeletionStateCode)values(" + cardEntityLst[i].Kind_no + ",'" + cardEntityLst[i].Bodate + "'," + cardEntityLst[i].Saletimes + ",0)";
                                    helper.ExecuteNonQuery(sq343111);
                                }
                            }
                            else if (tkind.StockType == 3)
                            {
                                //当前门店+票类
                                string sql3433 = "update ticket_kind_Shop_Stock set StockCountValid=StockCountValid+" + cardEntityLst[i].Saletimes + ",StockCountAll=StockCountAll+ " + cardEntityLst[i].Saletimes + " where kindno=" + cardEntityLst[i].Kind_no + " and ShopID=" + UserInfo.MerchantID + "";

                                // The shop stock update raises both valid and total counts by
                                // Saletimes. When no row exists, one is created with those counts
                                // and the kind's ticket price.
                                int intx = helper.ExecuteNonQuery(sql3433);
                                if (intx == 0)
                                {
                                    ticketkindShopStockEntity shopStockEntity = new ticketkindShopStockEntity();
                                    shopStockEntity.SalePrice = tkind.TicketPrice;
                                    shopStockEntity.ShopID = UserInfo.MerchantID;
                                    shopStockEntity.StockCountAll = cardEntityLst[i].Saletimes;
                                    shopStockEntity.StockCountBad = 0;
                                    shopStockEntity.StockCountValid = cardEntityLst[i].Saletimes;

                                    shopStockEntity.Kindno = tkind.Id;
                                    shopStockEntity.KindNM = tkind.Name;
                                    shopStockEntity.StockAlert = 0;
                                    shopStockEntity.UsePrice = 0;
                                    shopStockEntity.DeletionStateCode = 0;
                                    shopStockEntity.Enabled = 1;
                                    shopStockManager.Add(shopStockEntity);
                                }
                            }
                        }
                        //生成卡消费喷分配表
                        tCardFTInPosItemManager tCardFTInPosItemmanager = new tCardFTInPosItemManager(helper, UserInfo);
                        // Revenue-share rows get the order number both as Orderno and as
                        // OperateID.
                        for (int i = 0; i < tFTInPosItemEntityLst.Count; i++)
                        {
                            tFTInPosItemEntityLst[i].Orderno = intret;
                            tFTInPosItemEntityLst[i].OperateID = intret;
                            tCardFTInPosItemmanager.Add(tFTInPosItemEntityLst[i]);
                        }

                        //生成交易卡的表
                        tcardsaledManager tcardsaledmanager = new tcardsaledManager(helper, UserInfo);
                        // The sale-card rows are the last card records to receive the order
                        // number.
                        for (int i = 0; i < tcardsaledEntityLst.Count; i++)
                        {
                            tcardsaledEntityLst[i].Orderno = intret;
                            tcardsaledmanager.Add(tcardsaledEntityLst[i]);
                        }


                        //修改原单据的简单数据
                        tbticketsaledetailManager tbticketsaledetailmanager = new tbticketsaledetailManager(helper, UserInfo);
                        // Type-4 bookings add the quantity just issued to GetNum. Example: GetNum
                        // 2 with CurrentNum 3 becomes 5.
                        for (int i = 0; i < tbticketsaledetailEntityLst.Count; i++)
                        {
                            if (tbticketsaleEntity.Ordertype == 4)
                            {
                                tbticketsaledetailEntityLst[i].GetNum = tbticketsaledetailEntityLst[i].GetNum + tbticketsaledetailEntityLst[i].CurrentNum;//线上预售需要加正常出票的数
                            }
                            tbticketsaledetailmanager.Update(tbticketsaledetailEntityLst[i]);
                        }

                        // Stored ticket-list rows are linked to the new order.
                        if (tbticketsaleListEntityLst != null && tbticketsaleListEntityLst.Count > 0)
                        {
                            tbticketsaleListManager tbticketsaleListManager = new tbticketsaleListManager(helper, UserInfo);
                            for (int i = 0; i < tbticketsaleListEntityLst.Count; i++)
                            {
                                tbticketsaleListEntityLst[i].Orderno = intret;
                                tbticketsaleListManager.Update(tbticketsaleListEntityLst[i]);
                            }
                        }

                        //更新定场锁

                        tActivitySessionLockManager Htmanager = new tActivitySessionLockManager(helper, UserInfo);
                        // Each session touched by the order gets its counters raised and lock rows
                        // added. If the order already held stored locks, those locks are confirmed
                        // instead.
                        foreach (tActivitySessionEntity t in tActivitySessionEntityLst)
                        {
                            string strsql = "";
                            if (t.Activitytype == 0)
                            {
                                // Free entry with no stored lock: the session's counters grow by
                                // the number of seat rows recorded for it. billtype 3 raises the
                                // reserved counter and other orders raise the no-seat counter, and
                                // one lock row holds the counted places.
                                if (tActivitySessionLockEntityEntityLst.Count == 0)//如果是线上自由入场，还未生成过座位，则生成座位
                                {
                                    //生成预定锁数据  //跟踪查询线上的是否有还在使用中的定场数据
                                    foreach (seatlocksale the in seatlocksaleLst)
                                    {
                                        if (the.sessionid == t.Id)
                                        {
                                            // The increment is the number of seat rows created for
                                            // this session, one per free-entry card.
                                            int intavalidate = 0;
                                            foreach (var tt in tActivitySessionSeatEntityLst)
                                            {
                                                if (tt.ActivitySessionID == t.Id)
                                                {
                                                    intavalidate++;
                                                }
                                            }

                                            //预锁定的
                                            if (billtype == 3)
                                            {
                                                strsql = "update tActivitySession set yuliuOnlinesaleCount=yuliuOnlinesaleCount+" + intavalidate + ",SeatUse=SeatUse+" + intavalidate + " where Id='" + t.Id + "'";
                                            }
                                            else
                                            {
                                                strsql = "update tActivitySession set noseatsaleCount=noseatsaleCount+" + intavalidate + ",SeatUse=SeatUse+" + intavalidate + " where Id='" + t.Id + "'";
                                            }

                                            helper.ExecuteNonQuery(strsql);
                                            tActivitySessionLockEntity sessionlockentity = new tActivitySessionLockEntity();
                                            sessionlockentity.ActivityID = t.Id;
                                            sessionlockentity.Bodate = t.Bodate;
                                            sessionlockentity.Activitytype = t.Activitytype;
                                            sessionlockentity.Code = tbticketsaleEntity.Tb_ticketsale_id;
                                            sessionlockentity.Enabled = 1;
                                            sessionlockentity.DeletionStateCode = 0;
                                            // LockCount and SeatUse come from the counter the card
                                            // loop kept for this session.
                                            sessionlockentity.LockCount = the.useatsale;
                                            sessionlockentity.SeatUse = the.useatsale;
                                            sessionlockentity.IsUseSeat = 0;
                                            sessionlockentity.OrderID = tbticketsaleEntity.Tb_ticketsale_id;
                                            sessionlockentity.Orderno = tbticketsaleEntity.Orderno.ToString();
                                            sessionlockentity.PlaceID = t.PlaceID;
                                            sessionlockentity.Priceareaid = "";
                                            sessionlockentity.SeatId = "";
                                            sessionlockentity.OfflineUse = 0;
                                            if (billtype == 3)
                                            {
                                                sessionlockentity.OfflineUse = 3;
                                            }
                                            sessionlockentity.TerminalNum = "线上下单";
                                            Htmanager.Add(sessionlockentity);
                                        }
                                    }
                                }
                                else//已预锁定座位,只能更新一下数据
                                {
                                    // Existing locks for this order are enabled and given the
                                    // order number, using the order id of the first stored lock.
                                    strsql = "update tActivitySessionLock set Enabled =1,orderno=" + intret + " where orderID='" + tActivitySessionLockEntityEntityLst[0].OrderID + "'";
                                    helper.ExecuteNonQuery(strsql);
                                }
                            }
                            else if ((t.Activitytype == 1) && (t.IsTimeToSeat != 1))
                            {
                                // Assigned seating without time slots: counters grow by the
                                // counted places. Lock rows are added per seat row whose SeatType
                                // equals the counter's seat type, with IsUseSeat 0 on the no-seat
                                // pass and 1 on the assigned pass.
                                if (tActivitySessionLockEntityEntityLst.Count == 0)//锁定的跑道只生成一次
                                {
                                    foreach (seatlocksale the in seatlocksaleLst)
                                    {
                                        if (the.sessionid == t.Id)
                                        {
                                            strsql = "update tActivitySession set noseatsaleCount=noseatsaleCount+" + the.useatsale + ", saleCount =saleCount+" + the.seatsale + ",SeatUse=SeatUse+" + (the.useatsale + the.seatsale) + " where Id='" + t.Id + "'";
                                            helper.ExecuteNonQuery(strsql);
                                            if (the.useatsale > 0)
                                            {
                                                foreach (var tt in tActivitySessionSeatEntityLst)
                                                {
                                                    if (tt.ActivitySessionID == t.Id && tt.SeatType == the.Seattype)
                                                    {
                                                        tActivitySessionLockEntity sessionlockentity = new tActivitySessionLockEntity();
                                                        sessionlockentity.ActivityID = t.Id;
                                                        sessionlockentity.Bodate = t.Bodate;
                                                        sessionlockentity.Activitytype = t.Activitytype;
                                                        sessionlockentity.Code = tbticketsaleEntity.Tb_ticketsale_id;
                                                        sessionlockentity.Enabled = 1;
                                                        sessionlockentity.DeletionStateCode = 0;
                                                        sessionlockentity.LockCount = 1;
                                                        sessionlockentity.SeatUse = 1;
                                                        sessionlockentity.IsUseSeat = 0;
                                                        sessionlockentity.OrderID = tbticketsaleEntity.Tb_ticketsale_id;
                                                        sessionlockentity.Orderno = tbticketsaleEntity.Orderno.ToString();
                                                        sessionlockentity.PlaceID = t.PlaceID;
                                                        sessionlockentity.Priceareaid = the.Seattype;
                                                        sessionlockentity.SeatId = tt.Code;
                                                        sessionlockentity.OfflineUse = 0;
                                                        sessionlockentity.TerminalNum = "线上下单";
                                                        Htmanager.Add(sessionlockentity);
                                                    }
                                                }
                                            }
                                            if (the.seatsale > 0)
                                            {
                                                foreach (var tt in tActivitySessionSeatEntityLst)
                                                {
                                                    if (tt.ActivitySessionID == t.Id && tt.SeatType == the.Seattype)
                                                    {
                                                        tActivitySessionLockEntity sessionlockentity = new tActivitySessionLockEntity();
                                                        sessionlockentity.ActivityID = t.Id;
                                                        sessionlockentity.Bodate = t.Bodate;
                                                        sessionlockentity.Activitytype = t.Activitytype;
                                                        sessionlockentity.Code = tbticketsaleEntity.Tb_ticketsale_id;
                                                        sessionlockentity.Enabled = 1;
                                                        sessionlockentity.DeletionStateCode = 0;
                                                        sessionlockentity.LockCount = 1;
                                                        sessionlockentity.SeatUse = 1;
                                                        sessionlockentity.IsUseSeat = 1;
                                                        sessionlockentity.OrderID = tbticketsaleEntity.Tb_ticketsale_id;
                                                        sessionlockentity.Orderno = tbticketsaleEntity.Orderno.ToString();
                                                        sessionlockentity.PlaceID = t.PlaceID;
                                                        sessionlockentity.Priceareaid = the.Seattype;
                                                        sessionlockentity.SeatId = tt.Code;
                                                        sessionlockentity.OfflineUse = 0;
                                                        sessionlockentity.TerminalNum = "线上下单";
                                                        Htmanager.Add(sessionlockentity);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else//已预锁定座位,只能更新一下数据
                                {
                                    strsql = "update tActivitySessionLock set Enabled =1,orderno=" + intret + " where orderID='" + tActivitySessionLockEntityEntityLst[0].OrderID + "'";
                                    helper.ExecuteNonQuery(strsql);
                                }
                            }
                            else if ((t.Activitytype == 1) && (t.IsTimeToSeat == 1))
                            {
                                // Time-slot sessions raise saleCount and noseatsaleCount without
                                // touching SeatUse. Instead of one lock per seat, each counter
                                // adds one aggregate lock row per kind of count.
                                if (tActivitySessionLockEntityEntityLst.Count == 0)
                                {
                                    //线上下单头寸
                                    foreach (seatlocksale the in seatlocksaleLst)
                                    {
                                        if (the.sessionid == t.Id)
                                        {
                                            strsql = "update tActivitySession set noseatsaleCount=noseatsaleCount+" + the.useatsale + ", saleCount =saleCount+" + the.seatsale + " where Id='" + t.Id + "'";
                                            helper.ExecuteNonQuery(strsql);
                                            if (the.useatsale > 0)
                                            {
                                                tActivitySessionLockEntity sessionlockentity = new tActivitySessionLockEntity();
                                                sessionlockentity.ActivityID = t.Id;
                                                sessionlockentity.Bodate = t.Bodate;
                                                sessionlockentity.Activitytype = t.Activitytype;
                                                sessionlockentity.Code = tbticketsaleEntity.Tb_ticketsale_id;
                                                sessionlockentity.Enabled = 1;
                                                sessionlockentity.DeletionStateCode = 0;
                                                sessionlockentity.LockCount = the.useatsale;
                                                sessionlockentity.SeatUse = 0;
                                                sessionlockentity.IsUseSeat = 0;
                                                sessionlockentity.OrderID = tbticketsaleEntity.Tb_ticketsale_id;
                                                sessionlockentity.Orderno = tbticketsaleEntity.Orderno.ToString();
                                                sessionlockentity.PlaceID = t.PlaceID;
                                                sessionlockentity.Priceareaid = the.Seattype;
                                                sessionlockentity.SeatId = "";
                                                sessionlockentity.OfflineUse = 0;
                                                sessionlockentity.TerminalNum = "线上下单";
                                                Htmanager.Add(sessionlockentity);
                                            }
                                            // An aggregate assigned-place lock uses LockCount
                                            // equal to the counted places and leaves SeatId empty.
                                            if (the.seatsale > 0)
                                            {
                                                tActivitySessionLockEntity sessionlockentity = new tActivitySessionLockEntity();
                                                sessionlockentity.ActivityID = t.Id;
                                                sessionlockentity.Bodate = t.Bodate;
                                                sessionlockentity.Activitytype = t.Activitytype;
                                                sessionlockentity.Code = tbticketsaleEntity.Tb_ticketsale_id;
                                                sessionlockentity.Enabled = 1;
                                                sessionlockentity.DeletionStateCode = 0;
                                                sessionlockentity.LockCount = the.seatsale;
                                                sessionlockentity.SeatUse = 0;
                                                sessionlockentity.IsUseSeat = 1;
                                                sessionlockentity.OrderID = tbticketsaleEntity.Tb_ticketsale_id;
                                                sessionlockentity.Orderno = tbticketsaleEntity.Orderno.ToString();
                                                sessionlockentity.PlaceID = t.PlaceID;
                                                sessionlockentity.Priceareaid = the.Seattype;
                                                sessionlockentity.SeatId = "";
                                                sessionlockentity.OfflineUse = 0;
                                                sessionlockentity.TerminalNum = "线上下单";
                                                Htmanager.Add(sessionlockentity);
                                            }
                                        }
                                    }
                                }
                                else//已预锁定座位,只能更新一下数据
                                {
                                    strsql = "update tActivitySessionLock set Enabled =1,orderno=" + intret + " where orderID='" + tActivitySessionLockEntityEntityLst[0].OrderID + "'";
                                    helper.ExecuteNonQuery(strsql);
                                }
                            }

                            //生成或更新座位信息
                            if (tActivitySessionSeatEntityLst != null && tActivitySessionSeatEntityLst.Count > 0)//如果是入场票的活动，需要写入
                            {
                                // Seat rows are written once for each session visited. The first
                                // pass inserts new seats and gives them Id = Code, so later passes
                                // update those same rows.
                                var Htmanager_2 = new tActivitySessionSeatManager(helper, UserInfo);
                                foreach (var tempseat in tActivitySessionSeatEntityLst)
                                {
                                    tempseat.Orderno = intret.ToString();
                                    if (tempseat.Id == null)
                                    {
                                        tempseat.Id = tempseat.Code;
                                        Htmanager_2.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                        Htmanager_2.AddEntity(tempseat);
                                    }
                                    else
                                    {
                                        Htmanager_2.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                        Htmanager_2.Update(tempseat);
                                    }

                                }
                            }
                        }

                        // statusCode is still empty here unless the member card update failed. In
                        // that case everything written above is rolled back.
                        if (string.IsNullOrEmpty(statusCode))
                        {
                            helper.CommitTransaction();
                            statusCode = StatusCode.OK.ToString();
                            // The success message comes from the booking manager for the OK
                            // status.
                            statusMessage = tbticketsalemanager.GetStateMessage(statusCode);
                        }
                        else
                        {
                            helper.RollbackTransaction();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception rolls back an open transaction before it is rethrown to
                        // the outer handler.
                        if (helper.InTransaction)
                            helper.RollbackTransaction();
                        throw ex;
                    }
                }
                catch (Exception ex)
                {
                    // The exception message reaches the caller through statusMessage as well as by
                    // rethrow.
                    statusMessage = ex.Message;
                    throw ex;
                }
                finally
                {
                    // The booking id is released only when this call added it. The helper is
                    // closed on every exit, including the early returns.
                    if (IsLock)
                    {
                        lock (LockCardCheck)
                        {
                            LockCardCheck.Remove(tbticketsaleEntity.Tb_ticketsale_id);//加入生成售票单的列表
                        }
                    }
                    helper.Close();
                }

            }
            finally
            {
                // Disposes the helper even when closing or a catch block throws.
                if (helper != null) ((IDisposable)helper).Dispose();
            }

            // Returns the new order number after the transaction, or an empty string from the
            // validation returns above.
            return result;
        }

        /// <summary>
        /// Prepares a value for placement inside a single-quoted SQL string literal by doubling
        /// each single quote; null yields an empty string. Example: O'Neil becomes O''Neil. Numeric
        /// values in the queries are concatenated without it.
        /// </summary>
        private static string QuoteSqlText(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }
}
