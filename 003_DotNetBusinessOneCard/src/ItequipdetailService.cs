using System.ServiceModel;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tequipdetailService 的摘要说明
    ///(系统自动生成)
    /// </summary>
    [ServiceContract]
    public interface ItequipdetailService : ItequipdetailServiceAuto
    {
        #region ==========自定义方法 Update ==================

        /// <summary>
        /// 更新实体
        /// </summary>
        [OperationContract(Name = "Update")]
        int Update(DotNet.Utilities.BaseUserInfo userInfo, tequipdetailEntity entity, cardEntity cardEntity, out string statusCode, out string statusMessage);

        #endregion
    }

}
