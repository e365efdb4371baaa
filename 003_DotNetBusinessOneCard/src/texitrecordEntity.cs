/*
 * Holds one record of the t_exitrecord table as nullable typed properties and fills itself from
 * ADO.NET data. Each column has a private backing field, a property tagged with a Column
 * attribute, and a static Field* string naming the column. Both GetFrom overloads look up every
 * column by those static names and pass the raw cell through a BaseBusinessLogic conversion helper
 * before storing it. The constructors delegate to GetFrom or GetSingle, and GetList builds one new
 * entity per DataRow. The static names and flags belong to the class, so every instance reads the
 * same values.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
     	/// <summary>
    /// texitrecordEntity
    /// </summary>
    [Serializable]
    public class texitrecordEntity : BaseEntity
    {
        /// <summary>
        /// Static, so it is not part of any instance's serialized state; it is also not readonly,
        /// so assigning it changes the table name for every entity at once.
        /// </summary>
        [NonSerialized]
        public static string TableName="t_exitrecord";
        /// <summary>
        /// Not read anywhere in this class; it is a static flag shared by all instances and, like
        /// TableName, can be reassigned at run time.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity=true;
        /// <summary>
        /// Nullable so that a record built with the parameterless constructor, or one whose
        /// conversion yields null, can leave the key unset rather than defaulting to 0.
        /// </summary>
        private int? _id;
        /// <summary>
        /// Id
        /// </summary>
        [Column("Id","主键")]
        public int? Id
        {
            get{ return _id;}
            set{ _id=value;}
        }
        /// <summary>
        /// Each Field* string is the exact column name used as the lookup key in both GetFrom
        /// overloads; renaming a column means changing its string here, or a DataRow lookup throws
        /// because the column is missing.
        /// </summary>
        [NonSerialized]
        public static string FieldId="Id";
        private string _name;
        /// <summary>
        /// Name
        /// </summary>
        [Column("Name","Name")]
        public string Name
        {
            get{ return _name;}
            set{ _name=value;}
        }
        [NonSerialized]
        public static string FieldName="Name";
        private string _code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code","编号")]
        public string Code
        {
            get{ return _code;}
            set{ _code=value;}
        }
        [NonSerialized]
        public static string FieldCode="Code";
        private DateTime? _passdt;
        /// <summary>
        /// 通行时间
        /// </summary>
        [Column("Passdt","通行时间")]
        public DateTime? Passdt
        {
            get{ return _passdt;}
            set{ _passdt=value;}
        }
        [NonSerialized]
        public static string FieldPassdt="Passdt";
        /// <summary>
        /// The Column attribute and the static name both use the spelling Equip_group, which is the
        /// key GetFrom reads.
        /// </summary>
        private int? _equip_group;
        /// <summary>
        /// 检票项目编号
        /// </summary>
        [Column("Equip_group","检票项目编号")]
        public int? Equip_group
        {
            get{ return _equip_group;}
            set{ _equip_group=value;}
        }
        [NonSerialized]
        public static string FieldEquip_group="Equip_group";
        /// <summary>
        /// The column is looked up as TerminalNum; when a DataRow has case-sensitive column names,
        /// that casing must match the result set.
        /// </summary>
        private string _terminalnum;
        /// <summary>
        /// 设备编号
        /// </summary>
        [Column("TerminalNum","设备编号")]
        public string TerminalNum
        {
            get{ return _terminalnum;}
            set{ _terminalnum=value;}
        }
        [NonSerialized]
        public static string FieldTerminalNum="TerminalNum";
        private int? _enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled","有效")]
        public int? Enabled
        {
            get{ return _enabled;}
            set{ _enabled=value;}
        }
        [NonSerialized]
        public static string FieldEnabled="Enabled";
        private int? _deletionStateCode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode","删除标记")]
        public int? DeletionStateCode
        {
            get{ return _deletionStateCode;}
            set{ _deletionStateCode=value;}
        }
        [NonSerialized]
        public static string FieldDeletionStateCode="DeletionStateCode";
        private int? _sortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode","排序码")]
        public int? SortCode
        {
            get{ return _sortCode;}
            set{ _sortCode=value;}
        }
        [NonSerialized]
        public static string FieldSortCode="SortCode";
        private string _description;
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description","备注")]
        public string Description
        {
            get{ return _description;}
            set{ _description=value;}
        }
        [NonSerialized]
        public static string FieldDescription="Description";
        private DateTime? _createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn","创建日期")]
        public DateTime? CreateOn
        {
            get{ return _createOn;}
            set{ _createOn=value;}
        }
        [NonSerialized]
        public static string FieldCreateOn="CreateOn";
        private string _createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId","创建用户主键")]
        public string CreateUserId
        {
            get{ return _createUserId;}
            set{ _createUserId=value;}
        }
        [NonSerialized]
        public static string FieldCreateUserId="CreateUserId";
        private string _createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy","创建用户")]
        public string CreateBy
        {
            get{ return _createBy;}
            set{ _createBy=value;}
        }
        [NonSerialized]
        public static string FieldCreateBy="CreateBy";
        private DateTime? _modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn","修改日期")]
        public DateTime? ModifiedOn
        {
            get{ return _modifiedOn;}
            set{ _modifiedOn=value;}
        }
        [NonSerialized]
        public static string FieldModifiedOn="ModifiedOn";
        private string _modifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId","修改用户主键")]
        public string ModifiedUserId
        {
            get{ return _modifiedUserId;}
            set{ _modifiedUserId=value;}
        }
        [NonSerialized]
        public static string FieldModifiedUserId="ModifiedUserId";
        private string _modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy","修改用户")]
        public string ModifiedBy
        {
            get{ return _modifiedBy;}
            set{ _modifiedBy=value;}
        }
        [NonSerialized]
        public static string FieldModifiedBy="ModifiedBy";

        #region 构造函数
        /// <summary>
        /// Leaves every property null; callers populate it by setting properties or by calling one
        /// of the GetFrom overloads.
        /// </summary>
        public texitrecordEntity()
        {
        }
         
        /// <summary>
        /// Copies every mapped column of the given row into the new entity; the row must contain
        /// all sixteen column names.
        /// </summary>
        public texitrecordEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }
        
        /// <summary>
        /// Reads the reader's current record only, so the reader must already be positioned on a
        /// row by a successful Read call.
        /// </summary>
        public texitrecordEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The return value of GetSingle is discarded, so a null or empty table gives an entity
        /// whose properties all stay null rather than a null reference.
        /// </summary>
        public texitrecordEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }
        #endregion
        /// <summary>
        /// 取得texitrecordEntity
        /// </summary>
        public texitrecordEntity GetSingle(DataTable dataTable)
        {
            // Checks for a null table before reading Rows, so neither case throws; both return
            // null instead of this.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Loop used only to reach the first row: with three rows, row 0 is copied and rows 1
            // and 2 are never read.
            foreach (DataRow dr in dataTable.Rows)
            { 
                GetFrom(dr);
				// Stops after the first row, so any later rows cannot overwrite the values just
				// copied.
				break;
            } 
            // Returns the same instance it filled, which lets a caller chain the result.
            return this;
        }

        /// <summary>
        /// Does not read or change this instance; it only serves as a factory, and an empty table
        /// yields an empty list. The table must not be null, because Rows is read without a check.
        /// </summary>
        public List<texitrecordEntity> GetList(DataTable dataTable)
        {
            List<texitrecordEntity> _list = new List<texitrecordEntity>();
            foreach (DataRow dr in dataTable.Rows)
            {
                // Each row gets its own entity through the DataRow constructor, so the list order
                // matches the table's row order.
                _list.Add(new texitrecordEntity(dr));
            }
            return _list;
        }

        /// <summary>
        /// 从数据行读取实体的值
        /// </summary>		
        public texitrecordEntity GetFrom(DataRow dataRow)
        {
            // Every assignment goes through a BaseBusinessLogic converter chosen by the property
            // type: ConvertToInt for int?, ConvertToString for string, ConvertToDateTime for
            // DateTime?. Adding a column means adding a matching line here and in the IDataReader
            // overload.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Passdt = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldPassdt]);
            this.Equip_group = BaseBusinessLogic.ConvertToInt(dataRow[FieldEquip_group]);
            this.TerminalNum = BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this allows a call like new texitrecordEntity().GetFrom(row) in a single
            // expression.
            return this;
        }
		
		/// <summary>
		/// Same mapping as the DataRow overload, read by name from the reader's current record; it
		/// never calls Read, so looping over records is left to the caller.
		/// </summary>
		public texitrecordEntity GetFrom(IDataReader dataReader)
        {
            // Reader lookups by name follow the provider's own name-matching rules, so a column
            // absent from the query's select list fails here rather than leaving the property
            // null.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Passdt = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldPassdt]);
            this.Equip_group = BaseBusinessLogic.ConvertToInt(dataReader[FieldEquip_group]);
            this.TerminalNum = BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // The reader is neither advanced nor closed; its position and lifetime remain the
            // caller's responsibility.
            return this;
        }
    }
}
