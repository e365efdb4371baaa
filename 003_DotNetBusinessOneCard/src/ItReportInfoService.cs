using System.Data.SqlClient;
using System.Data.OleDb;
using DotNet.Utilities;
using DotNet.Business;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 报表信息(基础信息)
    /// </summary>
    [ServiceContract]
    public interface ItReportInfoService : ItReportInfoServiceAuto
    {
        /// <summary>
        /// 添加新记录
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tReportPrinterEntity">实体对象：报表打印机</param>
        /// <param name="entity">实体对象：报表信息</param>
        /// <param name="statusCode">返回操作状态</param>
        /// <param name="statusMessage">返回的消息</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "AddNew")]
        string AddNew(BaseUserInfo userInfo, tReportPrinterEntity tReportPrinterEntity, tReportInfoEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 根据记录修改记录
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tReportPrinterEntity">实体对象：报表打印机</param>
        /// <param name="entity">实体对象：报表信息</param>
        /// <param name="statusCode">返回操作状态</param>
        /// <param name="statusMessage">返回的消息</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "UpdateNew")]
        int UpdateNew(BaseUserInfo userInfo, tReportPrinterEntity tReportPrinterEntity, tReportInfoEntity entity, out string statusCode, out string statusMessage);
    }
}
