/*
 * Maps records of the OptionInfo table onto instances of this class, one property per column. The
 * static TableName and Field* strings hold the column names. Both GetFrom overloads use those
 * names as keys to read a DataRow or the current IDataReader record, convert each value through
 * Utilities.BaseBusinessLogic and fill this instance in place before returning it. The three data
 * constructors delegate to GetFrom or GetSingle. GetSingle fills the instance from the first row
 * of a table, and GetList creates a separate entity for every row.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// OptionInfoEntity
    /// 选项
    /// </summary>
    [Serializable]
    public class OptionInfoEntity : BaseEntity
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [Column("OptionName", "名称")]
        public string OptionName { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        [Column("OptionValue", "值")]
        public string OptionValue { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        [Column("OptionType", "类别")]
        public string OptionType { get; set; }

        /// <summary>
        /// 父Id
        /// </summary>
        [Column("ParentId", "父Id")]
        public int? ParentId { get; set; }

        /// <summary>
        /// 系统保留
        /// </summary>
        [Column("System", "系统保留")]
        public string System { get; set; }

        /// <summary>
        /// 当前层数
        /// </summary>
        [Column("LevelNum", "当前层数")]
        public int? LevelNum { get; set; }

        /// <summary>
        /// 总层数
        /// </summary>
        [Column("LevelCount", "总层数")]
        public int? LevelCount { get; set; }

        /// <summary>
        /// 顺序码
        /// </summary>
        [Column("SortCode", "顺序码")]
        public int? SortCode { get; set; }

        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode { get; set; }

        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn { get; set; }

        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId { get; set; }

        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId { get; set; }

        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy { get; set; }

        /// <summary>
        /// TableName and the Field* strings below are the only link between properties and column
        /// names in GetFrom, so changing a column name means changing its string here. They are
        /// static and not readonly, so assigning one at run time changes the key that every later
        /// GetFrom call uses, for all instances.
        /// </summary>
        [NonSerialized]
        public static string TableName = "OptionInfo";
        #region public static string FieldId ...
        /// <summary>
        /// 主键
        /// </summary> 
        [NonSerialized]
        public static string FieldId = "Id";
        #endregion public static string FieldId ...
        #region public static string FieldCode ...
        /// <summary>
        /// 编号
        /// </summary> 
        [NonSerialized]
        public static string FieldCode = "Code";
        #endregion public static string FieldCode ...
        #region public static string FieldOptionName ...
        /// <summary>
        /// 名称
		/// </summary> 
        [NonSerialized]
        public static string FieldOptionName = "OptionName";
        #endregion public static string FieldOptionName ...
        #region public static string FieldOptionValue ...
        /// <summary>
        /// 值
		/// </summary> 
        [NonSerialized]
        public static string FieldOptionValue = "OptionValue";
        #endregion public static string FieldOptionValue ...
        #region public static string FieldOptionType ...
        /// <summary>
        /// 类别
        /// </summary> 
        [NonSerialized]
        public static string FieldOptionType = "OptionType";
        #endregion public static string FieldOptionType ...
        #region public static string FieldParentId ...
        /// <summary>
        /// 父Id
        /// </summary> 
        [NonSerialized]
        public static string FieldParentId = "ParentId";
        #endregion public static string FieldParentId ...
        #region public static string FieldSystem ...
        /// <summary>
        /// 系统保留
		/// </summary> 
        [NonSerialized]
        public static string FieldSystem = "System";
        #endregion public static string FieldSystem ...
        #region public static string FieldLevelNum ...
        /// <summary>
        /// 当前层数
        /// </summary> 
        [NonSerialized]
        public static string FieldLevelNum = "LevelNum";
        #endregion public static string FieldLevelNum ...
        #region public static string FieldLevelCount ...
        /// <summary>
        /// 总层数
        /// </summary> 
        [NonSerialized]
        public static string FieldLevelCount = "LevelCount";
        #endregion public static string FieldLevelCount ...
        #region public static string FieldSortCode ...
        /// <summary>
        /// 顺序码
        /// </summary> 
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        #endregion public static string FieldSortCode ...
        #region public static string FieldDeletionStateCode ...
        /// <summary>
        /// 删除标记
        /// </summary> 
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        #endregion public static string FieldDeletionStateCode ...
        #region public static string FieldEnabled ...
        /// <summary>
        /// 有效
        /// </summary> 
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        #endregion public static string FieldEnabled ...
        #region public static string FieldDescription ...
        /// <summary>
        /// 备注
		/// </summary> 
        [NonSerialized]
        public static string FieldDescription = "Description";
        #endregion public static string FieldDescription ...
        #region public static string FieldCreateOn ...
        /// <summary>
        /// 创建日期
		/// </summary> 
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        #endregion public static string FieldCreateOn ...
        #region public static string FieldCreateUserId ...
        /// <summary>
        /// 创建用户主键
        /// </summary> 
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        #endregion public static string FieldCreateUserId ...
        #region public static string FieldCreateBy ...
        /// <summary>
        /// 创建用户
        /// </summary> 
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        #endregion public static string FieldCreateBy ...
        #region public static string FieldModifiedOn ...
        /// <summary>
        /// 修改日期
		/// </summary> 
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        #endregion public static string FieldModifiedOn ...
        #region public static string FieldModifiedUserId ...
        /// <summary>
        /// 修改用户主键
        /// </summary> 
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        #endregion public static string FieldModifiedUserId ...
        #region public static string FieldModifiedBy ...
        /// <summary>
        /// 修改用户
        /// </summary> 
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion public static string FieldModifiedBy ...
        #region public OptionInfoEntity GetFrom(System.Data.DataRow dataRow) 从一个记录行中获取实体 OptionInfo
        /// <summary>
        /// 从一个记录行中获取实体 OptionInfo
        /// </summary>
        /// <param name="dataRow">数据行 System.Data.DataRow</param>
        /// <returns>OptionInfoEntity</returns>
        public OptionInfoEntity GetFrom(DataRow dataRow)
        {
            // The DataRow string indexer throws ArgumentException when the table has no column
            // with that name, so the row must carry all nineteen columns. A query that selects
            // fewer fails at the first missing one: the properties assigned before it keep their
            // new values and the rest keep their old ones.
            Id = Utilities.BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldId]);
            Code = Utilities.BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldCode]);
            OptionName = Utilities.BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldOptionName]);
            OptionValue = Utilities.BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldOptionValue]);
            OptionType = Utilities.BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldOptionType]);
            // ParentId, LevelNum, LevelCount and SortCode go through the same ConvertToInt helper
            // as Id, so each lands in an int? property; what a missing or non-numeric cell becomes
            // is decided by that helper, not here.
            ParentId = Utilities.BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldParentId]);
            // Inside this class the simple name System binds to this string property before the
            // System namespace. Member code here must therefore reach framework types through the
            // using directives or global::System, because writing System.Data.DataRow in a member
            // body would resolve against the property.
            System = Utilities.BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldSystem]);
            LevelNum = Utilities.BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldLevelNum]);
            LevelCount = Utilities.BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldLevelCount]);
            SortCode = Utilities.BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldSortCode]);
            // DeletionStateCode and Enabled are read as integers like the other numeric columns;
            // this class attaches no meaning to their values, so any interpretation of these flags
            // happens outside it.
            DeletionStateCode = Utilities.BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldDeletionStateCode]);
            Enabled = Utilities.BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldEnabled]);
            Description = Utilities.BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldDescription]);
            // CreateOn and ModifiedOn are the only columns read through ConvertToDateTime; of the
            // other seventeen, seven go through ConvertToInt and ten through ConvertToString.
            CreateOn = Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[OptionInfoEntity.FieldCreateOn]);
            // CreateUserId and ModifiedUserId are kept as strings even though Id is an int, so
            // user keys arrive in whatever text form ConvertToString produces.
            CreateUserId = Utilities.BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldCreateUserId]);
            CreateBy = Utilities.BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldCreateBy]);
            ModifiedOn = Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[OptionInfoEntity.FieldModifiedOn]);
            ModifiedUserId = Utilities.BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldModifiedUserId]);
            ModifiedBy = Utilities.BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldModifiedBy]);
            // Returning this instead of a new object lets the constructors and GetSingle reuse the
            // method; calling it on an existing entity overwrites all nineteen properties of that
            // same object.
            return this;
        }
        #endregion public OptionInfoEntity GetFrom(System.Data.DataRow dataRow) 从一个记录行中获取实体 OptionInfo
        #region public OptionInfoEntity GetFrom(System.Data.IDataReader dataReader) 从一个记录行中获取实体 OptionInfo
        /// <summary>
        /// 从一个记录行中获取实体 OptionInfo
        /// </summary>
        /// <param name="dataReader">数据阅读器 System.Data.IDataReader</param>
        /// <returns>OptionInfoEntity</returns>
        public OptionInfoEntity GetFrom(IDataReader dataReader)
        {
            // The IDataReader indexer reads the record the reader is currently positioned on, so
            // the caller must have called Read and got true first. This method never advances the
            // reader, and it needs the same nineteen column names as the DataRow overload.
            Id = Utilities.BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldId]);
            Code = Utilities.BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldCode]);
            OptionName = Utilities.BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldOptionName]);
            OptionValue = Utilities.BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldOptionValue]);
            OptionType = Utilities.BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldOptionType]);
            ParentId = Utilities.BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldParentId]);
            System = Utilities.BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldSystem]);
            LevelNum = Utilities.BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldLevelNum]);
            LevelCount = Utilities.BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldLevelCount]);
            SortCode = Utilities.BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldSortCode]);
            DeletionStateCode = Utilities.BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldDeletionStateCode]);
            Enabled = Utilities.BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldEnabled]);
            Description = Utilities.BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldDescription]);
            // Same assignment order and conversions as the DataRow overload; if a column is added,
            // both overloads need the new line, or one source will leave the property unfilled.
            CreateOn = Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[OptionInfoEntity.FieldCreateOn]);
            CreateUserId = Utilities.BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldCreateUserId]);
            CreateBy = Utilities.BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldCreateBy]);
            ModifiedOn = Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[OptionInfoEntity.FieldModifiedOn]);
            ModifiedUserId = Utilities.BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldModifiedUserId]);
            ModifiedBy = Utilities.BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldModifiedBy]);
            // Returns the same filled instance, so a loop that reuses one entity across Read calls
            // ends up holding only the last record.
            return this;
        }
        #endregion public OptionInfoEntity GetFrom(System.Data.IDataReader dataReader) 从一个记录行中获取实体 OptionInfo
        #region public OptionInfoEntity OptionInfoEntity() 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public OptionInfoEntity()
        {
        }
        #endregion public OptionInfoEntity() 构造函数
        #region public OptionInfoEntity(System.Data.DataRow dataRow) 从一个记录行中获取实体 OptionInfo
        /// <summary>
        /// 构造函数 从一个记录行中获取实体 OptionInfo
        /// </summary>
        public OptionInfoEntity(DataRow dataRow)
        {
            // The return value of GetFrom is dropped because it is this same object under
            // construction.
            GetFrom(dataRow);
        }
        #endregion public OptionInfoEntity(System.Data.DataRow dataRow) 从一个记录行中获取实体 OptionInfo
        #region public OptionInfoEntity(System.Data.IDataReader dataReader) 从一个记录行中获取实体 OptionInfo
        /// <summary>
        /// 构造函数 从一个记录行中获取实体 OptionInfo
        /// </summary>
        public OptionInfoEntity(IDataReader dataReader)
        {
            // Reads whatever record the reader is positioned on when the constructor runs, so
            // constructing one entity after each successful Read gives one entity per record.
            GetFrom(dataReader);
        }
        #endregion public OptionInfoEntity(System.Data.IDataReader dataReader) 从一个记录行中获取实体 OptionInfo
        #region public OptionInfoEntity(System.Data.DataTable dataTable) 从数据表中获取实体 OptionInfo
        /// <summary>
        /// 构造函数 从数据表的第一行中获取实体 OptionInfo
        /// </summary>
        public OptionInfoEntity(DataTable dataTable)
        {
            // GetSingle returns null for a null or empty table, but a constructor cannot pass that
            // on, so such a table yields an entity whose properties all stay null.
            GetSingle(dataTable);
        }
        #endregion public OptionInfoEntity(System.Data.DataTable dataTable) 从数据表中获取实体 OptionInfo
        #region public OptionInfoEntity GetSingle(System.Data.DataTable dataTable) 获取单个实体
        /// <summary>
        /// 获取单个实体
        /// </summary>
		/// <param name="dataTable">数据表 dataTable</param>
		/// <returns>实体</returns>
        public OptionInfoEntity GetSingle(DataTable dataTable)
        {
            // The null test comes first so Rows is never dereferenced on a null table; the ||
            // stops evaluation there.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // Callers of GetSingle must check for null, and in this case the instance is left
                // untouched. For example, a table with zero rows returns null, and any values
                // already set on the entity remain.
                return null;
            }
            else
            {
                // The loop body runs once and breaks, so only the first row is read; with three
                // rows, the second and third are ignored. This reads the same row as Rows[0].
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    GetFrom(dataRow);
                    break;
                }
                // Returns the instance itself, now filled from the first row, so the result and
                // the object the method was called on are the same reference.
                return this;
            }
        }
        #endregion public OptionInfoEntity GetSingle(System.Data.DataTable dataTable) 获取单个实体
        #region public System.Collections.Generic.List<OptionInfoEntity> GetList(System.Data.DataTable dataTable) 获取实体列表
        /// <summary>
        /// 获取实体列表
        /// </summary>
		/// <param name="dataTable">数据表 dataTable</param>
		/// <returns>实体列表</returns>
        public List<OptionInfoEntity> GetList(DataTable dataTable)
        {
            // The list is new on each call, and the instance GetList is called on is neither
            // changed nor added, so a throwaway new OptionInfoEntity() is enough to call it.
            List<OptionInfoEntity> entityList = new List<OptionInfoEntity>();
            // Unlike GetSingle there is no null check here: a null table throws
            // NullReferenceException at this line, while an empty table returns an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own entity through the DataRow constructor, so list entries
                // share no state. Their order follows the table's row order: a table of three rows
                // gives a list of three entities, with index 0 filled from the first row.
                entityList.Add(new OptionInfoEntity(dataRow));
            }
            // Every row is added exactly once, so when no exception occurs the returned count
            // equals dataTable.Rows.Count.
            return entityList;
        }
        #endregion public System.Collections.Generic.List<OptionInfoEntity> GetList(System.Data.DataTable dataTable) 获取实体列表
    } // OptionInfoEntity
} // namespace DotNet.Business.OneCard
