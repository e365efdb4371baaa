/*
 * Holds one row of the tVIPMemberCard table as nullable properties and fills them from ADO.NET
 * data. The static Field strings name the 33 mapped columns. Both GetFrom overloads read every one
 * of those columns by name, from a DataRow or from the current row of an IDataReader. The
 * constructors, GetSingle and GetList all pass through GetFrom. tVIPMemberCardManager writes
 * entities back using the same Field names, so a new column must be added as a Field string, a
 * property, an assignment in both GetFrom overloads and a line in the manager's SetEntity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 储值会员卡：卡号、充值/赠送/余额金额、有效期与版本号
    /// </summary>
    [Serializable]
    public class tVIPMemberCardEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null. The manager creates one this way only to call
        /// GetPropertyName, and callers can use it to build a new card before AddEntity.
        /// </summary>
        public tVIPMemberCardEntity()
        { }

        /// <summary>
        /// The row must contain all 33 mapped column names, because the DataRow indexer throws
        /// ArgumentException for a column the table does not have.
        /// </summary>
        public tVIPMemberCardEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads only the row the reader is currently on, so Read must already have returned true;
        /// this constructor does not advance the reader.
        /// </summary>
        public tVIPMemberCardEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        public tVIPMemberCardEntity(DataTable dataTable)
        {
            // GetSingle's null result is discarded here, so a null or empty table still yields an
            // entity, with every property null. Callers such as the manager's GetEntity therefore
            // never get null back and must check Id for null to detect that no row was found.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 取第一行填充本实例，没有数据时返回null
        /// </summary>
        public tVIPMemberCardEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with zero rows are treated alike: nothing is copied and
            // null is returned. That null reaches a caller only when GetSingle is called directly,
            // not through the constructor.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Any further rows are ignored; for example, a three-row table fills this instance
            // from row 0 only.
            GetFrom(dataTable.Rows[0]);
            // Returns the same instance it filled, not a copy, so the caller and this object share
            // the values.
            return this;
        }

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "tVIPMemberCard";

        /// <summary>
        /// 主键是否为自动增长类型
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// The Field strings are public, mutable statics shared by every instance and by the
        /// manager. Each one equals its property name exactly, and the manager's update log relies
        /// on this because it uses one key both as a column name and as a reflected property name.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        [NonSerialized]
        public static string FieldCode = "Code";

        [NonSerialized]
        public static string FieldName = "Name";

        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// The new modifier makes a lookup through tVIPMemberCardEntity resolve to these six audit
        /// column strings rather than to any same-named member inherited from BaseEntity.
        /// </summary>
        [NonSerialized]
        public new static string FieldCreateOn = "CreateOn";

        [NonSerialized]
        public new static string FieldCreateUserId = "CreateUserId";

        [NonSerialized]
        public new static string FieldCreateBy = "CreateBy";

        [NonSerialized]
        public new static string FieldModifiedOn = "ModifiedOn";

        [NonSerialized]
        public new static string FieldModifiedUserId = "ModifiedUserId";

        [NonSerialized]
        public new static string FieldModifiedBy = "ModifiedBy";

        [NonSerialized]
        public static string FieldCardno = "Cardno";

        [NonSerialized]
        public static string FieldOrderno = "Orderno";

        [NonSerialized]
        public static string FieldLastOrderno = "LastOrderno";

        [NonSerialized]
        public static string FieldPaymoney = "Paymoney";

        [NonSerialized]
        public static string FieldGivemoney = "Givemoney";

        [NonSerialized]
        public static string FieldBalancemoney = "Balancemoney";

        [NonSerialized]
        public static string FieldAllPaymoney = "AllPaymoney";

        [NonSerialized]
        public static string FieldAllGivemoney = "AllGivemoney";

        [NonSerialized]
        public static string FieldBdate = "Bdate";

        [NonSerialized]
        public static string FieldEdate = "Edate";

        [NonSerialized]
        public static string FieldIdname = "Idname";

        [NonSerialized]
        public static string FieldIdno = "Idno";

        [NonSerialized]
        public static string FieldKind_no = "Kind_no";

        [NonSerialized]
        public static string FieldMenberid = "Menberid";

        [NonSerialized]
        public static string FieldOprecord = "Oprecord";

        [NonSerialized]
        public static string FieldShangpinid = "Shangpinid";

        [NonSerialized]
        public static string FieldUploaded = "Uploaded";

        [NonSerialized]
        public static string FieldVctype = "Vctype";

        [NonSerialized]
        public static string FieldVn = "Vn";

        [NonSerialized]
        public static string FieldState = "State";

        /// <summary>
        /// Null on a card that has not yet been inserted with an identity key, and also on an
        /// entity built from an empty table. On the Oracle/DB2 path with ReturnId set, AddEntity
        /// writes the new key back into this property.
        /// </summary>
        public int? Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// AddEntity treats both null and 0 as unset and replaces them with a sequence value for
        /// the current table.
        /// </summary>
        public int? SortCode { get; set; }

        public int? Enabled { get; set; }

        public int? DeletionStateCode { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// CreateOn through ModifiedBy are read from rows but are never copied back by the
        /// manager's SetEntity. AddEntity and UpdateEntity fill those columns themselves from
        /// UserInfo and the database time.
        /// </summary>
        public DateTime? CreateOn { get; set; }

        public string CreateUserId { get; set; }

        public string CreateBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string ModifiedUserId { get; set; }

        public string ModifiedBy { get; set; }

        public string Cardno { get; set; }

        public int? Orderno { get; set; }

        public int? LastOrderno { get; set; }

        /// <summary>
        /// The five money amounts are decimal? so they read and write without floating-point
        /// rounding. They are not checked against each other anywhere here.
        /// </summary>
        public decimal? Paymoney { get; set; }

        public decimal? Givemoney { get; set; }

        public decimal? Balancemoney { get; set; }

        public decimal? AllPaymoney { get; set; }

        public decimal? AllGivemoney { get; set; }

        public DateTime? Bdate { get; set; }

        public DateTime? Edate { get; set; }

        public string Idname { get; set; }

        public string Idno { get; set; }

        public int? Kind_no { get; set; }

        public string Menberid { get; set; }

        public string Oprecord { get; set; }

        public string Shangpinid { get; set; }

        public int? Uploaded { get; set; }

        public int? Vctype { get; set; }

        public int? Vn { get; set; }

        public int? State { get; set; }

        /// <summary>
        /// Every property is overwritten unconditionally through the BaseBusinessLogic converter
        /// for its type (int, string, DateTime or decimal). Reusing an instance for another row
        /// therefore keeps nothing from the earlier row. Returns this so the call can be chained.
        /// </summary>
        public tVIPMemberCardEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            LastOrderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldLastOrderno]);
            Paymoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPaymoney]);
            Givemoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldGivemoney]);
            Balancemoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBalancemoney]);
            AllPaymoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllPaymoney]);
            AllGivemoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllGivemoney]);
            Bdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBdate]);
            Edate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEdate]);
            Idname = BaseBusinessLogic.ConvertToString(dataRow[FieldIdname]);
            Idno = BaseBusinessLogic.ConvertToString(dataRow[FieldIdno]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            Menberid = BaseBusinessLogic.ConvertToString(dataRow[FieldMenberid]);
            Oprecord = BaseBusinessLogic.ConvertToString(dataRow[FieldOprecord]);
            Shangpinid = BaseBusinessLogic.ConvertToString(dataRow[FieldShangpinid]);
            Uploaded = BaseBusinessLogic.ConvertToInt(dataRow[FieldUploaded]);
            Vctype = BaseBusinessLogic.ConvertToInt(dataRow[FieldVctype]);
            Vn = BaseBusinessLogic.ConvertToInt(dataRow[FieldVn]);
            State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
            return this;
        }

        /// <summary>
        /// Performs the same 33 assignments in the same order as the DataRow overload. The two
        /// overloads must be kept in step whenever a column changes.
        /// </summary>
        public tVIPMemberCardEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            LastOrderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldLastOrderno]);
            Paymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPaymoney]);
            Givemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldGivemoney]);
            Balancemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBalancemoney]);
            AllPaymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllPaymoney]);
            AllGivemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllGivemoney]);
            Bdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBdate]);
            Edate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEdate]);
            Idname = BaseBusinessLogic.ConvertToString(dataReader[FieldIdname]);
            Idno = BaseBusinessLogic.ConvertToString(dataReader[FieldIdno]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            Menberid = BaseBusinessLogic.ConvertToString(dataReader[FieldMenberid]);
            Oprecord = BaseBusinessLogic.ConvertToString(dataReader[FieldOprecord]);
            Shangpinid = BaseBusinessLogic.ConvertToString(dataReader[FieldShangpinid]);
            Uploaded = BaseBusinessLogic.ConvertToInt(dataReader[FieldUploaded]);
            Vctype = BaseBusinessLogic.ConvertToInt(dataReader[FieldVctype]);
            Vn = BaseBusinessLogic.ConvertToInt(dataReader[FieldVn]);
            State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
            return this;
        }

        /// <summary>
        /// Uses nothing from this instance; it builds a new entity for each row, in the table's row
        /// order. An empty table gives an empty list, and a null table throws
        /// NullReferenceException at the foreach.
        /// </summary>
        public List<tVIPMemberCardEntity> GetList(DataTable dataTable)
        {
            List<tVIPMemberCardEntity> list = new List<tVIPMemberCardEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor, so every row must carry all 33
                // mapped columns.
                list.Add(new tVIPMemberCardEntity(dataRow));
            }
            return list;
        }
    }
}
