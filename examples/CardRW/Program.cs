/*
 * Runs one card session from end to end on a CardReader. It reads the card number, initialises the
 * card, sells it with an order, starting balances and four default prices, tops it up, pays once,
 * and then reads the balance and the order back. Each money step is passed a balance read from the
 * card just before that step. The finally block halts and closes the reader on every path,
 * including the early return.
 */
using System;
using DotNet.Business.CardRW;

namespace CardRWExample
{
    /// <summary>
    /// Opens a CardReader on the Mifare reader (type 1), initialises the card on it, sells it,
    /// tops it up, pays once and prints the balance and the order.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var reader = new CardReader(1, 1);
            try
            {
                string cardno = reader.GetCardno();
                Console.WriteLine("card number: " + cardno);
                // If initialisation fails, the program exits with code 1 before any sale or money
                // step.
                if (!reader.CardIni("FFFFFFFFFFFF", 1))
                {
                    Console.WriteLine("card initialisation failed");
                    return 1;
                }
                var order = new CardOrder
                {
                    LogicCardno = "1024", name = "Guest", level = 1, deptid = 2, cardtype = 3, orderno = 20240001,
                    beginDate = DateTime.Today.ToString("yyMMdd"), endDate = DateTime.Today.AddYears(1).ToString("yyMMdd"), postpwd = "1234"
                };
                var prices = new[] { new CardPrice(), new CardPrice(), new CardPrice(), new CardPrice() };
                Console.WriteLine("sale: " + reader.CardSale(order, new CardMoney { Balance1 = 100, Balance2 = 20 }, prices));
                // GetCardBalanceMoney is called inline, so the top-up receives the balance as it
                // stands after the sale.
                Console.WriteLine("top-up 50: " + reader.SetCardAddMoney(50, 0, reader.GetCardBalanceMoney()));
                // Reads the balance again after the top-up, and passes null as the third argument.
                Console.WriteLine("payment 30.5: " + reader.SetCardPosMoney(30.5m, reader.GetCardBalanceMoney(), null));

                CardMoney money = reader.GetCardBalanceMoney();
                Console.WriteLine("balance: " + money.Balance1 + " / " + money.Balance2 + ", card serial " + money.CardSerialno);
                CardOrder read = reader.GetCardOrder();
                Console.WriteLine("order: " + read.orderno + ", logic card " + read.LogicCardno + ", " + read.name
                    + ", type " + read.cardtype + ", valid " + read.beginDate + "-" + read.endDate);
                return 0;
            }
            finally
            {
                reader.Halt(false);
                reader.Close();
            }
        }
    }
}
