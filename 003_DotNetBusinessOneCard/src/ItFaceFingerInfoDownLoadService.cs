using System.Data.SqlClient;
using DotNet.Utilities;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 下载采集人脸指纹信息记录服务
    /// </summary>
    [ServiceContract]
    public interface ItFaceFingerInfoDownLoadService : ItFaceFingerInfoDownLoadServiceAuto
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="tFaceFingerInfoDownLoadEntity">下载信息记录表信息</param>
        /// <param name="tFaceMachineTaskEntity">下发采集人脸指纹机任务表信息</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态消息</param>
        [OperationContract(Name = "AddWithMachineTask")]
        string Add(BaseUserInfo userInfo, tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity, tFaceMachineTaskEntity tFaceMachineTaskEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="tFaceFingerInfoDownLoadEntity">下载信息记录表信息</param>
        /// <param name="tFaceMachineTaskEntity">下发采集人脸指纹机任务表信息</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态消息</param>
        [OperationContract(Name = "UpdateWithMachineTask")]
        string Update(BaseUserInfo userInfo, tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity, tFaceMachineTaskEntity tFaceMachineTaskEntity, out string statusCode, out string statusMessage);

    }
}
