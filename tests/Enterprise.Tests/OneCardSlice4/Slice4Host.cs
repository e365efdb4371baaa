using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Enterprise.Tests.Framework;
using Host;

namespace Enterprise.Tests.OneCardSlice4
{
    /// <summary>
    /// The host with every service of OneCard and Ticket, opened once on an ephemeral port for a test class.
    /// </summary>
    public sealed class Slice4Host : IDisposable
    {
        public readonly int Port;
        public readonly string Output;
        private readonly List<ServiceHost> hosts;

        public Slice4Host()
        {
            FrameworkDb.Configure();
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            StringWriter output = new StringWriter();
            hosts = ServiceHosting.Open(Port, output);
            Output = output.ToString();
        }

        /// <summary>
        /// A client channel of contract T at http://127.0.0.1:port/serviceClass/T.
        /// </summary>
        public object Client(Type contract, string serviceClass)
        {
            Type factoryType = typeof(ChannelFactory<>).MakeGenericType(contract);
            object factory = Activator.CreateInstance(factoryType, ServiceHosting.CreateBinding(),
                new EndpointAddress("http://127.0.0.1:" + Port + "/" + serviceClass + "/" + contract.Name));
            return factoryType.GetMethod("CreateChannel", Type.EmptyTypes).Invoke(factory, null);
        }

        public T Client<T>(string serviceClass)
        {
            return (T)Client(typeof(T), serviceClass);
        }

        public void Dispose()
        {
            ServiceHosting.Close(hosts);
        }
    }
}
