/*
 * Maps one row of the tGoodsCatalogue table onto an object with nullable, typed properties. Each
 * constructor that takes data passes it to a GetFrom overload or to GetSingle. GetFrom reads each
 * column by the name held in the matching static Field constant and converts it with a
 * BaseBusinessLogic helper. GetSingle fills the current instance from the first row of a table,
 * and GetList builds a new entity for each row. The static table and column names are shared by
 * every instance, so the property list, the Field constants and both GetFrom overloads must be
 * kept in step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{

    /// <summary>
    /// 类名：tGoodsCatalogueEntity
    /// 描述：tGoodsCatalogue
    /// </summary>
    [Serializable]
    public class tGoodsCatalogueEntity : BaseEntity
    {

        #region 构造方法
        /// <summary>
        /// Leaves every property null so that callers can set the fields themselves before the
        /// entity is used, for example when building a new record.
        /// </summary>
        public tGoodsCatalogueEntity()
        { }
        #region public tGoodsCatalogueEntity(DataRow dataRow)
        public tGoodsCatalogueEntity(DataRow dataRow)
        {
            // Every column named by a Field constant must exist in the row's table, because
            // indexing a DataRow by an unknown column name throws an ArgumentException.
            this.GetFrom(dataRow);
        }
        #endregion

        #region public tGoodsCatalogueEntity(IDataReader dataReader)
        public tGoodsCatalogueEntity(IDataReader dataReader)
        {
            // The reader must already be on a row, meaning Read has returned true, because this
            // constructor does not advance it; reading a column the result set lacks fails.
            this.GetFrom(dataReader);
        }
        #endregion

        #region public tGoodsCatalogueEntity(DataTable dataTable)
        /// <summary>
        /// 从数据表的第一行取值
        /// </summary>
        public tGoodsCatalogueEntity(DataTable dataTable)
        {
            // The return value of GetSingle is ignored here, so a null or empty table gives an
            // entity whose properties are all null rather than a null reference.
            this.GetSingle(dataTable);
        }
        #endregion

        #region GetSingle
        /// <summary>
        /// Fills this instance from the first row and returns it, so the call can be chained. For a
        /// null table or a table with zero rows it returns null and leaves the current property
        /// values unchanged.
        /// </summary>
        public tGoodsCatalogueEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // The break after the first pass means only Rows[0] is read; a table with 3 rows
                // fills the entity from the first row and ignores the other two.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    this.GetFrom(dataRow);
                    break;
                }
                return this;
            }
        }
        #endregion

        #region GetList
        /// <summary>
        /// Creates a separate entity for each row and does not touch the instance it is called on,
        /// so a 4-row table gives 4 new objects and an empty table gives an empty list. There is no
        /// null check, so the table must not be null.
        /// </summary>
        public List<tGoodsCatalogueEntity> GetList(DataTable dataTable)
        {
            List<tGoodsCatalogueEntity> listEntity = new List<tGoodsCatalogueEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                listEntity.Add(new tGoodsCatalogueEntity(dataRow));
            }
            return listEntity;
        }
        #endregion
        #endregion

        #region 反射字段
        /// <summary>
        /// These names are static and shared by every instance; each GetFrom call looks up columns
        /// by their current values, so changing one affects all later mappings.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tGoodsCatalogue";
        [NonSerialized]
        public static bool keyIsIdentity = true;
        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// 名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// 上级ID
        /// </summary>
        [NonSerialized]
        public static string FieldParentID = "ParentID";
        /// <summary>
        /// 类型
        /// </summary>
        [NonSerialized]
        public static string FieldSType = "SType";
        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 删除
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
        /// The backing fields are nullable so that a column holding NULL can be kept as null
        /// instead of a default such as 0. The Column attribute pairs each property with its column
        /// name and caption.
        /// </summary>
        private int? _Id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Name;
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        /// ParentID holds the Id of another catalogue row. The code here stores the number only and
        /// does not check that the row exists.
        /// </summary>
        private int? _ParentID;
        /// <summary>
        /// 上级ID
        /// </summary>
        [Column("ParentID", "上级ID")]
        public int? ParentID
        {
            get { return _ParentID; }
            set { _ParentID = value; }
        }

        private string _SType;
        /// <summary>
        /// 类型
        /// </summary>
        [Column("SType", "类型")]
        public string SType
        {
            get { return _SType; }
            set { _SType = value; }
        }

        /// <summary>
        /// Enabled is read with the same integer conversion as Id, and its values are stored as
        /// read.
        /// </summary>
        private int? _Enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        private int? _DeletionStateCode;
        /// <summary>
        /// 删除
        /// </summary>
        [Column("DeletionStateCode", "删除")]
        public int? DeletionStateCode
        {
            get { return _DeletionStateCode; }
            set { _DeletionStateCode = value; }
        }

        private int? _SortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return _SortCode; }
            set { _SortCode = value; }
        }

        private string _Description;
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// CreateOn and ModifiedOn are filled through ConvertToDateTime, so their values depend on
        /// how that helper handles the database value.
        /// </summary>
        private DateTime? _CreateOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return _CreateOn; }
            set { _CreateOn = value; }
        }

        private string _CreateUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return _CreateUserId; }
            set { _CreateUserId = value; }
        }

        private string _CreateBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return _CreateBy; }
            set { _CreateBy = value; }
        }

        private DateTime? _ModifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return _ModifiedOn; }
            set { _ModifiedOn = value; }
        }

        private string _ModifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return _ModifiedUserId; }
            set { _ModifiedUserId = value; }
        }

        private string _ModifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return _ModifiedBy; }
            set { _ModifiedBy = value; }
        }
        #endregion

        #region GetFrom
        /// <summary>
        /// 给实体类赋值
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        /// <returns>tGoodsCatalogue实体类</returns>
        public tGoodsCatalogueEntity GetFrom(DataRow dataRow)
        {
            // Overwrites all fifteen properties in order, so no value from an earlier load
            // remains. The result of each helper is stored as it is, and this is returned so that
            // new tGoodsCatalogueEntity().GetFrom(row) can be written as a single expression.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            ParentID = BaseBusinessLogic.ConvertToInt(dataRow[FieldParentID]);
            SType = BaseBusinessLogic.ConvertToString(dataRow[FieldSType]);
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
            return this;
        }
        #endregion

        #region GetFrom
        /// <summary>
        /// 给实体类赋值
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        /// <returns>tGoodsCatalogue实体类</returns>
        public tGoodsCatalogueEntity GetFrom(IDataReader dataReader)
        {
            // Uses the same column-to-property mapping as the DataRow overload but reads the
            // reader's current record. A new column needs a Field constant, a property and an
            // added line here and in the DataRow overload, or one source will leave it unset.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            ParentID = BaseBusinessLogic.ConvertToInt(dataReader[FieldParentID]);
            SType = BaseBusinessLogic.ConvertToString(dataReader[FieldSType]);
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
            // Returns the same instance, not a copy, so a later GetFrom call on it replaces the
            // values a caller may still be holding.
            return this;
        }
        #endregion
    }
}
