using System.ServiceModel;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 卡类别折扣表：WCF服务接口的具体实现(CardTypeDiscount.svc)
	/// </summary>
	public partial class CardTypeDiscountService : ICardTypeDiscountServiceAuto
	{
	}
}
