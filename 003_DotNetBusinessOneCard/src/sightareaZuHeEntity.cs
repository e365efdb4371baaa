/*
 * Maps one record of the sightarea_ZuHe table onto a serializable object with 22 nullable or
 * string properties, and maps a whole DataTable onto a list of such objects. Every constructor and
 * helper funnels into one of two GetFrom overloads, one taking a DataRow and one taking an
 * IDataReader. Each overload copies every column into its property through a BaseBusinessLogic
 * converter chosen by the property's type. The column names come from the public static Field*
 * strings at the end of the class. Those strings are shared by all instances and by both
 * overloads, so each column's name is defined in one place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary> 
    /// 数据实体 sightareaZuHe。 
    /// </summary> 
    [Serializable]
    public class sightareaZuHeEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// sightareaZuHeEntity
        /// </summary>
        public sightareaZuHeEntity()
        {
        }

        /// <summary>
        /// sightareaZuHeEntity
        /// </summary>
        public sightareaZuHeEntity(DataRow dataRow)
        {
            // Fills the new instance straight from the row; any failure in GetFrom, such as a
            // missing column, escapes from the constructor.
            GetFrom(dataRow);
        }

        /// <summary>
        /// sightareaZuHeEntity
        /// </summary>
        public sightareaZuHeEntity(IDataReader dataReader)
        {
            // Reads the reader's current record only, so the caller must already have called
            // Read() and had it return true; the reader is not advanced or closed here.
            GetFrom(dataReader);
        }

        /// <summary>
        /// sightareaZuHeEntity
        /// </summary>
        public sightareaZuHeEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded here, so for a null or empty table the
            // constructor still yields an object, with every property left at null.
            GetSingle(dataTable);
        }
        #endregion

        /// <summary>
        /// 获取单实体
        /// </summary>
        public sightareaZuHeEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with no rows are treated alike: the method returns null and
            // leaves this instance's properties as they were.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            // The loop stops after its first pass, so only row 0 is read; for a table of three
            // rows, rows 1 and 2 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // 只取第一行
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance it filled, not a copy, so the caller's reference and this
            // object are one.
            return this;
        }

        /// <summary>
        /// 获取集合
        /// </summary>
        public List<sightareaZuHeEntity> GetList(DataTable dataTable)
        {
            // Works only from its argument and never reads or changes this instance; the table
            // must be non-null, and a table with no rows gives an empty list.
            List<sightareaZuHeEntity> lists = new List<sightareaZuHeEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own new entity, so the list has one element per row, in table
                // order.
                lists.Add(new sightareaZuHeEntity(dataRow));
            }
            return lists;
        }

        /// <summary>
        /// 读取数据行。
        /// </summary>
        public sightareaZuHeEntity GetFrom(DataRow dataRow)
        {
            // Assigns all 22 properties in turn, each read by the column name held in the matching
            // static Field* string; the DataRow indexer throws ArgumentException if the table has
            // no column of that name, and the properties assigned before that point keep their new
            // values.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[sightareaZuHeEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[sightareaZuHeEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[sightareaZuHeEntity.FieldCode]);
            this.ParentID = BaseBusinessLogic.ConvertToInt(dataRow[sightareaZuHeEntity.FieldParentID]);
            this.PosItem = BaseBusinessLogic.ConvertToInt(dataRow[sightareaZuHeEntity.FieldPosItem]);
            this.NValue = BaseBusinessLogic.ConvertToInt(dataRow[sightareaZuHeEntity.FieldNValue]);
            this.BZ = BaseBusinessLogic.ConvertToInt(dataRow[sightareaZuHeEntity.FieldBZ]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[sightareaZuHeEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[sightareaZuHeEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[sightareaZuHeEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[sightareaZuHeEntity.FieldDescription]);
            // The two date columns use ConvertToDateTime, matching the DateTime? type of CreateOn
            // and ModifiedOn.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[sightareaZuHeEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[sightareaZuHeEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[sightareaZuHeEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[sightareaZuHeEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[sightareaZuHeEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[sightareaZuHeEntity.FieldModifiedBy]);
            // BackBL is float? and goes through ConvertToFloat, while BackFixM and Price are
            // decimal? and go through ConvertToDecimal; each converter must match the property
            // type for the assignment to compile.
            this.BackBL = BaseBusinessLogic.ConvertToFloat(dataRow[sightareaZuHeEntity.FieldBackBL]);
            this.BackFixM = BaseBusinessLogic.ConvertToDecimal(dataRow[sightareaZuHeEntity.FieldBackFixM]);
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataRow[sightareaZuHeEntity.FieldPrice]);
            this.AllowTimesType = BaseBusinessLogic.ConvertToInt(dataRow[sightareaZuHeEntity.FieldAllowTimesType]);
            this.FtType = BaseBusinessLogic.ConvertToInt(dataRow[sightareaZuHeEntity.FieldFtType]);
            // Returning this allows the call to be chained, as GetSingle and the constructors rely
            // on.
            return this;
        }

        /// <summary>
        /// 读取数据阅读器。
        /// </summary>
        public sightareaZuHeEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column; when a column is added or renamed,
            // both overloads must be changed together or the two read paths will fill different
            // properties.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[sightareaZuHeEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[sightareaZuHeEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[sightareaZuHeEntity.FieldCode]);
            this.ParentID = BaseBusinessLogic.ConvertToInt(dataReader[sightareaZuHeEntity.FieldParentID]);
            this.PosItem = BaseBusinessLogic.ConvertToInt(dataReader[sightareaZuHeEntity.FieldPosItem]);
            this.NValue = BaseBusinessLogic.ConvertToInt(dataReader[sightareaZuHeEntity.FieldNValue]);
            this.BZ = BaseBusinessLogic.ConvertToInt(dataReader[sightareaZuHeEntity.FieldBZ]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[sightareaZuHeEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[sightareaZuHeEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[sightareaZuHeEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[sightareaZuHeEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[sightareaZuHeEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[sightareaZuHeEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[sightareaZuHeEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[sightareaZuHeEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[sightareaZuHeEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[sightareaZuHeEntity.FieldModifiedBy]);
            this.BackBL = BaseBusinessLogic.ConvertToFloat(dataReader[sightareaZuHeEntity.FieldBackBL]);
            this.BackFixM = BaseBusinessLogic.ConvertToDecimal(dataReader[sightareaZuHeEntity.FieldBackFixM]);
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataReader[sightareaZuHeEntity.FieldPrice]);
            this.AllowTimesType = BaseBusinessLogic.ConvertToInt(dataReader[sightareaZuHeEntity.FieldAllowTimesType]);
            this.FtType = BaseBusinessLogic.ConvertToInt(dataReader[sightareaZuHeEntity.FieldFtType]);
            // Returns the instance itself, the same as the DataRow overload.
            return this;
        }

        #region 公共属性

        #region Id 主键
        /// <summary>
        /// Id 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id { get; set; }
        #endregion

        #region Name Name
        /// <summary>
        /// Name Name
        /// </summary>
        [Column("Name","Name")]
        public string Name { get; set; }
        #endregion

        #region Code 编号
        /// <summary>
        /// Code 编号
        /// </summary>
        [Column("Code","编号")]
        public string Code { get; set; }
        #endregion

        #region ParentID 主表ID
        /// <summary>
        /// ParentID 主表ID
        /// </summary>
        [Column("ParentID", "主表ID")]
        public int? ParentID { get; set; }
        #endregion

        #region PosItem 消费项目/检票项目
        /// <summary>
        /// PosItem 消费项目/检票项目
        /// </summary>
        [Column("PosItem", "消费项目/检票项目")]
        public int? PosItem { get; set; }
        #endregion

        #region NValue N值
        /// <summary>
        /// NValue N值
        /// </summary>
        [Column("NValue", "N值")]
        public int? NValue { get; set; }
        #endregion

        #region BZ 标志值
        /// <summary>
        /// BZ 标志值
        /// </summary>
        [Column("BZ", "标志值")]
        public int? BZ { get; set; }
        #endregion

        #region Enabled 有效
        /// <summary>
        /// Enabled 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled { get; set; }
        #endregion

        #region DeletionStateCode 删除标记
        /// <summary>
        /// DeletionStateCode 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode { get; set; }
        #endregion

        #region SortCode 排序码
        /// <summary>
        /// SortCode 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode { get; set; }
        #endregion

        #region Description 备注
        /// <summary>
        /// Description 备注
        /// </summary>
        [Column("Description","备注")]
        public string Description { get; set; }
        #endregion

        #region CreateOn 创建日期
        /// <summary>
        /// CreateOn 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn { get; set; }
        #endregion

        #region CreateUserId 创建用户
        /// <summary>
        /// CreateUserId 创建用户
        /// </summary>
        [Column("CreateUserId","创建用户主键")]
        public string CreateUserId { get; set; }
        #endregion

        #region CreateBy 创建用户名
        /// <summary>
        /// CreateBy 创建用户名
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy { get; set; }
        #endregion

        #region ModifiedOn 修改日期
        /// <summary>
        /// ModifiedOn 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn { get; set; }
        #endregion

        #region ModifiedUserId 修改用户主键
        /// <summary>
        /// ModifiedUserId 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId { get; set; }
        #endregion

        #region ModifiedBy 修改用户
        /// <summary>
        /// ModifiedBy 修改用户
        /// </summary>
        [Column("ModifiedBy","修改用户")]
        public string ModifiedBy { get; set; }
        #endregion

        #region BackBL 退票比例
        /// <summary>
        /// BackBL 退票比例
        /// </summary>
        [Column("BackBL", "退票比例")]
        public float? BackBL { get; set; }
        #endregion

        #region BackFixM 指定退票金额
        /// <summary>
        /// BackFixM 指定退票金额
        /// </summary>
        [Column("BackFixM", "指定退票金额")]
        public decimal? BackFixM { get; set; }
        #endregion

        #region Price 项目价格
        /// <summary>
        /// Price 项目价格
        /// </summary>
        [Column("Price", "项目价格")]
        public decimal? Price { get; set; }
        #endregion

        #region AllowTimesType 准入次数类型
        /// <summary>
        /// AllowTimesType 准入次数类型
        /// </summary>
        [Column("AllowTimesType", "准入次数类型")]
        public int? AllowTimesType { get; set; }
        #endregion

        #region FtType 分摊类型
        /// <summary>
        /// FtType 分摊类型
        /// </summary>
        [Column("FtType", "分摊类型")]
        public int? FtType { get; set; }
        #endregion

        #endregion

        #region 构造字段信息
        /// <summary>
        /// Public, static and not readonly, so any code can reassign it, and the new value is then
        /// seen everywhere in the process.
        /// </summary>
        [NonSerialized]
        public static string TableName = "sightarea_ZuHe";

        /// <summary>
        /// Each Field* string is the key both GetFrom overloads use for one column; changing its
        /// value changes which column every later read takes.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        [NonSerialized]
        public static string FieldName = "Name";

        [NonSerialized]
        public static string FieldCode = "Code";

        [NonSerialized]
        public static string FieldParentID = "ParentID";

        [NonSerialized]
        public static string FieldPosItem = "PosItem";

        [NonSerialized]
        public static string FieldNValue = "NValue";

        [NonSerialized]
        public static string FieldBZ = "BZ";

        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// The key for the Description column; like every Field* string it must match the source's
        /// column name exactly for the reads to find it.
        /// </summary>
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

        /// <summary>
        /// Holds the name of the column read into the float-typed BackBL property.
        /// </summary>
        [NonSerialized]
        public static string FieldBackBL = "BackBL";

        [NonSerialized]
        public static string FieldBackFixM = "BackFixM";

        [NonSerialized]
        public static string FieldPrice = "Price";

        [NonSerialized]
        public static string FieldAllowTimesType = "AllowTimesType";

        /// <summary>
        /// The last column key. Adding a column to this entity takes four matching edits: a Field*
        /// string, a property, and one line in each GetFrom overload.
        /// </summary>
        [NonSerialized]
        public static string FieldFtType = "FtType";

        #endregion
    }
}
