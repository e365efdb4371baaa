/*
 * WCF contract with one operation, published as GetCurrentDateTime, that takes a BaseUserInfo and
 * returns a DateTime.
 */
namespace DotNet.Business
{
    using DotNet.Utilities;
    using System;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;

    [ServiceContract]
    public interface IUtiServices
    {
        [OperationContract(Name="GetCurrentDateTime")]
        DateTime GetCurrentDateTime(BaseUserInfo UserInfo);
    }
}
