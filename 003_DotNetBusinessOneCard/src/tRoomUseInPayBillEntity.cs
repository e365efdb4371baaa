/*
 * Maps one record of the tRoomUseInPayBill table, a room payment bill with room, store, amount,
 * receipt and audit columns, onto a serializable object. Data enters through a DataRow, an
 * IDataReader already positioned on a record, or a DataTable. Each constructor hands off to
 * GetFrom or GetSingle, and GetSingle in turn calls GetFrom on the first row. GetFrom looks up
 * every column by the name held in a static Field* constant and converts it through a
 * BaseBusinessLogic helper into a string, nullable int, nullable decimal or nullable DateTime
 * property. GetList builds a separate entity for each row of a table.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Utilities;

    /// <summary>
    /// Marked serializable, so the private backing fields of an instance make up its serialized
    /// state. The static members, such as the table name, the identity flag and the Field* column
    /// names, belong to the type and are not part of that state.
    /// </summary>
    [System.Serializable]
    public class tRoomUseInPayBillEntity: BaseEntity 
    {
        /// <summary>
        /// 默认构造器。
        /// </summary>
        public tRoomUseInPayBillEntity()
        {
        }

        /// <summary>
        /// 按照一个DataRow来构造实体。
        /// </summary>
        public tRoomUseInPayBillEntity(DataRow dataRow)
        {
            // Fills every property from the row by calling GetFrom. The row must contain every
            // column named by the Field* constants, because DataRow's string indexer throws
            // ArgumentException when a column name is not in its table.
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// 按照一个当前行已经指向具体记录的IDataReader来构造实体。
        /// </summary>
        /// <param name="dataReader">当前行已经指向具体记录的IDataReader。</param>
        public tRoomUseInPayBillEntity(IDataReader dataReader)
        {
            // The constructor never advances the reader, so the caller must already have called
            // Read() and received true. Only the record the reader currently points at is copied
            // into the new entity.
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// 按照一个DataTable来构造实体。
        /// </summary>
        public tRoomUseInPayBillEntity(DataTable dataTable)
        {
            // The value GetSingle returns is ignored here, since a constructor cannot return null.
            // For a null or empty table the object is still created, and every property keeps its
            // default of null.
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// 按照一个DataTable来实体。
        /// </summary>
        /// <returns>构造的实体</returns>
        public tRoomUseInPayBillEntity GetSingle(DataTable dataTable)
        {
            // The null test comes first and short-circuits, so Rows is never read on a null table.
            // A table with zero rows takes the same early exit.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // A caller using GetSingle on an existing instance gets null back in this case.
                // The instance itself keeps whatever values it already held, because GetFrom is
                // never reached.
                return null;
            }
            // Only the first row is used. For a table with three rows, Rows[0] is copied into this
            // instance and Rows[1] and Rows[2] are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Leaving the loop after one pass is what limits the copy to a single row. Without
                // the break, every later row would overwrite the values taken from the earlier
                // one, and the entity would end up holding the last row instead.
                break;
            }
            // Returns this same instance, now filled from the first row, so a call can be chained
            // straight onto construction or onto another GetFrom.
            return this;
        }

        /// <summary>
        /// 按照一个DataTable来实体列表。
        /// </summary>
        /// <returns>构造的实体</returns>
        public List<tRoomUseInPayBillEntity> GetList(DataTable dataTable)
        {
            // Unlike GetSingle, this method does not change the instance it is called on, and that
            // instance is not added to the list. A table with no rows yields an empty list rather
            // than null.
            List<tRoomUseInPayBillEntity> tRoomUseInPayBillEntityList = new List<tRoomUseInPayBillEntity>();
            // Rows are visited in the table's current row order, so the list keeps that order. For
            // example, rows A, B and C become entities at index 0, 1 and 2.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own fresh entity through the DataRow constructor. The list
                // entries therefore share no state with each other or with this instance.
                tRoomUseInPayBillEntityList.Add(new tRoomUseInPayBillEntity(dataRow));
            }
            // The list holds exactly one entity per row of the table.
            return tRoomUseInPayBillEntityList;
        }

        /// <summary>
        /// 按照一个DataRow来构造实体。
        /// </summary>
        /// <returns>构造的实体</returns>
        public tRoomUseInPayBillEntity GetFrom(DataRow dataRow)
        {
            // Overwrites every property from the row in a fixed order, so reusing an instance
            // replaces all of its earlier values instead of merging with them. Text and key
            // columns go through ConvertToString, and BillType, Enabled, DeletionStateCode and
            // SortCode go through ConvertToInt. AllMoney uses ConvertToDecimal, and the three time
            // columns use ConvertToDateTime. The column set and the converter for each column must
            // stay the same as in the IDataReader overload below. Otherwise, an entity would come
            // out differently depending on which source filled it.
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldId]);
            //键(主键) 作用:主键
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldCode]);
            //Code 作用:Code
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldName]);
            //name 作用:name
            this.TRoomUseInMain = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldTRoomUseInMain]);
            //废弃 作用:废弃
            this.TMobileBillMainID = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldTMobileBillMainID]);
            //预订单号 作用:预订单号
            this.RoomID = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldRoomID]);
            //房间ID 作用:房间ID
            this.RoomText = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldRoomText]);
            //房间编号 作用:房间编号
            this.RoomArea = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldRoomArea]);
            //房间楼层 作用:房间楼层
            this.MerchantID = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldMerchantID]);
            //所属门店 作用:所属门店
            this.RoomTypeID = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldRoomTypeID]);
            //房间类型 作用:房间类型
            this.BillType = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInPayBillEntity.FieldBillType]);
            //缴费类型 作用:缴费类型
            this.AllMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tRoomUseInPayBillEntity.FieldAllMoney]);
            //缴费金额 作用:缴费金额
            this.Orderno = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldOrderno]);
            //收款单号 作用:收款单号
            this.BillDateTime = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomUseInPayBillEntity.FieldBillDateTime]);
            //缴费时间 作用:缴费时间
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInPayBillEntity.FieldEnabled]);
            //有效 作用:有效
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInPayBillEntity.FieldDeletionStateCode]);
            //删除标记 作用:删除标记
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInPayBillEntity.FieldSortCode]);
            //排序码 作用:排序码
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldDescription]);
            //备注 作用:备注
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldCreateBy]);
            //创建用户 作用:创建用户
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomUseInPayBillEntity.FieldCreateOn]);
            //创建日期 作用:创建日期
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldCreateUserId]);
            //创建用户主键 作用:创建用户主键
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomUseInPayBillEntity.FieldModifiedOn]);
            //修改日期 作用:修改日期
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldModifiedUserId]);
            //修改用户主键 作用:修改用户主键
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInPayBillEntity.FieldModifiedBy]);
            //修改用户 作用:修改用户
            return this;
        }

        /// <summary>
        /// 按照一个当前行已经指向具体记录的IDataReader来构造实体。
        /// </summary>
        /// <param name="dataReader">当前行已经指向具体记录的IDataReader。</param>
        /// <returns>构造的实体</returns>
        public tRoomUseInPayBillEntity GetFrom(IDataReader dataReader)
        {
            // The same column-to-property mapping as the DataRow overload, but read from the
            // reader's current record. Any column added to, removed from or retyped in one
            // overload has to be changed in the other as well. The method returns this so that the
            // reader constructor and callers can chain it.
            this.Id = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldId]);
            //键(主键) 作用:主键
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldCode]);
            //Code 作用:Code
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldName]);
            //name 作用:name
            this.TRoomUseInMain = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldTRoomUseInMain]);
            //废弃 作用:废弃
            this.TMobileBillMainID = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldTMobileBillMainID]);
            //预订单号 作用:预订单号
            this.RoomID = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldRoomID]);
            //房间ID 作用:房间ID
            this.RoomText = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldRoomText]);
            //房间编号 作用:房间编号
            this.RoomArea = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldRoomArea]);
            //房间楼层 作用:房间楼层
            this.MerchantID = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldMerchantID]);
            //所属门店 作用:所属门店
            this.RoomTypeID = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldRoomTypeID]);
            //房间类型 作用:房间类型
            this.BillType = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInPayBillEntity.FieldBillType]);
            //缴费类型 作用:缴费类型
            this.AllMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tRoomUseInPayBillEntity.FieldAllMoney]);
            //缴费金额 作用:缴费金额
            this.Orderno = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldOrderno]);
            //收款单号 作用:收款单号
            this.BillDateTime = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomUseInPayBillEntity.FieldBillDateTime]);
            //缴费时间 作用:缴费时间
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInPayBillEntity.FieldEnabled]);
            //有效 作用:有效
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInPayBillEntity.FieldDeletionStateCode]);
            //删除标记 作用:删除标记
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInPayBillEntity.FieldSortCode]);
            //排序码 作用:排序码
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldDescription]);
            //备注 作用:备注
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldCreateBy]);
            //创建用户 作用:创建用户
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomUseInPayBillEntity.FieldCreateOn]);
            //创建日期 作用:创建日期
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldCreateUserId]);
            //创建用户主键 作用:创建用户主键
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomUseInPayBillEntity.FieldModifiedOn]);
            //修改日期 作用:修改日期
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldModifiedUserId]);
            //修改用户主键 作用:修改用户主键
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInPayBillEntity.FieldModifiedBy]);
            //修改用户 作用:修改用户
            return this;
        }

        #region public string Id
        /// <summary>
        /// The primary key is held as a string rather than a number. The static keyIsIdentity flag
        /// further down the class declares this key not to be an identity column.
        /// </summary>
        private string id;
        /// <summary>
        /// 键(主键).
        /// 作用:主键
        /// </summary>
        [Column("Id", "主键")]
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // The setter stores any value, including null or an empty string, and performs no
                // format or uniqueness check.
                this.id = value;
            }
        }
        #endregion        
                
        #region public string Code
        private string code;
        /// <summary>
        /// Code.
        /// 作用:Code
        /// </summary>
        [Column("Code", "Code")]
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
        #endregion        
                
        #region public string Name
        private string name;
        /// <summary>
        /// name.
        /// 作用:name
        /// </summary>
        [Column("Name", "name")]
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
        #endregion        
                
        #region public string TRoomUseInMain
        /// <summary>
        /// Its caption marks this column as obsolete, yet both GetFrom overloads still read it. The
        /// column therefore has to exist in any row or reader passed in, or the lookup by name
        /// fails.
        /// </summary>
        private string _TRoomUseInMain;
        /// <summary>
        /// 废弃.
        /// 作用:废弃
        /// </summary>
        [Column("TRoomUseInMain", "废弃")]
        public string TRoomUseInMain
        {
            get
            {
                return this._TRoomUseInMain;
            }
            set
            {
                this._TRoomUseInMain = value;
            }
        }
        #endregion        
                
        #region public string TMobileBillMainID
        /// <summary>
        /// The caption describes this as a booking number, which is kept apart from Orderno, the
        /// receipt number. Both are stored as plain strings.
        /// </summary>
        private string _TMobileBillMainID;
        /// <summary>
        /// 预订单号.
        /// 作用:预订单号
        /// </summary>
        [Column("TMobileBillMainID", "预订单号")]
        public string TMobileBillMainID
        {
            get
            {
                return this._TMobileBillMainID;
            }
            set
            {
                this._TMobileBillMainID = value;
            }
        }
        #endregion        
                
        #region public string RoomID
        private string _RoomID;
        /// <summary>
        /// 房间ID.
        /// 作用:房间ID
        /// </summary>
        [Column("RoomID", "房间ID")]
        public string RoomID
        {
            get
            {
                return this._RoomID;
            }
            set
            {
                this._RoomID = value;
            }
        }
        #endregion        
                
        #region public string RoomText
        /// <summary>
        /// Per its caption this holds the room's number as display text, separate from RoomID,
        /// which holds the room's key. Both are filled from their own columns.
        /// </summary>
        private string _RoomText;
        /// <summary>
        /// 房间编号.
        /// 作用:房间编号
        /// </summary>
        [Column("RoomText", "房间编号")]
        public string RoomText
        {
            get
            {
                return this._RoomText;
            }
            set
            {
                this._RoomText = value;
            }
        }
        #endregion        
                
        #region public string RoomArea
        /// <summary>
        /// The caption describes this as the room's floor, stored as text under this property name.
        /// No numeric conversion is applied to it.
        /// </summary>
        private string _RoomArea;
        /// <summary>
        /// 房间楼层.
        /// 作用:房间楼层
        /// </summary>
        [Column("RoomArea", "房间楼层")]
        public string RoomArea
        {
            get
            {
                return this._RoomArea;
            }
            set
            {
                this._RoomArea = value;
            }
        }
        #endregion        
                
        #region public string MerchantID
        /// <summary>
        /// The owning store is kept as a string key. It is copied as read, with no lookup or check
        /// against a store record.
        /// </summary>
        private string _MerchantID;
        /// <summary>
        /// 所属门店.
        /// 作用:所属门店
        /// </summary>
        [Column("MerchantID", "所属门店")]
        public string MerchantID
        {
            get
            {
                return this._MerchantID;
            }
            set
            {
                this._MerchantID = value;
            }
        }
        #endregion        
                
        #region public string RoomTypeID
        private string _RoomTypeID;
        /// <summary>
        /// 房间类型.
        /// 作用:房间类型
        /// </summary>
        [Column("RoomTypeID", "房间类型")]
        public string RoomTypeID
        {
            get
            {
                return this._RoomTypeID;
            }
            set
            {
                this._RoomTypeID = value;
            }
        }
        #endregion        
                
        #region public int? BillType
        /// <summary>
        /// Kept as a raw nullable int rather than an enum, and no meaning for any particular value
        /// is defined in this class. Null stays distinct from 0, so an unset type is not mistaken
        /// for type 0.
        /// </summary>
        private int? _BillType;
        /// <summary>
        /// 缴费类型.
        /// 作用:缴费类型
        /// </summary>
        [Column("BillType", "缴费类型")]
        public int? BillType
        {
            get
            {
                return this._BillType;
            }
            set
            {
                this._BillType = value;
            }
        }
        #endregion        
                
        #region public decimal? AllMoney
        /// <summary>
        /// Uses decimal so that money sums stay exact. For example, 0.1m + 0.2m is exactly 0.3m,
        /// whereas the same sum in double is not. Being nullable, an unset amount stays apart from
        /// a real amount of 0.00.
        /// </summary>
        private decimal? _AllMoney;
        /// <summary>
        /// 缴费金额.
        /// 作用:缴费金额
        /// </summary>
        [Column("AllMoney", "缴费金额")]
        public decimal? AllMoney
        {
            get
            {
                return this._AllMoney;
            }
            set
            {
                this._AllMoney = value;
            }
        }
        #endregion        
                
        #region public string Orderno
        private string _Orderno;
        /// <summary>
        /// 收款单号.
        /// 作用:收款单号
        /// </summary>
        [Column("Orderno", "收款单号")]
        public string Orderno
        {
            get
            {
                return this._Orderno;
            }
            set
            {
                this._Orderno = value;
            }
        }
        #endregion        
                
        #region public DateTime? BillDateTime
        /// <summary>
        /// Nullable, so a bill with no payment time stays null instead of holding
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _BillDateTime;
        /// <summary>
        /// 缴费时间.
        /// 作用:缴费时间
        /// </summary>
        [Column("BillDateTime", "缴费时间")]
        public DateTime? BillDateTime
        {
            get
            {
                return this._BillDateTime;
            }
            set
            {
                this._BillDateTime = value;
            }
        }
        #endregion        
                
        #region public int? Enabled
        /// <summary>
        /// The valid flag is held as a nullable int rather than a bool, so any integer can be
        /// stored in it. No particular value is given a meaning by this class.
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 有效.
        /// 作用:有效
        /// </summary>
        [Column("Enabled", "有效")]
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
        #endregion        
                
        #region public int? DeletionStateCode
        /// <summary>
        /// The deletion marker is also a nullable int. Reading a record with a deletion mark still
        /// produces an entity, because GetFrom copies the value and does not filter on it.
        /// </summary>
        private int? deletionStateCode;
        /// <summary>
        /// 删除标记.
        /// 作用:删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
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
        #endregion        
                
        #region public int? SortCode
        /// <summary>
        /// The sort order is a nullable int, so an unset value stays null instead of being treated
        /// as position 0.
        /// </summary>
        private int? sortCode;
        /// <summary>
        /// 排序码.
        /// 作用:排序码
        /// </summary>
        [Column("SortCode", "排序码")]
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
        #endregion        
                
        #region public string Description
        private string description;
        /// <summary>
        /// 备注.
        /// 作用:备注
        /// </summary>
        [Column("Description", "备注")]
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
        #endregion        
                
        #region public string CreateBy
        /// <summary>
        /// Per the captions, CreateBy holds the creating user's name while CreateUserId holds that
        /// user's key. The two are separate columns, and nothing here keeps them consistent with
        /// each other.
        /// </summary>
        private string createBy;
        /// <summary>
        /// 创建用户.
        /// 作用:创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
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
        #endregion        
                
        #region public DateTime? CreateOn
        /// <summary>
        /// The creation time is nullable like the other time columns. It is filled by GetFrom from
        /// the CreateOn column, and nothing in this class stamps it on its own.
        /// </summary>
        private DateTime? createOn;
        /// <summary>
        /// 创建日期.
        /// 作用:创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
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
        #endregion        
                
        #region public string CreateUserId
        private string createUserId;
        /// <summary>
        /// 创建用户主键.
        /// 作用:创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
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
        #endregion        
                
        #region public DateTime? ModifiedOn
        /// <summary>
        /// The modification time, user key and user name mirror the creation trio. Each is copied
        /// from its own column, and none is updated automatically when another property changes.
        /// </summary>
        private DateTime? modifiedOn;
        /// <summary>
        /// 修改日期.
        /// 作用:修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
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
        #endregion        
                
        #region public string ModifiedUserId
        private string modifiedUserId;
        /// <summary>
        /// 修改用户主键.
        /// 作用:修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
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
        #endregion        
                
        #region public string ModifiedBy
        /// <summary>
        /// Per the captions this is the name of the last user to modify the record, paired with
        /// ModifiedUserId as that user's key.
        /// </summary>
        private string modifiedBy;
        /// <summary>
        /// 修改用户.
        /// 作用:修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this.modifiedBy;
            }
            set
            {
                // Like every other setter in the class, this one only stores the value. There is
                // no change tracking, so a caller must set ModifiedOn and ModifiedUserId itself
                // when it edits a record.
                this.modifiedBy = value;
            }
        }
        #endregion
        
        #region 数据表名称映射及主键标识

        /// <summary>
        /// 数据表映射。
        /// </summary>
        [System.NonSerialized]        
        public static string TableName = "tRoomUseInPayBill";

        /// <summary>
        /// 主键是否为自增标识。
        /// </summary>
        [System.NonSerialized]        
        public static bool keyIsIdentity = false;
        
        /// <summary>
        /// Id  
        /// </summary>
        [System.NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Code  
        /// </summary>
        [System.NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// name  
        /// </summary>
        [System.NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// TRoomUseInMain 废弃
        /// </summary>
        [System.NonSerialized]
        public static string FieldTRoomUseInMain = "TRoomUseInMain";
        /// <summary>
        /// TMobileBillMainID 预订单号
        /// </summary>
        [System.NonSerialized]
        public static string FieldTMobileBillMainID = "TMobileBillMainID";
        /// <summary>
        /// RoomID 房间ID
        /// </summary>
        [System.NonSerialized]
        public static string FieldRoomID = "RoomID";
        /// <summary>
        /// RoomText 房间编号
        /// </summary>
        [System.NonSerialized]
        public static string FieldRoomText = "RoomText";
        /// <summary>
        /// RoomArea 房间楼层
        /// </summary>
        [System.NonSerialized]
        public static string FieldRoomArea = "RoomArea";
        /// <summary>
        /// MerchantID 所属门店
        /// </summary>
        [System.NonSerialized]
        public static string FieldMerchantID = "MerchantID";
        /// <summary>
        /// RoomTypeID 房间类型
        /// </summary>
        [System.NonSerialized]
        public static string FieldRoomTypeID = "RoomTypeID";
        /// <summary>
        /// BillType 缴费类型
        /// </summary>
        [System.NonSerialized]
        public static string FieldBillType = "BillType";
        /// <summary>
        /// AllMoney 缴费金额
        /// </summary>
        [System.NonSerialized]
        public static string FieldAllMoney = "AllMoney";
        /// <summary>
        /// Orderno 收款单号
        /// </summary>
        [System.NonSerialized]
        public static string FieldOrderno = "Orderno";
        /// <summary>
        /// BillDateTime 缴费时间
        /// </summary>
        [System.NonSerialized]
        public static string FieldBillDateTime = "BillDateTime";
        /// <summary>
        /// Enabled  
        /// </summary>
        [System.NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// DeletionStateCode  
        /// </summary>
        [System.NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// SortCode  
        /// </summary>
        [System.NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// Description  
        /// </summary>
        [System.NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// CreateBy  
        /// </summary>
        [System.NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// CreateOn  
        /// </summary>
        [System.NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// CreateUserId  
        /// </summary>
        [System.NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// ModifiedOn  
        /// </summary>
        [System.NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// ModifiedUserId  
        /// </summary>
        [System.NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// ModifiedBy  
        /// </summary>
        [System.NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

		#endregion
    }
}
