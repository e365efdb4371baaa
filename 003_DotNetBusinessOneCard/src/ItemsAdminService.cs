using System;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// <para>Description:卡种物品</para>
    /// <para>类 名 称：ItemsAdminService(服务操作类获取数据与返回操作结果处理)</para>
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public partial class ItemsAdminService : MarshalByRefObject, IItemsAdminService, IItemsAdminServiceAuto
    {
        /// <summary>
        /// 服务用名称
        /// </summary>
        private string serviceName = "ItemsAdmin";
    }
}
