/*
 * Adds one operation, BuildFenZhan, to IMobilePaySplitMainServiceAuto. Inherited operations join
 * the same contract, so its wire name must not clash with theirs.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    #region IMobilePaySplitMainService
    /// <summary>
    /// 加油拆分清算单 IMobilePaySplitMainService 的摘要说明。
    /// </summary>
    [ServiceContract]
    public interface IMobilePaySplitMainService : IMobilePaySplitMainServiceAuto
    {

        /// <summary>
        /// Sends a main entity and a list of detail entities in one call. The outcome comes back
        /// only through statusCode and statusMessage.
        /// </summary>
        [OperationContract(Name = "BuildFenZhan1")]
        void BuildFenZhan(BaseUserInfo userInfo, MobilePaySplitMainEntity MobilePaySplitMainEntity, List<MobilePaySplitDetailEntity> MobilePaySplitDetailEntityLst, out string statusCode, out string statusMessage);
    }
    #endregion
}
