/*
 * Maps records of the t_HealthCode table into objects and back to their column names. Each
 * instance holds one record: ticket, identity document, order, audit fields and health-code check
 * data, all as nullable values or strings. The DataRow and IDataReader constructors call the
 * matching GetFrom overload, and the DataTable constructor calls GetSingle. GetFrom reads every
 * column by the name stored in a static Field constant and converts it through BaseBusinessLogic.
 * GetList builds one new entity per row. The static name fields are public and not readonly, so a
 * change to one affects every instance's loading.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

/// <summary>
/// tHealthCodeEntity:实体类(属性说明自动提取数据库字段的描述信息)
/// </summary>
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// The entity inherits from BaseEntity and is marked serializable, so its instance backing
	/// fields are what a serializer writes. All of its properties are plain get/set pairs over
	/// private fields, with no validation or change tracking in this class.
	/// </summary>
	[Serializable]
    public class tHealthCodeEntity:BaseEntity
    {
        /// <summary>
        /// The key is nullable. An entity made with the parameterless constructor starts with no
        /// key, and a key converted from a row can also be held as missing.
        /// </summary>
        private int? id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            get { return this.id; }
            // Like every setter in this class, this only stores the value; nothing checks range,
            // format or consistency with other fields.
            set { this.id = value; }
        }

        /// <summary>
        /// The code is kept as a string, so any text the database column holds is carried through
        /// unchanged.
        /// </summary>
        private string code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// The ticket number is a string, while the order number further down is an int?, so the
        /// two are never compared or converted into each other here.
        /// </summary>
        private string cardno;
        /// <summary>
        /// 票号
        /// </summary>
        [Column("Cardno", "票号")]
        public string Cardno
        {
            get { return this.cardno; }
            set { this.cardno = value; }
        }

        /// <summary>
        /// The backing field is named kindNo, but both the property and the column keep the
        /// underscore form Kind_No. Renaming the property would not change the column that GetFrom
        /// reads, since that comes from FieldKind_No.
        /// </summary>
        private int? kindNo;
        /// <summary>
        /// 票类
        /// </summary>
        [Column("Kind_No", "票类")]
        public int? Kind_No
        {
            get { return this.kindNo; }
            set { this.kindNo = value; }
        }

        private string idNumber;
        /// <summary>
        /// 证件号码
        /// </summary>
        [Column("IDNumber", "证件号码")]
        public string IDNumber
        {
            get { return this.idNumber; }
            set { this.idNumber = value; }
        }

        private string idName;
        /// <summary>
        /// 证件姓名
        /// </summary>
        [Column("IDName", "证件姓名")]
        public string IDName
        {
            get { return this.idName; }
            set { this.idName = value; }
        }

        private string certificateType;
        /// <summary>
        /// 证件类型
        /// </summary>
        [Column("CertificateType", "证件类型")]
        public string CertificateType
        {
            get { return this.certificateType; }
            set { this.certificateType = value; }
        }

        /// <summary>
        /// The order number is numeric. A column value that ConvertToInt cannot express as an int
        /// is handled by that helper, not here.
        /// </summary>
        private int? orderno;
        /// <summary>
        /// 售票单号
        /// </summary>
        [Column("Orderno", "售票单号")]
        public int? Orderno
        {
            get { return this.orderno; }
            set { this.orderno = value; }
        }

        private int? paidtype;
        /// <summary>
        /// 售票渠道
        /// </summary>
        [Column("Paidtype", "售票渠道")]
        public int? Paidtype
        {
            get { return this.paidtype; }
            set { this.paidtype = value; }
        }

        /// <summary>
        /// Order time and visit date are both DateTime?, so an entity can hold one without the
        /// other.
        /// </summary>
        private DateTime? pdate;
        /// <summary>
        /// 下单时间
        /// </summary>
        [Column("Pdate", "下单时间")]
        public DateTime? Pdate
        {
            get { return this.pdate; }
            set { this.pdate = value; }
        }

        private DateTime? bodate;
        /// <summary>
        /// 游玩日期
        /// </summary>
        [Column("Bodate", "游玩日期")]
        public DateTime? Bodate
        {
            get { return this.bodate; }
            set { this.bodate = value; }
        }

        /// <summary>
        /// The enabled flag is stored as int? rather than bool. This class gives no meaning to
        /// particular numbers; callers decide which values count as enabled.
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        /// <summary>
        /// The deletion marker is also an int?. Nothing in this class filters out or hides records
        /// based on it.
        /// </summary>
        private int? deletionStateCode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return this.deletionStateCode; }
            set { this.deletionStateCode = value; }
        }

        private int? sortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return this.sortCode; }
            set { this.sortCode = value; }
        }

        private string description;
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// The audit columns (create and modify time, user key, user name) are filled only from the
        /// data source. This class never stamps them itself.
        /// </summary>
        private DateTime? createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return this.createOn; }
            set { this.createOn = value; }
        }

        private string createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return this.createUserId; }
            set { this.createUserId = value; }
        }

        private string createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return this.createBy; }
            set { this.createBy = value; }
        }

        private DateTime? modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return this.modifiedOn; }
            set { this.modifiedOn = value; }
        }

        private string modifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return this.modifiedUserId; }
            set { this.modifiedUserId = value; }
        }

        private string modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return this.modifiedBy; }
            set { this.modifiedBy = value; }
        }

        private string socialNM;
        /// <summary>
        /// 售票单位名称
        /// </summary>
        [Column("SocialNM", "售票单位名称")]
        public string SocialNM
        {
            get { return this.socialNM; }
            set { this.socialNM = value; }
        }

        /// <summary>
        /// The ticket-unique code is a string. It is a separate column from Code and Cardno and is
        /// loaded independently of them.
        /// </summary>
        private string hCode;
        /// <summary>
        /// 票务唯一码
        /// </summary>
        [Column("HCode", "票务唯一码")]
        public string HCode
        {
            get { return this.hCode; }
            set { this.hCode = value; }
        }

        private DateTime? getHCodetime;
        /// <summary>
        /// 获取时间
        /// </summary>
        [Column("GetHCodetime", "获取时间")]
        public DateTime? GetHCodetime
        {
            get { return this.getHCodetime; }
            set { this.getHCodetime = value; }
        }

        /// <summary>
        /// The state is an int? whose values are not interpreted anywhere in this class.
        /// </summary>
        private int? hstate;
        /// <summary>
        /// 状态
        /// </summary>
        [Column("Hstate", "状态")]
        public int? Hstate
        {
            get { return this.hstate; }
            set { this.hstate = value; }
        }

        private string hColor;
        /// <summary>
        /// 健康码
        /// </summary>
        [Column("HColor", "健康码")]
        public string HColor
        {
            get { return this.hColor; }
            set { this.hColor = value; }
        }

        /// <summary>
        /// The check time and the device number below it are the last two columns GetFrom reads, in
        /// the same order as they are declared here.
        /// </summary>
        private DateTime? checktime;
        /// <summary>
        /// 核验时间
        /// </summary>
        [Column("Checktime", "核验时间")]
        public DateTime? Checktime
        {
            get { return this.checktime; }
            set { this.checktime = value; }
        }

        /// <summary>
        /// The device number is kept as text, so leading zeros or letters in the column survive
        /// loading.
        /// </summary>
        private string deviceno;
        /// <summary>
        /// 设备编号
        /// </summary>
        [Column("Deviceno", "设备编号")]
        public string Deviceno
        {
            get { return this.deviceno; }
            set { this.deviceno = value; }
        }

		#region 构造函数
        /// <summary>
		/// 构造函数
		/// </summary>
        public tHealthCodeEntity()
        {
        }
        /// <summary>
		/// 构造函数
		/// </summary>
        public tHealthCodeEntity(DataRow dataRow)
        {
            // This fills the new instance from a single DataRow through GetFrom, which reads all
            // 29 columns.
            this.GetFrom(dataRow);
        }
        /// <summary>
		/// 构造函数
		/// </summary>
        public tHealthCodeEntity(IDataReader dataReader)
        {
            // This reads the reader's current record only, so the caller must already have
            // advanced the reader with Read before constructing.
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public tHealthCodeEntity(DataTable dataTable)
        {
            // GetSingle's return value is ignored here. With a null or empty table the constructor
            // still completes, leaving every property at its default null.
            this.GetSingle(dataTable);
        }
        #endregion
		
		#region 批量获取数据方法
        /// <summary>
        /// 构造单实例实体
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <returns>实体</returns>
        public tHealthCodeEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with zero rows both give null, not an empty entity. Callers
            // that use the return value must check for it.
            if (dataTable == null || dataTable.Rows.Count == 0)
                return null;
            // The loop exists only to take the first row. For a table with three rows, row 0 is
            // loaded and rows 1 and 2 are never read.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                // Breaking after the first GetFrom stops later rows from overwriting the values
                // loaded from the first row.
                break;
            }
            // This returns the same instance it filled, not a copy, so the result and the object
            // it was called on share all their values.
            return this;
        }
        /// <summary>
        /// 构造多实例实体
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <returns>实体</returns>
        public List<tHealthCodeEntity> GetList(DataTable dataTable)
        {
            // The list starts empty, so a table with no rows gives an empty list rather than null.
            // The current instance's own properties are never touched.
            List<tHealthCodeEntity> listData = new List<tHealthCodeEntity>();
            // The table must not be null, because there is no check before Rows is read. Rows are
            // taken in table order, so list index i matches table row i.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                //遍历行
                listData.Add(new tHealthCodeEntity(dataRow));
            }
            // Each element is a separate entity built by the DataRow constructor, so changing one
            // element does not affect the others.
            return listData;
        }
        #endregion
		
		#region 从一行数据加载实体数据 + tHealthCodeEntity GetFrom(DataRow dataRow)
        /// <summary>
        /// 从一行数据加载实体数据
        /// </summary>
        /// <param name="dataRow">DataRow,从中获取与实体相关数据的一行</param>
        public tHealthCodeEntity GetFrom(DataRow dataRow)
        {
            // Each column is looked up by the name in its static Field constant. If the row's
            // table has no column of that name, the DataRow indexer throws and the entity stays
            // partly filled.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            // Integer columns go through ConvertToInt, and their result is stored in the matching
            // int? property, such as Kind_No here.
            this.Kind_No = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_No]);
            this.IDNumber = BaseBusinessLogic.ConvertToString(dataRow[FieldIDNumber]);
            this.IDName = BaseBusinessLogic.ConvertToString(dataRow[FieldIDName]);
            this.CertificateType = BaseBusinessLogic.ConvertToString(dataRow[FieldCertificateType]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            this.Paidtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPaidtype]);
            // Date columns go through ConvertToDateTime into DateTime? properties, such as the
            // order time here and the visit date on the next line.
            this.Pdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldPdate]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBodate]);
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
            this.SocialNM = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialNM]);
            this.HCode = BaseBusinessLogic.ConvertToString(dataRow[FieldHCode]);
            this.GetHCodetime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldGetHCodetime]);
            this.Hstate = BaseBusinessLogic.ConvertToInt(dataRow[FieldHstate]);
            this.HColor = BaseBusinessLogic.ConvertToString(dataRow[FieldHColor]);
            this.Checktime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldChecktime]);
            // Every property is overwritten in this method, so calling GetFrom again on a used
            // instance replaces all earlier values instead of merging with them.
            this.Deviceno = BaseBusinessLogic.ConvertToString(dataRow[FieldDeviceno]);
            // Returning this lets the call be chained, as GetSingle and the constructors rely on
            // it filling the current object.
            return this;
        }
        #endregion

        #region 从IDataReader加载实体 + tHealthCodeEntity GetFrom(IDataReader dataReader)
        /// <summary>
        /// 从IDataReader加载实体
        /// </summary>
        /// <param name="dataReader">IDataReader,从中获取与实体相关数据的一行</param>
        public tHealthCodeEntity GetFrom(IDataReader dataReader)
        {
            // This is the same mapping as the DataRow overload, but reads by name from the
            // reader's current record. Each column named by a Field constant must be present in
            // the reader's result set.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            this.Kind_No = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_No]);
            this.IDNumber = BaseBusinessLogic.ConvertToString(dataReader[FieldIDNumber]);
            this.IDName = BaseBusinessLogic.ConvertToString(dataReader[FieldIDName]);
            this.CertificateType = BaseBusinessLogic.ConvertToString(dataReader[FieldCertificateType]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            this.Paidtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPaidtype]);
            this.Pdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldPdate]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBodate]);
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
            this.SocialNM = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialNM]);
            this.HCode = BaseBusinessLogic.ConvertToString(dataReader[FieldHCode]);
            this.GetHCodetime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldGetHCodetime]);
            this.Hstate = BaseBusinessLogic.ConvertToInt(dataReader[FieldHstate]);
            this.HColor = BaseBusinessLogic.ConvertToString(dataReader[FieldHColor]);
            this.Checktime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldChecktime]);
            this.Deviceno = BaseBusinessLogic.ConvertToString(dataReader[FieldDeviceno]);
            // This overload neither calls Read nor closes the reader, so moving through records
            // and disposing the reader stay with the caller.
            return this;
        }
        #endregion

        #region 字段名
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_HealthCode";

        /// <summary>
        /// 主键是否自增
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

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
        /// 票类
        /// </summary>
        [NonSerialized]
        public static string FieldKind_No = "Kind_No";

        /// <summary>
        /// 证件号码
        /// </summary>
        [NonSerialized]
        public static string FieldIDNumber = "IDNumber";

        /// <summary>
        /// 证件姓名
        /// </summary>
        [NonSerialized]
        public static string FieldIDName = "IDName";

        /// <summary>
        /// 证件类型
        /// </summary>
        [NonSerialized]
        public static string FieldCertificateType = "CertificateType";

        /// <summary>
        /// 售票单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";

        /// <summary>
        /// 售票渠道
        /// </summary>
        [NonSerialized]
        public static string FieldPaidtype = "Paidtype";

        /// <summary>
        /// 下单时间
        /// </summary>
        [NonSerialized]
        public static string FieldPdate = "Pdate";

        /// <summary>
        /// 游玩日期
        /// </summary>
        [NonSerialized]
        public static string FieldBodate = "Bodate";

        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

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
        /// 售票单位名称
        /// </summary>
        [NonSerialized]
        public static string FieldSocialNM = "SocialNM";

        /// <summary>
        /// 票务唯一码
        /// </summary>
        [NonSerialized]
        public static string FieldHCode = "HCode";

        /// <summary>
        /// 获取时间
        /// </summary>
        [NonSerialized]
        public static string FieldGetHCodetime = "GetHCodetime";

        /// <summary>
        /// 状态
        /// </summary>
        [NonSerialized]
        public static string FieldHstate = "Hstate";

        /// <summary>
        /// 健康码
        /// </summary>
        [NonSerialized]
        public static string FieldHColor = "HColor";

        /// <summary>
        /// 核验时间
        /// </summary>
        [NonSerialized]
        public static string FieldChecktime = "Checktime";

        /// <summary>
        /// 设备编号
        /// </summary>
        [NonSerialized]
        public static string FieldDeviceno = "Deviceno";
        #endregion
    }
}
