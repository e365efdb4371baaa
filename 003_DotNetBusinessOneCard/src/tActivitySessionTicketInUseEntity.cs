/*
 * Maps one row of the tActivitySessionTicketInUse table to an object. GetFrom reads each column by
 * the name held in its static Field* string, converts it with a BaseBusinessLogic converter and
 * stores it in a nullable property; it accepts either a DataRow or the current row of an
 * IDataReader. The DataRow and IDataReader constructors call GetFrom directly, while the DataTable
 * constructor goes through GetSingle, which reads only the first row. GetList wraps every row of a
 * table in a new entity. Each instance holds only its property backing fields, while TableName,
 * keyIsIdentity and the column-name strings are static and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tActivitySessionTicketInUseEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class tActivitySessionTicketInUseEntity : BaseEntity
	{
        /// <summary>
        /// Leaves every property null, for a record built in code or filled later through GetFrom.
        /// </summary>
        public tActivitySessionTicketInUseEntity()
		{}
        /// <summary>
        /// Copies the row through GetFrom, so the row must contain every column named by the Field*
        /// strings below.
        /// </summary>
        public tActivitySessionTicketInUseEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }
        /// <summary>
        /// Reads the reader's current row, so Read must already have returned true before this
        /// constructor runs.
        /// </summary>
        public tActivitySessionTicketInUseEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }
        /// <summary>
        /// Fills from the first row via GetSingle and discards its return value, so a null or empty
        /// table gives an entity whose properties are all still null, not a null reference.
        /// </summary>
        public tActivitySessionTicketInUseEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }
        /// <summary>
        /// Returns null for a null or row-less table and otherwise returns this, filled from row 0
        /// only; a table of 3 rows fills from the first and ignores the other two.
        /// </summary>
        public tActivitySessionTicketInUseEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0) { return null; }
            foreach (DataRow dr in dataTable.Rows)
            {
                GetFrom(dr);
                // Leaving after the first row keeps later rows from overwriting the values just
                // copied.
                break;
            }
            return this;
        }
        /// <summary>
        /// Creates one separate entity per row, in table order, and leaves this instance unchanged;
        /// an empty table gives an empty list, but the table must not be null, because, unlike
        /// GetSingle, nothing checks it before Rows is read.
        /// </summary>
        public List<tActivitySessionTicketInUseEntity> GetList(DataTable dataTable)
        {
            List<tActivitySessionTicketInUseEntity> entityList = new List<tActivitySessionTicketInUseEntity>();
            foreach (DataRow dr in dataTable.Rows)
            {
                entityList.Add(new tActivitySessionTicketInUseEntity(dr));
            }
            return entityList;
        }
		#region 属性设置
        /// <summary>
        /// Static and declared new, so it hides the BaseEntity member of the same name only when
        /// reached through this class; code that reaches it through the base type sees the base
        /// value.
        /// </summary>
        [NonSerialized]
        new public static string TableName = "tActivitySessionTicketInUse";
        /// <summary>
        /// Follows the same hiding rule as TableName, and being static it holds one value for all
        /// instances.
        /// </summary>
        [NonSerialized]
        new public static bool keyIsIdentity = true;
        
        /// <summary>
        /// Overwrites all 21 properties and returns this so the call can be chained. Columns are
        /// looked up by the Field* names, so a row missing one makes the DataRow indexer throw at
        /// that line; properties assigned before it keep their new values and the rest keep their
        /// old ones.
        /// </summary>
        public tActivitySessionTicketInUseEntity GetFrom(DataRow dataRow)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.ActivityID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivityID]);
            this.TActivitySessionID = BaseBusinessLogic.ConvertToString(dataRow[FieldTActivitySessionID]);
            this.AreaID = BaseBusinessLogic.ConvertToString(dataRow[FieldAreaID]);
            this.SeatType = BaseBusinessLogic.ConvertToString(dataRow[FieldSeatType]);
            // Kindno goes through ConvertToInt while the ID columns around it go through
            // ConvertToString, so the property type and this call must be changed together.
            this.Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
            this.TicketGroupID = BaseBusinessLogic.ConvertToString(dataRow[FieldTicketGroupID]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBodate]);
            this.IsSeat = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsSeat]);
            return this;
        }
        /// <summary>
        /// Mirrors the DataRow overload column for column. When adding a column, add it here, in
        /// the DataRow overload and in the Field* list, or entities filled from a reader and from a
        /// table will differ.
        /// </summary>
        public tActivitySessionTicketInUseEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.ActivityID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivityID]);
            this.TActivitySessionID = BaseBusinessLogic.ConvertToString(dataReader[FieldTActivitySessionID]);
            this.AreaID = BaseBusinessLogic.ConvertToString(dataReader[FieldAreaID]);
            this.SeatType = BaseBusinessLogic.ConvertToString(dataReader[FieldSeatType]);
            this.Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
            this.TicketGroupID = BaseBusinessLogic.ConvertToString(dataReader[FieldTicketGroupID]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBodate]);
            this.IsSeat = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsSeat]);
            return this;
        }

	    /// <summary>
	    /// 主键
        /// 长度:4
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>
        /// Nullable, so an entity from the parameterless constructor reports null here rather than
        /// 0.
        /// </summary>
        private int? m_Id;

	    /// <summary>
	    /// 编号
        /// 长度:32
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get { return m_Code; }
            set { m_Code = value; }
        }
        private string m_Code;

	    /// <summary>
	    /// 名称
        /// 长度:50
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        private string m_Name;

	    /// <summary>
	    /// 所属活动ID
        /// 长度:50
        /// </summary>
        [Column("ActivityID", "所属活动ID")]
        public string ActivityID
        {
            get { return m_ActivityID; }
            set { m_ActivityID = value; }
        }
        private string m_ActivityID;

	    /// <summary>
	    /// 使用场次id
        /// 长度:50
        /// </summary>
        [Column("TActivitySessionID", "使用场次id")]
        public string TActivitySessionID
        {
            get { return m_TActivitySessionID; }
            set { m_TActivitySessionID = value; }
        }
        private string m_TActivitySessionID;

	    /// <summary>
	    /// 场次区域id
        /// 长度:50
        /// </summary>
        [Column("AreaID", "场次区域id")]
        public string AreaID
        {
            get { return m_AreaID; }
            set { m_AreaID = value; }
        }
        private string m_AreaID;

	    /// <summary>
	    /// 座位类型
        /// 长度:50
        /// </summary>
        [Column("SeatType", "座位类型")]
        public string SeatType
        {
            get { return m_SeatType; }
            set { m_SeatType = value; }
        }
        private string m_SeatType;

	    /// <summary>
	    /// 票类ID
        /// 长度:4
        /// </summary>
        [Column("Kindno", "票类ID")]
        public int? Kindno
        {
            get { return m_Kindno; }
            set { m_Kindno = value; }
        }
        /// <summary>
        /// Stored as int? unlike the string IDs; GetFrom fills it through ConvertToInt in both
        /// overloads.
        /// </summary>
        private int? m_Kindno;

	    /// <summary>
	    /// 票类所属分组ID
        /// 长度:50
        /// </summary>
        [Column("TicketGroupID", "票类所属分组ID")]
        public string TicketGroupID
        {
            get { return m_TicketGroupID; }
            set { m_TicketGroupID = value; }
        }
        private string m_TicketGroupID;

	    /// <summary>
	    /// 描述
        /// 长度:50
        /// </summary>
        [Column("Description", "描述")]
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        private string m_Description;

	    /// <summary>
	    /// 有效
        /// 长度:4
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
        private int? m_Enabled;

	    /// <summary>
	    /// 删除标记
        /// 长度:4
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return m_DeletionStateCode; }
            set { m_DeletionStateCode = value; }
        }
        private int? m_DeletionStateCode;

	    /// <summary>
	    /// 排序码
        /// 长度:4
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return m_SortCode; }
            set { m_SortCode = value; }
        }
        private int? m_SortCode;

	    /// <summary>
	    /// 创建日期
        /// 长度:8
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return m_CreateOn; }
            set { m_CreateOn = value; }
        }
        private DateTime? m_CreateOn;

	    /// <summary>
	    /// 创建用户主键
        /// 长度:50
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return m_CreateUserId; }
            set { m_CreateUserId = value; }
        }
        private string m_CreateUserId;

	    /// <summary>
	    /// 创建用户
        /// 长度:50
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return m_CreateBy; }
            set { m_CreateBy = value; }
        }
        private string m_CreateBy;

	    /// <summary>
	    /// 修改日期
        /// 长度:8
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return m_ModifiedOn; }
            set { m_ModifiedOn = value; }
        }
        private DateTime? m_ModifiedOn;

	    /// <summary>
	    /// 修改用户主键
        /// 长度:50
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return m_ModifiedUserId; }
            set { m_ModifiedUserId = value; }
        }
        private string m_ModifiedUserId;

	    /// <summary>
	    /// 修改用户
        /// 长度:50
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return m_ModifiedBy; }
            set { m_ModifiedBy = value; }
        }
        private string m_ModifiedBy;

	    /// <summary>
	    /// 排班日期
        /// 长度:8
        /// </summary>
        [Column("Bodate", "排班日期")]
        public DateTime? Bodate
        {
            get { return m_Bodate; }
            set { m_Bodate = value; }
        }
        /// <summary>
        /// Filled through ConvertToDateTime like CreateOn and ModifiedOn; it stays null until
        /// GetFrom runs.
        /// </summary>
        private DateTime? m_Bodate;

	    /// <summary>
	    /// 是否有座
        /// 长度:4
        /// </summary>
        [Column("IsSeat", "是否有座")]
        public int? IsSeat
        {
            get { return m_IsSeat; }
            set { m_IsSeat = value; }
        }
        /// <summary>
        /// Held as int? rather than bool, so any value ConvertToInt returns is stored unchanged.
        /// </summary>
        private int? m_IsSeat;
		#endregion

		#region 设置数据库字段名称，便于与其它表合并查询时使用
        /// <summary>
        /// These strings are the indexer keys for both GetFrom overloads, so each must match its
        /// database column name exactly; renaming one changes which column is read.
        /// </summary>
        [NonSerialized]
        new public static string FieldId = "Id";
        [NonSerialized]
        new public static string FieldCode = "Code";
        [NonSerialized]
        new public static string FieldName = "Name";
        [NonSerialized]
        new public static string FieldActivityID = "ActivityID";
        [NonSerialized]
        new public static string FieldTActivitySessionID = "TActivitySessionID";
        [NonSerialized]
        new public static string FieldAreaID = "AreaID";
        [NonSerialized]
        new public static string FieldSeatType = "SeatType";
        [NonSerialized]
        new public static string FieldKindno = "Kindno";
        [NonSerialized]
        new public static string FieldTicketGroupID = "TicketGroupID";
        [NonSerialized]
        new public static string FieldDescription = "Description";
        [NonSerialized]
        new public static string FieldEnabled = "Enabled";
        [NonSerialized]
        new public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        new public static string FieldSortCode = "SortCode";
        [NonSerialized]
        new public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        new public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        new public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        new public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        new public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        new public static string FieldModifiedBy = "ModifiedBy";
        [NonSerialized]
        new public static string FieldBodate = "Bodate";
        /// <summary>
        /// The last of the 21 names and the one GetFrom reads last; each added column needs its own
        /// entry here.
        /// </summary>
        [NonSerialized]
        new public static string FieldIsSeat = "IsSeat";
		#endregion
	}
}
