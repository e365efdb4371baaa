/*
 * Runs each service class in PaymentsAndRoomsHost.ServiceTypes through its generated operations
 * against the shared running host, with one theory case per class. Reflection finds the contract,
 * the entity type and its static Field… column-name constants. The test fills a new entity, adds
 * it, reads it back, renames it by Update and then by SetProperty, finds it by Code, flags it
 * deleted and deletes it where the contract allows. Every call goes through Call, which finds an
 * exact overload on the contract or on the interfaces it inherits. Reflection writes by-ref
 * results back into the argument array, so status codes and counts are read from that array after
 * each call.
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

namespace Enterprise.Tests.OneCardPaymentsAndRooms
{
    /// <summary>
    /// The generated operations of every service of ServiceTypes, through the running host.
    /// </summary>
    [Collection(PaymentsAndRoomsHost.Collection)]
    public class GeneratedOperationsTests
    {
        /// <summary>
        /// Columns that the manager fills on its own, so the test leaves them unset and does not
        /// compare them.
        /// </summary>
        private static readonly string[] SetByManager = { "SortCode", "CreateOn", "CreateUserId", "CreateBy", "ModifiedOn", "ModifiedUserId", "ModifiedBy", "DeletionStateCode" };
        private readonly PaymentsAndRoomsHost host;

        public GeneratedOperationsTests(PaymentsAndRoomsHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// One theory case per class; xUnit passes each inner array as the arguments of the test
        /// method.
        /// </summary>
        public static IEnumerable<object[]> Services()
        {
            return PaymentsAndRoomsHost.ServiceTypes.Select(t => new object[] { t });
        }

        private static object Call(object client, Type contract, string name, object[] args, params Type[] types)
        {
            // Looks on the contract first and then on the interfaces it inherits, and takes the
            // first exact signature match. Out and ref parameters must be given as MakeByRefType.
            MethodInfo method = new[] { contract }.Concat(contract.GetInterfaces()).Select(i => i.GetMethod(name, types)).FirstOrDefault(m => m != null);
            Assert.True(method != null, contract.Name + "." + name);
            try
            {
                return method.Invoke(client, args);
            }
            catch (TargetInvocationException ex)
            {
                // Unwraps the reflection wrapper so the failure shows the contract, the operation
                // and the service's own message.
                throw new Exception(contract.Name + "." + name + ": " + ex.InnerException.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Gives a value for a column type, or null for types it does not know; the caller then
        /// skips that property. For an int column with n = 9 it returns 9 % 7 + 1 = 3, which keeps
        /// int values between 1 and 7. Strings get a random six-character suffix so that Code is
        /// unique from run to run.
        /// </summary>
        private static object Sample(Type type, int n)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(string)) return "v" + n + Guid.NewGuid().ToString("N").Substring(0, 6);
            if (t == typeof(int)) return n % 7 + 1;
            if (t == typeof(long)) return (long)(n + 1);
            if (t == typeof(decimal)) return 12.5m + n;
            if (t == typeof(double)) return 2.5 + n;
            if (t == typeof(float)) return 1.5f + n;
            if (t == typeof(bool)) return true;
            if (t == typeof(DateTime)) return new DateTime(2026, 1, 2, 3, 4, 5).AddDays(n);
            return null;
        }

        [Theory]
        [MemberData(nameof(Services))]
        public void AddGetUpdateFindAndSetDeletedThroughTheHost(Type serviceType)
        {
            Type contract = serviceType.GetInterfaces().Single(i => i.Name == "I" + serviceType.Name);
            string address = "http://127.0.0.1:" + host.Port + "/" + serviceType.Name + "/" + contract.Name;
            // The host must have printed this exact endpoint on a line of its own. On failure, the
            // message shows only the output lines that mention this service.
            Assert.True(host.Output.Contains(address + Environment.NewLine), string.Join(Environment.NewLine, host.Output.Split('\n').Where(l => l.Contains(serviceType.Name))));
            object client = host.Client(contract, serviceType.Name);
            // The entity type is the return type of GetEntity on the contract's …Auto interface.
            Type entityType = serviceType.GetInterfaces().Single(i => i.Name == contract.Name + "Auto").GetMethod("GetEntity").ReturnType;
            // Maps a property name to its column name. FlattenHierarchy also finds static
            // constants declared on a base class.
            Func<string, string> field = f => (string)entityType.GetField("Field" + f, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
            FieldInfo keyIsIdentity = entityType.GetField("keyIsIdentity");
            // Without a keyIsIdentity flag, a non-string Id counts as a key that the database
            // generates, so the test does not set it.
            bool identity = keyIsIdentity != null ? (bool)keyIsIdentity.GetValue(null) : entityType.GetProperty("Id").PropertyType != typeof(string);
            string table = (string)entityType.GetField("TableName").GetValue(null);
            BaseUserInfo userInfo = new BaseUserInfo { Id = "41", RealName = "四号", UserName = "paymentsAndRooms" };

            object entity = Activator.CreateInstance(entityType);
            Dictionary<PropertyInfo, object> filled = new Dictionary<PropertyInfo, object>();
            int n = 0;
            foreach (PropertyInfo p in entityType.GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                // Skips audit columns, a generated Id, and properties that have no Field… constant
                // and so are not columns.
                if (SetByManager.Contains(p.Name) || (p.Name == "Id" && identity) || entityType.GetField("Field" + p.Name, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy) == null)
                {
                    continue;
                }
                // A string Id gets a fresh GUID. n only advances for sampled values, so a column's
                // sample does not depend on the Id.
                object value = p.Name == "Id" ? Guid.NewGuid().ToString("N") : Sample(p.PropertyType, n++);
                if (value == null) continue;
                p.SetValue(entity, value);
                filled[p] = value;
            }
            // Code is read back after filling because the lookups and the new names below are
            // built from it.
            string code = (string)entityType.GetProperty("Code").GetValue(entity);

            // Slots 2 and 3 receive the out status code and status message after Invoke.
            object[] args = { userInfo, entity, null, null };
            string id = (string)Call(client, contract, "Add", args, typeof(BaseUserInfo), entityType, typeof(string).MakeByRefType(), typeof(string).MakeByRefType());
            // StartsWith accepts any status whose name begins with OK.
            Assert.StartsWith(StatusCode.OK.ToString(), (string)args[2]);
            if (serviceType == typeof(tPosDownTaskService))
            {
                // tPosDownTaskManager hands the new key back on MySql and SQLite only, as written
                id = (string)Call(client, contract, "GetIdByCode", new object[] { userInfo, code }, typeof(BaseUserInfo), typeof(string));
            }
            // Add hands back the new key, by which the row is read back
            Assert.False(string.IsNullOrEmpty(id), table + ": Add handed back no key");

            object got = Call(client, contract, "GetEntity", new object[] { userInfo, id }, typeof(BaseUserInfo), typeof(string));
            foreach (KeyValuePair<PropertyInfo, object> kv in filled)
            {
                // Equals on boxed values needs the same type on both sides, so each column must
                // come back as the CLR type it was written with.
                Assert.True(kv.Value.Equals(kv.Key.GetValue(got)), table + "." + kv.Key.Name + ": " + kv.Value + " <> " + kv.Key.GetValue(got));
            }
            // CreateBy must hold the RealName of the caller, which shows that the manager set the
            // audit columns from userInfo.
            Assert.Equal("四号", entityType.GetProperty("CreateBy").GetValue(got));

            entityType.GetProperty("Name").SetValue(got, "改名" + code);
            // Update must report exactly one changed row.
            Assert.Equal(1, Call(client, contract, "Update", new object[] { userInfo, got, null, null }, typeof(BaseUserInfo), entityType, typeof(string).MakeByRefType(), typeof(string).MakeByRefType()));
            object updated = Call(client, contract, "GetEntity", new object[] { userInfo, id }, typeof(BaseUserInfo), typeof(string));
            Assert.Equal("改名" + code, entityType.GetProperty("Name").GetValue(updated));
            // SetProperty05 by id takes the object[] that a service call delivers and counts the row it sets
            List<KeyValuePair<string, object>> set = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>(field("Name"), "改5" + code) };
            // The argument types must name the exact List type, or Call finds no overload.
            Assert.Equal(1, Call(client, contract, "SetProperty", new object[] { userInfo, "id", new object[] { id }, set }, typeof(BaseUserInfo), typeof(string), typeof(object[]), set.GetType()));
            Assert.Equal("改5" + code, entityType.GetProperty("Name").GetValue(Call(client, contract, "GetEntity", new object[] { userInfo, id }, typeof(BaseUserInfo), typeof(string))));

            DataTable found = (DataTable)Call(client, contract, "GetDataTable", new object[] { userInfo, field("Code"), new[] { code } }, typeof(BaseUserInfo), typeof(string), typeof(string[]));
            // Single fails if the Code lookup finds no row or finds more than one.
            Assert.Equal(id, found.Rows.Cast<DataRow>().Single()[field("Id")].ToString());
            // Slot 1 is the by-ref row count. The condition is built from code, which holds only
            // letters and digits, so no quoting is needed.
            object[] page = { userInfo, 0, field("Id"), 1, 10, null, field("Code") + " = '" + code + "'", null };
            DataTable paged = (DataTable)Call(client, contract, "GetDataTableByPage", page, typeof(BaseUserInfo), typeof(int).MakeByRefType(), typeof(string), typeof(int), typeof(int), typeof(string), typeof(string), typeof(string));
            // The count comes back through page[1] and must be 1 for a unique Code.
            Assert.Equal(1, page[1]);
            Assert.Equal(id, paged.Rows[0][field("Id")].ToString());

            Assert.Equal(1, Call(client, contract, "SetDeleted", new object[] { userInfo, id }, typeof(BaseUserInfo), typeof(string)));
            // The row is checked in the database directly. The flag must be 1 and the row must
            // still exist, because SetDeleted only flags it.
            Assert.Equal(1, Convert.ToInt32(FrameworkDb.Query("SELECT DeletionStateCode FROM `" + table + "` WHERE `" + field("Id") + "` = @p0", id).Rows[0][0]));
            // A hard Delete is tried only when the contract declares Delete(BaseUserInfo, string).
            if (new[] { contract }.Concat(contract.GetInterfaces()).Any(i => i.GetMethod("Delete", new[] { typeof(BaseUserInfo), typeof(string) }) != null))
            {
                Call(client, contract, "Delete", new object[] { userInfo, id }, typeof(BaseUserInfo), typeof(string));
                // After Delete, no row with this key may be left.
                Assert.Equal(0, FrameworkDb.Query("SELECT * FROM `" + table + "` WHERE `" + field("Id") + "` = @p0", id).Rows.Count);
            }
        }
    }
}
