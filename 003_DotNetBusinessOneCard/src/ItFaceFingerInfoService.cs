using System.Collections.Generic;
using System.Data.SqlClient;
using DotNet.Utilities;
using System.ServiceModel;
using Newtonsoft.Json;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 人脸指纹信息记录服务
    /// </summary>
    [ServiceContract]
    public interface ItFaceFingerInfoService : ItFaceFingerInfoServiceAuto
    {
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entity">人脸指纹信息记录实体</param>
        /// <param name="BaseStaffNewEntity">工号表实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态提示消息</param>
        /// <returns>影响行数</returns>
        int Update(BaseUserInfo userInfo, tFaceFingerInfoEntity entity, BaseStaffNewEntity BaseStaffNewEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 获取实体列表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">字段</param>
        /// <param name="values">值</param>
        /// <returns>实体列表</returns>
        [OperationContract(Name = "GetList1")]
        List<tFaceFingerInfoEntity> GetList(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 获取实体列表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">排序</param>
        /// <returns>实体列表</returns>
        [OperationContract(Name = "GetList2")]
        List<tFaceFingerInfoEntity> GetList(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 获取实体列表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>实体列表</returns>
        [OperationContract(Name = "GetList3")]
        List<tFaceFingerInfoEntity> GetList(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 反馈人脸采集数据
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entity">人脸指纹信息记录表信息</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态提示消息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "AddFace")]
        string AddFace(BaseUserInfo userInfo, tFaceFingerInfoEntity entity, out string statusCode, out string statusMessage);
    }
}
