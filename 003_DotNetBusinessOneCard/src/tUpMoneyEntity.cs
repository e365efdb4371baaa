/*
 * Holds one row of the tUpMoney table as a serializable object with nullable properties, and fills
 * itself from ADO.NET data. Each constructor that takes data hands it to a loader: a DataRow or an
 * IDataReader goes to the matching GetFrom overload, and a DataTable goes to GetSingle, which
 * calls GetFrom on the table's first row. GetFrom reads every column by the static Field name
 * strings at the bottom and passes each value through the BaseBusinessLogic converter for that
 * property's type. GetList builds a fresh entity for each row instead of filling the current one.
 * The loaders return the instance they fill, so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Serializable covers instance state, so the private backing fields travel with the object;
    /// the static table and column names belong to the type and are not part of any serialized
    /// instance.
    /// </summary>
    [Serializable]
    public class tUpMoneyEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null, since all backing fields are nullable value types or
        /// strings; callers then set the properties one by one.
        /// </summary>
        public tUpMoneyEntity()
        { }

        /// <summary>
        /// Copies all seventeen columns from the row at once; the row must contain every column
        /// named by the Field strings.
        /// </summary>
        public tUpMoneyEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the record the reader is currently on, so the caller must already have called Read
        /// and got true; the reader is neither advanced nor closed here.
        /// </summary>
        public tUpMoneyEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// The return value of GetSingle is discarded here, so a null or empty table does not yield
        /// a null object: the new entity just keeps all its properties null.
        /// </summary>
        public tUpMoneyEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        #region 取得单个实体

        /// <summary>
        /// Fills this instance rather than creating a new one, returning null for a null or rowless
        /// table and this otherwise; with a three-row table only row 0 is read and rows 1 and 2 are
        /// ignored.
        /// </summary>
        public tUpMoneyEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            // The loop with an immediate break takes just the first row; GetFrom runs exactly once
            // because the row count was already checked to be above zero.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            return this;
        }

        #endregion

        #region 取得实体列表

        /// <summary>
        /// Leaves the current instance untouched and builds one new entity per row through the
        /// DataRow constructor, keeping row order, so a table of three rows gives a list of three
        /// entities. A table with no rows gives an empty list; the table itself must not be null,
        /// because Rows is read without a check.
        /// </summary>
        public List<tUpMoneyEntity> GetList(DataTable dataTable)
        {
            List<tUpMoneyEntity> listEntity = new List<tUpMoneyEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                listEntity.Add(new tUpMoneyEntity(dataRow));
            }
            return listEntity;
        }

        #endregion

        #region 实体赋值

        /// <summary>
        /// Overwrites every property, so values set earlier are replaced even when a column holds a
        /// database null; what each converter yields for DBNull is decided by BaseBusinessLogic.
        /// Indexing a DataRow by a column name it lacks throws ArgumentException, which leaves the
        /// entity holding only the columns read before that one.
        /// </summary>
        public tUpMoneyEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            UpMoneyPeople = BaseBusinessLogic.ConvertToInt(dataRow[FieldUpMoneyPeople]);
            // Dates and money go through their own converters so the nullable DateTime and decimal
            // properties receive typed values rather than raw column objects.
            UpMoneyDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldUpMoneyDate]);
            Money = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoney]);
            OperatorID = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperatorID]);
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
        /// Mirrors the DataRow overload column for column and in the same order; a column added to
        /// one overload needs adding to the other so both sources fill the same properties.
        /// </summary>
        public tUpMoneyEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            UpMoneyPeople = BaseBusinessLogic.ConvertToInt(dataReader[FieldUpMoneyPeople]);
            UpMoneyDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldUpMoneyDate]);
            Money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoney]);
            OperatorID = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperatorID]);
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

        #endregion

        /// <summary>
        /// Each property below is a plain get and set over a private nullable field with no
        /// validation, so null means the value was never loaded or set. The first argument of each
        /// Column attribute repeats the column name held in the matching Field string further down.
        /// </summary>
        private int? _id;
        ///<summary>
        ///主键
        ///</summary>
        [Column("Id", "主键")]
        public int? Id
        {
            get { return _id; }
            set { this._id = value; }
        }

        private string _name;
        ///<summary>
        ///Name
        ///</summary>
        [Column("Name", "Name")]
        public string Name
        {
            get { return _name; }
            set { this._name = value; }
        }

        private string _code;
        ///<summary>
        ///编号
        ///</summary>
        [Column("Code", "编号")]
        public string Code
        {
            get { return _code; }
            set { this._code = value; }
        }

        /// <summary>
        /// UpMoneyPeople and OperatorID are int keys, while CreateUserId and ModifiedUserId below
        /// are strings, so the two kinds of user reference go through different converters in
        /// GetFrom.
        /// </summary>
        private int? _upmoneypeople;
        ///<summary>
        ///上缴人
        ///</summary>
        [Column("UpMoneyPeople", "上缴人")]
        public int? UpMoneyPeople
        {
            get { return _upmoneypeople; }
            set { this._upmoneypeople = value; }
        }

        private DateTime? _upmoneydate;
        ///<summary>
        ///上缴日期
        ///</summary>
        [Column("UpMoneyDate", "上缴日期")]
        public DateTime? UpMoneyDate
        {
            get { return _upmoneydate; }
            set { this._upmoneydate = value; }
        }

        private decimal? _money;
        ///<summary>
        ///上缴金额
        ///</summary>
        [Column("Money", "上缴金额")]
        public decimal? Money
        {
            get { return _money; }
            set { this._money = value; }
        }

        private int? _operatorid;
        ///<summary>
        ///操作员
        ///</summary>
        [Column("OperatorID", "操作员")]
        public int? OperatorID
        {
            get { return _operatorid; }
            set { this._operatorid = value; }
        }

        /// <summary>
        /// Enabled and DeletionStateCode are held as nullable integers, not booleans, and are read
        /// with ConvertToInt; no range of allowed values is enforced here.
        /// </summary>
        private int? _enabled;
        ///<summary>
        ///有效
        ///</summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return _enabled; }
            set { this._enabled = value; }
        }

        private int? _deletionstatecode;
        ///<summary>
        ///删除标记
        ///</summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return _deletionstatecode; }
            set { this._deletionstatecode = value; }
        }

        private int? _sortcode;
        ///<summary>
        ///排序码
        ///</summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return _sortcode; }
            set { this._sortcode = value; }
        }

        private string _description;
        ///<summary>
        ///备注
        ///</summary>
        [Column("Description", "备注")]
        public string Description
        {
            get { return _description; }
            set { this._description = value; }
        }

        private DateTime? _createon;
        ///<summary>
        ///创建日期
        ///</summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return _createon; }
            set { this._createon = value; }
        }

        private string _createuserid;
        ///<summary>
        ///创建用户主键
        ///</summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return _createuserid; }
            set { this._createuserid = value; }
        }

        private string _createby;
        ///<summary>
        ///创建用户
        ///</summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return _createby; }
            set { this._createby = value; }
        }

        private DateTime? _modifiedon;
        ///<summary>
        ///修改日期
        ///</summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return _modifiedon; }
            set { this._modifiedon = value; }
        }

        private string _modifieduserid;
        ///<summary>
        ///修改用户主键
        ///</summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return _modifieduserid; }
            set { this._modifieduserid = value; }
        }

        private string _modifiedby;
        ///<summary>
        ///修改用户
        ///</summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return _modifiedby; }
            set { this._modifiedby = value; }
        }
        #region 表名、字段名

        /// <summary>
        /// These public static strings are the only column names GetFrom uses, so a column renamed
        /// in the database needs its matching string changed here. They are writable fields, so
        /// changing one at runtime affects every later load on every instance.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tUpMoney";
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldUpMoneyPeople = "UpMoneyPeople";
        [NonSerialized]
        public static string FieldUpMoneyDate = "UpMoneyDate";
        [NonSerialized]
        public static string FieldMoney = "Money";
        [NonSerialized]
        public static string FieldOperatorID = "OperatorID";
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

        #endregion
    }
}
