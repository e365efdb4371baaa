/*
 * Maps one row of the tReportInfo table onto a serializable object, and turns a DataTable into a
 * list of such objects. The static Field* strings hold the column names. The two GetFrom overloads
 * use them to read every column, either from a DataRow or from the current row of an IDataReader,
 * and pass each value through the BaseBusinessLogic converter that matches the property's type.
 * The constructors only delegate to GetFrom or GetSingle. GetList builds one new instance per row
 * through the DataRow constructor, so adding or renaming a column means changing the field name,
 * the property and both GetFrom bodies together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 报表信息：报表的查询语句、变量与打印设置
    /// </summary>
    [Serializable]
    public class tReportInfoEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null. It is the starting point for filling an instance later
        /// through GetFrom or GetSingle, or for setting properties by hand.
        /// </summary>
        public tReportInfoEntity()
        { }

        /// <summary>
        /// Fills every property at once from the row. The row must contain each column named by the
        /// Field* strings, because the DataRow indexer throws for a column name the table does not
        /// have.
        /// </summary>
        public tReportInfoEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record, so the caller must already have moved to it with
        /// Read(). This constructor neither advances nor closes the reader.
        /// </summary>
        public tReportInfoEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// A null or empty table makes GetSingle return null, but a constructor cannot pass that
        /// on, so the new instance comes back with every property still null. A caller who must
        /// tell "no data" apart should call GetSingle on an instance made with the default
        /// constructor.
        /// </summary>
        public tReportInfoEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// 取第一行填充本实例，没有数据时返回null
        /// </summary>
        public tReportInfoEntity GetSingle(DataTable dataTable)
        {
            // Null is tested before Rows is touched, so a null table returns null instead of
            // throwing. Only the first row is read: a table of three rows fills this instance from
            // row 0 and ignores rows 1 and 2.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            // Returns the same instance it filled, so new tReportInfoEntity().GetSingle(table)
            // works as a one-line read that yields null when there is no data.
            return this;
        }

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "tReportInfo";

        /// <summary>
        /// 主键是否为自动增长类型
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// These column names are public static fields, not constants. They are shared by every
        /// instance, and any code that reassigns one changes the column that both GetFrom overloads
        /// read.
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
        /// Marked new so that this class's column name hides any same-named static inherited from
        /// BaseEntity when it is reached through tReportInfoEntity.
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
        public static string FieldAddTimesPrint = "AddTimesPrint";

        [NonSerialized]
        public static string FieldAutoPrint = "AutoPrint";

        [NonSerialized]
        public static string FieldBackTicketPrint = "BackTicketPrint";

        [NonSerialized]
        public static string FieldFDetailSql = "FDetailSql";

        [NonSerialized]
        public static string FieldFReport = "FReport";

        [NonSerialized]
        public static string FieldFSQL = "FSQL";

        [NonSerialized]
        public static string FieldFSort = "FSort";

        [NonSerialized]
        public static string FieldFSys = "FSys";

        [NonSerialized]
        public static string FieldFType = "FType";

        [NonSerialized]
        public static string FieldFView = "FView";

        [NonSerialized]
        public static string FieldIVersion = "IVersion";

        [NonSerialized]
        public static string FieldIsShow = "IsShow";

        [NonSerialized]
        public static string FieldIsdefault = "Isdefault";

        [NonSerialized]
        public static string FieldIsuse = "Isuse";

        [NonSerialized]
        public static string FieldParentCode = "ParentCode";

        [NonSerialized]
        public static string FieldPrinterNM = "PrinterNM";

        [NonSerialized]
        public static string FieldUpdatetime = "Updatetime";

        [NonSerialized]
        public static string FieldVarList = "VarList";

        [NonSerialized]
        public static string FieldVariables = "Variables";

        /// <summary>
        /// An int key, in line with keyIsIdentity being true above. In this class it is set only by
        /// GetFrom or by a caller.
        /// </summary>
        public int? Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public int? SortCode { get; set; }

        public int? Enabled { get; set; }

        public int? DeletionStateCode { get; set; }

        public string Description { get; set; }

        public DateTime? CreateOn { get; set; }

        public string CreateUserId { get; set; }

        public string CreateBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string ModifiedUserId { get; set; }

        public string ModifiedBy { get; set; }

        public int? AddTimesPrint { get; set; }

        public int? AutoPrint { get; set; }

        public int? BackTicketPrint { get; set; }

        public string FDetailSql { get; set; }

        public string FReport { get; set; }

        public string FSQL { get; set; }

        public int? FSort { get; set; }

        public int? FSys { get; set; }

        public string FType { get; set; }

        public string FView { get; set; }

        public int? IVersion { get; set; }

        public int? IsShow { get; set; }

        public int? Isdefault { get; set; }

        public int? Isuse { get; set; }

        public string ParentCode { get; set; }

        public string PrinterNM { get; set; }

        public DateTime? Updatetime { get; set; }

        public string VarList { get; set; }

        public string Variables { get; set; }

        /// <summary>
        /// Assigns all thirty-two properties from the row's columns of the same names. Each line
        /// indexes by column name, so the order of the columns in the row does not matter, but
        /// every one of them must be present. Returns this so the call can be chained.
        /// </summary>
        public tReportInfoEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // Date columns such as CreateOn, ModifiedOn and Updatetime go through
            // ConvertToDateTime into DateTime? properties. Integer flags and counters go through
            // ConvertToInt, and text goes through ConvertToString.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            AddTimesPrint = BaseBusinessLogic.ConvertToInt(dataRow[FieldAddTimesPrint]);
            AutoPrint = BaseBusinessLogic.ConvertToInt(dataRow[FieldAutoPrint]);
            BackTicketPrint = BaseBusinessLogic.ConvertToInt(dataRow[FieldBackTicketPrint]);
            FDetailSql = BaseBusinessLogic.ConvertToString(dataRow[FieldFDetailSql]);
            FReport = BaseBusinessLogic.ConvertToString(dataRow[FieldFReport]);
            FSQL = BaseBusinessLogic.ConvertToString(dataRow[FieldFSQL]);
            FSort = BaseBusinessLogic.ConvertToInt(dataRow[FieldFSort]);
            FSys = BaseBusinessLogic.ConvertToInt(dataRow[FieldFSys]);
            FType = BaseBusinessLogic.ConvertToString(dataRow[FieldFType]);
            FView = BaseBusinessLogic.ConvertToString(dataRow[FieldFView]);
            IVersion = BaseBusinessLogic.ConvertToInt(dataRow[FieldIVersion]);
            IsShow = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsShow]);
            Isdefault = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsdefault]);
            Isuse = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsuse]);
            ParentCode = BaseBusinessLogic.ConvertToString(dataRow[FieldParentCode]);
            PrinterNM = BaseBusinessLogic.ConvertToString(dataRow[FieldPrinterNM]);
            Updatetime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldUpdatetime]);
            VarList = BaseBusinessLogic.ConvertToString(dataRow[FieldVarList]);
            Variables = BaseBusinessLogic.ConvertToString(dataRow[FieldVariables]);
            return this;
        }

        /// <summary>
        /// The same mapping as the DataRow overload, line for line, but read from the reader's
        /// current record. When a column is added or renamed, both bodies have to change together.
        /// </summary>
        public tReportInfoEntity GetFrom(IDataReader dataReader)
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
            AddTimesPrint = BaseBusinessLogic.ConvertToInt(dataReader[FieldAddTimesPrint]);
            AutoPrint = BaseBusinessLogic.ConvertToInt(dataReader[FieldAutoPrint]);
            BackTicketPrint = BaseBusinessLogic.ConvertToInt(dataReader[FieldBackTicketPrint]);
            FDetailSql = BaseBusinessLogic.ConvertToString(dataReader[FieldFDetailSql]);
            FReport = BaseBusinessLogic.ConvertToString(dataReader[FieldFReport]);
            FSQL = BaseBusinessLogic.ConvertToString(dataReader[FieldFSQL]);
            FSort = BaseBusinessLogic.ConvertToInt(dataReader[FieldFSort]);
            FSys = BaseBusinessLogic.ConvertToInt(dataReader[FieldFSys]);
            FType = BaseBusinessLogic.ConvertToString(dataReader[FieldFType]);
            FView = BaseBusinessLogic.ConvertToString(dataReader[FieldFView]);
            IVersion = BaseBusinessLogic.ConvertToInt(dataReader[FieldIVersion]);
            IsShow = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsShow]);
            Isdefault = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsdefault]);
            Isuse = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsuse]);
            ParentCode = BaseBusinessLogic.ConvertToString(dataReader[FieldParentCode]);
            PrinterNM = BaseBusinessLogic.ConvertToString(dataReader[FieldPrinterNM]);
            Updatetime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldUpdatetime]);
            VarList = BaseBusinessLogic.ConvertToString(dataReader[FieldVarList]);
            Variables = BaseBusinessLogic.ConvertToString(dataReader[FieldVariables]);
            return this;
        }

        /// <summary>
        /// Does not use or change this instance. Each row yields a fresh entity through the DataRow
        /// constructor, and the list keeps row order. An empty table gives an empty list; a null
        /// table throws NullReferenceException at dataTable.Rows.
        /// </summary>
        public List<tReportInfoEntity> GetList(DataTable dataTable)
        {
            List<tReportInfoEntity> list = new List<tReportInfoEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                list.Add(new tReportInfoEntity(dataRow));
            }
            return list;
        }
    }
}
