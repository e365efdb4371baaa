/*
 * A shared xUnit fixture that opens, once, every service named by
 * GeneratedOperationsTests.Services in the real host on a free loopback port. It keeps the port
 * and the host's startup output, builds endpoint addresses and WCF clients for each contract, and
 * closes all hosts when the collection ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Host;
using Xunit;

namespace Enterprise.Tests.OneCardCardsAndLockers
{
    /// <summary>
    /// The host (host/ServiceHosting) serving every service class that GeneratedOperationsTests.Services lists on an ephemeral port of 127.0.0.1, opened once for their tests.
    /// </summary>
    public class CardsAndLockersHost : IDisposable
    {
        public readonly int Port;
        /// <summary>
        /// The host's startup output, captured once; tests check it for their endpoint address.
        /// </summary>
        public readonly string Output;
        private readonly List<ServiceHost> hosts;

        public CardsAndLockersHost()
        {
            FrameworkDb.Configure();
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            StringWriter output = new StringWriter();
            // Each listed name is resolved to its type in the assembly that holds cardEntity;
            // GetType with true throws if a name is missing, so a wrong entry fails the fixture.
            hosts = ServiceHosting.Open(Port, output, GeneratedOperationsTests.Services().Select(s => typeof(cardEntity).Assembly.GetType("DotNet.Business.OneCard." + s[0], true)));
            Output = output.ToString();
        }

        public string Address(string service, string contract)
        {
            // The address is /service/contract, matching what ServiceHosting.Open prints.
            return "http://127.0.0.1:" + Port + "/" + service + "/" + contract;
        }

        /// <summary>
        /// A client of the contract at the service's endpoint.
        /// </summary>
        public T Client<T>(string service)
        {
            // The contract name in the address is taken from T's type name.
            return new ChannelFactory<T>(ServiceHosting.CreateBinding(), new EndpointAddress(Address(service, typeof(T).Name))).CreateChannel();
        }

        /// <summary>
        /// Same as Client&lt;T&gt;, but for a contract type known only at run time.
        /// </summary>
        public object Client(Type contract, string service)
        {
            Type factoryType = typeof(ChannelFactory<>).MakeGenericType(contract);
            object factory = Activator.CreateInstance(factoryType, ServiceHosting.CreateBinding(), new EndpointAddress(Address(service, contract.Name)));
            // Type.EmptyTypes selects the parameterless CreateChannel overload.
            return factoryType.GetMethod("CreateChannel", Type.EmptyTypes).Invoke(factory, null);
        }

        /// <summary>
        /// The default user; RealName is what services write to CreateBy.
        /// </summary>
        public static BaseUserInfo User(string id = "11", string realName = "收银员")
        {
            return new BaseUserInfo { Id = id, RealName = realName, UserName = "s1" };
        }

        public void Dispose()
        {
            // Runs once after every test in the collection has finished.
            ServiceHosting.Close(hosts);
        }
    }

    /// <summary>
    /// Test classes marked with this collection name share one CardsAndLockersHost instance.
    /// </summary>
    [CollectionDefinition("OneCardCardsAndLockersHost")]
    public class CardsAndLockersHostCollection : ICollectionFixture<CardsAndLockersHost>
    {
    }
}
