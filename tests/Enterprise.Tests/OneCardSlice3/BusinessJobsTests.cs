using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Xunit;

namespace Enterprise.Tests.OneCardSlice3
{
    /// <summary>
    /// The slice's own business operations, each through its service as the host serves it.
    /// </summary>
    public class BusinessJobsTests
    {
        private static readonly BaseUserInfo User = new BaseUserInfo { Id = "33", RealName = "三号", UserName = "slice3" };

        private static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static int InsertCard(string cardno)
        {
            FrameworkDb.Query("INSERT INTO card (Cardno, Name, Enabled, DeletionStateCode) VALUES (@p0, 'c', 1, 0)", cardno);
            return Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM card WHERE Cardno = @p0", cardno).Rows[0][0]);
        }

        [Fact]
        public void AddFaceStoresTheFaceAndBindsThePersonToTheCard()
        {
            string cardno = Unique("F");
            int cardId = InsertCard(cardno);
            using (Slice3Host host = new Slice3Host(typeof(tFaceFingerInfoService)))
            {
                ItFaceFingerInfoService client = host.Client<ItFaceFingerInfoService>();
                string statusCode, statusMessage;
                string id = client.AddFace(User, new tFaceFingerInfoEntity { Code = cardno, Name = "张三", Cardno = cardno, Personid = "77", FaceFeature = "feature", FeatureSize = "8" }, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                Assert.Equal(77, Convert.ToInt32(FrameworkDb.Query("SELECT People_id FROM card WHERE Id = @p0", cardId).Rows[0][0]));
                List<tFaceFingerInfoEntity> faces = client.GetList(User, tFaceFingerInfoEntity.FieldCardno, new[] { cardno });
                Assert.Equal("张三", faces.Single().Name);
                Assert.Equal("feature", faces.Single().FaceFeature);
            }
        }

        [Fact]
        public void StockListsUpdateTheKnownStockAndAddTheNewInOneTransaction()
        {
            using (Slice3Host host = new Slice3Host(typeof(ticketkindShopStockService)))
            {
                IticketkindShopStockService client = host.Client<IticketkindShopStockService>();
                string statusCode, statusMessage;
                ticketkindShopStockEntity known = new ticketkindShopStockEntity { Id = Unique("S"), Code = Unique("K"), Name = "矿泉水", Kindno = 5, ShopID = 2, StockCountValid = 10, StockCountAll = 10 };
                client.Add(User, known, out statusCode, out statusMessage);
                known = client.GetEntity(User, known.Id);
                known.StockCountValid = 4;
                ticketkindShopStockEntity added = new ticketkindShopStockEntity { Id = Unique("S"), Code = Unique("K"), Name = "面包", Kindno = 6, ShopID = 2, StockCountValid = 20, StockCountAll = 20 };

                client.Add(User, new List<ticketkindShopStockEntity> { known }, new List<ticketkindShopStockEntity> { added }, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                Assert.Equal(4, client.GetEntity(User, known.Id).StockCountValid);
                Assert.Equal(20, client.GetEntity(User, added.Id).StockCountValid);

                // A failing row rolls the whole list back: the update of the known stock is not kept.
                known.StockCountValid = 1;
                Assert.ThrowsAny<Exception>(() => client.Add(User, new List<ticketkindShopStockEntity> { known }, new List<ticketkindShopStockEntity> { added }, out statusCode, out statusMessage));
                Assert.Equal(4, client.GetEntity(User, known.Id).StockCountValid);
            }
        }

        [Fact]
        public void EquipmentUpdateChangesTheEquipmentAndItsCardTogether()
        {
            string cardno = Unique("E");
            int cardId = InsertCard(cardno);
            using (Slice3Host host = new Slice3Host(typeof(tequipdetailService)))
            {
                ItequipdetailService client = host.Client<ItequipdetailService>();
                string statusCode, statusMessage;
                string code = Unique("Q");
                client.Add(User, new tequipdetailEntity { Code = code, Name = "柜子", Cardno = cardno, Status = 0 }, out statusCode, out statusMessage);
                tequipdetailEntity equip = client.GetEntity(User, client.GetIdByCode(User, code));
                equip.Status = 1;
                equip.RentCount = 3;
                cardEntity card = new cardEntity { Id = cardId, Cardno = cardno, Name = "租用卡", Description = "柜子" + code, Enabled = 1 };

                Assert.Equal(1, client.Update(User, equip, card, out statusCode, out statusMessage));

                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
                tequipdetailEntity changed = client.GetEntity(User, equip.Id.ToString());
                Assert.Equal(1, changed.Status);
                Assert.Equal(3, changed.RentCount);
                DataRow row = FrameworkDb.Query("SELECT Name, Description FROM card WHERE Id = @p0", cardId).Rows[0];
                Assert.Equal("租用卡", row["Name"]);
                Assert.Equal("柜子" + code, row["Description"]);
            }
        }

        [Fact]
        public void TicketMoneyListCurPropertiesAreSetInBatchesAndRowsDeletedByCodeOrKey()
        {
            string code1 = Unique("M"), code2 = Unique("M");
            FrameworkDb.Query("INSERT INTO ticketmoneyList_Cur (Code, Name, `InOut`, Cardno, DeletionStateCode) VALUES (@p0, 'a', 1, 'c1', 0), (@p1, 'b', 1, 'c2', 0)", code1, code2);
            using (Slice3Host host = new Slice3Host(typeof(ticketmoneyListCurService)))
            {
                IticketmoneyListCurService client = host.Client<IticketmoneyListCurService>();
                string id1 = client.GetIdByCode(User, code1), id2 = client.GetIdByCode(User, code2);

                client.SetBatchProperties(User, new[] { id1, id2 }, ticketmoneyListCurEntity.FieldCardno, new[] { "x1", "x2" });
                Assert.Equal("x1", client.GetProperty(User, id1, ticketmoneyListCurEntity.FieldCardno));
                Assert.Equal("x2", client.GetEntity(User, id2).Cardno);
                Assert.Equal(new[] { "x1", "x2" }, client.GetProperties(User, ticketmoneyListCurEntity.FieldCode, new[] { code1, code2 }, ticketmoneyListCurEntity.FieldCardno).OrderBy(c => c));

                // Arrays of other lengths change nothing and fail.
                Assert.ThrowsAny<Exception>(() => client.SetBatchProperties(User, new[] { id1, id2 }, ticketmoneyListCurEntity.FieldCardno, new[] { "y" }));
                Assert.Equal("x1", client.GetProperty(User, id1, ticketmoneyListCurEntity.FieldCardno));

                Assert.Equal(1, client.SetDeletedByCode(User, code1));
                Assert.Equal("1", client.GetProperty(User, id1, ticketmoneyListCurEntity.FieldDeletionStateCode));
                Assert.Equal("0", client.GetProperty(User, id2, ticketmoneyListCurEntity.FieldDeletionStateCode));
                client.BatchSetDelete(User, new[] { id2 });
                Assert.Equal("1", client.GetProperty(User, id2, ticketmoneyListCurEntity.FieldDeletionStateCode));
            }
        }

        [Fact]
        public void TicketKindUpdateWritesItsShopsAndStockUnderTheKind()
        {
            using (Slice3Host host = new Slice3Host(typeof(ticketkindService)))
            {
                IticketkindService client = host.Client<IticketkindService>();
                string statusCode, statusMessage;
                int code = new Random().Next(100000, int.MaxValue);
                client.Add(User, new ticketkindEntity { Code = code, Name = "成人票", Tfare = 80m }, out statusCode, out statusMessage);
                string id = client.GetIdByCode(User, code.ToString());
                ticketkindEntity kind = client.GetEntity(User, id);
                kind.Name = "成人票(新)";
                string shopCode = Unique("P"), stockId = Unique("S");
                List<ticketkindShopEntity> shops = new List<ticketkindShopEntity> { new ticketkindShopEntity { Code = shopCode, Name = "一店", ShopID = 3, SalePrice = 70m } };
                List<ticketkindShopStockEntity> stocks = new List<ticketkindShopStockEntity> { new ticketkindShopStockEntity { Id = stockId, Code = stockId, Name = "一店库存", ShopID = 3, StockCountValid = 9 } };

                client.Update(User, kind, shops, new List<ticketkindShopStockEntity>(), stocks, new List<tShopCountSetEntity>(), new List<string>(), out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
                Assert.Equal("成人票(新)", client.GetEntity(User, id).Name);
                DataRow shop = FrameworkDb.Query("SELECT Kindno, SalePrice FROM ticket_kind_Shop WHERE Code = @p0", shopCode).Rows[0];
                Assert.Equal(id, shop["Kindno"].ToString());
                Assert.Equal(70m, Convert.ToDecimal(shop["SalePrice"]));
                DataRow stock = FrameworkDb.Query("SELECT Kindno, StockCountValid FROM ticket_kind_Shop_Stock WHERE Id = @p0", stockId).Rows[0];
                Assert.Equal(id, stock["Kindno"].ToString());
                Assert.Equal(9, Convert.ToInt32(stock["StockCountValid"]));
            }
        }

        [Fact]
        public void FaceDownloadIsWrittenWithItsMachineTaskAndBothAreUpdatedTogether()
        {
            using (Slice3Host host = new Slice3Host(typeof(tFaceFingerInfoDownLoadService)))
            {
                ItFaceFingerInfoDownLoadService client = host.Client<ItFaceFingerInfoDownLoadService>();
                string statusCode, statusMessage, idNumber = Unique("ID");
                tFaceFingerInfoDownLoadEntity download = new tFaceFingerInfoDownLoadEntity { Code = idNumber, Name = "李四", IDNumber = idNumber, EquipID = 4, T_FaceFingerInfoID = 12 };
                tFaceMachineTaskEntity task = new tFaceMachineTaskEntity { Code = idNumber, Name = "下发", IDNumber = idNumber, EquipID = 4, TaskType = 1, Status = 0 };

                string result = client.Add(User, download, task, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                DataRow downloadRow = FrameworkDb.Query("SELECT Id, EquipID FROM t_FaceFingerInfo_DownLoad WHERE IDNumber = @p0", idNumber).Rows[0];
                Assert.Equal(4, Convert.ToInt32(downloadRow["EquipID"]));
                // The task takes the key that the download's Add returned (the manager returns it on Access/SQLite only).
                DataRow taskRow = FrameworkDb.Query("SELECT Id, Status, T_FaceFingerInfo_DownLoadID FROM t_FaceMachineTask WHERE IDNumber = @p0", idNumber).Rows[0];
                Assert.Equal(ConvertUtil.ToInt32(result), Convert.ToInt32(taskRow["T_FaceFingerInfo_DownLoadID"]));

                task.Id = Convert.ToInt32(taskRow["Id"]);
                task.Status = 2;
                client.Update(User, null, task, out statusCode, out statusMessage);
                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
                Assert.Equal(2, Convert.ToInt32(FrameworkDb.Query("SELECT Status FROM t_FaceMachineTask WHERE Id = @p0", task.Id).Rows[0][0]));
            }
        }

        [Fact]
        public void DebtIsRecordedAndItsPayWayUpdatedInOneTransaction()
        {
            string code = Unique("W");
            int orderno = new Random().Next(100000, int.MaxValue);
            string statusCode, statusMessage;
            string payWayId;
            using (Slice3Host host = new Slice3Host(typeof(ticketpaywayService)))
            {
                IticketpaywayService payWays = host.Client<IticketpaywayService>();
                payWays.Add(User, new ticketpaywayEntity { Code = code, Name = "现金", Orderno = orderno, Rec_money = 50m }, out statusCode, out statusMessage);
                payWayId = payWays.GetIdByCode(User, code);
            }
            using (Slice3Host host = new Slice3Host(typeof(tDebtRecordService)))
            {
                ItDebtRecordService client = host.Client<ItDebtRecordService>();
                ticketpaywayEntity payWay = new ticketpaywayEntity { Id = int.Parse(payWayId), Code = code, Name = "挂账", Orderno = orderno, Rec_money = 50m, Debt = "1", DebtPeople = "王五" };

                client.Add(User, new tDebtRecordEntity { Code = code, Name = "王五", Orderno = orderno, Ticketpaywayid = payWay.Id, Recmoney = 50m }, null, payWay, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                Assert.Equal(50m, Convert.ToDecimal(FrameworkDb.Query("SELECT Recmoney FROM tDebtRecord WHERE Code = @p0", code).Rows[0][0]));
                DataRow row = FrameworkDb.Query("SELECT Name, Debt, DebtPeople FROM ticketpayway WHERE Id = @p0", payWayId).Rows[0];
                Assert.Equal("挂账", row["Name"]);
                Assert.Equal("王五", row["DebtPeople"]);

                // Without the pay way the update fails and the debt record is rolled back.
                string code2 = Unique("W");
                Assert.ThrowsAny<Exception>(() => client.Add(User, new tDebtRecordEntity { Code = code2, Name = "赵六", Recmoney = 5m }, null, null, out statusCode, out statusMessage));
                Assert.Equal(0, FrameworkDb.Query("SELECT * FROM tDebtRecord WHERE Code = @p0", code2).Rows.Count);
            }
        }

        [Fact]
        public void LogonUserAddNewAddsANewNameAndOnlyChangesThePasswordOfAKnownOne()
        {
            string userName = Unique("u");
            using (Slice3Host host = new Slice3Host(typeof(tLogonUserService)))
            {
                ItLogonUserService client = host.Client<ItLogonUserService>();
                string statusCode, statusMessage;
                client.AddNew(User, new tLogonUserEntity { Code = userName, Name = "甲", UserName = userName, Password = "p1" }, out statusCode, out statusMessage);
                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);

                client.AddNew(User, new tLogonUserEntity { Code = Unique("c"), Name = "乙", UserName = " " + userName + " ", Password = "p2" }, out statusCode, out statusMessage);

                DataTable rows = FrameworkDb.Query("SELECT Name, Password FROM tLogonUser WHERE UserName = @p0", userName);
                Assert.Equal(1, rows.Rows.Count);
                Assert.Equal("甲", rows.Rows[0]["Name"]);
                Assert.Equal("p2", rows.Rows[0]["Password"]);
            }
        }

        [Fact]
        public void TopUpWithDeductionSavesTheFormItsPayWaysRecordAndDeductionsUnderOneOrderNumber()
        {
            string code = Unique("D");
            using (Slice3Host host = new Slice3Host(typeof(TicketDKRecordService)))
            {
                ITicketDKRecordService client = host.Client<ITicketDKRecordService>();
                string statusCode, statusMessage;
                string czRecordId = client.SaveMain(User, new CZRecordEntity { Code = code, Name = "补款" }, new tpaidformainEntity { Code = code, Name = "补款单" },
                    new List<ticketpaywayEntity> { new ticketpaywayEntity { Code = code, Name = "现金", Rec_money = 30m } }, new List<tPayInfoEntity>(),
                    new tpaidfordetailEntity { Code = code, Name = "明细" }, new List<TicketDKRecordEntity> { new TicketDKRecordEntity { Code = code, Name = "扣款" } }, null,
                    out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                int orderno = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM " + tpaidformainEntity.TableName + " WHERE Code = @p0", code).Rows[0][0]);
                Assert.Equal(orderno, Convert.ToInt32(FrameworkDb.Query("SELECT Parentid FROM " + tpaidfordetailEntity.TableName + " WHERE Code = @p0", code).Rows[0][0]));
                Assert.Equal(orderno, Convert.ToInt32(FrameworkDb.Query("SELECT Orderno FROM " + ticketpaywayEntity.TableName + " WHERE Code = @p0", code).Rows[0][0]));
                Assert.Equal(orderno, Convert.ToInt32(FrameworkDb.Query("SELECT Orderno FROM " + CZRecordEntity.TableName + " WHERE Code = @p0", code).Rows[0][0]));
                DataRow deduction = FrameworkDb.Query("SELECT Orderno, CZRecordID FROM " + TicketDKRecordEntity.TableName + " WHERE Code = @p0", code).Rows[0];
                Assert.Equal(orderno, Convert.ToInt32(deduction["Orderno"]));
                Assert.Equal(czRecordId ?? string.Empty, deduction["CZRecordID"] as string ?? string.Empty);
            }
        }
    }
}
