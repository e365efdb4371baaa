using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Xunit;

namespace Enterprise.Tests.OneCardSlice1
{
    /// <summary>
    /// The slice's own business operations through the host: catering orders and their return, mobile-pay splits,
    /// merchants, card stock.
    /// </summary>
    [Collection("OneCardSlice1Host")]
    public class BusinessJobsTests
    {
        private readonly Slice1Host host;
        private readonly BaseUserInfo user = Slice1Host.User();

        public BusinessJobsTests(Slice1Host host)
        {
            this.host = host;
        }

        private static string NewId()
        {
            return Guid.NewGuid().ToString();
        }

        private static string NewCode()
        {
            return "J" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        private static int Count(string sql, params object[] values)
        {
            return Convert.ToInt32(FrameworkDb.Query(sql, values).Rows[0][0]);
        }

        private static DataRow Row(string sql, params object[] values)
        {
            return FrameworkDb.Query(sql, values).Rows[0];
        }

        private int NewTable(string code)
        {
            FrameworkDb.Query("INSERT INTO CanYinTable (Code, Name, State, Icount, DeletionStateCode, Enabled, SortCode) VALUES (@p0, '一号桌', 0, 4, 0, 1, 1)", code);
            return Convert.ToInt32(Row("SELECT Id FROM CanYinTable WHERE Code = @p0", code)[0]);
        }

        [Fact]
        public void CateringOrderSavesMainDetailsTableRecordAndTakesTheTable()
        {
            ICateringMainService client = host.Client<ICateringMainService>("CateringMainService");
            string tableCode = NewCode();
            int tableId = NewTable(tableCode);
            string mainId = NewId();
            var main = new CateringMainEntity { Id = mainId, Code = NewCode(), State = 1, CountPeople = 3, WillMoney = 58m, DeletionStateCode = 0, Enabled = 1 };
            var details = new List<CateringDetailEntity>
            {
                new CateringDetailEntity { Id = NewId(), MainBill = mainId, TableID = tableId.ToString(), Name = "宫保鸡丁", Price = 28m, SaleCount = 1, WillMoney = 28m, DeletionStateCode = 0 },
                new CateringDetailEntity { Id = NewId(), MainBill = mainId, TableID = tableId.ToString(), Name = "米饭", Price = 15m, SaleCount = 2, WillMoney = 30m, DeletionStateCode = 0 }
            };
            var records = new List<CateringTableRcordEntity> { new CateringTableRcordEntity { Id = NewId(), MainBill = mainId, TableID = tableId.ToString(), CountPeople = 3, DeletionStateCode = 0 } };
            var tables = new List<CanYinTableEntity> { new CanYinTableEntity { Id = tableId, Code = tableCode, Name = "一号桌", State = 1, Icount = 4, MainID = mainId, Peoplecount = 3, DeletionStateCode = 0, Enabled = 1, SortCode = 1 } };
            string statusCode, statusMessage;

            client.Add(user, main, details, tables, records, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(58m, Convert.ToDecimal(Row("SELECT WillMoney FROM CateringMain WHERE Id = @p0", mainId)[0]));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM CateringDetail WHERE MainBill = @p0", mainId));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM CateringTableRcord WHERE MainBill = @p0", mainId));
            DataRow table = Row("SELECT State, MainID, Peoplecount FROM CanYinTable WHERE Id = @p0", tableId);
            Assert.Equal(1, Convert.ToInt32(table["State"]));
            Assert.Equal(mainId, table["MainID"]);
        }

