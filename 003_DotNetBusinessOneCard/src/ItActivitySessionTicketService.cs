/*
 * Extends the generated contract with one more WCF operation, so the service exposes all inherited
 * operations plus this one.
 */
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 场次票团购门票表
	/// </summary>
	[ServiceContract]
	public interface ItActivitySessionTicketService : ItActivitySessionTicketServiceAuto
	{
        /// <summary>
        /// Takes an entity array, returns an int, and reports status through two out strings.
        /// </summary>
        [OperationContract(Name = "BatchAddUpdate1")]
        int BatchAddUpdate(BaseUserInfo userInfo, tActivitySessionTicketEntity[] entities, out string statusCode, out string statusMessage);
	}
}
