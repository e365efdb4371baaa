                        /*
                         * Holds one record of the table named by TableName and loads it from
                         * ADO.NET data. A DataRow, or the record an IDataReader is on, goes
                         * through GetFrom, which reads each column by the name stored in a public
                         * static Field* string and converts it with BaseBusinessLogic helpers. The
                         * DataTable constructor and GetSingle load only the first row, while
                         * GetList turns every row into a new instance of its own. The static
                         * TableName and Field* strings are shared by all instances. The
                         * parameterless constructor leaves every value null until a setter or
                         * GetFrom fills it.
                         */
                        using System;
using System.Data;
using System.Xml.Serialization;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 房间使用申请记录表
    /// </summary>
    [Serializable]
    public class tRoomUseApplyRecordEntity : BaseEntity
    {
        #region 属性        
        /// <summary>
        /// Backing fields for the properties below, each filled by GetFrom from the column named by
        /// the matching static Field* string; reference and nullable types start as null, so a
        /// default-constructed instance has no values at all.
        /// </summary>
        private string id;
        private string code;
        private string name;
        private string merchantId;
        private string roomTypeId;
        private string roomText;
        /// <summary>
        /// Nullable so an instance can carry no application time, which is its state before any
        /// GetFrom call or after a null assignment through the setter.
        /// </summary>
        private DateTime? loginDate;
        /// <summary>
        /// The start and end of the occupancy range are kept as strings rather than DateTime and
        /// are filled through ConvertToString, so this class does no date parsing, ordering or
        /// range check between UseDate and UseDate2.
        /// </summary>
        private string useDate;
        private string useDate2;
        /// <summary>
        /// ApplyType and ICount are filled through ConvertToInt; this class enforces no range on
        /// them, so a zero or negative count is held as whatever the converter returns.
        /// </summary>
        private int? applyType;
        private int? iCount;
        private string operateId;
        /// <summary>
        /// Enabled, DeletionStateCode and SortCode are plain nullable ints; this class gives their
        /// values no meaning and filters nothing by them, so any status or deletion-mark check has
        /// to happen where the entity is used.
        /// </summary>
        private int? enabled;
        private int? deletionStateCode;
        private int? sortCode;
        private string description;
        /// <summary>
        /// Creation and last-change audit fields are read from the row like any other column;
        /// nothing in this class sets CreateOn or ModifiedOn to the current time or fills the user
        /// fields.
        /// </summary>
        private string createBy;
        private DateTime? createOn;
        private string createUserId;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        /// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
        {
            // Accessors here and below are plain pass-throughs: setters do no validation or change
            // tracking, so null or an empty string is stored as given.
            get { return id; }
            set { id = value;  }
        }
        /// <summary>
        /// Code
        /// </summary>
        [ColumnAttribute("Code", "Code")]
        public string Code
        {
            get { return code; }
            set { code = value;  }
        }
        /// <summary>
        /// name
        /// </summary>
        [ColumnAttribute("Name", "name")]
        public string Name
        {
            get { return name; }
            set { name = value;  }
        }
        /// <summary>
        /// 所属门店
        /// </summary>
        [ColumnAttribute("MerchantID", "所属门店")]
        public string MerchantID
        {
            get { return merchantId; }
            set { merchantId = value;  }
        }
        /// <summary>
        /// 房间类型
        /// </summary>
        [ColumnAttribute("RoomTypeID", "房间类型")]
        public string RoomTypeID
        {
            get { return roomTypeId; }
            set { roomTypeId = value;  }
        }
        /// <summary>
        /// 废弃
        /// </summary>
        [ColumnAttribute("RoomText", "废弃")]
        public string RoomText
        {
            // Although its label marks the column as discarded, both GetFrom overloads still read
            // RoomText, so the column must stay in any row or result set loaded into this class.
            get { return roomText; }
            set { roomText = value;  }
        }
        /// <summary>
        /// 申请时间
        /// </summary>
        [ColumnAttribute("LoginDate", "申请时间")]
        public DateTime? LoginDate
        {
            get { return loginDate; }
            set { loginDate = value;  }
        }
        /// <summary>
        /// 占用日期开始
        /// </summary>
        [ColumnAttribute("UseDate", "占用日期开始")]
        public string UseDate
        {
            get { return useDate; }
            set { useDate = value;  }
        }
        /// <summary>
        /// 占用日期结束
        /// </summary>
        [ColumnAttribute("UseDate2", "占用日期结束")]
        public string UseDate2
        {
            get { return useDate2; }
            set { useDate2 = value;  }
        }
        /// <summary>
        /// 申请类型
        /// </summary>
        [ColumnAttribute("ApplyType", "申请类型")]
        public int? ApplyType
        {
            get { return applyType; }
            set { applyType = value;  }
        }
        /// <summary>
        /// 申请数量
        /// </summary>
        [ColumnAttribute("ICount", "申请数量")]
        public int? ICount
        {
            get { return iCount; }
            set { iCount = value;  }
        }
        /// <summary>
        /// 申请方识别ID
        /// </summary>
        [ColumnAttribute("OperateID", "申请方识别ID")]
        public string OperateID
        {
            get { return operateId; }
            set { operateId = value;  }
        }
        /// <summary>
        /// 状态
        /// </summary>
        [ColumnAttribute("Enabled", "状态")]
        public int? Enabled
        {
            get { return enabled; }
            set { enabled = value;  }
        }
        /// <summary>
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return deletionStateCode; }
            set { deletionStateCode = value;  }
        }
        /// <summary>
        /// 排序码
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value;  }
        }
        /// <summary>
        /// 备注
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value;  }
        }
        /// <summary>
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value;  }
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return createOn; }
            set { createOn = value;  }
        }
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value;  }
        }
        /// <summary>
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value;  }
        }
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value;  }
        }
        /// <summary>
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value;  }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public tRoomUseApplyRecordEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public tRoomUseApplyRecordEntity(DataRow dataRow)
        {
            // Delegates to GetFrom, which reads every column named by the static Field* strings,
            // so the row's table must contain all of them.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public tRoomUseApplyRecordEntity(IDataReader dataReader)
        {
            // Reads only the record the reader is currently on; the caller must already have
            // called Read and got true, and this constructor neither advances nor closes the
            // reader.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public tRoomUseApplyRecordEntity(DataTable dataTable)
        {
            // The value GetSingle returns is discarded here, so a null or empty table leaves this
            // new instance with all fields at their defaults rather than yielding null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 获取第一行数据
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public tRoomUseApplyRecordEntity GetSingle(DataTable dataTable)
        {
            // A null table or one with zero rows returns null without touching any field, so a
            // caller using the return value has to check for null.
            if(dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            // The loop with an immediate break loads only the first row: for a table of three
            // rows, only Rows[0] is read and the other two are ignored.
            foreach(DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns this same instance, now filled from the first row, so the call can be
            // chained.
            return this;
        }

        /// <summary>
        /// 把DataTable的内容加载到List(tRoomUseApplyRecordEntity)中
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public List<tRoomUseApplyRecordEntity> GetList(DataTable dataTable)
        {
            // Each row gets its own new entity; the instance this method is called on is neither
            // read nor changed.
            var result = new List<tRoomUseApplyRecordEntity>();
            // There is no null check here, unlike GetSingle: a null table throws a
            // NullReferenceException when Rows is read, while an empty table yields an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // The DataRow constructor runs GetFrom, so every row must carry all the columns
                // named by the Field* strings; the list keeps the table's row order.
                result.Add(new tRoomUseApplyRecordEntity(dataRow)); 
            }
            return result;
        }

        #endregion
        
        #region 方法
        /// <summary>
        /// 获取DataRow的内容
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public tRoomUseApplyRecordEntity GetFrom(DataRow dataRow)
        {
            // Each column is looked up by the name in the matching static Field* string, so
            // reassigning one of those public static fields changes the column read for every
            // instance. A name missing from the row's table makes the DataRow indexer throw
            // ArgumentException, leaving the properties assigned before it already changed.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
            RoomTypeID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomTypeID]);
            RoomText = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomText]);
            
            // Date and time columns go through ConvertToDateTime and integer columns through
            // ConvertToInt, while UseDate and UseDate2 stay text through ConvertToString; a
            // database null reaches each converter as DBNull.Value.
            LoginDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLoginDate]);
            UseDate = BaseBusinessLogic.ConvertToString(dataRow[FieldUseDate]);
            UseDate2 = BaseBusinessLogic.ConvertToString(dataRow[FieldUseDate2]);
            ApplyType = BaseBusinessLogic.ConvertToInt(dataRow[FieldApplyType]);
            ICount = BaseBusinessLogic.ConvertToInt(dataRow[FieldICount]);
            OperateID = BaseBusinessLogic.ConvertToString(dataRow[FieldOperateID]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning the same instance lets a caller construct and fill in one expression and
            // chain further calls.
            return this;
        }
        
        /// <summary>
        /// 获取IDataReader的内容
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public tRoomUseApplyRecordEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column; a field added to or renamed in one
            // overload has to be changed in the other, or the two load paths will fill different
            // sets of properties.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
            RoomTypeID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomTypeID]);
            RoomText = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomText]);
            
            // The converters and column names match the DataRow overload exactly, so the same
            // record yields the same property values whichever source it is read from.
            LoginDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLoginDate]);
            UseDate = BaseBusinessLogic.ConvertToString(dataReader[FieldUseDate]);
            UseDate2 = BaseBusinessLogic.ConvertToString(dataReader[FieldUseDate2]);
            ApplyType = BaseBusinessLogic.ConvertToInt(dataReader[FieldApplyType]);
            ICount = BaseBusinessLogic.ConvertToInt(dataReader[FieldICount]);
            OperateID = BaseBusinessLogic.ConvertToString(dataReader[FieldOperateID]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Returns the same instance and leaves the reader on its current record, so a caller
            // looping with Read and constructing one entity per pass gets one entity per record.
            return this;
        }
        #endregion
        
        #region 属性名
        /// <summary>
		/// 表名
		/// </summary>
		[NonSerialized]
        public static string TableName = "tRoomUseApplyRecord";

		/// <summary>
		/// 是否自动增长列（identity）
		/// </summary>
		[NonSerialized]
        public static bool keyIsIdentity = false;

		/// <summary>
		/// 主键
		/// </summary>
		[NonSerialized]
        public static string FieldId = "Id";

		/// <summary>
		/// Code
		/// </summary>
		[NonSerialized]
        public static string FieldCode = "Code";

		/// <summary>
		/// name
		/// </summary>
		[NonSerialized]
        public static string FieldName = "Name";

		/// <summary>
		/// 所属门店
		/// </summary>
		[NonSerialized]
        public static string FieldMerchantID = "MerchantID";

		/// <summary>
		/// 房间类型
		/// </summary>
		[NonSerialized]
        public static string FieldRoomTypeID = "RoomTypeID";

		/// <summary>
		/// 废弃
		/// </summary>
		[NonSerialized]
        public static string FieldRoomText = "RoomText";

		/// <summary>
		/// 申请时间
		/// </summary>
		[NonSerialized]
        public static string FieldLoginDate = "LoginDate";
        
		/// <summary>
		/// 占用日期开始
		/// </summary>
		[NonSerialized]
        public static string FieldUseDate = "UseDate";

		/// <summary>
		/// 占用日期结束
		/// </summary>
		[NonSerialized]
        public static string FieldUseDate2 = "UseDate2";

		/// <summary>
		/// 申请类型
		/// </summary>
		[NonSerialized]
        public static string FieldApplyType = "ApplyType";

		/// <summary>
		/// 申请数量
		/// </summary>
		[NonSerialized]
        public static string FieldICount = "ICount";

		/// <summary>
		/// 申请方识别ID
		/// </summary>
		[NonSerialized]
        public static string FieldOperateID = "OperateID";

		/// <summary>
		/// 状态
		/// </summary>
		[NonSerialized]
        public static string FieldEnabled = "Enabled";

		/// <summary>
		/// 删除标记
		/// </summary>
		[NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

		/// <summary>
		/// 排序码
		/// </summary>
		[NonSerialized]
        public static string FieldSortCode = "SortCode";

		/// <summary>
		/// 备注
		/// </summary>
		[NonSerialized]
        public static string FieldDescription = "Description";

		/// <summary>
		/// 创建用户
		/// </summary>
		[NonSerialized]
        public static string FieldCreateBy = "CreateBy";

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
    }
}
