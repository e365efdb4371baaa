using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Enterprise.Tests.Framework;
using Host;
using Xunit;

namespace Enterprise.Tests.OneCardTicketsAndMoney
{
    /// <summary>
    /// One service class of OneCard served as Host.ServiceHosting serves it (its URL, one endpoint per
    /// contract with the host's binding) on an ephemeral port. (Under Mono, with every service of the
    /// host opened on one port, the first calls wait about a second per opened service.)
    /// </summary>
    public sealed class TicketsAndMoneyHost : IDisposable
    {
        private readonly ServiceHost serviceHost;
        private readonly string baseAddress;

        public TicketsAndMoneyHost(Type serviceType)
        {
            FrameworkDb.Configure();
            Assert.Contains(serviceType, ServiceHosting.FindServiceTypes(serviceType.Assembly));
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseAddress = "http://127.0.0.1:" + port + "/" + serviceType.Name + "/";
            serviceHost = new ServiceHost(serviceType, new Uri(baseAddress.TrimEnd('/')));
            foreach (Type contract in serviceType.GetInterfaces().Where(i => i.IsDefined(typeof(ServiceContractAttribute), false)))
            {
                serviceHost.AddServiceEndpoint(contract, ServiceHosting.CreateBinding(), contract.Name);
            }
            serviceHost.Open();
        }

        /// <summary>
        /// A client channel of the contract, with a one-minute call timeout.
        /// </summary>
        public object Client(Type contract)
        {
            BasicHttpBinding binding = ServiceHosting.CreateBinding();
            binding.SendTimeout = TimeSpan.FromMinutes(1);
            Type factoryType = typeof(ChannelFactory<>).MakeGenericType(contract);
            object factory = Activator.CreateInstance(factoryType, binding, new EndpointAddress(baseAddress + contract.Name));
            return factoryType.GetMethod("CreateChannel", Type.EmptyTypes).Invoke(factory, null);
        }

        public T Client<T>()
        {
            return (T)Client(typeof(T));
        }

        public void Dispose()
        {
            serviceHost.Abort();
        }
    }
}
