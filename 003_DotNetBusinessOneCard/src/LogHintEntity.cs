/*
 * Maps one row of the LogHint table onto an object with a nullable property per column, and turns
 * rows, readers and tables into such objects. The DataRow, IDataReader and DataTable constructors
 * all end in a GetFrom overload, either directly or through GetSingle. GetFrom looks each column
 * up by its static Field* name and converts it with the BaseBusinessLogic helpers. GetSingle fills
 * the current instance from the first row only, while GetList builds a new instance for every row.
 * The static name fields are shared by all instances, so changing one changes which column every
 * later load reads.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// LogHintEntity
	/// </summary>
	[Serializable]
    public class LogHintEntity : BaseEntity
	{
		/// <summary>
		/// The parameterless constructor leaves every property null, for callers that fill the
		/// object by hand or call GetFrom afterwards.
		/// </summary>
		public LogHintEntity()
		{}
		/// <summary>
		/// 表名常量
		/// </summary>
		[NonSerialized]
	    public static string TableName="LogHint";
		#region Model
		/// <summary>
		/// The backing fields are nullable, so a property can stay null until it is loaded or set;
		/// the accessors below store and return them with no checks or conversion.
		/// </summary>
		private int? _id;
		private string _name;
		private string _code;
		private int? _type;
		private string _tabcode;
		private string _tabnm;
		private string _logtext;
		private int? _enabled;
		private int? _deletionstatecode;
		private int? _sortcode;
		private string _description;
		private DateTime? _createon;
		private string _createuserid;
		private string _createby;
		private DateTime? _modifiedon;
		private string _modifiedusersid;
		private string _modifiedby;
		private string _terminal;
		/// <summary>
		/// 主键
		/// </summary>
		[ColumnAttribute("Id","主键")]		
		public int? Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// Name
		/// </summary>
		[ColumnAttribute("Name",@"Name")]		
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 编号
		/// </summary>
		[ColumnAttribute("Code","编号")]		
		public string Code
		{
			set{ _code=value;}
			get{return _code;}
		}
		/// <summary>
		/// 日志类型
		/// </summary>
		[ColumnAttribute("Type","日志类型")]		
		public int? Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		/// <summary>
		/// 操作界面编号
		/// </summary>
		[ColumnAttribute("TabCode","操作界面编号")]		
		public string TabCode
		{
			set{ _tabcode=value;}
			get{return _tabcode;}
		}
		/// <summary>
		/// 操作界面名称
		/// </summary>
		[ColumnAttribute("TabNM","操作界面名称")]		
		public string TabNM
		{
			set{ _tabnm=value;}
			get{return _tabnm;}
		}
		/// <summary>
		/// 日志内容
		/// </summary>
		[ColumnAttribute("LogText","日志内容")]		
		public string LogText
		{
			set{ _logtext=value;}
			get{return _logtext;}
		}
		/// <summary>
		/// 有效
		/// </summary>
		[ColumnAttribute("Enabled","有效")]		
		public int? Enabled
		{
			set{ _enabled=value;}
			get{return _enabled;}
		}
		/// <summary>
		/// 删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode","删除标记")]		
		public int? DeletionStateCode
		{
			set{ _deletionstatecode=value;}
			get{return _deletionstatecode;}
		}
		/// <summary>
		/// 排序码
		/// </summary>
		[ColumnAttribute("SortCode","排序码")]		
		public int? SortCode
		{
			set{ _sortcode=value;}
			get{return _sortcode;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		[ColumnAttribute("Description","备注")]		
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		/// <summary>
		/// 创建日期
		/// </summary>
		[ColumnAttribute("CreateOn","创建日期")]		
		public DateTime? CreateOn
		{
			set{ _createon=value;}
			get{return _createon;}
		}
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[ColumnAttribute("CreateUserId","创建用户主键")]		
		public string CreateUserId
		{
			set{ _createuserid=value;}
			get{return _createuserid;}
		}
		/// <summary>
		/// 创建用户
		/// </summary>
		[ColumnAttribute("CreateBy","创建用户")]		
		public string CreateBy
		{
			set{ _createby=value;}
			get{return _createby;}
		}
		/// <summary>
		/// 修改日期
		/// </summary>
		[ColumnAttribute("ModifiedOn","修改日期")]		
		public DateTime? ModifiedOn
		{
			set{ _modifiedon=value;}
			get{return _modifiedon;}
		}
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[ColumnAttribute("ModifiedUserId","修改用户主键")]		
		public string ModifiedUserId
		{
			// ModifiedUserId is stored in _modifiedusersid, whose spelling differs from the
			// property, so search for that name when tracing where the value lives.
			set{ _modifiedusersid=value;}
			get{return _modifiedusersid;}
		}
		/// <summary>
		/// 修改用户
		/// </summary>
		[ColumnAttribute("ModifiedBy","修改用户")]		
		public string ModifiedBy
		{
			set{ _modifiedby=value;}
			get{return _modifiedby;}
		}
		/// <summary>
		/// 设备编号
		/// </summary>
		[ColumnAttribute("Terminal","设备编号")]		
		public string Terminal
		{
			set{ _terminal=value;}
			get{return _terminal;}
		}
		#endregion Model

		#region 方法

		/// <summary>
		/// 用datarow给实例赋值
		/// </summary>
		/// <param name="dataRow">与数据表一致的datarow</param>
		public LogHintEntity(DataRow dataRow)
		{
			// Fills every property at once. The row must carry all eighteen columns named by the
			// Field* constants, because the DataRow indexer throws ArgumentException for a column
			// name it does not have.
			GetFrom(dataRow);
		}
		/// <summary>
		/// 用datareader给实例赋值
		/// </summary>
		/// <param name="dataReader">一行的datareader</param>
		public LogHintEntity(IDataReader dataReader)
		{
			// Reads the reader's current record without advancing it, so the caller must already
			// have called Read and got true. Opening, advancing and closing the reader stay the
			// caller's job.
			GetFrom(dataReader);
		}
		/// <summary>
		/// 从表中获取实例
		/// </summary>
		/// <param name="dataTable"></param>
		public LogHintEntity(DataTable dataTable)
		{
			// The value GetSingle returns is dropped, because a constructor cannot return null.
			// For a null or empty table the new object keeps every property null, so callers must
			// test a property such as Id rather than the reference.
			GetSingle(dataTable);
		}
		/// <summary>
		/// 从一行记录中获取该实体实例
		/// </summary>
		/// <param name="dataTable">表</param>
		/// <returns></returns>
		public  LogHintEntity GetSingle(DataTable dataTable)
		{
			// A null table or one with zero rows is the only case that returns null, and the
			// current instance is then left untouched.
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return null;
			}
			// The loop breaks after its first pass, so only the first row is read: for a table of
			// 3 rows, row 0 is loaded and rows 1 and 2 are ignored.
			foreach (DataRow row in dataTable.Rows) 
			{
				GetFrom(row);
				break;
			}
			// Returns this same filled instance, not a new one.
			return this;
		}
		/// <summary>
		/// 从表中获取该对象集合
		/// </summary>
		/// <param name="dataTable"></param>
		/// <returns></returns>
		public List<LogHintEntity> GetList(DataTable dataTable)
		{
			// The current instance's own values play no part here. Each row becomes a new
			// LogHintEntity through the DataRow constructor, in table order, and an empty table
			// gives an empty list. There is no null check, so a null table throws
			// NullReferenceException at dataTable.Rows.
			List<LogHintEntity> tList = new List<LogHintEntity>();
			foreach(DataRow row in dataTable.Rows) 
			{
				tList.Add(new LogHintEntity(row));
			}
			return tList;
		}
		#region 列名常量

		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldId="Id";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldName="Name";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldCode="Code";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldType="Type";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
        public static string FieldTabCode = "TabCode";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
        public static string FieldTabNM = "TabNM";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldLogText="LogText";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled="Enabled";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode="DeletionStateCode";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode="SortCode";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldDescription="Description";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn="CreateOn";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId="CreateUserId";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy="CreateBy";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn="ModifiedOn";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId="ModifiedUserId";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy="ModifiedBy";
		/// <summary>
		/// 列名常量
		/// </summary>
		[NonSerialized]
		public static string FieldTerminal="Terminal";

		/// <summary>
		/// 从一行记录中获取该实体实例
		/// </summary>
		/// <param name="dataRow">记录集</param>
		/// <returns></returns>
		public  LogHintEntity GetFrom(DataRow dataRow)
		{
			// Every property is overwritten in this fixed order, including values set earlier.
			// Integer columns go through ConvertToInt, the two date columns through
			// ConvertToDateTime and the rest through ConvertToString. If a column is missing, the
			// indexer throws partway through, and properties assigned before that point keep their
			// new values.
			Id= BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Name= BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Code= BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Type= BaseBusinessLogic.ConvertToInt(dataRow[FieldType]);
            TabCode = BaseBusinessLogic.ConvertToString(dataRow[FieldTabCode]);
            TabNM = BaseBusinessLogic.ConvertToString(dataRow[FieldTabNM]);
			LogText= BaseBusinessLogic.ConvertToString(dataRow[FieldLogText]);
			Enabled= BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode= BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode= BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description= BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateOn= BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId= BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy= BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn= BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId= BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy= BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			Terminal= BaseBusinessLogic.ConvertToString(dataRow[FieldTerminal]);
			// Returning this lets callers chain or assign the call; the constructors ignore the
			// result.
			return this;
		}
		/// <summary>
		/// 从一行记录中获取该实体实例
		/// </summary>
		/// <param name="dataReader">记录集</param>
		/// <returns></returns>
		public  LogHintEntity GetFrom(IDataReader dataReader)
		{
			// This is the same column mapping as the DataRow overload, taken from the reader's
			// current record. The query result must include all eighteen column names, or the
			// reader's indexer fails at the first missing one.
			Id= BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Name= BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			Code= BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Type= BaseBusinessLogic.ConvertToInt(dataReader[FieldType]);
            TabCode = BaseBusinessLogic.ConvertToString(dataReader[FieldTabCode]);
            TabNM = BaseBusinessLogic.ConvertToString(dataReader[FieldTabNM]);
			LogText= BaseBusinessLogic.ConvertToString(dataReader[FieldLogText]);
			Enabled= BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			DeletionStateCode= BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			SortCode= BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			Description= BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			CreateOn= BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId= BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			CreateBy= BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			ModifiedOn= BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId= BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy= BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			Terminal= BaseBusinessLogic.ConvertToString(dataReader[FieldTerminal]);
			// The reader's position is not changed here, so calling this twice in a row reloads
			// the same record.
			return this;
		}
		#endregion 列名常量
		#endregion 方法

	}
}
