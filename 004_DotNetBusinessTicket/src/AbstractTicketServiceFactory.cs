/*
 * Loads a factory class by name from an assembly at run time and returns it as an
 * ITicketServiceFactory. The parameterless overload takes the assembly name from BaseSystemInfo,
 * and the one-argument overload takes the class name from BaseSystemInfo.
 */
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
	/// <summary>
	/// 描述：抽象类－AbstractTicketServiceFactory
	/// 使用抽象工厂获取各种类
	/// </summary>
	public abstract class AbstractTicketServiceFactory
	{

		/// <summary>
		/// 获取默认的服务
		/// </summary>
		/// <returns>ITicketServiceFactory</returns>
		public virtual ITicketServiceFactory GetServiceFactory()
		{
			return GetServiceFactory(BaseSystemInfo.Service);
		}

		/// <summary>
		/// 动态获取服务类
		/// </summary>
		/// <param name="servicePath">servicePath</param>
		/// <returns>ITicketServiceFactory</returns>
		public virtual ITicketServiceFactory GetServiceFactory(string servicePath)
		{
			string serviceFactory = servicePath + "." + BaseSystemInfo.ServiceFactory;
			// The type name is the assembly name, a dot, then the class; A.B and C give A.B.C.
			// CreateInstance returns null for an unknown type, and the cast throws if the object
			// is not an ITicketServiceFactory.
			return (ITicketServiceFactory) System.Reflection.Assembly.Load(servicePath).CreateInstance(serviceFactory);
		}

		/// <summary>
		/// 动态获取服务类
		/// </summary>
		/// <param name="servicePath">servicePath</param>
		/// <param name="serviceFactoryClass">serviceFactoryClass</param>
		/// <returns>ITicketServiceFactory</returns>
		public virtual ITicketServiceFactory GetServiceFactory(string servicePath, string serviceFactoryClass)
		{
			string serviceFactory = servicePath + "." + serviceFactoryClass;
			return (ITicketServiceFactory) System.Reflection.Assembly.Load(servicePath).CreateInstance(serviceFactory);
		}
	}
}
