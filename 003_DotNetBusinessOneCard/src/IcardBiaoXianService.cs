/*
 * Adds to the IcardBiaoXianServiceAuto contract a BatchUpdate taking a List of cardBiaoXianEntity;
 * its Name, BatchUpdate2, keeps the wire name unique across the inherited contract.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
	[ServiceContract]
	public interface IcardBiaoXianService : IcardBiaoXianServiceAuto
	{
		//批量
        [OperationContract(Name = "BatchUpdate2")]
        int BatchUpdate(BaseUserInfo userInfo, List<cardBiaoXianEntity> cardBiaoXianEntityLst, out string statusCode, out string statusMessage);
	}
}