        [Fact]
        public void CateringOrderThatFailsPartWayLeavesNothingBehind()
        {
            ICateringMainService client = host.Client<ICateringMainService>("CateringMainService");
            string mainId = NewId();
            string detailId = NewId();
            var details = new List<CateringDetailEntity>
            {
                new CateringDetailEntity { Id = detailId, MainBill = mainId, Name = "茶", Price = 5m, SaleCount = 1 },
                new CateringDetailEntity { Id = detailId, MainBill = mainId, Name = "茶", Price = 5m, SaleCount = 1 }
            };
            string statusCode, statusMessage;

            Assert.ThrowsAny<FaultException>(() => client.Add(user, new CateringMainEntity { Id = mainId, Code = NewCode() }, details,
                new List<CanYinTableEntity>(), new List<CateringTableRcordEntity>(), out statusCode, out statusMessage));

            Assert.Equal(0, Count("SELECT COUNT(*) FROM CateringMain WHERE Id = @p0", mainId));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM CateringDetail WHERE MainBill = @p0", mainId));
        }

        [Fact]
        public void CateringReturnUpdatesTheDetailRunsItsStatementsAndKeepsTheReturnRecord()
        {
            ICateringMainService client = host.Client<ICateringMainService>("CateringMainService");
            string mainId = NewId();
            var detail = new CateringDetailEntity { Id = NewId(), Code = NewCode(), MainBill = mainId, Name = "鱼", Price = 60m, SaleCount = 2, WillMoney = 120m, BillState = 0, DeletionStateCode = 0 };
            string statusCode, statusMessage;
            client.Add(user, new CateringMainEntity { Id = mainId, Code = NewCode(), State = 1, WillMoney = 120m }, new List<CateringDetailEntity> { detail },
                new List<CanYinTableEntity>(), new List<CateringTableRcordEntity>(), out statusCode, out statusMessage);

            string backOrderno = NewCode();
            detail.SaleCount = 1;
            detail.WillMoney = 60m;
            detail.BackOrderno = backOrderno;
            client.Update2(user, new List<string> { "UPDATE CateringMain SET WillMoney = 60 WHERE Id = '" + mainId + "'" },
                new List<CateringDetailEntity> { detail }, out statusCode, out statusMessage);
            ICateringDetailBackService backs = host.Client<ICateringDetailBackService>("CateringDetailBackService");
            string backId = NewId();
            backs.Add(user, new CateringDetailBackEntity { Id = backId, Code = NewCode(), MainBill = mainId, Name = "鱼", Price = 60m, SaleCount = 1, BackOrderno = backOrderno, DeletionStateCode = 0 }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            DataRow row = Row("SELECT SaleCount, WillMoney, BackOrderno FROM CateringDetail WHERE Id = @p0", detail.Id);
            Assert.Equal(1, Convert.ToInt32(row["SaleCount"]));
            Assert.Equal(backOrderno, row["BackOrderno"]);
            Assert.Equal(60m, Convert.ToDecimal(Row("SELECT WillMoney FROM CateringMain WHERE Id = @p0", mainId)[0]));
            Assert.Equal(backOrderno, backs.GetEntity(user, backId).BackOrderno);
        }

        [Fact]
        public void MobilePaySplitBuildsTheMainRowWithItsSplitsAndRollsBackAFailedOne()
        {
            IMobilePaySplitMainService client = host.Client<IMobilePaySplitMainService>("MobilePaySplitMainService");
            string mainId = NewId();
            var splits = new List<MobilePaySplitDetailEntity>
            {
                new MobilePaySplitDetailEntity { Id = NewId(), Transaction_id = mainId, Account = "商户甲", AllMoney = 100m, BillMoney = 70m, Rate = 0.7m },
                new MobilePaySplitDetailEntity { Id = NewId(), Transaction_id = mainId, Account = "商户乙", AllMoney = 100m, BillMoney = 30m, Rate = 0.3m }
            };
            string statusCode, statusMessage;

            client.BuildFenZhan(user, new MobilePaySplitMainEntity { Id = mainId, Transaction_id = mainId, AllMoney = 100m, PayID = 3, Orderno = 9 }, splits, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(100m, Convert.ToDecimal(Row("SELECT AllMoney FROM MobilePaySplitMain WHERE Id = @p0", mainId)[0]));
            Assert.Equal(100m, Convert.ToDecimal(Row("SELECT SUM(BillMoney) FROM MobilePaySplitDetail WHERE Transaction_id = @p0", mainId)[0]));

            string failedId = NewId();
            splits[1].Id = splits[0].Id = NewId();
            Assert.ThrowsAny<FaultException>(() => client.BuildFenZhan(user, new MobilePaySplitMainEntity { Id = failedId, AllMoney = 100m }, splits, out statusCode, out statusMessage));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM MobilePaySplitMain WHERE Id = @p0", failedId));
        }

        [Fact]
        public void MerchantAddAndUpdateRefuseANameThatIsTaken()
        {
            IMerchantInfoService client = host.Client<IMerchantInfoService>("MerchantInfoService");
            string name = "商户" + NewCode();
            string statusCode, statusMessage;

            client.AddWithCheck(user, new MerchantInfoEntity { Code = NewCode(), Name = name, MerchanTel = "123", DeletionStateCode = 0, Enabled = 1 }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            client.AddWithCheck(user, new MerchantInfoEntity { Code = NewCode(), Name = name }, out statusCode, out statusMessage);
            Assert.Equal("名称已存在", statusMessage);
            Assert.Equal(string.Empty, statusCode);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM MerchantInfo WHERE Name = @p0", name));

            string otherCode = NewCode();
            client.AddWithCheck(user, new MerchantInfoEntity { Code = otherCode, Name = name + "乙" }, out statusCode, out statusMessage);
            MerchantInfoEntity other = client.GetEntityByCode(user, otherCode);
            other.Name = name;
            Assert.Equal(0, client.UpdateWithCheck(user, other, out statusCode, out statusMessage));
            Assert.Equal("名称已存在", statusMessage);
            other.Name = name + "丙";
            other.MerchanTel = "456";
            Assert.Equal(1, client.UpdateWithCheck(user, other, out statusCode, out statusMessage));
            Assert.Equal("456", Row("SELECT MerchanTel FROM MerchantInfo WHERE Code = @p0", otherCode)[0]);
        }

        [Fact]
        public void CardStockComesInTogetherIsFoundByCardnoAndIsHandedOutWithItsRecord()
        {
            ICardStockService client = host.Client<ICardStockService>("CardStockService");
            string cardno1 = NewCode(), cardno2 = NewCode();
            string statusCode, statusMessage;

            client.BatchAdd(user, new List<CardStockEntity>
            {
                new CardStockEntity { Code = cardno1, Cardno = cardno1, LogicCode = "000101", Kind_no = 5, Status = 0, DeletionStateCode = 0, Enabled = 1 },
                new CardStockEntity { Code = cardno2, Cardno = cardno2, LogicCode = "000102", Kind_no = 5, Status = 0, DeletionStateCode = 0, Enabled = 1 }
            }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            CardStockEntity stock = client.GetEntityByCardno(user, cardno2);
            Assert.Equal("000102", stock.LogicCode);
            Assert.Equal(5, stock.Kind_no);

            stock.Status = 1;
            client.LingPiao(user, new List<CardStockEntity> { stock }, new List<m3detailEntity> { new m3detailEntity { Cardno = cardno2, CardType = 5, M_outuser = "领用人" } }, out statusCode, out statusMessage);
            Assert.Equal(1, Convert.ToInt32(Row("SELECT Status FROM CardStock WHERE Cardno = @p0", cardno2)[0]));
            Assert.Equal("领用人", Row("SELECT M_outuser FROM m3_detail WHERE Cardno = @p0", cardno2)[0]);
            Assert.Equal(0, Convert.ToInt32(Row("SELECT Status FROM CardStock WHERE Cardno = @p0", cardno1)[0]));
        }

        [Fact]
        public void CardStockBatchThatFailsPartWayAddsNone()
        {
            ICardStockService client = host.Client<ICardStockService>("CardStockService");
            string cardno = NewCode();
            string statusCode, statusMessage;

            Assert.ThrowsAny<FaultException>(() => client.BatchAdd(user, new List<CardStockEntity>
            {
                new CardStockEntity { Code = cardno, Cardno = cardno },
                new CardStockEntity { Code = cardno, Cardno = cardno, Name = new string('长', 300) }
            }, out statusCode, out statusMessage));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM CardStock WHERE Cardno = @p0", cardno));
        }
    

        [Fact]
        public void LockerUseTakesALockerForACardAndUpdatesItOnTheSecondCall()
        {
            ILockerUseMainService client = host.Client<ILockerUseMainService>("LockerUseMainService");
            string lockerCode = NewCode(), cardno = NewCode();
            FrameworkDb.Query("INSERT INTO tequip_detail (Code, Name, Lockerid, Status, DeletionStateCode, Enabled) VALUES (@p0, '柜门1', 7, 0, 0, 1)", lockerCode);
            int equipId = Convert.ToInt32(Row("SELECT Id FROM tequip_detail WHERE Code = @p0", lockerCode)[0]);
            var equip = new tequipdetailEntity { Id = equipId, Code = lockerCode, Name = "柜门1", Lockerid = 7, Status = 1, Cardno = cardno, DeletionStateCode = 0, Enabled = 1 };
            var use = new LockerUseMainEntity { Code = NewCode(), Cardno = cardno, LockerID = 7, Tequip_detail_Id = equipId, UserCount = 1, Status = 1, DeletionStateCode = 0 };
            var detail = new LockerUseDetaiEntity { Name = "寄存", Cardno = cardno, LockerID = 7, Tequip_detail_Id = equipId, IDNumber = "ID" + cardno, DeletionStateCode = 0 };
            string statusCode, statusMessage;

            client.Add(user, equip, use, detail, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            DataRow locker = Row("SELECT Status, Cardno FROM tequip_detail WHERE Id = @p0", equipId);
            Assert.Equal(1, Convert.ToInt32(locker["Status"]));
            Assert.Equal(cardno, locker["Cardno"]);
            DataRow main = Row("SELECT Id, Status FROM LockerUseMain WHERE Cardno = @p0", cardno);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM LockerUseDetai WHERE Cardno = @p0", cardno));

            use.Id = Convert.ToInt32(main["Id"]);
            use.Status = 2;
            equip.Status = 0;
            detail.Id = Convert.ToInt32(Row("SELECT Id FROM LockerUseDetai WHERE Cardno = @p0", cardno)[0]);
            client.Add(user, equip, use, detail, out statusCode, out statusMessage);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM LockerUseMain WHERE Cardno = @p0", cardno));
            Assert.Equal(2, Convert.ToInt32(Row("SELECT Status FROM LockerUseMain WHERE Id = @p0", use.Id)[0]));
            Assert.Equal(use.Id.ToString(), Row("SELECT Code FROM LockerUseDetai WHERE Id = @p0", detail.Id)[0]);
            Assert.Equal(0, Convert.ToInt32(Row("SELECT Status FROM tequip_detail WHERE Id = @p0", equipId)[0]));
        }

        [Fact]
        public void StaffDeleteDropsTheCardBindingOfItsIdNumberAndMarksTheStaffDeleted()
        {
            IBaseStaffNewService client = host.Client<IBaseStaffNewService>("BaseStaffNewService");
            string code = NewCode(), idNumber = "ID" + NewCode();
            string statusCode, statusMessage;
            client.Add(user, new BaseStaffNewEntity { Code = code, Name = "张三", IDNumber = idNumber, DeletionStateCode = 0, Enabled = 1 }, out statusCode, out statusMessage);
            FrameworkDb.Query("INSERT INTO t_CardNoAndPeople (Code, Cardno, IDNumber) VALUES (@p0, @p0, @p1)", code, idNumber);
            BaseStaffNewEntity staff = client.GetEntityByCode(user, code);

            Assert.Equal(1, client.Delete(user, staff));

            Assert.Equal(0, Count("SELECT COUNT(*) FROM t_CardNoAndPeople WHERE IDNumber = @p0", idNumber));
            Assert.Equal(1, Convert.ToInt32(Row("SELECT DeletionStateCode FROM BaseStaffNew WHERE Code = @p0", code)[0]));
        }
    }
}
