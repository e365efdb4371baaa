/*
 * Exercises the framework pieces the services depend on, each on a real MySQL connection from
 * FrameworkDb. These are SQLBuilder inserts and updates, paging, BaseManager reads, writes and
 * soft deletes, log and exception rows, sequences, transactions, and reserved-word columns. Every
 * test writes rows under a fresh code from NewCode and filters on that code. This keeps the tests
 * apart from each other and from data left in the database by earlier runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DotNet.Business;
using DotNet.Utilities;
using Xunit;

namespace Enterprise.Tests.Framework
{
    /// <summary>
    /// The framework's rules the services rest on, against the MariaDB on this machine.
    /// </summary>
    public class FrameworkRulesTests
    {
        /// <summary>
        /// "R" plus 12 hex digits of a new GUID, unique per call.
        /// </summary>
        private static string NewCode()
        {
            return "R" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        private static BaseManager AreaManager(IDbHelper dbHelper)
        {
            // Manager over AreaAdmin with an identity Id key; SetDeleted, Delete, GetProperty and
            // the other calls below go through it.
            return new BaseManager { DbHelper = dbHelper, CurrentTableName = "AreaAdmin", PrimaryKey = "Id", Identity = true };
        }

        private static int InsertArea(IDbHelper dbHelper, string code, string name, int sortCode)
        {
            // With these flags EndInsert returns the new row's identity; the tests read rows back
            // by that id.
            SQLBuilder sqlBuilder = new SQLBuilder(dbHelper, true, true);
            sqlBuilder.BeginInsert("AreaAdmin", "Id");
            sqlBuilder.SetValue("Code", code);
            sqlBuilder.SetValue("Name", name);
            sqlBuilder.SetValue("SortCode", sortCode);
            sqlBuilder.SetValue("DeletionStateCode", 0);
            sqlBuilder.SetValue("Enabled", 1);
            // CreateOn takes the database server's current time, not a value bound from the
            // client.
            sqlBuilder.SetDBNow("CreateOn");
            return sqlBuilder.EndInsert();
        }

        [Fact]
        public void SqlBuilderInsertsAndUpdatesThroughParametersAndReturnsTheIdentityOnMySql()
        {
            using (IDbHelper dbHelper = FrameworkDb.Open())
            {
                string code = NewCode();
                // The name contains quotes, a semicolon and a comment marker; reading it back
                // unchanged shows that values are sent as parameters, not spliced into the SQL.
                int id = InsertArea(dbHelper, code, "O'Brien \"区\"; --", 3);
                // The same code may be inserted twice; each insert gets its own identity.
                int second = InsertArea(dbHelper, code, "二", 4);
                Assert.Equal("二", FrameworkDb.Query("SELECT Name FROM AreaAdmin WHERE Id = @p0", second).Rows[0][0]);
                DataRow row = FrameworkDb.Query("SELECT * FROM AreaAdmin WHERE Id = @p0", id).Rows[0];
                Assert.Equal("O'Brien \"区\"; --", row["Name"]);
                Assert.Equal(code, row["Code"]);
                Assert.NotEqual(DBNull.Value, row["CreateOn"]);

                // With the last flag false, EndInsert returns the affected-row count (1) instead
                // of an identity.
                SQLBuilder noReturn = new SQLBuilder(dbHelper, true, false);
                noReturn.BeginInsert("AreaAdmin");
                noReturn.SetValue("Code", code);
                Assert.Equal(1, noReturn.EndInsert());

                SQLBuilder update = new SQLBuilder(dbHelper);
                update.BeginUpdate("AreaAdmin");
                update.SetValue("Name", "x'y");
                // A null value writes NULL to the column.
                update.SetValue("Description", null);
                update.SetDBNow("ModifiedOn");
                update.SetWhere("Id", id);
                // The second condition is joined with AND, so only the row matching both Id and
                // Code changes.
                update.SetWhere("Code", code, null, " AND ");
                Assert.Equal(1, update.EndUpdate());
                DataTable rows = FrameworkDb.Query("SELECT Id, Name, Description, ModifiedOn FROM AreaAdmin WHERE Code = @p0 ORDER BY Id", code);
                // Three rows share the code: the two identity inserts and the count-only insert.
                // Ordered by Id, row 0 is the updated one.
                Assert.Equal(3, rows.Rows.Count);
                Assert.Equal("x'y", rows.Rows[0]["Name"]);
                Assert.NotEqual(DBNull.Value, rows.Rows[0]["ModifiedOn"]);
                Assert.Equal("二", rows.Rows[1]["Name"]);
                // The second row was not touched by the update, so its ModifiedOn stays NULL.
                Assert.Equal(DBNull.Value, rows.Rows[1]["ModifiedOn"]);
            }
        }

        /// <summary>
        /// Seven rows with SortCode 1 to 7 are split into pages of three. Page 2 skips (2-1)*3 = 3
        /// rows and returns 4, 5, 6. Page 3 returns just 7, and page 4 is empty.
        /// </summary>
        [Theory]
        [InlineData(1, 3, new[] { 1, 2, 3 })]
        [InlineData(2, 3, new[] { 4, 5, 6 })]
        [InlineData(3, 3, new[] { 7 })]
        [InlineData(4, 3, new int[0])]
        public void PagingCountsAllRowsAndReturnsTheOneBasedPageInSortOrder(int pageIndex, int pageSize, int[] expected)
        {
            using (IDbHelper dbHelper = FrameworkDb.Open())
            {
                string code = NewCode();
                // Rows are inserted out of order, so any order in the result has to come from the
                // SortCode sort.
                foreach (int sortCode in new[] { 7, 3, 1, 6, 2, 5, 4 })
                {
                    InsertArea(dbHelper, code, "P" + sortCode, sortCode);
                }
                int recordCount;
                // The arguments are the table, the key column, the sort column, the page index and
                // size, the selected columns, and the condition. recordCount receives the total
                // number of matching rows, not the size of the page.
                DataTable page = DbLogic.GetDataTableByPage(dbHelper, out recordCount, "AreaAdmin", "Id", "SortCode", pageIndex, pageSize, "Name, SortCode", "Code = '" + code + "'");
                Assert.Equal(7, recordCount);
                Assert.Equal(expected.Length, page.Rows.Count);
                for (int i = 0; i < expected.Length; i++)
                {
                    Assert.Equal(expected[i], Convert.ToInt32(page.Rows[i]["SortCode"]));
                }
            }
        }

        [Fact]
        public void SetDeletedKeepsTheRowMarkedWhileDeleteRemovesIt()
        {
            using (IDbHelper dbHelper = FrameworkDb.Open())
            {
                string code = NewCode();
                int kept = InsertArea(dbHelper, code, "kept", 1);
                int disabled = InsertArea(dbHelper, code, "disabled", 2);
                int removed = InsertArea(dbHelper, code, "removed", 3);
                BaseManager manager = AreaManager(dbHelper);

                // SetDeleted by id marks the row and leaves Enabled at 1.
                Assert.Equal(1, manager.SetDeleted(kept.ToString()));
                // SetDeleted by a list of conditions with the flag true also sets Enabled to 0, as
                // rows[1] shows.
                Assert.Equal(1, manager.SetDeleted(new[] { new KeyValuePair<string, object>("Code", code), new KeyValuePair<string, object>("Name", "disabled") }, true));
                // Delete removes the row, unlike SetDeleted.
                Assert.Equal(1, manager.Delete(new KeyValuePair<string, object>("Id", removed)));

                // The limit 0 returns every match (two rows here), ordered by Id.
                DataTable rows = manager.GetDataTable(new KeyValuePair<string, object>("Code", code), 0, "Id");
                Assert.Equal(2, rows.Rows.Count);
                Assert.Equal(1, Convert.ToInt32(rows.Rows[0]["DeletionStateCode"]));
                Assert.Equal(1, Convert.ToInt32(rows.Rows[0]["Enabled"]));
                Assert.Equal(1, Convert.ToInt32(rows.Rows[1]["DeletionStateCode"]));
                Assert.Equal(0, Convert.ToInt32(rows.Rows[1]["Enabled"]));
                // Of the two ids asked for, only the soft-deleted row still exists, so only its id
                // comes back, as a string.
                Assert.Equal(new[] { disabled.ToString() }, manager.GetProperties("Id", new object[] { removed, disabled }, "Id"));
            }
        }

        [Fact]
        public void ManagerReadsAndWritesByConditionsWithNullsArraysAndLimits()
        {
            using (IDbHelper dbHelper = FrameworkDb.Open())
            {
                string code = NewCode();
                int first = InsertArea(dbHelper, code, "a", 1);
                int second = InsertArea(dbHelper, code, "b", 2);
                BaseManager manager = AreaManager(dbHelper);
                // The null value for Parentid matches both rows, which were inserted without one,
                // so a null condition is taken as IS NULL.
                List<KeyValuePair<string, object>> where = new List<KeyValuePair<string, object>>
                {
                    new KeyValuePair<string, object>("Code", code),
                    new KeyValuePair<string, object>("Parentid", null)
                };
                Assert.Equal(2, manager.SetProperty(where, new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("Description", "d'1") }));
                Assert.Equal("d'1", manager.GetProperty(second.ToString(), "Description"));
                // Both rows share the code; the assertion expects the id of the first one
                // inserted.
                Assert.Equal(first.ToString(), manager.GetIdByCode(code));
                // A limit of 1 returns a single row even though two match.
                Assert.Single(manager.GetDataTable(new KeyValuePair<string, object>("Code", code), 1, "SortCode DESC").Rows);
                // An empty value list returns an empty table.
                Assert.Equal(0, manager.GetDataTable("Id", new object[0]).Rows.Count);
                // No matching row gives null.
                Assert.Null(manager.GetProperty(new KeyValuePair<string, object>("Code", "none" + code), "Id"));
            }
        }

        [Fact]
        public void LogAndExceptionRowsAreWrittenAndAFailedExceptionLogDoesNotThrow()
        {
            // A fresh Id per run lets the log and exception rows be found by UserId alone.
            BaseUserInfo userInfo = new BaseUserInfo { Id = NewCode(), RealName = "记录员" };
            using (IDbHelper dbHelper = FrameworkDb.Open())
            {
                // MethodBase.GetCurrentMethod() is stored as "Class.Method", as the MethodName
                // assertion below checks.
                BaseLogManager.Instance.Add(dbHelper, userInfo, "AreaAdmin", "取实体", MethodBase.GetCurrentMethod(), "Id：5");
                BaseExceptionManager.LogException(dbHelper, userInfo, new InvalidOperationException("坏了"));
            }
            DataRow log = FrameworkDb.Query("SELECT * FROM BaseLog WHERE UserId = @p0", userInfo.Id).Rows[0];
            Assert.Equal("记录员", log["UserRealName"]);
            Assert.Equal("取实体", log["TaskName"]);
            Assert.Equal("FrameworkRulesTests.LogAndExceptionRowsAreWrittenAndAFailedExceptionLogDoesNotThrow", log["MethodName"]);
            Assert.Equal("Id：5", log["Parameters"]);
            DataRow exception = FrameworkDb.Query("SELECT * FROM BaseException WHERE UserId = @p0", userInfo.Id).Rows[0];
            Assert.Equal("坏了", exception["Message"]);
            Assert.Contains("InvalidOperationException", exception["FormattedMessage"].ToString());

            // This helper is never opened. LogException must handle that without throwing; the
            // test fails if an exception escapes.
            IDbHelper closed = DbHelperFactory.GetHelper(CurrentDbType.MySql, FrameworkDb.Connection);
            BaseExceptionManager.LogException(closed, userInfo, new InvalidOperationException("无连接"));
        }

        [Fact]
        public void SequenceStartsAtOneAndStepsOnEachCall()
        {
            // The helper-less BaseClass.GetSequence call at the end takes no connection, so
            // Configure sets the BaseSystemInfo connections first.
            FrameworkDb.Configure();
            string name = NewCode();
            using (IDbHelper dbHelper = FrameworkDb.Open())
            {
                BaseSequenceManager sequenceManager = new BaseSequenceManager(dbHelper);
                // A new sequence name starts at "1", returned as a string by the manager.
                Assert.Equal("1", sequenceManager.GetSequence(name));
                Assert.Equal("2", sequenceManager.GetSequence(name));
            }
            // The static call continues the same sequence, giving 3, and returns an int.
            Assert.Equal(3, BaseClass.GetSequence(name));
        }

        [Fact]
        public void TransactionRollbackUndoesAndCommitKeeps()
        {
            using (IDbHelper dbHelper = FrameworkDb.Open())
            {
                string code = NewCode();
                dbHelper.BeginTransaction();
                Assert.True(dbHelper.InTransaction);
                InsertArea(dbHelper, code, "undone", 1);
                // Rollback discards the first insert and ends the transaction.
                dbHelper.RollbackTransaction();
                Assert.False(dbHelper.InTransaction);
                dbHelper.BeginTransaction();
                InsertArea(dbHelper, code, "kept", 2);
                dbHelper.CommitTransaction();
                DataTable rows = FrameworkDb.Query("SELECT Name FROM AreaAdmin WHERE Code = @p0", code);
                // Only the committed row remains.
                Assert.Single(rows.Rows);
                Assert.Equal("kept", rows.Rows[0]["Name"]);
            }
        }

        [Fact]
        public void ReservedWordColumnsAreInsertedUpdatedAndReadOnMySql()
        {
            using (IDbHelper dbHelper = FrameworkDb.Open())
            {
                string code = NewCode();
                SQLBuilder sqlBuilder = new SQLBuilder(dbHelper, true, true);
                // This table has a column named InOut, which is a reserved word in MySQL. The
                // insert, update and reads below only succeed if the column name is quoted.
                sqlBuilder.BeginInsert("ticketmoneyList_Cur", "Id");
                sqlBuilder.SetValue("Code", code);
                sqlBuilder.SetValue("InOut", 1);
                int id = sqlBuilder.EndInsert();
                SQLBuilder update = new SQLBuilder(dbHelper);
                update.BeginUpdate("ticketmoneyList_Cur");
                update.SetValue("InOut", 2);
                // InOut appears both in the SET list and in the WHERE clause; with the Id
                // condition, exactly one row is updated.
                update.SetWhere("InOut", 1);
                update.SetWhere("Id", id);
                Assert.Equal(1, update.EndUpdate());

                // No PrimaryKey is set on this manager, yet SetProperty by id still updates one
                // row.
                BaseManager manager = new BaseManager { DbHelper = dbHelper, CurrentTableName = "ticketmoneyList_Cur" };
                Assert.Equal(1, manager.SetProperty(id, new KeyValuePair<string, object>("InOut", 3)));
                Assert.Equal("3", manager.GetProperty(new KeyValuePair<string, object>("InOut", 3), "InOut"));
                // An object[] value becomes a list condition; Id DESC puts the newest matching row
                // first.
                Assert.Equal(code, manager.GetDataTable(new KeyValuePair<string, object>("InOut", new object[] { 3 }), 0, "Id DESC").Rows[0]["Code"]);
            }
        }
    }
}
