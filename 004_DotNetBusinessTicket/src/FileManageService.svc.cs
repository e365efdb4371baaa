/*
 * Exposes three file operations as a WCF service: upload, delete, and read a file as bytes. Each
 * operation runs the same sequence: it opens a user-center database connection, writes an
 * operation log entry, does the file work, and on any exception logs it through the same
 * connection before rethrowing. The finally block closes the connection on every path. The log
 * entry is written before the file work, so it is recorded even when the file step then fails.
 */
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Web;

using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 文件管理服务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class FileManageService : IFileManageService
    {
        /// <summary>
        ///  服务名称
        /// </summary>
        private string serviceName = "FileManage";

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="userInfo">身份认证</param>
        /// <param name="uploadFile">上传文件</param>
        /// <param name="fileName">文件名</param>
        /// <returns>成功或失败</returns>
        public bool UploadFile(BaseUserInfo userInfo, HttpPostedFile uploadFile, string fileName)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            bool result = false;
            // The helper type comes from UserCenterDbType, so it matches the
            // UserCenterDbConnection string opened below.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The connection must be open before both the log Add and the LogException
                    // call in the catch block, since both use it.
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "上传文件", MethodBase.GetCurrentMethod());

                    // Success is only ever reported as true; a failed save surfaces as an
                    // exception rather than a false result.
                    FileUtil.SaveFile(uploadFile, fileName);

                    return true;
                }
                catch (System.Exception ex)
                {
                    // The exception is logged and then rethrown. Because the service sets
                    // IncludeExceptionDetailInFaults, WCF sends the exception details back to the
                    // client as a fault.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 服务器内部错误
                    throw ex;
                }
                finally
                {
                    // This close runs on success and on failure. The using block then disposes the
                    // helper.
                    dbHelper.Close();
                }
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="userInfo">身份认证</param>
        /// <param name="fileName">文件名</param>
        /// <returns>删除是否成功</returns>
        public bool DeleteFile(BaseUserInfo userInfo, string fileName)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "删除文件", MethodBase.GetCurrentMethod());

                    // The name is resolved to a full path first, so GetDirectoryName gives the
                    // file's real folder.
                    fileName = FileUtil.GetFullPath(fileName);
                    // Deleting moves the file into a "bak" folder beside it. For example, a file
                    // resolved to docs/a.txt moves to docs/bak/a.txt.
                    string bakDir = Path.Combine(Path.GetDirectoryName(fileName), "bak"); ;
                    //判断该目录目录是否存在 
                    if (!Directory.Exists(bakDir))
                    {
                        Directory.CreateDirectory(bakDir);
                    }

                    string destFile = Path.Combine(bakDir, Path.GetFileName(fileName));
                    // File.Move throws if the destination already exists, so any older backup with
                    // the same name is removed first. Only the most recently deleted copy of a
                    // name is kept.
                    if (File.Exists(destFile))
                    {
                        File.Delete(destFile);
                    }

                    // A missing source file makes Move throw. That exception is logged and
                    // rethrown by the catch block below.
                    File.Move(fileName, destFile);

                    return true;
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 服务器内部错误
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
        }

        /// <summary>
        /// 获取文件
        /// </summary>
        /// <param name="userInfo">身份认证</param>
        /// <param name="fileName">文件路径</param>
        /// <returns>文件</returns>
        public byte[] GetFile(BaseUserInfo userInfo, string fileName)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取文件", MethodBase.GetCurrentMethod());

                    // The bytes come straight from FileUtil.GetFile for the given path. The method
                    // adds no checks of its own.
                    return FileUtil.GetFile(fileName);
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    // 服务器内部错误
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
        }
    }

    /// <summary>
    /// This is the WCF contract that clients call. Its three operations match the service methods
    /// above one to one.
    /// </summary>
    [ServiceContract]
    public interface IFileManageService
    {
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="userInfo">身份认证</param>
        /// <param name="uploadFile">上传文件</param>
        /// <param name="fileName">文件名</param>
        /// <returns>成功或失败</returns>
        [OperationContract]
        bool UploadFile(BaseUserInfo userInfo, HttpPostedFile uploadFile, string fileName);

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="userInfo">身份认证</param>
        /// <param name="fileName">文件名</param>
        /// <returns>删除是否成功</returns>
        [OperationContract]
        bool DeleteFile(BaseUserInfo userInfo, string fileName);

        /// <summary>
        /// 获取文件
        /// </summary>
        /// <param name="userInfo">身份认证</param>
        /// <param name="fileName">文件路径</param>
        /// <returns>文件</returns>
        [OperationContract]
        byte[] GetFile(BaseUserInfo userInfo, string fileName);
    }
}
