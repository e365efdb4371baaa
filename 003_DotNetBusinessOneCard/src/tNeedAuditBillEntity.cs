/*
 * Holds one record of the t_NeedAuditBill table as a serializable object with a nullable field for
 * each column, and fills it from ADO.NET data. Each constructor that takes data hands it to a
 * loader: a DataRow or IDataReader goes to the matching GetFrom, and a DataTable goes to
 * GetSingle, which passes its first row to GetFrom(DataRow). GetFrom looks up every column by the
 * string in a public static Field member. It converts each value through a BaseBusinessLogic
 * helper that matches the property's type, so those strings, the property types and the real
 * column names must stay in step. GetList builds a fresh entity for each row and leaves the
 * instance it is called on untouched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using System.Xml.Schema;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// t_NeedAuditBill：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class tNeedAuditBillEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// Leaves every field null; callers can set properties directly or load the entity later
        /// through GetFrom or GetSingle.
        /// </summary>
        public tNeedAuditBillEntity() {}
        /// <summary>
        /// Loads from one row, so the row's table must contain every column named by the Field
        /// members, because GetFrom indexes each of them by name.
        /// </summary>
        public tNeedAuditBillEntity(DataRow dataRow){GetFrom(dataRow);}
        /// <summary>
        /// Reads only the reader's current record, so the reader must already be on a row, with
        /// Read having returned true before this runs.
        /// </summary>
        public tNeedAuditBillEntity(IDataReader dataReader){GetFrom(dataReader);}
        /// <summary>
        /// A constructor cannot return null, so when the table is null or empty the null result of
        /// GetSingle is dropped and the new entity keeps all fields null instead of signalling that
        /// nothing was found.
        /// </summary>
        public tNeedAuditBillEntity(DataTable dataTable){GetSingle(dataTable);}
        #endregion

        #region 私有变量
        /// <summary>
        /// Value-type columns use nullable types so that a record can hold no value for them, and
        /// the declared type of each field decides which converter GetFrom applies to its column.
        /// </summary>
        private int? id;
        private string code;
        private string name;
        /// <summary>
        /// The ticket number is kept as a string while the kind and order numbers next to it are
        /// int?, so GetFrom converts this column with ConvertToString and not ConvertToInt.
        /// </summary>
        private string cardno;
        private int? kind_no;
        private int? orderno;
        private int? type;
        private int? auditState;
        private DateTime? auditDate;
        private int? auditUserId;
        private int? billID2;
        private int? billID;
        private int? enabled;
        private int? deletionStateCode;
        private int? sortCode;
        private string description;
        private DateTime? createOn;
        /// <summary>
        /// The creator and modifier ids are strings, while AuditUserId is int?, so the two kinds of
        /// user reference pass through different converters when loaded.
        /// </summary>
        private string createUserId;
        private string createBy;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        #endregion

        #region 公共属性
        /// <summary>
        /// 主键
        /// </summary>                
        [ColumnAttribute("Id","主键")]
        public int? Id
        {
            // Every property is a plain pass-through to its backing field with no validation or
            // change tracking, and the first ColumnAttribute argument on each equals the value of
            // its Field member below.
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
        [ColumnAttribute("Code","编号")]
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
        [ColumnAttribute("Name","名称")]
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
        /// 门票号码
        /// </summary>                
        [ColumnAttribute("Cardno","门票号码")]
        public string Cardno
        {
            get
            {
                return cardno;
            }
			set
			{
                cardno = value;
			}
        }
        /// <summary>
        /// 票类编号
        /// </summary>                
        [ColumnAttribute("Kind_no","票类编号")]
        public int? Kind_no
        {
            get
            {
                return kind_no;
            }
			set
			{
                kind_no = value;
			}
        }
        /// <summary>
        /// 售票单号
        /// </summary>                
        [ColumnAttribute("Orderno","售票单号")]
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
        /// 表单类型
        /// </summary>                
        [ColumnAttribute("Type","表单类型")]
        public int? Type
        {
            get
            {
                return type;
            }
			set
			{
                type = value;
			}
        }
        /// <summary>
        /// 审核状态
        /// </summary>                
        [ColumnAttribute("AuditState","审核状态")]
        public int? AuditState
        {
            // The setter stores any int? as given, including null, and checks no range of allowed
            // states.
            get
            {
                return auditState;
            }
			set
			{
                auditState = value;
			}
        }
        /// <summary>
        /// 审核时间
        /// </summary>                
        [ColumnAttribute("AuditDate","审核时间")]
        public DateTime? AuditDate
        {
            get
            {
                return auditDate;
            }
			set
			{
                auditDate = value;
			}
        }
        /// <summary>
        /// 审核人
        /// </summary>                
        [ColumnAttribute("AuditUserId","审核人")]
        public int? AuditUserId
        {
            get
            {
                return auditUserId;
            }
			set
			{
                auditUserId = value;
			}
        }
        /// <summary>
        /// 废弃
        /// </summary>                
        [ColumnAttribute("BillID2","废弃")]
        public int? BillID2
        {
            // This column is still read by both GetFrom overloads like every other, so it must
            // stay in the table or loading from a DataRow throws.
            get
            {
                return billID2;
            }
			set
			{
                billID2 = value;
			}
        }
        /// <summary>
        /// 记录ID
        /// </summary>                
        [ColumnAttribute("BillID","记录ID")]
        public int? BillID
        {
            get
            {
                return billID;
            }
			set
			{
                billID = value;
			}
        }
        /// <summary>
        /// 有效
        /// </summary>                
        [ColumnAttribute("Enabled","有效")]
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
        /// 删除标记
        /// </summary>                
        [ColumnAttribute("DeletionStateCode","删除标记")]
        public int? DeletionStateCode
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
        /// <summary>
        /// 排序码
        /// </summary>                
        [ColumnAttribute("SortCode","排序码")]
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
        /// 备注
        /// </summary>                
        [ColumnAttribute("Description","备注")]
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
        [ColumnAttribute("CreateOn","创建日期")]
        public DateTime? CreateOn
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
        /// <summary>
        /// 创建用户主键
        /// </summary>                
        [ColumnAttribute("CreateUserId","创建用户主键")]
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
        [ColumnAttribute("CreateBy","创建用户")]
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
        [ColumnAttribute("ModifiedOn","修改日期")]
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
        [ColumnAttribute("ModifiedUserId","修改用户主键")]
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
        [ColumnAttribute("ModifiedBy","修改用户")]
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

        #region 公共方法
        /// <summary>
        /// 取得单个实体对象
        /// </summary>
        /// <param name="dataTable">数据库表</param>
        public tNeedAuditBillEntity GetSingle(DataTable dataTable)
        {
			// A null table and a table with no rows are treated the same way: null is returned and
			// this instance keeps whatever values it already had.
			if(dataTable == null || dataTable.Rows.Count == 0 )
			{
				return null;
			}
			// The break means only the first row is loaded; with three rows, row 0 fills this
			// instance and rows 1 and 2 are ignored.
			foreach(DataRow objDataRow in dataTable.Rows)
			{
				GetFrom(objDataRow);
				break;
			}
			// Returns this instance itself, so the caller and this object refer to the same loaded
			// state.
			return this;
        }
        /// <summary>
        /// 返回实体对象集合
        /// </summary>
        /// <param name="dataTable">数据库表</param>
        public List<tNeedAuditBillEntity> GetList(DataTable dataTable)
        {
			// Each row becomes a separate new entity through the DataRow constructor, so the
			// instance GetList is called on is neither read nor changed; a two-row table gives a
			// two-element list and an empty table gives an empty list.
			List<tNeedAuditBillEntity> springEntityList = new List<tNeedAuditBillEntity>();
			// The table must not be null, because its Rows collection is read here with no check,
			// unlike in GetSingle.
			foreach(DataRow objDataRow in dataTable.Rows)
			{
				springEntityList.Add(new tNeedAuditBillEntity(objDataRow));
			}
			return springEntityList;
        }
        /// <summary>
        /// 从DataRow对象加载实体对象属性
        /// </summary>
        /// <param name="dataRow">包含数据的数据行</param>
        /// <returns>实体对象</returns>
        public tNeedAuditBillEntity GetFrom(DataRow dataRow)
        {
			// Each column is fetched by the string in its Field member, and DataRow throws
			// ArgumentException for a name its table lacks. Nothing here catches that, so a
			// failure partway through leaves the properties assigned before it already
			// overwritten.
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
			Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
			Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
			Type = BaseBusinessLogic.ConvertToInt(dataRow[FieldType]);
			AuditState = BaseBusinessLogic.ConvertToInt(dataRow[FieldAuditState]);
			// Date columns go through ConvertToDateTime into DateTime? properties; each assignment
			// stands alone, so the order of these lines carries no meaning.
			AuditDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldAuditDate]);
			AuditUserId = BaseBusinessLogic.ConvertToInt(dataRow[FieldAuditUserId]);
			BillID2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillID2]);
			BillID = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillID]);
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
			// Returns the same instance, and the constructors and GetSingle ignore this result and
			// use the object directly.
			return this;
        }
        /// <summary>
        /// 从IDataReader对象加载实体对象属性
        /// </summary>
        /// <param name="dataReader">包含数据的IDataReader</param>
        /// <returns>实体对象</returns>
        public tNeedAuditBillEntity GetFrom(IDataReader dataReader)
        {
			// Mirrors GetFrom(DataRow) column for column, so adding or removing a column means
			// editing both loaders, the fields, the properties and the Field members together;
			// what an unknown name does here depends on the reader's provider.
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
			Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
			Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
			Type = BaseBusinessLogic.ConvertToInt(dataReader[FieldType]);
			AuditState = BaseBusinessLogic.ConvertToInt(dataReader[FieldAuditState]);
			AuditDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldAuditDate]);
			AuditUserId = BaseBusinessLogic.ConvertToInt(dataReader[FieldAuditUserId]);
			BillID2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillID2]);
			BillID = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillID]);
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
        
        #region 公共静态成员
		/// <summary>
		/// The table and column names are public static fields that are not readonly, so
		/// reassigning one at run time changes what every instance of this class loads from then
		/// on.
		/// </summary>
		[NonSerialized]
        public static string TableName = "t_NeedAuditBill";
		/// <summary>
		/// Each Field member holds the exact column name that both GetFrom overloads pass to the
		/// indexer. The values equal the property names, but renaming a property does not rename
		/// its column.
		/// </summary>
		[NonSerialized]
        public static string FieldId = "Id";
		[NonSerialized]
        public static string FieldCode = "Code";
		[NonSerialized]
        public static string FieldName = "Name";
		[NonSerialized]
        public static string FieldCardno = "Cardno";
		[NonSerialized]
        public static string FieldKind_no = "Kind_no";
		[NonSerialized]
        public static string FieldOrderno = "Orderno";
		[NonSerialized]
        public static string FieldType = "Type";
		[NonSerialized]
        public static string FieldAuditState = "AuditState";
		[NonSerialized]
        public static string FieldAuditDate = "AuditDate";
		[NonSerialized]
        public static string FieldAuditUserId = "AuditUserId";
		[NonSerialized]
        public static string FieldBillID2 = "BillID2";
		[NonSerialized]
        public static string FieldBillID = "BillID";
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
