/*
 * Extends the generated contract for tAddMoneyEntity records with two WCF operations, each taking
 * one entity and reporting status through two out strings.
 */
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 账户充值记录
	/// </summary>
	[ServiceContract]	
	public interface ItAddMoneyService : ItAddMoneyServiceAuto
	{
        /// <summary>
        /// Returns a string; its explicit operation name keeps it distinct from inherited
        /// operations.
        /// </summary>
        [OperationContract(Name = "AddByCheck1")]
        string AddByCheck(BaseUserInfo userInfo, tAddMoneyEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// Returns an int count rather than a string.
        /// </summary>
        [OperationContract(Name = "UpdateByCheck1")]
        int UpdateByCheck(BaseUserInfo userInfo, tAddMoneyEntity entity, out string statusCode, out string statusMessage);
	}
}
