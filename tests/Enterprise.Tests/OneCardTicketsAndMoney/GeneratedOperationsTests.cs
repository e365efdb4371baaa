/*
 * Runs one round trip through the add, read, update, query, property-set, soft-delete and delete
 * operations of each listed service. Each service is hosted over HTTP by TicketsAndMoneyHost and
 * called by reflection through a client channel of its contract. Run finds the entity type from
 * the GetEntity return type and fills each writable property that has a matching static Field
 * constant with a sample value. It adds the entity, reads it back and compares every filled value.
 * It then changes one string property through several operations, checking each change, and checks
 * DeletionStateCode and the row's removal directly in the database through FrameworkDb.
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

namespace Enterprise.Tests.OneCardTicketsAndMoney
{
    /// <summary>
    /// The generated operations of every service that Services lists, through the host's service hosting.
    /// </summary>
    public class GeneratedOperationsTests
    {
        /// <summary>
        /// Properties left unset on the new entity and so never compared after Add; CreateBy is the
        /// only one of them checked, and it must equal the caller's RealName.
        /// </summary>
        private static readonly string[] SetByManager = { "SortCode", "CreateOn", "CreateUserId", "CreateBy", "ModifiedOn", "ModifiedUserId", "ModifiedBy", "DeletionStateCode" };

        /// <summary>
        /// One theory case per type, each wrapped in a one-element object[] as MemberData expects;
        /// a service added to this list gets the full round trip.
        /// </summary>
        public static IEnumerable<object[]> Services()
        {
            return new[]
            {
                typeof(TicketAddDaysRecordService), typeof(TicketAddDaysService), typeof(TicketBZInEquipService), typeof(TicketBackService),
                typeof(TicketBuPiaoService), typeof(TicketGuiGeDetailService), typeof(TicketGuiGeService), typeof(TicketLingQuService),
                typeof(TicketSaleDiscountService), typeof(TicketSaleService), typeof(TicketUploadTaskService), typeof(TicketYHRecordService),
                typeof(TicketYuZhiService), typeof(TicketZLYHRecordService), typeof(tCZBackRecordService), typeof(tCarBanciRecordService),
                typeof(tCardFTInPosItemService), typeof(tCardLogicCardnoService), typeof(tCardNoAndPeopleService), typeof(tCardResCountHisService),
                typeof(tCardResCountService), typeof(tCardShopSplitService), typeof(tCardnoLogService), typeof(tCheckLogRecordService),
                typeof(tDebtPersonService), typeof(tDebtRecordService), typeof(tFaPiaoStockService), typeof(tFaPiaoUseRecordDetailService),
                typeof(tFaceFingerInfoService), typeof(tFaceMachineTaskService), typeof(tFenSoldalixRecordService), typeof(tFormSetStyleService),
                typeof(tFormSizeRecordService), typeof(tGoodsCatalogueService), typeof(tHealthCodeService), typeof(tLockerOpenRecordService),
                typeof(tLogonUserService), typeof(tMobileBillCardnoListService), typeof(tMobileBillDetailIDMsgService), typeof(tMobileBillDetailService),
                typeof(tMoneyAccountService), typeof(tMoneyINCardPlanService), typeof(tMoneyInChargeDetailService), typeof(tMoneyInChargeMainService),
                typeof(tNeedAuditBillService), typeof(tOrderCheckRecordService), typeof(tcardpriceService),
                typeof(tcheckrecordService), typeof(tcinfopushService), typeof(tequipdetailService), typeof(texitrecordService),
                typeof(ticketkindShopService), typeof(ticketkindShopStockService), typeof(ticketkindspeService),
                typeof(ticketmoneylogService), typeof(ticketkindService), typeof(ticketpaywayService),
                typeof(TicketDKRecordService), typeof(tCardSplitRecordService),
                typeof(tcardsaledService), typeof(ticketmoneyListCurService), typeof(ticketmoneyListService),
                typeof(TimeCountPayService), typeof(tMobileBillMainService), typeof(tFaPiaoUseRecordService), typeof(tequipiniService),
            }.Select(t => new object[] { t });
        }

        /// <summary>
        /// Searches the contract and every interface it inherits for the name with exactly these
        /// parameter types, and takes only a method that itself carries OperationContract.
        /// Reflection wraps exceptions from the channel in TargetInvocationException; unwrapping
        /// them puts the contract and operation name in front of the service's message. Ref
        /// parameters are written back into args, which the Add and GetDataTableByPage callers read
        /// afterwards.
        /// </summary>
        private static object Call(object client, Type contract, string name, object[] args, params Type[] types)
        {
            MethodInfo method = new[] { contract }.Concat(contract.GetInterfaces()).Select(i => i.GetMethod(name, types))
                .FirstOrDefault(m => m != null && m.IsDefined(typeof(System.ServiceModel.OperationContractAttribute), false));
            Assert.True(method != null, contract.Name + "." + name);
            try
            {
                return method.Invoke(client, args);
            }
            catch (TargetInvocationException ex)
            {
                throw new Exception(contract.Name + "." + name + ": " + ex.InnerException.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Gives each call index n its own value so filled properties differ, e.g. n = 3 gives int
        /// 5 (3 % 7 + 2), long 6, decimal 11.25 and double 4.25. Nullable types get the sample of
        /// their underlying type, and strings get a random six-character suffix so repeated runs
        /// don't collide. Any other type yields null, and the caller then skips the property.
        /// </summary>
        private static object Sample(Type type, int n)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(string)) return "s" + n + Guid.NewGuid().ToString("N").Substring(0, 6);
            if (t == typeof(int)) return n % 7 + 2;
            if (t == typeof(long)) return (long)(n + 3);
            if (t == typeof(decimal)) return 8.25m + n;
            if (t == typeof(double)) return 1.25 + n;
            if (t == typeof(bool)) return true;
            if (t == typeof(DateTime)) return new DateTime(2026, 3, 4, 5, 6, 7).AddDays(n);
            return null;
        }

        [Theory]
        [MemberData(nameof(Services))]
        public void AddGetUpdateFindSetDeletedAndDeleteThroughTheHost(Type serviceType)
        {
            // Dispose aborts the host even when Run throws, so each theory case gets its own host
            // and port.
            using (TicketsAndMoneyHost host = new TicketsAndMoneyHost(serviceType))
            {
                Run(serviceType, host);
            }
        }

        private static void Run(Type serviceType, TicketsAndMoneyHost host)
        {
            // The service's own contract, or its …Auto contract where the own interface is no service contract.
            Type contract = serviceType.GetInterfaces().Where(i => i.IsDefined(typeof(System.ServiceModel.ServiceContractAttribute), false))
                .OrderBy(i => i.Name.Length).First(i => i.Name.StartsWith("I" + serviceType.Name));
            // A proxy implementing the contract; every operation below goes over HTTP to the host.
            object client = host.Client(contract);
            // Searches inherited interfaces before the contract itself for GetEntity(BaseUserInfo,
            // string); First throws if none declares it.
            Type entityType = contract.GetInterfaces().Concat(new[] { contract }).Select(i => i.GetMethod("GetEntity", new[] { typeof(BaseUserInfo), typeof(string) })).First(m => m != null).ReturnType;
            BindingFlags statics = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
            // Maps a property name to the column name held in the entity's public static
            // Field<name> string, e.g. field("Id") reads FieldId; FlattenHierarchy also finds it
            // on a base class.
            Func<string, string> field = f => (string)entityType.GetField("Field" + f, statics).GetValue(null);
            FieldInfo keyIsIdentity = entityType.GetField("keyIsIdentity", statics);
            // An entity without a keyIsIdentity field counts as non-identity; with identity keys,
            // Id is left for the database to assign.
            bool identity = keyIsIdentity != null && (bool)keyIsIdentity.GetValue(null);
            string table = (string)entityType.GetField("TableName", statics).GetValue(null);
            // Sent with every operation; Add must record RealName in CreateBy.
            BaseUserInfo userInfo = new BaseUserInfo { Id = "33", RealName = "三号", UserName = "ticketsAndMoney" };

            object entity = Activator.CreateInstance(entityType);
            Dictionary<PropertyInfo, object> filled = new Dictionary<PropertyInfo, object>();
            int n = 0;
            // Candidates are the readable, writable, non-indexer properties.
            foreach (PropertyInfo p in entityType.GetProperties().Where(p => p.CanWrite && p.CanRead && p.GetIndexParameters().Length == 0))
            {
                // Skips the SetByManager properties, properties without a Field<name> constant,
                // and Id unless it is a string key that isn't identity.
                if (SetByManager.Contains(p.Name) || entityType.GetField("Field" + p.Name, statics) == null || (p.Name == "Id" && (identity || p.PropertyType != typeof(string))))
                {
                    continue;
                }
                // A string Id gets a fresh 32-character hex GUID, and a non-string Code gets a
                // random int from 100000 up. Everything else comes from Sample, whose counter
                // advances only on that branch.
                object value = p.Name == "Id" ? Guid.NewGuid().ToString("N") : p.Name == "Code" && p.PropertyType != typeof(string) ? new Random().Next(100000, int.MaxValue) : Sample(p.PropertyType, n++);
                if (value == null) continue;
                p.SetValue(entity, value);
                // Only these properties are compared after reading back.
                filled[p] = value;
            }

            object[] args = { userInfo, entity, null, null };
            // Add's two trailing ref string parameters start null; their returned values in
            // args[2] and args[3] are shown if no id comes back.
            Type[] addTypes = { typeof(BaseUserInfo), entityType, typeof(string).MakeByRefType(), typeof(string).MakeByRefType() };
            // Add hands back the new key, by which the entity is read back.
            string id = (string)Call(client, contract, "Add", args, addTypes);
            Assert.False(string.IsNullOrEmpty(id), table + ": Add returned no id (" + args[2] + " " + args[3] + ")");

            object got = Call(client, contract, "GetEntity", new object[] { userInfo, id }, typeof(BaseUserInfo), typeof(string));
            // Compared as strings because the Id property need not be a string.
            Assert.Equal(id, Convert.ToString(entityType.GetProperty("Id").GetValue(got)));
            foreach (KeyValuePair<PropertyInfo, object> kv in filled)
            {
                // Equals on boxed values, so a value that comes back as another type (an int as a
                // long) fails even when the numbers match.
                Assert.True(kv.Value.Equals(kv.Key.GetValue(got)), table + "." + kv.Key.Name + ": " + kv.Value + " <> " + kv.Key.GetValue(got));
            }
            Assert.Equal("三号", entityType.GetProperty("CreateBy").GetValue(got));

            // The first filled string property other than Id is the one every later step changes;
            // First throws if the entity has none.
            PropertyInfo changed = filled.Keys.First(p => p.PropertyType == typeof(string) && p.Name != "Id");
            changed.SetValue(got, "改" + id);
            // Update must report exactly one changed row.
            Assert.Equal(1, Call(client, contract, "Update", new object[] { userInfo, got, null, null }, addTypes));
            object updated = Call(client, contract, "GetEntity", new object[] { userInfo, id }, typeof(BaseUserInfo), typeof(string));
            Assert.Equal("改" + id, changed.GetValue(updated));

            // Looks rows up by the Id column with a one-value array; Single then demands exactly
            // one row.
            DataTable found = (DataTable)Call(client, contract, "GetDataTable", new object[] { userInfo, field("Id"), new[] { id } }, typeof(BaseUserInfo), typeof(string), typeof(string[]));
            Assert.Equal("改" + id, found.Rows.Cast<DataRow>().Single()[field(changed.Name)]);
            // page[1] is the by-ref int; the two null strings are passed through unset, and the
            // where clause matches the changed value literally.
            object[] page = { userInfo, 0, field("Id"), 1, 10, null, field(changed.Name) + " = '改" + id + "'", null };
            DataTable paged = (DataTable)Call(client, contract, "GetDataTableByPage", page, typeof(BaseUserInfo), typeof(int).MakeByRefType(), typeof(string), typeof(int), typeof(int), typeof(string), typeof(string), typeof(string));
            // After the call the by-ref count holds 1, the single row matching the where clause.
            Assert.Equal(1, page[1]);
            Assert.Equal(id, paged.Rows[0][field("Id")].ToString());
            // SetProperty05 by id takes the object[] that a service call delivers and counts the row it sets
            List<KeyValuePair<string, object>> set = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>(field(changed.Name), "改5" + id) };
            // Parameter types must match the overload exactly, including the List type taken from
            // set.GetType().
            Assert.Equal(1, Call(client, contract, "SetProperty", new object[] { userInfo, "id", new object[] { id }, set }, typeof(BaseUserInfo), typeof(string), typeof(object[]), set.GetType()));
            Assert.Equal("改5" + id, changed.GetValue(Call(client, contract, "GetEntity", new object[] { userInfo, id }, typeof(BaseUserInfo), typeof(string))));

            // SetDeleted keeps the row; the next query reads its DeletionStateCode straight from
            // the table and expects 1.
            Assert.Equal(1, Call(client, contract, "SetDeleted", new object[] { userInfo, id }, typeof(BaseUserInfo), typeof(string)));
            Assert.Equal(1, Convert.ToInt32(FrameworkDb.Query("SELECT DeletionStateCode FROM `" + table + "` WHERE `" + field("Id") + "` = @p0", id).Rows[0][0]));
            // Delete is optional: contracts without Delete(BaseUserInfo, string) stop after the
            // soft delete.
            MethodInfo delete = new[] { contract }.Concat(contract.GetInterfaces()).Select(i => i.GetMethod("Delete", new[] { typeof(BaseUserInfo), typeof(string) })).FirstOrDefault(m => m != null);
            if (delete != null)
            {
                Call(client, contract, "Delete", new object[] { userInfo, id }, typeof(BaseUserInfo), typeof(string));
                // After the hard delete no row with this id may remain.
                Assert.Equal(0, FrameworkDb.Query("SELECT * FROM `" + table + "` WHERE `" + field("Id") + "` = @p0", id).Rows.Count);
            }
        }
    }
}
