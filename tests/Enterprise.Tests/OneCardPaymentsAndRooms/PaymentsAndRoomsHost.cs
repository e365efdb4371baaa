using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using DotNet.Business.OneCard;
using Enterprise.Tests.Framework;
using Host;
using Xunit;

namespace Enterprise.Tests.OneCardPaymentsAndRooms
{
    /// <summary>
    /// The payment, room and place services (ServiceTypes) and the server time (UtiServices) opened as the host opens them (one ServiceHost each, one endpoint per contract,
    /// the host's binding), once on an ephemeral port for their test classes; opening every service of the
    /// host takes minutes under Mono.
    /// </summary>
    public sealed class PaymentsAndRoomsHost : IDisposable
    {
        public const string Collection = "OneCard payments and rooms host";

        /// <summary>
        /// The payment, room, place, shop, report and VIP card service classes in the build.
        /// </summary>
        public static readonly Type[] ServiceTypes =
        {
            typeof(tPayWayService), typeof(tPlaceAdminService), typeof(tPlaceAreaSeatService),
            typeof(tPlaceAreaService), typeof(tPlaceSeatTypeService), typeof(tQuanYuTongSheetDetailService),
            typeof(tQuanYuTongSheetService), typeof(tRentBackRecordDetailService),
            typeof(tRentRecordDetailService), typeof(tRentRecordMainService), typeof(tReportInfoService),
            typeof(tReportPrinterService), typeof(tRoleDataInMenDianService), typeof(tRoomLoginCardService),
            typeof(tRoomTypeUseInDateService), typeof(tRoomUseApplyRecordService),
            typeof(tRoomUseInBookDetailService), typeof(tRoomUseInBookLstService),
            typeof(tRoomUseInBookPayService), typeof(tRoomUseInBookService),
            typeof(tRoomUseInDetailService), typeof(tRoomUseInMainService),
            typeof(tRoomUseInOrderDetailService), typeof(tRoomUseInOrderService),
            typeof(tRoomUseInPayBillService), typeof(tRoomUsePlanDetailService), typeof(tRoomUsePlanService),
            typeof(tSaleTicketkindService), typeof(tShopCountRecordService), typeof(tShopCountService),
            typeof(tShopCountSetService), typeof(tShopSplitRulesService), typeof(tTicketControlRoleService),
            typeof(tUpMoneyService), typeof(tYunPosComsumeEquipmentService), typeof(tYunPosComsumeService),
            typeof(tZLYouHuiPlanAllowTimesService), typeof(tZLYouHuiPlanDetailService),
            typeof(tZLYouHuiPlanService), typeof(tpaidforlistService), typeof(tturnontdetailService),
            typeof(tturnontmainService), typeof(tPayInfoService), typeof(tFaceFingerInfoDownLoadService), typeof(tRoomLoginPeopleService), typeof(tpaidfordetailService), typeof(tUpMoneyDetailService), typeof(tPlaceSeatTypeTicketService), typeof(tPosDownTaskService), typeof(tRoomUseInDateService),
            typeof(tpaidformainService), typeof(tVIPMemberCardService),
        };

        /// <summary>
        /// Inserts a row of the table with its Code and the given columns.
        /// </summary>
        public static void Insert(string table, string code, string columns, params object[] values)
        {
            string names = "Code", marks = "@p0";
            object[] all = new object[values.Length + 1];
            all[0] = code;
            string[] cols = columns.Split(',');
            for (int i = 0; i < cols.Length; i++)
            {
                names += ", " + cols[i];
                marks += ", @p" + (i + 1);
                all[i + 1] = values[i];
            }
            FrameworkDb.Query("INSERT INTO " + table + " (" + names + ") VALUES (" + marks + ")", all);
        }

        /// <summary>
        /// The first row of the table with the Code, or null.
        /// </summary>
        public static DataRow Row(string table, string code)
        {
            DataTable rows = FrameworkDb.Query("SELECT * FROM " + table + " WHERE Code = @p0 ORDER BY Id", code);
            return rows.Rows.Count == 0 ? null : rows.Rows[0];
        }

        public readonly int Port;
        public readonly string Output;
        private readonly List<ServiceHost> hosts;

        public PaymentsAndRoomsHost()
        {
            FrameworkDb.Configure();
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            StringWriter output = new StringWriter();
            hosts = ServiceHosting.Open(Port, output, ServiceTypes.Concat(new[] { typeof(UtiServices) }));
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

    /// <summary>
    /// The test classes of the payment and room services share one opening of the services.
    /// </summary>
    [CollectionDefinition(PaymentsAndRoomsHost.Collection)]
    public class PaymentsAndRoomsHostCollection : ICollectionFixture<PaymentsAndRoomsHost>
    {
    }
}
