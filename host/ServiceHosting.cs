using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using DotNet.Utilities;

namespace Host
{
    /// <summary>
    /// Finds the WCF service classes of the business assemblies and opens one ServiceHost for each.
    /// </summary>
    public static class ServiceHosting
    {
        /// <summary>
        /// The assemblies whose service classes are hosted.
        /// </summary>
        public static readonly string[] AssemblyNames = { "DotNet.Business.OneCard", "DotNet.Business.Ticket" };

        /// <summary>
        /// Fills BaseSystemInfo from the appSettings (database types and connections).
        /// </summary>
        public static void Configure(NameValueCollection appSettings)
        {
            BaseSystemInfo.UserCenterDbType = (CurrentDbType)Enum.Parse(typeof(CurrentDbType), appSettings["UserCenterDbType"], true);
            BaseSystemInfo.UserCenterDbConnection = appSettings["UserCenterDbConnection"];
            BaseSystemInfo.BusinessDbType = (CurrentDbType)Enum.Parse(typeof(CurrentDbType), appSettings["BusinessDbType"], true);
            BaseSystemInfo.BusinessDbConnection = appSettings["BusinessDbConnection"];
        }

        /// <summary>
        /// Classes marked [ServiceBehavior] that implement at least one [ServiceContract] interface.
        /// </summary>
        public static IEnumerable<Type> FindServiceTypes(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => t.IsClass && !t.IsAbstract
                && t.IsDefined(typeof(ServiceBehaviorAttribute), false)
                && ContractsOf(t).Any()).OrderBy(t => t.Name);
        }

        private static IEnumerable<Type> ContractsOf(Type serviceType)
        {
            return serviceType.GetInterfaces().Where(i => i.IsDefined(typeof(ServiceContractAttribute), false));
        }

        /// <summary>
        /// BasicHttpBinding with large message and reader quotas.
        /// </summary>
        public static BasicHttpBinding CreateBinding()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxBufferPoolSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            binding.ReaderQuotas.MaxDepth = 256;
            binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            binding.SendTimeout = binding.ReceiveTimeout = TimeSpan.FromMinutes(10);
            return binding;
        }

        /// <summary>
        /// Opens http://127.0.0.1:port/ServiceClassName for each service class, with one endpoint per
        /// contract interface at the relative address ContractInterfaceName, and writes each address.
        /// A class whose name a class before it holds is opened at its full name (Namespace.ServiceClassName).
        /// A service that fails to open is reported and skipped.
        /// </summary>
        public static List<ServiceHost> Open(int port, TextWriter output)
        {
            return Open(port, output, AssemblyNames.SelectMany(name => FindServiceTypes(Assembly.Load(name))).ToList());
        }

        /// <summary>
        /// Opens the given service classes as Open(port, output) opens every one.
        /// </summary>
        public static List<ServiceHost> Open(int port, TextWriter output, IEnumerable<Type> serviceTypes)
        {
            List<ServiceHost> hosts = new List<ServiceHost>();
            ReserveThreads(serviceTypes.Sum(t => ContractsOf(t).Count()));
            foreach (Type serviceType in serviceTypes)
            {
                ServiceHost host = null;
                try
                {
                    host = new ServiceHost(serviceType, new Uri("http://127.0.0.1:" + port + "/" + (serviceTypes.TakeWhile(t => t != serviceType)
                        .Any(t => t.Name == serviceType.Name) ? serviceType.FullName : serviceType.Name)));
                    foreach (Type contract in ContractsOf(serviceType))
                    {
                        host.AddServiceEndpoint(contract, CreateBinding(), contract.Name).EndpointBehaviors.Add(new Utf8ActionBehavior());
                    }
                    host.Open();
                    hosts.Add(host);
                    foreach (var endpoint in host.Description.Endpoints)
                    {
                        output.WriteLine(endpoint.Address.Uri);
                    }
                }
                catch (Exception ex)
                {
                    if (host != null)
                    {
                        host.Abort();
                    }
                    output.WriteLine(serviceType.FullName + " not opened: " + ex.Message);
                }
            }
            return hosts;
        }

        /// <summary>
        /// Under Mono each open endpoint keeps pool threads waiting for its requests, and the pool adds
        /// threads only about ten a second up to a maximum below what hundreds of endpoints hold, so no
        /// thread would be left to answer a call: the pool's minimum and maximum are raised to
        /// three threads an endpoint and a hundred besides.
        /// </summary>
        private static void ReserveThreads(int endpoints)
        {
            int threads = 3 * endpoints + 100;
            int workers, ports;
            ThreadPool.GetMaxThreads(out workers, out ports);
            ThreadPool.SetMaxThreads(Math.Max(workers, threads), Math.Max(ports, threads));
            ThreadPool.GetMinThreads(out workers, out ports);
            ThreadPool.SetMinThreads(Math.Max(workers, threads), Math.Max(ports, threads));
        }

        public static void Close(IEnumerable<ServiceHost> hosts)
        {
            foreach (ServiceHost host in hosts)
            {
                host.Abort();
            }
        }
    }
}
