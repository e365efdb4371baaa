/*
 * Holds one row of the ticketmoneyList_Cur table as a serializable object whose nullable
 * properties each carry a Column attribute. The two GetFrom overloads fill every property from a
 * DataRow or from the current record of an IDataReader, looking each column up by the public
 * static Field… name strings near the end of the class. GetSingle uses the first row of a
 * DataTable, and GetList builds a separate new entity for each row. GetCopy assigns a subset of
 * the properties from a ticketmoneyListEntity. GetFrom, GetSingle and GetCopy return this so a
 * call can follow construction directly.
 */
using System;
using System.Data;
using System.Collections.Generic;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ticketmoneyListCurEntity
    /// </summary>
    [Serializable]
    public class ticketmoneyListCurEntity : BaseEntity
    {
        #region 属性
        /// <summary>
        /// Id
        /// </summary>
        [Column("Id", "主键")]
        public Int32? Id
        {
            // Nullable, so an entity from the parameterless constructor, or from the DataTable
            // constructor given an empty table, has no key until GetFrom or GetCopy assigns one.
            // GetFrom reads it through FieldId and ConvertToInt.
            get;
            set;

        }
        /// <summary>
        /// Code
        /// </summary>
        [Column("Code", "编号")]
        public String Code
        {
            get;
            set;

        }
        /// <summary>
        /// Name
        /// </summary>
        [Column("Name", "名称")]
        public String Name
        {
            get;
            set;

        }
        /// <summary>
        /// ParentId
        /// </summary>
        [Column("ParentId", "ParentId")]
        public Int32? ParentId
        {
            get;
            set;

        }
        /// <summary>
        /// Cardno
        /// </summary>
        [Column("Cardno", "票号")]
        public String Cardno
        {
            // Kept as a string, so leading zeros or letters in the stored value survive unchanged.
            // Both GetFrom overloads read it with ConvertToString through FieldCardno.
            get;
            set;

        }
        /// <summary>
        /// Logiccardno
        /// </summary>
        [Column("Logiccardno", "逻辑卡号")]
        public String Logiccardno
        {
            get;
            set;

        }
        /// <summary>
        /// People_id
        /// </summary>
        [Column("People_id", "会员id")]
        public Int32? People_id
        {
            // An integer reference rather than an object, so loading this entity does not load any
            // related record. It comes from the People_id column through FieldPeople_id.
            get;
            set;

        }
        /// <summary>
        /// Orderno
        /// </summary>
        [Column("Orderno", "售票单号")]
        public Int32? Orderno
        {
            get;
            set;

        }
        /// <summary>
        /// Ecuno
        /// </summary>
        [Column("Ecuno", "监控ID")]
        public Int32? Ecuno
        {
            get;
            set;

        }
        /// <summary>
        /// TerminalNum
        /// </summary>
        [Column("TerminalNum", "消费终端号")]
        public String TerminalNum
        {
            get;
            set;

        }
        /// <summary>
        /// Mcno
        /// </summary>
        [Column("Mcno", "商户号")]
        public String Mcno
        {
            get;
            set;

        }
        /// <summary>
        /// Passdt
        /// </summary>
        [Column("Passdt", "充值消费时间")]
        public DateTime? Passdt
        {
            // Filled through ConvertToDateTime in both GetFrom overloads. It is nullable, so an
            // entity not yet filled reports null rather than DateTime.MinValue.
            get;
            set;

        }
        /// <summary>
        /// TerminalSerialno
        /// </summary>
        [Column("TerminalSerialno", "消费终端流水号")]
        public Int32? TerminalSerialno
        {
            get;
            set;

        }
        /// <summary>
        /// CardSerialno
        /// </summary>
        [Column("CardSerialno", "卡流水号")]
        public Int32? CardSerialno
        {
            get;
            set;

        }
        /// <summary>
        /// Rectype
        /// </summary>
        [Column("Rectype", "操作类型")]
        public Int32? Rectype
        {
            // No enumeration constrains this value, so whatever integer the Rectype column holds
            // is stored as it is, and callers must interpret it.
            get;
            set;

        }
        /// <summary>
        /// Allowtimes
        /// </summary>
        [Column("Allowtimes", "剩余次数")]
        public Int32? Allowtimes
        {
            get;
            set;

        }
        /// <summary>
        /// Status
        /// </summary>
        [Column("Status", "状态")]
        public Int32? Status
        {
            get;
            set;

        }
        /// <summary>
        /// BackMoney
        /// </summary>
        [Column("BackMoney", "消费撤回金额")]
        public Decimal? BackMoney
        {
            // Money amounts in this class use decimal?, not double, so values such as 0.10 keep
            // their exact decimal digits when they are read from the row.
            get;
            set;

        }
        /// <summary>
        /// Kind_no
        /// </summary>
        [Column("Kind_no", "票类")]
        public Int32? Kind_no
        {
            get;
            set;

        }
        /// <summary>
        /// PosItem
        /// </summary>
        [Column("PosItem", "充值消费项目")]
        public Int32? PosItem
        {
            get;
            set;

        }
        /// <summary>
        /// PosItemType
        /// </summary>
        [Column("PosItemType", "钱包类型")]
        public Int32? PosItemType
        {
            get;
            set;

        }
        /// <summary>
        /// BeforeMoney
        /// </summary>
        [Column("BeforeMoney", "充值消费发卡前金额")]
        public Decimal? BeforeMoney
        {
            // Nothing in this class derives BeforeMoney, Rec_money or LastMoney from one another.
            // Each comes straight from its own column, so a row holding 100, 20 and 80 is stored
            // as exactly those three numbers with no check between them.
            get;
            set;

        }
        /// <summary>
        /// Rec_money
        /// </summary>
        [Column("Rec_money", "入账金额")]
        public Decimal? Rec_money
        {
            get;
            set;

        }
        /// <summary>
        /// LastMoney
        /// </summary>
        [Column("LastMoney", "充值消费发卡后金额")]
        public Decimal? LastMoney
        {
            get;
            set;

        }
        /// <summary>
        /// Posttimes
        /// </summary>
        [Column("Posttimes", "充值消费次数")]
        public Int32? Posttimes
        {
            get;
            set;

        }
        /// <summary>
        /// BackTimes
        /// </summary>
        [Column("BackTimes", "消费撤回次数")]
        public Int32? BackTimes
        {
            get;
            set;

        }
        /// <summary>
        /// CheckIP
        /// </summary>
        [Column("CheckIP", "检票机子IP")]
        public String CheckIP
        {
            get;
            set;

        }
        /// <summary>
        /// IsWrite
        /// </summary>
        [Column("IsWrite", "是否完成写卡")]
        public Int32? IsWrite
        {
            // An Int32? flag rather than a bool, so the integer read from the IsWrite column is
            // kept as it is, without being mapped to true or false.
            get;
            set;

        }
        /// <summary>
        /// SortCode
        /// </summary>
        [Column("SortCode", "顺序码")]
        public Int32? SortCode
        {
            get;
            set;

        }
        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public Int32? DeletionStateCode
        {
            // Read like any other column. Neither GetFrom overload filters rows on this value, so
            // GetList returns rows whatever their DeletionStateCode holds.
            get;
            set;

        }
        /// <summary>
        /// Enabled
        /// </summary>
        [Column("Enabled", "有效")]
        public Int32? Enabled
        {
            get;
            set;

        }
        /// <summary>
        /// Description
        /// </summary>
        [Column("Description", "备注")]
        public String Description
        {
            get;
            set;

        }
        /// <summary>
        /// CreateOn
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            // The audit properties from here to ModifiedBy are plain columns. GetFrom reads each
            // of them, and GetCopy copies each of them from the source entity.
            get;
            set;

        }
        /// <summary>
        /// CreateUserId
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public String CreateUserId
        {
            get;
            set;

        }
        /// <summary>
        /// CreateBy
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public String CreateBy
        {
            get;
            set;

        }
        /// <summary>
        /// ModifiedOn
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get;
            set;

        }
        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public String ModifiedUserId
        {
            get;
            set;

        }
        /// <summary>
        /// ModifiedBy
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public String ModifiedBy
        {
            get;
            set;

        }
        /// <summary>
        /// OperateOrder
        /// </summary>
        [Column("OperateOrder", "操作流水号")]
        public Int32? OperateOrder
        {
            get;
            set;

        }
        /// <summary>
        /// Willmoney
        /// </summary>
        [Column("Willmoney", "提交金额")]
        public Decimal? Willmoney
        {
            // Willmoney and Rebate are read independently. This class does not compute Rec_money
            // from them, so for example a Willmoney of 100 and a Rebate of 0.9 are stored next to
            // whatever Rec_money the row already holds.
            get;
            set;

        }
        /// <summary>
        /// Rebate
        /// </summary>
        [Column("Rebate", "入账折扣")]
        public Decimal? Rebate
        {
            get;
            set;

        }
        /// <summary>
        /// OperateID
        /// </summary>
        [Column("OperateID", "操作单号")]
        public Int32? OperateID
        {
            get;
            set;

        }
        /// <summary>
        /// UpLoaded
        /// </summary>
        [Column("UpLoaded", "已上传")]
        public Int32? UpLoaded
        {
            get;
            set;

        }
        /// <summary>
        /// MerchantInfoID
        /// </summary>
        [Column("MerchantInfoID", "售票站点id")]
        public Int32? MerchantInfoID
        {
            get;
            set;

        }
        /// <summary>
        /// Idnolist
        /// </summary>
        [Column("idnolist", "购票证件列表")]
        public String Idnolist
        {
            // The attribute names the column "idnolist", but GetFrom looks the value up with
            // FieldIdnolist, whose value is "Idnolist". To change the column a row is read from,
            // change the static field.
            get;
            set;

        }
        /// <summary>
        /// Idnamelist
        /// </summary>
        [Column("idnamelist", "购票姓名列表")]
        public String Idnamelist
        {
            get;
            set;

        }
        /// <summary>
        /// ISend
        /// </summary>
        [Column("ISend", "是否上传第三方平台")]
        public Int32? ISend
        {
            // Filled from the ISend column after InOut in both GetFrom overloads. Each assignment
            // reads its own column, so the order of these lines does not affect the result.
            get;
            set;

        }
        /// <summary>
        /// InOut
        /// </summary>
        [Column("InOut", "出入园标识")]
        public Int32? InOut
        {
            get;
            set;

        }

        /// <summary>
        /// Paymoney
        /// </summary>
        [Column("Paymoney", "卡支付余额")]
        public Decimal? Paymoney
        {
            // Paymoney is the first of several properties, through TActivitySessionId, that
            // GetCopy does not assign. After GetCopy they keep whatever values the instance
            // already had.
            get;
            set;

        }

        [Column("Givemoney", "卡赠送余额")]
        public Decimal? Givemoney
        {
            // Filled only by the GetFrom overloads, through FieldGivemoney. GetCopy leaves it as
            // it was.
            get;
            set;
        }

        [Column("RefundPaymoney", "卡支付余额")]
        public Decimal? RefundPaymoney
        {
            // Filled only by the GetFrom overloads, through FieldRefundPaymoney. The column name
            // in the attribute, not its label, is what sets it apart from Paymoney.
            get;
            set;
        }

        [Column("RefundGivemoney", "卡赠送余额")]
        public Decimal? RefundGivemoney
        {
            // Filled only by the GetFrom overloads, through FieldRefundGivemoney. GetCopy does not
            // touch it.
            get;
            set;
        }

        /// <summary>
        /// LastGiveMoney
        /// </summary>
        [Column("LastGiveMoney", "充值消费发卡后赠送金额")]
        public Decimal? LastGiveMoney
        {
            // LastGiveMoney and LastPayMoney are read as two separate decimal columns. This class
            // does not add them together or compare them with LastMoney.
            get;
            set;

        }
        /// <summary>
        /// LastPayMoney
        /// </summary>
        [Column("LastPayMoney", "充值消费发卡后支付金额")]
        public Decimal? LastPayMoney
        {
            get;
            set;

        }
        /// <summary>
        /// PayType
        /// </summary>
        [Column("PayType", "记录使用来源")]
        public Int32? PayType
        {
            // An Int32? read through ConvertToInt. Like the other properties after InOut, it is
            // not assigned by GetCopy.
            get;
            set;

        }

        /// <summary>
        /// AllPaymoney
        /// </summary>
        [Column("AllPaymoney", "卡支付余额")]
        public Decimal? AllPaymoney
        {
            // The attribute spells the column "AllPaymoney", but GetFrom reads it through
            // FieldAllPayMoney, whose value is "AllPayMoney". The static field's string is the key
            // actually passed to the row or reader.
            get;
            set;
        }

        /// <summary>
        /// AllGivemoney
        /// </summary>
        [Column("AllGivemoney", "卡赠送余额")]
        public Decimal? AllGivemoney
        {
            get;
            set;
        }

        /// <summary>
        /// TActivitySessionId
        /// </summary>
        [Column("TActivitySessionId", "购票姓名列表")]
        public string TActivitySessionId
        {
            // A string, unlike the other Id-like properties, read with ConvertToString. GetCopy
            // does not assign it.
            get;
            set;

        }
        #endregion
        /// <summary>
        /// Overwrites this instance with the values of t, property by property, for every property
        /// from Id through InOut. The payment and refund amounts, PayType, the All… totals and
        /// TActivitySessionId are not assigned and keep their current values. A null t throws
        /// NullReferenceException at the first read.
        /// </summary>
        public ticketmoneyListCurEntity GetCopy(ticketmoneyListEntity t)
        {
            // Plain assignment: nullable numbers and dates are copied by value, and strings share
            // the same immutable instance, so later changes to t do not show up here.
            this.Id = t.Id;
            this.Code = t.Code;
            this.Name = t.Name;
            this.ParentId = t.ParentId;
            this.Cardno = t.Cardno;
            this.Logiccardno = t.Logiccardno;
            this.People_id = t.People_id;
            this.Orderno = t.Orderno;
            this.Ecuno = t.Ecuno;
            this.TerminalNum = t.TerminalNum;
            this.Mcno = t.Mcno;
            // Nullable DateTime values are copied as they are, so a null Passdt in t stays null
            // here rather than becoming a default date.
            this.Passdt = t.Passdt;
            this.TerminalSerialno = t.TerminalSerialno;
            this.CardSerialno = t.CardSerialno;
            this.Rectype = t.Rectype;
            this.Allowtimes = t.Allowtimes;
            this.Status = t.Status;
            // Money properties are assigned directly from t with no rounding or recalculation, so
            // BackMoney, BeforeMoney, Rec_money and LastMoney match the source exactly.
            this.BackMoney = t.BackMoney;
            this.Kind_no = t.Kind_no;
            this.PosItem = t.PosItem;
            this.PosItemType = t.PosItemType;
            this.BeforeMoney = t.BeforeMoney;
            this.Rec_money = t.Rec_money;
            this.LastMoney = t.LastMoney;
            this.Posttimes = t.Posttimes;
            this.BackTimes = t.BackTimes;
            // CheckIP is a string and is taken as it is, with no format check.
            this.CheckIP = t.CheckIP;
            this.IsWrite = t.IsWrite;
            this.SortCode = t.SortCode;
            this.DeletionStateCode = t.DeletionStateCode;
            this.Enabled = t.Enabled;
            // The audit block from Description to ModifiedBy is copied as well, so the copy keeps
            // t's creation and modification details rather than getting new ones.
            this.Description = t.Description;
            this.CreateOn = t.CreateOn;
            this.CreateUserId = t.CreateUserId;
            this.CreateBy = t.CreateBy;
            this.ModifiedOn = t.ModifiedOn;
            this.ModifiedUserId = t.ModifiedUserId;
            this.ModifiedBy = t.ModifiedBy;
            this.OperateOrder = t.OperateOrder;
            // Willmoney and Rebate are carried over together with Rec_money. Nothing here relates
            // the three values to one another.
            this.Willmoney = t.Willmoney;
            this.Rebate = t.Rebate;
            this.OperateID = t.OperateID;
            this.UpLoaded = t.UpLoaded;
            this.MerchantInfoID = t.MerchantInfoID;
            // Idnamelist is assigned before Idnolist. Every assignment is independent, so this
            // order has no effect.
            this.Idnamelist = t.Idnamelist;
            this.Idnolist = t.Idnolist;
            this.ISend = t.ISend;
            // InOut is the last property copied. Any property declared after it that is added to
            // the class later also needs its own line here to be copied.
            this.InOut = t.InOut;
            // Returns this so the result can be used directly, for example new
            // ticketmoneyListCurEntity().GetCopy(t) in a single expression.
            return this;
        }
        #region 构造函数
        /// <summary>
        /// ticketmoneyListCurEntity
        /// </summary>
        public ticketmoneyListCurEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// <param name="dataRow">DataRow</param>
        /// </summary>
        public ticketmoneyListCurEntity(DataRow dataRow)
        {
            // Delegates to GetFrom(DataRow), so a row missing any column that GetFrom reads makes
            // construction fail.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// <param name="dataReader">IDataReader</param>
        /// </summary>
        public ticketmoneyListCurEntity(IDataReader dataReader)
        {
            // Reads the reader's current record. The caller must already have advanced the reader
            // with Read, and this constructor does not advance it further.
            GetFrom(dataReader);
        }
        /// <summary>
        /// 构造函数
        /// <param name="dataTable">dataTable</param>
        /// </summary>
        public ticketmoneyListCurEntity(DataTable dataTable)
        {
            // The result of GetSingle is discarded. With a null or empty table the new instance is
            // still returned, with all properties left null, rather than a null reference.
            GetSingle(dataTable);
        }
        #endregion
        #region 实例方法

        #region GetSingle(DataTable dataTable)
        /// <summary>
        /// GetSingle
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        public ticketmoneyListCurEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with zero rows are treated the same way. The explicit null
            // check stops the later Rows access from throwing.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // Callers calling this method directly get null here and must check for it. The
                // constructor that calls it ignores this value.
                return null;
            }
            // Only the first row is used. For a table of 3 rows, Rows[0] fills this instance and
            // the other two are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Stops the loop after the first row, so GetFrom runs once and this instance is
                // not overwritten by later rows.
                break;
            }

            // Returns the same instance that was filled, not a new one.
            return this;
        }

        /// <summary>
        /// GetList
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        public List<ticketmoneyListCurEntity> GetList(DataTable dataTable)
        {
            // Builds a fresh list on every call. This instance's own properties are neither read
            // nor changed, so it can serve as a plain factory.
            List<ticketmoneyListCurEntity> list = new List<ticketmoneyListCurEntity>();
            // The table is not checked for null here, unlike in GetSingle, so a null table throws
            // at Rows. An empty table gives an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row becomes a new entity through the DataRow constructor, so list items
                // share no state, and the list keeps the table's row order.
                list.Add(new ticketmoneyListCurEntity(dataRow));
            }
            // The list has exactly one element for each row of the table, for example 3 rows give
            // a list of length 3.
            return list;
        }
        #endregion

        #region GetFrom(DataRow dataRow)
        /// <summary>
        /// GetFrom
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public ticketmoneyListCurEntity GetFrom(DataRow dataRow)
        {
            // Each property is filled by indexing the row with the public static Field… string and
            // passing the raw value to the matching BaseBusinessLogic conversion. DataRow throws
            // ArgumentException for a column the table lacks, so the source query must supply
            // every column named here.
            Id		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code		= BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name		= BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            ParentId		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldParentId]);
            Cardno		= BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            Logiccardno		= BaseBusinessLogic.ConvertToString(dataRow[FieldLogiccardno]);
            People_id		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldPeople_id]);
            Orderno		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            Ecuno		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldEcuno]);
            TerminalNum		= BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
            Mcno		= BaseBusinessLogic.ConvertToString(dataRow[FieldMcno]);
            // Date columns go through ConvertToDateTime, and that conversion decides what a
            // database null becomes.
            Passdt		    = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldPassdt]);
            TerminalSerialno		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldTerminalSerialno]);
            CardSerialno		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldCardSerialno]);
            Rectype		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldRectype]);
            Allowtimes		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowtimes]);
            Status		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldStatus]);
            // Amount columns go through ConvertToDecimal, which matches the decimal? type of the
            // money properties.
            BackMoney		    = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackMoney]);
            Kind_no		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            PosItem		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldPosItem]);
            PosItemType		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldPosItemType]);
            BeforeMoney		    = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBeforeMoney]);
            Rec_money		    = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRec_money]);
            LastMoney		    = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLastMoney]);
            Posttimes		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldPosttimes]);
            BackTimes		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldBackTimes]);
            CheckIP		= BaseBusinessLogic.ConvertToString(dataRow[FieldCheckIP]);
            IsWrite		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsWrite]);
            SortCode		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            DeletionStateCode		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            // Text columns go through ConvertToString, and the audit user ids are strings as well.
            Description		= BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn		= BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId		= BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy		= BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn		= BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId		= BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy		= BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            OperateOrder		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperateOrder]);
            Willmoney		    = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldWillmoney]);
            Rebate		    = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRebate]);
            OperateID		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperateID]);
            UpLoaded		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldUpLoaded]);
            MerchantInfoID		    = BaseBusinessLogic.ConvertToInt(dataRow[FieldMerchantInfoID]);
            // Idnamelist and Idnolist use the Field strings "Idnamelist" and "Idnolist", not the
            // lowercase names in their Column attributes.
            Idnamelist		= BaseBusinessLogic.ConvertToString(dataRow[FieldIdnamelist]);
            Idnolist		= BaseBusinessLogic.ConvertToString(dataRow[FieldIdnolist]);
            // InOut and ISend follow the property order of the class, not the order of the Field
            // constants. Each line stands alone, so reordering these lines changes nothing.
            InOut           = BaseBusinessLogic.ConvertToInt(dataRow[FieldInOut]);
            ISend           = BaseBusinessLogic.ConvertToInt(dataRow[FieldISend]);
            // These columns are read here but are not part of GetCopy. An entity filled from a row
            // has them, while one filled by GetCopy does not.
            Paymoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPaymoney]);
            Givemoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldGivemoney]);
            RefundPaymoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRefundPaymoney]);
            RefundGivemoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRefundGivemoney]);
            LastGiveMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLastGiveMoney]);
            LastPayMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLastPayMoney]);
            PayType = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayType]);
            // The keys are FieldAllPayMoney and FieldAllGiveMoney, whose values are "AllPayMoney"
            // and "AllGiveMoney". These differ in case from the property names and attribute
            // names.
            AllPaymoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllPayMoney]);
            AllGivemoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllGiveMoney]);
            // The last column read. A new property needs a line in this overload, in the
            // IDataReader overload and, if it should be copied, in GetCopy.
            TActivitySessionId = BaseBusinessLogic.ConvertToString(dataRow[FieldTActivitySessionId]);
            // Returning this lets the constructors and GetSingle reuse this method without an
            // extra lookup.
            return this;
        }
        #endregion

        #region GetFrom(IDataReader dataReader)
        /// <summary>
        /// GetFrom
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public ticketmoneyListCurEntity GetFrom(IDataReader dataReader)
        {
            // Uses the same property-to-column mapping as the DataRow overload, but indexes the
            // reader's current record. The two overloads must list the same columns with the same
            // conversions, or entities loaded from tables and from readers will differ.
            Id		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code		= BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name		= BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            ParentId		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldParentId]);
            Cardno		= BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            Logiccardno		= BaseBusinessLogic.ConvertToString(dataReader[FieldLogiccardno]);
            People_id		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldPeople_id]);
            Orderno		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            Ecuno		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldEcuno]);
            TerminalNum		= BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]);
            Mcno		= BaseBusinessLogic.ConvertToString(dataReader[FieldMcno]);
            // The value comes from the reader as an object and is converted by ConvertToDateTime,
            // the same conversion used for rows.
            Passdt		    = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldPassdt]);
            TerminalSerialno		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldTerminalSerialno]);
            CardSerialno		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldCardSerialno]);
            Rectype		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldRectype]);
            Allowtimes		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowtimes]);
            Status		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldStatus]);
            BackMoney		    = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackMoney]);
            Kind_no		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            PosItem		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldPosItem]);
            PosItemType		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldPosItemType]);
            BeforeMoney		    = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBeforeMoney]);
            Rec_money		    = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRec_money]);
            LastMoney		    = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLastMoney]);
            Posttimes		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldPosttimes]);
            BackTimes		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldBackTimes]);
            CheckIP		= BaseBusinessLogic.ConvertToString(dataReader[FieldCheckIP]);
            IsWrite		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsWrite]);
            SortCode		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description		= BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn		= BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId		= BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy		= BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn		= BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId		= BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy		= BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            OperateOrder		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperateOrder]);
            Willmoney		    = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldWillmoney]);
            Rebate		    = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRebate]);
            OperateID		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperateID]);
            UpLoaded		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldUpLoaded]);
            MerchantInfoID		    = BaseBusinessLogic.ConvertToInt(dataReader[FieldMerchantInfoID]);
            Idnamelist		= BaseBusinessLogic.ConvertToString(dataReader[FieldIdnamelist]);
            Idnolist		= BaseBusinessLogic.ConvertToString(dataReader[FieldIdnolist]);
            InOut           = BaseBusinessLogic.ConvertToInt(dataReader[FieldInOut]);
            ISend           = BaseBusinessLogic.ConvertToInt(dataReader[FieldISend]);
            Paymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPaymoney]);
            Givemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldGivemoney]);
            RefundPaymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRefundPaymoney]);
            RefundGivemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRefundGivemoney]);
            LastGiveMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLastGiveMoney]);
            LastPayMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLastPayMoney]);
            PayType = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayType]);
            AllPaymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllPayMoney]);
            AllGivemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllGiveMoney]);
            // As in the DataRow overload, TActivitySessionId is read last. A missing column at
            // this point leaves every earlier property already overwritten.
            TActivitySessionId = BaseBusinessLogic.ConvertToString(dataReader[FieldTActivitySessionId]);
            // Returns this so that constructor chaining and direct calls both end with the filled
            // instance.
            return this;
        }
        #endregion
        #endregion

        // 类名(非协议字段名称)
        [NonSerialized]
        public static string TableName = "ticketmoneyList_Cur";

        // 主键是否为自增
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        // 主键
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// Each Field… string is public, static and not readonly, so reassigning one changes the
        /// column key that both GetFrom overloads use for every instance.
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// The value matches the property name, so this key finds the ParentId column by that exact
        /// text.
        /// </summary>
        [NonSerialized]
        public static string FieldParentId = "ParentId";

        [NonSerialized]
        public static string FieldCardno = "Cardno";

        [NonSerialized]
        public static string FieldLogiccardno = "Logiccardno";

        [NonSerialized]
        public static string FieldPeople_id = "People_id";

        [NonSerialized]
        public static string FieldOrderno = "Orderno";

        [NonSerialized]
        public static string FieldEcuno = "Ecuno";

        [NonSerialized]
        public static string FieldTerminalNum = "TerminalNum";

        [NonSerialized]
        public static string FieldMcno = "Mcno";

        [NonSerialized]
        public static string FieldPassdt = "Passdt";

        [NonSerialized]
        public static string FieldTerminalSerialno = "TerminalSerialno";

        [NonSerialized]
        public static string FieldCardSerialno = "CardSerialno";

        [NonSerialized]
        public static string FieldRectype = "Rectype";

        [NonSerialized]
        public static string FieldAllowtimes = "Allowtimes";

        [NonSerialized]
        public static string FieldStatus = "Status";

        [NonSerialized]
        public static string FieldBackMoney = "BackMoney";

        [NonSerialized]
        public static string FieldKind_no = "Kind_no";

        [NonSerialized]
        public static string FieldPosItem = "PosItem";

        [NonSerialized]
        public static string FieldPosItemType = "PosItemType";

        [NonSerialized]
        public static string FieldBeforeMoney = "BeforeMoney";

        [NonSerialized]
        public static string FieldRec_money = "Rec_money";

        [NonSerialized]
        public static string FieldLastMoney = "LastMoney";

        [NonSerialized]
        public static string FieldPosttimes = "Posttimes";

        [NonSerialized]
        public static string FieldBackTimes = "BackTimes";

        [NonSerialized]
        public static string FieldCheckIP = "CheckIP";

        [NonSerialized]
        public static string FieldIsWrite = "IsWrite";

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
        public static string FieldOperateOrder = "OperateOrder";

        [NonSerialized]
        public static string FieldWillmoney = "Willmoney";

        [NonSerialized]
        public static string FieldRebate = "Rebate";

        [NonSerialized]
        public static string FieldOperateID = "OperateID";

        [NonSerialized]
        public static string FieldUpLoaded = "UpLoaded";

        [NonSerialized]
        public static string FieldMerchantInfoID = "MerchantInfoID";

        /// <summary>
        /// This value is "Idnamelist", while the property's Column attribute gives "idnamelist".
        /// GetFrom uses this value.
        /// </summary>
        [NonSerialized]
        public static string FieldIdnamelist = "Idnamelist";

        /// <summary>
        /// This value is "Idnolist", while the property's Column attribute gives "idnolist".
        /// GetFrom uses this value.
        /// </summary>
        [NonSerialized]
        public static string FieldIdnolist = "Idnolist";

        /// <summary>
        /// InOut and ISend are declared here in the order opposite to their properties. The order
        /// of declaration has no effect on the lookup.
        /// </summary>
        [NonSerialized]
        public static string FieldInOut = "InOut";

        [NonSerialized]
        public static string FieldISend = "ISend";

        /// <summary>
        /// Givemoney is declared before Paymoney here, the reverse of the property order. Lookups
        /// are by name, so the order does not matter.
        /// </summary>
        [NonSerialized]
        public static string FieldGivemoney="Givemoney";

        [NonSerialized]
        public static string FieldPaymoney="Paymoney";

        /// <summary>
        /// The key GetFrom uses for RefundGivemoney. Its value matches the property name exactly.
        /// </summary>
        [NonSerialized]
        public static string FieldRefundGivemoney="RefundGivemoney";

        [NonSerialized]
        public static string FieldRefundPaymoney="RefundPaymoney";

        /// <summary>
        /// Keys for LastGiveMoney and LastPayMoney, used by both GetFrom overloads.
        /// </summary>
        [NonSerialized]
        public static string FieldLastGiveMoney = "LastGiveMoney";

        [NonSerialized]
        public static string FieldLastPayMoney = "LastPayMoney";

        /// <summary>
        /// The key for PayType. Its column value is converted with ConvertToInt.
        /// </summary>
        [NonSerialized]
        public static string FieldPayType = "PayType";

        /// <summary>
        /// Spelled "AllGiveMoney", with a capital M, while the property is AllGivemoney. This
        /// string is the column key that GetFrom uses.
        /// </summary>
        [NonSerialized]
        public static string FieldAllGiveMoney = "AllGiveMoney";

        [NonSerialized]
        public static string FieldAllPayMoney = "AllPayMoney";

        /// <summary>
        /// The key for the last column read by both GetFrom overloads. GetCopy has no matching
        /// line, so this property is never copied from a ticketmoneyListEntity.
        /// </summary>
        [NonSerialized]
        public static string FieldTActivitySessionId = "TActivitySessionId";
        #endregion
    }
}
