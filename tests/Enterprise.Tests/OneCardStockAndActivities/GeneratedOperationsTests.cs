/*
 * Drives the generated operations of each named service in DotNet.Business.OneCard through the
 * shared StockAndActivitiesHost. Op finds each operation on the contract by its parameter types.
 * Fill gives every column a value and records it, and Same compares what comes back. Each case
 * runs in order: Add, GetEntity checked field by field, Update and SetProperty each verified by
 * rereading, lookup by GetDataTable and by page, then SetDeleted and BatchSetDelete. By-ref
 * results come back through the argument arrays that Invoke received.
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

namespace Enterprise.Tests.OneCardStockAndActivities
{
    /// <summary>
    /// The generated operations (…ServiceAuto) of every service that Services lists, called through the host at the
    /// endpoint of the service's own contract (I…Service, which holds them): Add hands back the new key, by
    /// which the entity is read back, updated, found and flagged deleted.
    /// </summary>
    [Collection("OneCardStockAndActivities")]
    public class GeneratedOperationsTests
    {
        /// <summary>
        /// Unlike the payments test, Id is listed here, so the key is always left for the service
        /// to assign.
        /// </summary>
        private static readonly string[] AuditFields = { "Id", "SortCode", "CreateOn", "CreateUserId", "CreateBy", "ModifiedOn", "ModifiedUserId", "ModifiedBy", "DeletionStateCode" };
        private readonly StockAndActivitiesHost host;

        public GeneratedOperationsTests(StockAndActivitiesHost host)
        {
            this.host = host;
        }

        public static IEnumerable<object[]> Services()
        {
            return new string[]
            {
                "POSInStockSheetDetailService",
                "POSInStockSheetService",
                "POSPanDianSheetDetailService",
                "POSPanDianSheetService",
                "PosPanDianDetailService",
                "PosParaSetService",
                "ProductService",
                "PurchaseInStockService",
                "RentRecordDetailService",
                "RentRecordListService",
                "RentRecordService",
                "RoomTypeService",
                "RoomTypeSpecialPriceService",
                "RoomTypeTicketKindService",
                "SocialMoneyRecordService",
                "SystemInfoService",
                "SystemInitService",
                "peopleService",
                "productdetailService",
                "socialAddMoneyService",
                "socialiniService",
                "tAccountBackMoneyService",
                "tAccountPayRecordService",
                "tAccountService",
                "tActivitySessionAreaService",
                "tActivitySessionSeatAllService",
                "tActivitySessionSeatService",
                "tActivitySessionTicketGroupService",
                "tActivitySessionTicketInUseService",
                "tActivitySessionTicketService",
                "tAllcardService",
                "tbackticketMainService",
                "tbackticketService",
                "tbticketsaleService",
                "tbticketsaleListIDService",
                "tbticketsaleListService",
                "tbticketsaledetailService",
                "tbticketsalepayService",
                "tbticketsalezuheListService",
                "tbticketsalezuhedetailService",
                "PosPanDianMainService",
                "PurchaseInStockMainService",
                "photoService",
                "sightareadetailService",
                "sightareamainService",
                "sightareaZuHeService",
                "tActivityService",
                "tActivitySessionLockService",
                "tActivitySessionService",
                "tAddMoneyService",
            }.Select(s => new object[] { s });
        }

        [Theory]
        [MemberData(nameof(Services))]
        public void AddGetUpdateFindAndSetDeletedThroughTheHost(string serviceName)
        {
            // Each name is resolved in the assembly of tAccountEntity. throwOnError makes an
            // unknown name fail the case at once.
            Type service = typeof(tAccountEntity).Assembly.GetType("DotNet.Business.OneCard." + serviceName, true);
            Type contract = service.GetInterfaces().Single(i => i.Name == "I" + serviceName);
            object client = host.Client(contract, serviceName);
            // The GetEntity overload that takes a string key gives the entity type.
            Type entityType = Op(contract, "GetEntity", typeof(string)).ReturnType;
            object entity = Activator.CreateInstance(entityType);
            Dictionary<PropertyInfo, object> filled = Fill(entity, 1);

            object[] args = { host.User, entity, null, null };
            string id = (string)Op(contract, "Add", entityType).Invoke(client, args);
            // args[2] holds the out status code after the call.
            Assert.StartsWith("OK", args[2].ToString());
            Assert.False(string.IsNullOrEmpty(id), entityType.Name + ": Add hands back no key");

            object read = Op(contract, "GetEntity", typeof(string)).Invoke(client, new object[] { host.User, id });
            foreach (KeyValuePair<PropertyInfo, object> pair in filled)
            {
                Assert.True(Same(pair.Value, pair.Key.GetValue(read)), entityType.Name + "." + pair.Key.Name + ": " + pair.Value + " <> " + pair.Key.GetValue(read));
            }
            // When the entity has no CreateBy property, the fallback puts the expected text on
            // both sides, so the check passes.
            Assert.Equal("测试员", entityType.GetProperty("CreateBy")?.GetValue(read) ?? "测试员");

            // The column to change is Name, then Description, then the first filled string
            // property; First throws if the entity has none.
            PropertyInfo changed = entityType.GetProperty("Name") ?? entityType.GetProperty("Description") ?? filled.Keys.First(p => p.PropertyType == typeof(string));
            // The new value has random hex digits, so it always differs from the filled one.
            changed.SetValue(read, "改" + Guid.NewGuid().ToString("N").Substring(0, 8));
            args = new object[] { host.User, read, null, null };
            // Update must report one changed row.
            Assert.Equal(1, (int)Op(contract, "Update", entityType).Invoke(client, args));
            object reread = Op(contract, "GetEntity", typeof(string)).Invoke(client, new object[] { host.User, id });
            // The rereading shows the value that was sent was stored.
            Assert.Equal(changed.GetValue(read), changed.GetValue(reread));
            // SetProperty05 by id takes the object[] that a service call delivers and counts the row it sets
            List<KeyValuePair<string, object>> set = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>((string)entityType.GetField("Field" + changed.Name).GetValue(null), "改过5") };
            Assert.Equal(1, (int)Op(contract, "SetProperty", typeof(string), typeof(object[]), set.GetType()).Invoke(client, new object[] { host.User, "id", new object[] { id }, set }));
            Assert.Equal("改过5", changed.GetValue(Op(contract, "GetEntity", typeof(string)).Invoke(client, new object[] { host.User, id })));

            // The lookup column is given as the literal name Id.
            DataTable table = (DataTable)Op(contract, "GetDataTable", typeof(string), typeof(string[])).Invoke(client, new object[] { host.User, "Id", new[] { id } });
            Assert.Equal(id, table.Rows.Cast<DataRow>().Single()["Id"].ToString());
            // Slot 1 is the by-ref row count, and the condition selects the new row by its key.
            args = new object[] { host.User, 0, "Id", 1, 10, null, "Id = '" + id + "'", null };
            // Only the by-ref int after the user is named, which picks the paging overload.
            table = (DataTable)Op(contract, "GetDataTableByPage", typeof(int).MakeByRefType()).Invoke(client, args);
            Assert.Equal(1, (int)args[1]);
            Assert.Equal(id, table.Rows[0]["Id"].ToString());

            Assert.Equal(1, (int)Op(contract, "SetDeleted", typeof(string)).Invoke(client, new object[] { host.User, id }));
            string tableName = (string)entityType.GetField("TableName").GetValue(null);
            // The row still exists, and its deletion flag is 1.
            Assert.Equal(1, Convert.ToInt32(FrameworkDb.Query("SELECT DeletionStateCode FROM " + tableName + " WHERE Id = @p0", id).Rows[0][0]));
            // BatchSetDelete still counts the row that is already flagged as one changed row.
            Assert.Equal(1, (int)Op(contract, "BatchSetDelete", typeof(string[])).Invoke(client, new object[] { host.User, new[] { id } }));
        }

        private static MethodInfo Op(Type contract, string name, params Type[] after)
        {
            // Picks the operation whose parameters after the first (the user) start with the given
            // types. GetEntity must have exactly 2 parameters and Add and Update exactly 4; other
            // operations accept any count. Single throws if the pattern matches no overload or
            // more than one.
            return contract.GetInterfaces().Concat(new[] { contract }).SelectMany(i => i.GetMethods()).Single(m => m.Name == name && m.GetParameters().Skip(1).Take(after.Length).Select(p => p.ParameterType).SequenceEqual(after)
                && m.GetParameters().Length == (name == "GetEntity" ? 2 : name == "Add" || name == "Update" ? 4 : m.GetParameters().Length));
        }

        /// <summary>
        /// Sets every column property (one with a static Field… name) but the audit ones to a value of its type.
        /// </summary>
        private static Dictionary<PropertyInfo, object> Fill(object entity, int seed)
        {
            // Maps each filled property to the value written, for comparison after the read.
            Dictionary<PropertyInfo, object> filled = new Dictionary<PropertyInfo, object>();
            Type type = entity.GetType();
            // Ten random hex digits shared by this entity's strings. Code gets all ten; other
            // strings get the first four.
            string unique = Guid.NewGuid().ToString("N").Substring(0, 10);
            // n is raised before each use, so with seed 1 the first column gets 2: an int 2, a
            // decimal 2.25 or a double 2.5.
            int n = seed;
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Without FlattenHierarchy, only Field… constants declared on the entity type
                // itself mark a property as a column.
                if (!property.CanWrite || AuditFields.Contains(property.Name) || type.GetField("Field" + property.Name, BindingFlags.Public | BindingFlags.Static) == null)
                {
                    continue;
                }
                n++;
                Type t = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object value;
                // Enabled is set to 1 so the row counts as enabled. Other ints take n.
                if (t == typeof(string)) value = property.Name == "Code" ? "T" + unique : "v" + n + unique.Substring(0, 4);
                else if (t == typeof(int)) value = property.Name == "Enabled" ? 1 : n;
                else if (t == typeof(long)) value = (long)n;
                else if (t == typeof(decimal)) value = n + 0.25m;
                else if (t == typeof(double)) value = n + 0.5;
                else if (t == typeof(float)) value = n + 0.5f;
                else if (t == typeof(bool)) value = true;
                else if (t == typeof(DateTime)) value = new DateTime(2026, 1, 2, 3, 4, 5).AddDays(n);
                else if (t == typeof(byte[])) value = new byte[] { 1, 2, (byte)n };
                else continue;
                // Types not listed above are left unset and are not recorded, so they are never
                // compared.
                property.SetValue(entity, value);
                filled[property] = value;
            }
            // DeletionStateCode is excluded by AuditFields but set to 0 here, so the new row
            // starts out not deleted.
            type.GetProperty("DeletionStateCode")?.SetValue(entity, 0);
            return filled;
        }

        private static bool Same(object expected, object actual)
        {
            // Byte arrays are compared by content, not by reference.
            if (expected is byte[] bytes)
            {
                return actual is byte[] other && bytes.SequenceEqual(other);
            }
            if (expected is decimal || expected is double || expected is float)
            {
                // Floating values compare as decimals. A double 2.5 that comes back as decimal 2.5
                // matches, but a null that comes back does not.
                return actual != null && Convert.ToDecimal(expected) == Convert.ToDecimal(actual);
            }
            // The static Equals also treats two nulls as the same.
            return Equals(expected, actual);
        }
    }
}
