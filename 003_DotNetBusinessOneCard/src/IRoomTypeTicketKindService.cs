using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The operations of RoomTypeTicketKindService beyond its generated ones.
    /// </summary>
    [ServiceContract]
    public interface IRoomTypeTicketKindService : IRoomTypeTicketKindServiceAuto
    {
        [OperationContract(Name = "SetProperty")]
        int SetProperty(BaseUserInfo userInfo, string name, Object[] values, KeyValuePair<string, object> parameter);

        [OperationContract(Name = "SetProperty_2")]
        int SetProperty(BaseUserInfo userInfo, string name, Object[] values, List<KeyValuePair<string, object>> parameters);
    }
}
