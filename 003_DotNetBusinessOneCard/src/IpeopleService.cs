using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The operations of peopleService beyond its generated ones.
    /// </summary>
    [ServiceContract]
    public interface IpeopleService : IpeopleServiceAuto
    {
        [OperationContract(Name = "GetEntity")]
        peopleEntity GetEntity(BaseUserInfo userInfo, string id);

        [OperationContract(Name = "GetEntityByCode")]
        peopleEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        [OperationContract(Name = "GetIdByCode")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        [OperationContract(Name = "SetProperty")]
        int SetProperty(BaseUserInfo userInfo, string name, Object[] values, KeyValuePair<string, object> parameter);

        [OperationContract(Name = "SetProperty_2")]
        int SetProperty(BaseUserInfo userInfo, string name, Object[] values, List<KeyValuePair<string, object>> parameters);
    }
}
