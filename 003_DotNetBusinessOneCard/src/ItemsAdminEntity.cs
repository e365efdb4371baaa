/*
 * Maps one row of the ItemsAdmin table onto a serializable entity with nullable typed properties.
 * Static name fields hold the column names, and both GetFrom overloads read every column through
 * them, converting each value with the BaseBusinessLogic helpers. The constructors that take a
 * DataRow, an IDataReader or a DataTable all end in GetFrom; the DataTable one goes through
 * GetSingle, which reads only the first row. GetList builds one fresh entity per row instead of
 * filling the instance it is called on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 项目管理实体类：表 ItemsAdmin 的一行。
    /// </summary>
    [Serializable]
    public class ItemsAdminEntity : BaseEntity
    {
        /// <summary>
        /// Static and writable, so one value is shared by every instance, and changing it affects
        /// all code that reads it.
        /// </summary>
        [NonSerialized]
        public static string TableName = "ItemsAdmin";

        /// <summary>
        /// A shared, writable flag like TableName; no member of this class reads it.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// Column names used as indexer keys by both GetFrom overloads. Each must match a column in
        /// the source row or reader, and changing one changes which column fills the matching
        /// property.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldItemKey = "ItemKey";
        [NonSerialized]
        public static string FieldItemValue = "ItemValue";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldBSys = "BSys";
        [NonSerialized]
        public static string FieldItemtype = "Itemtype";
        [NonSerialized]
        public static string FieldIColor = "IColor";
        #endregion

        #region 属性
        /// <summary>
        /// Each property's nullable type matches the converter GetFrom uses for it: ConvertToInt
        /// for int?, ConvertToDateTime for DateTime? and ConvertToString for string.
        /// </summary>
        [ColumnAttribute("Id", "Id")]
        public Nullable<int> Id { get; set; }
        [ColumnAttribute("SortCode", "SortCode")]
        public Nullable<int> SortCode { get; set; }
        [ColumnAttribute("Code", "Code")]
        public string Code { get; set; }
        [ColumnAttribute("Name", "Name")]
        public string Name { get; set; }
        [ColumnAttribute("CreateUserId", "CreateUserId")]
        public string CreateUserId { get; set; }
        [ColumnAttribute("CreateBy", "CreateBy")]
        public string CreateBy { get; set; }
        [ColumnAttribute("CreateOn", "CreateOn")]
        public Nullable<DateTime> CreateOn { get; set; }
        [ColumnAttribute("ModifiedUserId", "ModifiedUserId")]
        public string ModifiedUserId { get; set; }
        [ColumnAttribute("ModifiedBy", "ModifiedBy")]
        public string ModifiedBy { get; set; }
        [ColumnAttribute("ModifiedOn", "ModifiedOn")]
        public Nullable<DateTime> ModifiedOn { get; set; }
        [ColumnAttribute("ItemKey", "ItemKey")]
        public string ItemKey { get; set; }
        [ColumnAttribute("ItemValue", "ItemValue")]
        public string ItemValue { get; set; }
        [ColumnAttribute("Enabled", "Enabled")]
        public Nullable<int> Enabled { get; set; }
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public Nullable<int> DeletionStateCode { get; set; }
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }
        [ColumnAttribute("BSys", "BSys")]
        public string BSys { get; set; }
        [ColumnAttribute("Itemtype", "Itemtype")]
        public Nullable<int> Itemtype { get; set; }
        [ColumnAttribute("IColor", "IColor")]
        public Nullable<int> IColor { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// Leaves every property at its default of null, for callers that fill the entity
        /// themselves.
        /// </summary>
        public ItemsAdminEntity()
        {
        }

        /// <summary>
        /// Delegates to GetFrom(DataRow), so construction throws from the row indexer if any named
        /// column is missing from the row's table.
        /// </summary>
        public ItemsAdminEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record, so the caller must have advanced it with Read
        /// beforehand.
        /// </summary>
        public ItemsAdminEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Goes through GetSingle and discards its result, so a null or empty table leaves every
        /// property null rather than producing a null entity.
        /// </summary>
        public ItemsAdminEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Returns null for a null or empty table. Otherwise it fills this instance from the first
        /// row and returns it, ignoring any further rows; for example, a 3-row table yields only
        /// row 0's values.
        /// </summary>
        public ItemsAdminEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Expects a non-null table. An empty table gives an empty list, and a 3-row table gives 3
        /// new entities in row order, while the instance this is called on stays unchanged.
        /// </summary>
        public List<ItemsAdminEntity> GetList(DataTable dataTable)
        {
            List<ItemsAdminEntity> entitys = new List<ItemsAdminEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new ItemsAdminEntity(dataRow));
            }
            return entitys;
        }

        /// <summary>
        /// Overwrites all eighteen properties from the row by column name and returns this for
        /// chaining, so no property keeps an earlier value.
        /// </summary>
        public ItemsAdminEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ItemKey = BaseBusinessLogic.ConvertToString(dataRow[FieldItemKey]);
            ItemValue = BaseBusinessLogic.ConvertToString(dataRow[FieldItemValue]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            BSys = BaseBusinessLogic.ConvertToString(dataRow[FieldBSys]);
            Itemtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldItemtype]);
            IColor = BaseBusinessLogic.ConvertToInt(dataRow[FieldIColor]);
            return this;
        }

        /// <summary>
        /// Applies the same mapping as the DataRow overload to the reader's current record; keep
        /// the two in step whenever a column is added or removed.
        /// </summary>
        public ItemsAdminEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ItemKey = BaseBusinessLogic.ConvertToString(dataReader[FieldItemKey]);
            ItemValue = BaseBusinessLogic.ConvertToString(dataReader[FieldItemValue]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            BSys = BaseBusinessLogic.ConvertToString(dataReader[FieldBSys]);
            Itemtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldItemtype]);
            IColor = BaseBusinessLogic.ConvertToInt(dataReader[FieldIColor]);
            return this;
        }
        #endregion
    }
}
