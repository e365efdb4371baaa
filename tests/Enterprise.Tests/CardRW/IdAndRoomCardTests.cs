/*
 * Covers ID card readers and the CJ hotel door lock through devices whose cards live as files in
 * the card folder. The ID tests write idcard.txt with PutIdCard and expect each reader model to
 * decode name, sex, nation and dates. The room card tests write a stay through HotelDoorLock_CJ,
 * read it back and cancel it, with results given in out message strings. Each test instance gets a
 * fresh card folder, so no card lies on a reader until one is written.
 */
using System;
using System.IO;
using DotNet.Business.CardRW;
using Xunit;

namespace Enterprise.Tests.CardRW
{
    /// <summary>
    /// Joins the non-parallel CardRW collection, since the devices share process-wide state and the
    /// CARDRW_CARDS variable.
    /// </summary>
    [Collection("CardRW devices")]
    public class IdAndRoomCardTests : IDisposable
    {
        private readonly CardFolder cards = new CardFolder();

        public void Dispose() => cards.Dispose();

        /// <summary>
        /// Sex, end date and nation are parameters because those are the coded fields; the rest is
        /// fixed text.
        /// </summary>
        private void PutIdCard(string sex = "1", string end = "20301231", string nation = "01") =>
            File.WriteAllText(cards.File("idcard.txt"), "name=张三\nsex=" + sex + "\nnation=" + nation + "\nborn=19900501\naddress=北京市东城区正义路1号\n"
                + "idno=11010119900501001X\ndept=北京市公安局东城分局\nbegin=20200101\nend=" + end + "\n");

        [Fact]
        public void IdCardReaderReadsThePersonOnTheCard()
        {
            var dev = HXJ15PeopleCardReader.GetInstance();
            Assert.True(dev.Init(1));
            try
            {
                // With no idcard.txt the HXJ15 reader returns −11; after PutIdCard it returns 0.
                Assert.Equal(-11, dev.ReadPeopleInfo());
                PutIdCard();
                Assert.Equal(0, dev.ReadPeopleInfo());
                // Codes become text: sex 1 gives 男, nation 01 gives 汉, and 19900501 gives
                // 1990年05月01日.
                Assert.Equal(new[] { "张三", "男", "汉", "1990年05月01日", "北京市东城区正义路1号", "11010119900501001X", "北京市公安局东城分局", "2020年01月01日", "2030年12月31日" },
                    new[] { dev.Name, dev.Sex, dev.Nation, dev.Born, dev.Address, dev.IDCardNo, dev.GDept, dev.UserLifeBeginDate, dev.UserLifeEndDate });
                Assert.Equal(1, dev.IDCardType);
            }
            finally
            {
                dev.Close();
            }
        }

        [Theory]
        [InlineData("T10", "1990年05月01日")]
        [InlineData("QX100S1", "19900501")]
        [InlineData("MT8", "1990.05.01")]
        public void OtherIdCardReadersReadTheSamePerson(string model, string born)
        {
            // The ternary needs a common type, so one branch is cast to AbstractDev; holding the
            // result as dynamic binds each member at run time on whichever model was picked.
            dynamic dev = model == "T10" ? T10CardReader1.GetInstance()
                : model == "QX100S1" ? (AbstractDev)QX100S1PeopleCardReader.GetInstance() : MingTai_MT8_Reader.GetInstance();
            Assert.True(dev.Init(1));
            try
            {
                // Every model returns non-zero without a card, but only HXJ15's −11 is pinned.
                Assert.NotEqual(0, (int)dev.ReadPeopleInfo());
                PutIdCard();
                // The (int) casts make Assert.Equal bind to int at compile time instead of
                // dynamically.
                Assert.Equal(0, (int)dev.ReadPeopleInfo());
                // Born is formatted per model: T10 like HXJ15, QX100S1 as the raw digits and MT8
                // with dots.
                Assert.Equal(new[] { "张三", "男", "11010119900501001X", born },
                    new string[] { dev.Name, dev.Sex, dev.IDCardNo, dev.Born });
            }
            finally
            {
                dev.Close();
            }
        }

