using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tturnontdetail服务接口：tturnontdetailService 在 ItturnontdetailServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItturnontdetailService : ItturnontdetailServiceAuto
    {
    }
}
