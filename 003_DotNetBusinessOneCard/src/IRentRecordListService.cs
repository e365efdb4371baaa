using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The operations of RentRecordListService beyond its generated ones.
    /// </summary>
    [ServiceContract]
    public interface IRentRecordListService : IRentRecordListServiceAuto
    {
    }
}
