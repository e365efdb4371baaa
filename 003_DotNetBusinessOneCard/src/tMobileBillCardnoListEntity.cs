/*
 * Holds one row of the tMobileBillCardnoList table as nullable properties and fills them from
 * ADO.NET data. The constructor you call decides the source. A DataRow or an IDataReader goes
 * straight to the matching GetFrom overload. A DataTable goes through GetSingle, which reads only
 * its first row. GetList builds one new entity per row by way of the DataRow constructor. Both
 * GetFrom overloads look up each column by the static Field* name strings, so those strings must
 * match the column names the query returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 实体类tMobileBillCardnoListEntity。
    /// </summary>
	[Serializable]
    public class tMobileBillCardnoListEntity : BaseEntity
    {
        #region PublicProperty

		/// <summary>
		/// Backing field for the Id primary key. It is nullable, so an entity made by the
		/// parameterless constructor, or from an empty DataTable, has no key until one is assigned.
		/// </summary>
		private int? id;
		/// <summary>
		///Id(主键)
		/// </summary>
		[ColumnAttribute("Id", "主键")]
		public int? Id
		{
			get{ return this.id; }
			set{ id = value;  }
		}

		private string name;
		/// <summary>
		///Name(名称)
		/// </summary>
		[ColumnAttribute("Name", "名称")]
		public string Name
		{
			get{ return this.name; }
			set{ name = value;  }
		}

		private string code;
		/// <summary>
		///Code(编号)
		/// </summary>
		[ColumnAttribute("Code", "编号")]
		public string Code
		{
			get{ return this.code; }
			set{ code = value;  }
		}

		/// <summary>
		/// Holds the MainID column, which its column description calls the main-table ID. It is
		/// filled by ConvertToInt in both GetFrom overloads.
		/// </summary>
		private int? mainId;
		/// <summary>
		///MainID(主表ID)
		/// </summary>
		[ColumnAttribute("MainID", "主表ID")]
		public int? MainID
		{
			get{ return this.mainId; }
			set{ mainId = value;  }
		}

		/// <summary>
		/// Holds the Kind_no column, filled by ConvertToInt. Note that the field name differs from
		/// the property and column name.
		/// </summary>
		private int? kindNo;
		/// <summary>
		///Kind_no(票类ID)
		/// </summary>
		[ColumnAttribute("Kind_no", "票类ID")]
		public int? Kind_no
		{
			get{ return this.kindNo; }
			set{ kindNo = value;  }
		}

		private string cardno;
		/// <summary>
		///Cardno(票号)
		/// </summary>
		[ColumnAttribute("Cardno", "票号")]
		public string Cardno
		{
			get{ return this.cardno; }
			set{ cardno = value;  }
		}

		/// <summary>
		/// Price and Jsprice are both decimal? and are filled by ConvertToDecimal. The entity
		/// stores whatever values are read and does not relate the two.
		/// </summary>
		private decimal? price;
		/// <summary>
		///Price(售价)
		/// </summary>
		[ColumnAttribute("Price", "售价")]
		public decimal? Price
		{
			get{ return this.price; }
			set{ price = value;  }
		}

		private decimal? jsprice;
		/// <summary>
		///Jsprice(结算价)
		/// </summary>
		[ColumnAttribute("Jsprice", "结算价")]
		public decimal? Jsprice
		{
			get{ return this.jsprice; }
			set{ jsprice = value;  }
		}

		/// <summary>
		/// Bdate and Edate hold the validity start and end as read by ConvertToDateTime. No
		/// ordering between the two is checked anywhere in this class.
		/// </summary>
		private DateTime? bdate;
		/// <summary>
		///Bdate(有效期始)
		/// </summary>
		[ColumnAttribute("Bdate", "有效期始")]
		public DateTime? Bdate
		{
			get{ return this.bdate; }
			set{ bdate = value;  }
		}

		private DateTime? edate;
		/// <summary>
		///Edate(有效期止)
		/// </summary>
		[ColumnAttribute("Edate", "有效期止")]
		public DateTime? Edate
		{
			get{ return this.edate; }
			set{ edate = value;  }
		}

		/// <summary>
		/// Enabled and DeletionStateCode are kept as int? rather than bool. Callers compare the
		/// numeric values exactly as ConvertToInt produced them.
		/// </summary>
		private int? enabled;
		/// <summary>
		///Enabled(有效)
		/// </summary>
		[ColumnAttribute("Enabled", "有效")]
		public int? Enabled
		{
			get{ return this.enabled; }
			set{ enabled = value;  }
		}

		private int? deletionStateCode;
		/// <summary>
		///DeletionStateCode(删除)
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除")]
		public int? DeletionStateCode
		{
			get{ return this.deletionStateCode; }
			set{ deletionStateCode = value;  }
		}

		private int? sortCode;
		/// <summary>
		///SortCode(排序码)
		/// </summary>
		[ColumnAttribute("SortCode", "排序码")]
		public int? SortCode
		{
			get{ return this.sortCode; }
			set{ sortCode = value;  }
		}

		private string description;
		/// <summary>
		///Description(备注)
		/// </summary>
		[ColumnAttribute("Description", "备注")]
		public string Description
		{
			get{ return this.description; }
			set{ description = value;  }
		}

		private DateTime? createOn;
		/// <summary>
		///CreateOn(创建日期)
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			get{ return this.createOn; }
			set{ createOn = value;  }
		}

		private string createUserId;
		/// <summary>
		///CreateUserId(创建用户主键)
		/// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			get{ return this.createUserId; }
			set{ createUserId = value;  }
		}

		private string createBy;
		/// <summary>
		///CreateBy(创建用户)
		/// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
		public string CreateBy
		{
			get{ return this.createBy; }
			set{ createBy = value;  }
		}

		private DateTime? modifiedOn;
		/// <summary>
		///ModifiedOn(修改日期)
		/// </summary>
		[ColumnAttribute("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			get{ return this.modifiedOn; }
			set{ modifiedOn = value;  }
		}

		private string modifiedUserId;
		/// <summary>
		///ModifiedUserId(修改用户主键)
		/// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			get{ return this.modifiedUserId; }
			set{ modifiedUserId = value;  }
		}

		private string modifiedBy;
		/// <summary>
		///ModifiedBy(修改用户)
		/// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			get{ return this.modifiedBy; }
			set{ modifiedBy = value;  }
		}

        #endregion PublicProperty
        
        #region ConstructionFunction
        /// <summary>
        /// 构造函数
        /// </summary>
        public tMobileBillCardnoListEntity()
		{}
		
	    /// <summary>
        /// 构造函数
        /// </summary>
        public tMobileBillCardnoListEntity(DataRow dataRow)
        {
            // Delegates to GetFrom(DataRow) and ignores its return value, which is this instance.
            // A missing column makes the DataRow indexer throw, so construction fails.
            this.GetFrom(dataRow);  
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public tMobileBillCardnoListEntity(IDataReader dataReader)
        {
            // Copies the reader's current record only. The caller must already have called Read()
            // and got true, because this constructor does not advance the reader.
            GetFrom(dataReader);
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public tMobileBillCardnoListEntity(DataTable dataTable)
        {
            // The result of GetSingle is discarded. For a null or empty table the new entity
            // simply keeps every property null, rather than becoming null.
            this.GetSingle(dataTable);
        }

        #endregion ConstructionFunction

        # region GetEntity

        /// <summary>
        /// Fills this instance from the first row of the table and returns it. It returns null,
        /// leaving the instance untouched, when the table is null or has no rows. For example, a
        /// three-row table loads row 0 and ignores rows 1 and 2.
        /// </summary>
        public tMobileBillCardnoListEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // The loop runs at most once because of the break, so it acts as "take the first
                // row" without indexing Rows[0].
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    this.GetFrom(dataRow);
                    break;
                }
                return this;
            }
        }

        /// <summary>
        /// Builds a separate entity for every row and leaves this instance unchanged, so any
        /// instance, even an empty one, can serve as the factory. An empty table yields an empty
        /// list. Unlike GetSingle there is no null check, so the table must not be null.
        /// </summary>
        public List<tMobileBillCardnoListEntity> GetList(DataTable dataTable)
        {
            List<tMobileBillCardnoListEntity> entityList = new List<tMobileBillCardnoListEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets a fresh object through the DataRow constructor. Reusing this
                // instance here would make every list element the same object, holding the last
                // row.
                entityList.Add(new tMobileBillCardnoListEntity(dataRow));
            }
            return entityList;
        }
        
        /// <summary>
        /// Overwrites all twenty properties from the row by column name and returns this so calls
        /// can chain. Any column absent from the row's table makes the indexer throw, so a partial
        /// SELECT cannot be loaded with this method.
        /// </summary>
        public tMobileBillCardnoListEntity GetFrom(DataRow dataRow)
        {
			// The conversion helper follows the property's type. ConvertToInt is used for the six
			// int? properties, ConvertToDecimal for Price and Jsprice, ConvertToDateTime for the
			// four dates, and ConvertToString for the rest. New columns must follow the same
			// pattern in both GetFrom overloads.
			this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			this.MainID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMainID]);
			this.Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
			this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
			this.Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
			this.Jsprice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldJsprice]);
			this.Bdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBdate]);
			this.Edate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEdate]);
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

            // Returning this lets callers write one expression such as new
            // tMobileBillCardnoListEntity().GetFrom(row).
            return this;
        }

        /// <summary>
        /// Mirrors GetFrom(DataRow) field for field, but reads the data reader's current record.
        /// The reader is neither advanced nor closed here, so looping with Read() and disposing the
        /// reader stay with the caller.
        /// </summary>
        public tMobileBillCardnoListEntity GetFrom(IDataReader dataReader)
        {
			// Columns are read by name, not ordinal, so the column order in the query does not
			// matter, but every Field* name must be present in the result set.
			this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			this.MainID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMainID]);
			this.Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
			this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
			this.Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
			this.Jsprice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldJsprice]);
			this.Bdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBdate]);
			this.Edate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEdate]);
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
                        
            // Returns this for chaining, the same as the DataRow overload.
            return this;
        }
        #endregion
        
		# region TableInfo

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName  = "tMobileBillCardnoList";
        /// <summary>
        /// 索引是否是自动增长
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity  = true;
	    /// <summary>
        /// 字段Id
        /// </summary>
        [NonSerialized]
        public static string FieldId  = "Id";
        /// <summary>
        /// 字段Name
        /// </summary>
        [NonSerialized]
        public static string FieldName  = "Name";
        /// <summary>
        /// 字段Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode  = "Code";
        /// <summary>
        /// 字段MainID
        /// </summary>
        [NonSerialized]
        public static string FieldMainID  = "MainID";
        /// <summary>
        /// 字段Kind_no
        /// </summary>
        [NonSerialized]
        public static string FieldKind_no  = "Kind_no";
        /// <summary>
        /// 字段Cardno
        /// </summary>
        [NonSerialized]
        public static string FieldCardno  = "Cardno";
        /// <summary>
        /// 字段Price
        /// </summary>
        [NonSerialized]
        public static string FieldPrice  = "Price";
        /// <summary>
        /// 字段Jsprice
        /// </summary>
        [NonSerialized]
        public static string FieldJsprice  = "Jsprice";
        /// <summary>
        /// 字段Bdate
        /// </summary>
        [NonSerialized]
        public static string FieldBdate  = "Bdate";
        /// <summary>
        /// 字段Edate
        /// </summary>
        [NonSerialized]
        public static string FieldEdate  = "Edate";
        /// <summary>
        /// 字段Enabled
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled  = "Enabled";
        /// <summary>
        /// 字段DeletionStateCode
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode  = "DeletionStateCode";
        /// <summary>
        /// 字段SortCode
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode  = "SortCode";
        /// <summary>
        /// 字段Description
        /// </summary>
        [NonSerialized]
        public static string FieldDescription  = "Description";
        /// <summary>
        /// 字段CreateOn
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn  = "CreateOn";
        /// <summary>
        /// 字段CreateUserId
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId  = "CreateUserId";
        /// <summary>
        /// 字段CreateBy
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy  = "CreateBy";
        /// <summary>
        /// 字段ModifiedOn
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn  = "ModifiedOn";
        /// <summary>
        /// 字段ModifiedUserId
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId  = "ModifiedUserId";
        /// <summary>
        /// 字段ModifiedBy
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy  = "ModifiedBy";
        
        #endregion
    }
}
