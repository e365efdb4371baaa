/*
 * Holds one GvOrganize row, a record of name, category, location, contact, fee and audit columns,
 * as an object of twenty-eight nullable properties. Public static strings name the columns, and
 * both GetFrom overloads use them to index a DataRow or an IDataReader. Each overload overwrites
 * every property from one record with ConvertToInt, ConvertToString or ConvertToDateTime and
 * returns the same instance. The constructors delegate to GetFrom or GetSingle. GetSingle reads
 * only the first row of a table, and GetList makes one new entity per row.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
	/// <summary>
	/// A formatter copies the private backing fields; the static column-name strings are
	/// class-level and are not carried in an instance's serialized data.
	/// </summary>
	[Serializable]
    public class GvOrganizeEntity
    {

        #region REF字段
        /// <summary>
        /// Public, static and writable: reassigning any of these changes which column every later
        /// GetFrom call reads, for every instance at once.
        /// </summary>
        [NonSerialized]
        public static string TableName = "GvOrganize";        
        /// <summary>
        /// Each Field* value must be a column in the row or reader being loaded; a missing one
        /// makes the indexer in GetFrom throw.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";        
        [NonSerialized]
        public static string FieldCode = "Code";        
        /// <summary>
        /// Column for the name, loaded as a string.
        /// </summary>
        [NonSerialized]
        public static string FieldFullname = "Fullname";        
        /// <summary>
        /// Column for CategoryId, which this class stores as text, not as an integer like the other
        /// *Id columns.
        /// </summary>
        [NonSerialized]
        public static string FieldCategoryId = "CategoryId";        
        /// <summary>
        /// Country is read with ConvertToInt although its name carries no Id suffix.
        /// </summary>
        [NonSerialized]
        public static string FieldCountry = "Country";        
        [NonSerialized]
        public static string FieldProvinceId = "ProvinceId";        
        [NonSerialized]
        public static string FieldCityId = "CityId";        
        [NonSerialized]
        public static string FieldAreaId = "AreaId";        
        [NonSerialized]
        public static string FieldAddress = "Address";        
        [NonSerialized]
        public static string FieldPhone = "Phone";        
        [NonSerialized]
        public static string FieldFax = "Fax";        
        [NonSerialized]
        public static string FieldPostcode = "Postcode";        
        [NonSerialized]
        public static string FieldEMail = "EMail";        
        /// <summary>
        /// OpenTime is read as a string, not a DateTime, so its text is kept exactly as the column
        /// returns it and is never parsed.
        /// </summary>
        [NonSerialized]
        public static string FieldOpenTime = "OpenTime";        
        /// <summary>
        /// Charges is read as a string, so no numeric format or currency conversion is applied.
        /// </summary>
        [NonSerialized]
        public static string FieldCharges = "Charges";        
        [NonSerialized]
        public static string FieldChargesPhone = "ChargesPhone";        
        [NonSerialized]
        public static string FieldLinkman = "Linkman";        
        [NonSerialized]
        public static string FieldLinkmanPhone = "LinkmanPhone";        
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
        #endregion        
        #region Id(数据字段：主键)

        /// <summary>
        /// 主键        
        /// </summary>
        public int? Id
        {
            get
            {
                return idField;
            }
            set
            {
                idField = value;
            }
        }
		/// <summary>
		/// Stays null until a loader assigns it; the parameterless constructor leaves it unset.
		/// </summary>
		private int? idField;       
        #endregion        
        #region Code(数据字段：代码)

        /// <summary>
        /// 代码        
        /// </summary>
        public string Code
        {
            get
            {
                return codeField;
            }
            set
            {
                codeField = value;
            }
        }
		/// <summary>
		/// Code is plain text filled by ConvertToString.
		/// </summary>
		private string codeField;       
        #endregion        
        #region Fullname(数据字段：名称)

        /// <summary>
        /// 名称        
        /// </summary>
        public string Fullname
        {
            get
            {
                return fullnameField;
            }
            set
            {
                fullnameField = value;
            }
        }
		/// <summary>
		/// Backing store for Fullname, assigned from the Fullname column.
		/// </summary>
		private string fullnameField;       
        #endregion        
        #region CategoryId(数据字段：机构分类)

        /// <summary>
        /// 机构分类        
        /// </summary>
        public string CategoryId
        {
            get
            {
                return categoryIdField;
            }
            set
            {
                categoryIdField = value;
            }
        }
		/// <summary>
		/// A string, so comparing it with integer ids from other tables needs an explicit
		/// conversion.
		/// </summary>
		private string categoryIdField;       
        #endregion        
        #region Country(数据字段：国家)

        /// <summary>
        /// 国家        
        /// </summary>
        public int? Country
        {
            get
            {
                return countryField;
            }
            set
            {
                countryField = value;
            }
        }
		/// <summary>
		/// Nullable int set by ConvertToInt from the Country column.
		/// </summary>
		private int? countryField;       
        #endregion        
        #region ProvinceId(数据字段：省份)

        /// <summary>
        /// 省份        
        /// </summary>
        public int? ProvinceId
        {
            get
            {
                return provinceIdField;
            }
            set
            {
                provinceIdField = value;
            }
        }
		/// <summary>
		/// Province, city and area are separate nullable integers; this class does not check that
		/// they agree with each other.
		/// </summary>
		private int? provinceIdField;       
        #endregion        
        #region CityId(数据字段：城市)

        /// <summary>
        /// 城市        
        /// </summary>
        public int? CityId
        {
            get
            {
                return cityIdField;
            }
            set
            {
                cityIdField = value;
            }
        }
		/// <summary>
		/// Filled from the CityId column with ConvertToInt.
		/// </summary>
		private int? cityIdField;       
        #endregion        
        #region AreaId(数据字段：地区)

        /// <summary>
        /// 地区        
        /// </summary>
        public int? AreaId
        {
            get
            {
                return areaIdField;
            }
            set
            {
                areaIdField = value;
            }
        }
		/// <summary>
		/// Filled from the AreaId column with ConvertToInt.
		/// </summary>
		private int? areaIdField;       
        #endregion        
        #region Address(数据字段：地址)

        /// <summary>
        /// 地址        
        /// </summary>
        public string Address
        {
            get
            {
                return addressField;
            }
            set
            {
                addressField = value;
            }
        }
		/// <summary>
		/// Free text from the Address column.
		/// </summary>
		private string addressField;       
        #endregion        
        #region Phone(数据字段：电话)

        /// <summary>
        /// 电话        
        /// </summary>
        public string Phone
        {
            get
            {
                return phoneField;
            }
            set
            {
                phoneField = value;
            }
        }
		/// <summary>
		/// Phone numbers are held as strings, so leading zeros and characters such as + or - are
		/// preserved.
		/// </summary>
		private string phoneField;       
        #endregion        
        #region Fax(数据字段：传真)

        /// <summary>
        /// 传真        
        /// </summary>
        public string Fax
        {
            get
            {
                return faxField;
            }
            set
            {
                faxField = value;
            }
        }
		/// <summary>
		/// Fax is copied as text like Phone.
		/// </summary>
		private string faxField;       
        #endregion        
        #region Postcode(数据字段：邮编)

        /// <summary>
        /// 邮编        
        /// </summary>
        public string Postcode
        {
            get
            {
                return postcodeField;
            }
            set
            {
                postcodeField = value;
            }
        }
		/// <summary>
		/// Postcode is a string, so a code such as 010020 keeps its leading zero, which an integer
		/// would drop.
		/// </summary>
		private string postcodeField;       
        #endregion        
        #region EMail(数据字段：电子邮件)

        /// <summary>
        /// 电子邮件        
        /// </summary>
        public string EMail
        {
            get
            {
                return eMailField;
            }
            set
            {
                eMailField = value;
            }
        }
		/// <summary>
		/// Stored as read; this class does not check the address format.
		/// </summary>
		private string eMailField;       
        #endregion        
        #region OpenTime(数据字段：开通时间)

        /// <summary>
        /// 开通时间        
        /// </summary>
        public string OpenTime
        {
            get
            {
                return openTimeField;
            }
            set
            {
                openTimeField = value;
            }
        }
		/// <summary>
		/// Raw text of OpenTime; any date handling is up to the caller.
		/// </summary>
		private string openTimeField;       
        #endregion        
        #region Charges(数据字段：收费标准)

        /// <summary>
        /// 收费标准        
        /// </summary>
        public string Charges
        {
            get
            {
                return chargesField;
            }
            set
            {
                chargesField = value;
            }
        }
		/// <summary>
		/// Raw text of Charges; this class does no arithmetic on it.
		/// </summary>
		private string chargesField;       
        #endregion        
        #region ChargesPhone(数据字段：收费人手机)

        /// <summary>
        /// 收费人手机        
        /// </summary>
        public string ChargesPhone
        {
            get
            {
                return chargesPhoneField;
            }
            set
            {
                chargesPhoneField = value;
            }
        }
		/// <summary>
		/// Contact number for ChargesPhone, kept as text.
		/// </summary>
		private string chargesPhoneField;       
        #endregion        
        #region Linkman(数据字段：联系人)

        /// <summary>
        /// 联系人        
        /// </summary>
        public string Linkman
        {
            get
            {
                return linkmanField;
            }
            set
            {
                linkmanField = value;
            }
        }
		/// <summary>
		/// Linkman text, copied from its column.
		/// </summary>
		private string linkmanField;       
        #endregion        
        #region LinkmanPhone(数据字段：联系人手机)

        /// <summary>
        /// 联系人手机        
        /// </summary>
        public string LinkmanPhone
        {
            get
            {
                return linkmanPhoneField;
            }
            set
            {
                linkmanPhoneField = value;
            }
        }
		/// <summary>
		/// Contact number for LinkmanPhone, kept as text.
		/// </summary>
		private string linkmanPhoneField;       
        #endregion        
        #region SortCode(数据字段：排序码)

        /// <summary>
        /// 排序码        
        /// </summary>
        public int? SortCode
        {
            get
            {
                return sortCodeField;
            }
            set
            {
                sortCodeField = value;
            }
        }
		/// <summary>
		/// Nullable integer carried as read; nothing here sorts by it.
		/// </summary>
		private int? sortCodeField;       
        #endregion        
        #region DeletionStateCode(数据字段：删除标记)

        /// <summary>
        /// 删除标记        
        /// </summary>
        public int? DeletionStateCode
        {
            get
            {
                return deletionStateCodeField;
            }
            set
            {
                deletionStateCodeField = value;
            }
        }
		/// <summary>
		/// An integer code, not a bool; this class gives no meaning to particular values.
		/// </summary>
		private int? deletionStateCodeField;       
        #endregion        
        #region Enabled(数据字段：有效)

        /// <summary>
        /// 有效        
        /// </summary>
        public int? Enabled
        {
            get
            {
                return enabledField;
            }
            set
            {
                enabledField = value;
            }
        }
		/// <summary>
		/// Also an integer code copied without interpretation.
		/// </summary>
		private int? enabledField;       
        #endregion        
        #region Description(数据字段：说明)

        /// <summary>
        /// 说明        
        /// </summary>
        public string Description
        {
            get
            {
                return descriptionField;
            }
            set
            {
                descriptionField = value;
            }
        }
		/// <summary>
		/// Description text copied with ConvertToString.
		/// </summary>
		private string descriptionField;       
        #endregion        
        #region CreateOn(数据字段：创建时间)

        /// <summary>
        /// 创建时间        
        /// </summary>
        public DateTime? CreateOn
        {
            get
            {
                return createOnField;
            }
            set
            {
                createOnField = value;
            }
        }
		/// <summary>
		/// Set with ConvertToDateTime; nullable, so a row may have no creation time.
		/// </summary>
		private DateTime? createOnField;       
        #endregion        
        #region CreateUserId(数据字段：创建用户)

        /// <summary>
        /// 创建用户        
        /// </summary>
        public string CreateUserId
        {
            get
            {
                return createUserIdField;
            }
            set
            {
                createUserIdField = value;
            }
        }
		/// <summary>
		/// The creating user's id is text here, read with ConvertToString.
		/// </summary>
		private string createUserIdField;       
        #endregion        
        #region CreateBy(数据字段：创建者)

        /// <summary>
        /// 创建者        
        /// </summary>
        public string CreateBy
        {
            get
            {
                return createByField;
            }
            set
            {
                createByField = value;
            }
        }
		/// <summary>
		/// CreateBy text copied with ConvertToString.
		/// </summary>
		private string createByField;       
        #endregion        
        #region ModifiedOn(数据字段：修改时间)

        /// <summary>
        /// 修改时间        
        /// </summary>
        public DateTime? ModifiedOn
        {
            get
            {
                return modifiedOnField;
            }
            set
            {
                modifiedOnField = value;
            }
        }
		/// <summary>
		/// Set with the same ConvertToDateTime call as CreateOn.
		/// </summary>
		private DateTime? modifiedOnField;       
        #endregion        
        #region ModifiedUserId(数据字段：修改用户)

        /// <summary>
        /// 修改用户        
        /// </summary>
        public string ModifiedUserId
        {
            get
            {
                return modifiedUserIdField;
            }
            set
            {
                modifiedUserIdField = value;
            }
        }
		/// <summary>
		/// Text like CreateUserId, not an integer.
		/// </summary>
		private string modifiedUserIdField;       
        #endregion        
        #region ModifiedBy(数据字段：修改者)

        /// <summary>
        /// 修改者        
        /// </summary>
        public string ModifiedBy
        {
            get
            {
                return modifiedByField;
            }
            set
            {
                modifiedByField = value;
            }
        }
		/// <summary>
		/// Last of the twenty-eight properties; both GetFrom overloads end by assigning it.
		/// </summary>
		private string modifiedByField;       
        #endregion        
        #region GvOrganizeEntity 构造函数
        /// <summary>
        /// GvOrganize
        /// </summary>
        public GvOrganizeEntity()
        {
        }

        /// <summary>
        /// Fills every property at construction; the row's table must contain all twenty-eight
        /// Field* columns or the DataRow indexer throws ArgumentException.
        /// </summary>
        public GvOrganizeEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// The reader must already be on a record, meaning Read returned true; only that record is
        /// copied, and the reader is not advanced or closed.
        /// </summary>
        public GvOrganizeEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The result of GetSingle is ignored, so a null or empty table gives an object with every
        /// property null rather than a null reference.
        /// </summary>
        public GvOrganizeEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

		/// <summary>
		/// Loads this instance from the first row and returns it, or returns null when the table is
		/// null or empty.
		/// </summary>
		public GvOrganizeEntity GetSingle(DataTable dataTable)
		{
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				// Nothing is assigned before this return, so values already on this instance stay
				// as they were.
				return null;
			}
			foreach (DataRow dataRow in dataTable.Rows)
			{
				GetFrom(dataRow);
				// Only the first row is used: for a table of five rows, Rows[0] is copied and rows
				// 1 to 4 are ignored.
				break;
			}
			return this;
		}

		/// <summary>
		/// Unlike GetSingle, this has no null guard, so the table must not be null. An empty table
		/// yields an empty list. Each row is read through GetFrom into a new instance.
		/// </summary>
		public System.Collections.Generic.List<GvOrganizeEntity> GetList(DataTable dataTable)
		{
			// This instance is only the entry point; its own properties are neither read nor
			// changed while the list is built.
			System.Collections.Generic.List<GvOrganizeEntity> list = new System.Collections.Generic.List<GvOrganizeEntity>();
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// Each item is a separate object, and the list keeps the table's row order.
				list.Add(new GvOrganizeEntity(dataRow));
			}
			return list;
		}
        #endregion        
        #region GetFrom(DataRow dataRow)
        /// <summary>
        /// Copies one DataRow into this instance and overwrites all twenty-eight properties, so
        /// nothing from an earlier load remains.
        /// </summary>
        public GvOrganizeEntity GetFrom(DataRow dataRow)
        {
            // Id, Country, ProvinceId, CityId, AreaId, SortCode, DeletionStateCode and Enabled use
            // ConvertToInt; CreateOn and ModifiedOn use ConvertToDateTime; every other column uses
            // ConvertToString. Retyping a property means changing its converter here and in the
            // IDataReader overload.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);            
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);            
            Fullname = BaseBusinessLogic.ConvertToString(dataRow[FieldFullname]);            
            CategoryId = BaseBusinessLogic.ConvertToString(dataRow[FieldCategoryId]);            
            // The four location values are read one after another but independently; a row with a
            // city and no province loads as it stands.
            Country = BaseBusinessLogic.ConvertToInt(dataRow[FieldCountry]);            
            ProvinceId = BaseBusinessLogic.ConvertToInt(dataRow[FieldProvinceId]);            
            CityId = BaseBusinessLogic.ConvertToInt(dataRow[FieldCityId]);            
            AreaId = BaseBusinessLogic.ConvertToInt(dataRow[FieldAreaId]);            
            Address = BaseBusinessLogic.ConvertToString(dataRow[FieldAddress]);            
            Phone = BaseBusinessLogic.ConvertToString(dataRow[FieldPhone]);            
            Fax = BaseBusinessLogic.ConvertToString(dataRow[FieldFax]);            
            Postcode = BaseBusinessLogic.ConvertToString(dataRow[FieldPostcode]);            
            EMail = BaseBusinessLogic.ConvertToString(dataRow[FieldEMail]);            
            // OpenTime goes through ConvertToString even though it is a time, matching its string
            // property.
            OpenTime = BaseBusinessLogic.ConvertToString(dataRow[FieldOpenTime]);            
            Charges = BaseBusinessLogic.ConvertToString(dataRow[FieldCharges]);            
            ChargesPhone = BaseBusinessLogic.ConvertToString(dataRow[FieldChargesPhone]);            
            Linkman = BaseBusinessLogic.ConvertToString(dataRow[FieldLinkman]);            
            LinkmanPhone = BaseBusinessLogic.ConvertToString(dataRow[FieldLinkmanPhone]);            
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
            // Returning this allows new GvOrganizeEntity().GetFrom(row) as a single expression.
            return this;
        }
        #endregion        

        #region GetFrom(IDataReader dataReader)
        /// <summary>
        /// Same assignments as the DataRow overload, applied to the reader's current record; keep
        /// the two lists identical when columns change.
        /// </summary>
        public GvOrganizeEntity GetFrom(IDataReader dataReader)
        {
            // The string indexer finds columns by name, so the query may return them in any order
            // but must include all twenty-eight.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);            
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);            
            Fullname = BaseBusinessLogic.ConvertToString(dataReader[FieldFullname]);            
            CategoryId = BaseBusinessLogic.ConvertToString(dataReader[FieldCategoryId]);            
            Country = BaseBusinessLogic.ConvertToInt(dataReader[FieldCountry]);            
            ProvinceId = BaseBusinessLogic.ConvertToInt(dataReader[FieldProvinceId]);            
            CityId = BaseBusinessLogic.ConvertToInt(dataReader[FieldCityId]);            
            AreaId = BaseBusinessLogic.ConvertToInt(dataReader[FieldAreaId]);            
            Address = BaseBusinessLogic.ConvertToString(dataReader[FieldAddress]);            
            Phone = BaseBusinessLogic.ConvertToString(dataReader[FieldPhone]);            
            Fax = BaseBusinessLogic.ConvertToString(dataReader[FieldFax]);            
            Postcode = BaseBusinessLogic.ConvertToString(dataReader[FieldPostcode]);            
            EMail = BaseBusinessLogic.ConvertToString(dataReader[FieldEMail]);            
            OpenTime = BaseBusinessLogic.ConvertToString(dataReader[FieldOpenTime]);            
            Charges = BaseBusinessLogic.ConvertToString(dataReader[FieldCharges]);            
            ChargesPhone = BaseBusinessLogic.ConvertToString(dataReader[FieldChargesPhone]);            
            Linkman = BaseBusinessLogic.ConvertToString(dataReader[FieldLinkman]);            
            LinkmanPhone = BaseBusinessLogic.ConvertToString(dataReader[FieldLinkmanPhone]);            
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
            // Returns the same instance; the reader stays on the same record for the caller to
            // advance.
            return this;
        }
        #endregion        
    }
}
