/*
 * Maps rows of the social_AddMoney table to a serializable object and turns whole tables into
 * typed lists. Column names are kept in static Field strings. Both GetFrom overloads use them as
 * keys to read a DataRow or the current IDataReader record, convert each value through a
 * BaseBusinessLogic helper, and store it through the properties. The constructors that take a row,
 * reader or table only delegate to GetFrom or GetSingle, while GetList builds one new entity per
 * row. Each property's ColumnAttribute names the same column as its Field string, so the two must
 * be changed together.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Serializable makes the 25 private instance fields below the serialized state of an entity;
    /// the static Field strings are not part of it.
    /// </summary>
    [Serializable]
    public class socialAddMoneyEntity : BaseEntity
    {
        /// <summary>
        /// Every value-type field is nullable and every string starts as null, so an entity made
        /// with the parameterless constructor holds null everywhere until GetFrom or the setters
        /// fill it.
        /// </summary>
        private int? id;
        private string code;
        private string name;
        private string socialNo;
        private string socialPeople;
        /// <summary>
        /// Amounts use decimal rather than double so money values keep their exact decimal digits;
        /// EndMoney uses the same type.
        /// </summary>
        private decimal? slMoney;
        private DateTime? slDate;
        private string slOper;
        private int? orderNo;
        private string bookId;
        private decimal? endMoney;
        private int? payno;
        private string remark;
        private int? type;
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
        private int? isSuccess;
        /// <summary>
        /// Name of the table these columns belong to, exposed for callers; the mapping methods here
        /// use only the column keys.
        /// </summary>
        [NonSerialized]
        public static string TableName = "social_AddMoney";
        /// <summary>
        /// The Field strings from here on are the exact column keys both GetFrom overloads index
        /// with, and each matches the first ColumnAttribute argument of its property; a typo or
        /// rename makes the lookup of that column fail instead of skipping it.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldSocial_no = "Social_no";
        [NonSerialized]
        public static string FieldSocial_People = "Social_People";
        [NonSerialized]
        public static string FieldSl_Money = "Sl_Money";
        [NonSerialized]
        public static string FieldSl_Date = "Sl_Date";
        [NonSerialized]
        public static string FieldSl_Oper = "Sl_Oper";
        [NonSerialized]
        public static string FieldOrderNo = "OrderNo";
        [NonSerialized]
        public static string FieldBookID = "BookID";
        [NonSerialized]
        public static string FieldEndMoney = "EndMoney";
        [NonSerialized]
        public static string FieldPayno = "Payno";
        [NonSerialized]
        public static string FieldRemark = "Remark";
        [NonSerialized]
        public static string FieldType = "Type";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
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
        [NonSerialized]
        public static string FieldIsSuccess = "IsSuccess";

        /// <summary>
        /// Leaves every field null; callers then set properties or call GetFrom.
        /// </summary>
        public socialAddMoneyEntity()
        {
        }

        /// <summary>
        /// Fills the new instance at once; a row lacking any of the Field columns makes the DataRow
        /// indexer throw ArgumentException, so the constructor fails rather than returning a
        /// half-filled entity.
        /// </summary>
        public socialAddMoneyEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads only the record the reader is positioned on, so the caller must already have
        /// called Read and got true; neither this constructor nor GetFrom advances the reader.
        /// </summary>
        public socialAddMoneyEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// The result of GetSingle is discarded, so a null or empty table does not make this fail;
        /// it yields an entity whose fields are all still null. With several rows only the first is
        /// loaded.
        /// </summary>
        public socialAddMoneyEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Loads the first row into this instance and returns this, or returns null for a null
        /// table or one with no rows, leaving the instance untouched. The short-circuit || keeps
        /// Rows from being read when dataTable is null.
        /// </summary>
        public socialAddMoneyEntity GetSingle(DataTable dataTable)
        {
            if ((dataTable == null) || (dataTable.Rows.Count == 0))
            {
                return null;
            }
            // The loop with an immediate break just takes Rows[0]; for a table of three rows, only
            // row 0 is read and rows 1 and 2 are ignored.
            foreach (DataRow row in dataTable.Rows)
            {
                this.GetFrom(row);
                break;
            }
            return this;
        }

        /// <summary>
        /// Builds a fresh entity for each row in table order and never changes this instance, which
        /// only serves as the object the call is made on. An empty table gives an empty list, while
        /// a null table throws NullReferenceException when Rows is read, as this method has no null
        /// check.
        /// </summary>
        public List<socialAddMoneyEntity> GetList(DataTable dataTable)
        {
            List<socialAddMoneyEntity> list = new List<socialAddMoneyEntity>();
            foreach (DataRow row in dataTable.Rows)
            {
                list.Add(new socialAddMoneyEntity(row));
            }
            return list;
        }

        /// <summary>
        /// Copies each column into the matching property and returns this, which lets GetSingle and
        /// callers chain the call. The helper chosen sets the target type: ConvertToInt for the
        /// eight int? fields, ConvertToDecimal for the two amounts, ConvertToDateTime for the three
        /// dates and ConvertToString for the other twelve. How DBNull or unconvertible values come
        /// out depends on those helpers.
        /// </summary>
        public socialAddMoneyEntity GetFrom(DataRow dataRow)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Social_no = BaseBusinessLogic.ConvertToString(dataRow[FieldSocial_no]);
            this.Social_People = BaseBusinessLogic.ConvertToString(dataRow[FieldSocial_People]);
            this.Sl_Money = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSl_Money]);
            this.Sl_Date = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldSl_Date]);
            this.Sl_Oper = BaseBusinessLogic.ConvertToString(dataRow[FieldSl_Oper]);
            this.OrderNo = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderNo]);
            this.BookID = BaseBusinessLogic.ConvertToString(dataRow[FieldBookID]);
            this.EndMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldEndMoney]);
            this.Payno = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayno]);
            this.Remark = BaseBusinessLogic.ConvertToString(dataRow[FieldRemark]);
            this.Type = BaseBusinessLogic.ConvertToInt(dataRow[FieldType]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.IsSuccess = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsSuccess]);
            return this;
        }

        /// <summary>
        /// Same mapping as the DataRow overload, column for column, reading the reader's current
        /// record by name; a column added to one overload must be added to the other or the two
        /// load paths will produce different objects.
        /// </summary>
        public socialAddMoneyEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Social_no = BaseBusinessLogic.ConvertToString(dataReader[FieldSocial_no]);
            this.Social_People = BaseBusinessLogic.ConvertToString(dataReader[FieldSocial_People]);
            this.Sl_Money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSl_Money]);
            this.Sl_Date = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldSl_Date]);
            this.Sl_Oper = BaseBusinessLogic.ConvertToString(dataReader[FieldSl_Oper]);
            this.OrderNo = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderNo]);
            this.BookID = BaseBusinessLogic.ConvertToString(dataReader[FieldBookID]);
            this.EndMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldEndMoney]);
            this.Payno = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayno]);
            this.Remark = BaseBusinessLogic.ConvertToString(dataReader[FieldRemark]);
            this.Type = BaseBusinessLogic.ConvertToInt(dataReader[FieldType]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.IsSuccess = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsSuccess]);
            return this;
        }

        /// <summary>
        /// Each property from here on is a plain pass-through to its backing field with no
        /// validation or change notification; the first ColumnAttribute argument repeats the column
        /// key held in the matching Field string.
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return this.createBy;
            }
            set
            {
                this.createBy = value;
            }
        }

        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return this.createOn;
            }
            set
            {
                this.createOn = value;
            }
        }

        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return this.createUserId;
            }
            set
            {
                this.createUserId = value;
            }
        }

        /// <summary>
        /// DeletionStateCode and Enabled are stored exactly as read; the entity does not filter or
        /// act on them, so callers decide what their values mean.
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return this.deletionStateCode;
            }
            set
            {
                this.deletionStateCode = value;
            }
        }

        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
        /// <summary>
        /// EndMoney is stored as read; nothing here derives it from Sl_Money or checks it against
        /// that amount.
        /// </summary>
        [ColumnAttribute("EndMoney", "充值扣费后余额")]
        public decimal? EndMoney
        {
            get
            {
                return this.endMoney;
            }
            set
            {
                this.endMoney = value;
            }
        }

        /// <summary>
        /// IsSuccess is an int? rather than a bool, so null, 0 and any other integer can all
        /// appear; code testing it has to handle null explicitly.
        /// </summary>
        [ColumnAttribute("IsSuccess", "支付成功")]
        public int? IsSuccess
        {
            get
            {
                return this.isSuccess;
            }
            set
            {
                this.isSuccess = value;
            }
        }
        [ColumnAttribute("Remark", "备注2")]
        public string Remark
        {
            get
            {
                return this.remark;
            }
            set
            {
                this.remark = value;
            }
        }

        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this.modifiedBy;
            }
            set
            {
                this.modifiedBy = value;
            }
        }

        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return this.modifiedOn;
            }
            set
            {
                this.modifiedOn = value;
            }
        }

        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return this.modifiedUserId;
            }
            set
            {
                this.modifiedUserId = value;
            }
        }

        /// <summary>
        /// Payno holds an integer code as read, and the mapping does not check its range.
        /// </summary>
        [ColumnAttribute("Payno", "付款方式")]
        public int? Payno
        {
            get
            {
                return this.payno;
            }
            set
            {
                this.payno = value;
            }
        }
        /// <summary>
        /// BookID is kept as a string while OrderNo below is an int?, so GetFrom converts the two
        /// with different helpers.
        /// </summary>
        [ColumnAttribute("BookID", "BO单号")]
        public string BookID
        {
            get
            {
                return this.bookId;
            }
            set
            {
                this.bookId = value;
            }
        }

        [ColumnAttribute("OrderNo", "售票单号")]
        public int? OrderNo
        {
            get
            {
                return this.orderNo;
            }
            set
            {
                this.orderNo = value;
            }
        }

        /// <summary>
        /// Sl_Date is one of the three DateTime? properties; it holds whatever ConvertToDateTime
        /// returns, and this class does no time zone handling.
        /// </summary>
        [ColumnAttribute("Sl_Date", "日期")]
        public DateTime? Sl_Date
        {
            get
            {
                return this.slDate;
            }
            set
            {
                this.slDate = value;
            }
        }
        [ColumnAttribute("Sl_Money", "充值扣费金额")]
        public decimal? Sl_Money
        {
            get
            {
                return this.slMoney;
            }
            set
            {
                this.slMoney = value;
            }
        }

        [ColumnAttribute("Sl_Oper", "操作人")]
        public string Sl_Oper
        {
            get
            {
                return this.slOper;
            }
            set
            {
                this.slOper = value;
            }
        }

        [ColumnAttribute("Social_no", "旅行社编号")]
        public string Social_no
        {
            get
            {
                return this.socialNo;
            }
            set
            {
                this.socialNo = value;
            }
        }

        [ColumnAttribute("Social_People", "充值人")]
        public string Social_People
        {
            get
            {
                return this.socialPeople;
            }
            set
            {
                this.socialPeople = value;
            }
        }

        /// <summary>
        /// SortCode is only carried here; any ordering by it happens outside this class, since
        /// GetList keeps table row order.
        /// </summary>
        [ColumnAttribute("SortCode", "顺序码")]
        public int? SortCode
        {
            get
            {
                return this.sortCode;
            }
            set
            {
                this.sortCode = value;
            }
        }
        [ColumnAttribute("Type", "类型")]
        public int? Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }
        /// <summary>
        /// Id is nullable, so an entity built with the parameterless constructor or from an empty
        /// table has a null key until it is loaded or set.
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        /// <summary>
        /// Name closes the mapped properties; the properties, the Field strings and both GetFrom
        /// overloads each cover the same 25 columns, and a new column needs an entry in all four
        /// places plus a backing field.
        /// </summary>
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
    }
}
