/*
 * Exercises CardReader against a card image kept as m1card.bin in the card folder. Each test sells
 * a card, then reads, tops up or charges it and checks balances, card serial and the raw block
 * layout. Sell initialises the card and writes an order, a money record and four prices;
 * AssertMoney reads the wallet back. Two tests repeat the charging rules on ZHCardReader. All run
 * in the non-parallel CardRW collection, because the devices keep process-wide state and the card
 * folder is set through an environment variable.
 */
using System;
using System.IO;
using System.Linq;
using DotNet.Business.CardRW;
using Xunit;

namespace Enterprise.Tests.CardRW
{
    /// <summary>
    /// CardReader as the programs use it: reader type 1, the Mifare reader over OUR_MIFARE.
    /// </summary>
    [Collection("CardRW devices")]
    public class CardReaderTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run in order, so the card folder and CARDRW_CARDS exist before the
        /// reader is constructed.
        /// </summary>
        private readonly CardFolder cards = new CardFolder();
        private readonly CardReader reader = new CardReader(1, 1);

        public void Dispose()
        {
            // Halt and Close run before the folder is removed and CARDRW_CARDS is cleared.
            reader.Halt(false);
            reader.Close();
            cards.Dispose();
        }

        /// <summary>
        /// LogicCardno "1024" reads back zero-padded as "001024", while level and department read
        /// back as bytes.
        /// </summary>
        private static CardOrder Order() => new CardOrder
        {
            LogicCardno = "1024", name = "Li", level = 2, deptid = 7, cardtype = 300, orderno = 20240001,
            beginDate = "240101", endDate = "251231", postpwd = "1234"
        };

        /// <summary>
        /// A sale needs exactly four prices; one given three is refused in
        /// RefusedWritesLeaveTheCardAsItWas.
        /// </summary>
        private static CardPrice[] Prices() => new[] { new CardPrice(), new CardPrice(), new CardPrice(), new CardPrice() };

        private void Sell(decimal balance1, decimal balance2)
        {
            // CardIni with the twelve-F key must succeed before a sale; a four-character key is
            // refused.
            Assert.True(reader.CardIni("FFFFFFFFFFFF", 1));
            Assert.True(reader.CardSale(Order(), new CardMoney { Balance1 = balance1, Balance2 = balance2 }, Prices()));
        }

        private void AssertMoney(decimal balance1, decimal balance2, int serial)
        {
            CardMoney money = reader.GetCardBalanceMoney();
            Assert.Equal(balance1, money.Balance1);
            Assert.Equal(balance2, money.Balance2);
            Assert.Equal(serial, money.CardSerialno);
        }

        [Fact]
        public void SoldCardReadsBackItsBalanceAndOrder()
        {
            Sell(100, 20);
            // A fresh sale starts the card serial at 1, and each accepted money write raises it by
            // one.
            AssertMoney(100, 20, 1);
            CardOrder order = reader.GetCardOrder();
            Assert.Equal(new object[] { "001024", "Li", (byte)2, (byte)7, 300, 20240001, "240101", "251231" },
                new object[] { order.LogicCardno, order.name, order.level, order.deptid, order.cardtype, order.orderno, order.beginDate, order.endDate });
            Assert.Equal("001024", reader.GetLogicCardno());
        }

        [Fact]
        public void TopUpAddsToBothBalancesAndCountsTheCardSerial()
        {
            Sell(100, 20);
            Assert.True(reader.SetCardAddMoney(50, 5.5m, reader.GetCardBalanceMoney()));
            // Worked: 100 + 50 = 150 and 20 + 5.5 = 25.5, with the serial going from 1 to 2.
            AssertMoney(150, 25.5m, 2);
        }

        /// <summary>
        /// Payments draw on Balance1 only. 30 leaves 70, and exactly 100 leaves 0. 100.5 exceeds
        /// 100 and is refused, so the serial stays 1. Balance2 stays 20 in every row.
        /// </summary>
        [Theory]
        [InlineData(30, true, 70)]
        [InlineData(100, true, 0)]
        [InlineData(100.5, false, 100)]
        public void PaymentIsTakenFromTheMainBalanceButNotPastIt(double pay, bool taken, double left)
        {
            Sell(100, 20);
            Assert.Equal(taken, reader.SetCardPosMoney((decimal)pay, reader.GetCardBalanceMoney(), null));
            AssertMoney((decimal)left, 20, taken ? 2 : 1);
        }

        [Fact]
        public void SaleLaysOutOrderFlagAndBothWalletsInSectors8To10()
        {
            Sell(100, 20);
            byte[] card = File.ReadAllBytes(cards.File("m1card.bin"));
            // Block(n) skips the file's first four bytes, then 16 bytes per block. At four blocks
            // per sector, blocks 32–35 are sector 8, 36–39 sector 9 and 40–43 sector 10.
            byte[] Block(int n) => card.Skip(4 + 16 * n).Take(16).ToArray();
            // wallet: balances times 10 in four bytes, high byte first, day count, card serial
            Assert.Equal(new byte[] { 0, 0, 0x03, 0xE8, 0, 0, 0, 0xC8, 0, 0, 0, 1, 0, 0, 0, 0 }, Block(36));
            // The sale writes the same wallet into sectors 9 and 10.
            Assert.Equal(Block(36), Block(40));
            // order: flag, logic number (3), level, name (8, space padded), department, card type (2)
            Assert.Equal(new byte[] { 0, 0, 0x04, 0x00, 2, (byte)'L', (byte)'i', 32, 32, 32, 32, 32, 32, 7, 0x01, 0x2C }, Block(32));
            // dates as yy MM dd bytes, 03 E9 00 00, order number (4), the payment password as two bytes
            Assert.Equal(new byte[] { 24, 1, 1, 25, 12, 31, 3, 0xE9, 0, 0, 1, 52, 214, 129, 12, 34 }, Block(33));
            Assert.Equal(0x55, Block(34)[0]);
            // initialised sectors: key A made from the card number, key B left at FF..FF
            foreach (int trailer in new[] { 35, 39, 43 })
            {
                // In a Mifare Classic trailer, bytes 0–5 are key A and bytes 10–15 are key B; only
                // key A must differ from FF..FF.
                Assert.NotEqual(Enumerable.Repeat((byte)0xFF, 6), Block(trailer).Take(6));
                Assert.Equal(Enumerable.Repeat((byte)0xFF, 6), Block(trailer).Skip(10));
            }
        }

