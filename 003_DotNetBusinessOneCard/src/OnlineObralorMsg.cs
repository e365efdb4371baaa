/*
 * Holds a card number paired with an integer count as a mutable data object; neither property
 * checks or changes what it is given.
 */
namespace DotNet.Business.OneCard
{
    public class OnlineObralorMsg
    {
        private string _Cardno;
        private int _iCount;

        public string Cardno
        {
            get { return _Cardno; }
            set { _Cardno = value; }
        }

        public int iCount
        {
            get { return _iCount; }
            set { _iCount = value; }
        }
    }
}
