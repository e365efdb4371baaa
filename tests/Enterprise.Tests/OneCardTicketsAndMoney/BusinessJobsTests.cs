/*
 * Tests the business operations of the ticket, card and money services, each called through a
 * client proxy from a TicketsAndMoneyHost that serves one service type. A test seeds rows with
 * FrameworkDb.Query, calls the operation and reads the tables back to see what was written. Codes
 * and ids come from Unique, so each test finds only its own rows in a database that is never
 * cleaned. Several tests also force a failure, with a null argument, a repeated row or bad SQL,
 * and check that nothing from that call was kept. One call runs in-process through DBServiceHelper
 * instead of a host.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Xunit;

namespace Enterprise.Tests.OneCardTicketsAndMoney
{
    /// <summary>
    /// The ticket, card and money services' own business operations, each through its service as the host serves it.
    /// </summary>
    public class BusinessJobsTests
    {
        /// <summary>
        /// The caller passed to every service call except the table-change theory, which builds its
        /// own user with a MerchantID. It is static and never changed, so the tests can share it.
        /// </summary>
        private static readonly BaseUserInfo User = new BaseUserInfo { Id = "33", RealName = "三号", UserName = "ticketsAndMoney" };

        /// <summary>
        /// Builds a code from the prefix and the first 10 hex digits of a new GUID in "N" format,
        /// which has no dashes. Unique("F") gives "F" plus 10 hex characters, 11 characters in all.
        /// Tests look up their rows by these codes, so a repeated code could make Rows[0] pick
        /// another test's row.
        /// </summary>
        private static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// Seeds an enabled, undeleted card and returns its database Id. The Id is not known until
        /// the row is stored, so the method queries it back by Cardno. That only works if callers
        /// pass a fresh cardno from Unique.
        /// </summary>
        private static int InsertCard(string cardno)
        {
            // FrameworkDb.Query binds its extra arguments to @p0, @p1 and so on in order. Tests
            // use it for both inserts and selects.
            FrameworkDb.Query("INSERT INTO card (Cardno, Name, Enabled, DeletionStateCode) VALUES (@p0, 'c', 1, 0)", cardno);
            // Rows[0][0] is the first column of the first row. The query throws if no card with
            // this Cardno was stored.
            return Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM card WHERE Cardno = @p0", cardno).Rows[0][0]);
        }

        /// <summary>
        /// Adding a face must also write the person onto the card that has the face's card number.
        /// </summary>
        [Fact]
        public void AddFaceStoresTheFaceAndBindsThePersonToTheCard()
        {
            string cardno = Unique("F");
            // The card has to exist before AddFace, because the test then checks that the card row
            // changed.
            int cardId = InsertCard(cardno);
            // Each host serves a single service type and is disposed at the end of the using
            // block, so a test that needs two services opens two hosts.
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tFaceFingerInfoService)))
            {
                ItFaceFingerInfoService client = host.Client<ItFaceFingerInfoService>();
                string statusCode, statusMessage;
                // The returned id is not used. The face is checked through GetList by card number
                // instead.
                string id = client.AddFace(User, new tFaceFingerInfoEntity { Code = cardno, Name = "张三", Cardno = cardno, Personid = "77", FaceFeature = "feature", FeatureSize = "8" }, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                // Personid is sent as the string "77" but read back from the card's People_id
                // column as an integer. This shows that AddFace updates the seeded card, which has
                // the same Cardno as the face.
                Assert.Equal(77, Convert.ToInt32(FrameworkDb.Query("SELECT People_id FROM card WHERE Id = @p0", cardId).Rows[0][0]));
                // GetList filters on the named field against the given values. Here it is the
                // face's card number, so exactly one face is expected, and Single() throws if
                // there are none or more.
                List<tFaceFingerInfoEntity> faces = client.GetList(User, tFaceFingerInfoEntity.FieldCardno, new[] { cardno });
                Assert.Equal("张三", faces.Single().Name);
                Assert.Equal("feature", faces.Single().FaceFeature);
            }
        }

        /// <summary>
        /// One Add call takes stock rows to update and stock rows to insert. A failure anywhere in
        /// the call undoes all of it.
        /// </summary>
        [Fact]
        public void StockListsUpdateTheKnownStockAndAddTheNewInOneTransaction()
        {
            // Nothing is seeded here. Every stock row is created through the service, and ids and
            // codes come from Unique so they do not collide.
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(ticketkindShopStockService)))
            {
                IticketkindShopStockService client = host.Client<IticketkindShopStockService>();
                string statusCode, statusMessage;
                // Kindno and ShopID are plain numbers; nothing in this test depends on other rows
                // with those values.
                ticketkindShopStockEntity known = new ticketkindShopStockEntity { Id = Unique("S"), Code = Unique("K"), Name = "矿泉水", Kindno = 5, ShopID = 2, StockCountValid = 10, StockCountAll = 10 };
                client.Add(User, known, out statusCode, out statusMessage);
                // The known row is reloaded after Add so that the update carries every stored
                // column and changes only StockCountValid, from 10 to 4.
                known = client.GetEntity(User, known.Id);
                known.StockCountValid = 4;
                ticketkindShopStockEntity added = new ticketkindShopStockEntity { Id = Unique("S"), Code = Unique("K"), Name = "面包", Kindno = 6, ShopID = 2, StockCountValid = 20, StockCountAll = 20 };

                // The first list is the update of the known row and the second is the new row. The
                // assertions below show the first was updated to 4 and the second inserted with
                // 20.
                client.Add(User, new List<ticketkindShopStockEntity> { known }, new List<ticketkindShopStockEntity> { added }, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                Assert.Equal(4, client.GetEntity(User, known.Id).StockCountValid);
                // Both rows can be read by their own Id, because Id was set by the test and not
                // left to the database.
                Assert.Equal(20, client.GetEntity(User, added.Id).StockCountValid);

                // A failing row rolls the whole list back: the update of the known stock is not kept.
                known.StockCountValid = 1;
                // The second list again holds `added`, whose Id is now stored. The test expects
                // that insert to throw. The known row's change to 1 comes first in the same call.
                Assert.ThrowsAny<Exception>(() => client.Add(User, new List<ticketkindShopStockEntity> { known }, new List<ticketkindShopStockEntity> { added }, out statusCode, out statusMessage));
                // The value is still 4, not 1. The update made earlier in the failing call was
                // rolled back.
                Assert.Equal(4, client.GetEntity(User, known.Id).StockCountValid);
            }
        }

        /// <summary>
        /// An equipment update also updates its card in the same call.
        /// </summary>
        [Fact]
        public void EquipmentUpdateChangesTheEquipmentAndItsCardTogether()
        {
            string cardno = Unique("E");
            // The card is seeded first, so the update below can name it by its database Id.
            int cardId = InsertCard(cardno);
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tequipdetailService)))
            {
                ItequipdetailService client = host.Client<ItequipdetailService>();
                string statusCode, statusMessage;
                string code = Unique("Q");
                // Add returns no key that the test uses. The new row is found again through
                // GetIdByCode and GetEntity.
                client.Add(User, new tequipdetailEntity { Code = code, Name = "柜子", Cardno = cardno, Status = 0 }, out statusCode, out statusMessage);
                tequipdetailEntity equip = client.GetEntity(User, client.GetIdByCode(User, code));
                equip.Status = 1;
                equip.RentCount = 3;
                // The card entity carries the seeded card's Id. The Name and Description below are
                // what the update is expected to write onto that row.
                cardEntity card = new cardEntity { Id = cardId, Cardno = cardno, Name = "租用卡", Description = "柜子" + code, Enabled = 1 };

                // Here Update returns 1. The status code is checked on its own in the next
                // assertion.
                Assert.Equal(1, client.Update(User, equip, card, out statusCode, out statusMessage));

                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
                // The Id is turned into a string because GetEntity takes its key as a string.
                tequipdetailEntity changed = client.GetEntity(User, equip.Id.ToString());
                Assert.Equal(1, changed.Status);
                Assert.Equal(3, changed.RentCount);
                // The card is read directly from the table to show that the service wrote it, not
                // just the equipment.
                DataRow row = FrameworkDb.Query("SELECT Name, Description FROM card WHERE Id = @p0", cardId).Rows[0];
                Assert.Equal("租用卡", row["Name"]);
                Assert.Equal("柜子" + code, row["Description"]);
            }
        }

        /// <summary>
        /// Covers batch property writes, reads by key and by code, and soft deletes by code or by
        /// key, on the ticketmoneyList_Cur table.
        /// </summary>
        [Fact]
        public void TicketMoneyListCurPropertiesAreSetInBatchesAndRowsDeletedByCodeOrKey()
        {
            string code1 = Unique("M"), code2 = Unique("M");
            // Two rows go in with one multi-row INSERT. The InOut column name is quoted with
            // backticks.
            FrameworkDb.Query("INSERT INTO ticketmoneyList_Cur (Code, Name, `InOut`, Cardno, DeletionStateCode) VALUES (@p0, 'a', 1, 'c1', 0), (@p1, 'b', 1, 'c2', 0)", code1, code2);
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(ticketmoneyListCurService)))
            {
                IticketmoneyListCurService client = host.Client<IticketmoneyListCurService>();
                // The services work with string keys, so the integer Ids are fetched as strings
                // through GetIdByCode.
                string id1 = client.GetIdByCode(User, code1), id2 = client.GetIdByCode(User, code2);

                // Ids and values are paired by position: id1 gets "x1" and id2 gets "x2" in the
                // Cardno column.
                client.SetBatchProperties(User, new[] { id1, id2 }, ticketmoneyListCurEntity.FieldCardno, new[] { "x1", "x2" });
                Assert.Equal("x1", client.GetProperty(User, id1, ticketmoneyListCurEntity.FieldCardno));
                Assert.Equal("x2", client.GetEntity(User, id2).Cardno);
                // GetProperties finds rows by Code and returns their Cardno values in no
                // guaranteed order, so the result is sorted before it is compared.
                Assert.Equal(new[] { "x1", "x2" }, client.GetProperties(User, ticketmoneyListCurEntity.FieldCode, new[] { code1, code2 }, ticketmoneyListCurEntity.FieldCardno).OrderBy(c => c));

                // Arrays of other lengths change nothing and fail.
                Assert.ThrowsAny<Exception>(() => client.SetBatchProperties(User, new[] { id1, id2 }, ticketmoneyListCurEntity.FieldCardno, new[] { "y" }));
                // After the call with one value for two ids has thrown, id1 still reads "x1".
                Assert.Equal("x1", client.GetProperty(User, id1, ticketmoneyListCurEntity.FieldCardno));

                // SetDeletedByCode reports one affected row. The row stays in the table with
                // DeletionStateCode set to 1, and the other row keeps 0.
                Assert.Equal(1, client.SetDeletedByCode(User, code1));
                Assert.Equal("1", client.GetProperty(User, id1, ticketmoneyListCurEntity.FieldDeletionStateCode));
                Assert.Equal("0", client.GetProperty(User, id2, ticketmoneyListCurEntity.FieldDeletionStateCode));
                // BatchSetDelete does the same soft delete by key. Here it gets only id2.
                client.BatchSetDelete(User, new[] { id2 });
                Assert.Equal("1", client.GetProperty(User, id2, ticketmoneyListCurEntity.FieldDeletionStateCode));
            }
        }

        /// <summary>
        /// Updating a ticket kind also stores its shops and stock with the kind's Id as their
        /// Kindno.
        /// </summary>
        [Fact]
        public void TicketKindUpdateWritesItsShopsAndStockUnderTheKind()
        {
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(ticketkindService)))
            {
                IticketkindService client = host.Client<IticketkindService>();
                string statusCode, statusMessage;
                // For ticket kinds, Code is an int, so a random value from 100000 up to just below
                // int.MaxValue stands in for Unique.
                int code = new Random().Next(100000, int.MaxValue);
                client.Add(User, new ticketkindEntity { Code = code, Name = "成人票", Tfare = 80m }, out statusCode, out statusMessage);
                // GetIdByCode takes the code as a string even though the entity holds an int.
                string id = client.GetIdByCode(User, code.ToString());
                ticketkindEntity kind = client.GetEntity(User, id);
                kind.Name = "成人票(新)";
                string shopCode = Unique("P"), stockId = Unique("S");
                // Neither the shop nor the stock sets Kindno. The assertions show the update
                // writes the kind's Id into both.
                List<ticketkindShopEntity> shops = new List<ticketkindShopEntity> { new ticketkindShopEntity { Code = shopCode, Name = "一店", ShopID = 3, SalePrice = 70m } };
                List<ticketkindShopStockEntity> stocks = new List<ticketkindShopStockEntity> { new ticketkindShopStockEntity { Id = stockId, Code = stockId, Name = "一店库存", ShopID = 3, StockCountValid = 9 } };

                // The empty lists and the empty string list add or change nothing in this test.
                // Only the shop list and the second stock list carry rows.
                client.Update(User, kind, shops, new List<ticketkindShopStockEntity>(), stocks, new List<tShopCountSetEntity>(), new List<string>(), out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
                Assert.Equal("成人票(新)", client.GetEntity(User, id).Name);
                DataRow shop = FrameworkDb.Query("SELECT Kindno, SalePrice FROM ticket_kind_Shop WHERE Code = @p0", shopCode).Rows[0];
                // Kindno is compared as text because the kind's key is a string, while the column
                // comes back as a number.
                Assert.Equal(id, shop["Kindno"].ToString());
                Assert.Equal(70m, Convert.ToDecimal(shop["SalePrice"]));
                DataRow stock = FrameworkDb.Query("SELECT Kindno, StockCountValid FROM ticket_kind_Shop_Stock WHERE Id = @p0", stockId).Rows[0];
                Assert.Equal(id, stock["Kindno"].ToString());
                Assert.Equal(9, Convert.ToInt32(stock["StockCountValid"]));
            }
        }

        /// <summary>
        /// A face download and its machine task are added together, and the pair can later be
        /// updated with only the task given.
        /// </summary>
        [Fact]
        public void FaceDownloadIsWrittenWithItsMachineTaskAndBothAreUpdatedTogether()
        {
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tFaceFingerInfoDownLoadService)))
            {
                ItFaceFingerInfoDownLoadService client = host.Client<ItFaceFingerInfoDownLoadService>();
                string statusCode, statusMessage, idNumber = Unique("ID");
                // IDNumber, Code and the task's IDNumber all share one unique value, so both rows
                // can be found by it.
                tFaceFingerInfoDownLoadEntity download = new tFaceFingerInfoDownLoadEntity { Code = idNumber, Name = "李四", IDNumber = idNumber, EquipID = 4, T_FaceFingerInfoID = 12 };
                tFaceMachineTaskEntity task = new tFaceMachineTaskEntity { Code = idNumber, Name = "下发", IDNumber = idNumber, EquipID = 4, TaskType = 1, Status = 0 };

                // Add returns the download's new key. The task gets the same key in its download
                // column.
                string result = client.Add(User, download, task, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                DataRow downloadRow = FrameworkDb.Query("SELECT Id, EquipID FROM t_FaceFingerInfo_DownLoad WHERE IDNumber = @p0", idNumber).Rows[0];
                Assert.Equal(4, Convert.ToInt32(downloadRow["EquipID"]));
                // The task takes the download's new key, which Add hands back.
                Assert.Equal(downloadRow["Id"].ToString(), result);
                DataRow taskRow = FrameworkDb.Query("SELECT Id, Status, T_FaceFingerInfo_DownLoadID FROM t_FaceMachineTask WHERE IDNumber = @p0", idNumber).Rows[0];
                // The returned key is a string, so it is converted with ConvertUtil before it is
                // compared with the task's integer column.
                Assert.Equal(ConvertUtil.ToInt32(result), Convert.ToInt32(taskRow["T_FaceFingerInfo_DownLoadID"]));

                // The task entity sent to Add had no Id, so the stored Id is copied in before the
                // update can name the row.
                task.Id = Convert.ToInt32(taskRow["Id"]);
                task.Status = 2;
                // The download argument is null. The update still succeeds and changes the task's
                // Status from 0 to 2.
                client.Update(User, null, task, out statusCode, out statusMessage);
                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
                Assert.Equal(2, Convert.ToInt32(FrameworkDb.Query("SELECT Status FROM t_FaceMachineTask WHERE Id = @p0", task.Id).Rows[0][0]));
            }
        }

        /// <summary>
        /// A debt record is added together with a change to its pay way. A missing pay way rolls
        /// the record back.
        /// </summary>
        [Fact]
        public void DebtIsRecordedAndItsPayWayUpdatedInOneTransaction()
        {
            string code = Unique("W");
            // Orderno is random in the same range as the kind codes and links the pay way to the
            // debt record.
            int orderno = new Random().Next(100000, int.MaxValue);
            string statusCode, statusMessage;
            string payWayId;
            // The pay way is made through its own service in a first host. That host is disposed
            // before the debt service is hosted in a second one.
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(ticketpaywayService)))
            {
                IticketpaywayService payWays = host.Client<IticketpaywayService>();
                payWays.Add(User, new ticketpaywayEntity { Code = code, Name = "现金", Orderno = orderno, Rec_money = 50m }, out statusCode, out statusMessage);
                payWayId = payWays.GetIdByCode(User, code);
            }
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tDebtRecordService)))
            {
                ItDebtRecordService client = host.Client<ItDebtRecordService>();
                // This entity has the stored pay way's Id with a new Name, Debt and DebtPeople.
                // The debt Add is expected to write these over the stored row.
                ticketpaywayEntity payWay = new ticketpaywayEntity { Id = int.Parse(payWayId), Code = code, Name = "挂账", Orderno = orderno, Rec_money = 50m, Debt = "1", DebtPeople = "王五" };

                // The null argument is not needed here. The pay way is what makes this Add also
                // update the ticketpayway row.
                client.Add(User, new tDebtRecordEntity { Code = code, Name = "王五", Orderno = orderno, Ticketpaywayid = payWay.Id, Recmoney = 50m }, null, payWay, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                Assert.Equal(50m, Convert.ToDecimal(FrameworkDb.Query("SELECT Recmoney FROM tDebtRecord WHERE Code = @p0", code).Rows[0][0]));
                // The pay way is read back by the Id string from GetIdByCode; the query binds it
                // as a parameter.
                DataRow row = FrameworkDb.Query("SELECT Name, Debt, DebtPeople FROM ticketpayway WHERE Id = @p0", payWayId).Rows[0];
                Assert.Equal("挂账", row["Name"]);
                Assert.Equal("王五", row["DebtPeople"]);

                // Without the pay way the update fails and the debt record is rolled back.
                string code2 = Unique("W");
                // The pay way is null here. The test expects the whole call to throw, and the
                // record under code2 must not remain.
                Assert.ThrowsAny<Exception>(() => client.Add(User, new tDebtRecordEntity { Code = code2, Name = "赵六", Recmoney = 5m }, null, null, out statusCode, out statusMessage));
                Assert.Equal(0, FrameworkDb.Query("SELECT * FROM tDebtRecord WHERE Code = @p0", code2).Rows.Count);
            }
        }

        /// <summary>
        /// AddNew either inserts a new logon user or, for a name that is already stored, changes
        /// only its password.
        /// </summary>
        [Fact]
        public void LogonUserAddNewAddsANewNameAndOnlyChangesThePasswordOfAKnownOne()
        {
            string userName = Unique("u");
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tLogonUserService)))
            {
                ItLogonUserService client = host.Client<ItLogonUserService>();
                string statusCode, statusMessage;
                // The first call stores a new user named userName with password "p1".
                client.AddNew(User, new tLogonUserEntity { Code = userName, Name = "甲", UserName = userName, Password = "p1" }, out statusCode, out statusMessage);
                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);

                // The name is padded with spaces, and Code and Name differ from the first call.
                // The assertions show the padded name matches the stored user after trimming.
                client.AddNew(User, new tLogonUserEntity { Code = Unique("c"), Name = "乙", UserName = " " + userName + " ", Password = "p2" }, out statusCode, out statusMessage);

                DataTable rows = FrameworkDb.Query("SELECT Name, Password FROM tLogonUser WHERE UserName = @p0", userName);
                // Only one row has this UserName, so the padded call did not add a user.
                Assert.Equal(1, rows.Rows.Count);
                Assert.Equal("甲", rows.Rows[0]["Name"]);
                // Name still holds the first call's value, but Password now holds "p2". The second
                // call only changed the password.
                Assert.Equal("p2", rows.Rows[0]["Password"]);
            }
        }

        /// <summary>
        /// A top-up with deduction writes its form, pay ways, top-up record, detail and deductions
        /// in one call, all linked to the form's Id.
        /// </summary>
        [Fact]
        public void TopUpWithDeductionSavesTheFormItsPayWaysRecordAndDeductionsUnderOneOrderNumber()
        {
            string code = Unique("D");
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(TicketDKRecordService)))
            {
                ITicketDKRecordService client = host.Client<ITicketDKRecordService>();
                string statusCode, statusMessage;
                // All the rows share one code so they can be found in their separate tables. The
                // pay way list has one cash row of 30, the pay info list is empty, and the last
                // argument is null.
                string czRecordId = client.SaveMain(User, new CZRecordEntity { Code = code, Name = "补款" }, new tpaidformainEntity { Code = code, Name = "补款单" },
                    new List<ticketpaywayEntity> { new ticketpaywayEntity { Code = code, Name = "现金", Rec_money = 30m } }, new List<tPayInfoEntity>(),
                    new tpaidfordetailEntity { Code = code, Name = "明细" }, new List<TicketDKRecordEntity> { new TicketDKRecordEntity { Code = code, Name = "扣款" } }, null,
                    out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                // The stored form's Id is the order number that every other row is expected to
                // carry.
                int orderno = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM " + tpaidformainEntity.TableName + " WHERE Code = @p0", code).Rows[0][0]);
                // The detail links to the form through Parentid, not Orderno.
                Assert.Equal(orderno, Convert.ToInt32(FrameworkDb.Query("SELECT Parentid FROM " + tpaidfordetailEntity.TableName + " WHERE Code = @p0", code).Rows[0][0]));
                Assert.Equal(orderno, Convert.ToInt32(FrameworkDb.Query("SELECT Orderno FROM " + ticketpaywayEntity.TableName + " WHERE Code = @p0", code).Rows[0][0]));
                Assert.Equal(orderno, Convert.ToInt32(FrameworkDb.Query("SELECT Orderno FROM " + CZRecordEntity.TableName + " WHERE Code = @p0", code).Rows[0][0]));
                DataRow deduction = FrameworkDb.Query("SELECT Orderno, CZRecordID FROM " + TicketDKRecordEntity.TableName + " WHERE Code = @p0", code).Rows[0];
                Assert.Equal(orderno, Convert.ToInt32(deduction["Orderno"]));
                // The returned id and the stored CZRecordID are both turned into text. `as string`
                // gives null for a database null, so a null on both sides compares as empty.
                Assert.Equal(czRecordId ?? string.Empty, deduction["CZRecordID"] as string ?? string.Empty);
            }
        }

        /// <summary>
        /// CountMoney either charges a fixed sum per locker or charges by elapsed time, measured
        /// against the database server's clock.
        /// </summary>
        [Fact]
        public void CountMoneyChargesAFixedSumPerLockerOrByTheTimeUntilTheServerClock()
        {
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(TimeCountPayService)))
            {
                ITimeCountPayService client = host.Client<ITimeCountPayService>();
                string statusCode, statusMessage, msg;
                string perLocker = Unique("T"), byTime = Unique("T");
                // CountType 1 is the fixed charge. DCMoney 6.5 is charged whatever the rental
                // time.
                client.Add(User, new TimeCountPayEntity { Code = perLocker, Name = "按次", CountType = 1, DCMoney = 6.5m }, out statusCode, out statusMessage);
                // CountType 0 charges by time. There is no free time, the first hour costs 10, and
                // every later hour or part of one costs 5. SecondeMoney is the field's own
                // spelling.
                client.Add(User, new TimeCountPayEntity { Code = byTime, Name = "按时", CountType = 0, FreeTimeHour = 0, FreeTimeMinute = 0, FirstHour = 1, FirstMinute = 0, FirstMoney = 10m, SecondHour = 1, SecondMinute = 0, SecondeMoney = 5m }, out statusCode, out statusMessage);
                // The rental began 150 minutes ago. After the first 60 minutes, 90 remain, which
                // starts two more hours. Any elapsed time from 121 to 180 minutes gives the same
                // total, so a small difference between clocks changes nothing.
                LockersRightEntity rent = new LockersRightEntity { Starttime = DateTime.Now.AddMinutes(-150) };

                // The pricing plan is picked by the key of the stored row, so both plans can be
                // priced against the same rental.
                Assert.Equal(6.5m, client.CountMoney(User, client.GetIdByCode(User, perLocker), rent, out msg));
                // The message begins with the per-count label followed by the amount, 6.5.
                Assert.StartsWith("单个数量收费：[6.5", msg);

                // By time, to the server clock (CONVERT(datetime,GETDATE(),120)): the first hour 10, then 5 an hour begun.
                Assert.Equal(20m, client.CountMoney(User, client.GetIdByCode(User, byTime), rent, out msg));
                // 10 for the first hour plus 2 × 5 for the next two gives 20.00, as the message
                // prints it.
                Assert.Contains("总计收费：[20.00]", msg);
            }
        }

        /// <summary>
        /// Each way of adding a ticket kind gives the kind a new code and writes its lists with the
        /// key it returns.
        /// </summary>
        [Fact]
        public void TicketKindJobsNumberTheKindAndWriteTheirListsUnderTheKeyTheyHandBack()
        {
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(ticketkindService)))
            {
                IticketkindService client = host.Client<IticketkindService>();
                string statusCode, statusMessage, code = Unique("K");
                // Every kind is tagged with `code` in its Description, so the kinds made in this
                // test, and the two imported ones above all, can be found again.
                Func<string, ticketkindEntity> kind = name => new ticketkindEntity { Name = name, Description = code };
                // Add with special prices returns the new kind's key. The special price row,
                // marked with `code`, should carry that key in RoomTypeID.
                string room = client.Add(User, kind("房型"), new List<RoomTypeSpecialPriceEntity> { new RoomTypeSpecialPriceEntity { Code = code, Name = "周末价" } }, out statusCode, out statusMessage);
                // The import has two entries. Only the second entry's shop and stock use `code`,
                // so the checks below tie the returned key to the second kind. The first entry's
                // rows use other unique codes.
                string goods = client.Add(User, new List<零售商品导入> { new 零售商品导入 { ticketkindEntity = kind("零售"), ticketkindShopEntity = new ticketkindShopEntity { Code = Unique("K"), Name = "二店" },
                    ticketkindShopStockEntity = new ticketkindShopStockEntity { Id = Unique("S"), Code = Unique("K"), Name = "库存" } }, new 零售商品导入 { ticketkindEntity = kind("零售"), ticketkindShopEntity = new ticketkindShopEntity { Code = code, Name = "一店" },
                    ticketkindShopStockEntity = new ticketkindShopStockEntity { Id = Unique("S"), Code = code, Name = "库存" } } }, out statusCode, out statusMessage);
                // Only the list of kind properties has a row here. The other lists are empty and
                // one argument is null.
                string ticket = client.AddNew(User, kind("门票"), new List<sightareadetailEntity>(), new List<CardTypePriceEntity>(), new List<CardTypeDiscountEntity>(), new List<tTicketControlRoleEntity>(),
                    new List<ticketkindspeEntity> { new ticketkindspeEntity { Code = code, Name = "属性" } }, null, new List<tShopCountSetEntity>(), new List<string>(), out statusCode, out statusMessage);
                // In-process: Mono's client refuses this action as an HTTP header (the low byte of 餐, U+9910, is a control character).
                string dish = DBServiceHelper.ticketkindService.新增餐饮商品(User, kind("餐饮"), new List<ticketkindShopEntity>(), new List<TicketGuiGeEntity> { new TicketGuiGeEntity { Code = code, Name = "大份" } },
                    new List<TicketGuiGeDetailEntity>(), out statusCode, out statusMessage);

                // Each kind takes the next code of ticket_kind (ISNULL(MAX(…))+1).
                int[] codes = new[] { room, goods, ticket, dish }.Select(id => client.GetEntity(User, id).Code.Value).ToArray();
                // Each later call must have a larger code than the one before. The joined codes
                // are the failure message, so a failed run shows all four.
                Assert.True(codes[0] > 0 && codes[1] > codes[0] && codes[2] > codes[1] && codes[3] > codes[2], string.Join(",", codes));
                // So does each new kind of one import, with a sort code of its own.
                DataRow imported = FrameworkDb.Query("SELECT COUNT(DISTINCT Code), COUNT(DISTINCT SortCode) FROM ticket_kind WHERE Description = @p0 AND Name = '零售'", code).Rows[0];
                // Both imported kinds are named as retail and tagged with `code`. Two distinct
                // codes and two distinct sort codes mean each kind of the import was numbered on
                // its own.
                Assert.Equal("2,2", imported[0] + "," + imported[1]);
                // The helper adds a filter on `code` to the given select and returns the first
                // cell as text. It throws if no row matches.
                Func<string, string> under = sql => FrameworkDb.Query(sql + " WHERE Code = @p0", code).Rows[0][0].ToString();
                Assert.Equal(room, under("SELECT RoomTypeID FROM RoomTypeSpecialPrice"));
                Assert.Equal(goods, under("SELECT Kindno FROM ticket_kind_Shop"));
                Assert.Equal(goods, under("SELECT Kindno FROM ticket_kind_Shop_Stock"));
                // The property table names its kind column Kind_no, unlike the others.
                Assert.Equal(ticket, under("SELECT Kind_no FROM ticket_kindspe"));
                Assert.Equal(dish, under("SELECT Kindno FROM TicketGuiGe"));
            }
        }

        /// <summary>
        /// Picking up tickets writes a money list row, the card's remaining count and the sale, and
        /// stamps the form with a pick-up time.
        /// </summary>
        [Fact]
        public void PickingUpTicketsWritesTheMoneyListCountsAndSaleAndStampsTheFormsPickUpTime()
        {
            string code = Unique("L");
            // The form's Id is also the sale's Orderno, which links the sale to the form.
            int formId = InsertPaidForm(code);
            // The count row uses the same value for both Code and Cardno.
            FrameworkDb.Query("INSERT INTO t_Card_ResCount (Code, Cardno, DeletionStateCode) VALUES (@p0, @p0, 0)", code);
            FrameworkDb.Query("INSERT INTO tb_ticketsale (Code, Orderno, State, DeletionStateCode) VALUES (@p0, @p1, 1, 0)", code, formId);
            int countId = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM t_Card_ResCount WHERE Code = @p0", code).Rows[0][0]);
            int saleId = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM tb_ticketsale WHERE Code = @p0", code).Rows[0][0]);
            // A fixed time with no fractional seconds, so the stored ValidDateTimeEnd can be
            // compared exactly after the round trip.
            DateTime end = new DateTime(2026, 5, 2, 18, 0, 0);
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(ticketmoneyListService)))
            {
                string statusCode, statusMessage;
                // Add returns the new money list row's Id. The count and sale entities carry the
                // seeded rows' Ids, so those rows are updated rather than added.
                string id = host.Client<IticketmoneyListService>().Add(User, new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = code, Name = "取票", Cardno = code } },
                    new List<tCardResCountEntity> { new tCardResCountEntity { Id = countId, Code = code, Cardno = code, ValidDateTimeBegin = end.AddDays(-1), ValidDateTimeEnd = end } },
                    new tbticketsaleEntity { Id = saleId, Code = code, Orderno = formId, State = 3 }, null, null, null, new List<RentRecordListEntity>(), new List<string>(), new List<tFenSoldalixRecordEntity>(),
                    out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                Assert.Equal(code, FrameworkDb.Query("SELECT Code FROM ticketmoneyList WHERE Id = @p0", id).Rows[0][0]);
                // ValidDateTimeEnd is stored as sent.
                Assert.Equal(end, Convert.ToDateTime(FrameworkDb.Query("SELECT ValidDateTimeEnd FROM t_Card_ResCount WHERE Id = @p0", countId).Rows[0][0]));
                // The sale moves from State 1 to the 3 that was sent.
                Assert.Equal(3, Convert.ToInt32(FrameworkDb.Query("SELECT State FROM tb_ticketsale WHERE Id = @p0", saleId).Rows[0][0]));
                // The form's pick-up time is the server's clock (GETDATE()).
                Assert.InRange(Convert.ToDateTime(FrameworkDb.Query("SELECT GetTicketTime FROM tpaidfor_main WHERE Id = @p0", formId).Rows[0][0]), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
            }
        }

        /// <summary>
        /// A card top-up writes its money list and pay ways as the form's next round and updates
        /// the card and the form.
        /// </summary>
        [Fact]
        public void CardTopUpWritesItsMoneyListAndPayWaysAsTheFormsNextRoundAndUpdatesTheCard()
        {
            string code = Unique("A"), cardno = Unique("C");
            int formId = InsertPaidForm(code), cardId = InsertCard(cardno);
            // A round 2 pay way is seeded for the form, so the next round will be 3.
            FrameworkDb.Query("INSERT INTO ticketpayway (Code, Name, Orderno, OperateOrder, DeletionStateCode) VALUES (@p0, '首次', @p1, 2, 0)", code, formId);
            // A mobile pay way type is seeded so that the second pay way below can refer to it by
            // Id.
            FrameworkDb.Query("INSERT INTO t_PayWay (Code, Name) VALUES (@p0, '微信')", code);
            // The payment record starts with no order number. The top-up is expected to set its
            // Payid.
            FrameworkDb.Query("INSERT INTO t_PayInfo (Code, Orderno, PayStatus) VALUES (@p0, 0, 3)", code);
            int weChat = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM t_PayWay WHERE Code = @p0", code).Rows[0][0]), payInfoId = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM t_PayInfo WHERE Code = @p0", code).Rows[0][0]);
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(ticketmoneyListService)))
            {
                string statusCode, statusMessage;
                // CardAddMoney returns a pay way's Id. The two pay ways split 50 into 30 cash,
                // with TPayWayid -1, and 20 through the seeded mobile type.
                string payWayId = host.Client<IticketmoneyListService>().CardAddMoney(User, new tpaidformainEntity { Id = formId, Code = code, Name = "续费" }, new cardEntity { Id = cardId, Cardno = cardno, Name = "续费卡", Enabled = 1 },
                    new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = code, Name = "充值", Cardno = cardno, Rec_money = 50m } },
                    new List<ticketpaywayEntity> { new ticketpaywayEntity { Code = code, Name = "现金", Orderno = formId, TPayWayid = -1, Rec_money = 30m }, new ticketpaywayEntity { Code = code, Name = "微信", Orderno = formId, TPayWayid = weChat, Rec_money = 20m } },
                    new tPayInfoEntity { Id = payInfoId, Code = code, Orderno = 0, PayStatus = 3 }, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                // The round after the form's last (ISNULL(max(operateOrder),1)+1).
                Assert.Equal(3, Convert.ToInt32(FrameworkDb.Query("SELECT OperateOrder FROM ticketpayway WHERE Id = @p0", payWayId).Rows[0][0]));
                // The seeded maximum is 2, so 2 + 1 = 3. The money list row gets the same round as
                // its pay way.
                Assert.Equal(3, Convert.ToInt32(FrameworkDb.Query("SELECT OperateOrder FROM ticketmoneyList WHERE Code = @p0", code).Rows[0][0]));
                // The mobile payment's record points at the pay way just added, not at the form's earlier one.
                Assert.Equal(payWayId, FrameworkDb.Query("SELECT Payid FROM t_PayInfo WHERE Id = @p0", payInfoId).Rows[0][0].ToString());
                // The card and form names change to the values sent, so both rows were updated in
                // the same call.
                Assert.Equal("续费卡", FrameworkDb.Query("SELECT Name FROM card WHERE Id = @p0", cardId).Rows[0][0]);
                Assert.Equal("续费", FrameworkDb.Query("SELECT Name FROM tpaidfor_main WHERE Id = @p0", formId).Rows[0][0]);
            }
        }

        /// <summary>
        /// Charge plans each get the next number as their code and store their details. SaveNew2
        /// replaces an existing plan's details.
        /// </summary>
        [Fact]
        public void ChargePlansTakeTheNextCodeWithTheirDetailsAndSaveNew2ReplacesTheDetails()
        {
            string name = Unique("H");
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tMoneyInChargeMainService)))
            {
                ItMoneyInChargeMainService client = host.Client<ItMoneyInChargeMainService>();
                string statusCode, statusMessage;
                // Each call builds a new one-row detail list with a given name. Details are found
                // by MainID, not by their shared code.
                Func<string, List<tMoneyInChargeDetailEntity>> details = n => new List<tMoneyInChargeDetailEntity> { new tMoneyInChargeDetailEntity { Code = name, Name = n, MerchantID = 4, FTRate = 0.5m } };
                string first = client.SaveNew(User, new tMoneyInChargeMainEntity { Name = name }, details("甲"), out statusCode, out statusMessage);
                // Both plans have the same Name. Only their codes and keys tell them apart.
                string second = client.SaveNew(User, new tMoneyInChargeMainEntity { Name = name }, details("乙"), out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                tMoneyInChargeMainEntity plan = client.GetEntity(User, second);
                int code = int.Parse(client.GetEntity(User, first).Code);
                Assert.True(code > 0);
                // Codes are stored as text but are numbers. If the first plan has code n, the
                // second has n + 1.
                Assert.Equal((code + 1).ToString(), plan.Code);

                // The reloaded second plan is saved with a new detail list. The status code then
                // reports an update.
                client.SaveNew2(User, plan, details("丙"), out statusCode, out statusMessage);
                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
                // The helper returns the names of the details whose MainID is the given plan key.
                Func<string, string[]> names = id => FrameworkDb.Query("SELECT Name FROM t_MoneyInChargeDetail WHERE MainID = @p0", id).Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
                Assert.Equal(new[] { "甲" }, names(first));
                // The second plan's old detail is gone and only the new one is left. The first
                // plan keeps its own detail.
                Assert.Equal(new[] { "丙" }, names(second));
            }
        }

        /// <summary>
        /// SaveBill writes a bill and its three lists with the bill's Id, or writes nothing if any
        /// part throws.
        /// </summary>
        [Fact]
        public void SaveBillWritesTheBillAndItsThreeListsUnderItsIdOrNothing()
        {
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tMobileBillMainService)))
            {
                ItMobileBillMainService client = host.Client<ItMobileBillMainService>();
                string statusCode, statusMessage, code = Unique("B");
                // The bill has two detail rows, one ID row and one card row, all with the same
                // code. SaveBill returns the new bill's Id.
                string id = client.SaveBill(User, new tMobileBillMainEntity { Code = code, Name = "开台", Paymoney = 30m },
                    new List<tMobileBillDetailEntity> { new tMobileBillDetailEntity { Code = code, Name = "套餐", Salenum = 2 }, new tMobileBillDetailEntity { Code = code, Name = "饮料", Salenum = 1 } },
                    new List<tMobileBillDetailIDMsgEntity> { new tMobileBillDetailIDMsgEntity { Code = code, Name = "证件" } },
                    new List<tMobileBillCardnoListEntity> { new tMobileBillCardnoListEntity { Code = code, Name = "权益卡", Cardno = "C1" } },
                    out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                Assert.Equal(code, client.GetEntity(User, id).Code);
                // Each of the three list tables must have at least one row with this code, and
                // every such row must point to the bill through MainID.
                foreach (string table in new[] { tMobileBillDetailEntity.TableName, tMobileBillDetailIDMsgEntity.TableName, tMobileBillCardnoListEntity.TableName })
                {
                    DataTable rows = FrameworkDb.Query("SELECT MainID FROM " + table + " WHERE Code = @p0", code);
                    Assert.NotEqual(0, rows.Rows.Count);
                    Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal(id, r["MainID"].ToString()));
                }

                // A list that fails (none given) rolls back the bill and the lists written before it.
                string code2 = Unique("B");
                // The card list is null. The details and the ID list come before it, and the check
                // below shows the details were undone as well.
                Assert.ThrowsAny<Exception>(() => client.SaveBill(User, new tMobileBillMainEntity { Code = code2, Name = "开台" },
                    new List<tMobileBillDetailEntity> { new tMobileBillDetailEntity { Code = code2, Name = "套餐" } }, new List<tMobileBillDetailIDMsgEntity>(), null, out statusCode, out statusMessage));
                Assert.Equal(0, FrameworkDb.Query("SELECT * FROM " + tMobileBillMainEntity.TableName + " WHERE Code = @p0", code2).Rows.Count);
                Assert.Equal(0, FrameworkDb.Query("SELECT * FROM " + tMobileBillDetailEntity.TableName + " WHERE Code = @p0", code2).Rows.Count);
            }
        }

        /// <summary>
        /// Saving an order opens its table, stores its print records, and a later update changes
        /// the bill with its details.
        /// </summary>
        [Fact]
        public void SaveOpensTheTableAndItsPrintsAndUpdateChangesTheBillWithItsDetails()
        {
            string tableCode = Unique("Z");
            // The table starts with State 0. After the order is saved it holds State 1.
            FrameworkDb.Query("INSERT INTO CanYinTable (Code, Name, State, DeletionStateCode) VALUES (@p0, '一号桌', 0, 0)", tableCode);
            int tableId = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM CanYinTable WHERE Code = @p0", tableCode).Rows[0][0]);
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tMobileBillMainService)))
            {
                ItMobileBillMainService client = host.Client<ItMobileBillMainService>();
                string statusCode, statusMessage, code = Unique("B");
                // JobType 2 with a TableID marks the bill as placed at that table. Save returns
                // the bill's Id.
                string id = client.Save(User, new tMobileBillMainEntity { Code = code, Name = "点餐", JobType = 2, TableID = tableId },
                    new List<tMobileBillDetailEntity> { new tMobileBillDetailEntity { Code = code, Name = "炒饭", Salenum = 1, Price = 18m } },
                    new List<CloudPrintRecordEntity> { new CloudPrintRecordEntity { Code = code, Name = "厨打", Printmsg = "炒饭x1" } }, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                Assert.Equal(1, Convert.ToInt32(FrameworkDb.Query("SELECT State FROM CanYinTable WHERE Id = @p0", tableId).Rows[0][0]));
                // The print record carries the bill's id in Enabled.
                Assert.Equal(id, FrameworkDb.Query("SELECT Enabled FROM " + CloudPrintRecordEntity.TableName + " WHERE Code = @p0", code).Rows[0][0].ToString());
                DataRow detailRow = FrameworkDb.Query("SELECT Id, MainID FROM " + tMobileBillDetailEntity.TableName + " WHERE Code = @p0", code).Rows[0];
                Assert.Equal(id, detailRow["MainID"].ToString());

                // The bill is reloaded so that the update sends every stored column and changes
                // only Paymoney.
                tMobileBillMainEntity bill = client.GetEntity(User, id);
                bill.Paymoney = 36m;
                // The detail carries its stored Id and MainID, so the update changes that row,
                // from Salenum 1 to 2, instead of adding a new one.
                tMobileBillDetailEntity detail = new tMobileBillDetailEntity { Id = Convert.ToInt32(detailRow["Id"]), Code = code, Name = "炒饭", MainID = ConvertUtil.ToInt32(id), Salenum = 2, Price = 18m };
                client.Update(User, bill, new List<tMobileBillDetailEntity> { detail }, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
                Assert.Equal(36m, client.GetEntity(User, id).Paymoney);
                Assert.Equal(2, Convert.ToInt32(FrameworkDb.Query("SELECT Salenum FROM " + tMobileBillDetailEntity.TableName + " WHERE Id = @p0", detail.Id).Rows[0][0]));
            }
        }

        /// <summary>
        /// Runs with the merchant's ActModel at 0 and at 1. The expected results below depend on
        /// it.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void ChangingTablesFreesTheOldOneAndUnderCateringMovesItsGuestsAndBills(int actModel)
        {
            string code = Unique("Z"), batch = Unique("P");
            // The merchant is stored with the ActModel of the current run. The user below carries
            // its Id.
            FrameworkDb.Query("INSERT INTO MerchantInfo (Code, Name, ActModel, DeletionStateCode) VALUES (@p0, '商户', @p1, 0)", code, actModel);
            int merchantId = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM MerchantInfo WHERE Code = @p0", code).Rows[0][0]);
            // Both tables share one code. The old one is occupied with a batch and 4 guests, and
            // the new one is free and empty.
            FrameworkDb.Query("INSERT INTO CanYinTable (Code, Name, State, BatchBZ, Peoplecount, DeletionStateCode) VALUES (@p0, '旧桌', 1, @p1, 4, 0), (@p0, '新桌', 0, '', 0, 0)", code, batch);
            // Sorting by Id gives the rows in insert order: the old table first, the new one
            // second.
            DataTable tables = FrameworkDb.Query("SELECT Id FROM CanYinTable WHERE Code = @p0 ORDER BY Id", code);
            int oldId = Convert.ToInt32(tables.Rows[0][0]), newId = Convert.ToInt32(tables.Rows[1][0]);
            // The bill sits at the old table under the same batch.
            FrameworkDb.Query("INSERT INTO tMobileBillMain (Code, Name, BatchBZ, TableID, DeletionStateCode) VALUES (@p0, '单', @p1, @p2, 0)", code, batch, oldId);
            // This user adds the MerchantID, so the update can read the merchant's ActModel.
            BaseUserInfo user = new BaseUserInfo { Id = "33", RealName = "三号", UserName = "ticketsAndMoney", MerchantID = merchantId };
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tMobileBillMainService)))
            {
                string statusCode, statusMessage;
                // This Update overload takes the old table, then the new one. Each entity carries
                // its row's Id and the values stored above.
                host.Client<ItMobileBillMainService>().Update(user, new CanYinTableEntity { Id = oldId, Code = code, Name = "旧桌", State = 1, BatchBZ = batch, Peoplecount = 4 },
                    new CanYinTableEntity { Id = newId, Code = code, Name = "新桌", State = 0, BatchBZ = "", Peoplecount = 0 }, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
                DataTable rows = FrameworkDb.Query("SELECT State, BatchBZ, Peoplecount FROM CanYinTable WHERE Code = @p0 ORDER BY Id", code);
                // In both runs the old table is freed to 0 and the new one is taken with 1.
                Assert.Equal(new object[] { 0, 1 }, rows.Rows.Cast<DataRow>().Select(r => (object)Convert.ToInt32(r["State"])));
                // With ActModel 1 the batch and 4 guests move to the new table and the old one is
                // cleared. With ActModel 0 both stay on the old table.
                Assert.Equal(actModel == 1 ? new object[] { "", batch, 0, 4 } : new object[] { batch, "", 4, 0 },
                    new object[] { rows.Rows[0]["BatchBZ"], rows.Rows[1]["BatchBZ"], Convert.ToInt32(rows.Rows[0]["Peoplecount"]), Convert.ToInt32(rows.Rows[1]["Peoplecount"]) });
                // The bill follows to the new table only when ActModel is 1.
                Assert.Equal(actModel == 1 ? newId : oldId, Convert.ToInt32(FrameworkDb.Query("SELECT TableID FROM tMobileBillMain WHERE Code = @p0", code).Rows[0][0]));
            }
        }

        /// <summary>
        /// Seeds a paid form with Receipt 0 and returns its Id, read back by its unique code.
        /// </summary>
        private static int InsertPaidForm(string code)
        {
            FrameworkDb.Query("INSERT INTO " + tpaidformainEntity.TableName + " (Code, Name, Receipt, DeletionStateCode) VALUES (@p0, '结算单', 0, 0)", code);
            return Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM " + tpaidformainEntity.TableName + " WHERE Code = @p0", code).Rows[0][0]);
        }

        /// <summary>
        /// Seeds an invoice stock row with Status 0 and returns its Id, read back by its unique
        /// code.
        /// </summary>
        private static int InsertInvoiceStock(string code)
        {
            FrameworkDb.Query("INSERT INTO tFaPiaoStock (Code, Name, Status, DeletionStateCode) VALUES (@p0, '发票', 0, 0)", code);
            return Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM tFaPiaoStock WHERE Code = @p0", code).Rows[0][0]);
        }

        /// <summary>
        /// Applying for an invoice stores the request and changes the stock's Status in the same
        /// call.
        /// </summary>
        [Fact]
        public void ApplyingForAnInvoiceRecordsItAndTakesItFromStockTogether()
        {
            string code = Unique("V");
            int stockId = InsertInvoiceStock(code);
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tFaPiaoUseRecordService)))
            {
                ItFaPiaoUseRecordService client = host.Client<ItFaPiaoUseRecordService>();
                string statusCode, statusMessage;
                // The stock entity carries the seeded Id with Status 1. ApplyFaPiaoAdd returns the
                // new record's key.
                string id = client.ApplyFaPiaoAdd(User, new tFaPiaoUseRecordEntity { Code = code, Name = "申请", ApplyStatus = 1, Taxmoney = 12m },
                    new tFaPiaoStockEntity { Id = stockId, Code = code, Name = "发票", Status = 1 }, out statusCode, out statusMessage);

                // This operation reports plain OK, not OKAdd.
                Assert.Equal(StatusCode.OK.ToString(), statusCode);
                Assert.Equal(12m, client.GetEntity(User, id).Taxmoney);
                // The stock was seeded with Status 0 and now holds the 1 that was sent.
                Assert.Equal(1, Convert.ToInt32(FrameworkDb.Query("SELECT Status FROM tFaPiaoStock WHERE Id = @p0", stockId).Rows[0][0]));

                // Without the stock the record is rolled back.
                string code2 = Unique("V");
                Assert.ThrowsAny<Exception>(() => client.ApplyFaPiaoAdd(User, new tFaPiaoUseRecordEntity { Code = code2, Name = "申请" }, null, out statusCode, out statusMessage));
                Assert.Equal(0, FrameworkDb.Query("SELECT * FROM tFaPiaoUseRecord WHERE Code = @p0", code2).Rows.Count);
            }
        }

        /// <summary>
        /// An ApplyStatus of 1 leaves the form's Receipt at 0. An ApplyStatus of 2 sets it to 1.
        /// </summary>
        [Theory]
        [InlineData(1, 0)]
        [InlineData(2, 1)]
        public void AnIssuedInvoiceMarksItsPaidFormCardsAndDetailsAndItsWithdrawalUndoesTheForm(int applyStatus, int receipt)
        {
            string code = Unique("V"), cardno = Unique("C");
            // A fresh invoice stock, paid form and card are seeded for each run of the theory.
            int stockId = InsertInvoiceStock(code), paidFormId = InsertPaidForm(code), cardId = InsertCard(cardno);
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tFaPiaoUseRecordService)))
            {
                ItFaPiaoUseRecordService client = host.Client<ItFaPiaoUseRecordService>();
                string statusCode, statusMessage;
                List<cardEntity> cards = new List<cardEntity> { new cardEntity { Id = cardId, Cardno = cardno, Name = "c", Description = "已开票", Enabled = 1 } };
                // KPType carries the paid form's Id, which is how the update finds the form whose
                // Receipt it sets.
                string id = client.ApplyFaPiaoUpdate(User, new tFaPiaoUseRecordEntity { Code = code, Name = "开票", ApplyStatus = applyStatus, KPType = paidFormId },
                    new tFaPiaoStockEntity { Id = stockId, Code = code, Name = "发票", Status = 1 }, cards,
                    new List<tFaPiaoUseRecordDetailEntity> { new tFaPiaoUseRecordDetailEntity { Code = code, Name = "明细", Cardno = cardno } }, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OK.ToString(), statusCode);
                Assert.Equal(receipt, Convert.ToInt32(FrameworkDb.Query("SELECT Receipt FROM " + tpaidformainEntity.TableName + " WHERE Id = @p0", paidFormId).Rows[0][0]));
                Assert.Equal(1, Convert.ToInt32(FrameworkDb.Query("SELECT Status FROM tFaPiaoStock WHERE Id = @p0", stockId).Rows[0][0]));
                Assert.Equal("已开票", FrameworkDb.Query("SELECT Description FROM card WHERE Id = @p0", cardId).Rows[0][0]);
                // The detail is stored with the record's key as its ParentID.
                Assert.Equal(id, FrameworkDb.Query("SELECT ParentID FROM tFaPiaoUseRecordDetail WHERE Code = @p0", code).Rows[0][0].ToString());

                // The stored record is reloaded so that the withdrawal sends it whole, with
                // ApplyStatus 3.
                tFaPiaoUseRecordEntity record = client.GetEntity(User, id);
                record.ApplyStatus = 3;
                tpaidformainEntity paidForm = new tpaidformainEntity { Id = paidFormId, Code = code, Name = "结算单", Receipt = 0 };
                cards[0].Description = "撤销";
                // The withdrawal gets the form with Receipt 0 and the same card list with a new
                // Description. Both rows are expected to be written as sent.
                client.ApplyFaPiaoDelete(User, record, paidForm, cards, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OK.ToString(), statusCode);
                Assert.Equal(3, client.GetEntity(User, id).ApplyStatus);
                // Receipt is back to 0 in both runs, including the one where the issue set it to
                // 1.
                Assert.Equal(0, Convert.ToInt32(FrameworkDb.Query("SELECT Receipt FROM " + tpaidformainEntity.TableName + " WHERE Id = @p0", paidFormId).Rows[0][0]));
                Assert.Equal("撤销", FrameworkDb.Query("SELECT Description FROM card WHERE Id = @p0", cardId).Rows[0][0]);
            }
        }

        /// <summary>
        /// AddEntityNew adds equipment. Only a POS also gets its parameters, stored with the new
        /// equipment key.
        /// </summary>
        [Fact]
        public void AddEntityNewAddsAnEquipmentAndAPosWithItsParametersUnderItsKey()
        {
            string code = Unique("Q"), pos = Unique("Q");
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tequipiniService)))
            {
                ItequipiniService client = host.Client<ItequipiniService>();
                string statusCode, statusMessage;
                // Equip_type 0 is not a POS, so the parameters passed in are not stored.
                client.AddEntityNew(User, new tequipiniEntity { Code = code, Name = "闸机", Equip_type = 0 }, new PosParaSetEntity { Code = code, Name = "参数" }, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                Assert.Equal("闸机", client.GetEntity(User, client.GetIdByCode(User, code)).Name);
                // No parameter row has this code. The entity passed in was dropped.
                Assert.Equal(0, FrameworkDb.Query("SELECT * FROM PosParaSet WHERE Code = @p0", code).Rows.Count);

                // A POS (type 1) takes its parameters under the new key.
                string key = client.AddEntityNew(User, new tequipiniEntity { Code = pos, Name = "POS", Equip_type = 1 }, new PosParaSetEntity { Code = pos, Name = "参数" }, out statusCode, out statusMessage);
                // The key returned by AddEntityNew is the key the stored equipment has.
                Assert.Equal(client.GetIdByCode(User, pos), key);
                Assert.Equal(key, FrameworkDb.Query("SELECT EquipID FROM PosParaSet WHERE Code = @p0", pos).Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// POS tasks are written with an equipment add or update in one call. A missing equipment
        /// undoes the tasks.
        /// </summary>
        [Fact]
        public void PosTasksAreWrittenWithTheEquipmentInOneTransaction()
        {
            string code = Unique("Q");
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tequipiniService)))
            {
                ItequipiniService client = host.Client<ItequipiniService>();
                string statusCode, statusMessage;
                // All tasks share the test's code, so one query by code lists them all, in Id
                // order.
                Func<string, tPosDownTaskEntity> task = name => new tPosDownTaskEntity { Code = code, Name = name, DownType = 1, IsDown = 0 };
                // AddNew takes the task list first and the equipment second. It returns the new
                // equipment key, which both tasks get as Equipid.
                string key = client.AddNew(User, new List<tPosDownTaskEntity> { task("黑名单"), task("参数") }, new tequipiniEntity { Code = code, Name = "POS", Equip_type = 1 }, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                tequipiniEntity equip = client.GetEntity(User, client.GetIdByCode(User, code));
                // The tasks take the equipment's new key.
                Assert.Equal(equip.Id.ToString(), key);
                // Both tasks written by AddNew point at the new equipment.
                Assert.Equal(new[] { equip.Id.Value, equip.Id.Value }, FrameworkDb.Query("SELECT Equipid FROM t_PosDownTask WHERE Code = @p0", code).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])));

                equip.Name = "POS一";
                tPosDownTaskEntity one = task("单条");
                // The single task is given the equipment's key here. The list overloads below get
                // tasks without one.
                one.Equipid = equip.Id;
                // This overload takes one task and the equipment, and it also saves the
                // equipment's new name.
                client.DownPosMsg(User, one, equip, out statusCode, out statusMessage);
                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
                equip.Name = "POS二";
                client.DownPosMsg(User, new List<tPosDownTaskEntity> { task("多条"), task("多条") }, equip, out statusCode, out statusMessage);
                equip.Name = "POS三";
                // UpdateNew writes one more task and renames the equipment again. The name read
                // back is from this last call.
                client.UpdateNew(User, new List<tPosDownTaskEntity> { task("更新") }, equip, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
                Assert.Equal("POS三", client.GetEntity(User, equip.Id.ToString()).Name);
                // Six rows are listed in write order: two from AddNew, one from the single-task
                // call, two from the list call and one from UpdateNew.
                Assert.Equal(new[] { "黑名单", "参数", "单条", "多条", "多条", "更新" }, FrameworkDb.Query("SELECT Name FROM t_PosDownTask WHERE Code = @p0 ORDER BY Id", code).Rows.Cast<DataRow>().Select(r => (string)r[0]));

                // Without the equipment the update fails and the tasks written before it are rolled back.
                Assert.ThrowsAny<Exception>(() => client.DownPosMsg(User, new List<tPosDownTaskEntity> { task("失败") }, null, out statusCode, out statusMessage));
                Assert.ThrowsAny<Exception>(() => client.UpdateNew(User, new List<tPosDownTaskEntity> { task("失败") }, null, out statusCode, out statusMessage));
                // No task named for the failed calls remains, so both calls were fully undone.
                Assert.Equal(0, FrameworkDb.Query("SELECT * FROM t_PosDownTask WHERE Code = @p0 AND Name = '失败'", code).Rows.Count);
            }
        }

        /// <summary>
        /// Deleting a POS also marks its parameters as deleted, and deleting a cabinet marks the
        /// lockers under it.
        /// </summary>
        [Fact]
        public void DeletingAPosMarksItsParametersAndDeletingACabinetMarksItsLockers()
        {
            string pos = Unique("Q"), cabinet = Unique("Q");
            // Equip_type 1 is a POS and 2 is a cabinet. Both start undeleted.
            FrameworkDb.Query("INSERT INTO tequip_ini (Code, Name, Equip_type, DeletionStateCode) VALUES (@p0, 'POS', 1, 0), (@p1, '柜子', 2, 0)", pos, cabinet);
            int posId = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM tequip_ini WHERE Code = @p0", pos).Rows[0][0]);
            int cabinetId = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM tequip_ini WHERE Code = @p0", cabinet).Rows[0][0]);
            FrameworkDb.Query("INSERT INTO PosParaSet (Code, Name, EquipID, DeletionStateCode) VALUES (@p0, '参数', @p1, 0)", pos, posId);
            // All three lockers share the cabinet's code, but the third has the POS as its
            // ParentId. It stays undeleted, which shows lockers are chosen by ParentId.
            FrameworkDb.Query("INSERT INTO tequip_detail (Code, Name, ParentId, DeletionStateCode) VALUES (@p0, '一号柜', @p1, 0), (@p0, '二号柜', @p1, 0), (@p0, '别的柜', @p2, 0)", cabinet, cabinetId, posId);
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tequipiniService)))
            {
                ItequipiniService client = host.Client<ItequipiniService>();
                // The helper runs a select through the service's GetDataTableBySql and returns the
                // first column as integers. The codes are hex from Unique, so they can be put
                // straight into the quoted SQL.
                Func<string, int[]> states = sql => client.GetDataTableBySql(User, sql).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray();

                // SetDeletedPos reports 1 and marks only the POS. The cabinet row, second in Id
                // order, stays 0.
                Assert.Equal(1, client.SetDeletedPos(User, posId.ToString()));
                Assert.Equal(new[] { 1, 0 }, states("SELECT DeletionStateCode FROM tequip_ini WHERE Code IN ('" + pos + "', '" + cabinet + "') ORDER BY Id"));
                Assert.Equal(new[] { 1 }, states("SELECT DeletionStateCode FROM PosParaSet WHERE Code = '" + pos + "'"));

                // SetDeleteGuiZi also reports 1 and marks the cabinet.
                Assert.Equal(1, client.SetDeleteGuiZi(User, cabinetId.ToString()));
                Assert.Equal(new[] { 1, 1 }, states("SELECT DeletionStateCode FROM tequip_ini WHERE Code IN ('" + pos + "', '" + cabinet + "') ORDER BY Id"));
                // The two lockers under the cabinet are marked 1. The locker whose parent is the
                // POS keeps 0.
                Assert.Equal(new[] { 1, 1, 0 }, states("SELECT DeletionStateCode FROM tequip_detail WHERE Code = '" + cabinet + "' ORDER BY Id"));
            }
        }

        /// <summary>
        /// A top-up's split-account records are saved and its update list carried out (Add).
        /// </summary>
        [Fact]
        public void SplitAccountRecordsAreSavedWithTheirUpdates()
        {
            // A card is seeded so that the update list has a row to change.
            string cardno = Unique("R");
            int cardId = InsertCard(cardno);
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tFenSoldalixRecordService)))
            {
                string statusCode, statusMessage;
                // Two records for the same card, worth 30 and 20. Their Ids come from Unique, so
                // they are new rows.
                List<tFenSoldalixRecordEntity> records = new List<tFenSoldalixRecordEntity>
                {
                    new tFenSoldalixRecordEntity { Id = Unique("A"), CardNo = cardno, ActMoney = 30m },
                    new tFenSoldalixRecordEntity { Id = Unique("A"), CardNo = cardno, ActMoney = 20m }
                };
                // The string list holds SQL statements that Add runs as well as the inserts. Here
                // one statement renames the seeded card.
                host.Client<ItFenSoldalixRecordService>().Add(User, records, new List<string> { "update card set Name = '充值' where Id = " + cardId }, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                // 30 + 20 = 50 shows both records were stored.
                Assert.Equal(50m, Convert.ToDecimal(FrameworkDb.Query("SELECT SUM(ActMoney) FROM tFenSoldalixRecord WHERE CardNo = @p0", cardno).Rows[0][0]));
                // The card was renamed, so the SQL from the list was run.
                Assert.Equal("充值", FrameworkDb.Query("SELECT Name FROM card WHERE Id = @p0", cardId).Rows[0][0]);
            }
        }

        /// <summary>
        /// A shop count record is saved and its SQL carried out (Add2); when its SQL fails, the record is not kept.
        /// </summary>
        [Fact]
        public void ShopCountRecordIsSavedWithItsSql()
        {
            string cardno = Unique("R");
            int cardId = InsertCard(cardno);
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(typeof(tFenSoldalixRecordService)))
            {
                string statusCode, statusMessage;
                string id = Unique("C");
                // This overload takes a single shop count record and one SQL string. Here the SQL
                // renames the seeded card.
                host.Client<ItFenSoldalixRecordService>().Add(User, new tShopCountRecordEntity { Id = id, CountID = "9", CashMoney = 12.5m, Cardno = cardno }, "update card set Name = '结算' where Id = " + cardId, out statusCode, out statusMessage);

                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                Assert.Equal(12.5m, Convert.ToDecimal(FrameworkDb.Query("SELECT CashMoney FROM tShopCountRecord WHERE Id = @p0", id).Rows[0][0]));
                Assert.Equal("结算", FrameworkDb.Query("SELECT Name FROM card WHERE Id = @p0", cardId).Rows[0][0]);

                string refused = Unique("C");
                // The SQL names a column the card table does not have, so it throws. The record
                // sent with it must not be kept.
                Assert.ThrowsAny<Exception>(() => host.Client<ItFenSoldalixRecordService>().Add(User, new tShopCountRecordEntity { Id = refused, CountID = "9", CashMoney = 1m, Cardno = cardno }, "update card set NoSuchColumn = 1 where Id = " + cardId, out statusCode, out statusMessage));
                // No record with the refused Id was stored.
                Assert.Equal(0, Convert.ToInt32(FrameworkDb.Query("SELECT COUNT(*) FROM tShopCountRecord WHERE Id = @p0", refused).Rows[0][0]));
            }
        }
    }
}
