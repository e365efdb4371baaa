/*
 * Holds one row of the tb_ticketsale_zuheList table as a serializable object and fills it from
 * ADO.NET sources. Each column has a nullable private field, a pass-through property tagged with a
 * Column attribute, and a public static Field string that names the column. Both GetFrom overloads
 * read every named column and pass each value through a BaseBusinessLogic converter chosen by the
 * property's type. The DataRow, IDataReader and DataTable constructors hand off to GetFrom or
 * GetSingle, and GetList builds a new instance per table row. The Field strings are mutable
 * statics shared by all instances, so reassigning one changes the column that every later read
 * looks up.
 */
using DotNet.Utilities;
using System;
using System.Data;
using System.Collections.Generic;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tbticketsalezuheListEntity
    /// </summary>
    [Serializable]
    public class tbticketsalezuheListEntity : BaseEntity
    {
        /// <summary>
        /// Nullable int, so an instance made with the parameterless constructor has no key until
        /// one is assigned or GetFrom reads it through ConvertToInt from the column named by
        /// FieldId.
        /// </summary>
        private int? id;

        /// <summary>
        /// Filled by GetFrom through ConvertToString from the FieldCode column; it stays null on an
        /// instance that has never been loaded.
        /// </summary>
        private string code;

        /// <summary>
        /// Read through ConvertToString like Code; the property setter stores any string, including
        /// an empty one, as given.
        /// </summary>
        private string name;

        /// <summary>
        /// First of three string-typed link values read through ConvertToString, together with the
        /// two fields below; the caption on Idnum relates it to these, but Idnum is read as an int.
        /// </summary>
        private string tb_ticketsale_List_zuheid;

        private string tb_ticketsale_List_id;

        /// <summary>
        /// Kept as a string even though Orderno further down is an int, so comparisons between the
        /// two need an explicit conversion.
        /// </summary>
        private string tb_ticketsale_id;

        /// <summary>
        /// Nullable int read through ConvertToInt from the FieldIdnum column, stored separately
        /// from the string Tb_ticketsale_id.
        /// </summary>
        private int? idnum;
        
        /// <summary>
        /// Goodscode and Ticketno are plain strings read through ConvertToString; this class does
        /// no format checking on either.
        /// </summary>
        private string goodscode;

        private string ticketno;

        /// <summary>
        /// Both price fields are decimal? and are read through ConvertToDecimal, so amounts keep
        /// exact decimal digits rather than floating-point rounding; null means nothing has been
        /// loaded.
        /// </summary>
        private decimal? ticketprice;

        private decimal? ticketrealprice;

        /// <summary>
        /// Nullable int read through ConvertToInt; the setter accepts any int, including zero or
        /// negative values.
        /// </summary>
        private int? salenum;

        /// <summary>
        /// Bdate, Edate and Checkdate are nullable DateTime values read through ConvertToDateTime;
        /// this class stores them as read and does not compare them with each other.
        /// </summary>
        private DateTime? bdate;

        private DateTime? edate;

        private DateTime? checkdate;

        /// <summary>
        /// String read through ConvertToString; kept beside Checkdate but loaded independently of
        /// it.
        /// </summary>
        private string checkId;

        /// <summary>
        /// Nullable int, unlike the string order identifier Tb_ticketsale_id, and read through
        /// ConvertToInt.
        /// </summary>
        private int? orderno;

        /// <summary>
        /// Nullable int read through ConvertToInt; nothing here sorts instances by it, so any
        /// ordering is applied by whoever consumes the values.
        /// </summary>
        private int? sortCode;

        /// <summary>
        /// DeletionStateCode, Enabled and Rstate are int? values, not bool, so they can hold any
        /// integer code or null; their meanings come from the stored data, not from this class.
        /// </summary>
        private int? deletionStateCode;

        private int? enabled;

        private int? rstate;

        /// <summary>
        /// OnlinereturnId and OfflinereturnId are separate strings, both read through
        /// ConvertToString, and either or both can be null.
        /// </summary>
        private string onlinereturnId;

        private string offlinereturnId;

        /// <summary>
        /// Free text read through ConvertToString with no length limit applied here.
        /// </summary>
        private string description;

        /// <summary>
        /// CreateOn and ModifiedOn are nullable DateTime values; within this class only the setters
        /// and GetFrom write them, so nothing here stamps the current time automatically.
        /// </summary>
        private DateTime? createOn;

        /// <summary>
        /// Creator and modifier identities are each held twice, as a user key string and a display
        /// string, and the two are stored independently without any cross-check.
        /// </summary>
        private string createUserId;

        private string createBy;

        private DateTime? modifiedOn;

        private string modifiedUserId;

        private string modifiedBy;

        /// <summary>
        /// Nullable int read through ConvertToInt like the other int? fields.
        /// </summary>
        private int? operTimeInMM;

        /// <summary>
        /// Idtype, Idname and Idno are strings read through ConvertToString; no format or checksum
        /// rule is applied to Idno here.
        /// </summary>
        private string idtype;

        private string idname;

        private string idno;

        /// <summary>
        /// ActivitySessionID and ActivitySessionName are stored independently, so nothing here
        /// keeps the name matching the ID.
        /// </summary>
        private string activitySessionID;

        private string activitySessionName;

        /// <summary>
        /// String read through ConvertToString from FieldPersontypeid.
        /// </summary>
        private string persontypeid;

        /// <summary>
        /// PlaceID and PlaceAreaID are strings and are loaded independently of each other.
        /// </summary>
        private string placeID;

        private string placeAreaID;

        /// <summary>
        /// Nullable int rather than bool, so any integer value read from the column is kept as is.
        /// </summary>
        private int? isUseSeat;

        /// <summary>
        /// Nullable int; nothing in this class checks it against SeatId or the row and column
        /// indexes.
        /// </summary>
        private int? seatCount;

        /// <summary>
        /// SeatId, Area and Pricegroup are strings read through ConvertToString.
        /// </summary>
        private string seatId;

        private string area;

        private string pricegroup;

        /// <summary>
        /// RowIndex and ColumnIndex are nullable ints read through ConvertToInt; no range is
        /// enforced, so negative values are stored unchanged.
        /// </summary>
        private int? rowIndex;

        private int? columnIndex;

        /// <summary>
        /// String read through ConvertToString from FieldSText.
        /// </summary>
        private string sText;

        /// <summary>
        /// String read through ConvertToString; it is not resolved to another entity here.
        /// </summary>
        private string sellWithId;

        /// <summary>
        /// Nullable int read through ConvertToInt, the last column that both GetFrom overloads
        /// load.
        /// </summary>
        private int? ptype;

        /// <summary>
        /// id
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            // Every getter and setter in this class is a plain pass-through to its field with no
            // validation, conversion or change tracking, so an assignment from GetFrom and an
            // assignment from a caller behave the same.
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// 组合表id
        /// </summary>
        [Column("Tb_ticketsale_List_zuheid", "组合表id")]
        public string Tb_ticketsale_List_zuheid
        {
            get
            {
                return tb_ticketsale_List_zuheid;
            }
            // The setter accepts null, and GetFrom writes whatever ConvertToString returns for the
            // column.
            set
            {
                tb_ticketsale_List_zuheid = value;
            }
        }


        /// <summary>
        /// 关系表id
        /// </summary>
        [Column("Tb_ticketsale_List_id", "关系表id")]
        public string Tb_ticketsale_List_id
        {
            get
            {
                return tb_ticketsale_List_id;
            }
            set
            {
                tb_ticketsale_List_id = value;
            }
        }

        /// <summary>
        /// 订单id
        /// </summary>
        [Column("Tb_ticketsale_id", "订单id")]
        public string Tb_ticketsale_id
        {
            get
            {
                return tb_ticketsale_id;
            }
            set
            {
                tb_ticketsale_id = value;
            }
        }



        /// <summary>
        /// 订单idnum
        /// </summary>
        [Column("Idnum", "订单idnum")]
        public int? Idnum
        {
            get
            {
                return idnum;
            }
            set
            {
                idnum = value;
            }
        }


        /// <summary>
        /// 商品编号
        /// </summary>
        [Column("Goodscode", "商品编号")]
        public string Goodscode
        {
            get
            {
                return goodscode;
            }
            set
            {
                goodscode = value;
            }
        }

        /// <summary>
        /// 产品方案编号
        /// </summary>
        [Column("Ticketno", "产品方案编号")]
        public string Ticketno
        {
            get
            {
                return ticketno;
            }
            // The setter stores the string unchanged; callers that need a normalised form must
            // produce it themselves.
            set
            {
                ticketno = value;
            }
        }

        /// <summary>
        /// 在线产品售价
        /// </summary>
        [Column("Ticketprice", "在线产品售价")]
        public decimal? Ticketprice
        {
            get
            {
                return ticketprice;
            }
            // The setter accepts any decimal, including negative values and zero, with no range
            // check.
            set
            {
                ticketprice = value;
            }
        }


        /// <summary>
        /// 在线产品结算价格
        /// </summary>
        [Column("Ticketrealprice", "在线产品结算价格")]
        public decimal? Ticketrealprice
        {
            get
            {
                return ticketrealprice;
            }
            // Stored independently of Ticketprice, so the two prices are never checked against
            // each other.
            set
            {
                ticketrealprice = value;
            }
        }

        /// <summary>
        /// 在线产品可兑数量
        /// </summary>
        [Column("Salenum", "在线产品可兑数量")]
        public int? Salenum
        {
            get
            {
                return salenum;
            }
            set
            {
                salenum = value;
            }
        }

        /// <summary>
        /// 可用日期开始
        /// </summary>
        [Column("Bdate", "可用日期开始")]
        public DateTime? Bdate
        {
            get
            {
                return bdate;
            }
            // Any DateTime or null is accepted; there is no check against Edate.
            set
            {
                bdate = value;
            }
        }

        /// <summary>
        /// 可用日期结束
        /// </summary>
        [Column("Edate", "可用日期结束")]
        public DateTime? Edate
        {
            get
            {
                return edate;
            }
            set
            {
                edate = value;
            }
        }

        /// <summary>
        /// 核销日期
        /// </summary>
        [Column("Checkdate", "核销日期")]
        public DateTime? Checkdate
        {
            get
            {
                return checkdate;
            }
            set
            {
                checkdate = value;
            }
        }

        /// <summary>
        /// 核销单号
        /// </summary>
        [Column("CheckId", "核销单号")]
        public string CheckId
        {
            get
            {
                return checkId;
            }
            set
            {
                checkId = value;
            }
        }

        /// <summary>
        /// 售票单
        /// </summary>
        [Column("Orderno", "售票单")]
        public int? Orderno
        {
            get
            {
                return orderno;
            }
            set
            {
                orderno = value;
            }
        }

        /// <summary>
        /// 顺序码
        /// </summary>
        [Column("SortCode", "顺序码")]
        public int? SortCode
        {
            get
            {
                return sortCode;
            }
            set
            {
                sortCode = value;
            }
        }

        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return deletionStateCode;
            }
            // The setter takes any int or null; nothing here restricts the value to a fixed set of
            // codes.
            set
            {
                deletionStateCode = value;
            }
        }

        /// <summary>
        /// 使用状态
        /// </summary>
        [Column("Enabled", "使用状态")]
        public int? Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// 退票状态
        /// </summary>
        [Column("Rstate", "退票状态")]
        public int? Rstate
        {
            get
            {
                return rstate;
            }
            set
            {
                rstate = value;
            }
        }

        /// <summary>
        /// 线上退票单
        /// </summary>
        [Column("OnlinereturnId", "线上退票单")]
        public string OnlinereturnId
        {
            get
            {
                return onlinereturnId;
            }
            set
            {
                onlinereturnId = value;
            }
        }

        /// <summary>
        /// 线下退票单
        /// </summary>
        [Column("OfflinereturnId", "线下退票单")]
        public string OfflinereturnId
        {
            get
            {
                return offlinereturnId;
            }
            set
            {
                offlinereturnId = value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return createOn;
            }
            // Writing this property does not touch ModifiedOn or any other audit field.
            set
            {
                createOn = value;
            }
        }

        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return createUserId;
            }
            set
            {
                createUserId = value;
            }
        }

        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return createBy;
            }
            set
            {
                createBy = value;
            }
        }

        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return modifiedOn;
            }
            set
            {
                modifiedOn = value;
            }
        }

        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return modifiedUserId;
            }
            set
            {
                modifiedUserId = value;
            }
        }

        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return modifiedBy;
            }
            set
            {
                modifiedBy = value;
            }
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        [Column("OperTimeInMM", "操作时间")]
        public int? OperTimeInMM
        {
            get
            {
                return operTimeInMM;
            }
            // Stored as read; no unit conversion happens in the getter or setter.
            set
            {
                operTimeInMM = value;
            }
        }


        /// <summary>
        /// 证件类型编号
        /// </summary>
        [Column("Idtype", "证件类型编号")]
        public string Idtype
        {
            get
            {
                return idtype;
            }
            set
            {
                idtype = value;
            }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        [Column("Idname", "姓名")]
        public string Idname
        {
            get
            {
                return idname;
            }
            set
            {
                idname = value;
            }
        }



        /// <summary>
        /// 证件号码
        /// </summary>
        [Column("Idno", "证件号码")]
        public string Idno
        {
            get
            {
                return idno;
            }
            set
            {
                idno = value;
            }
        }


        /// <summary>
        /// 活动场次ID
        /// </summary>
        [Column("ActivitySessionID", "活动场次ID")]
        public string ActivitySessionID
        {
            get
            {
                return activitySessionID;
            }
            set
            {
                activitySessionID = value;
            }
        }

        /// <summary>
        /// 活动场次名称
        /// </summary>
        [Column("ActivitySessionName", "活动场次名称")]
        public string ActivitySessionName
        {
            get
            {
                return activitySessionName;
            }
            set
            {
                activitySessionName = value;
            }
        }


        /// <summary>
        /// 人员类型
        /// </summary>
        [Column("Persontypeid", "人员类型")]
        public string Persontypeid
        {
            get
            {
                return persontypeid;
            }
            set
            {
                persontypeid = value;
            }
        }

        /// <summary>
        /// 场馆ID
        /// </summary>
        [Column("PlaceID", "场馆ID")]
        public string PlaceID
        {
            get
            {
                return placeID;
            }
            set
            {
                placeID = value;
            }
        }

        /// <summary>
        /// 区域ID
        /// </summary>
        [Column("PlaceAreaID", "区域ID")]
        public string PlaceAreaID
        {
            get
            {
                return placeAreaID;
            }
            set
            {
                placeAreaID = value;
            }
        }

        /// <summary>
        /// 是否启用座位
        /// </summary>
        [Column("IsUseSeat", "是否启用座位")]
        public int? IsUseSeat
        {
            get
            {
                return isUseSeat;
            }
            // An int? rather than a bool, so a caller testing it must compare against a number and
            // handle null.
            set
            {
                isUseSeat = value;
            }
        }

        /// <summary>
        /// 占座位数量
        /// </summary>
        [Column("SeatCount", "占座位数量")]
        public int? SeatCount
        {
            get
            {
                return seatCount;
            }
            set
            {
                seatCount = value;
            }
        }

        /// <summary>
        /// 座位id
        /// </summary>
        [Column("SeatId", "座位id")]
        public string SeatId
        {
            get
            {
                return seatId;
            }
            set
            {
                seatId = value;
            }
        }

        /// <summary>
        /// 座位所属区域
        /// </summary>
        [Column("Area", "座位所属区域")]
        public string Area
        {
            get
            {
                return area;
            }
            set
            {
                area = value;
            }
        }

        /// <summary>
        /// 座位价格分组
        /// </summary>
        [Column("Pricegroup", "座位价格分组")]
        public string Pricegroup
        {
            get
            {
                return pricegroup;
            }
            set
            {
                pricegroup = value;
            }
        }

        /// <summary>
        /// 行序号
        /// </summary>
        [Column("RowIndex", "行序号")]
        public int? RowIndex
        {
            get
            {
                return rowIndex;
            }
            // No bounds check here; a value outside the venue layout is stored as given.
            set
            {
                rowIndex = value;
            }
        }

        /// <summary>
        /// 列序号
        /// </summary>
        [Column("ColumnIndex", "列序号")]
        public int? ColumnIndex
        {
            get
            {
                return columnIndex;
            }
            set
            {
                columnIndex = value;
            }
        }

        /// <summary>
        /// 坐席名称
        /// </summary>
        [Column("SText", "坐席名称")]
        public string SText
        {
            get
            {
                return sText;
            }
            set
            {
                sText = value;
            }
        }

        /// <summary>
        /// 对应搭售票号
        /// </summary>
        [Column("SellWithId", "对应搭售票号")]
        public string SellWithId
        {
            get
            {
                return sellWithId;
            }
            set
            {
                sellWithId = value;
            }
        }

        /// <summary>
        /// 商品类型
        /// </summary>
        [Column("Ptype", "商品类型")]
        public int? Ptype
        {
            get
            {
                return ptype;
            }
            // Plain pass-through like the other properties; the value is not mapped to an enum
            // here.
            set
            {
                ptype = value;
            }
        }


        /// <summary>
        /// Leaves every field null; callers then set properties directly or call a GetFrom
        /// overload.
        /// </summary>
        public tbticketsalezuheListEntity()
        {

        }

        /// <summary>
        /// Loads all columns at once through GetFrom(DataRow); the row's table must contain every
        /// column named by the Field statics.
        /// </summary>
        public tbticketsalezuheListEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record only; the constructor does not call Read, so the
        /// caller must have advanced the reader onto a record first.
        /// </summary>
        public tbticketsalezuheListEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Hands off to GetSingle and drops its return value, so a null or empty table produces an
        /// instance whose fields all stay null rather than a null reference.
        /// </summary>
        public tbticketsalezuheListEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this instance from the first row only and returns it; with a table of three rows
        /// only row 0 is read. For a null table or zero rows it returns null and leaves this
        /// instance unchanged.
        /// </summary>
        public tbticketsalezuheListEntity GetSingle(DataTable dataTable)
        {
            // The null test comes first, so Rows is never read from a null table thanks to
            // short-circuit evaluation.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The break after the first GetFrom limits the load to exactly one row however many
            // the table holds.
            foreach (DataRow row in dataTable.Rows)
            {
                this.GetFrom(row);
                break;
            }
            // Returns the same object it was called on, not a copy, so changes made through the
            // result show up in the original.
            return this;
        }

        /// <summary>
        /// Ignores this instance's own state and builds a fresh entity per row through the DataRow
        /// constructor; three rows give a list of three separate objects and zero rows give an
        /// empty list. The table must not be null, because its Rows are read with no check.
        /// </summary>
        public List<tbticketsalezuheListEntity> GetList(DataTable dataTable)
        {
            List<tbticketsalezuheListEntity> list = new List<tbticketsalezuheListEntity>();
            foreach (DataRow row in dataTable.Rows)
            {
                // Each element is its own instance, so later edits to one list item do not affect
                // the others or the object GetList was called on.
                list.Add(new tbticketsalezuheListEntity(row));
            }
            return list;
        }

        #region DataRow GetFrom(DataRow dataRow)
        /// <summary>
        /// Copies every column into this instance through the property setters and returns this.
        /// Each column is looked up by the name held in its Field static; a name missing from the
        /// row's table makes the DataRow indexer throw, which stops the load partway with the
        /// earlier properties already overwritten.
        /// </summary>
        public tbticketsalezuheListEntity GetFrom(DataRow dataRow)
        {
            // The converter is matched to the property type: ConvertToInt for int?,
            // ConvertToString for string, ConvertToDecimal for decimal? and ConvertToDateTime for
            // DateTime?; how DBNull becomes a value is decided inside BaseBusinessLogic.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Tb_ticketsale_List_zuheid = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_List_zuheid]);
            Tb_ticketsale_List_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_List_id]);
            Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_id]);
            // Idnum goes through ConvertToInt while its neighbouring order identifiers go through
            // ConvertToString, so changing either column's type means changing the converter here
            // and in the reader overload.
            Idnum = BaseBusinessLogic.ConvertToInt(dataRow[FieldIdnum]);
            Goodscode = BaseBusinessLogic.ConvertToString(dataRow[FieldGoodscode]);
            Ticketno = BaseBusinessLogic.ConvertToString(dataRow[FieldTicketno]);
            // Both price columns use ConvertToDecimal so the properties keep decimal precision.
            Ticketprice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTicketprice]);
            Ticketrealprice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTicketrealprice]);
            Salenum = BaseBusinessLogic.ConvertToInt(dataRow[FieldSalenum]);
            // The three date columns are read one after another and do not depend on each other,
            // so a null Bdate still lets Edate and Checkdate load.
            Bdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBdate]);
            Edate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEdate]);
            Checkdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCheckdate]);
            CheckId = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckId]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            // The status codes are read as ints, so a column holding a non-numeric value depends
            // on how ConvertToInt handles it.
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Rstate = BaseBusinessLogic.ConvertToInt(dataRow[FieldRstate]);
            OnlinereturnId = BaseBusinessLogic.ConvertToString(dataRow[FieldOnlinereturnId]);
            OfflinereturnId = BaseBusinessLogic.ConvertToString(dataRow[FieldOfflinereturnId]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // Audit columns are copied as stored; loading a row replaces any audit values set on
            // this instance beforehand.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            OperTimeInMM = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperTimeInMM]);
            // The identity-document columns are loaded as strings with no trimming or masking
            // applied here.
            Idtype = BaseBusinessLogic.ConvertToString(dataRow[FieldIdtype]);
            Idname = BaseBusinessLogic.ConvertToString(dataRow[FieldIdname]);
            Idno = BaseBusinessLogic.ConvertToString(dataRow[FieldIdno]);
            ActivitySessionID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivitySessionID]);
            ActivitySessionName = BaseBusinessLogic.ConvertToString(dataRow[FieldActivitySessionName]);
            Persontypeid = BaseBusinessLogic.ConvertToString(dataRow[FieldPersontypeid]);
            PlaceID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceID]);
            PlaceAreaID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceAreaID]);
            // Seat-related columns follow; for a row where IsUseSeat is null the seat fields are
            // still read like any other column.
            IsUseSeat = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsUseSeat]);
            SeatCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatCount]);
            SeatId = BaseBusinessLogic.ConvertToString(dataRow[FieldSeatId]);
            Area = BaseBusinessLogic.ConvertToString(dataRow[FieldArea]);
            Pricegroup = BaseBusinessLogic.ConvertToString(dataRow[FieldPricegroup]);
            RowIndex = BaseBusinessLogic.ConvertToInt(dataRow[FieldRowIndex]);
            ColumnIndex = BaseBusinessLogic.ConvertToInt(dataRow[FieldColumnIndex]);
            SText = BaseBusinessLogic.ConvertToString(dataRow[FieldSText]);
            SellWithId = BaseBusinessLogic.ConvertToString(dataRow[FieldSellWithId]);
            // This column list must stay in step with the IDataReader overload below; a column
            // added to one overload but not the other leaves that property empty when loading from
            // the other source.
            Ptype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPtype]);
            // Returning this lets a caller create and load an instance in a single expression,
            // such as new tbticketsalezuheListEntity().GetFrom(row).
            return this;
        }
        #endregion

        #region DataRow GetFrom(IDataReader dataReader)
        /// <summary>
        /// Same mapping as GetFrom(DataRow) but for the reader's current record; it does not call
        /// Read, so one call loads one record and moving to the next is the caller's job.
        /// </summary>
        public tbticketsalezuheListEntity GetFrom(IDataReader dataReader)
        {
            // Columns are fetched by name through the reader's string indexer; a name the reader
            // does not expose makes the indexer throw, leaving the properties set so far already
            // changed.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Tb_ticketsale_List_zuheid = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_List_zuheid]);
            Tb_ticketsale_List_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_List_id]);
            Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_id]);
            // Read as an int here just as in the DataRow overload, so both sources give the same
            // property type.
            Idnum = BaseBusinessLogic.ConvertToInt(dataReader[FieldIdnum]);
            Goodscode = BaseBusinessLogic.ConvertToString(dataReader[FieldGoodscode]);
            Ticketno = BaseBusinessLogic.ConvertToString(dataReader[FieldTicketno]);
            // Decimal columns again use ConvertToDecimal, matching the DataRow overload.
            Ticketprice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTicketprice]);
            Ticketrealprice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTicketrealprice]);
            Salenum = BaseBusinessLogic.ConvertToInt(dataReader[FieldSalenum]);
            // Date columns use ConvertToDateTime, as in the DataRow overload.
            Bdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBdate]);
            Edate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEdate]);
            Checkdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCheckdate]);
            CheckId = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckId]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            // The status codes are read as ints here too, so both overloads agree on the values
            // they produce.
            Rstate = BaseBusinessLogic.ConvertToInt(dataReader[FieldRstate]);
            OnlinereturnId = BaseBusinessLogic.ConvertToString(dataReader[FieldOnlinereturnId]);
            OfflinereturnId = BaseBusinessLogic.ConvertToString(dataReader[FieldOfflinereturnId]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            OperTimeInMM = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperTimeInMM]);
            Idtype = BaseBusinessLogic.ConvertToString(dataReader[FieldIdtype]);
            Idname = BaseBusinessLogic.ConvertToString(dataReader[FieldIdname]);
            Idno = BaseBusinessLogic.ConvertToString(dataReader[FieldIdno]);
            ActivitySessionID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivitySessionID]);
            ActivitySessionName = BaseBusinessLogic.ConvertToString(dataReader[FieldActivitySessionName]);
            Persontypeid = BaseBusinessLogic.ConvertToString(dataReader[FieldPersontypeid]);
            PlaceID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceID]);
            PlaceAreaID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceAreaID]);
            // The seat columns are read in the same order as in the DataRow overload, which makes
            // the two lists easy to compare line by line.
            IsUseSeat = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsUseSeat]);
            SeatCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatCount]);
            SeatId = BaseBusinessLogic.ConvertToString(dataReader[FieldSeatId]);
            Area = BaseBusinessLogic.ConvertToString(dataReader[FieldArea]);
            Pricegroup = BaseBusinessLogic.ConvertToString(dataReader[FieldPricegroup]);
            RowIndex = BaseBusinessLogic.ConvertToInt(dataReader[FieldRowIndex]);
            ColumnIndex = BaseBusinessLogic.ConvertToInt(dataReader[FieldColumnIndex]);
            SText = BaseBusinessLogic.ConvertToString(dataReader[FieldSText]);
            SellWithId = BaseBusinessLogic.ConvertToString(dataReader[FieldSellWithId]);
            // The last column read; a new column added to the class needs its own line here and in
            // the DataRow overload.
            Ptype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPtype]);
            // Returns this so the reader overload can be chained in the same way as the DataRow
            // overload.
            return this;
        }
        #endregion

        #region 属性

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "tb_ticketsale_zuheList";
        /// <summary>
        /// true:自增;false:其他
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        /// <summary>
        /// id
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// 名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// 组合表id
        /// </summary> 
        [NonSerialized]
        public static string FieldTb_ticketsale_List_zuheid = "Tb_ticketsale_List_zuheid";

        /// <summary>
        /// 关系表id
        /// </summary> 
        [NonSerialized]
        public static string FieldTb_ticketsale_List_id = "Tb_ticketsale_List_id";

        /// <summary>
        /// 订单id
        /// </summary> 
        [NonSerialized]
        public static string FieldTb_ticketsale_id = "Tb_ticketsale_id";



        /// <summary>
        /// 订单idnum
        /// </summary>
        [NonSerialized]
        public static string FieldIdnum = "Idnum";

        /// <summary>
        /// 商品编号
        /// </summary>
        [NonSerialized]
        public static string FieldGoodscode = "Goodscode";

        /// <summary>
        /// 产品方案编号
        /// </summary>
        [NonSerialized]
        public static string FieldTicketno = "Ticketno";

        /// <summary>
        /// 在线产品售价
        /// </summary>
        [NonSerialized]
        public static string FieldTicketprice = "Ticketprice";

        /// <summary>
        /// 在线产品结算价格
        /// </summary>
        [NonSerialized]
        public static string FieldTicketrealprice = "Ticketrealprice";

        /// <summary>
        /// 在线产品可兑数量
        /// </summary>
        [NonSerialized]
        public static string FieldSalenum = "Salenum";

        /// <summary>
        /// 可用日期开始
        /// </summary>
        [NonSerialized]
        public static string FieldBdate = "Bdate";

        /// <summary>
        /// 可用日期结束
        /// </summary>
        [NonSerialized]
        public static string FieldEdate = "Edate";

        /// <summary>
        /// 核销日期
        /// </summary>
        [NonSerialized]
        public static string FieldCheckdate = "Checkdate";

        /// <summary>
        /// 核销单号
        /// </summary>
        [NonSerialized]
        public static string FieldCheckId = "CheckId";

        /// <summary>
        /// 售票单
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";

        /// <summary>
        /// 顺序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 使用状态
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 退票状态
        /// </summary>
        [NonSerialized]
        public static string FieldRstate = "Rstate";

        /// <summary>
        /// 线上退票单
        /// </summary>
        [NonSerialized]
        public static string FieldOnlinereturnId = "OnlinereturnId";

        /// <summary>
        /// 线下退票单
        /// </summary>
        [NonSerialized]
        public static string FieldOfflinereturnId = "OfflinereturnId";

        /// <summary>
        /// 备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// 创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// 创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// 创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// 修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// 修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// 修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// 操作时间
        /// </summary>
        [NonSerialized]
        public static string FieldOperTimeInMM = "OperTimeInMM";

        /// <summary>
        /// 证件类型编号
        /// </summary>
        [NonSerialized]
        public static string FieldIdtype = "Idtype";

        /// <summary>
        /// 姓名
        /// </summary>
        [NonSerialized]
        public static string FieldIdname = "Idname";

        /// <summary>
        /// 证件号码
        /// </summary>
        [NonSerialized]
        public static string FieldIdno = "Idno";

        /// <summary>
        /// 活动场次ID
        /// </summary>
        [NonSerialized]
        public static string FieldActivitySessionID = "ActivitySessionID";

        /// <summary>
        /// 活动场次名称
        /// </summary>
        [NonSerialized]
        public static string FieldActivitySessionName = "ActivitySessionName";

        /// <summary>
        /// 人员类型
        /// </summary>
        [NonSerialized]
        public static string FieldPersontypeid = "Persontypeid";

        /// <summary>
        /// 场馆ID
        /// </summary>
        [NonSerialized]
        public static string FieldPlaceID = "PlaceID";

        /// <summary>
        /// 区域ID
        /// </summary>
        [NonSerialized]
        public static string FieldPlaceAreaID = "PlaceAreaID";

        /// <summary>
        /// 是否启用座位
        /// </summary>
        [NonSerialized]
        public static string FieldIsUseSeat = "IsUseSeat";

        /// <summary>
        /// 占座位数量
        /// </summary>
        [NonSerialized]
        public static string FieldSeatCount = "SeatCount";

        /// <summary>
        /// 座位id
        /// </summary>
        [NonSerialized]
        public static string FieldSeatId = "SeatId";

        /// <summary>
        /// 座位所属区域
        /// </summary>
        [NonSerialized]
        public static string FieldArea = "Area";

        /// <summary>
        /// 座位价格分组
        /// </summary>
        [NonSerialized]
        public static string FieldPricegroup = "Pricegroup";

        /// <summary>
        /// 行序号
        /// </summary>
        [NonSerialized]
        public static string FieldRowIndex = "RowIndex";

        /// <summary>
        /// 列序号
        /// </summary>
        [NonSerialized]
        public static string FieldColumnIndex = "ColumnIndex";

        /// <summary>
        /// 坐席名称
        /// </summary>
        [NonSerialized]
        public static string FieldSText = "SText";

        /// <summary>
        /// 对应搭售票号
        /// </summary>
        [NonSerialized]
        public static string FieldSellWithId = "SellWithId";

        /// <summary>
        /// 商品类型
        /// </summary>
        [NonSerialized]
        public static string FieldPtype = "Ptype";
        #endregion
    } // end class tbticketsalezuheListEntity
} // end namespace DotNet.Business.OneCard
