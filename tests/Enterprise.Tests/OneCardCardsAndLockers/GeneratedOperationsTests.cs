/*
 * Drives each listed service through its contract by reflection, because entity types and
 * operations differ from one service to the next. The test fills a new entity from the entity's
 * own Field… names with made-up values from Sample and adds it. It then reads it back field by
 * field, updates it twice, finds it by code and by page, and soft-deletes it. At the end it checks
 * the DeletionStateCode column in MySQL. Services supplies both the test cases and the list of
 * services the fixture hosts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Xunit;

namespace Enterprise.Tests.OneCardCardsAndLockers
{
    /// <summary>
    /// Every service that Services lists, in the running host: Add, GetEntity, Update, GetDataTable, GetDataTableByPage and SetDeleted
    /// through its I…Service contract (which holds the …ServiceAuto operations), each entity filled from its own properties.
    /// </summary>
    [Collection("OneCardCardsAndLockersHost")]
    public class GeneratedOperationsTests
    {
        /// <summary>
        /// The shared fixture, injected by xUnit through the collection.
        /// </summary>
        private readonly CardsAndLockersHost host;

        public GeneratedOperationsTests(CardsAndLockersHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Also read by CardsAndLockersHost, so every service tested here is also hosted.
        /// </summary>
        public static IEnumerable<object[]> Services()
        {
            string[] names =
            {
                "AllDataUploadTaskService", "BaseStaffNewService", "CZRecordService", "CaiDanModulePicService", "CanYinTableService", "CardBindService", "CardPosItemOnAccountService", "CardPosItemService", "CardPreMakeRecordService", "CardPremakeService",
                "CardRecycleStockService", "CardStockService", "CardTypeDiscountService", "CardTypeOnAccountService", "CardTypePriceService", "CardWaitDownListService", "CateringDetailBackService",
                "CateringDetailService", "CateringMainService", "CateringTableRcordService", "CloudPrintRecordService", "DataUpLoadRecordService", "GuiGeGroupService", "GuiGeService",
                "IDTypeService", "ItemsAdminService", "ItemsUploadTaskService", "LockerAutoRightService", "LockerLocalTaskService",
                "LockerOperRecordService", "LockerUniControlService", "LockerUseDetaiService", "LockerUseMainService", "LockersRightBackDetailService", "LockersRightService", "LogHintService",
                "LogRecordService", "MemberInfoService", "MobilePaySplitCountService", "MobilePaySplitDetailService", "MobilePaySplitFreeService",
                "MerchantInfoService", "Merchant_TicketService", "MobilePaySplitMainService", "MobilePaySplitRecordService", "OptionInfoService", "cardBiaoXianService", "cardService", "cardsaledService",
                "checksightareaService", "deptService", "m3detailService", "m3mainService"
            };
            // MemberData needs one object[] per case.
            return names.Select(n => new object[] { n });
        }

        /// <summary>
        /// Picks the first method with this name and argument count whose parameters accept the
        /// arguments' run-time types. By-ref parameters are compared by their element type, and a
        /// null argument is treated as a string.
        /// </summary>
        private static object Call(object client, Type contract, string name, params object[] args)
        {
            Type[] types = args.Select(a => a == null ? typeof(string) : a.GetType()).ToArray();
            MethodInfo method = Methods(contract).First(m => m.Name == name && m.GetParameters().Length == args.Length
                && m.GetParameters().Select(p => p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType).Zip(types, (p, a) => p.IsAssignableFrom(a)).All(x => x));
            object result = method.Invoke(client, args);
            return result;
        }

        private static IEnumerable<MethodInfo> Methods(Type contract)
        {
            // GetMethods on an interface does not return members of the interfaces it extends, so
            // those are added separately.
            return contract.GetMethods().Concat(contract.GetInterfaces().SelectMany(i => i.GetMethods()));
        }

        /// <summary>
        /// Column properties of the entity: those a public static Field… string names.
        /// </summary>
        private static List<PropertyInfo> Columns(Type entityType)
        {
            // Each public static string field named Field… maps to the property with the rest of
            // its name; for example, FieldCode maps to Code. Properties that are missing or
            // read-only are dropped.
            return entityType.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(f => f.Name.StartsWith("Field") && f.FieldType == typeof(string))
                .Select(f => entityType.GetProperty(f.Name.Substring(5)))
                .Where(p => p != null && p.CanWrite).Distinct().ToList();
        }

        private static object Sample(Type type, string name, string code, int n)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (name == "Code") return code;
            // ChangeType gives a boxed value of the column's exact type, so SetValue accepts it.
            if (name == "DeletionStateCode") return Convert.ChangeType(0, t);
            if (name == "Enabled") return Convert.ChangeType(1, t);
            if (name == "LogicCode") return n.ToString("D6"); // numbered, as CardStockService.GetNextLogicCardno counts them
            // Long names are cut to six letters before the number is appended: "Description" at
            // n=4 gives "Descri4", and "Name" at n=2 gives "Name2".
            if (t == typeof(string)) return name.Length > 6 ? name.Substring(0, 6) + n : name + n;
            // n % 90 + 2 stays between 2 and 91, so it fits a byte; n=1 gives 3.
            if (t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte)) return Convert.ChangeType(n % 90 + 2, t);
            if (t == typeof(decimal)) return 12.5m + n;
            if (t == typeof(double)) return 2.25 + n;
            if (t == typeof(float)) return 1.5f;
            if (t == typeof(bool)) return true;
            if (t == typeof(DateTime)) return new DateTime(2026, 3, 4, 5, 6, 7).AddDays(n);
            // Other types are left null.
            return null;
        }

        [Theory]
        [MemberData(nameof(Services))]
        public void GeneratedOperationsWorkThroughTheHost(string serviceName)
        {
            Type serviceType = typeof(cardEntity).Assembly.GetType("DotNet.Business.OneCard." + serviceName, true);
            // Exactly one interface must be named "I" plus the service name; Single throws
            // otherwise.
            Type contract = serviceType.GetInterfaces().Single(i => i.Name == "I" + serviceName);
            Assert.Contains(host.Address(serviceName, contract.Name), host.Output);
            object client = host.Client(contract, serviceName);
            BaseUserInfo userInfo = CardsAndLockersHost.User();
            // The four-parameter Add takes the user, the entity, and the out status code and
            // message.
            MethodInfo add = Methods(contract).First(m => m.Name == "Add" && m.GetParameters().Length == 4);
            Type entityType = add.GetParameters()[1].ParameterType;
            string code = "S1" + Guid.NewGuid().ToString("N").Substring(0, 10);
            List<PropertyInfo> columns = Columns(entityType);
            object entity = Activator.CreateInstance(entityType);
            // n counts up before the skip check, so each column's sample number is its position in
            // the column list, skipped columns included.
            int n = 0;
            foreach (PropertyInfo p in columns)
            {
                n++;
                // The key, SortCode and the Create…/Modified… audit columns are left for the
                // service to fill.
                if (p.Name == "Id" || p.Name == "SortCode" || p.Name.StartsWith("Create") || p.Name.StartsWith("Modified")) continue;
                p.SetValue(entity, Sample(p.PropertyType, p.Name, code, n));
            }
            PropertyInfo idProperty = entityType.GetProperty("Id");
            FieldInfo keyIsIdentity = entityType.GetField("keyIsIdentity", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            // A public static keyIsIdentity field decides whether the key is an identity. Without
            // it, any key that is not a string is taken as an identity.
            bool identity = keyIsIdentity != null ? (bool)keyIsIdentity.GetValue(null) : idProperty.PropertyType != typeof(string);
            if (!identity && idProperty.PropertyType == typeof(string)) idProperty.SetValue(entity, Guid.NewGuid().ToString());

            object[] args = { userInfo, entity, null, null };
            // After Invoke, args[2] and args[3] hold the status code and message.
            string id = (string)add.Invoke(client, args);
            Assert.Contains((string)args[2], new[] { StatusCode.OKAdd.ToString(), StatusCode.OK.ToString() });
            Assert.False(string.IsNullOrEmpty(id));

            object read = Call(client, contract, "GetEntity", userInfo, id);
            foreach (PropertyInfo p in columns.Where(p => p.Name != "Id" && p.Name != "SortCode" && !p.Name.StartsWith("Create") && !p.Name.StartsWith("Modified")))
            {
                // Equals on the boxed values compares every filled column after the round trip;
                // the message names the service, the column and both values.
                Assert.True(Equals(p.GetValue(entity), p.GetValue(read)), serviceName + "." + p.Name + ": " + p.GetValue(entity) + " <> " + p.GetValue(read));
            }
            Assert.Equal(userInfo.RealName, entityType.GetProperty("CreateBy").GetValue(read));

            // Entities without a Name column use Description for the update checks.
            PropertyInfo name = entityType.GetProperty("Name") ?? entityType.GetProperty("Description");
            name.SetValue(read, "改过");
            object[] updateArgs = { userInfo, read, null, null };
            // Update returns the number of rows changed, 1 here.
            Assert.Equal(1, Methods(contract).First(m => m.Name == "Update" && m.GetParameters().Length == 4).Invoke(client, updateArgs));
            Assert.Equal("改过", name.GetValue(Call(client, contract, "GetEntity", userInfo, id)));
            // SetProperty05 by id takes the object[] that a service call delivers and counts the row it sets
            string column = (string)entityType.GetField("Field" + name.Name, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
            Assert.Equal(1, Call(client, contract, "SetProperty", userInfo, "id", new object[] { id }, new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>(column, "改过5") }));
            Assert.Equal("改过5", name.GetValue(Call(client, contract, "GetEntity", userInfo, id)));

            // Exactly one row carries this test's unique code, and it has the new id.
            DataTable byCode = (DataTable)Call(client, contract, "GetDataTable", userInfo, "Code", new[] { code });
            Assert.Equal(id, byCode.Rows.Cast<DataRow>().Single()["Id"].ToString());
            MethodInfo byPage = Methods(contract).First(m => m.Name == "GetDataTableByPage");
            // The int at index 1 is passed by reference; after the call it holds the count of
            // matching rows, which is 1 here. The rest are the sort column, page 1, page size 10,
            // and the code condition.
            object[] pageArgs = { userInfo, 0, "Id", 1, 10, null, "Code = '" + code + "'", null };
            DataTable page = (DataTable)byPage.Invoke(client, pageArgs);
            Assert.Equal(1, (int)pageArgs[1]);
            Assert.Equal(id, page.Rows[0]["Id"].ToString());

            Assert.Equal(1, Call(client, contract, "SetDeleted", userInfo, id));
            // The table name comes from the entity's static TableName field.
            string table = (string)entityType.GetField("TableName", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
            // The table name is quoted with backticks for MySQL; the row still exists after
            // SetDeleted, with the flag set to 1.
            Assert.Equal(1, Convert.ToInt32(FrameworkDb.Query("SELECT DeletionStateCode FROM `" + table + "` WHERE Id = @p0", id).Rows[0][0]));
        }
    }
}
