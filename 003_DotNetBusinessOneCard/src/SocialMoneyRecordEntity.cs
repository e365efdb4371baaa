/*
 * Maps one record of the SocialMoneyRecord table onto a serializable object with one nullable
 * property per column, filled from ADO.NET sources. A caller either constructs the entity from a
 * DataRow, an IDataReader or a DataTable, or creates an empty one and calls GetFrom, GetSingle or
 * GetList; the constructors simply forward to those methods. Both GetFrom overloads look columns
 * up by the static Field* name strings and convert each value through BaseBusinessLogic helpers,
 * so these names must match the real column names. The filling methods write into the instance
 * they are called on and return it, except GetList, which builds new entities.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 企业流水实体类
	/// </summary>
	[Serializable]
	public class SocialMoneyRecordEntity : BaseEntity
	{
        #region 初始化和构造函数

        /// <summary>
        /// SocialMoneyRecord
        /// </summary>
        public SocialMoneyRecordEntity()
        {}

        /// <summary>
        /// SocialMoneyRecord
        /// </summary>
        public SocialMoneyRecordEntity(DataRow dataRow)
        {
            // Every column named by the Field* strings must exist in the row's table, because
            // GetFrom reads each one by name; the DataRow indexer throws ArgumentException for a
            // column name the table does not have.
            GetFrom(dataRow);
        }

        /// <summary>
        /// SocialMoneyRecord
        /// </summary>
        public SocialMoneyRecordEntity(IDataReader dataReader)
        {
            // The reader must already be positioned on a row by a Read that returned true; only
            // the current row is copied, and the reader is neither advanced nor closed here.
            GetFrom(dataReader);
        }

        /// <summary>
        /// SocialMoneyRecord
        /// </summary>
        public SocialMoneyRecordEntity(DataTable dataTable)
        {
            // The return value of GetSingle is dropped, so for a null or empty table this
            // constructor still yields an entity, with every property left null, rather than null.
            GetSingle(dataTable);
        }
        #endregion

        #region DataRow转换为实体类

        /// <summary>
        /// DataTable转换为实体
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        /// <returns></returns>
        public SocialMoneyRecordEntity GetSingle(DataTable dataTable)
        {
            // Null and an empty table are treated alike: nothing is read and the caller gets null
            // instead of this, so callers must check the result before use.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // Returning null is the only signal of an empty input; the instance itself is left
                // unchanged, keeping whatever values it already had.
                return null;
            }
            // The loop only serves to fetch the first row; for a table of 3 rows, row 0 is copied
            // and rows 1 and 2 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // GetFrom fills this instance, so calling GetSingle on an entity that already
                // holds data replaces all of its properties with those of the first row.
                GetFrom(dataRow);
                // Leaving after one pass keeps later rows from overwriting the values just copied
                // from the first row.
                break;
            }
            // Returning this lets a caller write new SocialMoneyRecordEntity().GetSingle(table)
            // and test the result for null in one expression.
            return this;
        }

        /// <summary>
        /// DataTable转化为实体类的List
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        /// <returns>实体类的List</returns>
        public List<SocialMoneyRecordEntity> GetList(DataTable dataTable)
        {
            // The instance this is called on only serves as a way in; its own properties are not
            // touched, and an empty table gives an empty list, not null.
            List<SocialMoneyRecordEntity> entityList = new List<SocialMoneyRecordEntity>();
            // The table must be non-null; rows are taken in the order of Rows, so the list keeps
            // the table's row order.
            foreach (DataRow dr in dataTable.Rows)
            {
                // Each row gets its own new entity through the DataRow constructor, so the list
                // items share no state; a table of 2 rows gives 2 distinct objects.
                SocialMoneyRecordEntity entity = new SocialMoneyRecordEntity(dr);
                entityList.Add(entity);
            }
            return entityList;
        }

        /// <summary>
        /// 实体类转换
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        /// <returns>SocialMoneyRecord实体类</returns>
        public SocialMoneyRecordEntity GetFrom(DataRow dataRow)
        {
            // Each assignment reads the column named by its Field* string and converts it with the
            // BaseBusinessLogic helper matching the property type; what a DBNull becomes is
            // decided by those helpers, not here.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            OperType = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperType]);
            // Money columns go through ConvertToDecimal, so OperlMoney and Endmoney hold decimal
            // values, and sums such as 0.1 plus 0.2 stay exact instead of picking up binary
            // floating-point error.
            OperlMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldOperlMoney]);
            Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_id]);
            Idnum = BaseBusinessLogic.ConvertToString(dataRow[FieldIdnum]);
            Socialno = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialno]);
            Socialname = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialname]);
            Orderno = BaseBusinessLogic.ConvertToString(dataRow[FieldOrderno]);
            Remark = BaseBusinessLogic.ConvertToString(dataRow[FieldRemark]);
            // SetDate is converted to DateTime, while Pdate further down is read with
            // ConvertToString and stays text; code comparing the two has to parse Pdate first.
            SetDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldSetDate]);
            State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
            JignquName = BaseBusinessLogic.ConvertToString(dataRow[FieldJignquName]);
            JingquCode = BaseBusinessLogic.ConvertToString(dataRow[FieldJingquCode]);
            Pdate = BaseBusinessLogic.ConvertToString(dataRow[FieldPdate]);
            Endmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldEndmoney]);
            OperateID = BaseBusinessLogic.ConvertToString(dataRow[FieldOperateID]);
            // The trailing audit columns, from SortCode to ModifiedBy, are read the same way as
            // the business columns, so a source lacking any of them cannot be loaded through this
            // method.
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Every property is overwritten on each call, so reusing one entity for several rows
            // leaves no values from the previous row.
            return this;
        }

        /// <summary>
        /// 实体类转换
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        /// <returns>实体类</returns>
        public SocialMoneyRecordEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column; when a column or its conversion
            // changes, both methods need the same change, or entities built from readers and from
            // tables will differ.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            OperType = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperType]);
            OperlMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldOperlMoney]);
            Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_id]);
            Idnum = BaseBusinessLogic.ConvertToString(dataReader[FieldIdnum]);
            Socialno = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialno]);
            Socialname = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialname]);
            Orderno = BaseBusinessLogic.ConvertToString(dataReader[FieldOrderno]);
            Remark = BaseBusinessLogic.ConvertToString(dataReader[FieldRemark]);
            SetDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldSetDate]);
            State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
            JignquName = BaseBusinessLogic.ConvertToString(dataReader[FieldJignquName]);
            JingquCode = BaseBusinessLogic.ConvertToString(dataReader[FieldJingquCode]);
            Pdate = BaseBusinessLogic.ConvertToString(dataReader[FieldPdate]);
            Endmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldEndmoney]);
            OperateID = BaseBusinessLogic.ConvertToString(dataReader[FieldOperateID]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Returning this allows filling inside a read loop, for example list.Add(new
            // SocialMoneyRecordEntity().GetFrom(reader)) once per successful Read.
            return this;
        }
        #endregion

        #region 数据表字段名称
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "SocialMoneyRecord";

		/// <summary>
		/// 主键
		/// </summary>
		[NonSerialized]
        public static string FieldId = "Id";

		/// <summary>
		/// 编号
		/// </summary>
		[NonSerialized]
        public static string FieldCode = "Code";

		/// <summary>
		/// 名称
		/// </summary>
		[NonSerialized]
        public static string FieldName = "Name";

		/// <summary>
		/// 操作类型
		/// </summary>
		[NonSerialized]
        public static string FieldOperType = "OperType";

		/// <summary>
		/// 操作金额
		/// </summary>
		[NonSerialized]
        public static string FieldOperlMoney = "OperlMoney";

		/// <summary>
		/// 团体订单单号
		/// </summary>
		[NonSerialized]
        public static string FieldTb_ticketsale_id = "Tb_ticketsale_id";

		/// <summary>
		/// 团体订单编号
		/// </summary>
		[NonSerialized]
        public static string FieldIdnum = "Idnum";

		/// <summary>
		/// 企业单位编号
		/// </summary>
		[NonSerialized]
        public static string FieldSocialno = "Socialno";

		/// <summary>
		/// 企业单位名称
		/// </summary>
		[NonSerialized]
        public static string FieldSocialname = "Socialname";

		/// <summary>
		/// 售票单号
		/// </summary>
		[NonSerialized]
        public static string FieldOrderno = "Orderno";

		/// <summary>
		/// 操作备注
		/// </summary>
		[NonSerialized]
        public static string FieldRemark = "Remark";

		/// <summary>
		/// 发起时间
		/// </summary>
		[NonSerialized]
        public static string FieldSetDate = "SetDate";

		/// <summary>
		/// 操作状态
		/// </summary>
		[NonSerialized]
        public static string FieldState = "State";

		/// <summary>
		/// 景区名称
		/// </summary>
		[NonSerialized]
        public static string FieldJignquName = "JignquName";

		/// <summary>
		/// 景区编号
		/// </summary>
		[NonSerialized]
        public static string FieldJingquCode = "JingquCode";

		/// <summary>
		/// 完成时间
		/// </summary>
		[NonSerialized]
        public static string FieldPdate = "Pdate";

		/// <summary>
		/// 操作后余额
		/// </summary>
		[NonSerialized]
        public static string FieldEndmoney = "Endmoney";

		/// <summary>
		/// 操作唯一ID
		/// </summary>
		[NonSerialized]
        public static string FieldOperateID = "OperateID";

		/// <summary>
		/// 顺序码
		/// </summary>
		[NonSerialized]
        public static string FieldSortCode = "SortCode";

		/// <summary>
		/// 删除标记
		/// </summary>
		[NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

		/// <summary>
		/// 有效
		/// </summary>
		[NonSerialized]
        public static string FieldEnabled = "Enabled";

		/// <summary>
		/// 备注
		/// </summary>
		[NonSerialized]
        public static string FieldDescription = "Description";

		/// <summary>
		/// 创建日期
		/// </summary>
		[NonSerialized]
        public static string FieldCreateOn = "CreateOn";

		/// <summary>
		/// 创建用户主键
		/// </summary>
		[NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

		/// <summary>
		/// 创建用户
		/// </summary>
		[NonSerialized]
        public static string FieldCreateBy = "CreateBy";

		/// <summary>
		/// 修改日期
		/// </summary>
		[NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

		/// <summary>
		/// 修改用户主键
		/// </summary>
		[NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

		/// <summary>
		/// 修改用户
		/// </summary>
		[NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion

        #region 属性

        /// <summary>
        /// The private backing fields, not the properties, carry the state when the Serializable
        /// entity goes through a field-based formatter such as BinaryFormatter; every property in
        /// this region is a plain pass-through with no validation or conversion.
        /// </summary>
        private Int32? id;
		/// <summary>
		/// 主键
		/// </summary>
        [ColumnAttribute("Id", "主键")]
        public Int32? Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		/// <summary>
		/// ColumnAttribute on each property repeats the column name as a literal instead of using
		/// the Field* strings, so renaming a column means updating the attribute, the Field* string
		/// and both GetFrom overloads.
		/// </summary>
		private String code;
		/// <summary>
		/// 编号
		/// </summary>
        [ColumnAttribute("Code", "编号")]
        public String Code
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

		private String name;
		/// <summary>
		/// 名称
		/// </summary>
        [ColumnAttribute("Name", "名称")]
        public String Name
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

		private Int32? operType;
		/// <summary>
		/// 操作类型
		/// </summary>
        [ColumnAttribute("OperType", "操作类型")]
        public Int32? OperType
		{
			get
			{
				return operType;
			}
			set
			{
				operType = value;
			}
		}

		/// <summary>
		/// Nullable decimal: an entity that was never filled, or was built from a null or empty
		/// DataTable, holds null here instead of 0, so sums over records must allow for missing
		/// amounts.
		/// </summary>
		private Decimal? operlMoney;
		/// <summary>
		/// 操作金额
		/// </summary>
        [ColumnAttribute("OperlMoney", "操作金额")]
        public Decimal? OperlMoney
		{
			get
			{
				return operlMoney;
			}
			set
			{
				operlMoney = value;
			}
		}

		private String tb_ticketsale_id;
		/// <summary>
		/// 团体订单单号
		/// </summary>
        [ColumnAttribute("Tb_ticketsale_id", "团体订单单号")]
        public String Tb_ticketsale_id
		{
			get
			{
				return tb_ticketsale_id;
			}
			set
			{
				tb_ticketsale_id = value;
			}
		}

		private String idnum;
		/// <summary>
		/// 团体订单编号
		/// </summary>
        [ColumnAttribute("Idnum", "团体订单编号")]
        public String Idnum
		{
			get
			{
				return idnum;
			}
			set
			{
				idnum = value;
			}
		}

		private String socialno;
		/// <summary>
		/// 企业单位编号
		/// </summary>
        [ColumnAttribute("Socialno", "企业单位编号")]
        public String Socialno
		{
			get
			{
				return socialno;
			}
			set
			{
				socialno = value;
			}
		}

		private String socialname;
		/// <summary>
		/// 企业单位名称
		/// </summary>
        [ColumnAttribute("Socialname", "企业单位名称")]
        public String Socialname
		{
			get
			{
				return socialname;
			}
			set
			{
				socialname = value;
			}
		}

		private String orderno;
		/// <summary>
		/// 售票单号
		/// </summary>
        [ColumnAttribute("Orderno", "售票单号")]
        public String Orderno
		{
			get
			{
				return orderno;
			}
			set
			{
				orderno = value;
			}
		}

		private String remark;
		/// <summary>
		/// 操作备注
		/// </summary>
        [ColumnAttribute("Remark", "操作备注")]
        public String Remark
		{
			get
			{
				return remark;
			}
			set
			{
				remark = value;
			}
		}

		private DateTime? setDate;
		/// <summary>
		/// 发起时间
		/// </summary>
        [ColumnAttribute("SetDate", "发起时间")]
        public DateTime? SetDate
		{
			get
			{
				return setDate;
			}
			set
			{
				setDate = value;
			}
		}

		/// <summary>
		/// State and OperType are bare integers; this class gives their values no meaning and
		/// accepts any Int32 or null.
		/// </summary>
		private Int32? state;
		/// <summary>
		/// 操作状态
		/// </summary>
        [ColumnAttribute("State", "操作状态")]
        public Int32? State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}

		private String jignquName;
		/// <summary>
		/// 景区名称
		/// </summary>
        [ColumnAttribute("JignquName", "景区名称")]
        public String JignquName
		{
			get
			{
				return jignquName;
			}
			set
			{
				jignquName = value;
			}
		}

		private String jingquCode;
		/// <summary>
		/// 景区编号
		/// </summary>
        [ColumnAttribute("JingquCode", "景区编号")]
        public String JingquCode
		{
			get
			{
				return jingquCode;
			}
			set
			{
				jingquCode = value;
			}
		}

		/// <summary>
		/// Pdate is held as text, so it keeps whatever format ConvertToString produced from the
		/// source column and is never checked as a date.
		/// </summary>
		private String pdate;
		/// <summary>
		/// 完成时间
		/// </summary>
        [ColumnAttribute("Pdate", "完成时间")]
        public String Pdate
		{
			get
			{
				return pdate;
			}
			set
			{
				pdate = value;
			}
		}

		/// <summary>
		/// Endmoney is set only from its own column; nothing in this class computes it from
		/// OperlMoney or checks the two against each other.
		/// </summary>
		private Decimal? endmoney;
		/// <summary>
		/// 操作后余额
		/// </summary>
        [ColumnAttribute("Endmoney", "操作后余额")]
        public Decimal? Endmoney
		{
			get
			{
				return endmoney;
			}
			set
			{
				endmoney = value;
			}
		}

		/// <summary>
		/// OperateID is stored as read; this class does not enforce that it is unique across
		/// records.
		/// </summary>
		private String operateID;
		/// <summary>
		/// 操作唯一ID
		/// </summary>
        [ColumnAttribute("OperateID", "操作唯一ID")]
        public String OperateID
		{
			get
			{
				return operateID;
			}
			set
			{
				operateID = value;
			}
		}

		private Int32? sortCode;
		/// <summary>
		/// 顺序码
		/// </summary>
        [ColumnAttribute("SortCode", "顺序码")]
        public Int32? SortCode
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
		/// DeletionStateCode and Enabled are nullable integers rather than bools, so any integer
		/// read from the row is kept as it is.
		/// </summary>
		private Int32? deletionStateCode;
		/// <summary>
		/// 删除标记
		/// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public Int32? DeletionStateCode
		{
			get
			{
				return deletionStateCode;
			}
			set
			{
				deletionStateCode = value;
			}
		}

		private Int32? enabled;
		/// <summary>
		/// 有效
		/// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public Int32? Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		private String description;
		/// <summary>
		/// 备注
		/// </summary>
        [ColumnAttribute("Description", "备注")]
        public String Description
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
		/// The audit dates and user fields are only copied in by GetFrom; no code in this class
		/// sets CreateOn or ModifiedOn itself.
		/// </summary>
		private DateTime? createOn;
		/// <summary>
		/// 创建日期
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
				createOn = value;
			}
		}

		private String createUserId;
		/// <summary>
		/// 创建用户主键
		/// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public String CreateUserId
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

		private String createBy;
		/// <summary>
		/// 创建用户
		/// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public String CreateBy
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

		private DateTime? modifiedOn;
		/// <summary>
		/// 修改日期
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
				modifiedOn = value;
			}
		}

		private String modifiedUserId;
		/// <summary>
		/// 修改用户主键
		/// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public String ModifiedUserId
		{
			get
			{
				return modifiedUserId;
			}
			set
			{
				modifiedUserId = value;
			}
		}

		private String modifiedBy;
		/// <summary>
		/// 修改用户
		/// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public String ModifiedBy
		{
			get
			{
				return modifiedBy;
			}
			set
			{
				// The setter assigns directly with no change notification, so changes made after
				// loading are not tracked by the entity.
				modifiedBy = value;
			}
		}
        #endregion
	}
}
