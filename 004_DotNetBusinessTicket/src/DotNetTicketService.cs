/*
 * Exposes one shared ticket service object that hands out each business service from a factory
 * loaded by reflection. Two properties lazily read the assembly and class names from the
 * TicketService and TicketServiceFactory app settings. The constructor passes these names to the
 * inherited GetServiceFactory. Instance creates the object once under a lock, and each service
 * property then calls the matching Create method on the stored factory.
 */
using System.Configuration;

namespace DotNet.Business.Ticket
{
	/// <summary>
	/// 票务服务
	/// 使用抽象工厂获取各种服务
	/// </summary>
	public class DotNetTicketService : AbstractTicketServiceFactory
	{
		/// <summary>
		/// These fields cache the setting values, and null means not yet read. A missing key leaves
		/// the field null, so the next get reads configuration again.
		/// </summary>
		private string _servicePath;
		private string _serviceFactoryClass;

		/// <summary>
		/// 服务所在程序集
		/// </summary>
		protected string servicePath
		{
			get
			{
				if (_servicePath == null)
				{
					_servicePath = ConfigurationManager.AppSettings["TicketService"];
				}
				return _servicePath;
			}
			set
			{
				_servicePath = value;
			}
		}

		/// <summary>
		/// 服务工厂类
		/// </summary>
		protected string serviceFactoryClass
		{
			get
			{
				if (_serviceFactoryClass == null)
				{
					_serviceFactoryClass = ConfigurationManager.AppSettings["TicketServiceFactory"];
				}
				return _serviceFactoryClass;
			}
			set
			{
				_serviceFactoryClass = value;
			}
		}

		private ITicketServiceFactory serviceFactory = null;

		/// <summary>
		/// 构造函数
		/// </summary>
		public DotNetTicketService()
		{
			// This runs in the constructor, so a bad assembly or class name makes construction
			// throw, and with it the first Instance access.
			serviceFactory = GetServiceFactory(servicePath, serviceFactoryClass);
		}

		/// <summary>
		/// 初始化服务
		/// </summary>
		public void InitService()
		{
			serviceFactory.InitService();
		}

		/// <summary>
		/// Double-checked locking: the outer test skips the lock once the instance exists. The
		/// inner test stops two threads that both passed the outer test from building two objects.
		/// </summary>
		private static DotNetTicketService instance = null;
		private static object locker = new object();

		/// <summary>
		/// 单例
		/// </summary>
		public static DotNetTicketService Instance
		{
			get
			{
				if (instance == null)
				{
					lock (locker)
					{
						if (instance == null)
						{
							instance = new DotNetTicketService();
						}
					}
				}
				return instance;
			}
		}

		/// <summary>
		/// 收藏服务
		/// </summary>
		public virtual IFavoriteService FavoriteService
		{
			get 
			{
				// Each access calls the factory again, and nothing is cached here. Whether the
				// same service object comes back depends on the factory.
				return serviceFactory.CreateFavoriteService();
			}
		}

		/// <summary>
		/// 组织机构服务
		/// </summary>
		public virtual IGvOrganizeService GvOrganizeService
		{
			get 
			{
				return serviceFactory.CreateGvOrganizeService();
			}
		}

		/// <summary>
		/// 员工服务
		/// </summary>
		public virtual IGvStaffService GvStaffService
		{
			get 
			{
				return serviceFactory.CreateGvStaffService();
			}
		}

		/// <summary>
		/// 选项服务
		/// </summary>
		public virtual IOptionInfoService OptionInfoService
		{
			get 
			{
				return serviceFactory.CreateOptionInfoService();
			}
		}

		/// <summary>
		/// 会员服务
		/// </summary>
		public virtual IMemberService MemberService
		{
			get 
			{
				return serviceFactory.CreateMemberService();
			}
		}

		/// <summary>
		/// 照片服务
		/// </summary>
		public virtual IPictureService PictureService
		{
			get 
			{
				return serviceFactory.CreatePictureService();
			}
		}

		/// <summary>
		/// 文件管理服务
		/// </summary>
		public virtual IFileManageService FileManageService
		{
			get 
			{
				return serviceFactory.CreateFileManageService();
			}
		}

		/// <summary>
		/// TicketRuleService
		/// </summary>
		public virtual ITicketRuleService TicketRuleService
		{
			get 
			{
				return serviceFactory.CreateTicketRuleService();
			}
		}

		/// <summary>
		/// TicketService
		/// </summary>
		public virtual ITicketService TicketService
		{
			get 
			{
				return serviceFactory.CreateTicketService();
			}
		}

		/// <summary>
		/// OrderBillService
		/// </summary>
		public virtual IOrderBillService OrderBillService
		{
			get 
			{
				return serviceFactory.CreateOrderBillService();
			}
		}
	}
}
