using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tYunPosComsume服务接口：tYunPosComsumeService 在 ItYunPosComsumeServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItYunPosComsumeService : ItYunPosComsumeServiceAuto
    {
    }
}
