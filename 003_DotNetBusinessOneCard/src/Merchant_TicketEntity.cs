/*
 * Maps one row of the Merchant_Ticket table onto a serializable entity built on BaseEntity, with
 * nullable properties. A row arrives either as a DataRow or as the current record of an
 * IDataReader, and the constructors hand it to the matching GetFrom overload. That overload looks
 * each column up by the name held in a public static Field* string and converts it through
 * BaseBusinessLogic. GetSingle copies the first row of a DataTable into this instance, while
 * GetList builds a fresh entity for each row. The Field* names are shared by every instance, so
 * changing one changes which column all loaders read.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Merchant_TicketEntity
    /// </summary>
    [Serializable]
    public class Merchant_TicketEntity : BaseEntity
    {
        #region 构造函数

        /// <summary>
        /// Leaves every backing field null; callers fill it through the properties or by calling a
        /// GetFrom overload afterwards.
        /// </summary>
        public Merchant_TicketEntity()
        { }

        /// <summary>
        /// Copies the row straight into the new instance via GetFrom(DataRow), so the row must hold
        /// every column named by the Field* strings or the DataRow indexer throws ArgumentException
        /// partway through.
        /// </summary>
        public Merchant_TicketEntity( DataRow dataRow )
        {
            this.GetFrom( dataRow );
        }

        /// <summary>
        /// Reads the reader's current record, so Read() must already have returned true before this
        /// runs; the reader is neither advanced nor closed here.
        /// </summary>
        public Merchant_TicketEntity( IDataReader dataReader )
        {
            this.GetFrom( dataReader );
        }

        /// <summary>
        /// GetSingle's return value is dropped, so a null or empty table still yields an instance,
        /// with every property null, rather than the null that GetSingle itself returns.
        /// </summary>
        public Merchant_TicketEntity( DataTable dataTable )
        {
            this.GetSingle( dataTable );
        }

        /// <summary>
        /// Fills this instance from the first row and returns this; given a table of three rows,
        /// only Rows[0] is copied and the other two are ignored.
        /// </summary>
        public Merchant_TicketEntity GetSingle( DataTable dataTable )
        {
            // On a null or empty table this instance is left untouched and null is returned, so
            // callers must check the result before using it.
            if( dataTable == null || dataTable.Rows.Count == 0 )
                return null;
            // The loop runs at most once: it only reaches the first row, the same as reading
            // Rows[0] after the count check above.
            foreach( DataRow dataRow in dataTable.Rows )
            {
                this.GetFrom( dataRow );
                // Stops after the first row so later rows cannot overwrite the values just copied.
                break;
            }
            return this;
        }

        /// <summary>
        /// Builds one new entity per row in the table's row order and neither reads nor changes
        /// this instance; an empty table yields an empty list.
        /// </summary>
        public List<Merchant_TicketEntity> GetList( DataTable dataTable )
        {
            List<Merchant_TicketEntity> entities = new List<Merchant_TicketEntity>();
            // The table must not be null: reading Rows of a null table throws
            // NullReferenceException before the loop starts.
            foreach( DataRow dr in dataTable.Rows )
            {
                // Each row goes through the DataRow constructor, so a row missing any Field*
                // column ends the whole call with an exception and no list is returned.
                entities.Add( new Merchant_TicketEntity( dr ) );
            }
            return entities;
        }
        #endregion

        #region 字段
        /// <summary>
        /// Backing fields for the properties below; as instance fields of a [Serializable] class
        /// they form the serialized state, whereas the static Field* names at the end do not. The
        /// value types are nullable, so each can hold null as well as a number or date, and a newly
        /// made entity starts with all of them null.
        /// </summary>
        private int? id;
        private string code;
        private string name;
        private int? kindNo;
        private int? sortCode;
        private int? deletionStateCode;
        private int? enabled;
        private string description;
        private DateTime? createOn;
        private string createUserId;
        private string createBy;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        private int? parentid;
        #endregion

        #region 属性
        // <summary>
        // 主键
        // </summary>
        [Column( "Id", "主键" )]
        public int? Id
        {
            set
            {
                this.id = value;
            }
            get
            {
                return id;
            }
        }
        // <summary>
        // 编号
        // </summary>
        [Column( "Code", "编号" )]
        public string Code
        {
            set
            {
                this.code = value;
            }
            get
            {
                return code;
            }
        }
        // <summary>
        // 名称
        // </summary>
        [Column( "Name", "名称" )]
        public string Name
        {
            set
            {
                this.name = value;
            }
            get
            {
                return name;
            }
        }
        // <summary>
        // 关联票类id
        // </summary>
        [Column( "MerchanAddr", "关联票类id" )]
        public int? kind_no
        {
            set
            {
                this.kindNo = value;
            }
            get
            {
                return kindNo;
            }
        }
        // <summary>
        // 顺序码
        // </summary>
        [Column( "SortCode", "顺序码" )]
        public int? SortCode
        {
            set
            {
                this.sortCode = value;
            }
            get
            {
                return sortCode;
            }
        }
        // <summary>
        // 删除标记
        // </summary>
        [Column( "DeletionStateCode", "删除标记" )]
        public int? DeletionStateCode
        {
            set
            {
                this.deletionStateCode = value;
            }
            get
            {
                return deletionStateCode;
            }
        }
        // <summary>
        // 有效
        // </summary>
        [Column( "Enabled", "有效" )]
        public int? Enabled
        {
            set
            {
                this.enabled = value;
            }
            get
            {
                return enabled;
            }
        }
        // <summary>
        // 备注
        // </summary>
        [Column( "Description", "备注" )]
        public string Description
        {
            set
            {
                this.description = value;
            }
            get
            {
                return description;
            }
        }
        // <summary>
        // 创建日期
        // </summary>
        [Column( "CreateOn", "创建日期" )]
        public DateTime? CreateOn
        {
            set
            {
                this.createOn = value;
            }
            get
            {
                return createOn;
            }
        }
        // <summary>
        // 创建用户主键
        // </summary>
        [Column( "CreateUserId", "创建用户主键" )]
        public string CreateUserId
        {
            set
            {
                this.createUserId = value;
            }
            get
            {
                return createUserId;
            }
        }
        // <summary>
        // 创建用户
        // </summary>
        [Column( "CreateBy", "创建用户" )]
        public string CreateBy
        {
            set
            {
                this.createBy = value;
            }
            get
            {
                return createBy;
            }
        }
        // <summary>
        // 修改日期
        // </summary>
        [Column( "ModifiedOn", "修改日期" )]
        public DateTime? ModifiedOn
        {
            set
            {
                this.modifiedOn = value;
            }
            get
            {
                return modifiedOn;
            }
        }
        // <summary>
        // 修改用户主键
        // </summary>
        [Column( "ModifiedUserId", "修改用户主键" )]
        public string ModifiedUserId
        {
            set
            {
                this.modifiedUserId = value;
            }
            get
            {
                return modifiedUserId;
            }
        }
        // <summary>
        // 修改用户
        // </summary>
        [Column( "ModifiedBy", "修改用户" )]
        public string ModifiedBy
        {
            set
            {
                this.modifiedBy = value;
            }
            get
            {
                return modifiedBy;
            }
        }
        // <summary>
        // 父节点
        // </summary>
        [Column( "Parentid", "父节点" )]
        public int? Parentid
        {
            set
            {
                this.parentid = value;
            }
            get
            {
                return parentid;
            }
        }
        #endregion

        #region 拷贝函数

        /// <summary>
        /// Overwrites all fifteen properties from the row, looking each column up by its static
        /// Field* name and converting it through BaseBusinessLogic, then returns this so the call
        /// can be chained. The assignments are independent, so their order does not change the
        /// result; but if a column is missing the DataRow indexer throws ArgumentException, and
        /// properties already assigned keep their new values while the rest keep their old ones.
        /// </summary>
        public Merchant_TicketEntity GetFrom( DataRow dataRow )
        {
            this.Id = BaseBusinessLogic.ConvertToInt( dataRow[FieldId] );
            this.Code = BaseBusinessLogic.ConvertToString( dataRow[FieldCode] );
            this.Name = BaseBusinessLogic.ConvertToString( dataRow[FieldName] );
            // The property kind_no is read from the column whose name Fieldkind_no holds.
            this.kind_no = BaseBusinessLogic.ConvertToInt( dataRow[Fieldkind_no] );
            this.SortCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldSortCode] );
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldDeletionStateCode] );
            this.Enabled = BaseBusinessLogic.ConvertToInt( dataRow[FieldEnabled] );
            this.Description = BaseBusinessLogic.ConvertToString( dataRow[FieldDescription] );
            // CreateOn and ModifiedOn go through ConvertToDateTime, while the user ids and names
            // stay strings.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldCreateOn] );
            this.CreateUserId = BaseBusinessLogic.ConvertToString( dataRow[FieldCreateUserId] );
            this.CreateBy = BaseBusinessLogic.ConvertToString( dataRow[FieldCreateBy] );
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldModifiedOn] );
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedUserId] );
            this.ModifiedBy = BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedBy] );
            this.Parentid = BaseBusinessLogic.ConvertToInt( dataRow[FieldParentid] );
            return this;
        }

        /// <summary>
        /// 通过IDataReader获取
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public Merchant_TicketEntity GetFrom( IDataReader dataReader )
        {
            // Mirrors GetFrom(DataRow) assignment for assignment, reading the reader's current
            // record by column name; when a column is added, both overloads need the same new
            // line, or entities loaded one way will differ from those loaded the other way.
            this.Id = BaseBusinessLogic.ConvertToInt( dataReader[FieldId] );
            this.Code = BaseBusinessLogic.ConvertToString( dataReader[FieldCode] );
            this.Name = BaseBusinessLogic.ConvertToString( dataReader[FieldName] );
            this.kind_no = BaseBusinessLogic.ConvertToInt( dataReader[Fieldkind_no] );
            this.SortCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldSortCode] );
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldDeletionStateCode] );
            this.Enabled = BaseBusinessLogic.ConvertToInt( dataReader[FieldEnabled] );
            this.Description = BaseBusinessLogic.ConvertToString( dataReader[FieldDescription] );
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldCreateOn] );
            this.CreateUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateUserId] );
            this.CreateBy = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateBy] );
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldModifiedOn] );
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedUserId] );
            this.ModifiedBy = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedBy] );
            this.Parentid = BaseBusinessLogic.ConvertToInt( dataReader[FieldParentid] );
            // Returning this lets the constructor and callers use the filled instance directly.
            return this;
        }
        #endregion

        #region 数据字段
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = @"Merchant_Ticket";

        /// <summary>
        /// Id
        /// </summary>
        [NonSerialized]
        public static string FieldId = @"Id";

        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = @"Code";

        /// <summary>
        /// Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = @"Name";
        /// <summary>
        /// kind_no
        /// </summary>
        [NonSerialized]
        public static string Fieldkind_no = @"kind_no";

        /// <summary>
        /// SortCode
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = @"SortCode";

        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = @"DeletionStateCode";

        /// <summary>
        /// Enabled
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = @"Enabled";

        /// <summary>
        /// Description
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = @"Description";

        /// <summary>
        /// CreateOn
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = @"CreateOn";

        /// <summary>
        /// CreateUserId
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = @"CreateUserId";

        /// <summary>
        /// CreateBy
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = @"CreateBy";

        /// <summary>
        /// ModifiedOn
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = @"ModifiedOn";

        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = @"ModifiedUserId";

        /// <summary>
        /// ModifiedBy
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = @"ModifiedBy";

        /// <summary>
        /// Parentid
        /// </summary>
        [NonSerialized]
        public static string FieldParentid = @"Parentid";
        #endregion
    }
}
