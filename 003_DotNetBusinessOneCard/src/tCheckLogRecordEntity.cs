/*
 * Maps rows of the tCheckLogRecord table onto a serializable entity that has one nullable property
 * per column. Alongside the shared audit columns, it holds a card number, equipment, pay card
 * type, medium, price, Allcheck, an elapsed time and a response. The static Field* strings name
 * the columns that the two GetFrom overloads read from a DataRow or a positioned IDataReader. Each
 * value is converted with the BaseBusinessLogic helper that matches its property type. The
 * constructors delegate to GetFrom or GetSingle. GetSingle loads only the first row of a table
 * into the current instance, and GetList creates a separate entity for each row.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCheckLogRecordEntity
    /// </summary>
    [Serializable]
    public class tCheckLogRecordEntity : BaseEntity
    {
        /// <summary>
        /// Shared table name, available without creating an instance.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tCheckLogRecord";
        [NonSerialized]
        public static bool keyIsIdentity = true;
        
        /// <summary>
        /// Both GetFrom overloads use these names as indexer keys. They are public and not
        /// readonly, so reassigning one redirects the lookup for every instance, and each name must
        /// match a column present in the source row or result set.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        /// <summary>
        /// FieldEuipment and the matching property keep this spelling, so the source column must be
        /// named exactly Euipment for GetFrom to find it.
        /// </summary>
        [NonSerialized]
        public static string FieldEuipment = "Euipment";
        [NonSerialized]
        public static string FieldPayCardType = "PayCardType";
        [NonSerialized]
        public static string FieldMedium = "Medium";
        [NonSerialized]
        public static string FieldPrice = "Price";
        [NonSerialized]
        public static string FieldAllcheck = "Allcheck";
        [NonSerialized]
        public static string FieldTimespan = "Timespan";
        [NonSerialized]
        public static string FieldResponse = "Response";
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
        
        string _cardno;
        /// <summary>
        /// 检票票号
        /// </summary>
        [Column("Cardno", "检票票号")]
        public string Cardno
        {
        	get { return _cardno; }
        	set { _cardno = value; }
        }
        
        string _euipment;
        /// <summary>
        /// 设备编号
        /// </summary>
        [Column("Euipment", "设备编号")]
        public string Euipment
        {
        	get { return _euipment; }
        	set { _euipment = value; }
        }
        
        string _paycardtype;
        /// <summary>
        /// 刷票位置
        /// </summary>
        [Column("PayCardType", "刷票位置")]
        public string PayCardType
        {
        	get { return _paycardtype; }
        	set { _paycardtype = value; }
        }
        
        string _medium;
        /// <summary>
        /// 票号介质
        /// </summary>
        [Column("Medium", "票号介质")]
        public string Medium
        {
        	get { return _medium; }
        	set { _medium = value; }
        }
        
        /// <summary>
        /// Price is stored as a string, not a number, so the Price column is read through
        /// ConvertToString, and the caller must parse it before doing any arithmetic.
        /// </summary>
        string _price;
        /// <summary>
        /// 消费价格
        /// </summary>
        [Column("Price", "消费价格")]
        public string Price
        {
        	get { return _price; }
        	set { _price = value; }
        }
        
        /// <summary>
        /// Allcheck is also held as text rather than as a flag or a number, and it is read with
        /// ConvertToString.
        /// </summary>
        string _allcheck;
        /// <summary>
        /// 扣次数模式
        /// </summary>
        [Column("Allcheck", "扣次数模式")]
        public string Allcheck
        {
        	get { return _allcheck; }
        	set { _allcheck = value; }
        }
        
        /// <summary>
        /// Timespan is the only float? in the entity and the only value read through
        /// ConvertToFloat.
        /// </summary>
        float? _timespan;
        /// <summary>
        /// 检票耗时
        /// </summary>
        [Column("Timespan", "检票耗时")]
        public float? Timespan
        {
        	get { return _timespan; }
        	set { _timespan = value; }
        }
        
        string _response;
        /// <summary>
        /// 检票反馈
        /// </summary>
        [Column("Response", "检票反馈")]
        public string Response
        {
        	get { return _response; }
        	set { _response = value; }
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
        /// Leaves every property null until the caller sets them or calls GetFrom.
        /// </summary>
        public tCheckLogRecordEntity()
        {
        }
        
        /// <summary>
        /// Fills the new instance from one DataRow; see GetFrom(DataRow) for which columns the row
        /// must have.
        /// </summary>
        public tCheckLogRecordEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }
        
        /// <summary>
        /// Reads only the reader's current row and never calls Read, so the caller must already
        /// have advanced the reader onto a row.
        /// </summary>
        public tCheckLogRecordEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }
        
        /// <summary>
        /// GetSingle's return value is ignored here. A null or empty table therefore yields an
        /// entity with every property null rather than a null reference.
        /// </summary>
        public tCheckLogRecordEntity(DataTable dataTable)
        {
        	GetSingle(dataTable);
        }
        
        /// <summary>
        /// For a null table or one with no rows, returns null and leaves this instance untouched.
        /// Otherwise it copies the first row into this instance and returns this; for example, with
        /// two rows only row 0 is loaded and row 1 is ignored.
        /// </summary>
        public tCheckLogRecordEntity GetSingle(DataTable dataTable)
        {
        	if (dataTable == null || dataTable.Rows.Count == 0)
        	{
        		return null;
        	}
        	else
        	{
        		// The break after one GetFrom call stops the loop at the first row.
        		foreach(DataRow dr in dataTable.Rows)
                {
                	this.GetFrom(dr);
                	break;
                }
                return this;
        	}
        }
        
        /// <summary>
        /// Creates a separate entity per row through the DataRow constructor and does not modify
        /// this instance. Zero rows give an empty list, and a null table throws
        /// NullReferenceException on the Rows access.
        /// </summary>
        public List<tCheckLogRecordEntity> GetList(DataTable dataTable)
        {
        	List<tCheckLogRecordEntity> objs = new List<tCheckLogRecordEntity>();
            foreach (DataRow dr in dataTable.Rows)
            {
                objs.Add(new tCheckLogRecordEntity(dr));
            }
            return objs;
        }
     	
     	/// <summary>
     	/// Overwrites all twenty-one properties from the row, looking up each column by its static
     	/// Field* name. The DataRow indexer throws ArgumentException when the row's table lacks one
     	/// of them. Returns this for chaining.
     	/// </summary>
     	public tCheckLogRecordEntity GetFrom(DataRow dataRow)
     	{
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            this.Euipment = BaseBusinessLogic.ConvertToString(dataRow[FieldEuipment]);
            this.PayCardType = BaseBusinessLogic.ConvertToString(dataRow[FieldPayCardType]);
            this.Medium = BaseBusinessLogic.ConvertToString(dataRow[FieldMedium]);
            this.Price = BaseBusinessLogic.ConvertToString(dataRow[FieldPrice]);
            this.Allcheck = BaseBusinessLogic.ConvertToString(dataRow[FieldAllcheck]);
         	// ConvertToFloat is used here to match the float? type of Timespan; every other line
         	// uses an int, string or date converter.
         	this.Timespan = BaseBusinessLogic.ConvertToFloat(dataRow[FieldTimespan]);
            this.Response = BaseBusinessLogic.ConvertToString(dataRow[FieldResponse]);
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
     	/// Uses the same mapping as the DataRow overload, reading the reader's current row by
     	/// column name, so the result set must include every Field* column. The reader is neither
     	/// advanced nor closed here.
     	/// </summary>
     	public tCheckLogRecordEntity GetFrom(IDataReader dataReader)
     	{
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            this.Euipment = BaseBusinessLogic.ConvertToString(dataReader[FieldEuipment]);
            this.PayCardType = BaseBusinessLogic.ConvertToString(dataReader[FieldPayCardType]);
            this.Medium = BaseBusinessLogic.ConvertToString(dataReader[FieldMedium]);
            this.Price = BaseBusinessLogic.ConvertToString(dataReader[FieldPrice]);
            this.Allcheck = BaseBusinessLogic.ConvertToString(dataReader[FieldAllcheck]);
         	// Timespan uses the same float conversion as in the DataRow overload. The two
         	// overloads must stay in step whenever a column is added or renamed.
         	this.Timespan = BaseBusinessLogic.ConvertToFloat(dataReader[FieldTimespan]);
            this.Response = BaseBusinessLogic.ConvertToString(dataReader[FieldResponse]);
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
