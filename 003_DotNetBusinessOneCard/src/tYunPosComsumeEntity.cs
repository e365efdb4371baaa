/*
 * Maps one row of the tYunPosComsume table onto a serializable entity with fourteen properties,
 * each either a nullable value type or a string. Every constructor that takes data ends in
 * GetFrom. A DataRow or IDataReader goes there directly, and a DataTable goes through GetSingle
 * first. GetFrom finds each column by the name held in the matching static Field string. GetList
 * builds a separate entity for each row and leaves the instance it is called on untouched, so it
 * works like a factory that happens to need an instance.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 云POS机消费方案
    /// </summary>
    [Serializable]
    public class tYunPosComsumeEntity : BaseEntity
    {
        /// <summary>
        /// Table name for this entity. It is static and not readonly, so one assignment changes the
        /// value for every reader of it from then on.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tYunPosComsume";
        /// <summary>
        /// These Field strings are the column keys that both GetFrom overloads index by. Each value
        /// must match a column in the incoming data, because DataRow's string indexer throws
        /// ArgumentException for an unknown column name.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldRebate = "Rebate";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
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
        /// Leaves every property null, and values are then assigned one by one through the
        /// properties.
        /// </summary>
        public tYunPosComsumeEntity()
        {
        }

        /// <summary>
        /// Fills the instance from the row at once, so the row's table must contain all fourteen
        /// columns named by the Field strings.
        /// </summary>
        public tYunPosComsumeEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads only the reader's current record, so the caller must already have advanced it with
        /// Read; GetFrom neither moves nor closes the reader.
        /// </summary>
        public tYunPosComsumeEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The null that GetSingle returns for a null or empty table is discarded here. The new
        /// object then exists with all properties null, rather than the constructor yielding null.
        /// </summary>
        public tYunPosComsumeEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Copies the first row, if there is one, into this instance and returns this. For a null
        /// or empty table it returns null and changes nothing. For a table of three rows only row 0
        /// is read, and rows 1 and 2 are ignored.
        /// </summary>
        public tYunPosComsumeEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The unconditional break after the first GetFrom means the loop body runs at most
            // once.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);

                break;
            }
            return this;
        }

        /// <summary>
        /// Returns one new entity per row in table order, and an empty table gives an empty list.
        /// Rows are not filtered by Enabled or DeletionStateCode, so every row present becomes an
        /// entity. dataTable must not be null, because Rows is read with no check.
        /// </summary>
        public System.Collections.Generic.List<tYunPosComsumeEntity> GetList(DataTable dataTable)
        {
            System.Collections.Generic.List<tYunPosComsumeEntity> tYunPosComsumeList = new System.Collections.Generic.List<tYunPosComsumeEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor and so needs the full set of
                // fourteen columns.
                tYunPosComsumeList.Add(new tYunPosComsumeEntity(dataRow));
            }
            return tYunPosComsumeList;
        }

        ///<summary>
        /// 主键
        ///</summary>
        	
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get
            {
                   // Id is nullable, so an entity from the parameterless constructor, or one whose
                   // table had no rows, reports null here rather than 0.
                   return _Id;
            }
            set
            {
                _Id = value;
            }
        }
        private int? _Id;
        ///<summary>
        /// 编号
        ///</summary>
        	
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get
            {
                   return _Code;
            }
            set
            {
                _Code = value;
            }
        }
        private string _Code;
        ///<summary>
        /// 名称
        ///</summary>
        	
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get
            {
                   return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        private string _Name;
        ///<summary>
        /// 消费折扣
        ///</summary>
        	
        [ColumnAttribute("Rebate", "消费折扣")]
        public decimal? Rebate
        {
            get
            {
                   // The value comes through ConvertToDecimal in GetFrom, and this class applies
                   // no range or rounding to it.
                   return _Rebate;
            }
            set
            {
                _Rebate = value;
            }
        }
        private decimal? _Rebate;
        ///<summary>
        /// 有效
        ///</summary>
        	
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                   return _Enabled;
            }
            set
            {
                _Enabled = value;
            }
        }
        private int? _Enabled;
        ///<summary>
        /// 删除标记
        ///</summary>
        	
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                   return _DeletionStateCode;
            }
            set
            {
                _DeletionStateCode = value;
            }
        }
        private int? _DeletionStateCode;
        ///<summary>
        /// 排序码
        ///</summary>
        	
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                   return _SortCode;
            }
            set
            {
                _SortCode = value;
            }
        }
        private int? _SortCode;
        ///<summary>
        /// 备注
        ///</summary>
        	
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get
            {
                   return _Description;
            }
            set
            {
                _Description = value;
            }
        }
        private string _Description;
        ///<summary>
        /// 创建日期
        ///</summary>
        	
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                   return _CreateOn;
            }
            set
            {
                _CreateOn = value;
            }
        }
        private DateTime? _CreateOn;
        ///<summary>
        /// 创建用户主键
        ///</summary>
        	
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                   return _CreateUserId;
            }
            set
            {
                _CreateUserId = value;
            }
        }
        private string _CreateUserId;
        ///<summary>
        /// 创建用户
        ///</summary>
        	
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                   return _CreateBy;
            }
            set
            {
                _CreateBy = value;
            }
        }
        private string _CreateBy;
        ///<summary>
        /// 修改日期
        ///</summary>
        	
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                   return _ModifiedOn;
            }
            set
            {
                _ModifiedOn = value;
            }
        }
        private DateTime? _ModifiedOn;
        ///<summary>
        /// 修改用户主键
        ///</summary>
        	
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                   return _ModifiedUserId;
            }
            set
            {
                _ModifiedUserId = value;
            }
        }
        private string _ModifiedUserId;
        ///<summary>
        /// 修改用户
        ///</summary>
        	
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                   return _ModifiedBy;
            }
            set
            {
                _ModifiedBy = value;
            }
        }
        private string _ModifiedBy;


        /// <summary>
        /// Overwrites all fourteen properties from the row, including any set earlier, and returns
        /// this so the call can be chained. Each cell passes through the BaseBusinessLogic helper
        /// that matches the property's type: int, string, decimal or DateTime.
        /// </summary>
        public tYunPosComsumeEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Rebate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRebate]);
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

        /// <summary>
        /// Same mapping as the DataRow overload, applied to the reader's current record. Both
        /// overloads must change together when a column is added, or entities built from one source
        /// will leave the new property unset.
        /// </summary>
        public tYunPosComsumeEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Rebate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRebate]);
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
            return this;
        }
    }
}
