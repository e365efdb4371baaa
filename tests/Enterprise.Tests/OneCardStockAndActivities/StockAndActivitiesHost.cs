/*
 * Starts the OneCard services once per test collection and hands out typed channels to them. The
 * constructor sets up the test database, takes a free loopback port, opens hosts for the listed
 * service types and keeps their start-up output. Client builds a channel for any contract on that
 * port, and Dispose closes the hosts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Host;
using Xunit;

namespace Enterprise.Tests.OneCardStockAndActivities
{
    [CollectionDefinition("OneCardStockAndActivities")]
    public class StockAndActivitiesCollection : ICollectionFixture<StockAndActivitiesHost>
    {
    }

    /// <summary>
    /// The host's services opened once on an ephemeral port of 127.0.0.1, with a client per contract.
    /// </summary>
    public class StockAndActivitiesHost : IDisposable
    {
        public readonly int Port;
        public readonly string Output;
        private readonly List<ServiceHost> hosts;
        public readonly BaseUserInfo User = new BaseUserInfo { Id = "7", RealName = "测试员", UserName = "tester" };

        public StockAndActivitiesHost()
        {
            FrameworkDb.Configure();
            // Port 0 lets the OS pick a free port; the probe is stopped at once so the service
            // hosts can bind the same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            StringWriter output = new StringWriter();
            // The first element of each entry is a class name resolved in peopleEntity's assembly;
            // GetType with true throws on an unknown name.
            hosts = ServiceHosting.Open(Port, output, GeneratedOperationsTests.Services().Select(s => typeof(peopleEntity).Assembly.GetType("DotNet.Business.OneCard." + s[0], true)));
            Output = output.ToString();
        }

        public T Client<T>(string serviceName)
        {
            return (T)Client(typeof(T), serviceName);
        }

        public object Client(Type contract, string serviceName)
        {
            // The contract is known only as a Type, so the generic ChannelFactory is built and its
            // parameterless CreateChannel is invoked by reflection.
            Type factoryType = typeof(ChannelFactory<>).MakeGenericType(contract);
            object factory = Activator.CreateInstance(factoryType, ServiceHosting.CreateBinding(),
                new EndpointAddress("http://127.0.0.1:" + Port + "/" + serviceName + "/" + contract.Name));
            return factoryType.GetMethod("CreateChannel", Type.EmptyTypes).Invoke(factory, null);
        }

        public void Dispose()
        {
            ServiceHosting.Close(hosts);
        }
    }
}
