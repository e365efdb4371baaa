/*
 * Holds one reader's settings: port, device id, pass direction, baud rate and a use flag.
 */
namespace DotNet.Business.CardRW
{
    public class ReaderDev
    {
        public int port = 1;
        public int DevId = 1;
        public enuPassDir dir = enuPassDir.A向;
        public int Baudrate = 9600;
        public bool UseFlag = true;
        /// <summary>
        /// Sets the same defaults as the field initializers.
        /// </summary>
        public ReaderDev()
        {
            port = 1;
            DevId = 01;
            dir = enuPassDir.A向;
            Baudrate = 9600;
            UseFlag = true;
        }
    }
}
