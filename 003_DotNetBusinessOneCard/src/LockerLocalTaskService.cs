/*
 * Declares the WCF-facing half of LockerLocalTaskService, holding the log service name and the two
 * connection strings, read from BaseSystemInfo when an instance is created, that every operation
 * uses.
 */
using System;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
    /// 基础数据表 操作。
    /// 1、此文件请避免直接修改，尽量采用继承类增加新方法。
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public partial class LockerLocalTaskService : MarshalByRefObject, ILockerLocalTaskService, ILockerLocalTaskServiceAuto
    {
        private string serviceName = "LockerLocalTask";

        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection; // 用户中心数据库连接
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;     // 业务数据库连接
    }
}
