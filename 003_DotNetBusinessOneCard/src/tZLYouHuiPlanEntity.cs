/*
 * Maps one record of the t_ZLYouHuiPlan table to an object, filled from ADO.NET sources. Every
 * entry point (the DataRow, IDataReader and DataTable constructors, GetSingle and GetList) ends in
 * one of two GetFrom overloads. These read fourteen columns by the names held in the static Field
 * fields and convert each one through BaseBusinessLogic into a nullable property. The properties
 * are plain get/set wrappers over private fields that start as null, so a property stays null
 * until GetFrom runs or a caller assigns it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tZLYouHuiPlan
	/// </summary>
	[Serializable]
	public class tZLYouHuiPlanEntity : BaseEntity
	{
        /// <summary>
        /// Backing fields for the properties below. They all start as null, so an entity built by
        /// the parameterless constructor has no values until they are assigned. The nullable types
        /// let a property hold "no value" apart from 0 or an empty string.
        /// </summary>
        private int? _Id = null;
        private string _Code = null;
        private string _Name = null;
        private int? _Type = null;
        private int? _Enabled = null;
        private int? _DeletionStateCode = null;
        private int? _SortCode = null;
        private string _Description = null;
        private DateTime? _CreateOn = null;
        private string _CreateUserId = null;
        private string _CreateBy = null;
        private DateTime? _ModifiedOn = null;
        private string _ModifiedUserId = null;
        private string _ModifiedBy = null;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public tZLYouHuiPlanEntity()
		{
		}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">DataRow数据行</param>
        public tZLYouHuiPlanEntity(DataRow dataRow)
        {
            // Fills every column-backed property at once. The row must contain all fourteen column
            // names, or the DataRow indexer throws ArgumentException.
            this.GetFrom(dataRow);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">DataReader数据行</param>
        public tZLYouHuiPlanEntity(IDataReader dataReader)
        {
            // Reads from whatever row the reader is currently on, so the caller must already have
            // called Read and got true. This constructor never advances the reader.
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">datatable数据行</param>
        public tZLYouHuiPlanEntity(DataTable dataTable)
        {
            // The return value of GetSingle is dropped here. For a null or empty table, GetSingle
            // returns null before touching any field, so the new entity is still created but every
            // property is left null.
            this.GetSingle(dataTable);
        }
        /// <summary>
        /// 从数据表的第一行读取
        /// </summary>
        /// <param name="dataTable">datatable数据行</param>
        public tZLYouHuiPlanEntity GetSingle(DataTable dataTable)
        {
              // A null or empty table gives null rather than an exception. Unlike the DataTable
              // constructor, a direct caller of this method can test the result to learn whether a
              // row was found.
              if (dataTable == null || dataTable.Rows.Count == 0)
              {
                    return null;
              }
              // Only the first row is used. For a table of three rows, the loop copies row 0 into
              // this instance and the break skips rows 1 and 2. Rows.Count was already checked, so
              // the body always runs exactly once.
              foreach (DataRow dataRow in dataTable.Rows)
              { 
                    this.GetFrom(dataRow);
                    break;
              }
            // Returns the same instance, now filled, which allows chaining such as new
            // tZLYouHuiPlanEntity().GetSingle(table).
            return this;
        }

        /// <summary>
        /// 获取实体列表
        /// </summary>
        /// <param name="dataTable">datatable数据行</param>
        public List<tZLYouHuiPlanEntity> GetList(DataTable dataTable)
        {
            // Builds a separate entity per row, so a three-row table gives a list of three new
            // objects, and the instance this is called on is left unchanged. An empty table gives
            // an empty list. The table must not be null, because Rows is read without a check.
            List<tZLYouHuiPlanEntity> targetList = new List<tZLYouHuiPlanEntity>();
            foreach (DataRow dataRow in dataTable.Rows) {
                targetList.Add(new tZLYouHuiPlanEntity(dataRow));
            }
            return targetList;
        }
        #endregion

		#region 公共属性

        /// <summary>
        /// GetFrom
        /// </summary>         
        /// <param name="dataRow">dataRow</param>
        public tZLYouHuiPlanEntity GetFrom(DataRow dataRow)
        {
            // Overwrites all fourteen properties from the row, converting each with the
            // BaseBusinessLogic helper that matches its type. Column names come from the static
            // Field fields, so a renamed column needs only that field changed. Whatever the helper
            // returns for a DBNull cell is what the property receives.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[tZLYouHuiPlanEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[tZLYouHuiPlanEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[tZLYouHuiPlanEntity.FieldName]);
            this.Type = BaseBusinessLogic.ConvertToInt(dataRow[tZLYouHuiPlanEntity.FieldType]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tZLYouHuiPlanEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tZLYouHuiPlanEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tZLYouHuiPlanEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[tZLYouHuiPlanEntity.FieldDescription]);
            // CreateOn and ModifiedOn are the only columns converted to DateTime. Id, Type,
            // Enabled, DeletionStateCode and SortCode go through ConvertToInt, and the rest go
            // through ConvertToString.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tZLYouHuiPlanEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tZLYouHuiPlanEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tZLYouHuiPlanEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tZLYouHuiPlanEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tZLYouHuiPlanEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tZLYouHuiPlanEntity.FieldModifiedBy]);
            // Returns this so a caller can fill and use the entity in one expression.
            return this;
        }   
        /// <summary>
        /// GetFrom
        /// </summary>   
        /// <param name="dataReader">dataReader</param>
        public tZLYouHuiPlanEntity GetFrom(IDataReader dataReader)
        {
            // Same mapping as the DataRow overload, but read from the reader's current row. The
            // two overloads must be kept in step whenever a column is added or removed.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[tZLYouHuiPlanEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[tZLYouHuiPlanEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[tZLYouHuiPlanEntity.FieldName]);
            this.Type = BaseBusinessLogic.ConvertToInt(dataReader[tZLYouHuiPlanEntity.FieldType]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tZLYouHuiPlanEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tZLYouHuiPlanEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tZLYouHuiPlanEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[tZLYouHuiPlanEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tZLYouHuiPlanEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tZLYouHuiPlanEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tZLYouHuiPlanEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tZLYouHuiPlanEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tZLYouHuiPlanEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tZLYouHuiPlanEntity.FieldModifiedBy]);
            return this;
        }   
        /// <summary>
        ///  主键
        /// </summary>		
        [ColumnAttribute("Id","主键")]
        public int? Id
        {
            // Accessors do no validation or conversion; a value set here is stored as given,
            // including null.
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }
        /// <summary>
        ///  编号
        /// </summary>		
        [ColumnAttribute("Code","编号")]
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }
        /// <summary>
        ///  方案名称
        /// </summary>		
        [ColumnAttribute("Name","方案名称")]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        /// <summary>
        ///  方案类型
        /// </summary>		
        [ColumnAttribute("Type","方案类型")]
        public int? Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
        /// <summary>
        ///  有效
        /// </summary>		
        [ColumnAttribute("Enabled","有效")]
        public int? Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                _Enabled = value;
            }
        }
        /// <summary>
        ///  删除标记
        /// </summary>		
        [ColumnAttribute("DeletionStateCode","删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return _DeletionStateCode;
            }
            set
            {
                _DeletionStateCode = value;
            }
        }
        /// <summary>
        ///  排序码
        /// </summary>		
        [ColumnAttribute("SortCode","排序码")]
        public int? SortCode
        {
            get
            {
                return _SortCode;
            }
            set
            {
                _SortCode = value;
            }
        }
        /// <summary>
        ///  备注
        /// </summary>		
        [ColumnAttribute("Description","备注")]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }
        /// <summary>
        ///  创建日期
        /// </summary>		
        [ColumnAttribute("CreateOn","创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return _CreateOn;
            }
            set
            {
                _CreateOn = value;
            }
        }
        /// <summary>
        ///  创建用户主键
        /// </summary>		
        [ColumnAttribute("CreateUserId","创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return _CreateUserId;
            }
            set
            {
                _CreateUserId = value;
            }
        }
        /// <summary>
        ///  创建用户
        /// </summary>		
        [ColumnAttribute("CreateBy","创建用户")]
        public string CreateBy
        {
            get
            {
                return _CreateBy;
            }
            set
            {
                _CreateBy = value;
            }
        }
        /// <summary>
        ///  修改日期
        /// </summary>		
        [ColumnAttribute("ModifiedOn","修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return _ModifiedOn;
            }
            set
            {
                _ModifiedOn = value;
            }
        }
        /// <summary>
        ///  修改用户主键
        /// </summary>		
        [ColumnAttribute("ModifiedUserId","修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return _ModifiedUserId;
            }
            set
            {
                _ModifiedUserId = value;
            }
        }
        /// <summary>
        ///  修改用户
        /// </summary>		
        [ColumnAttribute("ModifiedBy","修改用户")]
        public string ModifiedBy
        {
            get
            {
                return _ModifiedBy;
            }
            set
            {
                _ModifiedBy = value;
            }
        }
		/// <summary>
		/// Table and column names used as lookup keys by both GetFrom overloads. They are static
		/// and not readonly, so assigning a new value changes the name used by every instance from
		/// then on.
		/// </summary>
		[NonSerialized]
		public static string TableName = "t_ZLYouHuiPlan";
		[NonSerialized]
		public static string FieldId = "Id";
		[NonSerialized]
		public static string FieldCode = "Code";
		[NonSerialized]
		public static string FieldName = "Name";
		[NonSerialized]
		public static string FieldType = "Type";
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
		#endregion        
	}
}
