/*
 * Copies one record of the t_LockerOpenRecord table into a serializable object whose properties
 * are all nullable. Values come from a DataRow, an IDataReader, or the first row of a DataTable,
 * and each path ends in a GetFrom overload. GetFrom looks up every column by the name held in a
 * public static Field string and converts it with BaseBusinessLogic helpers, so those strings and
 * the query's column list must agree. The DataRow, IDataReader and DataTable constructors forward
 * to GetFrom or GetSingle, and GetList repeats the DataRow path once per row. The static TableName
 * and Field strings are shared by every instance and hold no per-object state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{	
	/// <summary>
	/// tLockerOpenRecordEntity
    /// 储物柜的开门记录 (BaseEntity)
	/// </summary>
	[Serializable]
    public class tLockerOpenRecordEntity : BaseEntity
    {
        /// <summary>
        /// tLockerOpenRecordEntity
        /// </summary>
        public tLockerOpenRecordEntity()
		{}
        
        #region Model
        
        /// <summary>
        /// Backing field for Id. Like every backing field here it starts as null and stays null
        /// until the setter or a GetFrom call fills it, so a default-constructed entity carries no
        /// values at all.
        /// </summary>
        private int? _id; 
        /// <summary>
        /// 主键
        /// 数据库字段信息: Id int(10,0), 允许空, 默认值[((0))]
        /// </summary>
        [ColumnAttribute("Id","主键")]
        public int? Id
        {
            get{ return _id; }
            set{ _id = value; }
        }
        
        private string _name; 
        /// <summary>
        /// 开柜人名称
        /// 数据库字段信息: Name nvarchar(100,0), 允许空
        /// </summary>
        [ColumnAttribute("Name","开柜人名称")]
        public string Name
        {
            get{ return _name; }
            set{ _name = value; }
        }
        
        private string _code; 
        /// <summary>
        /// 编号
        /// 数据库字段信息: Code nvarchar(100,0), 允许空
        /// </summary>
        [ColumnAttribute("Code","编号")]
        public string Code
        {
            get{ return _code; }
            set{ _code = value; }
        }
        
        /// <summary>
        /// LockerID and DoorID are independent nullable integers copied as read. Nothing in this
        /// class checks that the door belongs to the locker.
        /// </summary>
        private int? _lockerid; 
        /// <summary>
        /// 储物柜ID
        /// 数据库字段信息: LockerID int(10,0), 允许空
        /// </summary>
        [ColumnAttribute("LockerID","储物柜ID")]
        public int? LockerID
        {
            get{ return _lockerid; }
            set{ _lockerid = value; }
        }
        
        private int? _doorid; 
        /// <summary>
        /// 箱子编号
        /// 数据库字段信息: DoorID int(10,0), 允许空
        /// </summary>
        [ColumnAttribute("DoorID","箱子编号")]
        public int? DoorID
        {
            get{ return _doorid; }
            set{ _doorid = value; }
        }
        
        /// <summary>
        /// Filled from the OpenTime column by ConvertToDateTime in both GetFrom overloads. It is
        /// kept apart from CreateOn, which each overload reads from its own column.
        /// </summary>
        private DateTime? _opentime; 
        /// <summary>
        /// 开门时间
        /// 数据库字段信息: OpenTime datetime(23,3), 允许空
        /// </summary>
        [ColumnAttribute("OpenTime","开门时间")]
        public DateTime? OpenTime
        {
            get{ return _opentime; }
            set{ _opentime = value; }
        }
        
        private string _openuserid; 
        /// <summary>
        /// 开柜权限ID
        /// 数据库字段信息: OpenUserID nvarchar(200,0), 允许空
        /// </summary>
        [ColumnAttribute("OpenUserID","开柜权限ID")]
        public string OpenUserID
        {
            get{ return _openuserid; }
            set{ _openuserid = value; }
        }
        
        /// <summary>
        /// OpenType and the Enabled field below are stored as raw integers. This class defines no
        /// named values for them and accepts any integer or null.
        /// </summary>
        private int? _opentype; 
        /// <summary>
        /// 开门方式
        /// 数据库字段信息: OpenType int(10,0), 允许空, 默认值[((0))]
        /// </summary>
        [ColumnAttribute("OpenType","开门方式")]
        public int? OpenType
        {
            get{ return _opentype; }
            set{ _opentype = value; }
        }
        
        private int? _enabled; 
        /// <summary>
        /// 开柜类型
        /// 数据库字段信息: Enabled int(10,0), 允许空
        /// </summary>
        [ColumnAttribute("Enabled","开柜类型")]
        public int? Enabled
        {
            get{ return _enabled; }
            set{ _enabled = value; }
        }
        
        private int? _deletionstatecode; 
        /// <summary>
        /// 删除标记
        /// 数据库字段信息: DeletionStateCode int(10,0), 允许空
        /// </summary>
        [ColumnAttribute("DeletionStateCode","删除标记")]
        public int? DeletionStateCode
        {
            get{ return _deletionstatecode; }
            set{ _deletionstatecode = value; }
        }

        private int? _sortcode; 
        /// <summary>
        /// 排序码
        /// 数据库字段信息: SortCode int(10,0), 允许空
        /// </summary>
        [ColumnAttribute("SortCode","排序码")]
        public int? SortCode
        {
            get{ return _sortcode; }
            set{ _sortcode = value; }
        }

        private string _description; 
        /// <summary>
        /// 描述
        /// 数据库字段信息: Description nvarchar(4000,0), 允许空
        /// </summary>
        [ColumnAttribute("Description","描述")]
        public string Description
        {
            get{ return _description; }
            set{ _description = value; }
        }
        
        private DateTime? _createon; 
        /// <summary>
        /// 创建日期
        /// 数据库字段信息: CreateOn datetime(23,3), 允许空
        /// </summary>
        [ColumnAttribute("CreateOn","创建日期")]
        public DateTime? CreateOn
        {
            get{ return _createon; }
            set{ _createon = value; }
        }
        
        private string _createuserid; 
        /// <summary>
        /// 创建用户主键
        /// 数据库字段信息: CreateUserId nvarchar(50,0), 允许空
        /// </summary>
        [ColumnAttribute("CreateUserId","创建用户主键")]
        public string CreateUserId
        {
            get{ return _createuserid; }
            set{ _createuserid = value; }
        }
        
        private string _createby; 
        /// <summary>
        /// 创建用户
        /// 数据库字段信息: CreateBy nvarchar(50,0), 允许空
        /// </summary>
        [ColumnAttribute("CreateBy","创建用户")]
        public string CreateBy
        {
            get{ return _createby; }
            set{ _createby = value; }
        }
        
        private DateTime? _modifiedon; 
        /// <summary>
        /// 修改日期
        /// 数据库字段信息: ModifiedOn datetime(23,3), 允许空
        /// </summary>
        [ColumnAttribute("ModifiedOn","修改日期")]
        public DateTime? ModifiedOn
        {
            get{ return _modifiedon; }
            set{ _modifiedon = value; }
        }
        
        private string _modifieduserid; 
        /// <summary>
        /// 修改用户主键
        /// 数据库字段信息: ModifiedUserId nvarchar(50,0), 允许空
        /// </summary>
        [ColumnAttribute("ModifiedUserId","修改用户主键")]
        public string ModifiedUserId
        {
            get{ return _modifieduserid; }
            set{ _modifieduserid = value; }
        }
        
        private string _modifiedby; 
        /// <summary>
        /// 修改用户
        /// 数据库字段信息: ModifiedBy nvarchar(50,0), 允许空
        /// </summary>
        [ColumnAttribute("ModifiedBy","修改用户")]
        public string ModifiedBy
        {
            get{ return _modifiedby; }
            set{ _modifiedby = value; }
        }
        
        private string _taxcode; 
        /// <summary>
        /// 指纹或人脸信息
        /// 数据库字段信息: TaxCode nvarchar(100,0), 允许空
        /// </summary>
        [ColumnAttribute("TaxCode","指纹或人脸信息")]
        public string TaxCode
        {
            get{ return _taxcode; }
            set{ _taxcode = value; }
        }
        
        #endregion Model

        #region 拓展方法
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public tLockerOpenRecordEntity(DataRow dataRow)
        {
            // Fills every property from the given row at once. The row's table must contain all
            // nineteen columns named by the Field strings, because the DataRow indexer throws
            // ArgumentException for a column name it does not know.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public tLockerOpenRecordEntity(IDataReader dataReader)
        {
            // Reads only the reader's current record, so the caller must already have called Read
            // and received true. This constructor neither advances nor closes the reader.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public tLockerOpenRecordEntity(DataTable dataTable)
        {
            // Copies the first row of the table into the new object. GetSingle's null result for a
            // null or empty table is discarded here, so such a table yields an entity whose
            // properties are all still null, not a null reference.
            GetSingle(dataTable);
        }
        
        /// <summary>
        /// GetSingle
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public tLockerOpenRecordEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with no rows are treated alike. Both give null and leave
            // this object's properties as they were; the null test comes first so Rows is never
            // read on a null table.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop with an immediate break reads only the first row. For a table of three
            // rows, rows two and three are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance it filled, so new
            // tLockerOpenRecordEntity().GetSingle(table) gives either null or that filled object.
            return this;
        }
        /// <summary>
        /// GetList
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public List<tLockerOpenRecordEntity> GetList(DataTable dataTable)
        {
            // Builds its result from fresh objects and neither reads nor changes the instance it
            // is called on. An empty table gives an empty list, and the caller must pass a
            // non-null table because dataTable.Rows is read without a check.
            List<tLockerOpenRecordEntity> listEntity = new List<tLockerOpenRecordEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor and so through GetFrom. List order
                // therefore matches row order, and every element is a separate object.
                listEntity.Add(new tLockerOpenRecordEntity(dataRow));
            }

            return listEntity;
        }

        /// <summary>
        /// GetFrom
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public tLockerOpenRecordEntity GetFrom(DataRow dataRow)
        {
            // Each property is overwritten from its column, found by the name in the matching
            // static Field string. Because those strings are static and assignable, changing one
            // changes the column read for every instance. Calling GetFrom again on the same object
            // replaces all nineteen values, so nothing carries over from an earlier row.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            LockerID = BaseBusinessLogic.ConvertToInt(dataRow[FieldLockerID]);
            DoorID = BaseBusinessLogic.ConvertToInt(dataRow[FieldDoorID]);
            // The assignments do not depend on one another, so their order has no effect. Adding a
            // column means adding a property, a Field string and a line in both GetFrom overloads.
            OpenTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldOpenTime]);
            OpenUserID = BaseBusinessLogic.ConvertToString(dataRow[FieldOpenUserID]);
            OpenType = BaseBusinessLogic.ConvertToInt(dataRow[FieldOpenType]);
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
            TaxCode = BaseBusinessLogic.ConvertToString(dataRow[FieldTaxCode]);
            // Returning this lets a caller fill and use an object in one expression, such as
            // list.Add(new tLockerOpenRecordEntity().GetFrom(row)).
            return this;
        }

        /// <summary>
        /// GetFrom
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public tLockerOpenRecordEntity GetFrom(IDataReader dataReader)
        {
            // Applies the same mapping as the DataRow overload to the reader's current record. The
            // two overloads must be kept in step, because the constructors send rows and readers
            // to different ones and a difference would make the same record load differently.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            LockerID = BaseBusinessLogic.ConvertToInt(dataReader[FieldLockerID]);
            DoorID = BaseBusinessLogic.ConvertToInt(dataReader[FieldDoorID]);
            OpenTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldOpenTime]);
            OpenUserID = BaseBusinessLogic.ConvertToString(dataReader[FieldOpenUserID]);
            OpenType = BaseBusinessLogic.ConvertToInt(dataReader[FieldOpenType]);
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
            TaxCode = BaseBusinessLogic.ConvertToString(dataReader[FieldTaxCode]);
            return this;
        }


        #endregion
		
		#region 构建表字段信息		

		/// <summary>
		/// 实体类所对应的数据库的表名
		/// </summary>
		[NonSerialized]
	    public static string TableName="t_LockerOpenRecord";

		/// <summary>
		/// 主键是否为自增列
		/// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        
		/// <summary>
		/// Id
		/// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
		/// <summary>
		/// Name
		/// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
		/// <summary>
		/// Code
		/// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
		/// <summary>
		/// LockerID
		/// </summary>
        [NonSerialized]
        public static string FieldLockerID = "LockerID";
		/// <summary>
		/// DoorID
		/// </summary>
        [NonSerialized]
        public static string FieldDoorID = "DoorID";
		/// <summary>
		/// OpenTime
		/// </summary>
        [NonSerialized]
        public static string FieldOpenTime = "OpenTime";
		/// <summary>
		/// OpenUserID
		/// </summary>
        [NonSerialized]
        public static string FieldOpenUserID = "OpenUserID";
		/// <summary>
		/// OpenType
		/// </summary>
        [NonSerialized]
        public static string FieldOpenType = "OpenType";
		/// <summary>
		/// Enabled
		/// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
		/// <summary>
		/// DeletionStateCode
		/// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
		/// <summary>
		/// SortCode
		/// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
		/// <summary>
		/// Description
		/// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
		/// <summary>
		/// CreateOn
		/// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
		/// <summary>
		/// CreateUserId
		/// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
		/// <summary>
		/// CreateBy
		/// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
		/// <summary>
		/// ModifiedOn
		/// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
		/// <summary>
		/// ModifiedUserId
		/// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
		/// <summary>
		/// ModifiedBy
		/// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
		/// <summary>
		/// TaxCode
		/// </summary>
        [NonSerialized]
        public static string FieldTaxCode = "TaxCode";
		#endregion		
    }
}
