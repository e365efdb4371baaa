/*
 * Holds one locker operation record in memory and fills it from ADO.NET data. The public static
 * Field strings name the table's columns, and both GetFrom overloads use them to look up each
 * column by name. Each value goes through a BaseBusinessLogic converter into a nullable property,
 * and the method returns the same instance. GetSingle reads only the first row of a DataTable, and
 * GetList builds a new entity for each row. The DataRow, reader and table constructors just hand
 * their argument to these methods. The static strings are shared by every instance in the process,
 * so changing one affects all lookups.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 储物柜操作记录
    /// </summary>
    [Serializable]
    public class LockerOperRecordEntity : BaseEntity
    {
        /// <summary>
        /// LockerOperRecordEntity
        /// </summary>
		public LockerOperRecordEntity()
		{}

        /// <summary>
        /// TableName
        /// </summary>
        [NonSerialized]
        public static string TableName = "LockerOperRecord";

        /// <summary>
        /// keyIsIdentity
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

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
        /// 任务类型
        /// </summary>
        [NonSerialized]
        public static string FieldWorkType = "WorkType";

        /// <summary>
        /// 储物柜ID
        /// </summary>
        [NonSerialized]
        public static string FieldLockerID = "LockerID";

        /// <summary>
        /// 柜门ID
        /// </summary>
        [NonSerialized]
        public static string FieldTequip_detail_Id = "Tequip_detail_Id";

        /// <summary>
        /// 柜门编号
        /// </summary>
        [NonSerialized]
        public static string FieldDoorcode = "Doorcode";

        /// <summary>
        /// 用户ID
        /// </summary>
        [NonSerialized]
        public static string FieldUserID = "UserID";

        /// <summary>
        /// 门票票号
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";

        /// <summary>
        /// 任务生成时间
        /// </summary>
        [NonSerialized]
        public static string FieldActTime = "ActTime";

        /// <summary>
        /// 照片信息
        /// </summary>
        [NonSerialized]
        public static string FieldTaxcode = "Taxcode";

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

        #region 字段

        /// <summary>
        /// Backing field for Id. Like every nullable field here it starts as null, so an entity
        /// built with the parameterless constructor has no key until a value is set or GetFrom
        /// reads one.
        /// </summary>
        private System.Nullable<int> id;
		/// <summary>
        /// 主键
		/// </summary>
		[ColumnAttribute("Id", "主键")]
        public System.Nullable<int> Id
        {
            get { return id; }
            set { id = value; }
        }

        
        /// <summary>
        /// String fields start as null rather than empty. GetFrom replaces each one with whatever
        /// ConvertToString returns for its column.
        /// </summary>
        private string code;
		/// <summary>
        /// 编号
		/// </summary>
		[ColumnAttribute("Code", "编号")]
		
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        
        private string name;
		/// <summary>
        /// 名称
		/// </summary>
		[ColumnAttribute("Name", "名称")]
		
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        
        /// <summary>
        /// Kept as a nullable int and filled through ConvertToInt. The same converter is used for
        /// every int-valued column in this class.
        /// </summary>
        private System.Nullable<int> worktype;
		/// <summary>
        /// 任务类型
		/// </summary>
		[ColumnAttribute("WorkType", "任务类型")]
		
        public System.Nullable<int> WorkType
        {
            get { return worktype; }
            set { worktype = value; }
        }

        
        private System.Nullable<int> lockerid;
		/// <summary>
        /// 储物柜ID
		/// </summary>
		[ColumnAttribute("LockerID", "储物柜ID")]
		
        public System.Nullable<int> LockerID
        {
            get { return lockerid; }
            set { lockerid = value; }
        }

        
        /// <summary>
        /// GetFrom looks up the string stored in FieldTequip_detail_Id, not this property's name.
        /// That string must match the database column exactly, and renaming the property alone
        /// changes nothing in the lookup.
        /// </summary>
        private System.Nullable<int> tequip_detail_id;
		/// <summary>
        /// 柜门ID
		/// </summary>
		[ColumnAttribute("Tequip_detail_Id", "柜门ID")]
		
        public System.Nullable<int> Tequip_detail_Id
        {
            get { return tequip_detail_id; }
            set { tequip_detail_id = value; }
        }

        
        private string doorcode;
		/// <summary>
        /// 柜门编号
		/// </summary>
		[ColumnAttribute("Doorcode", "柜门编号")]
		
        public string Doorcode
        {
            get { return doorcode; }
            set { doorcode = value; }
        }

        
        /// <summary>
        /// An int here, whereas CreateUserId and ModifiedUserId below are strings. Code that
        /// compares a user key with those audit keys must convert one side first.
        /// </summary>
        private System.Nullable<int> userid;
		/// <summary>
        /// 用户ID
		/// </summary>
		[ColumnAttribute("UserID", "用户ID")]
		
        public System.Nullable<int> UserID
        {
            get { return userid; }
            set { userid = value; }
        }

        
        private string cardno;
		/// <summary>
        /// 门票票号
		/// </summary>
		[ColumnAttribute("Cardno", "门票票号")]
		
        public string Cardno
        {
            get { return cardno; }
            set { cardno = value; }
        }

        
        /// <summary>
        /// Nullable DateTime filled by ConvertToDateTime, the converter shared with CreateOn and
        /// ModifiedOn.
        /// </summary>
        private System.Nullable<System.DateTime> acttime;
		/// <summary>
        /// 任务生成时间
		/// </summary>
		[ColumnAttribute("ActTime", "任务生成时间")]
		
        public System.Nullable<System.DateTime> ActTime
        {
            get { return acttime; }
            set { acttime = value; }
        }

        
        private string taxcode;
		/// <summary>
        /// 照片信息
		/// </summary>
		[ColumnAttribute("Taxcode", "照片信息")]
		
        public string Taxcode
        {
            get { return taxcode; }
            set { taxcode = value; }
        }

        
        private System.Nullable<int> sortcode;
		/// <summary>
        /// 顺序码
		/// </summary>
		[ColumnAttribute("SortCode", "顺序码")]
		
        public System.Nullable<int> SortCode
        {
            get { return sortcode; }
            set { sortcode = value; }
        }

        
        /// <summary>
        /// Stored as a plain nullable int. Nothing in this class filters rows by it or interprets
        /// its values.
        /// </summary>
        private System.Nullable<int> deletionstatecode;
		/// <summary>
        /// 删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		
        public System.Nullable<int> DeletionStateCode
        {
            get { return deletionstatecode; }
            set { deletionstatecode = value; }
        }

        
        /// <summary>
        /// An int rather than a bool, so any test against it must compare numbers, not truth
        /// values.
        /// </summary>
        private System.Nullable<int> enabled;
		/// <summary>
        /// 有效
		/// </summary>
		[ColumnAttribute("Enabled", "有效")]
		
        public System.Nullable<int> Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        
        private string description;
		/// <summary>
        /// 备注
		/// </summary>
		[ColumnAttribute("Description", "备注")]
		
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        
        private System.Nullable<System.DateTime> createon;
		/// <summary>
        /// 创建日期
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		
        public System.Nullable<System.DateTime> CreateOn
        {
            get { return createon; }
            set { createon = value; }
        }

        
        /// <summary>
        /// Creator key kept as text and read with ConvertToString, unlike the int-valued Id and
        /// UserID.
        /// </summary>
        private string createuserid;
		/// <summary>
        /// 创建用户主键
		/// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		
        public string CreateUserId
        {
            get { return createuserid; }
            set { createuserid = value; }
        }

        
        private string createby;
		/// <summary>
        /// 创建用户
		/// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
		
        public string CreateBy
        {
            get { return createby; }
            set { createby = value; }
        }

        
        private System.Nullable<System.DateTime> modifiedon;
		/// <summary>
        /// 修改日期
		/// </summary>
		[ColumnAttribute("ModifiedOn", "修改日期")]
		
        public System.Nullable<System.DateTime> ModifiedOn
        {
            get { return modifiedon; }
            set { modifiedon = value; }
        }

        
        private string modifieduserid;
		/// <summary>
        /// 修改用户主键
		/// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		
        public string ModifiedUserId
        {
            get { return modifieduserid; }
            set { modifieduserid = value; }
        }

        
        private string modifiedby;
		/// <summary>
        /// 修改用户
		/// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		
        public string ModifiedBy
        {
            get { return modifiedby; }
            set { modifiedby = value; }
        }


        #endregion


        #region GetFrom

        /// <summary>
        /// 从DataRow中获取实体，一般用在循环时实例化
        /// </summary>
        public LockerOperRecordEntity(DataRow dataRow)
        {
            // Fills every property from the row. The DataRow indexer throws if a named column is
            // missing from the row's table, so the table must carry all the Field columns.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 从DataReader中获取实体，一般用在循环时实例化
        /// </summary>
        public LockerOperRecordEntity(IDataReader dataReader)
        {
            // The reader must already be positioned on a record, meaning Read has returned true.
            // This constructor does not advance it.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 从DataTable中获取实体，Table中必须只有一条数据
        /// </summary>
        public LockerOperRecordEntity(DataTable dataTable)
        {
            // The value GetSingle returns is discarded here. A null or empty table therefore
            // yields an entity whose properties all stay null, not a null reference.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 从DataTable中获取实体，Table中必须只有一条数据
        /// </summary>
        public LockerOperRecordEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with no rows both return null. In that case no property of
            // this instance is touched.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // Only the first row is read, because the break ends the loop. With three rows,
                // for example, the entity reflects row 0, and rows 1 and 2 are ignored without any
                // error.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    GetFrom(dataRow);
                    break;
                }
                // Returns this instance, now filled, not a new entity.
                return this;
            }
        }

        /// <summary>
        /// 从DataTable中获取实体集合
        /// </summary>
        public System.Collections.Generic.List<LockerOperRecordEntity> GetList(DataTable dataTable)
        {
            // Works only on the argument and never reads or changes this instance's properties.
            // There is no null check here, so a null table throws on Rows; an empty table yields
            // an empty list. Row order is kept in the list.
            System.Collections.Generic.List<LockerOperRecordEntity> list = new System.Collections.Generic.List<LockerOperRecordEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // A new entity for each row keeps the list items independent. Filling one shared
                // instance would leave every element showing the last row.
                list.Add(new LockerOperRecordEntity(dataRow));
            }
            return list;
        }


        /// <summary>
        /// 从datarow中获取实体，该方法为单行方法
        /// </summary>
        public LockerOperRecordEntity GetFrom(DataRow dataRow)
        {
            // Every property is overwritten, so an entity filled earlier keeps nothing of its old
            // values. Each lookup uses the column name held in the matching static Field constant.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            WorkType = BaseBusinessLogic.ConvertToInt(dataRow[FieldWorkType]);
            LockerID = BaseBusinessLogic.ConvertToInt(dataRow[FieldLockerID]);
            Tequip_detail_Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldTequip_detail_Id]);
            Doorcode = BaseBusinessLogic.ConvertToString(dataRow[FieldDoorcode]);
            UserID = BaseBusinessLogic.ConvertToInt(dataRow[FieldUserID]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            // Date columns go through ConvertToDateTime into nullable DateTime properties. The
            // same applies to CreateOn and ModifiedOn below.
            ActTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldActTime]);
            Taxcode = BaseBusinessLogic.ConvertToString(dataRow[FieldTaxcode]);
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
            // Returning this lets a caller construct and fill an entity in a single expression.
            return this;
        }

        /// <summary>
        /// 从datareader的当前记录中获取实体
        /// </summary>
        public LockerOperRecordEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column, reading only the reader's current
            // record. A column added to the entity must be added to both overloads, or one source
            // will leave it null.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            WorkType = BaseBusinessLogic.ConvertToInt(dataReader[FieldWorkType]);
            LockerID = BaseBusinessLogic.ConvertToInt(dataReader[FieldLockerID]);
            Tequip_detail_Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldTequip_detail_Id]);
            Doorcode = BaseBusinessLogic.ConvertToString(dataReader[FieldDoorcode]);
            UserID = BaseBusinessLogic.ConvertToInt(dataReader[FieldUserID]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            ActTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldActTime]);
            Taxcode = BaseBusinessLogic.ConvertToString(dataReader[FieldTaxcode]);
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
            // Returns the same instance, so a loop over a reader can create and fill one entity
            // per record in one expression.
            return this;
        }

        #endregion

    }
}
