using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The operations of tbticketsalezuhedetailService beyond its generated ones.
    /// </summary>
    [ServiceContract]
    public interface ItbticketsalezuhedetailService : ItbticketsalezuhedetailServiceAuto
    {
        [OperationContract(Name = "GetDataTable")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null);

        [OperationContract(Name = "SetProperty")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, Object>> parameters);

        [OperationContract(Name = "SetProperty_2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, Object>> parameters);

        [OperationContract(Name = "SetProperty_3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, Object>> parameters);

        [OperationContract(Name = "SetProperty_4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, Object> parameter);

        [OperationContract(Name = "SetProperty_5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, Object>> parameters);
    }
}
