/*
 * Extends the inherited service contract with BatchSetDeleteByCardno, which takes the caller's
 * user info and a list of card numbers and returns an int.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tcardsaledService 的服务接口:ItcardsaledServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItcardsaledService : ItcardsaledServiceAuto
    {
        [OperationContract(Name = "BatchSetDeleteByCardno")]
        int BatchSetDeleteByCardno(BaseUserInfo userInfo, List<string> CardNoLst);
    }
}
