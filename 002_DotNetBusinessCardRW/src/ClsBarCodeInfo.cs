/*
 * Holds one barcode record: a number string plus four integers, all set by the constructor and
 * open to change later through the public fields.
 */
namespace DotNet.Business.CardRW
{
    public class ClsBarCodeInfo
    {
        /// <summary>
        /// mVidPerson is stored in mBarUsed and mRsVal in mRstVal.
        /// </summary>
        public ClsBarCodeInfo(string mNo, int mType, int mVidPerson, int mRsVal, int mOther)
        {
            mBarNo = mNo;
            mBarType = mType;
            mBarUsed = mVidPerson;
            mRstVal = mRsVal;
            mOtherVal = mOther;
        }
        public string mBarNo;
        public int mBarType;
        public int mBarUsed;
        public int mRstVal;
        public int mOtherVal;
    }
}
