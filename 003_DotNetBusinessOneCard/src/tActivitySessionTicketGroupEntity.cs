/*
 * Maps one row of the tActivitySessionTicketGroup table onto a serializable object holding a
 * numeric key, a session reference and two session date columns. Constructors that take data hand
 * off to GetFrom or GetSingle. Each GetFrom reads every column by the name in a static Field*
 * string and converts it with a BaseBusinessLogic helper before assigning the property. GetList
 * turns a whole table into new instances, one per row, and GetSingle fills the current instance
 * from the first row only. The static names and the keyIsIdentity flag are shared by all
 * instances.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Security.Cryptography;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 数据实体 tActivitySessionTicketGroupEntity  <see cref="tActivitySessionTicketGroupEntity" />
	/// </summary>
	[Serializable]
	public class tActivitySessionTicketGroupEntity: BaseEntity
	{
        #region 构造函数
        /// <summary>
        /// 数据实体 tActivitySessionTicketGroupEntity
        /// </summary>
		public tActivitySessionTicketGroupEntity()
		{
		}
        /// <summary>
        /// 数据实体 tActivitySessionTicketGroupEntity
        /// </summary>
		public tActivitySessionTicketGroupEntity(DataRow dataRow)
		{
		    // If a mapped column is missing, the DataRow indexer throws and the exception leaves
		    // the constructor, so no instance is returned.
		    GetFrom(dataRow);
		}
        /// <summary>
        /// 数据实体 tActivitySessionTicketGroupEntity
        /// </summary>
		public tActivitySessionTicketGroupEntity(IDataReader dataReader)
		{
		    // Reads the current record only. The caller must already have called Read() and
		    // remains responsible for advancing and closing the reader.
		    GetFrom(dataReader);
		}
        /// <summary>
        /// 数据实体 tActivitySessionTicketGroupEntity
        /// </summary>
		public tActivitySessionTicketGroupEntity(DataTable dataTable)
		{
		    // GetSingle's result is ignored, so a null or empty table leaves a constructed
		    // instance with every property at its default null.
		    GetSingle(dataTable);
		}

        /// <summary>
        /// Returns null for a null or row-less table without changing this instance. Otherwise it
        /// copies the first row in and returns this. A table with two rows yields only the values
        /// of Rows[0].
        /// </summary>
        public tActivitySessionTicketGroupEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Breaking at once limits the copy to the first row.
                break;
            }
            return this;
        }

        /// <summary>
        /// Needs a non-null table because Rows is read directly; an empty table returns an empty
        /// list. The result holds new instances in row order, and this instance is not changed.
        /// </summary>
        public List<tActivitySessionTicketGroupEntity> GetList(DataTable dataTable)
        {
            List<tActivitySessionTicketGroupEntity> tActivitySessionTicketGroupEntityList = new List<tActivitySessionTicketGroupEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                tActivitySessionTicketGroupEntityList.Add(new tActivitySessionTicketGroupEntity(dataRow));
            }
            return tActivitySessionTicketGroupEntityList;
        }

        /// <summary>
        /// 获取数据实体
        /// </summary>
        public tActivitySessionTicketGroupEntity GetFrom(DataRow dataRow)
        {
            // Id is converted with ConvertToInt to match the int? property and the true
            // keyIsIdentity flag, unlike the string key of the ticket entity.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            SessionID = BaseBusinessLogic.ConvertToString(dataRow[FieldSessionID]);
            // SessionSaleDT1 and SessionSaleDT2 are read independently; nothing here checks that
            // the first is not later than the second.
            SessionSaleDT1 = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldSessionSaleDT1]);
            SessionSaleDT2 = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldSessionSaleDT2]);
            SessionNM = BaseBusinessLogic.ConvertToString(dataRow[FieldSessionNM]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returns the same instance so calls can be chained.
            return this;
        }
        /// <summary>
        /// 获取数据实体
        /// </summary>
        public tActivitySessionTicketGroupEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column. Both lists need the same edits so
            // either source yields the same entity.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            SessionID = BaseBusinessLogic.ConvertToString(dataReader[FieldSessionID]);
            SessionSaleDT1 = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldSessionSaleDT1]);
            SessionSaleDT2 = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldSessionSaleDT2]);
            SessionNM = BaseBusinessLogic.ConvertToString(dataReader[FieldSessionNM]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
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
        /// These names are static and not readonly, so a run-time assignment changes them for all
        /// instances and both GetFrom overloads. Static fields are not part of an instance's
        /// serialized state.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tActivitySessionTicketGroup";
        /// <summary>
        /// True here, where Id is the int? column; the ticket entity keeps false with a string Id.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        /// <summary>
        /// Each Field* string equals the first argument of the Column attribute on the matching
        /// property.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// In this table's field list Code comes before Name, the reverse of the ticket entity, and
        /// both GetFrom overloads follow the same order.
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldSessionID = "SessionID";
        [NonSerialized]
        public static string FieldSessionSaleDT1 = "SessionSaleDT1";
        [NonSerialized]
        public static string FieldSessionSaleDT2 = "SessionSaleDT2";
        [NonSerialized]
        public static string FieldSessionNM = "SessionNM";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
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
        /// Nullable, so an instance built without data, or from an empty table, carries no Id
        /// rather than zero.
        /// </summary>
        private int? id;
        /// <summary>
        /// 主键 int 10
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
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
        /// Like Id, this and the properties below are pass-through wrappers with no validation, so
        /// any value, including null, is stored as given.
        /// </summary>
        private string code;
        /// <summary>
        /// 编号 varchar2 36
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

        private string name;
        /// <summary>
        /// 名称 nvarchar 80
        /// </summary>
        [Column("Name", "名称")]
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

        private string sessionID;
        /// <summary>
        /// 场次ID varchar2 36
        /// </summary>
        [Column("SessionID", "场次ID")]
        public string SessionID
        {
            get
            {
                return sessionID;
            }
            set
            {
                sessionID = value;
            }
        }

        /// <summary>
        /// Both session date fields are nullable, and this class keeps no ordering between them.
        /// </summary>
        private DateTime? sessionSaleDT1;
        /// <summary>
        /// 场次销售时间起 datetime 8
        /// </summary>
        [Column("SessionSaleDT1", "场次销售时间起")]
        public DateTime? SessionSaleDT1
        {
            get
            {
                return sessionSaleDT1;
            }
            set
            {
                sessionSaleDT1 = value;
            }
        }

        private DateTime? sessionSaleDT2;
        /// <summary>
        /// 场次销售时间止 datetime 8
        /// </summary>
        [Column("SessionSaleDT2", "场次销售时间止")]
        public DateTime? SessionSaleDT2
        {
            get
            {
                return sessionSaleDT2;
            }
            set
            {
                sessionSaleDT2 = value;
            }
        }

        private string sessionNM;
        /// <summary>
        /// 场次名称 nvarchar 80
        /// </summary>
        [Column("SessionNM", "场次名称")]
        public string SessionNM
        {
            get
            {
                return sessionNM;
            }
            set
            {
                sessionNM = value;
            }
        }

        private string description;
        /// <summary>
        /// 描述 varchar2 500
        /// </summary>
        [Column("Description", "描述")]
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
        /// Enabled, DeletionStateCode and SortCode are stored as given; no value range is checked.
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

        /// <summary>
        /// CreateOn and ModifiedOn are not stamped automatically by this class; they hold what
        /// GetFrom read or a caller set.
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
        /// Last of the seventeen mapped properties. Each has one Field* name and one line in each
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
