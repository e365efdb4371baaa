using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomLoginPeople服务接口：tRoomLoginPeopleService 在 ItRoomLoginPeopleServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomLoginPeopleService : ItRoomLoginPeopleServiceAuto
    {
    }
}
