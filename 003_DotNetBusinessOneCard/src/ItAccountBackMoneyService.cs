using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The operations of tAccountBackMoneyService beyond its generated ones.
    /// </summary>
    [ServiceContract]
    public interface ItAccountBackMoneyService : ItAccountBackMoneyServiceAuto
    {
        [OperationContract(Name = "GetDataTable_2")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        [OperationContract(Name = "GetDataTable_3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        [OperationContract(Name = "GetDataTable_4")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        [OperationContract(Name = "GetDataTableByPage_2")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        [OperationContract(Name = "GetEntity_2")]
        tAccountBackMoneyEntity GetEntity(BaseUserInfo userInfo, string id);

        [OperationContract(Name = "GetEntityByCode_2")]
        tAccountBackMoneyEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        [OperationContract(Name = "GetIdByCode_2")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        [OperationContract(Name = "GetNameByCode_2")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        [OperationContract(Name = "GetNameById_2")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        [OperationContract(Name = "GetProperty_2")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        [OperationContract(Name = "GetProperty_3")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string,object> parameter, string targetField);

        [OperationContract(Name = "GetProperty_4")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        [OperationContract(Name = "SetProperty_2")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        [OperationContract(Name = "SetProperty_3")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        [OperationContract(Name = "SetProperty_4")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        [OperationContract(Name = "SetProperty_5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        [OperationContract(Name = "SetProperty_6")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        [OperationContract(Name = "SetBatchProperties_2")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        [OperationContract(Name = "SetBatchPropertiesByCode_2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        [OperationContract(Name = "Add_2")]
        string Add(BaseUserInfo userInfo, tAccountBackMoneyEntity entity, out string statusCode, out string statusMessage);

        [OperationContract(Name = "Update_2")]
        int Update(BaseUserInfo userInfo, tAccountBackMoneyEntity entity, out string statusCode, out string statusMessage);

        [OperationContract(Name = "SetDeleted_2")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        [OperationContract(Name = "SetDeleted_3")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        [OperationContract(Name = "SetDeleted_4")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        [OperationContract(Name = "SetDeletedByCode_2")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        [OperationContract(Name = "BatchAdd_2")]
        string BatchAdd(BaseUserInfo userInfo, tAccountBackMoneyEntity[] entities, out string statusCode, out string statusMessage);

        [OperationContract(Name = "BatchUpdate_2")]
        int BatchUpdate(BaseUserInfo userInfo, tAccountBackMoneyEntity[] entities, out string statusCode, out string statusMessage);
    }
}