        [Fact]
        public void EveryMoneyWriteMovesTheWalletBetweenSectors9And10()
        {
            Sell(100, 20);
            // flagOK alternates: 0x55 after the sale, 0 after the top-up and 0x55 again after the
            // payment, so each write moves the wallet to the other sector.
            Assert.Equal(0x55, reader.GetCardBalanceMoney().flagOK);
            Assert.True(reader.SetCardAddMoney(10, 0, reader.GetCardBalanceMoney()));
            Assert.Equal(0, reader.GetCardBalanceMoney().flagOK);
            Assert.True(reader.SetCardPosMoney(5, reader.GetCardBalanceMoney(), null));
            Assert.Equal(0x55, reader.GetCardBalanceMoney().flagOK);
            // Worked: 100 + 10 − 5 = 105, with the serial going from 1 to 3 after two writes.
            AssertMoney(105, 20, 3);
        }

        /// <summary>
        /// Every refused write must return false and leave 100 / 20 with serial 1.
        /// </summary>
        [Theory]
        [InlineData("sale over the 167772 limit")]
        [InlineData("sale without four prices")]
        [InlineData("top-up past the limit")]
        [InlineData("negative top-up")]
        [InlineData("negative payment")]
        [InlineData("payment past the second balance")]
        public void RefusedWritesLeaveTheCardAsItWas(string what)
        {
            Sell(100, 20);
            CardMoney before = reader.GetCardBalanceMoney();
            bool done;
            switch (what)
            {
                // 167773 is one above the limit named in the case.
                case "sale over the 167772 limit": done = reader.CardSale(Order(), new CardMoney { Balance1 = 167773 }, Prices()); break;
                case "sale without four prices": done = reader.CardSale(Order(), new CardMoney { Balance1 = 1 }, new CardPrice[3]); break;
                // The top-up of 167700 plus the existing 100 makes 167800, which exceeds 167772.
                case "top-up past the limit": done = reader.SetCardAddMoney(167700, 0, before); break;
                case "negative top-up": done = reader.SetCardAddMoney(-1, 0, before); break;
                // With UseBalanceType 0 the payment is weighed against Balance2 of 20, so 30 is
                // refused.
                case "payment past the second balance": before.UseBalanceType = 0; done = reader.SetCardPosMoney(30, before, null); break;
                default: done = reader.SetCardPosMoney(-1, before, null); break;
            }
            Assert.False(done);
            AssertMoney(100, 20, 1);
        }

        [Fact]
        public void ZHPaymentLeavesAUsedUpItemCountAtZero()
        {
            var zh = new ZHCardReader(1, 1);
            CardPrice[] prices = Prices();
            // With allowtimes 0 on the price item, paying 5 still succeeds, leaving Balance1 at 95
            // and Value[8] at 0.
            prices[0].allowtimes = 0;
            Assert.True(zh.CardIni("FFFFFFFFFFFF", 1));
            Assert.True(zh.CardSale(Order(), new CardMoney { Balance1 = 100 }, prices));
            Assert.True(zh.SetCardPosMoney(5, zh.GetCardBalanceMoney(), prices[0]));
            CardMoney money = zh.GetCardBalanceMoney();
            Assert.Equal(95m, money.Balance1);
            Assert.Equal(0, money.Value[8]);
        }

        [Fact]
        public void ZHPaymentIsNotTakenPastTheSecondBalance()
        {
            var zh = new ZHCardReader(1, 1);
            Assert.True(zh.CardIni("FFFFFFFFFFFF", 1));
            Assert.True(zh.CardSale(Order(), new CardMoney { Balance1 = 100, Balance2 = 20 }, Prices()));
            CardMoney money = zh.GetCardBalanceMoney();
            money.UseBalanceType = 0;
            // The same rule holds on ZHCardReader: 30 against Balance2 of 20 is refused and
            // Balance2 is unchanged.
            Assert.False(zh.SetCardPosMoney(30, money, null));
            Assert.Equal(20m, zh.GetCardBalanceMoney().Balance2);
        }

        [Fact]
        public void CardNotInitialisedCannotBeSoldNorRead()
        {
            // The four-character key fails CardIni; without it the sale fails and the balance
            // reads back as −1.
            Assert.False(reader.CardIni("FFFF", 1));
            Assert.False(reader.CardSale(Order(), new CardMoney { Balance1 = 1 }, Prices()));
            Assert.Equal(-1m, reader.GetCardBalanceMoney().Balance1);
        }

        [Fact]
        public void CardNumberIsKeptUntilHaltThenTheNextCardIsRead()
        {
            string first = reader.GetCardno();
            // The card number is eight upper-case hex digits.
            Assert.Matches("^[0-9A-F]{8}$", first);
            File.Delete(cards.File("m1card.bin"));   // another card is put on the reader
            // The number is cached: deleting the card image leaves it unchanged until Halt(false)
            // lets the next read pick up a new card.
            Assert.Equal(first, reader.GetCardno());
            reader.Halt(false);
            Assert.NotEqual(first, reader.GetCardno());
        }
    }
}
