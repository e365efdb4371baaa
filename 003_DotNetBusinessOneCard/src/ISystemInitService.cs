using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The operations of SystemInitService beyond its generated ones.
    /// </summary>
    [ServiceContract]
    public interface ISystemInitService : ISystemInitServiceAuto
    {
        [OperationContract(Name = "GetDataTable")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null);

        [OperationContract(Name = "GetProperty")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> parameter, string targetField);

        [OperationContract(Name = "GetProperty_2")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string targetField);

        [OperationContract(Name = "SetProperty")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, Object>> parameters);

        [OperationContract(Name = "SetProperty_2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> whereParameter, List<KeyValuePair<string, Object>> parameters);

        [OperationContract(Name = "SetProperty_3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, List<KeyValuePair<string, Object>> parameters);

        [OperationContract(Name = "SetProperty_4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, Object>> parameters);

        [OperationContract(Name = "SetBatchProperties")]
        int SetBatchProperties(BaseUserInfo userInfo, String[] ids, string updateField, string[] updateValues);

        [OperationContract(Name = "SetBatchPropertiesByCode")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, String[] codes, string updateField, string[] updateValues);

        [OperationContract(Name = "GetProperties")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, string targetField);

        [OperationContract(Name = "SetDeleted")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, Object> parameter);

        [OperationContract(Name = "SetDeleted_2")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters);

        [OperationContract(Name = "BatchSetDeleteByCodes")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, String[] codes);
    }
}
