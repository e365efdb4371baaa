/*
 * Extends the ITimeCountPayServiceAuto contract with CountMoney, which takes a RentPlanID and a
 * LockersRightEntity and returns a decimal plus an out Msg.
 */
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
	[ServiceContract]
	public interface ITimeCountPayService : ITimeCountPayServiceAuto
	{
		//获取计费金额
        [OperationContract(Name = "CountMoney")]
        decimal CountMoney(BaseUserInfo userInfo,string RentPlanID,LockersRightEntity LockersRightEntity, out string Msg);
		
	}
}
