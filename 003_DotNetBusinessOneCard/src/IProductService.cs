using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The operations of ProductService (its generated ones).
    /// </summary>
    [ServiceContract]
    public interface IProductService : IProductServiceAuto
    {
    }
}
