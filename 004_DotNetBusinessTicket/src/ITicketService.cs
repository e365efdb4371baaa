using DotNet.Business;
using DotNet.Utilities;


namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 代金券表
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface ITicketService : ITicketServiceAuto
    {
        #region 获得某表排序码的最大值：GetMaxSortCode
        /// <summary>
        /// 获得表的排序码的最大值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="companyId">公司ID</param>
        /// <returns>排序码的最大值</returns>
        [System.ServiceModel.OperationContractAttribute]
        string GetMaxSortCode(DotNet.Utilities.BaseUserInfo userInfo, string companyId);
        #endregion
    }
}
