/*
 * Extends the tAccount contract with AddNew and UpdateNew, which keep the statusCode and
 * statusMessage out parameters of Add and Update. Their wire names, AddNew1 and UpdateNew1, stay
 * distinct from the inherited Add1 and Update1.
 */
using DotNet.Business;
using DotNet.Utilities;
using System.Data.SqlClient;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tAccount管理
    /// </summary>
    [ServiceContract]
    public interface ItAccountService : ItAccountServiceAuto
    {

        [OperationContract(Name = "AddNew1")]
        string AddNew(BaseUserInfo userInfo, tAccountEntity entity, out string statusCode, out string statusMessage);
        
        [OperationContract(Name = "UpdateNew1")]
        int UpdateNew(BaseUserInfo userInfo, tAccountEntity entity, out string statusCode, out string statusMessage);
	}
}
