using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The operations of tActivitySessionTicketInUseService (its generated ones).
    /// </summary>
    [ServiceContract]
    public interface ItActivitySessionTicketInUseService : ItActivitySessionTicketInUseServiceAuto
    {
    }
}
