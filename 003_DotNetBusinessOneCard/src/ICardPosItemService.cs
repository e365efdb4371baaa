/*
 * Extends the generated pos item service contract with Add and Update overloads that also take a
 * list of on-account entries and report the outcome through out status code and message.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;
using Newtonsoft.Json;
using System.Windows;
namespace DotNet.Business.OneCard
{
	#region ICardPosItemService
	/// <summary>
	/// 用到的表：F_CardPosItem,F_CardPosItemOnAccount
	/// </summary>
	[ServiceContract]
	public interface ICardPosItemService : ICardPosItemServiceAuto
	{
        /// <summary>
        /// WCF needs unique operation names, so "Add2" keeps this overload distinct from any
        /// inherited Add on the wire.
        /// </summary>
        [OperationContract(Name = "Add2")]
        string Add(BaseUserInfo userInfo, CardPosItemEntity entity, List<CardPosItemOnAccountEntity> CardPosItemOnAccountEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// "Update2" does the same for Update; it returns the number of affected rows.
        /// </summary>
        [OperationContract(Name = "Update2")]
        int Update(BaseUserInfo userInfo, CardPosItemEntity entity, List<CardPosItemOnAccountEntity> CardPosItemOnAccountEntityLst, out string statusCode, out string statusMessage);
    }
	#endregion
}
