/*
 * Pairs a TickNo string with an enuCardType value, DevType.
 */
namespace DotNet.Business.CardRW
{
    public class ClsCardEvtVal
    {
        public string TickNo;

        public enuCardType DevType;
    }
}
