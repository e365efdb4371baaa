/*
 * Maps one row of the Member table onto a serializable object with 22 properties, each backed by a
 * private field. Every loading path ends in one of the two GetFrom overloads. The DataRow and
 * IDataReader constructors call them directly, the DataTable constructor goes through GetSingle,
 * and GetList builds one new entity per row through the DataRow constructor. GetFrom looks up each
 * column by the public static Field* strings and passes the raw value through a BaseBusinessLogic
 * converter that matches the property's type. These name strings are plain static fields, so
 * changing one changes the column that every later load reads in the process.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 会员	
    /// </summary>
    [Serializable]
    public class MemberEntity
    {
        /// <summary>
        /// 构造器
        /// </summary>
        public MemberEntity()
        {
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dataRow">DataRow</param>
		public MemberEntity(System.Data.DataRow dataRow)
        {
            // Copies the row at once through GetFrom, so every column that GetFrom reads must
            // exist in the row's table. DataRow's string indexer throws ArgumentException for an
            // unknown column name, and that exception escapes from this constructor.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
		public MemberEntity(System.Data.IDataReader dataReader)
        {
            // Reads only the reader's current row, so the caller must have called Read and got
            // true before constructing. The reader is neither advanced nor closed here, which lets
            // a caller loop over Read and build one entity per iteration. What happens on a
            // missing column name depends on the provider's indexer.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dataTable">DataTable</param>
		public MemberEntity(System.Data.DataTable dataTable)
        {
            // GetSingle's return value is dropped here, and a constructor cannot yield null. For a
            // null or empty table the caller therefore gets a live entity whose properties all
            // keep their default null, not a null reference. Callers that must tell the two cases
            // apart should check a property such as Id, or call GetSingle on an empty entity and
            // test its result.
            GetSingle(dataTable);
        }

        #region GetSingle(获取单个实体)

        /// <summary>
        /// 获取单个实体
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>MemberEntity</returns>
        public MemberEntity GetSingle(DataTable dataTable)
        {
            // Holds the chosen row only so it can be handed to GetFrom; it is never read after the
            // loop.
            DataRow dataRow;

            // The null check comes first, so a null table never reaches Rows and returns null
            // instead of throwing. A table with zero rows also returns null and leaves this object
            // untouched.
            if (dataTable != null && dataTable.Rows.Count != 0)
            {
                // The loop stops after its first pass, so only the first row is copied, the same
                // as Rows[0]. For a table with three rows, row 0 fills this object, and rows 1 and
                // 2 are never read.
                foreach( DataRow item in dataTable.Rows )
                {
                    dataRow = item;
                    // Overwrites this instance in place rather than creating a new one, so any
                    // earlier values on the object are replaced column by column.
                    GetFrom(dataRow);
                    break;
                }

                // Returns the same instance that was filled, so a call can be chained on new
                // MemberEntity(), with the result tested for null.
                return this;
            }

            // Null here means no row was found. This object is left exactly as it was before the
            // call.
            return null;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>MemberEntity</returns>
        public List<MemberEntity> GetList(DataTable dataTable)
        {
            // Uses nothing from this instance, so any entity, even an empty one, can act as the
            // factory. The list keeps the table's row order: three rows give three entities at
            // indexes 0, 1 and 2. An empty table gives an empty list, not null.
            List<MemberEntity> modelList = new List<MemberEntity>();
            DataRow dataRow;

            // There is no null guard here, unlike GetSingle, so a null table raises
            // NullReferenceException when Rows is read.
            foreach (DataRow item in dataTable.Rows)
            {
                dataRow = item;
                // Each row gets its own new object through the DataRow constructor, so the
                // entities share no state. A missing column throws on the first row and the partly
                // built list is lost.
                modelList.Add(new MemberEntity(dataRow));
            }

            return modelList;
        }

        #endregion

        #region Status(状态成员变量)

        #region Id(Id)

        /// <summary>
        /// Id
        /// </summary>
        private int? _id;

        #endregion

        #region Code(Code)

        /// <summary>
        /// Code
        /// </summary>
        private string _code;

        #endregion

        #region CompanyId(CompanyId)

        /// <summary>
        /// CompanyId
        /// </summary>
        private int? _companyId;

        #endregion

        #region Mobile(Mobile)

        /// <summary>
        /// Mobile
        /// </summary>
        private string _mobile;

        #endregion

        #region Name(Name)

        /// <summary>
        /// Name
        /// </summary>
        private string _name;

        #endregion

        #region Sex(Sex)

        /// <summary>
        /// Sex
        /// </summary>
        private string _sex;

        #endregion

        #region Password(Password)

        /// <summary>
        /// Password
        /// </summary>
        private string _password;

        #endregion

        #region IDcard(IDcard)

        /// <summary>
        /// IDcard
        /// </summary>
        private string _idcard;

        #endregion

        #region EMail(EMail)

        /// <summary>
        /// EMail
        /// </summary>
        private string _email;

        #endregion

        #region LoginNum(LoginNum)

        /// <summary>
        /// LoginNum
        /// </summary>
        private int? _loginNum;

        #endregion

        #region LastLoginTime(LastLoginTime)

        /// <summary>
        /// LastLoginTime
        /// </summary>
        private DateTime? _lastLoginTime;

        #endregion

        #region ValidateCode(ValidateCode)

        /// <summary>
        /// ValidateCode
        /// </summary>
        private string _validateCode;

        #endregion

        #region SortCode(SortCode)

        /// <summary>
        /// SortCode
        /// </summary>
        private int? _sortCode;

        #endregion

        #region DeletionStateCode(DeletionStateCode)

        /// <summary>
        /// DeletionStateCode
        /// </summary>
        private int? _deletionStateCode;

        #endregion

        #region Enabled(Enabled)

        /// <summary>
        /// Enabled
        /// </summary>
        private int? _enabled;

        #endregion

        #region Description(Description)

        /// <summary>
        /// Description
        /// </summary>
        private string _description;

        #endregion

        #region CreateOn(CreateOn)

        /// <summary>
        /// CreateOn
        /// </summary>
        private DateTime? _createOn;

        #endregion

        #region CreateUserId(CreateUserId)

        /// <summary>
        /// CreateUserId
        /// </summary>
        private string _createUserId;

        #endregion

        #region CreateBy(CreateBy)

        /// <summary>
        /// CreateBy
        /// </summary>
        private string _createBy;

        #endregion

        #region ModifiedOn(ModifiedOn)

        /// <summary>
        /// ModifiedOn
        /// </summary>
        private DateTime? _modifiedOn;

        #endregion

        #region ModifiedUserId(ModifiedUserId)

        /// <summary>
        /// ModifiedUserId
        /// </summary>
        private string _modifiedUserId;

        #endregion

        #region ModifiedBy(ModifiedBy)

        /// <summary>
        /// ModifiedBy
        /// </summary>
        private string _modifiedBy;

        #endregion

        #endregion
        #region Public Attribute(属性)

        #region TableName(数据库表名)

        /// <summary>
        /// 数据库表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "Member";

        #endregion

        #region FieldId(Id)

        /// <summary>
        /// Id
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// Id
        /// </summary>
        public int? Id
        {
            // Getter and setter pass the value through unchanged. No range check or validation
            // happens here, so GetFrom and callers can store null or any int.
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        #endregion

        #region FieldCode(Code)

        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// Code
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        #endregion

        #region FieldCompanyId(CompanyId)

        /// <summary>
        /// CompanyId
        /// </summary>
        [NonSerialized]
        public static string FieldCompanyId = "CompanyId";

        /// <summary>
        /// CompanyId
        /// </summary>
        public int? CompanyId
        {
            get
            {
                return _companyId;
            }
            set
            {
                _companyId = value;
            }
        }

        #endregion

        #region FieldMobile(Mobile)

        /// <summary>
        /// Mobile
        /// </summary>
        [NonSerialized]
        public static string FieldMobile = "Mobile";

        /// <summary>
        /// Mobile
        /// </summary>
        public string Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _mobile = value;
            }
        }

        #endregion

        #region FieldName(Name)

        /// <summary>
        /// Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        #endregion

        #region FieldSex(Sex)

        /// <summary>
        /// Sex
        /// </summary>
        [NonSerialized]
        public static string FieldSex = "Sex";

        /// <summary>
        /// Sex
        /// </summary>
        public string Sex
        {
            get
            {
                return _sex;
            }
            set
            {
                _sex = value;
            }
        }

        #endregion

        #region FieldPassword(Password)

        /// <summary>
        /// Password
        /// </summary>
        [NonSerialized]
        public static string FieldPassword = "Password";

        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            // Holds whatever string GetFrom's ConvertToString call produced for the column, or
            // whatever a caller sets. Nothing in this class transforms the value on the way in or
            // out.
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        #endregion

        #region FieldIDcard(IDcard)

        /// <summary>
        /// IDcard
        /// </summary>
        [NonSerialized]
        public static string FieldIDcard = "IDcard";

        /// <summary>
        /// IDcard
        /// </summary>
        public string IDcard
        {
            get
            {
                return _idcard;
            }
            set
            {
                _idcard = value;
            }
        }

        #endregion

        #region FieldEMail(EMail)

        /// <summary>
        /// EMail
        /// </summary>
        [NonSerialized]
        public static string FieldEMail = "EMail";

        /// <summary>
        /// EMail
        /// </summary>
        public string EMail
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
            }
        }

        #endregion

        #region FieldLoginNum(LoginNum)

        /// <summary>
        /// LoginNum
        /// </summary>
        [NonSerialized]
        public static string FieldLoginNum = "LoginNum";

        /// <summary>
        /// LoginNum
        /// </summary>
        public int? LoginNum
        {
            get
            {
                return _loginNum;
            }
            set
            {
                _loginNum = value;
            }
        }

        #endregion

        #region FieldLastLoginTime(LastLoginTime)

        /// <summary>
        /// LastLoginTime
        /// </summary>
        [NonSerialized]
        public static string FieldLastLoginTime = "LastLoginTime";

        /// <summary>
        /// LastLoginTime
        /// </summary>
        public DateTime? LastLoginTime
        {
            // Nullable, so a row whose value ConvertToDateTime turns into null stays
            // distinguishable from a real timestamp.
            get
            {
                return _lastLoginTime;
            }
            set
            {
                _lastLoginTime = value;
            }
        }

        #endregion

        #region FieldValidateCode(ValidateCode)

        /// <summary>
        /// ValidateCode
        /// </summary>
        [NonSerialized]
        public static string FieldValidateCode = "ValidateCode";

        /// <summary>
        /// ValidateCode
        /// </summary>
        public string ValidateCode
        {
            get
            {
                return _validateCode;
            }
            set
            {
                _validateCode = value;
            }
        }

        #endregion

        #region FieldSortCode(SortCode)

        /// <summary>
        /// SortCode
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// SortCode
        /// </summary>
        public int? SortCode
        {
            get
            {
                return _sortCode;
            }
            set
            {
                _sortCode = value;
            }
        }

        #endregion

        #region FieldDeletionStateCode(DeletionStateCode)

        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// DeletionStateCode
        /// </summary>
        public int? DeletionStateCode
        {
            // Typed as a nullable int rather than a bool. Any meaning given to particular numbers
            // is decided outside this class.
            get
            {
                return _deletionStateCode;
            }
            set
            {
                _deletionStateCode = value;
            }
        }

        #endregion

        #region FieldEnabled(Enabled)

        /// <summary>
        /// Enabled
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// Enabled
        /// </summary>
        public int? Enabled
        {
            // Also a nullable int, not a bool, and stored exactly as the converter returned it.
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        #endregion

        #region FieldDescription(Description)

        /// <summary>
        /// Description
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        #endregion

        #region FieldCreateOn(CreateOn)

        /// <summary>
        /// CreateOn
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// CreateOn
        /// </summary>
        public DateTime? CreateOn
        {
            // Like the other audit fields, it is set only by GetFrom or by a caller. Nothing in
            // this class stamps the current time.
            get
            {
                return _createOn;
            }
            set
            {
                _createOn = value;
            }
        }

        #endregion

        #region FieldCreateUserId(CreateUserId)

        /// <summary>
        /// CreateUserId
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// CreateUserId
        /// </summary>
        public string CreateUserId
        {
            get
            {
                return _createUserId;
            }
            set
            {
                _createUserId = value;
            }
        }

        #endregion

        #region FieldCreateBy(CreateBy)

        /// <summary>
        /// CreateBy
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// CreateBy
        /// </summary>
        public string CreateBy
        {
            get
            {
                return _createBy;
            }
            set
            {
                _createBy = value;
            }
        }

        #endregion

        #region FieldModifiedOn(ModifiedOn)

        /// <summary>
        /// ModifiedOn
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// ModifiedOn
        /// </summary>
        public DateTime? ModifiedOn
        {
            get
            {
                return _modifiedOn;
            }
            set
            {
                _modifiedOn = value;
            }
        }

        #endregion

        #region FieldModifiedUserId(ModifiedUserId)

        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// ModifiedUserId
        /// </summary>
        public string ModifiedUserId
        {
            get
            {
                return _modifiedUserId;
            }
            set
            {
                _modifiedUserId = value;
            }
        }

        #endregion

        #region FieldModifiedBy(ModifiedBy)

        /// <summary>
        /// ModifiedBy
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// ModifiedBy
        /// </summary>
        public string ModifiedBy
        {
            // Last of the 22 properties. Its column is the last one read by both GetFrom
            // overloads.
            get
            {
                return _modifiedBy;
            }
            set
            {
                _modifiedBy = value;
            }
        }

        #endregion

        #endregion

        #region GetFrom(从数据库中读取数据, 给各属性赋值)

        /// <summary>
        /// 从数据库中读取数据, 给各属性赋值
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <returns>MemberEntity</returns>
		public MemberEntity GetFrom(System.Data.DataRow dataRow)
        {
            // Reads 22 columns in a fixed order and assigns each straight to its property. If a
            // column is missing, the indexer throws partway through. Properties assigned before
            // that point keep their new values and the rest keep their old ones, so the object can
            // be left half updated. The converter used for each column follows the property type:
            // ConvertToInt for int?, ConvertToDateTime for DateTime? and ConvertToString for
            // string.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[MemberEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldCode]);
            this.CompanyId = BaseBusinessLogic.ConvertToInt(dataRow[MemberEntity.FieldCompanyId]);
            this.Mobile = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldMobile]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldName]);
            this.Sex = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldSex]);
            this.Password = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldPassword]);
            this.IDcard = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldIDcard]);
            this.EMail = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldEMail]);
            this.LoginNum = BaseBusinessLogic.ConvertToInt(dataRow[MemberEntity.FieldLoginNum]);
            // Date columns go through ConvertToDateTime, the same converter used for CreateOn and
            // ModifiedOn further down.
            this.LastLoginTime = BaseBusinessLogic.ConvertToDateTime(dataRow[MemberEntity.FieldLastLoginTime]);
            this.ValidateCode = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldValidateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[MemberEntity.FieldSortCode]);
            // DeletionStateCode and Enabled are read as integers, like SortCode just above.
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[MemberEntity.FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[MemberEntity.FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldDescription]);
            // The six audit columns that close the list come in created and then modified order,
            // each as a time, a user id and a name. The times use ConvertToDateTime and the other
            // four use ConvertToString.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[MemberEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[MemberEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[MemberEntity.FieldModifiedBy]);
            // Returning this lets a caller write new MemberEntity().GetFrom(row). The constructors
            // ignore the return value.
            return this;
        }

        /// <summary>
        /// 从数据库中读取数据, 给各属性赋值
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        /// <returns>MemberEntity</returns>
		public MemberEntity GetFrom(System.Data.IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column, reading the reader's current row by
            // name. Adding or renaming a column means changing the private field, the property,
            // the Field* string and both GetFrom overloads, or the two loading paths will
            // disagree.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[MemberEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldCode]);
            this.CompanyId = BaseBusinessLogic.ConvertToInt(dataReader[MemberEntity.FieldCompanyId]);
            this.Mobile = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldMobile]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldName]);
            this.Sex = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldSex]);
            this.Password = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldPassword]);
            this.IDcard = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldIDcard]);
            this.EMail = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldEMail]);
            // LoginNum is converted with ConvertToInt, matching its int? property. Nothing here
            // increments it, so it holds whatever the row stored.
            this.LoginNum = BaseBusinessLogic.ConvertToInt(dataReader[MemberEntity.FieldLoginNum]);
            this.LastLoginTime = BaseBusinessLogic.ConvertToDateTime(dataReader[MemberEntity.FieldLastLoginTime]);
            this.ValidateCode = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldValidateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[MemberEntity.FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[MemberEntity.FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[MemberEntity.FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldDescription]);
            // Same audit order as the DataRow overload: CreateOn, CreateUserId, CreateBy, then the
            // three modified columns.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[MemberEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[MemberEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[MemberEntity.FieldModifiedBy]);
            // The reader is left where it was. Advancing, closing and disposing it stay with the
            // caller that owns it.
            return this;
        }

        #endregion
    }
}
