/*
 * Maps one record of the sightarea_main table onto a serializable object with 15 properties, and
 * maps a whole DataTable onto a list of such objects. Every constructor and helper funnels into
 * one of two GetFrom overloads, one for a DataRow and one for an IDataReader. Each overload reads
 * every column by the name held in a public static Field* string and converts it with a
 * BaseBusinessLogic helper chosen by the property's type. Those static strings are shared by all
 * instances and both overloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary> 
    /// 数据实体 sightareamain。 
    /// </summary> 
    [Serializable]
    public class sightareamainEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// sightareamainEntity
        /// </summary>
        public sightareamainEntity()
        {
        }

        /// <summary>
        /// sightareamainEntity
        /// </summary>
        public sightareamainEntity(DataRow dataRow)
        {
            // Delegates to GetFrom, so a missing column or a conversion failure is thrown out of
            // the constructor.
            GetFrom(dataRow);
        }

        /// <summary>
        /// sightareamainEntity
        /// </summary>
        public sightareamainEntity(IDataReader dataReader)
        {
            // Takes the reader's current record; Read() must already have returned true, and the
            // reader is left where it is.
            GetFrom(dataReader);
        }

        /// <summary>
        /// sightareamainEntity
        /// </summary>
        public sightareamainEntity(DataTable dataTable)
        {
            // The result of GetSingle is ignored, so a null or empty table still produces an
            // instance, with all properties null.
            GetSingle(dataTable);
        }
        #endregion

        /// <summary>
        /// 获取单实体
        /// </summary>
        public sightareamainEntity GetSingle(DataTable dataTable)
        {
            // A null table or one with zero rows returns null without touching this instance.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            // The break after the first pass means only row 0 is read; a two-row table gives the
            // values of its first row.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // 只取第一行
                GetFrom(dataRow);
                break;
            }
            // Hands back this same instance after filling it.
            return this;
        }

        /// <summary>
        /// 获取集合
        /// </summary>
        public List<sightareamainEntity> GetList(DataTable dataTable)
        {
            // Does not use this instance's state; the argument must not be null, and an empty
            // table gives an empty list.
            List<sightareamainEntity> lists = new List<sightareamainEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // One new entity per row, in the table's row order.
                lists.Add(new sightareamainEntity(dataRow));
            }
            return lists;
        }

        /// <summary>
        /// 读取数据行。
        /// </summary>
        public sightareamainEntity GetFrom(DataRow dataRow)
        {
            // Sets all 15 properties, each from the column named by its Field* string; the DataRow
            // indexer throws ArgumentException for a name the table lacks, and properties set
            // before that point keep their new values.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[sightareamainEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[sightareamainEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[sightareamainEntity.FieldName]);
            this.CodeType = BaseBusinessLogic.ConvertToInt(dataRow[sightareamainEntity.FieldCodeType]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[sightareamainEntity.FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[sightareamainEntity.FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[sightareamainEntity.FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[sightareamainEntity.FieldDescription]);
            // CreateOn and ModifiedOn are DateTime? and so go through ConvertToDateTime.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[sightareamainEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[sightareamainEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[sightareamainEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[sightareamainEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[sightareamainEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[sightareamainEntity.FieldModifiedBy]);
            // ParentID is read last here, matching its place at the end of the Field* list.
            this.ParentID = BaseBusinessLogic.ConvertToInt(dataRow[sightareamainEntity.FieldParentID]);
            return this;
        }

        /// <summary>
        /// 读取数据阅读器。
        /// </summary>
        public sightareamainEntity GetFrom(IDataReader dataReader)
        {
            // Same columns, order and converters as the DataRow overload; keep the two in step
            // when the column set changes.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[sightareamainEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[sightareamainEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[sightareamainEntity.FieldName]);
            this.CodeType = BaseBusinessLogic.ConvertToInt(dataReader[sightareamainEntity.FieldCodeType]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[sightareamainEntity.FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[sightareamainEntity.FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[sightareamainEntity.FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[sightareamainEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[sightareamainEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[sightareamainEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[sightareamainEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[sightareamainEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[sightareamainEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[sightareamainEntity.FieldModifiedBy]);
            this.ParentID = BaseBusinessLogic.ConvertToInt(dataReader[sightareamainEntity.FieldParentID]);
            // Returns this so that callers can chain the call.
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

        #region Code 编号
        /// <summary>
        /// Code 编号
        /// </summary>
        [Column("Code","编号")]
        public string Code { get; set; }
        #endregion

        #region Name 区域名称
        /// <summary>
        /// Name 区域名称
        /// </summary>
        [Column("Name","区域名称")]
        public string Name { get; set; }
        #endregion

        #region CodeType 方案类型
        /// <summary>
        /// CodeType 方案类型
        /// </summary>
        [Column("CodeType", "方案类型")]
        public int? CodeType { get; set; }
        #endregion

        #region SortCode 顺序码
        /// <summary>
        /// SortCode 顺序码
        /// </summary>
        [Column("SortCode", "顺序码")]
        public int? SortCode { get; set; }
        #endregion

        #region DeletionStateCode 删除标记
        /// <summary>
        /// DeletionStateCode 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode { get; set; }
        #endregion

        #region Enabled 有效
        /// <summary>
        /// Enabled 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled { get; set; }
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

        #region ParentID 上级ID
        /// <summary>
        /// ParentID 上级ID
        /// </summary>
        [Column("ParentID", "上级ID")]
        public int? ParentID { get; set; }
        #endregion

        #endregion

        #region 构造字段信息
        /// <summary>
        /// Public static and assignable, so a new value is seen by all code in the process.
        /// </summary>
        [NonSerialized]
        public static string TableName = "sightarea_main";

        /// <summary>
        /// Each Field* string is the lookup key both GetFrom overloads use; it must equal the
        /// source's column name exactly.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        [NonSerialized]
        public static string FieldCode = "Code";

        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// The key for CodeType, the one column this entity has that sightareaZuHeEntity does not.
        /// </summary>
        [NonSerialized]
        public static string FieldCodeType = "CodeType";

        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        [NonSerialized]
        public static string FieldEnabled = "Enabled";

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
        /// The last column key. A new column needs a Field* string, a property and a line in each
        /// GetFrom overload.
        /// </summary>
        [NonSerialized]
        public static string FieldParentID = "ParentID";

        #endregion
    }
}
