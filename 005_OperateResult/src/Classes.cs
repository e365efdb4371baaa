/*
 * Packages an operation's outcome as a status code, an arbitrary data object and a message, with
 * the enum supplying the two possible codes.
 */
using System.Web;

namespace OperateResult
{
    public class OperateStatus
    {
        private string _OperateStatusMessage = string.Empty;
        private object _OperateStatusData =  new object();
        private OperateStatusCode _OperateStatusCode = OperateStatusCode.Fail;

        /// <summary>
        /// Stores the arguments as given, without checks, so data or message may be null.
        /// </summary>
        public OperateStatus(OperateStatusCode OperateStatusCode, object OperateStatusData, string OperateStatusMessage)
        {
            this._OperateStatusCode = OperateStatusCode;
            this._OperateStatusData = OperateStatusData;
            this._OperateStatusMessage = OperateStatusMessage;
        }
        /// <summary>
        /// Gives a failing result with null data and an empty message; the field initializers run
        /// first but are overwritten here, so data ends up null rather than a new object.
        /// </summary>
        public OperateStatus()
        {
            this._OperateStatusCode = OperateStatusCode.Fail;
            this._OperateStatusData = null;
            this._OperateStatusMessage = "";
        }

        public string OperateStatusMessage
        {
            get { return _OperateStatusMessage; }
            set { _OperateStatusMessage = value; }
        }

        public object OperateStatusData
        {
            get { return _OperateStatusData; }
            set { _OperateStatusData = value; }
        }

        public OperateStatusCode OperateStatusCode
        {
            get { return _OperateStatusCode; }
            set { _OperateStatusCode = value; }
        }

    }

    public enum OperateStatusCode
    {
        /// <summary>
        /// Success is 0, so default(OperateStatusCode) reads as Success, although this class's
        /// fields start at Fail.
        /// </summary>
        Success = 0,
        Fail = 1
    }
}
