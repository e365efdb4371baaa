using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The operations of tActivitySessionSeatAllService beyond its generated ones.
    /// </summary>
    [ServiceContract]
    public interface ItActivitySessionSeatAllService : ItActivitySessionSeatAllServiceAuto
    {
        [OperationContract(Name = "GetDataTable")]
        System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        [OperationContract(Name = "GetProperty")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string,object> parameter, string targetField);

        [OperationContract(Name = "GetProperty_2")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string targetField);

        [OperationContract(Name = "SetProperty")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string,object>> parameters);

        [OperationContract(Name = "SetProperty_2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string,object>> parameters);

        [OperationContract(Name = "SetProperty_3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string,object>> parameters);

        [OperationContract(Name = "SetProperty_4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        [OperationContract(Name = "SetProperty_5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string,object>> parameters);

        [OperationContract(Name = "GetProperties")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string,object>> whereParameters, string targetField);

        [OperationContract(Name = "SetDeleted")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string,object> parameter);

        [OperationContract(Name = "SetDeleted_2")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters);
    }
}
