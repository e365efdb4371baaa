/*
 * Extends the inherited log-record contract with two Add overloads, named Add2 and Add3 so they do
 * not clash with the inherited Add1.
 */
using System;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 日志记录
    /// </summary>
    [ServiceContract]
    public interface ILogRecordService : ILogRecordServiceAuto
    {
        /// <summary>
        /// Returns void, but IsOneWay is not set, so the call still waits for a reply.
        /// </summary>
        [OperationContract(Name = "Add2")]
        void Add(BaseUserInfo userInfo, string TabCode, string TabNM, string LogText, int Type);
        /// <summary>
        /// Same as Add2 with an added leading terminal string.
        /// </summary>
        [OperationContract(Name = "Add3")]
        void Add(BaseUserInfo userInfo, string terminal, string TabCode, string TabNM, string LogText, int Type);        
    }
}
