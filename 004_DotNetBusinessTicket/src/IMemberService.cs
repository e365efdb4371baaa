using System.ServiceModel;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 会员
    /// </summary>
    [ServiceContract]
    public interface IMemberService : IMemberServiceAuto
    {
    }
}
