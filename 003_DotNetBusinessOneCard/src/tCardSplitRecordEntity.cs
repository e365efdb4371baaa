/*
 * Maps rows of the tCardSplitRecord table onto a serializable entity that has one nullable
 * property per column. The public static Field* strings hold the column names that both GetFrom
 * overloads use as indexer keys. Through them, a DataRow, or an IDataReader positioned on a row,
 * is copied into the properties using the BaseBusinessLogic converters. The constructors that take
 * a row, reader or table delegate to GetFrom or GetSingle. GetSingle copies only the first row of
 * a table into the current instance, and GetList builds a fresh entity for each row.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardSplitRecordEntity
    /// </summary>
    [Serializable]
    public class tCardSplitRecordEntity : BaseEntity
    {
        /// <summary>
        /// The table name is a public static field, so every instance shares it and it can be read
        /// without creating an entity.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tCardSplitRecord";
        [NonSerialized]
        public static bool keyIsIdentity = true;
        
        /// <summary>
        /// These are the column-name keys read by both GetFrom overloads. They are mutable statics,
        /// so assigning a new value changes the column looked up for every instance from then on.
        /// Each value must match a column present in the row or result set.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        [NonSerialized]
        public static string FieldKindNo = "KindNo";
        [NonSerialized]
        public static string FieldNewCardno = "NewCardno";
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        
        #region Property
        
        /// <summary>
        /// Nullable backing field for Id; it stays null until GetFrom assigns it from the Id column
        /// through ConvertToInt.
        /// </summary>
        int? _id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
        	get { return _id; }
        	set { _id = value; }
        }
        
        string _name;
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
        	get { return _name; }
        	set { _name = value; }
        }
        
        string _code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
        	get { return _code; }
        	set { _code = value; }
        }
        
        /// <summary>
        /// The card number is held as a string, unlike the int? KindNo and Orderno, so GetFrom
        /// reads it through ConvertToString rather than an integer conversion.
        /// </summary>
        string _cardno;
        /// <summary>
        /// 票号
        /// </summary>
        [Column("Cardno", "票号")]
        public string Cardno
        {
        	get { return _cardno; }
        	set { _cardno = value; }
        }
        
        int? _kindno;
        /// <summary>
        /// 票类ID
        /// </summary>
        [Column("KindNo", "票类ID")]
        public int? KindNo
        {
        	get { return _kindno; }
        	set { _kindno = value; }
        }
        
        /// <summary>
        /// A second card number for the record, read from its own NewCardno column independently of
        /// Cardno.
        /// </summary>
        string _newcardno;
        /// <summary>
        /// 新票号
        /// </summary>
        [Column("NewCardno", "新票号")]
        public string NewCardno
        {
        	get { return _newcardno; }
        	set { _newcardno = value; }
        }
        
        int? _orderno;
        /// <summary>
        /// 售票单号
        /// </summary>
        [Column("Orderno", "售票单号")]
        public int? Orderno
        {
        	get { return _orderno; }
        	set { _orderno = value; }
        }
        
        int? _enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
        	get { return _enabled; }
        	set { _enabled = value; }
        }
        
        int? _deletionstatecode;
        /// <summary>
        /// 删除
        /// </summary>
        [Column("DeletionStateCode", "删除")]
        public int? DeletionStateCode
        {
        	get { return _deletionstatecode; }
        	set { _deletionstatecode = value; }
        }
        
        int? _sortcode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
        	get { return _sortcode; }
        	set { _sortcode = value; }
        }
        
        string _description;
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
        	get { return _description; }
        	set { _description = value; }
        }
        
        /// <summary>
        /// CreateOn and ModifiedOn are the two DateTime? properties, and both are filled through
        /// ConvertToDateTime.
        /// </summary>
        DateTime? _createon;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
        	get { return _createon; }
        	set { _createon = value; }
        }
        
        string _createuserid;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
        	get { return _createuserid; }
        	set { _createuserid = value; }
        }
        
        string _createby;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
        	get { return _createby; }
        	set { _createby = value; }
        }
        
        DateTime? _modifiedon;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
        	get { return _modifiedon; }
        	set { _modifiedon = value; }
        }
        
        string _modifieduserid;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
        	get { return _modifieduserid; }
        	set { _modifieduserid = value; }
        }
        
        string _modifiedby;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
        	get { return _modifiedby; }
        	set { _modifiedby = value; }
        }
        
        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves every property null; the caller fills it by hand or through GetFrom afterwards.
        /// </summary>
        public tCardSplitRecordEntity()
        {
        }
        
        /// <summary>
        /// Copies one DataRow into the new instance; see GetFrom(DataRow) for which columns the row
        /// must have.
        /// </summary>
        public tCardSplitRecordEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }
        
        /// <summary>
        /// Reads only the reader's current row and does not call Read, so the caller must have
        /// advanced the reader onto a row first.
        /// </summary>
        public tCardSplitRecordEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }
        
        /// <summary>
        /// The result of GetSingle is discarded here. A null or empty table therefore still gives a
        /// constructed entity whose properties are all null, not a null reference.
        /// </summary>
        public tCardSplitRecordEntity(DataTable dataTable)
        {
        	GetSingle(dataTable);
        }
        
        /// <summary>
        /// Returns null without touching this instance when the table is null or has no rows.
        /// Otherwise it copies the first row into this instance and returns it; for example, a
        /// table with three rows yields the values of row 0 only.
        /// </summary>
        public tCardSplitRecordEntity GetSingle(DataTable dataTable)
        {
        	if (dataTable == null || dataTable.Rows.Count == 0)
        	{
        		return null;
        	}
        	else
        	{
        		// The break after a single GetFrom call limits the loop to the first row.
        		foreach(DataRow dr in dataTable.Rows)
                {
                	this.GetFrom(dr);
                	break;
                }
                return this;
        	}
        }
        
        /// <summary>
        /// Builds a new entity per row through the DataRow constructor and leaves this instance
        /// unchanged. An empty table gives an empty list, while a null table throws
        /// NullReferenceException when Rows is read.
        /// </summary>
        public List<tCardSplitRecordEntity> GetList(DataTable dataTable)
        {
        	List<tCardSplitRecordEntity> objs = new List<tCardSplitRecordEntity>();
            foreach (DataRow dr in dataTable.Rows)
            {
                objs.Add(new tCardSplitRecordEntity(dr));
            }
            return objs;
        }
     	
     	/// <summary>
     	/// Overwrites all seventeen properties from the row, looking up each column by its static
     	/// Field* name. The DataRow indexer throws ArgumentException if the row's table lacks any
     	/// of these columns. Returns this so the call can be chained.
     	/// </summary>
     	public tCardSplitRecordEntity GetFrom(DataRow dataRow)
     	{
            // Each assignment uses the converter that matches the property type: ConvertToInt for
            // int?, ConvertToString for string and ConvertToDateTime for DateTime?.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            this.KindNo = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindNo]);
            this.NewCardno = BaseBusinessLogic.ConvertToString(dataRow[FieldNewCardno]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
     		return this;
     	}
     	
     	/// <summary>
     	/// Uses the same column-to-property mapping as the DataRow overload, reading the reader's
     	/// current row by column name, so the result set must carry every Field* column. The reader
     	/// is neither advanced nor closed here.
     	/// </summary>
     	public tCardSplitRecordEntity GetFrom(IDataReader dataReader)
     	{
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            this.KindNo = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindNo]);
            this.NewCardno = BaseBusinessLogic.ConvertToString(dataReader[FieldNewCardno]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
     		return this;
     	}
        #endregion
    }
}
