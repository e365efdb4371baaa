/*
 * Abstract base for a card reader: the one contract that CardReader calls, covering device access,
 * card identification, halting and resetting, and reading and writing card money, orders and
 * prices. Each derived reader supplies all of the behaviour.
 */
namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 读卡器虚基类
    /// </summary>
    public abstract class AbsCardReader
    {
        /// <summary>
        /// A public field that defaults to false. Nothing in this class or in CardReader reads or
        /// sets it.
        /// </summary>
        public bool IsSFZReader = false; //是否是身份证读卡器

        public abstract AbstractDev GetDev();
        public abstract void Beep(int times);
        public abstract bool CardIni(string oldkey, int LogicCardno);
        public abstract void Close();
        public abstract string GetCardno();
        public abstract void Halt();
        public abstract void Halt(bool bBeep);
        public abstract void Reset();
        public abstract bool CardSale(CardOrder value, CardMoney sMoney, CardPrice[] Prices);
        public abstract bool SetCardPwd(string key);

        /// <summary>
        /// 获取卡内余额
        /// </summary>
        /// <returns></returns>
        public abstract CardMoney GetCardBalanceMoney();
        public abstract bool SetCardAddMoney(decimal addvalue, decimal addvalue2,CardMoney smoney);
        /// <summary>
        /// Takes the current CardMoney and one CardPrice entry along with the amount. CardReader
        /// passes all three through unchanged.
        /// </summary>
        public abstract bool SetCardPosMoney(decimal Posvalue,CardMoney smoney, CardPrice item);
        public abstract CardOrder GetCardOrder();
        public abstract CardPrice[] GetCardPrice();
        public abstract bool CardSettlement();
        public abstract string GetLogicCardno();
    }
}
