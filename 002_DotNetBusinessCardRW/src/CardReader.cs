/*
 * Facade over one or two AbsCardReader instances that share a port number but use different card
 * types. Because cardStruct is fixed at 1, both constructors always build YunCardReader. Beep,
 * Close and both Halt overloads go to each reader that exists. GetCardno falls back to the second
 * reader. Every other operation, and the IC property, uses only the primary reader.
 */
namespace DotNet.Business.CardRW
{
    public class CardReader
    {
        private AbsCardReader reader;
        private AbsCardReader reader2;
        /// <summary>
        /// Picks the implementation in both constructors. A value of 0 gives ZHCardReader and 1
        /// gives YunCardReader. Any other value assigns nothing, leaving reader null.
        /// </summary>
        private int cardStruct = 1;//卡结构分支

        /// <summary>
        /// Single-reader setup. reader2 stays null, so IC2 returns null and the fan-out methods
        /// touch only reader.
        /// </summary>
        public CardReader(int port, int cardertype)
        {
            switch (cardStruct)
            {
                case 0:
                    reader = new ZHCardReader(port, cardertype);
                    break;
                case 1:
                    reader = new YunCardReader(port, cardertype);
                    break;
            }
        }

        /// <summary>
        /// Builds two readers on the same port number. For example, CardReader(1, a, b) gives
        /// reader card type a and reader2 card type b, both on port 1.
        /// </summary>
        public CardReader(int port, int cardertype, int cardertype2)
        {
            switch (cardStruct)
            {
                case 0:
                    reader = new ZHCardReader(port, cardertype);
                    break;
                case 1:
                    reader = new YunCardReader(port, cardertype);
                    break;
            }
            switch (cardStruct)
            {
                case 0:
                    reader2 = new ZHCardReader(port, cardertype2);
                    break;
                case 1:
                    reader2 = new YunCardReader(port, cardertype2);
                    break;
            }
        }

        /// <summary>
        /// Has no null check, because reader is assigned whenever cardStruct is 0 or 1.
        /// </summary>
        public AbstractDev IC
        {
            get { return reader.GetDev(); }
        }

        public AbstractDev IC2
        {
            get
            {
                if (reader2 != null)
                    return reader2.GetDev();
                else return null;
            }
        }

        /// <summary>
        /// The primary reader acts first, then the second reader if one was built. Close and both
        /// Halt overloads follow the same order.
        /// </summary>
        public void Beep(int times)
        {
            reader.Beep(times);
            if (reader2 != null)
                reader2.Beep(times);
        }

        public bool CardIni(string oldkey, int LogicCardno)
        {
            return reader.CardIni(oldkey, LogicCardno);
        }

        public void Close()
        {
            reader.Close();
            if (reader2 != null)
                reader2.Close();
        }

        /// <summary>
        /// If the primary read is non-empty, the primary is queried again. Otherwise reader2's
        /// result is returned as-is, even when empty. With no second reader, the result is "".
        /// </summary>
        public string GetCardno()
        {
            string cardno = reader.GetCardno();
            if (!string.IsNullOrEmpty(cardno))
            {
                // Returns the result of a second call to the primary, not the value checked just
                // above.
                return reader.GetCardno();
            }
            if (reader2 != null)
            {
                return reader2.GetCardno();
            }
            return "";
        }

        /// <summary>
        /// The logical card number comes only from the primary reader; reader2 is never asked.
        /// </summary>
        public string GetLogicCardno()
        {
            return reader.GetLogicCardno();
        }

        public void Halt()
        {
            reader.Halt();
            if (reader2 != null)
                reader2.Halt();
        }

        public void Halt(bool bBeep)
        {
            reader.Halt(bBeep);
            if (reader2 != null)
                reader2.Halt(bBeep);
        }

        /// <summary>
        /// Unlike Halt, only the primary reader is reset.
        /// </summary>
        public void Reset()
        {
            reader.Reset();
        }

        /// <summary>
        /// From here down, each card operation goes only to the primary reader and returns its
        /// result directly.
        /// </summary>
        public bool CardSale(CardOrder value, CardMoney sMoney, CardPrice[] Prices)
        {
            return reader.CardSale(value, sMoney, Prices);
        }

        public bool SetCardPwd(string key)
        {
            return reader.SetCardPwd(key);
        }

        public CardMoney GetCardBalanceMoney()
        {
            return reader.GetCardBalanceMoney();
        }

        public bool SetCardAddMoney(decimal addvalue, decimal addvalue2, CardMoney smoney)
        {
            return reader.SetCardAddMoney(addvalue, addvalue2, smoney);
        }

        public bool SetCardPosMoney(decimal Posvalue, CardMoney smoney, CardPrice item)
        {
            return reader.SetCardPosMoney(Posvalue, smoney, item);
        }

        public CardOrder GetCardOrder()
        {
            return reader.GetCardOrder();
        }

        public CardPrice[] GetCardPrice()
        {
            return reader.GetCardPrice();
        }

        public bool CardSettlement()
        {
            return reader.CardSettlement();
        }
    }
}
