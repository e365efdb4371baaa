/*
 * Maps one row of the ItemsUploadTask table onto a serializable entity. Static strings name the
 * columns, and GetFrom reads each column by that name and converts it through BaseBusinessLogic
 * into a nullable int, a nullable DateTime or a string property. The DataRow and IDataReader
 * constructors call GetFrom directly, the DataTable constructor goes through GetSingle, and
 * GetList turns each row of a table into its own new entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 项目上传任务实体类：表 ItemsUploadTask 的一行。
    /// </summary>
    [Serializable]
    public class ItemsUploadTaskEntity : BaseEntity
    {
        /// <summary>
        /// Public, static and not readonly, so one value is shared across all instances and any
        /// reassignment is seen everywhere.
        /// </summary>
        [NonSerialized]
        public static string TableName = "ItemsUploadTask";

        /// <summary>
        /// A shared, writable flag; no member of this class reads it.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// Column-name keys read by both GetFrom overloads, and every one must exist in the source.
        /// The names here are Items, ItemsKey and ItemsValue, unlike ItemKey and ItemValue in
        /// ItemsAdminEntity.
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
        public static string FieldItems = "Items";
        [NonSerialized]
        public static string FieldItemsKey = "ItemsKey";
        [NonSerialized]
        public static string FieldItemsValue = "ItemsValue";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        #endregion

        #region 属性
        /// <summary>
        /// The nullable types let each int and DateTime property hold null, which is also the state
        /// left by the parameterless constructor.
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
        [ColumnAttribute("Items", "Items")]
        public string Items { get; set; }
        [ColumnAttribute("ItemsKey", "ItemsKey")]
        public string ItemsKey { get; set; }
        [ColumnAttribute("ItemsValue", "ItemsValue")]
        public string ItemsValue { get; set; }
        [ColumnAttribute("Enabled", "Enabled")]
        public Nullable<int> Enabled { get; set; }
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public Nullable<int> DeletionStateCode { get; set; }
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// Creates an entity with all sixteen properties null.
        /// </summary>
        public ItemsUploadTaskEntity()
        {
        }

        /// <summary>
        /// Populates the entity from one DataRow through GetFrom; a missing column makes the row
        /// indexer throw.
        /// </summary>
        public ItemsUploadTaskEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads whatever record the reader is positioned on, so call Read first and check that it
        /// returned true.
        /// </summary>
        public ItemsUploadTaskEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The result of GetSingle is dropped, so a null or empty table gives an entity whose
        /// properties all stay null, not a null reference.
        /// </summary>
        public ItemsUploadTaskEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// A null table or zero rows returns null and changes nothing. Otherwise only Rows[0] is
        /// copied into this instance, so for a table of 5 rows the other 4 are ignored.
        /// </summary>
        public ItemsUploadTaskEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Creates a new entity for each row through the DataRow constructor and keeps row order.
        /// The table must not be null, and zero rows return an empty list.
        /// </summary>
        public List<ItemsUploadTaskEntity> GetList(DataTable dataTable)
        {
            List<ItemsUploadTaskEntity> entitys = new List<ItemsUploadTaskEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new ItemsUploadTaskEntity(dataRow));
            }
            return entitys;
        }

        /// <summary>
        /// Assigns all sixteen properties from the row in one pass and returns this, so the call
        /// can be chained after construction.
        /// </summary>
        public ItemsUploadTaskEntity GetFrom(DataRow dataRow)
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
            Items = BaseBusinessLogic.ConvertToString(dataRow[FieldItems]);
            ItemsKey = BaseBusinessLogic.ConvertToString(dataRow[FieldItemsKey]);
            ItemsValue = BaseBusinessLogic.ConvertToString(dataRow[FieldItemsValue]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            return this;
        }

        /// <summary>
        /// Mirrors the DataRow version for an IDataReader; a column added to one overload must be
        /// added to the other too.
        /// </summary>
        public ItemsUploadTaskEntity GetFrom(IDataReader dataReader)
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
            Items = BaseBusinessLogic.ConvertToString(dataReader[FieldItems]);
            ItemsKey = BaseBusinessLogic.ConvertToString(dataReader[FieldItemsKey]);
            ItemsValue = BaseBusinessLogic.ConvertToString(dataReader[FieldItemsValue]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            return this;
        }
        #endregion
    }
}
