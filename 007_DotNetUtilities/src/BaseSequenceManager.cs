/*
 * Hands out the next number for a named sequence. With Identity off, the counter lives in a
 * BaseSequence row keyed by FullName: an UPDATE advances it by Step, a missing row is created on
 * first use, and a SELECT then reads back the value being handed out. With Identity on, the named
 * table's own Id column is used instead.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business
{
    /// <summary>
    /// 序列:按名称(通常是表名)取下一个序号,存于 BaseSequence 表
    /// </summary>
    public class BaseSequenceManager
    {
        public static string TableName = "BaseSequence";

        /// <summary>
        /// 新序列的起始值
        /// </summary>
        public static int DefaultSequence = 1;

        private readonly IDbHelper dbHelper;

        /// <summary>
        /// 调用方的主键是否自增
        /// </summary>
        public bool Identity { get; set; }

        public BaseSequenceManager(IDbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public BaseSequenceManager(IDbHelper dbHelper, bool identity)
            : this(dbHelper)
        {
            this.Identity = identity;
        }

        /// <summary>
        /// 取序列的当前值并把序列加一个步长;没有的序列新建。Identity 时为该表的下一个主键
        /// </summary>
        /// <param name="fullName">序列名称</param>
        public string GetSequence(string fullName)
        {
            // Uses MAX(Id) + 1 over the table itself, so a largest Id of 41 gives "42" and an
            // empty table gives "1"; the BaseSequence table is not touched.
            if (this.Identity)
            {
                // 主键自增的表(序列名即表名):取表中已有主键之后的值,表里也有不经序列插入的行
                return Convert.ToString(this.dbHelper.ExecuteScalar("SELECT COALESCE(MAX(Id), 0) + 1 FROM " + this.dbHelper.GetIdentifier(fullName)));
            }
            IDbDataParameter[] parameters = { this.dbHelper.MakeParameter("FullName", fullName) };
            int rows = this.dbHelper.ExecuteNonQuery("UPDATE " + TableName + " SET Sequence = Sequence + Step WHERE FullName = " + this.dbHelper.GetParameter("FullName"), parameters);
            // No row was updated, so the sequence is new: it is stored at DefaultSequence + 1 and
            // DefaultSequence is returned. Traced with the default of 1, the first call stores 2
            // and returns 1; the next call updates to 3 and reads back 3 - 1 = 2.
            if (rows == 0)
            {
                SQLBuilder sqlBuilder = new SQLBuilder(this.dbHelper);
                sqlBuilder.BeginInsert(TableName);
                sqlBuilder.SetValue("FullName", fullName);
                sqlBuilder.SetValue("Sequence", DefaultSequence + 1);
                sqlBuilder.SetValue("Step", 1);
                sqlBuilder.SetDBNow("CreateOn");
                sqlBuilder.EndInsert();
                return DefaultSequence.ToString();
            }
            // A new parameter is built for the second command rather than reusing the one held by
            // the UPDATE's command.
            parameters = new IDbDataParameter[] { this.dbHelper.MakeParameter("FullName", fullName) };
            object sequence = this.dbHelper.ExecuteScalar("SELECT Sequence - Step FROM " + TableName + " WHERE FullName = " + this.dbHelper.GetParameter("FullName"), parameters);
            return Convert.ToString(sequence);
        }
    }
}
