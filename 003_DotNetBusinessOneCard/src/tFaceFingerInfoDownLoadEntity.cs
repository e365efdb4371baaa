/*
 * Maps one row of the t_FaceFingerInfo_DownLoad table onto typed properties and back from ADO.NET
 * sources. The static Field* strings hold the column names, and the GetFrom methods use them to
 * index into a DataRow or an IDataReader. Each value passes through a BaseBusinessLogic converter
 * chosen by the property's type. The constructors are thin wrappers: the DataRow and IDataReader
 * ones call GetFrom, and the DataTable one calls GetSingle, which reads only the first row.
 * GetList builds one new entity per row through the DataRow constructor.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tFaceFingerInfoDownLoadEntity
    /// </summary>
    [Serializable]
    public class tFaceFingerInfoDownLoadEntity : BaseEntity
    {
        #region 序列化索引
        /// <summary>
        /// 数据库表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_FaceFingerInfo_DownLoad";
        /// <summary>
        /// 主键是否自增
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        /// <summary>
        /// 获取 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// 获取 名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// 获取 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// 获取 人脸信息记录ID
        /// </summary>
        [NonSerialized]
        public static string FieldT_FaceFingerInfoID = "T_FaceFingerInfoID";
        /// <summary>
        /// 获取 设备ID
        /// </summary>
        [NonSerialized]
        public static string FieldEquipID = "EquipID";
        /// <summary>
        /// 获取 人脸证件号码
        /// </summary>
        [NonSerialized]
        public static string FieldIDNumber = "IDNumber";
        /// <summary>
        /// 获取 人脸信息
        /// </summary>
        [NonSerialized]
        public static string FieldTaxcode = "Taxcode";
        /// <summary>
        /// 获取 人脸信息更新时间
        /// </summary>
        [NonSerialized]
        public static string FieldUpdateTime = "UpdateTime";
        /// <summary>
        /// 获取 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 获取 删除
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 获取 排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 获取 备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// 获取 创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// 获取 创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// 获取 创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// 获取 修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// 获取 修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// 获取 修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// 获取 人员信息版本
        /// </summary>
        [NonSerialized]
        public static string FieldVersion = "Version";
        #endregion

        #region 属性

        /// <summary>
        /// Every property below is a plain backing field with no validation. The first argument of
        /// each Column attribute repeats the name held in the matching static Field* string, so
        /// renaming a column means changing both, plus the two GetFrom methods.
        /// </summary>
        private int? id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            get { return id; }
            set { id = value;}
        }
        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return name; }
            set { name = value;}
        }
        private string code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get { return code; }
            set { code = value;}
        }
        /// <summary>
        /// Holds the integer stored in the T_FaceFingerInfoID column. Nothing in this class loads
        /// or checks the record it refers to.
        /// </summary>
        private int? t_FaceFingerInfoID;
        /// <summary>
        /// 人脸信息记录ID
        /// </summary>
        [Column("T_FaceFingerInfoID", "人脸信息记录ID")]
        public int? T_FaceFingerInfoID
        {
            get { return t_FaceFingerInfoID; }
            set { t_FaceFingerInfoID = value;}
        }
        /// <summary>
        /// Filled from EquipID in both GetFrom methods. Like the other int? properties, its value
        /// is whatever BaseBusinessLogic.ConvertToInt returns for that cell.
        /// </summary>
        private int? equipID;
        /// <summary>
        /// 设备ID
        /// </summary>
        [Column("EquipID", "设备ID")]
        public int? EquipID
        {
            get { return equipID; }
            set { equipID = value;}
        }
        private string idNumber;
        /// <summary>
        /// 人脸证件号码
        /// </summary>
        [Column("IDNumber", "人脸证件号码")]
        public string IDNumber
        {
            get { return idNumber; }
            set { idNumber = value;}
        }
        /// <summary>
        /// Kept as a string, so GetFrom reads it through ConvertToString rather than a byte or
        /// binary conversion.
        /// </summary>
        private string taxcode;
        /// <summary>
        /// 人脸信息
        /// </summary>
        [Column("Taxcode", "人脸信息")]
        public string Taxcode
        {
            get { return taxcode; }
            set { taxcode = value;}
        }
        private DateTime? updateTime;
        /// <summary>
        /// 人脸信息更新时间
        /// </summary>
        [Column("UpdateTime", "人脸信息更新时间")]
        public DateTime? UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value;}
        }
        /// <summary>
        /// Typed int? rather than bool, so callers compare numbers. The class defines no meaning
        /// for particular values of Enabled or DeletionStateCode.
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return enabled; }
            set { enabled = value;}
        }
        private int? deletionStateCode;
        /// <summary>
        /// 删除
        /// </summary>
        [Column("DeletionStateCode", "删除")]
        public int? DeletionStateCode
        {
            get { return deletionStateCode; }
            set { deletionStateCode = value;}
        }
        private int? sortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value;}
        }
        private string description;
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value;}
        }
        /// <summary>
        /// Within this class, only the two GetFrom methods assign the create and modify audit
        /// fields. They are copied from the source row and never stamped here.
        /// </summary>
        private DateTime? createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return createOn; }
            set { createOn = value;}
        }
        private string createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value;}
        }
        private string createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value;}
        }
        private DateTime? modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value;}
        }
        private string modifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value;}
        }
        private string modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value;}
        }
        /// <summary>
        /// Read with ConvertToInt like the other integer columns. This class never increments or
        /// compares it.
        /// </summary>
        private int? version;
        /// <summary>
        /// 人员信息版本
        /// </summary>
        [Column("Version", "人员信息版本")]
        public int? Version
        {
            get { return version; }
            set { version = value;}
        }
        #endregion

        #region 拷贝构造函数

        /// <summary>
        /// tFaceFingerInfoDownLoadEntity
        /// </summary>
        public tFaceFingerInfoDownLoadEntity()
        {
        }
        /// <summary>
        /// tFaceFingerInfoDownLoadEntity
        /// </summary>
        public tFaceFingerInfoDownLoadEntity(DataRow dataRow)
        {
            // Populates every property from the given row. The row must contain all 19 columns
            // named by the static fields, because indexing a DataRow by a missing column name
            // throws.
            GetFrom(dataRow);
        }
        /// <summary>
        /// tFaceFingerInfoDownLoadEntity
        /// </summary>
        public tFaceFingerInfoDownLoadEntity(IDataReader dataReader)
        {
            // Reads the reader's current record only. The reader must already be positioned on a
            // record, meaning Read() has returned true, before this constructor runs.
            GetFrom(dataReader);
        }
        /// <summary>
        /// tFaceFingerInfoDownLoadEntity
        /// </summary>
        public tFaceFingerInfoDownLoadEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded here. For a null or empty table, the new
            // instance simply keeps all its properties null.
            GetSingle(dataTable);
        }

        #endregion
        #region 获取对象

        /// <summary>
        /// 获取对象实体
        /// </summary>
        public tFaceFingerInfoDownLoadEntity GetSingle(DataTable dataTable)
        {
            // On a null or empty table this returns null, not this, and leaves the current
            // instance untouched. Callers that chain off the result must check for null.
            if (dataTable == null || dataTable.Rows.Count == 0) return null;
            // The loop exists only to reach the first row; the break stops it after one pass. For
            // example, a table with three rows fills the properties from row 0, and rows 1 and 2
            // are ignored.
            foreach (System.Data.DataRow row in dataTable.Rows)
            {
                GetFrom(row);
                break;
            }
            // Returns the same instance that was filled, so the result can be used inline.
            return this;
        }

        /// <summary>
        /// 获取对象实体
        /// </summary>
        public List<tFaceFingerInfoDownLoadEntity> GetList(DataTable dataTable)
        {
            // The current instance is not modified; each row gets a fresh entity. An empty table
            // yields an empty list, while a null table throws when Rows is read, since no null
            // check is made here.
            List<tFaceFingerInfoDownLoadEntity> list = new List<tFaceFingerInfoDownLoadEntity>();
            foreach (System.Data.DataRow row in dataTable.Rows)
            {
                // Goes through the DataRow constructor, so each element is filled by
                // GetFrom(DataRow). The list keeps the table's row order.
                list.Add(new tFaceFingerInfoDownLoadEntity(row));
            }

            return list;
        }

        /// <summary>
        /// 获取对象实体
        /// </summary>
        public tFaceFingerInfoDownLoadEntity GetFrom(DataRow dataRow)
        {
            // Every property is overwritten on each call, including with whatever the converter
            // yields for an empty cell, so calling this on a reused instance leaves no values from
            // an earlier row. The converter is chosen by the target type: ConvertToInt for int?,
            // ConvertToString for string, and ConvertToDateTime for DateTime?.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            T_FaceFingerInfoID = BaseBusinessLogic.ConvertToInt(dataRow[FieldT_FaceFingerInfoID]);
            EquipID = BaseBusinessLogic.ConvertToInt(dataRow[FieldEquipID]);
            IDNumber = BaseBusinessLogic.ConvertToString(dataRow[FieldIDNumber]);
            Taxcode = BaseBusinessLogic.ConvertToString(dataRow[FieldTaxcode]);
            // UpdateTime, CreateOn and ModifiedOn are the only columns read as dates. A cell that
            // ConvertToDateTime cannot handle surfaces at this point in the load.
            UpdateTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldUpdateTime]);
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
            // Version is the last column read. A failure on any earlier column leaves the instance
            // partly filled, because the assignments are not undone.
            Version = BaseBusinessLogic.ConvertToInt(dataRow[FieldVersion]);
            // Returning this lets the constructor and GetSingle call this method purely for its
            // side effects.
            return this;
        }

        /// <summary>
        /// 获取对象实体
        /// </summary>
        public tFaceFingerInfoDownLoadEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors GetFrom(DataRow) field for field, using the same column names and
            // converters. When a column is added, both methods need the new line, or rows loaded
            // through a reader and through a DataRow will differ. What happens when a column name
            // is missing from the reader depends on the data provider.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            T_FaceFingerInfoID = BaseBusinessLogic.ConvertToInt(dataReader[FieldT_FaceFingerInfoID]);
            EquipID = BaseBusinessLogic.ConvertToInt(dataReader[FieldEquipID]);
            IDNumber = BaseBusinessLogic.ConvertToString(dataReader[FieldIDNumber]);
            Taxcode = BaseBusinessLogic.ConvertToString(dataReader[FieldTaxcode]);
            UpdateTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldUpdateTime]);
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
            Version = BaseBusinessLogic.ConvertToInt(dataReader[FieldVersion]);
            // Like the DataRow overload, this returns the filled instance and does not advance the
            // reader, so the caller controls iteration.
            return this;
        }

        #endregion
    }
}
