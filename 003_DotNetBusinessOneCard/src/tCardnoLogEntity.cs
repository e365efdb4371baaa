/*
 * Maps one row of the t_Cardno_Log table onto a serializable object with nullable properties for
 * an id, name, code, card number, log text, flags, sort order and create/modify audit data. Data
 * comes in through GetFrom, which has one overload for a DataRow and one for the current record of
 * an IDataReader. Each overload reads every column by the name held in a static Field* string,
 * converts it through a BaseBusinessLogic helper, and returns the same instance. The DataRow,
 * IDataReader and DataTable constructors hand their argument to GetFrom or GetSingle. GetSingle
 * fills the entity from the first row of a table, while GetList builds a separate entity for each
 * row. Every read depends on the Field* strings matching the column names returned by the query.
 */
using System;
using System.Data;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tCardnoLog
	/// </summary>
	[Serializable]
	public class tCardnoLogEntity : BaseEntity
	{
		/// <summary>
		/// The parameterless constructor leaves every property null, because all backing fields are
		/// strings or nullable value types. Code that fills the entity by hand, or calls GetFrom
		/// later, starts from here.
		/// </summary>
		public tCardnoLogEntity()
		{}
		#region Model
		/// <summary>
		/// Backing fields for the Model properties. Each property is a plain get/set with no
		/// checks, so any value, including null, is stored as given and is not compared with the
		/// column's type or length.
		/// </summary>
		private int? _id;
		private string _name;
		private string _code;
		private string _cardno;
		private string _log;
		private int? _enabled;
		private int? _deletionstatecode;
		private int? _sortcode;
		private string _description;
		private DateTime? _createon;
		private string _createuserid;
		private string _createby;
		private DateTime? _modifiedon;
		private string _modifieduserid;
		private string _modifiedby;
		/// <summary>
		/// 主键
		/// </summary>
		[Column("Id", "主键")]
		public int? Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// Name
		/// </summary>
		[Column("Name", "Name")]
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 编号
		/// </summary>
		[Column("Code", "编号")]
		public string Code
		{
			set{ _code=value;}
			get{return _code;}
		}
		/// <summary>
		/// 票号
		/// </summary>
		[Column("CardNO", "票号")]
		public string CardNO
		{
			set{ _cardno=value;}
			get{return _cardno;}
		}
		/// <summary>
		/// 日志
		/// </summary>
		[Column("Log", "日志")]
		public string Log
		{
			set{ _log=value;}
			get{return _log;}
		}
		/// <summary>
		/// 有效
		/// </summary>
		[Column("Enabled", "有效")]
		public int? Enabled
		{
			set{ _enabled=value;}
			get{return _enabled;}
		}
		/// <summary>
		/// 删除标记
		/// </summary>
		[Column("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
		{
			set{ _deletionstatecode=value;}
			get{return _deletionstatecode;}
		}
		/// <summary>
		/// 排序码
		/// </summary>
		[Column("SortCode", "排序码")]
		public int? SortCode
		{
			set{ _sortcode=value;}
			get{return _sortcode;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		[Column("Description", "备注")]
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		/// <summary>
		/// 创建日期
		/// </summary>
		[Column("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			set{ _createon=value;}
			get{return _createon;}
		}
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[Column("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			set{ _createuserid=value;}
			get{return _createuserid;}
		}
		/// <summary>
		/// 创建用户
		/// </summary>
		[Column("CreateBy", "创建用户")]
		public string CreateBy
		{
			set{ _createby=value;}
			get{return _createby;}
		}
		/// <summary>
		/// 修改日期
		/// </summary>
		[Column("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			set{ _modifiedon=value;}
			get{return _modifiedon;}
		}
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[Column("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			set{ _modifieduserid=value;}
			get{return _modifieduserid;}
		}
		/// <summary>
		/// 修改用户
		/// </summary>
		[Column("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			set{ _modifiedby=value;}
			get{return _modifiedby;}
		}
		#endregion Model
		#region 扩展方法
        /// <summary>
        /// 构造器，根据传入的DataRow类型参数赋值
        /// </summary>
        /// <param name="dataRow">DataRow类型参数</param>
        public tCardnoLogEntity(System.Data.DataRow dataRow)
        {
            // Fills the entity from the row's columns by name through GetFrom. The row must hold
            // every Field* column, or the DataRow indexer throws while the object is being built.
            GetFrom(dataRow); //赋值
        }
        /// <summary>
        /// IDataRecord赋值
        /// </summary>
        /// <param name="dataReader">IDataRecord类型参数</param>
        public tCardnoLogEntity(System.Data.IDataReader dataReader)
        {
            // Reads the reader's current record, so the caller must already have called Read() and
            // got true. The reader is neither advanced nor closed here, which lets a caller build
            // one entity per Read() in its own loop.
            GetFrom(dataReader); //赋值
        }
        /// <summary>
        /// 构造器，根据传入的DataTable类型参数赋值
        /// </summary>
        /// <param name="dataTable">DataTable类型参数</param>
        public tCardnoLogEntity(System.Data.DataTable dataTable)
        {
            // The value GetSingle returns is discarded. For a null or empty table the new object
            // therefore still exists, with all properties left null, rather than the constructor
            // producing nothing.
            GetSingle(dataTable); //赋值
        }
        /// <summary>
        /// DataTable得到一个实体
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>实例</returns>
        public tCardnoLogEntity GetSingle(System.Data.DataTable dataTable)
        {
            // A null table gives null and leaves this instance untouched.
            if (dataTable == null)
            {
                return null;
            }
            // An empty table is treated the same as a null one, and no property is changed.
            if (dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop is only a way to reach the first row. GetFrom fills this instance from that
            // row, and break stops at once, so a 3-row table is read from row 0 only and rows 1
            // and 2 are ignored.
            foreach (System.Data.DataRow row in dataTable.Rows)
            {
                GetFrom(row);
                break;
            }
            // Returns the instance that was just filled, not a new object, so the caller and this
            // entity refer to the same data.
            return this; //返回实体
        }
        /// <summary>
        /// 得到一个对象实体列表
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>对象实体列表</returns>
        public System.Collections.Generic.List<tCardnoLogEntity> GetList(System.Data.DataTable dataTable)
        {
            //定义集合
            System.Collections.Generic.List<tCardnoLogEntity> ts = new System.Collections.Generic.List<tCardnoLogEntity>();
            //遍历DataTable中所有的数据行
            foreach (System.Data.DataRow dr in dataTable.Rows)
            {
                //定义对象实体
                tCardnoLogEntity entity = new tCardnoLogEntity(dr);
                //给对象实体的有关属性赋值
                ts.Add(entity);//对象实体添加到对象实体集合
            }
            // An empty table gives an empty list, never null. The table itself must not be null,
            // because its Rows is read with no check. Each item is a new entity built through the
            // DataRow constructor, so this instance is neither read nor changed, and a 3-row table
            // yields 3 separate objects.
            return ts;
        }
        /// <summary>
        /// DataRow赋值
        /// </summary>
        /// <param name="dataRow">DataRow类型参数</param>
        public tCardnoLogEntity GetFrom(System.Data.DataRow dataRow)
        {
            // Each property is set from the column named by its Field* string, through the helper
            // for its type: ConvertToInt, ConvertToString or ConvertToDateTime. A new property
            // needs a Field* name and a matching line both here and in the IDataReader overload,
            // and the two lists must stay in step.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[tCardnoLogEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[tCardnoLogEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[tCardnoLogEntity.FieldCode]);
            this.CardNO = BaseBusinessLogic.ConvertToString(dataRow[tCardnoLogEntity.FieldCardNO]);
            this.Log = BaseBusinessLogic.ConvertToString(dataRow[tCardnoLogEntity.FieldLog]);
            // Enabled, DeletionStateCode and SortCode are int? values copied as read. This class
            // attaches no meaning to particular numbers and does not filter out rows by them.
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tCardnoLogEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tCardnoLogEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tCardnoLogEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[tCardnoLogEntity.FieldDescription]);
            // The audit columns are only copied from the row. This class does not stamp them with
            // the current time or user.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tCardnoLogEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tCardnoLogEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tCardnoLogEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tCardnoLogEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tCardnoLogEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tCardnoLogEntity.FieldModifiedBy]);
            // Returning this allows chaining, as in new tCardnoLogEntity().GetFrom(row).
            return this; //返回实体
        }
        /// <summary>
        /// IDataRecord赋值
        /// </summary>
        /// <param name="dataReader">IDataRecord类型参数</param>
        public tCardnoLogEntity GetFrom(System.Data.IDataReader dataReader)
        {
            // Same mapping as the DataRow overload, applied to the reader's current record. A
            // column missing from the result set makes the name lookup throw part-way through,
            // leaving the properties already set in place.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[tCardnoLogEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[tCardnoLogEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[tCardnoLogEntity.FieldCode]);
            this.CardNO = BaseBusinessLogic.ConvertToString(dataReader[tCardnoLogEntity.FieldCardNO]);
            this.Log = BaseBusinessLogic.ConvertToString(dataReader[tCardnoLogEntity.FieldLog]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tCardnoLogEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tCardnoLogEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tCardnoLogEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[tCardnoLogEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tCardnoLogEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tCardnoLogEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tCardnoLogEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tCardnoLogEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tCardnoLogEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tCardnoLogEntity.FieldModifiedBy]);
            // Returned for chaining, like the DataRow overload.
            return this; //返回实体
        }
        #endregion 扩展方法
        #region 表名及字段名称
        /// <summary>
		/// Name:t_Cardno_Log
		/// </summary>
		[NonSerialized] public static string TableName = "t_Cardno_Log";
		/// <summary>
		/// Name:Id
		/// </summary>
		[NonSerialized] public static string FieldId = "Id";
		/// <summary>
		/// Name:Name
		/// </summary>
		[NonSerialized] public static string FieldName = "Name";
		/// <summary>
		/// Name:Code
		/// </summary>
		[NonSerialized] public static string FieldCode = "Code";
		/// <summary>
		/// Name:CardNO
		/// </summary>
		[NonSerialized] public static string FieldCardNO = "CardNO";
		/// <summary>
		/// Name:Log
		/// </summary>
		[NonSerialized] public static string FieldLog = "Log";
		/// <summary>
		/// Name:Enabled
		/// </summary>
		[NonSerialized] public static string FieldEnabled = "Enabled";
		/// <summary>
		/// Name:DeletionStateCode
		/// </summary>
		[NonSerialized] public static string FieldDeletionStateCode = "DeletionStateCode";
		/// <summary>
		/// Name:SortCode
		/// </summary>
		[NonSerialized] public static string FieldSortCode = "SortCode";
		/// <summary>
		/// Name:Description
		/// </summary>
		[NonSerialized] public static string FieldDescription = "Description";
		/// <summary>
		/// Name:CreateOn
		/// </summary>
		[NonSerialized] public static string FieldCreateOn = "CreateOn";
		/// <summary>
		/// Name:CreateUserId
		/// </summary>
		[NonSerialized] public static string FieldCreateUserId = "CreateUserId";
		/// <summary>
		/// Name:CreateBy
		/// </summary>
		[NonSerialized] public static string FieldCreateBy = "CreateBy";
		/// <summary>
		/// Name:ModifiedOn
		/// </summary>
		[NonSerialized] public static string FieldModifiedOn = "ModifiedOn";
		/// <summary>
		/// Name:ModifiedUserId
		/// </summary>
		[NonSerialized] public static string FieldModifiedUserId = "ModifiedUserId";
		/// <summary>
		/// Name:ModifiedBy
		/// </summary>
		[NonSerialized] public static string FieldModifiedBy = "ModifiedBy";
		#endregion 表名及字段名称
	}
}
