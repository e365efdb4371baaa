/*
 * Copies one database row of the tFaPiaoStock table into a serializable object with seventeen
 * properties, each an int?, DateTime? or string. Rows come in through the DataRow, IDataReader or
 * DataTable constructors, which hand off to GetFrom or GetSingle, while GetList builds a separate
 * entity for every row of a table. Both GetFrom overloads look up each column by the name held in
 * its public static Field* string and convert the raw value with a BaseBusinessLogic helper before
 * storing it through the matching property setter. The Field* names and TableName are static, so
 * every instance shares them and each load reads their current values: reassigning one changes how
 * all later rows are read.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using DotNet.Utilities;
using DotNet.Business.OneCard;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tFaPiaoStock实体类
	/// </summary>
	[Serializable]
    public class tFaPiaoStockEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// Leaves every backing field null, so each property reads null until it is assigned or
        /// GetFrom runs.
        /// </summary>
        public tFaPiaoStockEntity()
        {
        }
        /// <summary>
        /// Fills all seventeen properties from this row at once. The row must contain every column
        /// named by the Field* strings, because the DataRow string indexer throws ArgumentException
        /// for a missing column.
        /// </summary>
        public tFaPiaoStockEntity( DataRow dataRow)
        {
			GetFrom( dataRow );
		}
        /// <summary>
        /// The reader must already be positioned on a record, with Read having returned true. Only
        /// the current record is copied, and the reader is not advanced.
        /// </summary>
        public tFaPiaoStockEntity(IDataReader dataReader)
        {
			GetFrom( dataReader );
		}
        /// <summary>
        /// Loads only the first row of the table. GetSingle returns null for a null or empty table,
        /// and that return value is ignored here, so in that case the new entity keeps every
        /// property null.
        /// </summary>
        public tFaPiaoStockEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
		}
		#endregion
		
		/// <summary>
		/// Loads the first row into this same instance and returns this. For a null or empty table
		/// it returns null and leaves the existing values untouched. Given a table of three rows,
		/// only Rows[0] is read.
		/// </summary>
		public tFaPiaoStockEntity GetSingle( DataTable dataTable)
		{
			if ( dataTable == null || dataTable.Rows.Count == 0 )
			{
				return null;
			}
			else
			{
				// The loop ends after one pass because of the break, so it reads just the first
				// row. The Count check above guarantees that this row exists.
				foreach ( DataRow dataRow in dataTable.Rows )
				{
					GetFrom(dataRow);
					break;
				}
				return this;
			}
		}

		/// <summary>
		/// Returns one new entity per row, in table order, each built through the DataRow
		/// constructor; the current instance is not changed. There is no null check here, unlike
		/// GetSingle: a null table makes the foreach throw NullReferenceException, while an empty
		/// table gives an empty list.
		/// </summary>
		public List<tFaPiaoStockEntity> GetList( DataTable dataTable)
		{
			List<tFaPiaoStockEntity> list = new List<tFaPiaoStockEntity>();
			foreach ( DataRow dataRow in dataTable.Rows )
			{
				list.Add( new tFaPiaoStockEntity( dataRow ) );
			}
			return list;
		}
		
		/// <summary>
		/// Overwrites every property from the row and returns this, which lets GetSingle and
		/// callers chain the call. The helper used depends on the property type: ConvertToInt for
		/// int?, ConvertToString for string, ConvertToDateTime for DateTime?. If a column lookup
		/// throws, the properties assigned before it keep their new values and the rest keep their
		/// old ones.
		/// </summary>
		public tFaPiaoStockEntity GetFrom( DataRow dataRow )
		{
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Taxcode = BaseBusinessLogic.ConvertToString(dataRow[FieldTaxcode]);
			Status = BaseBusinessLogic.ConvertToInt(dataRow[FieldStatus]);
			ApplyDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldApplyDate]);
			UseDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldUseDate]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			return this;
		}
		
		/// <summary>
		/// Uses the same columns, conversions and order as the DataRow overload, but reads the
		/// reader's current record by column name. When a column is added or renamed, both
		/// overloads and the matching Field* string have to change together.
		/// </summary>
		public tFaPiaoStockEntity GetFrom( IDataReader dataReader )
		{
			Id = BaseBusinessLogic.ConvertToInt( dataReader[FieldId] );
			Name = BaseBusinessLogic.ConvertToString( dataReader[FieldName] );
			Code = BaseBusinessLogic.ConvertToString( dataReader[FieldCode] );
			Taxcode = BaseBusinessLogic.ConvertToString( dataReader[FieldTaxcode] );
			Status = BaseBusinessLogic.ConvertToInt( dataReader[FieldStatus] );
			ApplyDate = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldApplyDate] );
			UseDate = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldUseDate] );
			Enabled = BaseBusinessLogic.ConvertToInt( dataReader[FieldEnabled] );
			DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldDeletionStateCode] );
			SortCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldSortCode] );
			Description = BaseBusinessLogic.ConvertToString( dataReader[FieldDescription] );
			CreateOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldCreateOn] );
			CreateUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateUserId] );
			CreateBy = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateBy] );
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldModifiedOn] );
			ModifiedUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedUserId] );
			ModifiedBy = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedBy] );
			return this;
		}
		
		#region 属性		
		/// <summary>
		/// 表名
		/// </summary>
		[NonSerialized]
		public static String TableName = "tFaPiaoStock";
		/// <summary>
		/// 主键是否自动增长
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity=true;
		/// <summary>
		/// 主键
		/// </summary>
		[NonSerialized]
        public static String FieldId="Id";
		/// <summary>
		/// 名称
		/// </summary>
		[NonSerialized]
        public static String FieldName="Name";
		/// <summary>
		/// 编号
		/// </summary>
		[NonSerialized]
        public static String FieldCode="Code";
		/// <summary>
		/// 发票二维码
		/// </summary>
		[NonSerialized]
        public static String FieldTaxcode="Taxcode";
		/// <summary>
		/// 使用状态
		/// </summary>
		[NonSerialized]
        public static String FieldStatus="Status";
		/// <summary>
		/// 申请时间
		/// </summary>
		[NonSerialized]
        public static String FieldApplyDate="ApplyDate";
		/// <summary>
		/// 使用时间
		/// </summary>
		[NonSerialized]
        public static String FieldUseDate="UseDate";
		/// <summary>
		/// 有效
		/// </summary>
		[NonSerialized]
        public static String FieldEnabled="Enabled";
		/// <summary>
		/// 删除
		/// </summary>
		[NonSerialized]
        public static String FieldDeletionStateCode="DeletionStateCode";
		/// <summary>
		/// 排序码
		/// </summary>
		[NonSerialized]
        public static String FieldSortCode="SortCode";
		/// <summary>
		/// 备注
		/// </summary>
		[NonSerialized]
        public static String FieldDescription="Description";
		/// <summary>
		/// 创建日期
		/// </summary>
		[NonSerialized]
        public static String FieldCreateOn="CreateOn";
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[NonSerialized]
        public static String FieldCreateUserId="CreateUserId";
		/// <summary>
		/// 创建用户
		/// </summary>
		[NonSerialized]
        public static String FieldCreateBy="CreateBy";
		/// <summary>
		/// 修改日期
		/// </summary>
		[NonSerialized]
        public static String FieldModifiedOn="ModifiedOn";
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[NonSerialized]
        public static String FieldModifiedUserId="ModifiedUserId";
		/// <summary>
		/// 修改用户
		/// </summary>
		[NonSerialized]
        public static String FieldModifiedBy="ModifiedBy";


		 /// <summary>
        /// 主键
		/// 主键
        /// </summary>
		[ColumnAttribute("Id","主键")]
        public int? Id
        {
            // The accessors store and return the backing field unchanged. GetFrom writes through
            // these setters, so any check added to a setter also runs for every row loaded from
            // the database.
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
 
		/// <summary>
        /// 名称
		/// 名称
        /// </summary>
		[ColumnAttribute("Name","名称")]
        public string Name
        {
            // Name is stored as given; an empty string and null stay distinct.
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
 
		/// <summary>
        /// 编号
		/// 编号
        /// </summary>
		[ColumnAttribute("Code","编号")]
        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }
 
		/// <summary>
        /// 发票二维码
		/// 发票二维码
        /// </summary>
		[ColumnAttribute("Taxcode","发票二维码")]
        public string Taxcode
        {
            get
            {
                return this.taxcode;
            }
            set
            {
                this.taxcode = value;
            }
        }
 
		/// <summary>
        /// 使用状态
		/// 使用状态
        /// </summary>
		[ColumnAttribute("Status","使用状态")]
        public int? Status
        {
            // Status is int?, so a null status stays distinct from 0 for any code that tests it.
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
 
		/// <summary>
        /// 申请时间
		/// 申请时间
        /// </summary>
		[ColumnAttribute("ApplyDate","申请时间")]
        public DateTime? ApplyDate
        {
            // ApplyDate and UseDate are separate nullable dates, so either one can be null while
            // the other holds a value.
            get
            {
                return this.applyDate;
            }
            set
            {
                this.applyDate = value;
            }
        }
 
		/// <summary>
        /// 使用时间
		/// 使用时间
        /// </summary>
		[ColumnAttribute("UseDate","使用时间")]
        public DateTime? UseDate
        {
            get
            {
                return this.useDate;
            }
            set
            {
                this.useDate = value;
            }
        }
 
		/// <summary>
        /// 有效
		/// 有效
        /// </summary>
		[ColumnAttribute("Enabled","有效")]
        public int? Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
 
		/// <summary>
        /// 删除
		/// 删除
        /// </summary>
		[ColumnAttribute("DeletionStateCode","删除")]
        public int? DeletionStateCode
        {
            // DeletionStateCode is read and written here like any other column; this class does
            // not filter rows on it.
            get
            {
                return this.deletionStateCode;
            }
            set
            {
                this.deletionStateCode = value;
            }
        }
 
		/// <summary>
        /// 排序码
		/// 排序码
        /// </summary>
		[ColumnAttribute("SortCode","排序码")]
        public int? SortCode
        {
            get
            {
                return this.sortCode;
            }
            set
            {
                this.sortCode = value;
            }
        }
 
		/// <summary>
        /// 备注
		/// 备注
        /// </summary>
		[ColumnAttribute("Description","备注")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
 
		/// <summary>
        /// 创建日期
		/// 创建日期
        /// </summary>
		[ColumnAttribute("CreateOn","创建日期")]
        public DateTime? CreateOn
        {
            // The six audit properties from CreateOn to ModifiedBy are loaded by GetFrom in the
            // same way as the business columns, and this class never sets them itself.
            get
            {
                return this.createOn;
            }
            set
            {
                this.createOn = value;
            }
        }
 
		/// <summary>
        /// 创建用户主键
		/// 创建用户主键
        /// </summary>
		[ColumnAttribute("CreateUserId","创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return this.createUserId;
            }
            set
            {
                this.createUserId = value;
            }
        }
 
		/// <summary>
        /// 创建用户
		/// 创建用户
        /// </summary>
		[ColumnAttribute("CreateBy","创建用户")]
        public string CreateBy
        {
            get
            {
                return this.createBy;
            }
            set
            {
                this.createBy = value;
            }
        }
 
		/// <summary>
        /// 修改日期
		/// 修改日期
        /// </summary>
		[ColumnAttribute("ModifiedOn","修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return this.modifiedOn;
            }
            set
            {
                this.modifiedOn = value;
            }
        }
 
		/// <summary>
        /// 修改用户主键
		/// 修改用户主键
        /// </summary>
		[ColumnAttribute("ModifiedUserId","修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return this.modifiedUserId;
            }
            set
            {
                this.modifiedUserId = value;
            }
        }
 
		/// <summary>
        /// 修改用户
		/// 修改用户
        /// </summary>
		[ColumnAttribute("ModifiedBy","修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this.modifiedBy;
            }
            set
            {
                this.modifiedBy = value;
            }
        }   

		 #endregion
		/// <summary>
		/// These backing fields hold all of an instance's own state. Everything else the class
		/// uses, including the column names, is static and shared.
		/// </summary>
		private int? id;
		private string name;
		private string code;
		private string taxcode;
		private int? status;
		private DateTime? applyDate;
		private DateTime? useDate;
		private int? enabled;
		private int? deletionStateCode;
		private int? sortCode;
		private string description;
		private DateTime? createOn;
		private string createUserId;
		private string createBy;
		private DateTime? modifiedOn;
		private string modifiedUserId;
		private string modifiedBy;

    }
}
