/*
 * One card's wallet as read from the card: two balances, the card's transaction counter, the raw
 * 16-byte wallet block, its flag byte, and which balance a purchase draws from.
 */
namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 卡内钱包：两个余额、卡内流水号和读出的钱包块原样数据
    /// </summary>
    public class CardMoney
    {
        // 余额1（主钱包）
        public decimal Balance1 = 0;
        // 余额2（第二钱包）
        public decimal Balance2 = 0;
        // 卡内流水号，每次写钱包加1
        public int CardSerialno = 0;
        // 当日可用次数
        public int CanUseCount = 0;
        // 读出的钱包块数据，写钱包时在它上面修改
        public byte[] Value = new byte[16];
        // 钱包标志块的值，0x55表示当前钱包在主钱包区
        public byte flagOK = 0;
        // 消费扣哪个余额：1扣余额1，2扣余额2
        public int UseBalanceType = 1;

        /// <summary>
        /// Fields start at their declared defaults: zero amounts, an empty 16-byte block and
        /// balance 1 selected.
        /// </summary>
        public CardMoney()
        {
        }
    }
}
