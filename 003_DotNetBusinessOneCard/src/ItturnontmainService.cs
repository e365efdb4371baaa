using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tturnontmain服务接口：tturnontmainService 在 ItturnontmainServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItturnontmainService : ItturnontmainServiceAuto
    {
    }
}