        /// <summary>
        /// Sex 2 gives 女 and 9 gives 未知, while an end date of 长期 passes through unchanged.
        /// </summary>
        [Theory]
        [InlineData("2", "20301231", "女", "2030年12月31日")]
        [InlineData("9", "长期", "未知", "长期")]
        public void SexCodeAndEndDateAreDecodedFromTheTextMessage(string sex, string end, string sexText, string endText)
        {
            var dev = HXJ15PeopleCardReader.GetInstance();
            Assert.True(dev.Init(1));
            PutIdCard(sex, end);
            Assert.Equal(0, dev.ReadPeopleInfo());
            Assert.Equal(sexText, dev.Sex);
            Assert.Equal(endText, dev.UserLifeEndDate);
            dev.Close();
        }

        [Theory]
        [InlineData("HXJ15")]
        [InlineData("T10")]
        [InlineData("QX100S1")]
        public void TwoDigitNationCodeIsDecodedOnEveryIdCardReader(string model)
        {
            dynamic dev = model == "HXJ15" ? HXJ15PeopleCardReader.GetInstance()
                : model == "T10" ? (AbstractDev)T10CardReader1.GetInstance() : QX100S1PeopleCardReader.GetInstance();
            Assert.True(dev.Init(1));
            // Nation code 12 checks a code with a non-zero tens digit, giving 侗, on three models.
            PutIdCard(nation: "12");
            Assert.Equal(0, (int)dev.ReadPeopleInfo());
            Assert.Equal("侗", (string)dev.Nation);
            dev.Close();
        }

        [Fact]
        public void RoomCardWrittenForARoomReadsBackRoomCardNumberAndStay()
        {
            var door = new HotelDoorLock_CJ();
            Assert.True(door.OpenCardReaderPort(out string msg));
            var stay = new RoomCardData { RoomNO = "8-1-1", BeginDate = new DateTime(2024, 1, 26, 16, 36, 0), EndDate = new DateTime(2024, 1, 30, 12, 0, 0) };
            Assert.True(door.WriteRoomCardData(stay, out msg));
            // A successful write fills 卡号 with the card's eight-character number.
            string cardNo = door.卡号;
            Assert.Equal(8, cardNo.Length);
            Assert.True(door.ReadCardData(out msg));
            // Times read back with seconds 01 though written at :00, so 16:36:00 becomes
            // "2024-01-26 16:36:01".
            Assert.Equal(new[] { "客人卡", "8-1-1", cardNo, "2024-01-26 16:36:01", "2024-01-30 12:00:01" },
                new[] { door.卡型, door.房号, door.卡号, door.起始时间, door.结束时间 });
            Assert.True(door.CloseReaderPort(out msg));
        }

        [Fact]
        public void IssuedRoomCardMustBeCancelledBeforeItIsWrittenAgain()
        {
            var door = new HotelDoorLock_CJ();
            Assert.True(door.OpenCardReaderPort(out string msg));
            var stay = new RoomCardData { RoomNO = "8-1-2", BeginDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1) };
            Assert.True(door.WriteRoomCardData(stay, out msg));
            // A card already issued refuses a second write with "卡错误".
            Assert.False(door.WriteRoomCardData(stay, out msg));
            Assert.Equal("卡错误", msg);
            Assert.True(door.CancelCardData(out msg));
            // After CancelCardData the card reads as blank: ReadCardData fails with "新卡", b新卡 is
            // set and 卡号 still holds eight characters, so the card can be written again.
            Assert.False(door.ReadCardData(out msg));
            Assert.Equal("新卡", msg);
            Assert.True(door.b新卡);
            Assert.Equal(8, door.卡号.Length);
            Assert.True(door.WriteRoomCardData(stay, out msg));
            door.CloseReaderPort(out msg);
        }
    }
}
