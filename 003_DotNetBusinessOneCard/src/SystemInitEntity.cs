/*
 * Holds one row of the SystemInit table as an object with one nullable property per column, and
 * fills it from ADO.NET data. The DataRow and IDataReader constructors call the matching GetFrom
 * overload. GetFrom reads each column by the name held in a static Field string and passes the raw
 * value through a BaseBusinessLogic conversion helper before assigning the property. The DataTable
 * constructor goes through GetSingle, which copies only the first row. GetList builds a separate
 * entity for every row through the DataRow constructor. The static TableName and Field strings are
 * shared by every instance and are where the column names are kept.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
namespace DotNet.Business.OneCard
{
   /// <summary>
   /// 系统基础数据表
   /// </summary>
   [Serializable]
    public class SystemInitEntity : BaseEntity
    {
        #region private string Fields/*字段*/
       /// <summary>
       /// Backing fields for the properties below. Each is nullable (a string, int? or DateTime?),
       /// so an entity from the parameterless constructor starts with all values null until a
       /// GetFrom call fills them.
       /// </summary>
       private int? id ;
       private string code ;
       private string optionName ;
       private string optionValue ;
       private string optionType ;
       private int? useItem ;
       private int? sortCode ;
       /// <summary>
       /// DeletionStateCode and Enabled are int? rather than bool, so whatever integer the
       /// conversion yields is kept as is. Nothing in this class limits them to 0 or 1.
       /// </summary>
       private int? deletionStateCode ;
       private int? enabled ;
       private string description ;
       /// <summary>
       /// In the audit columns, the creation and modification times are DateTime? while the user
       /// ids are strings. This matches the ConvertToDateTime and ConvertToString calls used for
       /// them in both GetFrom overloads.
       /// </summary>
       private DateTime? createOn ;
       private string createUserId ;
       private string createBy ;
       private DateTime? modifiedOn ;
       private string modifiedUserId ;
       private string modifiedBy ;
         #endregion Fields
       #region public string Table Fields To DatabaseTableName/*映射表名*/
        /// <summary>
        /// 映射表名
        /// </summary>

        [NonSerialized]
        public static string TableName = "SystemInit"; //此表名称//
        #endregion TableName
        #region public string Field Fields To DatabaseFieldName/*映射字段名*/
        /// <summary>
        /// Id
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id"; //字段Id//
        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code"; //字段Code//
        /// <summary>
        /// OptionName
        /// </summary>
        [NonSerialized]
        public static string FieldOptionName = "OptionName"; //字段OptionName//
        /// <summary>
        /// OptionValue
        /// </summary>
        [NonSerialized]
        public static string FieldOptionValue = "OptionValue"; //字段OptionValue//
        /// <summary>
        /// OptionType
        /// </summary>
        [NonSerialized]
        public static string FieldOptionType = "OptionType"; //字段OptionType//
        /// <summary>
        /// UseItem
        /// </summary>
        [NonSerialized]
        public static string FieldUseItem = "UseItem"; //字段UseItem//
        /// <summary>
        /// SortCode
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode"; //字段SortCode//
        /// <summary>
        ///DeletionStateCode
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode"; //字段DeletionStateCode//
        /// <summary>
        /// Enabled
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled"; //字段Enabled//
        /// <summary>
        /// Description
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description"; //字段Description//
        /// <summary>
        /// CreateOn
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn"; //字段CreateOn//
        /// <summary>
        /// CreateUserId
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId"; //字段CreateUserId//
        /// <summary>
        /// CreateBy
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy"; //字段CreateBy//
        /// <summary>
        /// ModifiedOn
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn"; //字段ModifiedOn//
        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId"; //字段ModifiedUserId//
        /// <summary>
        /// ModifiedBy
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy"; //字段ModifiedBy//
        #endregion Out Fields
        #region Contructor/*构造函数*/
        /// <summary>
        /// 构造函数
        /// </summary>
        public SystemInitEntity()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public SystemInitEntity(DataRow dataRow)
        {
            // Fills every property from the row right away. If the row's table lacks any of the
            // sixteen named columns, the DataRow indexer throws and construction fails.
            this.GetFrom(dataRow);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public SystemInitEntity(IDataReader dataReader)
        {
            // The reader has to be on a current row, that is, after a Read call that returned
            // true. This constructor reads the columns but never advances the reader, so the
            // caller keeps control of the Read loop.
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public SystemInitEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded here. For a null or empty table GetSingle
            // returns null, but the object being constructed still exists, so the caller gets an
            // entity whose properties are all null instead of a null reference.
            this.GetSingle(dataTable);
        }
        #endregion Contructor
        #region public GetSingle 获取单个实体模型/*从DataTable 中填充数据到实体模型*/
        /// <summary>
        ///  从DataTable 中填充数据到实体模型
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>SystemInitEntity</returns>
        public SystemInitEntity GetSingle(DataTable dataTable)
        {
            // Guards against both a null table and a table with zero rows, and returns null so
            // callers can tell that nothing was loaded. In that case this instance is left
            // untouched.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop only reaches the first row, because of the break after the first GetFrom. A
            // table with three rows fills this entity from row 0 and ignores rows 1 and 2.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }
            // Returns the same instance that was filled, not a new object, so calling GetSingle on
            // an existing entity overwrites its values.
            return this;
        }
        #endregion GetSingle
        #region public List<SystemInitEntity> GetList/*获取实体模型集和*/
        /// <summary>
        ///  获取实体模型集和
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>List SystemInitEntity</returns>
        public List<SystemInitEntity> GetList(DataTable dataTable)
        {
            // Neither reads nor changes this instance; each row becomes a new entity through the
            // DataRow constructor. A 5-row table yields a list of 5 independent objects in table
            // order, and an empty table yields an empty list. The table is not null-checked here,
            // so a null argument throws when Rows is accessed.
            List<SystemInitEntity> list = new List<SystemInitEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                list.Add(new SystemInitEntity(dataRow));
            }
            return list;
        }
        #endregion GetList
        #region public SystemInitEntity GetFrom Fields To Specific Property 获取实体模型/*从DataRow 中填充数据到实体模型*/
        /// <summary>
        ///   从DataRow 中填充数据到实体模型
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <returns>SystemInitEntity</returns>
        public SystemInitEntity GetFrom(DataRow dataRow)
        {
            // Assigns all sixteen properties from the row in one pass, using the static Field
            // names as column keys. Since every property is assigned, no value from an earlier
            // load survives. The helper used for each column (Int, String or DateTime) matches the
            // property type. The method returns this so that GetSingle can use it in a chain.
            this.Id =  BaseBusinessLogic.ConvertToInt(dataRow[FieldId]  );
            this.Code =  BaseBusinessLogic.ConvertToString(dataRow[FieldCode]  );
            this.OptionName =  BaseBusinessLogic.ConvertToString(dataRow[FieldOptionName]  );
            this.OptionValue =  BaseBusinessLogic.ConvertToString(dataRow[FieldOptionValue]  );
            this.OptionType =  BaseBusinessLogic.ConvertToString(dataRow[FieldOptionType]  );
            this.UseItem =  BaseBusinessLogic.ConvertToInt(dataRow[FieldUseItem]  );
            this.SortCode =  BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]  );
            this.DeletionStateCode =  BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]  );
            this.Enabled =  BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]  );
            this.Description =  BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]  );
            // The two date columns go through ConvertToDateTime so the properties stay DateTime?.
            // Changing a column's type here also means changing its property and backing field.
            this.CreateOn =  BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]  );
            this.CreateUserId =  BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]  );
            this.CreateBy =  BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]  );
            this.ModifiedOn =  BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]  );
            this.ModifiedUserId =  BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]  );
            this.ModifiedBy =  BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]  );
            return this;
        }
        #endregion GetFrom
        #region public SystemInitEntity GetFrom Fields To Specific Property 获取实体模型/*从DataReader 中填充数据到实体模型*/
        /// <summary>
        ///   从DataReader 中填充数据到实体模型
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        /// <returns>SystemInitEntity</returns>
        public SystemInitEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column, reading from the reader's current
            // record by name instead. The two overloads must be kept in step when a column is
            // added or renamed, or entities loaded from a DataTable and from a reader would
            // differ.
            this.Id =  BaseBusinessLogic.ConvertToInt(dataReader[FieldId]  );
            this.Code =  BaseBusinessLogic.ConvertToString(dataReader[FieldCode]  );
            this.OptionName =  BaseBusinessLogic.ConvertToString(dataReader[FieldOptionName]  );
            this.OptionValue =  BaseBusinessLogic.ConvertToString(dataReader[FieldOptionValue]  );
            this.OptionType =  BaseBusinessLogic.ConvertToString(dataReader[FieldOptionType]  );
            this.UseItem =  BaseBusinessLogic.ConvertToInt(dataReader[FieldUseItem]  );
            this.SortCode =  BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]  );
            this.DeletionStateCode =  BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]  );
            this.Enabled =  BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]  );
            this.Description =  BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]  );
            this.CreateOn =  BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]  );
            this.CreateUserId =  BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]  );
            this.CreateBy =  BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]  );
            this.ModifiedOn =  BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]  );
            this.ModifiedUserId =  BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]  );
            this.ModifiedBy =  BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]  );
            return this;
        }
        #endregion GetFrom
        #region Property/*属性*/
        /// <summary>
        /// Id
        /// </summary>
        [ColumnAttribute("Id","主键")]
        public int? Id
        {
            // Each property is a plain get/set over its backing field, with no validation or
            // change tracking. The ColumnAttribute on each one pairs the column name with a
            // descriptive Chinese text.
            get { return id;  }
            set { id = value; }
        }
        /// <summary>
        /// Code
        /// </summary>
        [ColumnAttribute("Code","编号")]
        public string Code
        {
            get { return code;  }
            set { code = value; }
        }
        /// <summary>
        /// OptionName
        /// </summary>
        [ColumnAttribute("OptionName","名称")]
        public string OptionName
        {
            get { return optionName;  }
            set { optionName = value; }
        }
        /// <summary>
        /// OptionValue
        /// </summary>
        [ColumnAttribute("OptionValue","值")]
        public string OptionValue
        {
            get { return optionValue;  }
            set { optionValue = value; }
        }
        /// <summary>
        /// OptionType
        /// </summary>
        [ColumnAttribute("OptionType","类别")]
        public string OptionType
        {
            get { return optionType;  }
            set { optionType = value; }
        }
        /// <summary>
        /// UseItem
        /// </summary>
        [ColumnAttribute("UseItem","使用项")]
        public int? UseItem
        {
            get { return useItem;  }
            set { useItem = value; }
        }
        /// <summary>
        /// SortCode
        /// </summary>
        [ColumnAttribute("SortCode","顺序码")]
        public int? SortCode
        {
            get { return sortCode;  }
            set { sortCode = value; }
        }
        /// <summary>
        ///DeletionStateCode
        /// </summary>
        [ColumnAttribute("DeletionStateCode","删除标记")]
        public int? DeletionStateCode
        {
            // Stored as a plain integer. This class never filters on it, so GetSingle and GetList
            // load rows whatever value it holds.
            get { return deletionStateCode;  }
            set { deletionStateCode = value; }
        }
        /// <summary>
        /// Enabled
        /// </summary>
        [ColumnAttribute("Enabled","有效")]
        public int? Enabled
        {
            get { return enabled;  }
            set { enabled = value; }
        }
        /// <summary>
        /// Description
        /// </summary>
        [ColumnAttribute("Description","备注")]
        public string Description
        {
            get { return description;  }
            set { description = value; }
        }
        /// <summary>
        /// CreateOn
        /// </summary>
        [ColumnAttribute("CreateOn","创建日期")]
        public DateTime? CreateOn
        {
            get { return createOn;  }
            set { createOn = value; }
        }
        /// <summary>
        /// CreateUserId
        /// </summary>
        [ColumnAttribute("CreateUserId","创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId;  }
            set { createUserId = value; }
        }
        /// <summary>
        /// CreateBy
        /// </summary>
        [ColumnAttribute("CreateBy","创建用户")]
        public string CreateBy
        {
            get { return createBy;  }
            set { createBy = value; }
        }
        /// <summary>
        /// ModifiedOn
        /// </summary>
        [ColumnAttribute("ModifiedOn","修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn;  }
            set { modifiedOn = value; }
        }
        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [ColumnAttribute("ModifiedUserId","修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId;  }
            set { modifiedUserId = value; }
        }
        /// <summary>
        /// ModifiedBy
        /// </summary>
        [ColumnAttribute("ModifiedBy","修改用户")]
        public string ModifiedBy
        {
            // This is the last property. The properties match the sixteen Field strings and the
            // sixteen assignments in each GetFrom overload one to one.
            get { return modifiedBy;  }
            set { modifiedBy = value; }
        }
        #endregion Property
    }
}
