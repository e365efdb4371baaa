using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The operations of RentRecordService beyond its generated ones.
    /// </summary>
    [ServiceContract]
    public interface IRentRecordService : IRentRecordServiceAuto
    {
        [OperationContract(Name = "GetDataTableByPage")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        [OperationContract(Name = "Add")]
        string Add(BaseUserInfo userInfo, RentRecordEntity entity, out string statusCode, out string statusMessage);

        [OperationContract(Name = "Update")]
        int Update(BaseUserInfo userInfo, RentRecordEntity entity, out string statusCode, out string statusMessage);

        [OperationContract(Name = "BatchAdd")]
        string BatchAdd(BaseUserInfo userInfo, RentRecordEntity[] entities, out string statusCode, out string statusMessage);

        [OperationContract(Name = "BatchUpdate")]
        int BatchUpdate(BaseUserInfo userInfo, RentRecordEntity[] entities, out string statusCode, out string statusMessage);
    }
}
