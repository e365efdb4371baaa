/*
 * Turns rows of the CaiDanModulePic table into typed objects. The input can be a DataRow, the
 * first row of a DataTable, or the current row of an IDataReader. The 16 static Field strings are
 * the keys that both GetFrom overloads read each column by. BaseBusinessLogic converters turn each
 * column into an int, a date or a string property. Every constructor and both list helpers route
 * through GetFrom, so that pair is where column handling changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 菜单模块图片实体类：表 CaiDanModulePic 的一行。
    /// </summary>
    [Serializable]
    public class CaiDanModulePicEntity : BaseEntity
    {
        /// <summary>
        /// Shared by all instances and writable by any code. No method in this class reads it.
        /// </summary>
        [NonSerialized]
        public static string TableName = "CaiDanModulePic";

        /// <summary>
        /// Marks the Id key as database-generated. No method in this class consults it.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// Each string here is both the key GetFrom indexes by and the name ColumnAttribute gives
        /// the matching property.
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
        public static string FieldModuleID = "ModuleID";
        [NonSerialized]
        public static string FieldModuleNM = "ModuleNM";
        [NonSerialized]
        public static string FieldTaxcode = "Taxcode";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDescription = "Description";
        #endregion

        #region 属性
        /// <summary>
        /// ModuleID sits beside the shared audit columns (creator, modifier and their times), along
        /// with ModuleNM and Taxcode.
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
        [ColumnAttribute("ModuleID", "ModuleID")]
        public Nullable<int> ModuleID { get; set; }
        [ColumnAttribute("ModuleNM", "ModuleNM")]
        public string ModuleNM { get; set; }
        [ColumnAttribute("Taxcode", "Taxcode")]
        public string Taxcode { get; set; }
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public Nullable<int> DeletionStateCode { get; set; }
        [ColumnAttribute("Enabled", "Enabled")]
        public Nullable<int> Enabled { get; set; }
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// All properties stay null until a GetFrom call.
        /// </summary>
        public CaiDanModulePicEntity()
        {
        }

        /// <summary>
        /// The row must hold all 16 named columns.
        /// </summary>
        public CaiDanModulePicEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// The reader must already be on a row. This call does not advance it.
        /// </summary>
        public CaiDanModulePicEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// A null or empty table gives an object with every property null, because GetSingle's null
        /// result is discarded.
        /// </summary>
        public CaiDanModulePicEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this object from the first row and ignores the rest. It returns null, with nothing
        /// changed, when the table is null or has no rows.
        /// </summary>
        public CaiDanModulePicEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Makes a fresh entity for each row and keeps the table's order. A null table throws,
        /// because only GetSingle checks for null.
        /// </summary>
        public List<CaiDanModulePicEntity> GetList(DataTable dataTable)
        {
            List<CaiDanModulePicEntity> entitys = new List<CaiDanModulePicEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new CaiDanModulePicEntity(dataRow));
            }
            return entitys;
        }

        /// <summary>
        /// Sets the 16 properties in order: 5 integers, 2 dates and 9 strings. If a column is
        /// missing, the DataRow indexer throws and the properties already set keep their new
        /// values.
        /// </summary>
        public CaiDanModulePicEntity GetFrom(DataRow dataRow)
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
            // ModuleID, like Id, SortCode, DeletionStateCode and Enabled, is read with the integer
            // converter.
            ModuleID = BaseBusinessLogic.ConvertToInt(dataRow[FieldModuleID]);
            ModuleNM = BaseBusinessLogic.ConvertToString(dataRow[FieldModuleNM]);
            Taxcode = BaseBusinessLogic.ConvertToString(dataRow[FieldTaxcode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // Returning this lets GetSingle and the constructors hand back the filled object.
            return this;
        }

        /// <summary>
        /// Mirrors the DataRow overload on the reader's current row, so the two must list the same
        /// columns with the same converters.
        /// </summary>
        public CaiDanModulePicEntity GetFrom(IDataReader dataReader)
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
            ModuleID = BaseBusinessLogic.ConvertToInt(dataReader[FieldModuleID]);
            ModuleNM = BaseBusinessLogic.ConvertToString(dataReader[FieldModuleNM]);
            Taxcode = BaseBusinessLogic.ConvertToString(dataReader[FieldTaxcode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            // The same instance is returned, now holding the reader's current row.
            return this;
        }
        #endregion
    }
}
