/*
 * Maps records of the LockerLocalTask table onto one in-memory object. The constructors hand a
 * DataRow, an IDataReader or a DataTable to GetFrom or GetSingle, and these copy each named column
 * into the matching property. The column names are read from the public static Field strings in
 * this class. Each value passes through a BaseBusinessLogic conversion helper before being stored.
 * GetList builds a separate entity for every row, while GetSingle and GetFrom fill the current
 * instance and return it, so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// LockerLocalTaskEntity:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class LockerLocalTaskEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public LockerLocalTaskEntity()
        {}
        /// <summary>
        ///构造函数
        /// </summary>
        /// <param name="dataRow">可读取的数据行</param>
        public LockerLocalTaskEntity(DataRow dataRow)
        {
            // Fills every property from this one row. DataRow's string indexer throws
            // ArgumentException if the row's table lacks any of the named columns, so a partial
            // select cannot be loaded through this constructor.
            this.GetFrom(dataRow);
        }
        /// <summary>
        ///构造函数
        /// </summary>
        /// <param name="dataReader">可读取的数据行</param>
        public LockerLocalTaskEntity(IDataReader dataReader )
        {
            // Reads only the record the reader is positioned on. The caller must already have
            // called Read() and got true, and is responsible for closing the reader afterwards.
            this.GetFrom(dataReader);
        }
        /// <summary>
        ///构造函数
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public LockerLocalTaskEntity(DataTable dataTable)
        {
            // The value GetSingle returns is ignored here. For a null or empty table the new
            // object is therefore left with every property null, which is the default for its
            // nullable and string backing fields, rather than becoming null itself.
            this.GetSingle(dataTable);
        }
        /// <summary>
        /// 读取一个实体
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <returns>实体</returns>
        public LockerLocalTaskEntity GetSingle(DataTable dataTable )
        {
            // The null test comes first so that Rows.Count is never read on a null table. Both
            // cases return null instead of this, so a caller using the return value must check for
            // null.
            if(dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The break stops after the first row, so only Rows[0] is used. For example, a table
            // with three rows fills the entity from the first row and ignores the other two.
            foreach( DataRow row in dataTable.Rows )
            {
                this.GetFrom( row );
                break;
            }
            // Returns the same instance that was filled, not a copy.
            return this;
        }
        /// <summary>
        /// 读取记录列表
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <returns>实体列表</returns>
        public List<LockerLocalTaskEntity> GetList(DataTable dataTable )
        {
            // Does not touch or depend on the current instance's values. There is no null check on
            // dataTable, unlike GetSingle, so a null table throws NullReferenceException when Rows
            // is read. An empty table gives an empty list.
            List<LockerLocalTaskEntity> entities = new List<LockerLocalTaskEntity>();
            foreach(DataRow reader in dataTable.Rows )
            {
                // Every row goes through the DataRow constructor, so each list item is a separate
                // object. The list keeps the table's row order.
                entities.Add( new LockerLocalTaskEntity( reader ) );
            }
            return entities;
        }
        /// <summary>
        /// 装入对象
        /// </summary>
        /// <param name="dataRow">可读取的数据行</param>
        public LockerLocalTaskEntity GetFrom(DataRow dataRow )
        {
            // Assigns every property, so calling GetFrom on an instance that already holds data
            // replaces all of its earlier values. Column lookups use the static Field strings, so
            // renaming a database column only needs the matching string changed.
            this.Id = BaseBusinessLogic.ConvertToInt( dataRow[ FieldId ] );
            this.Code = BaseBusinessLogic.ConvertToString( dataRow[ FieldCode ] );
            this.Name = BaseBusinessLogic.ConvertToString( dataRow[ FieldName ] );
            this.WorkType = BaseBusinessLogic.ConvertToInt( dataRow[ FieldWorkType ] );
            this.Status = BaseBusinessLogic.ConvertToInt( dataRow[ FieldStatus ] );
            this.TryTimes = BaseBusinessLogic.ConvertToInt( dataRow[ FieldTryTimes ] );
            // Both date columns and ActTime go through ConvertToDateTime into nullable DateTime
            // properties.
            this.ActTime = BaseBusinessLogic.ConvertToDateTime( dataRow[ FieldActTime ] );
            this.LockerID = BaseBusinessLogic.ConvertToInt( dataRow[ FieldLockerID ] );
            this.Tequip_detail_Id = BaseBusinessLogic.ConvertToInt( dataRow[ FieldTequip_detail_Id ] );
            this.RecordID = BaseBusinessLogic.ConvertToInt( dataRow[ FieldRecordID ] );
            // Cardno is converted as a string, not a number, so any leading zeros in the stored
            // value reach the property unchanged by this code.
            this.Cardno = BaseBusinessLogic.ConvertToString( dataRow[ FieldCardno ] );
            this.JsonData = BaseBusinessLogic.ConvertToString( dataRow[ FieldJsonData ] );
            this.SortCode = BaseBusinessLogic.ConvertToInt( dataRow[ FieldSortCode ] );
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataRow[ FieldDeletionStateCode ] );
            this.Enabled = BaseBusinessLogic.ConvertToInt( dataRow[ FieldEnabled ] );
            this.Description = BaseBusinessLogic.ConvertToString( dataRow[ FieldDescription ] );
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime( dataRow[ FieldCreateOn ] );
            // CreateUserId and ModifiedUserId are kept as strings, while Id is an int?. Code
            // comparing user keys with entity keys has to convert one side.
            this.CreateUserId = BaseBusinessLogic.ConvertToString( dataRow[ FieldCreateUserId ] );
            this.CreateBy = BaseBusinessLogic.ConvertToString( dataRow[ FieldCreateBy ] );
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataRow[ FieldModifiedOn ] );
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString( dataRow[ FieldModifiedUserId ] );
            this.ModifiedBy = BaseBusinessLogic.ConvertToString( dataRow[ FieldModifiedBy ] );
            // Returns this so a caller can write new LockerLocalTaskEntity().GetFrom(row) in a
            // single expression.
            return this;
        }
        /// <summary>
        ///  装入对象
        /// </summary>
        /// <param name="dataReader">可读取的数据行</param>
        public LockerLocalTaskEntity GetFrom(IDataReader dataReader )
        {
            // Uses the same column-to-property mapping and the same converters as the DataRow
            // overload, line for line. When a column is added, both overloads and the static Field
            // strings must change together, or the two load paths will give different objects.
            this.Id = BaseBusinessLogic.ConvertToInt( dataReader[ FieldId ] );
            this.Code = BaseBusinessLogic.ConvertToString( dataReader[ FieldCode ] );
            this.Name = BaseBusinessLogic.ConvertToString( dataReader[ FieldName ] );
            this.WorkType = BaseBusinessLogic.ConvertToInt( dataReader[ FieldWorkType ] );
            this.Status = BaseBusinessLogic.ConvertToInt( dataReader[ FieldStatus ] );
            this.TryTimes = BaseBusinessLogic.ConvertToInt( dataReader[ FieldTryTimes ] );
            this.ActTime = BaseBusinessLogic.ConvertToDateTime( dataReader[ FieldActTime ] );
            this.LockerID = BaseBusinessLogic.ConvertToInt( dataReader[ FieldLockerID ] );
            this.Tequip_detail_Id = BaseBusinessLogic.ConvertToInt( dataReader[ FieldTequip_detail_Id ] );
            this.RecordID = BaseBusinessLogic.ConvertToInt( dataReader[ FieldRecordID ] );
            this.Cardno = BaseBusinessLogic.ConvertToString( dataReader[ FieldCardno ] );
            this.JsonData = BaseBusinessLogic.ConvertToString( dataReader[ FieldJsonData ] );
            this.SortCode = BaseBusinessLogic.ConvertToInt( dataReader[ FieldSortCode ] );
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataReader[ FieldDeletionStateCode ] );
            this.Enabled = BaseBusinessLogic.ConvertToInt( dataReader[ FieldEnabled ] );
            this.Description = BaseBusinessLogic.ConvertToString( dataReader[ FieldDescription ] );
            // The audit columns are read last but are stored just like the task columns.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime( dataReader[ FieldCreateOn ] );
            this.CreateUserId = BaseBusinessLogic.ConvertToString( dataReader[ FieldCreateUserId ] );
            this.CreateBy = BaseBusinessLogic.ConvertToString( dataReader[ FieldCreateBy ] );
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataReader[ FieldModifiedOn ] );
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString( dataReader[ FieldModifiedUserId ] );
            this.ModifiedBy = BaseBusinessLogic.ConvertToString( dataReader[ FieldModifiedBy ] );
            // Returns this, matching the DataRow overload.
            return this;
        }
        #endregion
        #region 静态字段
        /// <summary>
        /// 对应的表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "LockerLocalTask" ;
        /// <summary>
        /// 表的主键是否自增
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
        /// 任务状态
        /// </summary>
        [NonSerialized]
        public static string FieldStatus = "Status";
        /// <summary>
        /// 重试次数
        /// </summary>
        [NonSerialized]
        public static string FieldTryTimes = "TryTimes";
        /// <summary>
        /// 任务生成时间
        /// </summary>
        [NonSerialized]
        public static string FieldActTime = "ActTime";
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
        /// 记录ID
        /// </summary>
        [NonSerialized]
        public static string FieldRecordID = "RecordID";
        /// <summary>
        /// 门票票号
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        /// <summary>
        /// 扩展数据
        /// </summary>
        [NonSerialized]
        public static string FieldJsonData = "JsonData";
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
        /// Each property below is a plain pass-through to its private backing field, with no checks
        /// or conversion. The Column attribute on each one pairs the database column name with its
        /// description.
        /// </summary>
        private int? id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id","主键")]
        public int? Id
        {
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
        /// Code and Name are free strings. Nothing in this class checks them for uniqueness or
        /// length.
        /// </summary>
        private string code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code","编号")]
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
        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name","名称")]
        public string Name
        {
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
        /// WorkType is kept as a raw nullable int. This class defines no names for its values.
        /// </summary>
        private int? workType;
        /// <summary>
        /// 任务类型
        /// </summary>
        [Column("WorkType","任务类型")]
        public int? WorkType
        {
            get
            {
                return this.workType;
            }
            set
            {
                this.workType = value;
            }
        }
        /// <summary>
        /// Status is likewise a raw nullable int, and any state changes are made by code outside
        /// this class.
        /// </summary>
        private int? status;
        /// <summary>
        /// 任务状态
        /// </summary>
        [Column("Status","任务状态")]
        public int? Status
        {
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
        /// TryTimes is only stored here. Nothing in this class increments it or compares it to a
        /// limit.
        /// </summary>
        private int? tryTimes;
        /// <summary>
        /// 重试次数
        /// </summary>
        [Column("TryTimes","重试次数")]
        public int? TryTimes
        {
            get
            {
                return this.tryTimes;
            }
            set
            {
                this.tryTimes = value;
            }
        }
        /// <summary>
        /// ActTime, like the other DateTime properties, holds whatever ConvertToDateTime returned
        /// for the column.
        /// </summary>
        private DateTime? actTime;
        /// <summary>
        /// 任务生成时间
        /// </summary>
        [Column("ActTime","任务生成时间")]
        public DateTime? ActTime
        {
            get
            {
                return this.actTime;
            }
            set
            {
                this.actTime = value;
            }
        }
        /// <summary>
        /// LockerID and Tequip_detail_Id are separate int? keys with no cross-check between them in
        /// this class.
        /// </summary>
        private int? lockerID;
        /// <summary>
        /// 储物柜ID
        /// </summary>
        [Column("LockerID","储物柜ID")]
        public int? LockerID
        {
            get
            {
                return this.lockerID;
            }
            set
            {
                this.lockerID = value;
            }
        }
        private int? tequip_detail_Id;
        /// <summary>
        /// 柜门ID
        /// </summary>
        [Column("Tequip_detail_Id","柜门ID")]
        public int? Tequip_detail_Id
        {
            get
            {
                return this.tequip_detail_Id;
            }
            set
            {
                this.tequip_detail_Id = value;
            }
        }
        /// <summary>
        /// RecordID is stored as a bare int?, and this class neither loads nor validates the record
        /// it points to.
        /// </summary>
        private int? recordID;
        /// <summary>
        /// 记录ID
        /// </summary>
        [Column("RecordID","记录ID")]
        public int? RecordID
        {
            get
            {
                return this.recordID;
            }
            set
            {
                this.recordID = value;
            }
        }
        private string cardno;
        /// <summary>
        /// 门票票号
        /// </summary>
        [Column("Cardno","门票票号")]
        public string Cardno
        {
            get
            {
                return this.cardno;
            }
            set
            {
                this.cardno = value;
            }
        }
        /// <summary>
        /// JsonData stays an unparsed string. Any serialization or deserialization happens outside
        /// this entity.
        /// </summary>
        private string jsonData;
        /// <summary>
        /// 扩展数据
        /// </summary>
        [Column("JsonData","扩展数据")]
        public string JsonData
        {
            get
            {
                return this.jsonData;
            }
            set
            {
                this.jsonData = value;
            }
        }
        /// <summary>
        /// SortCode is a nullable int and is not used for ordering anywhere in this class.
        /// </summary>
        private int? sortCode;
        /// <summary>
        /// 顺序码
        /// </summary>
        [Column("SortCode","顺序码")]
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
        /// DeletionStateCode is an int?, not a bool. Code filtering on it must compare against the
        /// numeric values the rest of the program uses.
        /// </summary>
        private int? deletionStateCode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode","删除标记")]
        public int? DeletionStateCode
        {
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
        /// Enabled is stored as an int? rather than a bool, so it is tested by comparing numbers,
        /// not by boolean logic.
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled","有效")]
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
        /// Description is a plain string copied from its column with no trimming.
        /// </summary>
        private string description;
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description","备注")]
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
        /// CreateOn and ModifiedOn are filled only from the loaded record. This class never stamps
        /// them with the current time.
        /// </summary>
        private DateTime? createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn","创建日期")]
        public DateTime? CreateOn
        {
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
        /// CreateUserId is held as a string, matching how GetFrom converts it.
        /// </summary>
        private string createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId","创建用户主键")]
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
        private string createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy","创建用户")]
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
        /// ModifiedOn can be null when the loaded value converts to no date, so callers should test
        /// HasValue before using Value.
        /// </summary>
        private DateTime? modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn","修改日期")]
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
        private string modifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId","修改用户主键")]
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
        /// ModifiedBy is the last mapped column, in the same position as the final assignment in
        /// both GetFrom overloads.
        /// </summary>
        private string modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy","修改用户")]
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
    }

}
