/*
 * Holds one record of the PosParaSet table as a serializable object whose properties are all
 * nullable, and fills those properties from ADO.NET data. Each constructor hands its DataRow,
 * IDataReader or DataTable to GetFrom or GetSingle. These read every column by the name stored in
 * the matching static Field string and pass the raw value through a BaseBusinessLogic converter
 * chosen by the property's type. GetSingle copies only the first row of a table into the current
 * instance, while GetList builds a separate entity for every row. The static Field strings are
 * shared by all instances and read at call time, so they must match the real column names for any
 * fill to work.
 */
using System;
using System.Data;
using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// POS机参数设置实体
	/// </summary>
	[Serializable]
	public class PosParaSetEntity : BaseEntity
	{
		#region Persistence Property
		/// <summary>
		/// Nullable backing field, so an entity made with the empty constructor has no key until
		/// one is assigned or read from data.
		/// </summary>
		private Int32? id;
		[ColumnAttribute("Id", "主键")]
		public Int32? Id
		{
			get { return this.id; }
			set { this.id = value; }
		}
		private String code;
		[ColumnAttribute("Code", "编号")]
		public String Code
		{
			get { return this.code; }
			set { this.code = value; }
		}
		private String name;
		[ColumnAttribute("Name", "名称")]
		public String Name
		{
			get { return this.name; }
			set { this.name = value; }
		}
		private Int32? number;
		[ColumnAttribute("Number", "机号")]
		public Int32? Number
		{
			get { return this.number; }
			set { this.number = value; }
		}
		/// <summary>
		/// Flag-like settings such as this one, Voice and Enabled are kept as Int32? rather than
		/// bool, and GetFrom fills them with ConvertToInt. Any on/off meaning therefore lies in the
		/// integer value the table stores.
		/// </summary>
		private Int32? autoPrint;
		[ColumnAttribute("AutoPrint", "自动打印")]
		public Int32? AutoPrint
		{
			get { return this.autoPrint; }
			set { this.autoPrint = value; }
		}
		private Int32? bRate;
		[ColumnAttribute("BRate", "波特率")]
		public Int32? BRate
		{
			get { return this.bRate; }
			set { this.bRate = value; }
		}
		private String text;
		[ColumnAttribute("Text", "显示信息")]
		public String Text
		{
			get { return this.text; }
			set { this.text = value; }
		}
		private String printTitle;
		[ColumnAttribute("PrintTitle", "打印标题")]
		public String PrintTitle
		{
			get { return this.printTitle; }
			set { this.printTitle = value; }
		}
		private Int32? voice;
		[ColumnAttribute("Voice", "语音开启")]
		public Int32? Voice
		{
			get { return this.voice; }
			set { this.voice = value; }
		}
		private String menuPsw;
		[ColumnAttribute("MenuPsw", "菜单密码")]
		public String MenuPsw
		{
			get { return this.menuPsw; }
			set { this.menuPsw = value; }
		}
		private Int32? model;
		[ColumnAttribute("Model", "工作模式")]
		public Int32? Model
		{
			get { return this.model; }
			set { this.model = value; }
		}
		/// <summary>
		/// Decimal keeps amounts exact in base 10, unlike double. GetFrom is the only place here
		/// that uses ConvertToDecimal.
		/// </summary>
		private Decimal? fixedMoney;
		[ColumnAttribute("FixedMoney", "定值金额")]
		public Decimal? FixedMoney
		{
			get { return this.fixedMoney; }
			set { this.fixedMoney = value; }
		}
		private Int32? enabled;
		[ColumnAttribute("Enabled", "有效")]
		public Int32? Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}
		/// <summary>
		/// Filled through ConvertToInt like the other integer columns. Nothing in this class
		/// filters rows by this value; GetList returns every row it is given.
		/// </summary>
		private Int32? deletionStateCode;
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		public Int32? DeletionStateCode
		{
			get { return this.deletionStateCode; }
			set { this.deletionStateCode = value; }
		}
		private Int32? sortCode;
		[ColumnAttribute("SortCode", "排序码")]
		public Int32? SortCode
		{
			get { return this.sortCode; }
			set { this.sortCode = value; }
		}
		private String description;
		[ColumnAttribute("Description", "备注")]
		public String Description
		{
			get { return this.description; }
			set { this.description = value; }
		}
		/// <summary>
		/// Both audit dates use DateTime? and are filled through ConvertToDateTime, so a row
		/// without a value can leave the property null.
		/// </summary>
		private DateTime? createOn;
		[ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			get { return this.createOn; }
			set { this.createOn = value; }
		}
		/// <summary>
		/// The user keys are strings, while this entity's own Id is an Int32?, so the two kinds of
		/// key are converted differently in GetFrom.
		/// </summary>
		private String createUserId;
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public String CreateUserId
		{
			get { return this.createUserId; }
			set { this.createUserId = value; }
		}
		private String createBy;
		[ColumnAttribute("CreateBy", "创建用户")]
		public String CreateBy
		{
			get { return this.createBy; }
			set { this.createBy = value; }
		}
		private DateTime? modifiedOn;
		[ColumnAttribute("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			get { return this.modifiedOn; }
			set { this.modifiedOn = value; }
		}
		private String modifiedUserId;
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public String ModifiedUserId
		{
			get { return this.modifiedUserId; }
			set { this.modifiedUserId = value; }
		}
		private String modifiedBy;
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public String ModifiedBy
		{
			get { return this.modifiedBy; }
			set { this.modifiedBy = value; }
		}
		private String equipPsw;
		[ColumnAttribute("EquipPsw", "设备密码")]
		public String EquipPsw
		{
			get { return this.equipPsw; }
			set { this.equipPsw = value; }
		}
		/// <summary>
		/// The related device key is an integer, read through ConvertToInt. The paired EquipPsw is
		/// a plain string.
		/// </summary>
		private Int32? equipID;
		[ColumnAttribute("EquipID", "关联设备ID")]
		public Int32? EquipID
		{
			get { return this.equipID; }
			set { this.equipID = value; }
		}
		#endregion
		#region Constructor
		/// <summary>
		/// 空构造函数
		/// </summary>
		public PosParaSetEntity()
		{
		}
		/// <summary>
		/// 带DataRow参数的构造函数
		/// </summary>
		public PosParaSetEntity(DataRow dataRow)
		{
			// The returned reference is the same object, so discarding it loses nothing; the
			// properties are filled in place.
			GetFrom(dataRow);
		}
		/// <summary>
		/// 带DataReader参数的构造函数
		/// </summary>
		public PosParaSetEntity(IDataReader dataReader)
		{
			// The constructor does not call Read, so the reader must already be positioned on a
			// record, with Read having returned true. Otherwise the indexer lookups in GetFrom
			// have no current row to read from.
			GetFrom(dataReader);
		}
		/// <summary>
		/// 通过表格数据行构造参数
		/// </summary>
		/// <param name="dataTable">表格</param>
		public PosParaSetEntity(DataTable dataTable)
		{
			// GetSingle's null result for a null or empty table is discarded here. The constructed
			// object then still exists, but every property stays null.
			GetSingle(dataTable);
		}
		#endregion
	   
		#region ✔GetSingle(从表格中取得单条数据)
		/// <summary>
		/// 从表格中取得单条数据
		/// </summary>
		/// <param name="dataTable">表格</param>
		/// <returns>单条数据</returns>
		public PosParaSetEntity GetSingle(DataTable dataTable)
		{
			// A null table or one with zero rows returns null and leaves this instance untouched.
			// With three rows, only row 0 is copied and rows 1 and 2 are ignored.
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return null;
			}
			// The loop with an immediate break reads just the first row, which is the same as
			// reading Rows[0] once the count check above has passed.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				GetFrom(dataRow);
				// 只要第一条数据
				break;
			}
			// Returns this same instance rather than a copy, so any values left from an earlier
			// fill are overwritten by the first row's columns.
			return this;
		}
		#endregion

		#region ✔GetList(从表格中取得所有数据列表)
		/// <summary>
		/// 从表格中取得所有数据列表
		/// </summary>
		/// <param name="dataTable">表格</param>
		/// <returns>所有数据列表</returns>
		public List<PosParaSetEntity> GetList(DataTable dataTable)
		{
			// A new list is built on every call, and this instance's own properties are never read
			// or changed. The method uses the current object only as a way to reach the code.
			List<PosParaSetEntity> entityList = new List<PosParaSetEntity>();
			// The table must not be null, because Rows is read without a check. An empty table
			// gives an empty list rather than null.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// Each row gets its own entity through the DataRow constructor, so the entities in
				// the list share no state. A change to one entity does not affect the others.
				PosParaSetEntity posParaSetEntity = new PosParaSetEntity(dataRow);
				entityList.Add(posParaSetEntity);
			}
			return entityList;
		}
		#endregion

		#region ✔GetFrom(从数据表的一行中取得详细资料)
		/// <summary>
		/// 从数据表的一行中取得详细资料
		/// </summary>
		/// <param name="dataRow">记录行(数据表的一行)</param>
		/// <returns>详细实体资料</returns>
		public PosParaSetEntity GetFrom(DataRow dataRow)
		{
			// Each lookup uses the DataRow string indexer, which throws ArgumentException if the
			// table has no column with that name. Every Field column must therefore be present,
			// even ones the caller does not need.
			Id  = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]); 
			Code  = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]); 
			Name  = BaseBusinessLogic.ConvertToString(dataRow[FieldName]); 
			Number  = BaseBusinessLogic.ConvertToInt(dataRow[FieldNumber]); 
			AutoPrint  = BaseBusinessLogic.ConvertToInt(dataRow[FieldAutoPrint]); 
			BRate  = BaseBusinessLogic.ConvertToInt(dataRow[FieldBRate]); 
			Text  = BaseBusinessLogic.ConvertToString(dataRow[FieldText]); 
			PrintTitle  = BaseBusinessLogic.ConvertToString(dataRow[FieldPrintTitle]); 
			Voice  = BaseBusinessLogic.ConvertToInt(dataRow[FieldVoice]); 
			MenuPsw  = BaseBusinessLogic.ConvertToString(dataRow[FieldMenuPsw]); 
			Model  = BaseBusinessLogic.ConvertToInt(dataRow[FieldModel]); 
			// The converter is chosen by the property's type: ConvertToString for String,
			// ConvertToInt for Int32?, ConvertToDecimal here, and ConvertToDateTime for the two
			// dates. A new column needs a property, a Field name and a line here with the matching
			// converter.
			FixedMoney  = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFixedMoney]); 
			Enabled  = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]); 
			DeletionStateCode  = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]); 
			SortCode  = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]); 
			Description  = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]); 
			CreateOn  = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]); 
			CreateUserId  = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]); 
			CreateBy  = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]); 
			ModifiedOn  = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]); 
			ModifiedUserId  = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]); 
			ModifiedBy  = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]); 
			EquipPsw  = BaseBusinessLogic.ConvertToString(dataRow[FieldEquipPsw]); 
			EquipID  = BaseBusinessLogic.ConvertToInt(dataRow[FieldEquipID]); 
			// Returns this so the DataRow constructor and GetSingle can fill the current object
			// without creating another one.
			return this;
		}
		#endregion
		#region ✔GetFrom(从数据表的一行中取得详细资料)
		/// <summary>
		/// 从数据表的一行中取得详细资料
		/// </summary>
		/// <param name="dataReader">记录行(数据表的一行)</param>
		/// <returns>详细实体资料</returns>
		public PosParaSetEntity GetFrom(IDataReader dataReader)
		{
			// Reads only the reader's current record and never advances it. A caller loading
			// several rows must call Read before each GetFrom or before each new entity.
			Id  = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]); 
			Code  = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]); 
			Name  = BaseBusinessLogic.ConvertToString(dataReader[FieldName]); 
			Number  = BaseBusinessLogic.ConvertToInt(dataReader[FieldNumber]); 
			AutoPrint  = BaseBusinessLogic.ConvertToInt(dataReader[FieldAutoPrint]); 
			BRate  = BaseBusinessLogic.ConvertToInt(dataReader[FieldBRate]); 
			Text  = BaseBusinessLogic.ConvertToString(dataReader[FieldText]); 
			PrintTitle  = BaseBusinessLogic.ConvertToString(dataReader[FieldPrintTitle]); 
			Voice  = BaseBusinessLogic.ConvertToInt(dataReader[FieldVoice]); 
			MenuPsw  = BaseBusinessLogic.ConvertToString(dataReader[FieldMenuPsw]); 
			Model  = BaseBusinessLogic.ConvertToInt(dataReader[FieldModel]); 
			FixedMoney  = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFixedMoney]); 
			Enabled  = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]); 
			DeletionStateCode  = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]); 
			SortCode  = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]); 
			Description  = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]); 
			CreateOn  = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]); 
			CreateUserId  = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]); 
			CreateBy  = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]); 
			ModifiedOn  = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]); 
			ModifiedUserId  = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]); 
			ModifiedBy  = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]); 
			EquipPsw  = BaseBusinessLogic.ConvertToString(dataReader[FieldEquipPsw]); 
			EquipID  = BaseBusinessLogic.ConvertToInt(dataReader[FieldEquipID]); 
			return this;
		}
		#endregion

		#region Public Property Fields Of Table
		/// <summary>
		/// 表名
		/// </summary>
		[NonSerialized]
		public static string TableName = "PosParaSet";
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
		/// 机号
		/// </summary>
		[NonSerialized]
		public static string FieldNumber = "Number";
		/// <summary>
		/// 自动打印
		/// </summary>
		[NonSerialized]
		public static string FieldAutoPrint = "AutoPrint";
		/// <summary>
		/// 波特率
		/// </summary>
		[NonSerialized]
		public static string FieldBRate = "BRate";
		/// <summary>
		/// 显示信息
		/// </summary>
		[NonSerialized]
		public static string FieldText = "Text";
		/// <summary>
		/// 打印标题
		/// </summary>
		[NonSerialized]
		public static string FieldPrintTitle = "PrintTitle";
		/// <summary>
		/// 语音开启
		/// </summary>
		[NonSerialized]
		public static string FieldVoice = "Voice";
		/// <summary>
		/// 菜单密码
		/// </summary>
		[NonSerialized]
		public static string FieldMenuPsw = "MenuPsw";
		/// <summary>
		/// 工作模式
		/// </summary>
		[NonSerialized]
		public static string FieldModel = "Model";
		/// <summary>
		/// 定值金额
		/// </summary>
		[NonSerialized]
		public static string FieldFixedMoney = "FixedMoney";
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
		/// 设备密码
		/// </summary>
		[NonSerialized]
		public static string FieldEquipPsw = "EquipPsw";
		/// <summary>
		/// 关联设备ID
		/// </summary>
		[NonSerialized]
		public static string FieldEquipID = "EquipID";
		#endregion
	}
}
