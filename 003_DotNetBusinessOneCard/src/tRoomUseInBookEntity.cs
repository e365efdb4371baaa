/*
 * Maps one row of the tRoomUseInBook table onto a serializable entity that has one property per
 * column. Both GetFrom overloads read every column by the names held in the static Field
 * constants, pass each raw value through a BaseBusinessLogic converter chosen by the property's
 * type, and return the same instance. The data constructors all lead into these methods: the
 * DataRow and IDataReader ones call GetFrom directly, and the DataTable one goes through
 * GetSingle, which copies only the first row. GetList builds a fresh entity for each row through
 * the DataRow constructor, so it never changes the instance it is called on. Adding a column means
 * adding a property, a Field constant and a matching line in both GetFrom overloads.
 */
using System; 
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{ 
	/// <summary>
	/// tRoomUseInBookEntity
	/// </summary>
    [Serializable]
	public class tRoomUseInBookEntity : BaseEntity
	{
		#region 构造函数
		/// <summary>
		/// Leaves every property at its default (null for strings and for each Nullable value), so
		/// callers can fill the entity by hand or call GetFrom, GetSingle or GetList on it later.
		/// </summary>
		public tRoomUseInBookEntity()
		{
		}

		/// <summary>
		/// 通过DataRow对象可以将实体类tRoomUseInBookEntity初始化
		/// <param name="dataRow">包含初始化实体类信息的datarow</param>
		/// </summary>
		public tRoomUseInBookEntity(DataRow dataRow)
		{
			// Every column named by the Field constants must be present in the row's table,
			// because GetFrom indexes each one by name.
			GetFrom(dataRow);
		}

		/// <summary>
		/// 通过IDataReader对象可以将实体类tRoomUseInBookEntity初始化
		/// <param name="dataReader">包含初始化实体类信息的IDataReader</param>
		/// </summary>
		public tRoomUseInBookEntity(IDataReader dataReader)
		{
			// Reads only the record the reader is currently on, so the caller must already have
			// called Read and had it return true. The reader is not advanced or closed here, and
			// it stays owned by the caller.
			GetFrom(dataReader);
		}
		/// <summary>
		/// 通过DataTable对象可以将实体类tRoomUseInBookEntity初始化
		/// <param name="dataTable">包含初始化实体类信息的DataTable</param>
		/// </summary>
		public tRoomUseInBookEntity(DataTable dataTable)
		{
			// The result of GetSingle is discarded. For a null or empty table the constructor
			// still completes, but it yields an entity whose properties all keep their defaults
			// rather than a null reference.
			GetSingle(dataTable);
		}

		/// <summary>
		/// 只包含单个实体的DataTable转换为实体
		/// </summary>
		/// <param name="dataTable"></param>
		/// <returns></returns>
		public tRoomUseInBookEntity GetSingle(DataTable dataTable)
		{
			// Guards both a null table and a table with zero rows before Rows is enumerated.
			if(dataTable == null || dataTable.Rows.Count == 0)
			{
				// Signals "no row" with null instead of throwing. When called from the DataTable
				// constructor this value is ignored.
				return null;
			}
			// The loop runs only for its first pass: for a table of three rows, only Rows[0] is
			// copied and Rows[1] and Rows[2] are ignored.
			foreach(DataRow dr in dataTable.Rows)
			{
				GetFrom(dr);
				// Stops after the first row so that later rows cannot overwrite the values just
				// copied.
				break;
			}
			// Returns the same instance that was filled, which lets a caller write new
			// tRoomUseInBookEntity().GetSingle(table) and test the result for null.
			return this;			
		}
		/// <summary>
		/// 只包含多个个实体的DataTable转换为集合实体
		/// </summary>
		/// <param name="dataTable"></param>
		/// <returns></returns>
		public List<tRoomUseInBookEntity> GetList(DataTable dataTable)
		{
			// Does not read or change this instance; the method only uses it as a way in. An empty
			// table gives an empty list, never null, but a null table fails when its Rows property
			// is accessed.
			List<tRoomUseInBookEntity> tRoomUseInBookEntitys = new List<tRoomUseInBookEntity>();
			foreach(DataRow dr in dataTable.Rows)
			{
				// Each element is a separate object built through the DataRow constructor and
				// GetFrom, so the list keeps the table's row order and shares no state between
				// entries.
				tRoomUseInBookEntitys.Add(new tRoomUseInBookEntity(dr));
			}
			// The list is newly created on each call, so the caller may add to it or remove from
			// it freely.
			return tRoomUseInBookEntitys;
		}
		/// <summary>
		/// 将DataRow转换为实体
		/// </summary>
		/// <param name="dataRow"></param>
		/// <returns></returns>
		public tRoomUseInBookEntity GetFrom(DataRow dataRow)
		{
			// Overwrites every property, so an instance reused for a second row keeps nothing from
			// the first. If a column is absent, the DataRow indexer throws at that line, and the
			// properties assigned before it keep their new values while later ones keep their old
			// ones.
			this.Id = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldName]);
			this.OperateID = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldOperateID]);
			this.UserNM = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldUserNM]);
			this.UserPhone = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldUserPhone]);
			this.IDNumber = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldIDNumber]);
			this.MerchantID = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldMerchantID]);
			// Date columns go through ConvertToDateTime into a Nullable<DateTime>; how a database
			// null is turned into a value is decided by that helper.
			this.LoginDate = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomUseInBookEntity.FieldLoginDate]);
			// State, BillType and PayState are read as integer codes; this class gives them no
			// fixed set of values and does not check them.
			this.State = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInBookEntity.FieldState]);
			this.BillType = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInBookEntity.FieldBillType]);
			this.PayState = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInBookEntity.FieldPayState]);
			// The five money columns, BookMoney through CheckMoney, are each converted on their
			// own; no sum or difference between them is computed or checked here.
			this.BookMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tRoomUseInBookEntity.FieldBookMoney]);
			this.PayMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tRoomUseInBookEntity.FieldPayMoney]);
			this.OweMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tRoomUseInBookEntity.FieldOweMoney]);
			this.BackMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tRoomUseInBookEntity.FieldBackMoney]);
			this.CheckMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tRoomUseInBookEntity.FieldCheckMoney]);
			// Orderno is converted to an integer, while the nearby Socialno and Saleno stay
			// strings. A change of column type in the table must be matched by the converter used
			// on this line.
			this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInBookEntity.FieldOrderno]);
			this.Socialno = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldSocialno]);
			this.Socialname = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldSocialname]);
			this.Saleno = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldSaleno]);
			// The three room counts are read independently; nothing here ties CheckCount or
			// CanCelCount to BookCount.
			this.BookCount = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInBookEntity.FieldBookCount]);
			this.CheckCount = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInBookEntity.FieldCheckCount]);
			this.CanCelCount = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInBookEntity.FieldCanCelCount]);
			this.Des = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldDes]);
			// Enabled is read as an integer like the other flags rather than as a bool.
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInBookEntity.FieldEnabled]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInBookEntity.FieldDeletionStateCode]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUseInBookEntity.FieldSortCode]);
			// Description is a separate column from Des, and both are copied.
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldDescription]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldCreateBy]);
			// The audit columns from CreateBy to ModifiedBy are copied from the row as stored.
			// This method never stamps them with the current user or time.
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomUseInBookEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldCreateUserId]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomUseInBookEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tRoomUseInBookEntity.FieldModifiedBy]);
			// Returning this lets the DataRow constructor and callers chain or inline the call.
			return this;
		}

		/// <summary>
		/// 将IDataReader转换为实体
		/// </summary>
		/// <param name="dataReader"></param>
		/// <returns></returns>
		public tRoomUseInBookEntity GetFrom(IDataReader dataReader)
		{
			// Mirrors the DataRow overload line for line with the same Field names and converters.
			// The two must be kept in step, or entities loaded from a reader and from a table will
			// differ. The named indexer fails if the query did not select one of these columns.
			this.Id = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldName]);
			this.OperateID = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldOperateID]);
			this.UserNM = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldUserNM]);
			this.UserPhone = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldUserPhone]);
			this.IDNumber = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldIDNumber]);
			this.MerchantID = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldMerchantID]);
			// Same date conversion as the DataRow path, so a given record gives the same LoginDate
			// whichever source it was read from.
			this.LoginDate = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomUseInBookEntity.FieldLoginDate]);
			this.State = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInBookEntity.FieldState]);
			this.BillType = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInBookEntity.FieldBillType]);
			this.PayState = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInBookEntity.FieldPayState]);
			// The money columns are read in the same order and with the same decimal converter as
			// in the DataRow overload.
			this.BookMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tRoomUseInBookEntity.FieldBookMoney]);
			this.PayMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tRoomUseInBookEntity.FieldPayMoney]);
			this.OweMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tRoomUseInBookEntity.FieldOweMoney]);
			this.BackMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tRoomUseInBookEntity.FieldBackMoney]);
			this.CheckMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tRoomUseInBookEntity.FieldCheckMoney]);
			this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInBookEntity.FieldOrderno]);
			this.Socialno = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldSocialno]);
			this.Socialname = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldSocialname]);
			this.Saleno = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldSaleno]);
			// The counts mirror the DataRow overload and are likewise not checked against each
			// other.
			this.BookCount = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInBookEntity.FieldBookCount]);
			this.CheckCount = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInBookEntity.FieldCheckCount]);
			this.CanCelCount = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInBookEntity.FieldCanCelCount]);
			this.Des = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldDes]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInBookEntity.FieldEnabled]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInBookEntity.FieldDeletionStateCode]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUseInBookEntity.FieldSortCode]);
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldDescription]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldCreateBy]);
			// The audit values come straight from the reader, as in the DataRow overload.
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomUseInBookEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldCreateUserId]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomUseInBookEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tRoomUseInBookEntity.FieldModifiedBy]);
			// The reader's position is unchanged on return, so a loop that calls Read and then
			// GetFrom on a new entity each time collects one entity per record.
			return this;
		}

		#endregion
		
		#region 属性
		/// <summary>
		/// 得到或设置实体类tRoomUseInBook
		/// </summary>
		[NonSerialized] public static string TableName = "tRoomUseInBook";

		 /// <summary>
        /// 得到或设置Id
        /// </summary>
		private string id;
		/// <summary>
		/// The first argument repeats the column name held in FieldId, and the second is a display
		/// label. Renaming the column means changing the attribute, the Field constant and both
		/// GetFrom overloads together.
		/// </summary>
		[ColumnAttribute("Id", "主键")]
		public string Id
		{
			// Plain backing-field accessors with no validation, so null or an empty string is
			// stored as given.
			get{ return id;}
			set{id = value;}
		}

		 /// <summary>
        /// 得到或设置Code
        /// </summary>
		private string code;
		/// <summary>
		/// Code, Name and the other string columns follow the same pattern: the attribute names the
		/// column and the setter stores the value without checks.
		/// </summary>
		[ColumnAttribute("Code", "Code")]
		public string Code
		{
			get{ return code;}
			set{code = value;}
		}

		 /// <summary>
        /// 得到或设置name
        /// </summary>
		private string name;
		[ColumnAttribute("Name", "name")]
		public string Name
		{
			get{ return name;}
			set{name = value;}
		}

		 /// <summary>
        /// 得到或设置订单ID
        /// </summary>
		private string operateID;
		/// <summary>
		/// OperateID is held as a string, so comparisons on it are text comparisons, not numeric
		/// ones.
		/// </summary>
		[ColumnAttribute("OperateID", "订单ID")]
		public string OperateID
		{
			get{ return operateID;}
			set{operateID = value;}
		}

		 /// <summary>
        /// 得到或设置登记人姓名
        /// </summary>
		private string userNM;
		[ColumnAttribute("UserNM", "登记人姓名")]
		public string UserNM
		{
			get{ return userNM;}
			set{userNM = value;}
		}

		 /// <summary>
        /// 得到或设置登记人手机
        /// </summary>
		private string userPhone;
		[ColumnAttribute("UserPhone", "登记人手机")]
		public string UserPhone
		{
			get{ return userPhone;}
			set{userPhone = value;}
		}

		 /// <summary>
        /// 得到或设置登记人证件
        /// </summary>
		private string idNumber;
		/// <summary>
		/// The property is IDNumber while its backing field is idNumber; the column name used for
		/// reading comes from FieldIDNumber, not from either of these.
		/// </summary>
		[ColumnAttribute("IDNumber", "登记人证件")]
		public string IDNumber
		{
			get{ return idNumber;}
			set{idNumber = value;}
		}

		 /// <summary>
        /// 得到或设置所属门店
        /// </summary>
		private string merchantID;
		[ColumnAttribute("MerchantID", "所属门店")]
		public string MerchantID
		{
			get{ return merchantID;}
			set{merchantID = value;}
		}

		 /// <summary>
        /// 得到或设置登记日期
        /// </summary>
		private Nullable<DateTime> loginDate;
		/// <summary>
		/// Nullable so that the entity can represent a row with no date; code reading LoginDate
		/// must check HasValue before using Value.
		/// </summary>
		[ColumnAttribute("LoginDate", "登记日期")]
		public Nullable<DateTime> LoginDate
		{
			get{ return loginDate;}
			set	{loginDate = value;}
		}

		 /// <summary>
        /// 得到或设置订单状态
        /// </summary>
		private Nullable<int> state;
		/// <summary>
		/// Nullable&lt;int&gt; lets State be absent, which is distinct from a code of 0.
		/// </summary>
		[ColumnAttribute("State", "订单状态")]
		public Nullable<int> State
		{
			get{ return state;}
			set{state = value;}
		}

		 /// <summary>
        /// 得到或设置预订类型
        /// </summary>
		private Nullable<int> billType;
		[ColumnAttribute("BillType", "预订类型")]
		public Nullable<int> BillType
		{
			get{ return billType;}
			set{billType = value;}
		}

		 /// <summary>
        /// 得到或设置支付状态
        /// </summary>
		private Nullable<int> payState;
		[ColumnAttribute("PayState", "支付状态")]
		public Nullable<int> PayState
		{
			get{ return payState;}
			set{payState = value;}
		}

		 /// <summary>
        /// 得到或设置订单金额
        /// </summary>
		private Nullable<decimal> bookMoney;
		/// <summary>
		/// Decimal keeps the amounts exact in base ten; being Nullable, each amount may be missing
		/// on its own.
		/// </summary>
		[ColumnAttribute("BookMoney", "订单金额")]
		public Nullable<decimal> BookMoney
		{
			get{ return bookMoney;}
			set{bookMoney = value;}
		}

		 /// <summary>
        /// 得到或设置实缴金额
        /// </summary>
		private Nullable<decimal> payMoney;
		[ColumnAttribute("PayMoney", "实缴金额")]
		public Nullable<decimal> PayMoney
		{
			get{ return payMoney;}
			set{payMoney = value;}
		}

		 /// <summary>
        /// 得到或设置待缴金额
        /// </summary>
		private Nullable<decimal> oweMoney;
		/// <summary>
		/// OweMoney is stored, not derived: setting PayMoney does not update it, and the caller
		/// must keep the amounts consistent.
		/// </summary>
		[ColumnAttribute("OweMoney", "待缴金额")]
		public Nullable<decimal> OweMoney
		{
			get{ return oweMoney;}
			set{oweMoney = value;}
		}

		 /// <summary>
        /// 得到或设置退款金额
        /// </summary>
		private Nullable<decimal> backMoney;
		[ColumnAttribute("BackMoney", "退款金额")]
		public Nullable<decimal> BackMoney
		{
			get{ return backMoney;}
			set{backMoney = value;}
		}

		 /// <summary>
        /// 得到或设置夜审金额
        /// </summary>
		private Nullable<decimal> checkMoney;
		[ColumnAttribute("CheckMoney", "夜审金额")]
		public Nullable<decimal> CheckMoney
		{
			get{ return checkMoney;}
			set{checkMoney = value;}
		}

		 /// <summary>
        /// 得到或设置收款单号
        /// </summary>
		private Nullable<int> orderno;
		/// <summary>
		/// Orderno is typed int, unlike the string identifiers around it, so a value outside the
		/// int range cannot be stored here.
		/// </summary>
		[ColumnAttribute("Orderno", "收款单号")]
		public Nullable<int> Orderno
		{
			get{ return orderno;}
			set{orderno = value;}
		}

		 /// <summary>
        /// 得到或设置销售单位编号
        /// </summary>
		private string socialno;
		[ColumnAttribute("Socialno", "销售单位编号")]
		public string Socialno
		{
			get{ return socialno;}
			set{socialno = value;}
		}

		 /// <summary>
        /// 得到或设置销售单位名称
        /// </summary>
		private string socialname;
		[ColumnAttribute("Socialname", "销售单位名称")]
		public string Socialname
		{
			get{ return socialname;}
			set{socialname = value;}
		}

		 /// <summary>
        /// 得到或设置入住凭证
        /// </summary>
		private string saleno;
		[ColumnAttribute("Saleno", "入住凭证")]
		public string Saleno
		{
			get{ return saleno;}
			set{saleno = value;}
		}

		 /// <summary>
        /// 得到或设置预订房间数量
        /// </summary>
		private Nullable<int> bookCount;
		/// <summary>
		/// BookCount, CheckCount and CanCelCount are independent nullable integers; no setter
		/// enforces any range or any relation among them.
		/// </summary>
		[ColumnAttribute("BookCount", "预订房间数量")]
		public Nullable<int> BookCount
		{
			get{ return bookCount;}
			set{bookCount = value;}
		}

		 /// <summary>
        /// 得到或设置夜审房间数量
        /// </summary>
		private Nullable<int> checkCount;
		[ColumnAttribute("CheckCount", "夜审房间数量")]
		public Nullable<int> CheckCount
		{
			get{ return checkCount;}
			set{checkCount = value;}
		}

		 /// <summary>
        /// 得到或设置退款房间数量
        /// </summary>
		private Nullable<int> canCelCount;
		[ColumnAttribute("CanCelCount", "退款房间数量")]
		public Nullable<int> CanCelCount
		{
			get{ return canCelCount;}
			set{canCelCount = value;}
		}

		 /// <summary>
        /// 得到或设置备注说明
        /// </summary>
		private string des;
		[ColumnAttribute("Des", "备注说明")]
		public string Des
		{
			get{ return des;}
			set{des = value;}
		}

		 /// <summary>
        /// 得到或设置证件类型
        /// </summary>
		private Nullable<int> enabled;
		/// <summary>
		/// The attribute's second argument gives this column a label that differs from the property
		/// name; the column read and written is still the one named Enabled.
		/// </summary>
		[ColumnAttribute("Enabled", "证件类型")]
		public Nullable<int> Enabled
		{
			get{ return enabled;}
			set{enabled = value;}
		}

		 /// <summary>
        /// 得到或设置删除标记
        /// </summary>
		private Nullable<int> deletionStateCode;
		/// <summary>
		/// Held as a plain integer; this entity does not filter or hide rows by its value.
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		public Nullable<int> DeletionStateCode
		{
			get{ return deletionStateCode;}
			set{deletionStateCode = value;}
		}

		 /// <summary>
        /// 得到或设置排序
        /// </summary>
		private Nullable<int> sortCode;
		/// <summary>
		/// SortCode is only stored here; ordering by it is left to whatever queries or sorts the
		/// entities.
		/// </summary>
		[ColumnAttribute("SortCode", "排序")]
		public Nullable<int> SortCode
		{
			get{ return sortCode;}
			set{sortCode = value;}
		}

		 /// <summary>
        /// 得到或设置备注
        /// </summary>
		private string description;
		[ColumnAttribute("Description", "备注")]
		public string Description
		{
			get{ return description;}
			set{description = value;}
		}

		 /// <summary>
        /// 得到或设置创建用户
        /// </summary>
		private string createBy;
		[ColumnAttribute("CreateBy", "创建用户")]
		public string CreateBy
		{
			get{ return createBy;}
			set{createBy = value;}
		}

		 /// <summary>
        /// 得到或设置创建日期
        /// </summary>
		private Nullable<DateTime> createOn;
		/// <summary>
		/// CreateOn, like ModifiedOn, has no default: a new entity carries null until a value is
		/// assigned or loaded.
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		public Nullable<DateTime> CreateOn
		{
			get{ return createOn;}
			set	{createOn = value;}
		}

		 /// <summary>
        /// 得到或设置创建用户主键
        /// </summary>
		private string createUserId;
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			get{ return createUserId;}
			set{createUserId = value;}
		}

		 /// <summary>
        /// 得到或设置修改日期
        /// </summary>
		private Nullable<DateTime> modifiedOn;
		[ColumnAttribute("ModifiedOn", "修改日期")]
		public Nullable<DateTime> ModifiedOn
		{
			get{ return modifiedOn;}
			set	{modifiedOn = value;}
		}

		 /// <summary>
        /// 得到或设置修改用户主键
        /// </summary>
		private string modifiedUserId;
		/// <summary>
		/// ModifiedUserId and ModifiedBy are two separate strings; nothing here keeps them
		/// referring to the same user.
		/// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			get{ return modifiedUserId;}
			set{modifiedUserId = value;}
		}

		 /// <summary>
        /// 得到或设置修改用户
        /// </summary>
		private string modifiedBy;
		/// <summary>
		/// Last mapped property. The Field constants that follow list the same columns in the same
		/// order, and each must match the name used in its ColumnAttribute.
		/// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			get{ return modifiedBy;}
			set{modifiedBy = value;}
		}
		#endregion
		#region 获取字段Field
        /// <summary>
        /// 是否自动增量
        /// </summary>
		[NonSerialized] public static bool keyIsIdentity = false;
        /// <summary>
        /// Field Id 主键
        /// </summary>
		[NonSerialized] public static string FieldId="Id";
        /// <summary>
        /// Field Code Code
        /// </summary>
		[NonSerialized] public static string FieldCode="Code";
        /// <summary>
        /// Field Name name
        /// </summary>
		[NonSerialized] public static string FieldName="Name";
        /// <summary>
        /// Field OperateID 订单ID
        /// </summary>
		[NonSerialized] public static string FieldOperateID="OperateID";
        /// <summary>
        /// Field UserNM 登记人姓名
        /// </summary>
		[NonSerialized] public static string FieldUserNM="UserNM";
        /// <summary>
        /// Field UserPhone 登记人手机
        /// </summary>
		[NonSerialized] public static string FieldUserPhone="UserPhone";
        /// <summary>
        /// Field IDNumber 登记人证件
        /// </summary>
		[NonSerialized] public static string FieldIDNumber="IDNumber";
        /// <summary>
        /// Field MerchantID 所属门店
        /// </summary>
		[NonSerialized] public static string FieldMerchantID="MerchantID";
        /// <summary>
        /// Field LoginDate 登记日期
        /// </summary>
		[NonSerialized] public static string FieldLoginDate="LoginDate";
        /// <summary>
        /// Field State 订单状态
        /// </summary>
		[NonSerialized] public static string FieldState="State";
        /// <summary>
        /// Field BillType 预订类型
        /// </summary>
		[NonSerialized] public static string FieldBillType="BillType";
        /// <summary>
        /// Field PayState 支付状态
        /// </summary>
		[NonSerialized] public static string FieldPayState="PayState";
        /// <summary>
        /// Field BookMoney 订单金额
        /// </summary>
		[NonSerialized] public static string FieldBookMoney="BookMoney";
        /// <summary>
        /// Field PayMoney 实缴金额
        /// </summary>
		[NonSerialized] public static string FieldPayMoney="PayMoney";
        /// <summary>
        /// Field OweMoney 待缴金额
        /// </summary>
		[NonSerialized] public static string FieldOweMoney="OweMoney";
        /// <summary>
        /// Field BackMoney 退款金额
        /// </summary>
		[NonSerialized] public static string FieldBackMoney="BackMoney";
        /// <summary>
        /// Field CheckMoney 夜审金额
        /// </summary>
		[NonSerialized] public static string FieldCheckMoney="CheckMoney";
        /// <summary>
        /// Field Orderno 收款单号
        /// </summary>
		[NonSerialized] public static string FieldOrderno="Orderno";
        /// <summary>
        /// Field Socialno 销售单位编号
        /// </summary>
		[NonSerialized] public static string FieldSocialno="Socialno";
        /// <summary>
        /// Field Socialname 销售单位名称
        /// </summary>
		[NonSerialized] public static string FieldSocialname="Socialname";
        /// <summary>
        /// Field Saleno 入住凭证
        /// </summary>
		[NonSerialized] public static string FieldSaleno="Saleno";
        /// <summary>
        /// Field BookCount 预订房间数量
        /// </summary>
		[NonSerialized] public static string FieldBookCount="BookCount";
        /// <summary>
        /// Field CheckCount 夜审房间数量
        /// </summary>
		[NonSerialized] public static string FieldCheckCount="CheckCount";
        /// <summary>
        /// Field CanCelCount 退款房间数量
        /// </summary>
		[NonSerialized] public static string FieldCanCelCount="CanCelCount";
        /// <summary>
        /// Field Des 备注说明
        /// </summary>
		[NonSerialized] public static string FieldDes="Des";
        /// <summary>
        /// Field Enabled 证件类型
        /// </summary>
		[NonSerialized] public static string FieldEnabled="Enabled";
        /// <summary>
        /// Field DeletionStateCode 删除标记
        /// </summary>
		[NonSerialized] public static string FieldDeletionStateCode="DeletionStateCode";
        /// <summary>
        /// Field SortCode 排序
        /// </summary>
		[NonSerialized] public static string FieldSortCode="SortCode";
        /// <summary>
        /// Field Description 备注
        /// </summary>
		[NonSerialized] public static string FieldDescription="Description";
        /// <summary>
        /// Field CreateBy 创建用户
        /// </summary>
		[NonSerialized] public static string FieldCreateBy="CreateBy";
        /// <summary>
        /// Field CreateOn 创建日期
        /// </summary>
		[NonSerialized] public static string FieldCreateOn="CreateOn";
        /// <summary>
        /// Field CreateUserId 创建用户主键
        /// </summary>
		[NonSerialized] public static string FieldCreateUserId="CreateUserId";
        /// <summary>
        /// Field ModifiedOn 修改日期
        /// </summary>
		[NonSerialized] public static string FieldModifiedOn="ModifiedOn";
        /// <summary>
        /// Field ModifiedUserId 修改用户主键
        /// </summary>
		[NonSerialized] public static string FieldModifiedUserId="ModifiedUserId";
        /// <summary>
        /// Field ModifiedBy 修改用户
        /// </summary>
		[NonSerialized] public static string FieldModifiedBy="ModifiedBy";
		#endregion
	}
}
