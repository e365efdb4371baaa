/*
 * Maps one row of the passenger table to a typed, serializable object and back to named
 * properties. Each column name lives in a public static string, and both GetFrom overloads index
 * the row or reader by those strings, converting each value through BaseBusinessLogic. The
 * constructors taking a DataRow, IDataReader or DataTable simply forward to GetFrom or GetSingle.
 * GetSingle fills the current instance from the first row only, while GetList builds a new
 * instance per row. Properties are plain pass-throughs over private nullable backing fields,
 * tagged with ColumnAttribute pairs of column name and caption.
 */
using System;
using System.Data;
using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tbticketsaleListIDEntity
    /// 乘客信息
    /// </summary>
    [Serializable]
    public class tbticketsaleListIDEntity: BaseEntity
    {

        /// <summary>
        /// Leaves every backing field at its default, so all properties read null until set
        /// directly or filled through GetFrom or GetSingle.
        /// </summary>
        public tbticketsaleListIDEntity()
        {
        }
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public tbticketsaleListIDEntity(DataRow dataRow)
        {
            // Every mapped property is overwritten from the row. The row's table must contain each
            // column named by the Field* statics, since the DataRow indexer throws for an unknown
            // column name.
            GetFrom(dataRow);
        }
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public tbticketsaleListIDEntity(IDataReader dataReader)
        {
            // The reader must already be positioned on a row. The constructor reads the current
            // record and never calls Read itself, so it does not advance the reader.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public tbticketsaleListIDEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded here. For a null or empty table the new
            // object is not null but keeps every property null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 读取单行信息
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        /// <returns>singleEntity</returns>
        public tbticketsaleListIDEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with no rows both return null instead of this, so callers
            // of GetSingle must check the result before using it.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The break stops after the first iteration, so only row 0 is copied. For example,
            // with a three-row table, rows 1 and 2 are ignored and do not overwrite anything.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance that was filled, so the result can be chained or compared
            // by reference with the caller's object.
            return this;
        }

        /// <summary>
        /// 读取多行信息
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        /// <returns>list</returns>
        public List<tbticketsaleListIDEntity> GetList(DataTable dataTable)
        {
            // Each row produces a fresh entity, and the instance GetList is called on is left
            // untouched. An empty table yields an empty list, while a null table throws when Rows
            // is read, because there is no guard here.
            List<tbticketsaleListIDEntity> list = new List<tbticketsaleListIDEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Goes through the DataRow constructor, so each element is filled by
                // GetFrom(DataRow) with the same column rules.
                list.Add(new tbticketsaleListIDEntity(dataRow));
            }
            return list;
        }

        /// <summary>
        /// 读取单行信息
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        public tbticketsaleListIDEntity GetFrom(DataRow dataRow)
        {
			// Columns are looked up by the static names, so renaming a database column means
			// changing only its Field* string. Id, SortCode, DeletionStateCode and Enabled go
			// through ConvertToInt, CreateOn and ModifiedOn through ConvertToDateTime, and all
			// others through ConvertToString.
			Id =BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Code =BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name =BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Tb_ticketsale_List_id =BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_List_id]);
			Tb_ticketsale_id =BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_id]);
			Idtype =BaseBusinessLogic.ConvertToString(dataRow[FieldIdtype]);
			Idname =BaseBusinessLogic.ConvertToString(dataRow[FieldIdname]);
			Idname2 =BaseBusinessLogic.ConvertToString(dataRow[FieldIdname2]);
			Idno2 =BaseBusinessLogic.ConvertToString(dataRow[FieldIdno2]);
			Idtype2 =BaseBusinessLogic.ConvertToString(dataRow[FieldIdtype2]);
			Phone =BaseBusinessLogic.ConvertToString(dataRow[FieldPhone]);
			Idno =BaseBusinessLogic.ConvertToString(dataRow[FieldIdno]);
			SortCode =BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			DeletionStateCode =BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			Enabled =BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			Description =BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateOn =BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId =BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy =BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn =BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId =BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy =BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this lets a caller fill and use the entity in one expression, for example
            // new tbticketsaleListIDEntity().GetFrom(row).Idno.
            return this;
        }

        /// <summary>
        /// 读取单行信息
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        public tbticketsaleListIDEntity GetFrom(IDataReader dataReader)
        {
			// Mirrors the DataRow overload field for field, with the same conversions. A column
			// added to one overload must be added to the other, or entities built from readers and
			// from tables will differ.
			Id =BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Code =BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name =BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			Tb_ticketsale_List_id =BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_List_id]);
			Tb_ticketsale_id =BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_id]);
			Idtype =BaseBusinessLogic.ConvertToString(dataReader[FieldIdtype]);
			Idname =BaseBusinessLogic.ConvertToString(dataReader[FieldIdname]);
			Idname2 =BaseBusinessLogic.ConvertToString(dataReader[FieldIdname2]);
			Idno2 =BaseBusinessLogic.ConvertToString(dataReader[FieldIdno2]);
			Idtype2 =BaseBusinessLogic.ConvertToString(dataReader[FieldIdtype2]);
			Phone =BaseBusinessLogic.ConvertToString(dataReader[FieldPhone]);
			Idno =BaseBusinessLogic.ConvertToString(dataReader[FieldIdno]);
			SortCode =BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			DeletionStateCode =BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			Enabled =BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			Description =BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			CreateOn =BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId =BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			CreateBy =BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			ModifiedOn =BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId =BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy =BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Returns this, like the DataRow overload, so the reader constructor and chained calls
            // see the filled instance.
            return this;
        }

        #region 表名、主键名及各个字段的列名
        /// <summary>
		/// 表名
		/// </summary>
		[NonSerialized]
		public static string TableName = "tb_ticketsale_List_ID";
		/// <summary>
		/// 主键是否自增
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity = true;
		/// <summary>
        /// Id-主键
        /// </summary>
		[NonSerialized]
        public static string FieldId = "Id";
		/// <summary>
        /// Code-编号
        /// </summary>
		[NonSerialized]
        public static string FieldCode = "Code";
		/// <summary>
        /// Name-名称
        /// </summary>
		[NonSerialized]
        public static string FieldName = "Name";
		/// <summary>
        /// Tb_ticketsale_List_id-关系表id
        /// </summary>
		[NonSerialized]
        public static string FieldTb_ticketsale_List_id = "Tb_ticketsale_List_id";
		/// <summary>
        /// Tb_ticketsale_id-订单id
        /// </summary>
		[NonSerialized]
        public static string FieldTb_ticketsale_id = "Tb_ticketsale_id";
		/// <summary>
        /// Idtype-证件类型编号
        /// </summary>
		[NonSerialized]
        public static string FieldIdtype = "Idtype";
		/// <summary>
        /// Idname-姓名
        /// </summary>
		[NonSerialized]
        public static string FieldIdname = "Idname";
		/// <summary>
        /// Idname2-监护人
        /// </summary>
		[NonSerialized]
        public static string FieldIdname2 = "Idname2";
		/// <summary>
        /// Idno2-监护人证件
        /// </summary>
		[NonSerialized]
        public static string FieldIdno2 = "Idno2";
		/// <summary>
        /// Idtype2-监护人证件类型
        /// </summary>
		[NonSerialized]
        public static string FieldIdtype2 = "Idtype2";
		/// <summary>
        /// Phone-监护人手机号码
        /// </summary>
		[NonSerialized]
        public static string FieldPhone = "Phone";
		/// <summary>
        /// Idno-证件号码
        /// </summary>
		[NonSerialized]
        public static string FieldIdno = "Idno";
		/// <summary>
        /// SortCode-顺序码
        /// </summary>
		[NonSerialized]
        public static string FieldSortCode = "SortCode";
		/// <summary>
        /// DeletionStateCode-删除标记
        /// </summary>
		[NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
		/// <summary>
        /// Enabled-使用状态
        /// </summary>
		[NonSerialized]
        public static string FieldEnabled = "Enabled";
		/// <summary>
        /// Description-备注
        /// </summary>
		[NonSerialized]
        public static string FieldDescription = "Description";
		/// <summary>
        /// CreateOn-创建日期
        /// </summary>
		[NonSerialized]
        public static string FieldCreateOn = "CreateOn";
		/// <summary>
        /// CreateUserId-创建用户主键
        /// </summary>
		[NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
		/// <summary>
        /// CreateBy-创建用户
        /// </summary>
		[NonSerialized]
        public static string FieldCreateBy = "CreateBy";
		/// <summary>
        /// ModifiedOn-修改日期
        /// </summary>
		[NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
		/// <summary>
        /// ModifiedUserId-修改用户主键
        /// </summary>
		[NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
		/// <summary>
        /// ModifiedBy-修改用户
        /// </summary>
		[NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion

		#region 模型
		/// <summary>
		/// The value-type fields are nullable, so an entity that was never filled reports null
		/// rather than 0 or DateTime.MinValue. This keeps an unset value distinct from a stored
		/// zero.
		/// </summary>
		private int? id;
		private string code;
		private string name;
		/// <summary>
		/// The backing names are camelCase and differ from the property and column spelling
		/// Tb_ticketsale_List_id. Only the properties and Field* strings carry the database names.
		/// </summary>
		private string tbTicketsaleListId;
		/// <summary>
		/// Holds the Tb_ticketsale_id column as a string, although Id in this same table is an int.
		/// </summary>
		private string tbTicketsaleId;
		private string idtype;
		private string idname;
		private string idname2;
		private string idno2;
		private string idtype2;
		private string phone;
		private string idno;
		/// <summary>
		/// SortCode, DeletionStateCode and Enabled are held as int? rather than bool or enum, so
		/// any integer read from the row is kept unchanged.
		/// </summary>
		private int? sortCode;
		private int? deletionStateCode;
		private int? enabled;
		private string description;
		/// <summary>
		/// CreateOn and ModifiedOn are only ever set by GetFrom or by callers. Nothing in this
		/// class stamps them automatically.
		/// </summary>
		private DateTime? createOn;
		private string createUserId;
		private string createBy;
		private DateTime? modifiedOn;
		private string modifiedUserId;
		private string modifiedBy;

		/// <summary>
		/// Id-主键
		/// </summary>
		[ColumnAttribute("Id", "主键")]
		public int? Id
		{
			// All properties follow this pattern of a bare getter and setter with no validation,
			// conversion or change tracking. Assigning a property only replaces the backing field.
			get
			{
				return id;
			}
			set
			{
				// Setting Id does not check keyIsIdentity, so the class itself never stops a
				// caller from assigning a key value.
				id = value;
			}
		}
		/// <summary>
		/// Code-编号
		/// </summary>
		[ColumnAttribute("Code", "编号")]
		public string Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}
		/// <summary>
		/// Name-名称
		/// </summary>
		[ColumnAttribute("Name", "名称")]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		/// <summary>
		/// Tb_ticketsale_List_id-关系表id
		/// </summary>
		[ColumnAttribute("Tb_ticketsale_List_id", "关系表id")]
		public string Tb_ticketsale_List_id
		{
			get
			{
				return tbTicketsaleListId;
			}
			set
			{
				// Accepts any string, including null or empty. There is no link check against
				// Tb_ticketsale_id or any other entity.
				tbTicketsaleListId = value;
			}
		}
		/// <summary>
		/// Tb_ticketsale_id-订单id
		/// </summary>
		[ColumnAttribute("Tb_ticketsale_id", "订单id")]
		public string Tb_ticketsale_id
		{
			get
			{
				return tbTicketsaleId;
			}
			set
			{
				tbTicketsaleId = value;
			}
		}
		/// <summary>
		/// Idtype-证件类型编号
		/// </summary>
		[ColumnAttribute("Idtype", "证件类型编号")]
		public string Idtype
		{
			get
			{
				return idtype;
			}
			set
			{
				idtype = value;
			}
		}
		/// <summary>
		/// Idname-姓名
		/// </summary>
		[ColumnAttribute("Idname", "姓名")]
		public string Idname
		{
			get
			{
				return idname;
			}
			set
			{
				idname = value;
			}
		}
		/// <summary>
		/// Idname2-监护人
		/// </summary>
		[ColumnAttribute("Idname2", "监护人")]
		public string Idname2
		{
			get
			{
				return idname2;
			}
			set
			{
				// Idname2, Idno2 and Idtype2 are independent strings. Setting one does not require
				// or clear the others.
				idname2 = value;
			}
		}
		/// <summary>
		/// Idno2-监护人证件
		/// </summary>
		[ColumnAttribute("Idno2", "监护人证件")]
		public string Idno2
		{
			get
			{
				return idno2;
			}
			set
			{
				idno2 = value;
			}
		}
		/// <summary>
		/// Idtype2-监护人证件类型
		/// </summary>
		[ColumnAttribute("Idtype2", "监护人证件类型")]
		public string Idtype2
		{
			get
			{
				return idtype2;
			}
			set
			{
				idtype2 = value;
			}
		}
		/// <summary>
		/// Phone-监护人手机号码
		/// </summary>
		[ColumnAttribute("Phone", "监护人手机号码")]
		public string Phone
		{
			get
			{
				return phone;
			}
			set
			{
				// Phone is stored exactly as given, with no format or length check.
				phone = value;
			}
		}
		/// <summary>
		/// Idno-证件号码
		/// </summary>
		[ColumnAttribute("Idno", "证件号码")]
		public string Idno
		{
			get
			{
				return idno;
			}
			set
			{
				// Idno is stored as a string, so leading zeros or letters in the column value are
				// preserved.
				idno = value;
			}
		}
		/// <summary>
		/// SortCode-顺序码
		/// </summary>
		[ColumnAttribute("SortCode", "顺序码")]
		public int? SortCode
		{
			get
			{
				return sortCode;
			}
			set
			{
				sortCode = value;
			}
		}
		/// <summary>
		/// DeletionStateCode-删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
		{
			get
			{
				return deletionStateCode;
			}
			set
			{
				// No range is enforced for DeletionStateCode. The value from ConvertToInt or from
				// a caller is kept as is.
				deletionStateCode = value;
			}
		}
		/// <summary>
		/// Enabled-使用状态
		/// </summary>
		[ColumnAttribute("Enabled", "使用状态")]
		public int? Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				// Enabled accepts any int or null, and nothing here restricts it to particular
				// values.
				enabled = value;
			}
		}
		/// <summary>
		/// Description-备注
		/// </summary>
		[ColumnAttribute("Description", "备注")]
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}
		/// <summary>
		/// CreateOn-创建日期
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			get
			{
				return createOn;
			}
			set
			{
				// Assigning CreateOn does not touch ModifiedOn, and the two dates are never
				// compared with each other.
				createOn = value;
			}
		}
		/// <summary>
		/// CreateUserId-创建用户主键
		/// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			get
			{
				return createUserId;
			}
			set
			{
				createUserId = value;
			}
		}
		/// <summary>
		/// CreateBy-创建用户
		/// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
		public string CreateBy
		{
			get
			{
				return createBy;
			}
			set
			{
				createBy = value;
			}
		}
		/// <summary>
		/// ModifiedOn-修改日期
		/// </summary>
		[ColumnAttribute("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			get
			{
				return modifiedOn;
			}
			set
			{
				// Changing other properties never updates ModifiedOn, so callers must set it
				// themselves when they record a change.
				modifiedOn = value;
			}
		}
		/// <summary>
		/// ModifiedUserId-修改用户主键
		/// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			get
			{
				return modifiedUserId;
			}
			set
			{
				// ModifiedUserId and ModifiedBy are separate strings, and setting one does not
				// fill the other.
				modifiedUserId = value;
			}
		}
		/// <summary>
		/// ModifiedBy-修改用户
		/// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			get
			{
				return modifiedBy;
			}
			set
			{
				// ModifiedBy is the last property mapped by both GetFrom overloads.
				modifiedBy = value;
			}
		}
		#endregion
	}
}
