/*
 * Copies one record of the card_saled table into a serializable entity whose 24 nullable
 * properties mirror its columns, looked up by the column names held in the public static Field*
 * strings. A DataTable goes through GetSingle and a DataRow goes straight to GetFrom(DataRow). An
 * IDataReader uses a parallel GetFrom overload that maps the same columns in the same order. Each
 * raw value passes through the BaseBusinessLogic converter that matches the property's type. The
 * mapping methods overwrite this instance and return it, while GetList builds a fresh entity for
 * each row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// cardsaledEntity 实体类。
    /// 
    /// </summary>
    [Serializable]
    public class cardsaledEntity : BaseEntity 
    {
        #region 构造函数

        /// <summary>
        /// cardsaledEntity
        /// </summary>
        public cardsaledEntity()
        {
        }

        /// <summary>
        /// cardsaledEntity
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public cardsaledEntity(DataRow dataRow)
        {
            // Construction and mapping are one step: every property is filled from the row's
            // current values, so the row's table must contain every column named by the Field*
            // strings.
            GetFrom(dataRow);
        }

        /// <summary>
        /// cardsaledEntity
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public cardsaledEntity(IDataReader dataReader)
        {
            // The reader is only indexed here and never advanced, so the caller must already have
            // called Read and got true, or there is no current record to map.
            GetFrom(dataReader);
        }
        /// <summary>
        /// cardsaledEntity
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public cardsaledEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded, so a null or empty table leaves this new
            // instance with every property at its default of null rather than yielding null.
            GetSingle(dataTable);
        }
        /// <summary>
        /// 从DataRow读取单条记录并映射到实体对象
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public cardsaledEntity GetSingle(DataTable dataTable)
        {
            // The null test comes first, so a null table never reaches Rows. Either case returns
            // null without touching this instance.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // Callers that use this return value must handle null for an empty table, which
                // differs from the constructor path, where the object still exists but holds no
                // data.
                return null;
            }
            // A foreach with an immediate break reads only the first row without indexing Rows[0].
            // With three rows, only row 0 is mapped and rows 1 and 2 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Without this break each later row would overwrite the properties in turn, and
                // the entity would end up holding the last row instead of the first.
                break;
            }
            // Returning this lets a call chain straight onto the filled entity, the same pattern
            // both GetFrom overloads follow.
            return this;
        }
        /// <summary>
        /// 从DataRow读取多条记录列表并映射到创建实体对象列表
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public List<cardsaledEntity> GetList(DataTable dataTable)
        {
            // The list is created before the loop, so an empty table yields an empty list rather
            // than null. The table itself must not be null, because Rows is read with no guard.
            List<cardsaledEntity> list = new List<cardsaledEntity>();
            // Rows are visited in the table's current order, so the list preserves that order, and
            // this instance is never modified by the loop.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own new entity through the DataRow constructor, so the list
                // entries never share state with each other or with the instance GetList was
                // called on.
                cardsaledEntity model = new cardsaledEntity(dataRow);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 从DataRow中读取并映射到实体类中
        /// </summary>
        public cardsaledEntity GetFrom(DataRow dataRow)
        {
            // The DataRow indexer looks columns up by name, so column order in the table does not
            // matter. A missing column makes the indexer throw, and any properties after that
            // point keep their earlier values.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            Logiccardno = BaseBusinessLogic.ConvertToString(dataRow[FieldLogiccardno]);
            // Starttime and Endtime bound the validity period. Both are only copied, and nothing
            // here checks that Endtime is later than Starttime.
            Starttime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldStarttime]);
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEndtime]);
            // Kind_no is converted as an integer while Area_no on the next line stays a string, so
            // the two codes follow different types in the column.
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            Area_no = BaseBusinessLogic.ConvertToString(dataRow[FieldArea_no]);
            Allowtimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowtimes]);
            Condition = BaseBusinessLogic.ConvertToInt(dataRow[FieldCondition]);
            Makeuser = BaseBusinessLogic.ConvertToString(dataRow[FieldMakeuser]);
            // Price is the only decimal column. It goes through ConvertToDecimal so that the value
            // keeps its decimal type instead of passing through a floating-point type.
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            // DeletionStateCode and Enabled are held as integers, not booleans, so callers compare
            // them against numeric flag values.
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // The four audit columns (creator, creation time, modifier, modification time) are
            // copied like any other field, and nothing here stamps them with the current user or
            // time.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // The same instance is returned, so a call such as new cardsaledEntity().GetFrom(row)
            // yields the filled object in a single expression.
            return this;
        }

        /// <summary>
        /// 从IDataReader中读取并映射到实体类中
        /// </summary>
        public cardsaledEntity GetFrom(IDataReader dataReader)
        {
            // The property order matches the DataRow overload exactly. Adding a column means
            // adding a Field* string, a property, and a line in both GetFrom overloads, or the two
            // sources will map differently.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            Logiccardno = BaseBusinessLogic.ConvertToString(dataReader[FieldLogiccardno]);
            Starttime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldStarttime]);
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEndtime]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            Area_no = BaseBusinessLogic.ConvertToString(dataReader[FieldArea_no]);
            Allowtimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowtimes]);
            Condition = BaseBusinessLogic.ConvertToInt(dataReader[FieldCondition]);
            Makeuser = BaseBusinessLogic.ConvertToString(dataReader[FieldMakeuser]);
            // Same decimal conversion as the DataRow path, so Price has one type whichever source
            // fills it.
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Nothing here closes or advances the reader, so the caller still owns it and decides
            // whether to move to the next record.
            return this;
        }

        #endregion

        #region 静态字声明

        /// <summary>
        /// 数据表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "card_saled";
        /// <summary>
        /// 主键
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
        /// 票号
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        /// <summary>
        /// 逻辑卡号
        /// </summary>
        [NonSerialized]
        public static string FieldLogiccardno = "Logiccardno";
        /// <summary>
        /// 有效期从
        /// </summary>
        [NonSerialized]
        public static string FieldStarttime = "Starttime";
        /// <summary>
        /// 有效期至
        /// </summary>
        [NonSerialized]
        public static string FieldEndtime = "Endtime";
        /// <summary>
        /// 票类
        /// </summary>
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        /// <summary>
        /// 刷卡项目
        /// </summary>
        [NonSerialized]
        public static string FieldArea_no = "Area_no";
        /// <summary>
        /// 准入次数
        /// </summary>
        [NonSerialized]
        public static string FieldAllowtimes = "Allowtimes";
        /// <summary>
        /// 售票状态
        /// </summary>
        [NonSerialized]
        public static string FieldCondition = "Condition";
        /// <summary>
        /// 售票员
        /// </summary>
        [NonSerialized]
        public static string FieldMakeuser = "Makeuser";
        /// <summary>
        /// 消费单价
        /// </summary>
        [NonSerialized]
        public static string FieldPrice = "Price";
        /// <summary>
        /// 售票单号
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
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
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
        #endregion

        #region 变量及属性

         /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public  int? Id
        {
            // The property is nullable, so a value of null means the entity has not been filled.
            // It is only a plain getter and setter over the private field below.
            get { return this.id; }
            set { this.id = value; }
        }
        /// <summary>
        /// Each property in this region is backed by its own private field with no validation, so
        /// any value assigned, including null, is stored as given.
        /// </summary>
        private int? id;

         /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public  string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }
        private  string code;

         /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public  string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        private  string name;

         /// <summary>
        /// 票号
        /// </summary>
        [Column("Cardno", "票号")]
        public  string Cardno
        {
            get { return this.cardno; }
            set { this.cardno = value; }
        }
        private  string cardno;

         /// <summary>
        /// 逻辑卡号
        /// </summary>
        [Column("Logiccardno", "逻辑卡号")]
        public  string Logiccardno
        {
            get { return this.logiccardno; }
            set { this.logiccardno = value; }
        }
        private  string logiccardno;

         /// <summary>
        /// 有效期从
        /// </summary>
        [Column("Starttime", "有效期从")]
        public  DateTime? Starttime
        {
            get { return this.starttime; }
            set { this.starttime = value; }
        }
        /// <summary>
        /// Starttime, Endtime, CreateOn and ModifiedOn are nullable DateTime values, so an unset
        /// date stays null instead of defaulting to DateTime.MinValue.
        /// </summary>
        private  DateTime? starttime;

         /// <summary>
        /// 有效期至
        /// </summary>
        [Column("Endtime", "有效期至")]
        public  DateTime? Endtime
        {
            get { return this.endtime; }
            set { this.endtime = value; }
        }
        private  DateTime? endtime;

         /// <summary>
        /// 票类
        /// </summary>
        [Column("Kind_no", "票类")]
        public  int? Kind_no
        {
            get { return this.kindNo; }
            set { this.kindNo = value; }
        }
        /// <summary>
        /// The backing field is named kindNo while the property is Kind_no. Code that goes through
        /// the property is unaffected by this difference in naming.
        /// </summary>
        private  int? kindNo;

         /// <summary>
        /// 刷卡项目
        /// </summary>
        [Column("Area_no", "刷卡项目")]
        public  string Area_no
        {
            get { return this.areaNo; }
            set { this.areaNo = value; }
        }
        /// <summary>
        /// Area_no is a string, unlike the integer Kind_no, so any leading zeros in a value are
        /// kept as they are.
        /// </summary>
        private  string areaNo;

         /// <summary>
        /// 准入次数
        /// </summary>
        [Column("Allowtimes", "准入次数")]
        public  int? Allowtimes
        {
            get { return this.allowtimes; }
            set { this.allowtimes = value; }
        }
        /// <summary>
        /// Allowtimes is only stored here, and nothing in this class decrements it or checks it
        /// against use.
        /// </summary>
        private  int? allowtimes;

         /// <summary>
        /// 售票状态
        /// </summary>
        [Column("Condition", "售票状态")]
        public  int? Condition
        {
            get { return this.condition; }
            set { this.condition = value; }
        }
        private  int? condition;

         /// <summary>
        /// 售票员
        /// </summary>
        [Column("Makeuser", "售票员")]
        public  string Makeuser
        {
            get { return this.makeuser; }
            set { this.makeuser = value; }
        }
        private  string makeuser;

         /// <summary>
        /// 消费单价
        /// </summary>
        [Column("Price", "消费单价")]
        public  decimal? Price
        {
            get { return this.price; }
            set { this.price = value; }
        }
        /// <summary>
        /// Price is a nullable decimal, so a missing price is distinct from a price of zero.
        /// </summary>
        private  decimal? price;

         /// <summary>
        /// 售票单号
        /// </summary>
        [Column("Orderno", "售票单号")]
        public  int? Orderno
        {
            get { return this.orderno; }
            set { this.orderno = value; }
        }
        /// <summary>
        /// Orderno is an integer, unlike Code and Cardno, which are kept as strings.
        /// </summary>
        private  int? orderno;

         /// <summary>
        /// 顺序码
        /// </summary>
        [Column("SortCode", "顺序码")]
        public  int? SortCode
        {
            get { return this.sortCode; }
            set { this.sortCode = value; }
        }
        private  int? sortCode;

         /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public  int? DeletionStateCode
        {
            get { return this.deletionStateCode; }
            set { this.deletionStateCode = value; }
        }
        /// <summary>
        /// DeletionStateCode is only carried here, and none of the mapping methods filter rows by
        /// it.
        /// </summary>
        private  int? deletionStateCode;

         /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public  int? Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }
        private  int? enabled;

         /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public  string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
        private  string description;

         /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public  DateTime? CreateOn
        {
            get { return this.createOn; }
            set { this.createOn = value; }
        }
        private  DateTime? createOn;

         /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public  string CreateUserId
        {
            get { return this.createUserId; }
            set { this.createUserId = value; }
        }
        private  string createUserId;

         /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public  string CreateBy
        {
            get { return this.createBy; }
            set { this.createBy = value; }
        }
        private  string createBy;

         /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public  DateTime? ModifiedOn
        {
            get { return this.modifiedOn; }
            set { this.modifiedOn = value; }
        }
        private  DateTime? modifiedOn;

         /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public  string ModifiedUserId
        {
            get { return this.modifiedUserId; }
            set { this.modifiedUserId = value; }
        }
        private  string modifiedUserId;

         /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public  string ModifiedBy
        {
            get { return this.modifiedBy; }
            set { this.modifiedBy = value; }
        }
        /// <summary>
        /// This is the last of the 24 backing fields, one for each column the two GetFrom overloads
        /// assign.
        /// </summary>
        private  string modifiedBy;

        #endregion
    }
}
