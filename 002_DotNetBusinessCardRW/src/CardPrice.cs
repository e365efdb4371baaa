/*
 * Price entry record used by the card-reader methods. Its fields start at the non-zero defaults
 * set here, not at zero.
 */
namespace DotNet.Business.CardRW
{
    public class CardPrice
    {
        // 块数
        public byte Blockno = 0;
        // 二级科目
        public byte ID = 0;
        // 补助项目ID
        public byte PostItem = 255;
        // 价格
        public decimal Price = 16777215;
        // 允许次数
        public byte allowtimes = 255;

        public CardPrice()
        {
        }
    }
}
