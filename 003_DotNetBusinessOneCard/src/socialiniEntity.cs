/*
 * Holds one row of the social_ini table as a serializable object, with one nullable property per
 * column and a public static string naming each column. Every way of filling it runs through
 * GetFrom. The DataRow and IDataReader constructors call GetFrom directly, the DataTable
 * constructor goes through GetSingle, and GetList builds one new instance per row through the
 * DataRow constructor. GetFrom looks up each column by the name held in its Field constant and
 * converts the value with a BaseBusinessLogic helper that matches the property type. No setter
 * checks or changes its value, so whatever the converters return is stored as it is.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// socialiniEntity
    /// 表socialini实体类
    /// </summary>
    [Serializable]
    public class socialiniEntity : BaseEntity
    {
        #region 属性

		//主键
        private Nullable<int> id;
        /// <summary>
        /// Nullable, so a new instance, or one built from an empty table, carries no key at all.
        /// GetFrom fills it through ConvertToInt from the column named by FieldId.
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public Nullable<int> Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        //编号
        private string code;
        /// <summary>
        /// GetFrom reads this column by the FieldCode constant, not by this attribute. Renaming the
        /// column therefore means changing FieldCode as well as the attribute text.
        /// </summary>
        [ColumnAttribute("Code", "编号")]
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

        //名称2
        private string name;
        /// <summary>
        /// Like every string property in this class, it stays null on a new instance until GetFrom
        /// or the setter assigns it.
        /// </summary>
        [ColumnAttribute("Name", "名称2")]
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

        //单位地址
        private string socialAddr;
        /// <summary>
        /// The property keeps the column's underscore spelling, so the property name, the attribute
        /// name and FieldSocial_addr all match one to one.
        /// </summary>
        [ColumnAttribute("Social_addr", "单位地址")]
        public string Social_addr
        {
            get
            {
                return socialAddr;
            }
            set
            {
                socialAddr = value;
            }
        }

        //单位联系人
        private string relPeople;
        /// <summary>
        /// Stored as free text. Nothing in this class links it to Cmanager or Followupperson, which
        /// are separate columns.
        /// </summary>
        [ColumnAttribute("Rel_people", "单位联系人")]
        public string Rel_people
        {
            get
            {
                return relPeople;
            }
            set
            {
                relPeople = value;
            }
        }

        //单位电话
        private string relTel;
        /// <summary>
        /// Phone numbers are held as strings rather than numbers, so leading zeros and separators
        /// are never lost to numeric parsing in this class.
        /// </summary>
        [ColumnAttribute("Rel_tel", "单位电话")]
        public string Rel_tel
        {
            get
            {
                return relTel;
            }
            set
            {
                relTel = value;
            }
        }

        //单位联系人手机
        private string relMobile;
        [ColumnAttribute("Rel_mobile", "单位联系人手机")]
        public string Rel_mobile
        {
            get
            {
                return relMobile;
            }
            set
            {
                relMobile = value;
            }
        }

        //电子邮箱
        private string relEmail;
        /// <summary>
        /// No format check is made on assignment; any string, including empty or null, is accepted.
        /// </summary>
        [ColumnAttribute("Rel_email", "电子邮箱")]
        public string Rel_email
        {
            get
            {
                return relEmail;
            }
            set
            {
                relEmail = value;
            }
        }

        //网址
        private string socialWww;
        [ColumnAttribute("Social_www", "网址")]
        public string Social_www
        {
            get
            {
                return socialWww;
            }
            set
            {
                socialWww = value;
            }
        }

        //拼音简写
        private string py;
        /// <summary>
        /// Not derived from Name by this class. It holds whatever the Py column contains or
        /// whatever a caller sets.
        /// </summary>
        [ColumnAttribute("Py", "拼音简写")]
        public string Py
        {
            get
            {
                return py;
            }
            set
            {
                py = value;
            }
        }

        //线上单位编号
        private string superNo;
        /// <summary>
        /// Typed as string even though it is a code, so this class never parses it as a number.
        /// </summary>
        [ColumnAttribute("Super_no", "线上单位编号")]
        public string Super_no
        {
            get
            {
                return superNo;
            }
            set
            {
                superNo = value;
            }
        }

        //预存金额
        private Nullable<decimal> resTotalMoney;
        /// <summary>
        /// Money columns use decimal? with ConvertToDecimal, so a value such as 0.10 is held
        /// exactly rather than with binary floating-point rounding.
        /// </summary>
        [ColumnAttribute("Res_totalMoney", "预存金额")]
        public Nullable<decimal> Res_totalMoney
        {
            get
            {
                return resTotalMoney;
            }
            set
            {
                resTotalMoney = value;
            }
        }

        //预存警报额
        private Nullable<decimal> prepayWorn;
        /// <summary>
        /// This class never compares this value with Res_totalMoney; the two are read and stored
        /// independently.
        /// </summary>
        [ColumnAttribute("PrepayWorn", "预存警报额")]
        public Nullable<decimal> PrepayWorn
        {
            get
            {
                return prepayWorn;
            }
            set
            {
                prepayWorn = value;
            }
        }

        //信用额度
        private Nullable<decimal> maxAccount;
        /// <summary>
        /// Independent of the prepaid fields in this class, which neither sums nor limits them
        /// against each other.
        /// </summary>
        [ColumnAttribute("MaxAccount", "信用额度")]
        public Nullable<decimal> MaxAccount
        {
            get
            {
                return maxAccount;
            }
            set
            {
                maxAccount = value;
            }
        }

        //合同编协议号
        private string compactno;
        [ColumnAttribute("Compactno", "合同编协议号")]
        public string Compactno
        {
            get
            {
                return compactno;
            }
            set
            {
                compactno = value;
            }
        }

        //合同协议名称
        private string compactname;
        [ColumnAttribute("Compactname", "合同协议名称")]
        public string Compactname
        {
            get
            {
                return compactname;
            }
            set
            {
                compactname = value;
            }
        }

        //协议有效期从
        private Nullable<DateTime> bdate;
        /// <summary>
        /// Read through ConvertToDateTime into DateTime?. The class does not require Bdate to come
        /// before Edate, so an inverted range is stored exactly as given.
        /// </summary>
        [ColumnAttribute("Bdate", "协议有效期从")]
        public Nullable<DateTime> Bdate
        {
            get
            {
                return bdate;
            }
            set
            {
                bdate = value;
            }
        }

        //协议有效期至
        private Nullable<DateTime> edate;
        /// <summary>
        /// Whether this bound is inclusive is not decided here; the class only carries the value.
        /// </summary>
        [ColumnAttribute("Edate", "协议有效期至")]
        public Nullable<DateTime> Edate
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

        //所属国家
        private string country;
        /// <summary>
        /// Country, Province, City and Area are four independent strings. Nothing here checks that
        /// a city belongs to the stored province.
        /// </summary>
        [ColumnAttribute("Country", "所属国家")]
        public string Country
        {
            get
            {
                return country;
            }
            set
            {
                country = value;
            }
        }

        //省份
        private string province;
        [ColumnAttribute("Province", "省份")]
        public string Province
        {
            get
            {
                return province;
            }
            set
            {
                province = value;
            }
        }

        //城市
        private string city;
        [ColumnAttribute("City", "城市")]
        public string City
        {
            get
            {
                return city;
            }
            set
            {
                city = value;
            }
        }

        //地区
        private string area;
        [ColumnAttribute("Area", "地区")]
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

        //公司电话
        private string telephone;
        [ColumnAttribute("Telephone", "公司电话")]
        public string Telephone
        {
            get
            {
                return telephone;
            }
            set
            {
                telephone = value;
            }
        }

        //传真电话
        private string fax;
        [ColumnAttribute("Fax", "传真电话")]
        public string Fax
        {
            get
            {
                return fax;
            }
            set
            {
                fax = value;
            }
        }

        //客户类型
        private string clienttype;
        /// <summary>
        /// Type, level and market are plain strings rather than enums, so any code value from the
        /// table is accepted unchanged.
        /// </summary>
        [ColumnAttribute("Clienttype", "客户类型")]
        public string Clienttype
        {
            get
            {
                return clienttype;
            }
            set
            {
                clienttype = value;
            }
        }

        //客户等级
        private string clientlevel;
        [ColumnAttribute("Clientlevel", "客户等级")]
        public string Clientlevel
        {
            get
            {
                return clientlevel;
            }
            set
            {
                clientlevel = value;
            }
        }

        //客户所属的市场划分
        private string clientmarket;
        [ColumnAttribute("Clientmarket", "客户所属的市场划分")]
        public string Clientmarket
        {
            get
            {
                return clientmarket;
            }
            set
            {
                clientmarket = value;
            }
        }

        //客记跟进组
        private string followupgroup;
        [ColumnAttribute("Followupgroup", "客记跟进组")]
        public string Followupgroup
        {
            get
            {
                return followupgroup;
            }
            set
            {
                followupgroup = value;
            }
        }

        //客户跟进人
        private string followupperson;
        [ColumnAttribute("Followupperson", "客户跟进人")]
        public string Followupperson
        {
            get
            {
                return followupperson;
            }
            set
            {
                followupperson = value;
            }
        }

        //返点比例
        private string returnscale;
        /// <summary>
        /// Typed as string, not decimal, so a value such as 0.05 has to be parsed by whatever code
        /// calculates with it.
        /// </summary>
        [ColumnAttribute("Returnscale", "返点比例")]
        public string Returnscale
        {
            get
            {
                return returnscale;
            }
            set
            {
                returnscale = value;
            }
        }

        //登录帐号
        private string account;
        [ColumnAttribute("Account", "登录帐号")]
        public string Account
        {
            get
            {
                return account;
            }
            set
            {
                account = value;
            }
        }

        //登录密码
        private string password;
        /// <summary>
        /// Loaded and held as exactly the string the column contains; neither get nor set changes
        /// it.
        /// </summary>
        [ColumnAttribute("Password", "登录密码")]
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        //一级ID
        private string ppid;
        /// <summary>
        /// Ppid and Pid are strings while Id is int?, so matching one of them against another row's
        /// Id needs a conversion on one side.
        /// </summary>
        [ColumnAttribute("Ppid", "一级ID")]
        public string Ppid
        {
            get
            {
                return ppid;
            }
            set
            {
                ppid = value;
            }
        }

        //上级ID
        private string pid;
        [ColumnAttribute("Pid", "上级ID")]
        public string Pid
        {
            get
            {
                return pid;
            }
            set
            {
                pid = value;
            }
        }

        //状态
        private Nullable<int> state;
        /// <summary>
        /// An int? whose values this class does not interpret. It is separate from Enabled and
        /// DeletionStateCode, which are also int? columns.
        /// </summary>
        [ColumnAttribute("State", "状态")]
        public Nullable<int> State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        //级数
        private Nullable<int> step;
        /// <summary>
        /// An int? with no range enforced here; negative or zero values are stored as read.
        /// </summary>
        [ColumnAttribute("Step", "级数")]
        public Nullable<int> Step
        {
            get
            {
                return step;
            }
            set
            {
                step = value;
            }
        }

        //关联策略ID
        private string gameid;
        /// <summary>
        /// A string reference; no lookup of any related record happens in this class.
        /// </summary>
        [ColumnAttribute("Gameid", "关联策略ID")]
        public string Gameid
        {
            get
            {
                return gameid;
            }
            set
            {
                gameid = value;
            }
        }

        //负责人
        private string cmanager;
        [ColumnAttribute("Cmanager", "负责人")]
        public string Cmanager
        {
            get
            {
                return cmanager;
            }
            set
            {
                cmanager = value;
            }
        }

        //负责人电话
        private string cmanagertel;
        [ColumnAttribute("Cmanagertel", "负责人电话")]
        public string Cmanagertel
        {
            get
            {
                return cmanagertel;
            }
            set
            {
                cmanagertel = value;
            }
        }

        //购票有效期
        private Nullable<int> ihour;
        /// <summary>
        /// Stored as int?. This class applies no unit conversion or default to it.
        /// </summary>
        [ColumnAttribute("Ihour", "购票有效期")]
        public Nullable<int> Ihour
        {
            get
            {
                return ihour;
            }
            set
            {
                ihour = value;
            }
        }

        //是否上传线上
        private Nullable<int> upLoaded;
        /// <summary>
        /// An int? rather than a bool, so values other than 0 and 1 are kept if the column holds
        /// them.
        /// </summary>
        [ColumnAttribute("UpLoaded", "是否上传线上")]
        public Nullable<int> UpLoaded
        {
            get
            {
                return upLoaded;
            }
            set
            {
                upLoaded = value;
            }
        }

        //顺序码
        private Nullable<int> sortCode;
        /// <summary>
        /// GetList keeps the table's row order and does not sort by this value. Ordering by it is
        /// up to the query that produced the data.
        /// </summary>
        [ColumnAttribute("SortCode", "顺序码")]
        public Nullable<int> SortCode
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

        //删除标记
        private Nullable<int> deletionStateCode;
        /// <summary>
        /// Rows are loaded the same way whatever this holds. GetList and GetSingle never skip rows
        /// by it, so filtering by it is left to the query that built the table or reader.
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public Nullable<int> DeletionStateCode
        {
            get
            {
                return deletionStateCode;
            }
            set
            {
                deletionStateCode = value;
            }
        }

        //有效
        private Nullable<int> enabled;
        /// <summary>
        /// Like DeletionStateCode, it has no effect on loading; a row with any value here is mapped
        /// the same way.
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public Nullable<int> Enabled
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

        //备注
        private string description;
        /// <summary>
        /// Free text that defaults to null, not empty, on a new instance.
        /// </summary>
        [ColumnAttribute("Description", "备注")]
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

        //创建日期
        private Nullable<DateTime> createOn;
        /// <summary>
        /// Audit fields are not stamped automatically. CreateOn, ModifiedOn and the user fields
        /// hold only what the row or a caller supplies.
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public Nullable<DateTime> CreateOn
        {
            get
            {
                return createOn;
            }
            set
            {
                createOn = value;
            }
        }

        //创建用户主键
        private string createUserId;
        /// <summary>
        /// A string key, unlike this entity's own int? Id.
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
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

        //创建用户
        private string createBy;
        [ColumnAttribute("CreateBy", "创建用户")]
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

        //修改日期
        private Nullable<DateTime> modifiedOn;
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public Nullable<DateTime> ModifiedOn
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

        //修改用户主键
        private string modifiedUserId;
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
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

        //修改用户
        private string modifiedBy;
        [ColumnAttribute("ModifiedBy", "修改用户")]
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

        #endregion
		
		
		#region 数据列名常量
		/// <summary>
		/// 表名 social_ini
		/// </summary>
		[NonSerialized]
		public static String TableName = "social_ini";
		/// <summary>
		/// 主键
		/// </summary>
		[NonSerialized]
		public static String FieldId = "Id";
		/// <summary>
		/// 编号
		/// </summary>
		[NonSerialized]
		public static String FieldCode = "Code";
		/// <summary>
		/// 名称2
		/// </summary>
		[NonSerialized]
		public static String FieldName = "Name";
		/// <summary>
		/// 单位地址
		/// </summary>
		[NonSerialized]
		public static String FieldSocial_addr = "Social_addr";
		/// <summary>
		/// 单位联系人
		/// </summary>
		[NonSerialized]
		public static String FieldRel_people = "Rel_people";
		/// <summary>
		/// 单位电话
		/// </summary>
		[NonSerialized]
		public static String FieldRel_tel = "Rel_tel";
		/// <summary>
		/// 单位联系人手机
		/// </summary>
		[NonSerialized]
		public static String FieldRel_mobile = "Rel_mobile";
		/// <summary>
		/// 电子邮箱
		/// </summary>
		[NonSerialized]
		public static String FieldRel_email = "Rel_email";
		/// <summary>
		/// 网址
		/// </summary>
		[NonSerialized]
		public static String FieldSocial_www = "Social_www";
		/// <summary>
		/// 拼音简写
		/// </summary>
		[NonSerialized]
		public static String FieldPy = "Py";
		/// <summary>
		/// 线上单位编号
		/// </summary>
		[NonSerialized]
		public static String FieldSuper_no = "Super_no";
		/// <summary>
		/// 预存金额
		/// </summary>
		[NonSerialized]
		public static String FieldRes_totalMoney = "Res_totalMoney";
		/// <summary>
		/// 预存警报额
		/// </summary>
		[NonSerialized]
		public static String FieldPrepayWorn = "PrepayWorn";
		/// <summary>
		/// 信用额度
		/// </summary>
		[NonSerialized]
		public static String FieldMaxAccount = "MaxAccount";
		/// <summary>
		/// 合同编协议号
		/// </summary>
		[NonSerialized]
		public static String FieldCompactno = "Compactno";
		/// <summary>
		/// 合同协议名称
		/// </summary>
		[NonSerialized]
		public static String FieldCompactname = "Compactname";
		/// <summary>
		/// 协议有效期从
		/// </summary>
		[NonSerialized]
		public static String FieldBdate = "Bdate";
		/// <summary>
		/// 协议有效期至
		/// </summary>
		[NonSerialized]
		public static String FieldEdate = "Edate";
		/// <summary>
		/// 所属国家
		/// </summary>
		[NonSerialized]
		public static String FieldCountry = "Country";
		/// <summary>
		/// 省份
		/// </summary>
		[NonSerialized]
		public static String FieldProvince = "Province";
		/// <summary>
		/// 城市
		/// </summary>
		[NonSerialized]
		public static String FieldCity = "City";
		/// <summary>
		/// 地区
		/// </summary>
		[NonSerialized]
		public static String FieldArea = "Area";
		/// <summary>
		/// 公司电话
		/// </summary>
		[NonSerialized]
		public static String FieldTelephone = "Telephone";
		/// <summary>
		/// 传真电话
		/// </summary>
		[NonSerialized]
		public static String FieldFax = "Fax";
		/// <summary>
		/// 客户类型
		/// </summary>
		[NonSerialized]
		public static String FieldClienttype = "Clienttype";
		/// <summary>
		/// 客户等级
		/// </summary>
		[NonSerialized]
		public static String FieldClientlevel = "Clientlevel";
		/// <summary>
		/// 客户所属的市场划分
		/// </summary>
		[NonSerialized]
		public static String FieldClientmarket = "Clientmarket";
		/// <summary>
		/// 客记跟进组
		/// </summary>
		[NonSerialized]
		public static String FieldFollowupgroup = "Followupgroup";
		/// <summary>
		/// 客户跟进人
		/// </summary>
		[NonSerialized]
		public static String FieldFollowupperson = "Followupperson";
		/// <summary>
		/// 返点比例
		/// </summary>
		[NonSerialized]
		public static String FieldReturnscale = "Returnscale";
		/// <summary>
		/// 登录帐号
		/// </summary>
		[NonSerialized]
		public static String FieldAccount = "Account";
		/// <summary>
		/// 登录密码
		/// </summary>
		[NonSerialized]
		public static String FieldPassword = "Password";
		/// <summary>
		/// 一级ID
		/// </summary>
		[NonSerialized]
		public static String FieldPpid = "Ppid";
		/// <summary>
		/// 上级ID
		/// </summary>
		[NonSerialized]
		public static String FieldPid = "Pid";
		/// <summary>
		/// 状态
		/// </summary>
		[NonSerialized]
		public static String FieldState = "State";
		/// <summary>
		/// 级数
		/// </summary>
		[NonSerialized]
		public static String FieldStep = "Step";
		/// <summary>
		/// 关联策略ID
		/// </summary>
		[NonSerialized]
		public static String FieldGameid = "Gameid";
		/// <summary>
		/// 负责人
		/// </summary>
		[NonSerialized]
		public static String FieldCmanager = "Cmanager";
		/// <summary>
		/// 负责人电话
		/// </summary>
		[NonSerialized]
		public static String FieldCmanagertel = "Cmanagertel";
		/// <summary>
		/// 购票有效期
		/// </summary>
		[NonSerialized]
		public static String FieldIhour = "Ihour";
		/// <summary>
		/// 是否上传线上
		/// </summary>
		[NonSerialized]
		public static String FieldUpLoaded = "UpLoaded";
		/// <summary>
		/// 顺序码
		/// </summary>
		[NonSerialized]
		public static String FieldSortCode = "SortCode";
		/// <summary>
		/// 删除标记
		/// </summary>
		[NonSerialized]
		public static String FieldDeletionStateCode = "DeletionStateCode";
		/// <summary>
		/// 有效
		/// </summary>
		[NonSerialized]
		public static String FieldEnabled = "Enabled";
		/// <summary>
		/// 备注
		/// </summary>
		[NonSerialized]
		public static String FieldDescription = "Description";
		/// <summary>
		/// 创建日期
		/// </summary>
		[NonSerialized]
		public static String FieldCreateOn = "CreateOn";
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[NonSerialized]
		public static String FieldCreateUserId = "CreateUserId";
		/// <summary>
		/// 创建用户
		/// </summary>
		[NonSerialized]
		public static String FieldCreateBy = "CreateBy";
		/// <summary>
		/// 修改日期
		/// </summary>
		[NonSerialized]
		public static String FieldModifiedOn = "ModifiedOn";
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[NonSerialized]
		public static String FieldModifiedUserId = "ModifiedUserId";
		/// <summary>
		/// 修改用户
		/// </summary>
		[NonSerialized]
		public static String FieldModifiedBy = "ModifiedBy";
		#endregion
		
		#region 构造函数
		/// <summary>
		/// Leaves every property declared in this class null until it is set or loaded.
		/// </summary>
		public socialiniEntity()
        {
        }
        /// <summary>
        /// Delegates to GetFrom, so the row must contain every column named by the Field constants.
        /// </summary>
        public socialiniEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }
        /// <summary>
        /// Reads only the reader's current record, so the caller must have called Read() first. The
        /// constructor neither advances nor closes the reader.
        /// </summary>
        public socialiniEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }
        /// <summary>
        /// Goes through GetSingle and discards its return value. A null or empty table therefore
        /// yields an instance with all properties still null, not a null reference.
        /// </summary>
        public socialiniEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }
        /// <summary>
        /// Fills this instance from the first row and returns it. On a null or empty table it
        /// returns null without changing any property, so a caller that checks the return value can
        /// tell the two cases apart.
        /// </summary>
        public socialiniEntity GetSingle(DataTable dataTable)
        {
            // Null and empty are handled alike: both return before the loop, so this instance
            // keeps whatever values it already had, including values from an earlier load.
            if (dataTable == null || dataTable.Rows.Count == 0) { return null; }
            // The loop with an immediate break reads only the first row. With three rows, row 0
            // fills the instance and the other two are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance it filled, not a new one.
            return this;
        }
        /// <summary>
        /// Returns a new list of new instances, one per row and in row order; the instance it is
        /// called on is not filled. An empty table gives an empty list, but a null table is not
        /// guarded here, so reading Rows from it throws.
        /// </summary>
        public List<socialiniEntity> GetList(DataTable dataTable)
        {
            // Created fresh on each call, so the returned list belongs to the caller and is
            // unrelated to this instance.
            List<socialiniEntity> socialiniEntityList = new List<socialiniEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor and so through GetFrom. A row
                // missing any mapped column makes the whole call throw, and no partial list is
                // returned.
                socialiniEntityList.Add(new socialiniEntity(dataRow));
            }
            return socialiniEntityList;
        }
        /// <summary>
        /// Overwrites every property declared in this class from the row, looking columns up by the
        /// Field constants. DataRow's string indexer throws ArgumentException for a column name the
        /// table lacks, and by then the earlier properties have already been assigned.
        /// </summary>
        public socialiniEntity GetFrom(DataRow dataRow)
        {
            // Each converter matches its property type: ConvertToInt for int?, ConvertToString for
            // text, ConvertToDecimal for money and ConvertToDateTime for dates. Changing a
            // property's type means changing its converter here and in the reader overload.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            // FieldCode and the other column names are static fields, not const or readonly.
            // Assigning a new value to one at runtime changes the column that every later GetFrom
            // call reads, in both overloads.
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Social_addr = BaseBusinessLogic.ConvertToString(dataRow[FieldSocial_addr]);
            Rel_people = BaseBusinessLogic.ConvertToString(dataRow[FieldRel_people]);
            Rel_tel = BaseBusinessLogic.ConvertToString(dataRow[FieldRel_tel]);
            Rel_mobile = BaseBusinessLogic.ConvertToString(dataRow[FieldRel_mobile]);
            Rel_email = BaseBusinessLogic.ConvertToString(dataRow[FieldRel_email]);
            Social_www = BaseBusinessLogic.ConvertToString(dataRow[FieldSocial_www]);
            Py = BaseBusinessLogic.ConvertToString(dataRow[FieldPy]);
            Super_no = BaseBusinessLogic.ConvertToString(dataRow[FieldSuper_no]);
            Res_totalMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRes_totalMoney]);
            PrepayWorn = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrepayWorn]);
            MaxAccount = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMaxAccount]);
            Compactno = BaseBusinessLogic.ConvertToString(dataRow[FieldCompactno]);
            Compactname = BaseBusinessLogic.ConvertToString(dataRow[FieldCompactname]);
            Bdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBdate]);
            Edate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEdate]);
            Country = BaseBusinessLogic.ConvertToString(dataRow[FieldCountry]);
            Province = BaseBusinessLogic.ConvertToString(dataRow[FieldProvince]);
            City = BaseBusinessLogic.ConvertToString(dataRow[FieldCity]);
            Area = BaseBusinessLogic.ConvertToString(dataRow[FieldArea]);
            Telephone = BaseBusinessLogic.ConvertToString(dataRow[FieldTelephone]);
            Fax = BaseBusinessLogic.ConvertToString(dataRow[FieldFax]);
            Clienttype = BaseBusinessLogic.ConvertToString(dataRow[FieldClienttype]);
            Clientlevel = BaseBusinessLogic.ConvertToString(dataRow[FieldClientlevel]);
            Clientmarket = BaseBusinessLogic.ConvertToString(dataRow[FieldClientmarket]);
            Followupgroup = BaseBusinessLogic.ConvertToString(dataRow[FieldFollowupgroup]);
            Followupperson = BaseBusinessLogic.ConvertToString(dataRow[FieldFollowupperson]);
            Returnscale = BaseBusinessLogic.ConvertToString(dataRow[FieldReturnscale]);
            Account = BaseBusinessLogic.ConvertToString(dataRow[FieldAccount]);
            Password = BaseBusinessLogic.ConvertToString(dataRow[FieldPassword]);
            Ppid = BaseBusinessLogic.ConvertToString(dataRow[FieldPpid]);
            Pid = BaseBusinessLogic.ConvertToString(dataRow[FieldPid]);
            State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
            Step = BaseBusinessLogic.ConvertToInt(dataRow[FieldStep]);
            Gameid = BaseBusinessLogic.ConvertToString(dataRow[FieldGameid]);
            Cmanager = BaseBusinessLogic.ConvertToString(dataRow[FieldCmanager]);
            Cmanagertel = BaseBusinessLogic.ConvertToString(dataRow[FieldCmanagertel]);
            Ihour = BaseBusinessLogic.ConvertToInt(dataRow[FieldIhour]);
            UpLoaded = BaseBusinessLogic.ConvertToInt(dataRow[FieldUpLoaded]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returns this, so filling can be chained with creation, as in new
            // socialiniEntity().GetFrom(row).
            return this;
        }
        /// <summary>
        /// Mirrors the DataRow overload column for column. The two lists must stay identical, or
        /// entities loaded from a reader will differ from those loaded from a table.
        /// </summary>
        public socialiniEntity GetFrom(IDataReader dataReader)
        {
            // Reads by column name from the reader's current record. The reader gives the raw
            // column value, which the converter then maps to the property type.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Social_addr = BaseBusinessLogic.ConvertToString(dataReader[FieldSocial_addr]);
            Rel_people = BaseBusinessLogic.ConvertToString(dataReader[FieldRel_people]);
            Rel_tel = BaseBusinessLogic.ConvertToString(dataReader[FieldRel_tel]);
            Rel_mobile = BaseBusinessLogic.ConvertToString(dataReader[FieldRel_mobile]);
            Rel_email = BaseBusinessLogic.ConvertToString(dataReader[FieldRel_email]);
            Social_www = BaseBusinessLogic.ConvertToString(dataReader[FieldSocial_www]);
            Py = BaseBusinessLogic.ConvertToString(dataReader[FieldPy]);
            Super_no = BaseBusinessLogic.ConvertToString(dataReader[FieldSuper_no]);
            Res_totalMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRes_totalMoney]);
            PrepayWorn = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrepayWorn]);
            MaxAccount = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMaxAccount]);
            Compactno = BaseBusinessLogic.ConvertToString(dataReader[FieldCompactno]);
            Compactname = BaseBusinessLogic.ConvertToString(dataReader[FieldCompactname]);
            Bdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBdate]);
            Edate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEdate]);
            Country = BaseBusinessLogic.ConvertToString(dataReader[FieldCountry]);
            Province = BaseBusinessLogic.ConvertToString(dataReader[FieldProvince]);
            City = BaseBusinessLogic.ConvertToString(dataReader[FieldCity]);
            Area = BaseBusinessLogic.ConvertToString(dataReader[FieldArea]);
            Telephone = BaseBusinessLogic.ConvertToString(dataReader[FieldTelephone]);
            Fax = BaseBusinessLogic.ConvertToString(dataReader[FieldFax]);
            Clienttype = BaseBusinessLogic.ConvertToString(dataReader[FieldClienttype]);
            Clientlevel = BaseBusinessLogic.ConvertToString(dataReader[FieldClientlevel]);
            Clientmarket = BaseBusinessLogic.ConvertToString(dataReader[FieldClientmarket]);
            Followupgroup = BaseBusinessLogic.ConvertToString(dataReader[FieldFollowupgroup]);
            Followupperson = BaseBusinessLogic.ConvertToString(dataReader[FieldFollowupperson]);
            Returnscale = BaseBusinessLogic.ConvertToString(dataReader[FieldReturnscale]);
            Account = BaseBusinessLogic.ConvertToString(dataReader[FieldAccount]);
            Password = BaseBusinessLogic.ConvertToString(dataReader[FieldPassword]);
            Ppid = BaseBusinessLogic.ConvertToString(dataReader[FieldPpid]);
            Pid = BaseBusinessLogic.ConvertToString(dataReader[FieldPid]);
            State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
            Step = BaseBusinessLogic.ConvertToInt(dataReader[FieldStep]);
            Gameid = BaseBusinessLogic.ConvertToString(dataReader[FieldGameid]);
            Cmanager = BaseBusinessLogic.ConvertToString(dataReader[FieldCmanager]);
            Cmanagertel = BaseBusinessLogic.ConvertToString(dataReader[FieldCmanagertel]);
            Ihour = BaseBusinessLogic.ConvertToInt(dataReader[FieldIhour]);
            UpLoaded = BaseBusinessLogic.ConvertToInt(dataReader[FieldUpLoaded]);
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
            // Does not call Read() or Close(), so the reader stays on the same record for the
            // caller.
            return this;
        }
		#endregion
    }
}
