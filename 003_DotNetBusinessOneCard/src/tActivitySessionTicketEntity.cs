/*
 * Maps one row of the tActivitySessionTicket table onto a serializable object, reading from
 * ADO.NET results. Each constructor that takes data hands off to GetFrom or GetSingle, which read
 * every column by the name stored in the matching static Field* string and pass it through a
 * BaseBusinessLogic converter before storing it in a property. GetList builds one new instance per
 * row, while GetSingle fills the current instance from the first row only. The static TableName,
 * keyIsIdentity and Field* values are shared by every instance, so the column names used for
 * reading are kept in one place.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Security.Cryptography;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 数据实体 tActivitySessionTicketEntity  <see cref="tActivitySessionTicketEntity" />
	/// </summary>
	[Serializable]
	public class tActivitySessionTicketEntity: BaseEntity
	{
        #region 构造函数
        /// <summary>
        /// 数据实体 tActivitySessionTicketEntity
        /// </summary>
		public tActivitySessionTicketEntity()
		{
		}
        /// <summary>
        /// 数据实体 tActivitySessionTicketEntity
        /// </summary>
		public tActivitySessionTicketEntity(DataRow dataRow)
		{
		    // Fills every property from the row. If the row lacks any mapped column, the DataRow
		    // indexer throws and the exception leaves the constructor, so no instance is returned.
		    GetFrom(dataRow);
		}
        /// <summary>
        /// 数据实体 tActivitySessionTicketEntity
        /// </summary>
		public tActivitySessionTicketEntity(IDataReader dataReader)
		{
		    // Reads only the reader's current record, so the caller must already have called
		    // Read() before constructing. The reader is neither advanced nor closed here.
		    GetFrom(dataReader);
		}
        /// <summary>
        /// 数据实体 tActivitySessionTicketEntity
        /// </summary>
		public tActivitySessionTicketEntity(DataTable dataTable)
		{
		    // The return value of GetSingle is discarded. A null or empty table therefore still
		    // yields an instance, with every property left at its default null, rather than a null
		    // reference.
		    GetSingle(dataTable);
		}

        /// <summary>
        /// Copies the first row into this instance and returns this. For a null table or one with
        /// no rows it returns null and leaves the properties untouched. With three rows, only
        /// Rows[0] is read.
        /// </summary>
        public tActivitySessionTicketEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // The immediate break stops the loop after the first row, so later rows are
                // ignored.
                break;
            }
            return this;
        }

        /// <summary>
        /// Builds a fresh entity per row in table order and does not touch this instance, so it can
        /// be called on any instance. An empty table gives an empty list. The table must not be
        /// null, because its Rows collection is read directly.
        /// </summary>
        public List<tActivitySessionTicketEntity> GetList(DataTable dataTable)
        {
            List<tActivitySessionTicketEntity> tActivitySessionTicketEntityList = new List<tActivitySessionTicketEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor, so each list entry is filled by
                // GetFrom(DataRow).
                tActivitySessionTicketEntityList.Add(new tActivitySessionTicketEntity(dataRow));
            }
            return tActivitySessionTicketEntityList;
        }

        /// <summary>
        /// 获取数据实体
        /// </summary>
        public tActivitySessionTicketEntity GetFrom(DataRow dataRow)
        {
            // Every column is looked up by the name held in a static Field* string, so a renamed
            // column needs only that string changed. The converter on each line matches the
            // property type, for example ConvertToInt for the int? Kind_no and ConvertToDecimal
            // for the decimal? Price.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            ActivityID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivityID]);
            TActivitySessionID = BaseBusinessLogic.ConvertToString(dataRow[FieldTActivitySessionID]);
            Priceareaid = BaseBusinessLogic.ConvertToString(dataRow[FieldPriceareaid]);
            Pricearea = BaseBusinessLogic.ConvertToString(dataRow[FieldPricearea]);
            Cid = BaseBusinessLogic.ConvertToString(dataRow[FieldCid]);
            // Kind_no, Enabled, DeletionStateCode and SortCode are the integer columns; Price is
            // the only decimal one.
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // CreateOn and ModifiedOn are the two date columns, read with ConvertToDateTime into
            // nullable DateTime properties.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning the same instance lets calls be chained.
            return this;
        }
        /// <summary>
        /// 获取数据实体
        /// </summary>
        public tActivitySessionTicketEntity GetFrom(IDataReader dataReader)
        {
            // Uses the same column order and converters as the DataRow overload. Any change to one
            // list has to be repeated in the other so both sources give the same entity.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            ActivityID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivityID]);
            TActivitySessionID = BaseBusinessLogic.ConvertToString(dataReader[FieldTActivitySessionID]);
            Priceareaid = BaseBusinessLogic.ConvertToString(dataReader[FieldPriceareaid]);
            Pricearea = BaseBusinessLogic.ConvertToString(dataReader[FieldPricearea]);
            Cid = BaseBusinessLogic.ConvertToString(dataReader[FieldCid]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            return this;
		}
		#endregion

		#region 公共属性

        /// <summary>
        /// Table and column names are static and not readonly, so assigning one at run time changes
        /// it for every instance and for both GetFrom overloads. Static fields are not part of an
        /// instance's serialized state.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tActivitySessionTicket";
        /// <summary>
        /// False here, and Id below is a string key read with ConvertToString rather than a number.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;
        /// <summary>
        /// Each Field* value equals the first argument of the Column attribute on the property of
        /// the same name.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldActivityID = "ActivityID";
        [NonSerialized]
        public static string FieldTActivitySessionID = "TActivitySessionID";
        [NonSerialized]
        public static string FieldPriceareaid = "Priceareaid";
        [NonSerialized]
        public static string FieldPricearea = "Pricearea";
        [NonSerialized]
        public static string FieldCid = "Cid";
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        [NonSerialized]
        public static string FieldPrice = "Price";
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

        /// <summary>
        /// The properties below are plain pass-through wrappers over private fields with no
        /// validation, so any value, including null, is stored as given.
        /// </summary>
        private string id;
        /// <summary>
        /// 主键 varchar2 36
        /// </summary>
        [Column("Id", "主键")]
        public string Id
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

        private string name;
        /// <summary>
        /// Name varchar2 500
        /// </summary>
        [Column("Name", "Name")]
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

        private string code;
        /// <summary>
        /// 编号 varchar2 50
        /// </summary>
        [Column("Code", "编号")]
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

        private string activityID;
        /// <summary>
        /// 所属活动ID varchar2 36
        /// </summary>
        [Column("ActivityID", "所属活动ID")]
        public string ActivityID
        {
            get
            {
                return activityID;
            }
            set
            {
                activityID = value;
            }
        }

        private string tActivitySessionID;
        /// <summary>
        /// 使用场次id varchar2 36
        /// </summary>
        [Column("TActivitySessionID", "使用场次id")]
        public string TActivitySessionID
        {
            get
            {
                return tActivitySessionID;
            }
            set
            {
                tActivitySessionID = value;
            }
        }

        private string priceareaid;
        /// <summary>
        /// 座位分组id varchar2 50
        /// </summary>
        [Column("Priceareaid", "座位分组id")]
        public string Priceareaid
        {
            get
            {
                return priceareaid;
            }
            set
            {
                priceareaid = value;
            }
        }

        private string pricearea;
        /// <summary>
        /// 座位名称 varchar2 50
        /// </summary>
        [Column("Pricearea", "座位名称")]
        public string Pricearea
        {
            get
            {
                return pricearea;
            }
            set
            {
                pricearea = value;
            }
        }

        private string cid;
        /// <summary>
        /// 使用人类型 varchar2 50
        /// </summary>
        [Column("Cid", "使用人类型")]
        public string Cid
        {
            get
            {
                return cid;
            }
            set
            {
                cid = value;
            }
        }

        /// <summary>
        /// The backing field is named kindNo, while the property and column keep the underscore
        /// form Kind_no.
        /// </summary>
        private int? kindNo;
        /// <summary>
        /// 关联票类id int 10
        /// </summary>
        [Column("Kind_no", "关联票类id")]
        public int? Kind_no
        {
            get
            {
                return kindNo;
            }
            set
            {
                kindNo = value;
            }
        }

        /// <summary>
        /// Nullable, so an unset price can be told apart from a price of zero.
        /// </summary>
        private decimal? price;
        /// <summary>
        /// 票类价格 decimal 18
        /// </summary>
        [Column("Price", "票类价格")]
        public decimal? Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }

        /// <summary>
        /// Enabled and DeletionStateCode are stored as plain nullable ints; this class checks no
        /// particular values.
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 有效 int 10
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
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

        private int? deletionStateCode;
        /// <summary>
        /// 删除标记 int 10
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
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

        private int? sortCode;
        /// <summary>
        /// 排序码 int 10
        /// </summary>
        [Column("SortCode", "排序码")]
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

        private string description;
        /// <summary>
        /// 备注 nvarchar 1000
        /// </summary>
        [Column("Description", "备注")]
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
        /// Nothing here sets the date fields automatically, so CreateOn and ModifiedOn hold
        /// whatever GetFrom read or a caller assigned.
        /// </summary>
        private DateTime? createOn;
        /// <summary>
        /// 创建日期 datetime 8
        /// </summary>
        [Column("CreateOn", "创建日期")]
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

        private string createUserId;
        /// <summary>
        /// 创建用户主键 varchar2 36
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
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

        private string createBy;
        /// <summary>
        /// 创建用户 varchar2 50
        /// </summary>
        [Column("CreateBy", "创建用户")]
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

        private DateTime? modifiedOn;
        /// <summary>
        /// 修改日期 datetime 8
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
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

        private string modifiedUserId;
        /// <summary>
        /// 修改用户主键 varchar2 36
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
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

        /// <summary>
        /// Last of the twenty mapped properties. Each has one Field* name and one line in each
        /// GetFrom overload, and all three must be kept in step.
        /// </summary>
        private string modifiedBy;
        /// <summary>
        /// 修改用户 varchar2 50
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return modifiedBy;
            }
            set
            {
                modifiedBy = value;
            }
        }
    }
}
