/*
 * Represents one row of the t_AccountBackMoney table as an object with one nullable property per
 * column, and loads it from ADO.NET data. The DataRow and IDataReader constructors delegate to
 * GetFrom, which reads all twenty-four columns by the names in the static Field strings and
 * converts each raw value through a BaseBusinessLogic helper. The DataTable constructor uses
 * GetSingle, which reads just the first row, and GetList turns every row into its own entity.
 * Besides the shared audit and deletion columns, it carries card and order references, a decimal
 * BackMoney amount, a state code and reviewer details.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
namespace DotNet.Business.OneCard
{
   /// <summary>
   /// TAccountBackMoney
   /// 账户退款表
   /// </summary>
   [Serializable]
    public class tAccountBackMoneyEntity : BaseEntity
    {
        #region private string Fields/*字段*/
       /// <summary>
       /// Backing fields, all nullable, so a new entity from the parameterless constructor has
       /// every value null until GetFrom runs. Field and column names do not always share a
       /// spelling: kindNo backs the property and column that are both spelled KInd_No.
       /// </summary>
       private int? id ;
       private string name ;
       private string code ;
       /// <summary>
       /// cardNO and orderno are strings, while the two other order references, ordernoIN and
       /// ordernoOut, are int?. GetFrom reads each one with the matching ConvertToString or
       /// ConvertToInt, so the types here and there must change together.
       /// </summary>
       private string cardNO ;
       private string orderno ;
       private int? kindNo ;
       private int? accountID ;
       /// <summary>
       /// This is the only decimal field. It is read through ConvertToDecimal, so amounts keep
       /// decimal precision rather than passing through a floating-point type.
       /// </summary>
       private decimal? backMoney ;
       private int? ordernoIN ;
       /// <summary>
       /// State is a bare int? with no enumeration or range check in this class; what each value
       /// means is decided outside it.
       /// </summary>
       private int? state ;
       private int? ordernoOut ;
       private string auditBy ;
       /// <summary>
       /// The reviewer is recorded twice, once as a name string and once as an int? user id. This
       /// differs from CreateUserId and ModifiedUserId, which are strings, so code that copies a
       /// user id between them has to convert it.
       /// </summary>
       private int? auditUserID ;
       private DateTime? auditTime ;
       private int? enabled ;
       private int? deletionStateCode ;
       private int? sortCode ;
       private string description ;
       /// <summary>
       /// The audit fields follow the same pattern as SystemInitEntity: creation and modification
       /// times are DateTime?, and user ids and names are strings.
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
        public static string TableName = "t_AccountBackMoney"; //此表名称//
        #endregion TableName
        #region public string Field Fields To DatabaseFieldName/*映射字段名*/
        /// <summary>
        /// Id
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id"; //字段Id//
        /// <summary>
        /// Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name"; //字段Name//
        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code"; //字段Code//
        /// <summary>
        /// CardNO
        /// </summary>
        [NonSerialized]
        public static string FieldCardNO = "CardNO"; //字段CardNO//
        /// <summary>
        /// Orderno
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno"; //字段Orderno//
        /// <summary>
        /// KInd_No
        /// </summary>
        [NonSerialized]
        public static string FieldKInd_No = "KInd_No"; //字段KInd_No//
        /// <summary>
        /// AccountID
        /// </summary>
        [NonSerialized]
        public static string FieldAccountID = "AccountID"; //字段AccountID//
        /// <summary>
        /// BackMoney
        /// </summary>
        [NonSerialized]
        public static string FieldBackMoney = "BackMoney"; //字段BackMoney//
        /// <summary>
        /// OrdernoIN
        /// </summary>
        [NonSerialized]
        public static string FieldOrdernoIN = "OrdernoIN"; //字段OrdernoIN//
        /// <summary>
        /// State
        /// </summary>
        [NonSerialized]
        public static string FieldState = "State"; //字段State//
        /// <summary>
        /// OrdernoOut
        /// </summary>
        [NonSerialized]
        public static string FieldOrdernoOut = "OrdernoOut"; //字段OrdernoOut//
        /// <summary>
        /// AuditBy
        /// </summary>
        [NonSerialized]
        public static string FieldAuditBy = "AuditBy"; //字段AuditBy//
        /// <summary>
        /// AuditUserID
        /// </summary>
        [NonSerialized]
        public static string FieldAuditUserID = "AuditUserID"; //字段AuditUserID//
        /// <summary>
        /// AuditTime
        /// </summary>
        [NonSerialized]
        public static string FieldAuditTime = "AuditTime"; //字段AuditTime//
        /// <summary>
        /// Enabled
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled"; //字段Enabled//
        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode"; //字段DeletionStateCode//
        /// <summary>
        /// SortCode
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode"; //字段SortCode//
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
        public tAccountBackMoneyEntity()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public tAccountBackMoneyEntity(DataRow dataRow)
        {
            // Fills all twenty-four properties from the row straight away. If the row's table
            // lacks any of the named columns, the DataRow indexer throws and construction fails.
            this.GetFrom(dataRow);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public tAccountBackMoneyEntity(IDataReader dataReader)
        {
            // Reads whatever row the reader is currently on and never calls Read. The caller must
            // already have advanced the reader to a valid row, and keeps control of the loop.
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public tAccountBackMoneyEntity(DataTable dataTable)
        {
            // GetSingle's return value is ignored here. With a null or empty table it returns
            // null, yet this constructor still hands back an entity, with every property left
            // null.
            this.GetSingle(dataTable);
        }
        #endregion Contructor
        #region public GetSingle 获取单个实体模型/*从DataTable 中填充数据到实体模型*/
        /// <summary>
        ///  从DataTable 中填充数据到实体模型
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>tAccountBackMoneyEntity</returns>
        public tAccountBackMoneyEntity GetSingle(DataTable dataTable)
        {
            // Returns null for a null table or a table with zero rows, leaving this instance as it
            // was. Callers must check the result, because the instance itself gives no sign that
            // nothing was loaded.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The unconditional break means only the first row is read. For a table holding two
            // refund rows, only row 0 reaches GetFrom and row 1 is dropped without notice.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }
            // Hands back this instance, now overwritten by the first row, so it can be used
            // directly or chained.
            return this;
        }
        #endregion GetSingle
        #region public List<tAccountBackMoneyEntity> GetList/*获取实体模型集和*/
        /// <summary>
        ///  获取实体模型集和
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>List tAccountBackMoneyEntity</returns>
        public List<tAccountBackMoneyEntity> GetList(DataTable dataTable)
        {
            // Ignores this instance's own values and builds one new entity per row, keeping table
            // order; zero rows give an empty list. Unlike GetSingle, there is no null check on the
            // table here, so a null argument throws when Rows is accessed.
            List<tAccountBackMoneyEntity> list = new List<tAccountBackMoneyEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each list item is filled by GetFrom(DataRow) through this constructor. If the
                // table lacks a column, the first row throws and no partial list is returned.
                list.Add(new tAccountBackMoneyEntity(dataRow));
            }
            return list;
        }
        #endregion GetList
        #region public tAccountBackMoneyEntity GetFrom Fields To Specific Property 获取实体模型/*从DataRow 中填充数据到实体模型*/
        /// <summary>
        ///   从DataRow 中填充数据到实体模型
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <returns>tAccountBackMoneyEntity</returns>
        public tAccountBackMoneyEntity GetFrom(DataRow dataRow)
        {
            // Assigns all twenty-four properties, so every value from a previous load is replaced
            // and nothing carries over. Each column name comes from a static Field string, and the
            // helper used (Int, String, Decimal or DateTime) matches the property type. Adding a
            // column means adding a backing field, a Field string and a property, plus a line here
            // and in the reader overload.
            this.Id =  BaseBusinessLogic.ConvertToInt(dataRow[FieldId]  );
            this.Name =  BaseBusinessLogic.ConvertToString(dataRow[FieldName]  );
            this.Code =  BaseBusinessLogic.ConvertToString(dataRow[FieldCode]  );
            this.CardNO =  BaseBusinessLogic.ConvertToString(dataRow[FieldCardNO]  );
            this.Orderno =  BaseBusinessLogic.ConvertToString(dataRow[FieldOrderno]  );
            // The column is spelled KInd_No and the property keeps that spelling, while its
            // backing field is kindNo. A rename must touch the Field string, the property and both
            // GetFrom overloads.
            this.KInd_No =  BaseBusinessLogic.ConvertToInt(dataRow[FieldKInd_No]  );
            this.AccountID =  BaseBusinessLogic.ConvertToInt(dataRow[FieldAccountID]  );
            this.BackMoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackMoney]  );
            this.OrdernoIN =  BaseBusinessLogic.ConvertToInt(dataRow[FieldOrdernoIN]  );
            this.State =  BaseBusinessLogic.ConvertToInt(dataRow[FieldState]  );
            this.OrdernoOut =  BaseBusinessLogic.ConvertToInt(dataRow[FieldOrdernoOut]  );
            this.AuditBy =  BaseBusinessLogic.ConvertToString(dataRow[FieldAuditBy]  );
            this.AuditUserID =  BaseBusinessLogic.ConvertToInt(dataRow[FieldAuditUserID]  );
            // AuditTime, CreateOn and ModifiedOn are the three date columns; each is read with
            // ConvertToDateTime into a DateTime? property.
            this.AuditTime =  BaseBusinessLogic.ConvertToDateTime(dataRow[FieldAuditTime]  );
            this.Enabled =  BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]  );
            this.DeletionStateCode =  BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]  );
            this.SortCode =  BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]  );
            this.Description =  BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]  );
            this.CreateOn =  BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]  );
            this.CreateUserId =  BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]  );
            this.CreateBy =  BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]  );
            this.ModifiedOn =  BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]  );
            this.ModifiedUserId =  BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]  );
            this.ModifiedBy =  BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]  );
            return this;
        }
        #endregion GetFrom
        #region public tAccountBackMoneyEntity GetFrom Fields To Specific Property 获取实体模型/*从DataReader 中填充数据到实体模型*/
        /// <summary>
        ///   从DataReader 中填充数据到实体模型
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        /// <returns>tAccountBackMoneyEntity</returns>
        public tAccountBackMoneyEntity GetFrom(IDataReader dataReader)
        {
            // Uses the same column-by-column mapping as the DataRow overload, but against the
            // reader's current record. Both overloads list the columns in the same order and must
            // be edited together, or an entity would differ depending on how it was loaded.
            this.Id =  BaseBusinessLogic.ConvertToInt(dataReader[FieldId]  );
            this.Name =  BaseBusinessLogic.ConvertToString(dataReader[FieldName]  );
            this.Code =  BaseBusinessLogic.ConvertToString(dataReader[FieldCode]  );
            this.CardNO =  BaseBusinessLogic.ConvertToString(dataReader[FieldCardNO]  );
            this.Orderno =  BaseBusinessLogic.ConvertToString(dataReader[FieldOrderno]  );
            this.KInd_No =  BaseBusinessLogic.ConvertToInt(dataReader[FieldKInd_No]  );
            this.AccountID =  BaseBusinessLogic.ConvertToInt(dataReader[FieldAccountID]  );
            this.BackMoney =  BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackMoney]  );
            this.OrdernoIN =  BaseBusinessLogic.ConvertToInt(dataReader[FieldOrdernoIN]  );
            this.State =  BaseBusinessLogic.ConvertToInt(dataReader[FieldState]  );
            this.OrdernoOut =  BaseBusinessLogic.ConvertToInt(dataReader[FieldOrdernoOut]  );
            this.AuditBy =  BaseBusinessLogic.ConvertToString(dataReader[FieldAuditBy]  );
            this.AuditUserID =  BaseBusinessLogic.ConvertToInt(dataReader[FieldAuditUserID]  );
            this.AuditTime =  BaseBusinessLogic.ConvertToDateTime(dataReader[FieldAuditTime]  );
            this.Enabled =  BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]  );
            this.DeletionStateCode =  BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]  );
            this.SortCode =  BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]  );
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
            // Each property passes straight through to its backing field with no validation. The
            // ColumnAttribute pairs the database column name with a descriptive text; for Name,
            // that text is simply the column name again.
            get { return id;  }
            set { id = value; }
        }
        /// <summary>
        /// Name
        /// </summary>
        [ColumnAttribute("Name","Name")]
        public string Name
        {
            get { return name;  }
            set { name = value; }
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
        /// CardNO
        /// </summary>
        [ColumnAttribute("CardNO","票号")]
        public string CardNO
        {
            get { return cardNO;  }
            set { cardNO = value; }
        }
        /// <summary>
        /// Orderno
        /// </summary>
        [ColumnAttribute("Orderno","售票单号")]
        public string Orderno
        {
            get { return orderno;  }
            set { orderno = value; }
        }
        /// <summary>
        /// KInd_No
        /// </summary>
        [ColumnAttribute("KInd_No","票类ID")]
        public int? KInd_No
        {
            // The property name KInd_No maps to the field kindNo. Only here do the two spellings
            // differ, so search for both when changing it.
            get { return kindNo;  }
            set { kindNo = value; }
        }
        /// <summary>
        /// AccountID
        /// </summary>
        [ColumnAttribute("AccountID","退款账户")]
        public int? AccountID
        {
            get { return accountID;  }
            set { accountID = value; }
        }
        /// <summary>
        /// BackMoney
        /// </summary>
        [ColumnAttribute("BackMoney","退款金额")]
        public decimal? BackMoney
        {
            // A nullable decimal; the property itself stores a null amount as null rather than
            // turning it into zero.
            get { return backMoney;  }
            set { backMoney = value; }
        }
        /// <summary>
        /// OrdernoIN
        /// </summary>
        [ColumnAttribute("OrdernoIN","退款入账单号")]
        public int? OrdernoIN
        {
            get { return ordernoIN;  }
            set { ordernoIN = value; }
        }
        /// <summary>
        /// State
        /// </summary>
        [ColumnAttribute("State","状态")]
        public int? State
        {
            get { return state;  }
            set { state = value; }
        }
        /// <summary>
        /// OrdernoOut
        /// </summary>
        [ColumnAttribute("OrdernoOut","撤销入账单号")]
        public int? OrdernoOut
        {
            get { return ordernoOut;  }
            // OrdernoOut, like OrdernoIN, is an int? even though Orderno is a string. Values are
            // stored exactly as ConvertToInt returned them.
            set { ordernoOut = value; }
        }
        /// <summary>
        /// AuditBy
        /// </summary>
        [ColumnAttribute("AuditBy","审核人")]
        public string AuditBy
        {
            get { return auditBy;  }
            set { auditBy = value; }
        }
        /// <summary>
        /// AuditUserID
        /// </summary>
        [ColumnAttribute("AuditUserID","审核人ID")]
        public int? AuditUserID
        {
            get { return auditUserID;  }
            set { auditUserID = value; }
        }
        /// <summary>
        /// AuditTime
        /// </summary>
        [ColumnAttribute("AuditTime","审核时间")]
        public DateTime? AuditTime
        {
            get { return auditTime;  }
            set { auditTime = value; }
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
        /// DeletionStateCode
        /// </summary>
        [ColumnAttribute("DeletionStateCode","删除标记")]
        public int? DeletionStateCode
        {
            // The deletion and enabled markers are plain int? values. This class never filters on
            // them, so GetSingle and GetList return rows whatever these hold.
            get { return deletionStateCode;  }
            set { deletionStateCode = value; }
        }
        /// <summary>
        /// SortCode
        /// </summary>
        [ColumnAttribute("SortCode","排序码")]
        public int? SortCode
        {
            get { return sortCode;  }
            set { sortCode = value; }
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
            // This is the last of the twenty-four properties. They match the Field strings and the
            // assignments in each GetFrom overload one to one.
            get { return modifiedBy;  }
            set { modifiedBy = value; }
        }
        #endregion Property
    }
}
