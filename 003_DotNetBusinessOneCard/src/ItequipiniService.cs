using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tequipiniService 的摘要说明
    ///(系统自动生成)
    /// </summary>
    [ServiceContract]
    public interface ItequipiniService : ItequipiniServiceAuto
    {
        #region 自定义方法 GetDataTableBySql(sSQL)

        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="sSQL">查询语句</param>
        /// <returns></returns>
        [OperationContract(Name = "GetDataTableBySql")]
        DataTable GetDataTableBySql(BaseUserInfo userInfo, string sSQL);

        /// <summary>
        /// 添加实体(POS机新增及相关操作获取消息指令入库)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">POS机初始化实体</param>
        /// <param name="PosParaSetEntity">POS机参数设置实体</param>
        /// <param name="statusCode">执行状态编号</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns>POS机主键id</returns>
        [OperationContract(Name = "AddEntityNew")]
        string AddEntityNew(BaseUserInfo userInfo, tequipiniEntity entity, PosParaSetEntity PosParaSetEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 删除POS机(POS机删除及相关操作获取消息指令入库)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">POS机主键Id</param>
        /// <returns></returns>
        [OperationContract(Name = "SetDeletedPos")]
        int SetDeletedPos(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 更新实体(下载消息用)-用于单个消息的更新下载
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tPosDownTaskEntity">POS任务下传管理实体</param>
        /// <param name="entity">POS机初始化实体</param>
        /// <param name="statusCode">执行状态编号</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns></returns>
        [OperationContract(Name = "DownPosMsg")]
        string DownPosMsg(BaseUserInfo userInfo, tPosDownTaskEntity tPosDownTaskEntity, tequipiniEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region 自定义方法 UpdateNew(tPosDownTaskEntityLst, entity)

        /// <summary>
        /// 文件下载用-修改POS机(结合下传任务A/D/C进行操作)
        /// ==(1)下载Down状态为A(删除3天以前的数据);(2)下载Down状态为D(立即删除旧记录、新增记录为A);(3)下载Down状态为C(判断为已存在则为A再修改为C,如不存在则直接添加为C)==
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tPosDownTaskEntityLst">POS任务下传管理实体(集合)</param>
        /// <param name="entity">POS机初始化实体</param>
        /// <param name="statusCode">执行状态编号</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns></returns>
        [OperationContract(Name = "UpdateNew")]
        string UpdateNew(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, tequipiniEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 文件下载用-批量添加(用于下载Message-Main时用到)
        /// ====更新任务下载状态=新增=消息产生时默认新加入=不存在则添加==
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tPosDownTaskEntityLst">POS任务下传管理实体(集合)</param>
        /// <param name="entity">POS机初始化实体</param>
        /// <param name="statusCode">执行状态编号</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns></returns>
        [OperationContract(Name = "AddNew")]
        string AddNew(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, tequipiniEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新实体(下载消息用)-用于多个消息的更新下载
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tPosDownTaskEntityLst">POS任务下传管理实体(集合)</param>
        /// <param name="entity">POS机初始化实体</param>
        /// <param name="statusCode">执行状态编号</param>
        /// <param name="statusMessage">执行状态信息</param>
        /// <returns></returns>
        [OperationContract(Name = "DownPosMsg2")]
        string DownPosMsg(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, tequipiniEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 删除柜子(POS机删除及相关操作获取消息指令入库)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">POS机主键Id</param>
        /// <returns></returns>
        [OperationContract(Name = "SetDeleteGuiZi")]
        int SetDeleteGuiZi(BaseUserInfo userInfo, string id);

        #endregion

    }
}
