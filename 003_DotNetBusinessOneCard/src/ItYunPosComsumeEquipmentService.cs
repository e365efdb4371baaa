using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tYunPosComsumeEquipment服务接口：tYunPosComsumeEquipmentService 在 ItYunPosComsumeEquipmentServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItYunPosComsumeEquipmentService : ItYunPosComsumeEquipmentServiceAuto
    {
    }
}
