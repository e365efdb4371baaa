/*
 * Holds one row of the people table as typed nullable properties and fills them from ADO.NET
 * sources. The DataRow and IDataReader constructors call the matching GetFrom overload, which
 * looks up each column by its static Field name constant and converts it through a
 * BaseBusinessLogic helper. The DataTable constructor goes through GetSingle, which reads only the
 * first row, while GetList builds a separate entity per row rather than filling the instance it is
 * called on. Each public property reads or writes its private backing field, so an entity's state
 * is whatever the last GetFrom call or setter left there.
 */
using System;
using System.Data;
using DotNet.Business;
using DotNet.Utilities;
using System.Collections.Generic;
namespace DotNet.Business.OneCard{
	/// <summary>
	/// peopleEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class peopleEntity:BaseEntity
	{
		#region 构造函数
		/// <summary>
		/// Leaves every backing field at null, so all properties read as null until GetFrom or a
		/// setter fills them.
		/// </summary>
		public peopleEntity()
		{}
		/// <summary>
		/// Delegates to GetFrom(DataRow), so the row must carry every column named by the Field
		/// constants.
		/// </summary>
		public peopleEntity(DataRow dataRow)
		{
			this.GetFrom(dataRow);
		}
		/// <summary>
		/// Reads the reader's current record and does not advance it, so the caller must already
		/// have called Read() and got true before constructing.
		/// </summary>
		public peopleEntity(IDataReader dataReader)
		{
			this.GetFrom(dataReader);
		}
		/// <summary>
		/// The value returned by GetSingle is discarded, so a null or zero-row table still produces
		/// an object whose properties are all null; callers must check the table themselves, or
		/// test a value such as Id, to know whether a row was read.
		/// </summary>
		public peopleEntity(DataTable dataTable)
		{
			GetSingle(dataTable);
		}
		#endregion
		#region 方法
		/// <summary>
		/// Returns null without touching any field when the table is null or has no rows; otherwise
		/// it copies the first row into this instance and returns this, so the result and the
		/// object it was called on are the same reference.
		/// </summary>
		public peopleEntity GetSingle(DataTable dataTable)
		{
			if(dataTable == null || dataTable.Rows.Count==0)
			{
				return null;
			}
			else
			{
				// The loop only serves to take the first row: with a three-row table, row 0 goes
				// through GetFrom and the break skips rows 1 and 2.
				foreach (DataRow dataRow in dataTable.Rows)
				{
					GetFrom(dataRow);
					break;
				}
				return this;
			}
		}
		/// <summary>
		/// Builds a fresh entity for each row in table order and leaves the instance it is called
		/// on unchanged; an empty table gives an empty list, and the table must be non-null because
		/// its Rows are read directly.
		/// </summary>
		public List<peopleEntity> GetList(DataTable dataTable)
		{
			List<peopleEntity> list=new List<peopleEntity>();
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// Each element is a separate object, so a table of 3 rows yields 3 distinct
				// entities, none of them this.
				list.Add(new peopleEntity(dataRow));
			}
			return list;
		}
		/// <summary>
		/// 得到数据
		/// </summary>
		public peopleEntity GetFrom(DataRow dataRow)
		{
			// Each column is looked up by the name in its Field constant, so the row must contain
			// all 23 of them. The converter on each line is picked by the property's declared
			// type: ConvertToInt for int?, ConvertToString for string and ConvertToDateTime for
			// DateTime?. Changing a property's type means changing its converter here and in the
			// IDataReader overload.
			this.Id = BaseBusinessLogic.ConvertToInt(dataRow[peopleEntity.FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldName]);
			this.Birthday = BaseBusinessLogic.ConvertToDateTime(dataRow[peopleEntity.FieldBirthday]);
			this.Sex = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldSex]);
			this.Creditno = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldCreditno]);
			this.Phone = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldPhone]);
			this.Addr = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldAddr]);
			this.Email = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldEmail]);
			this.Dept_id = BaseBusinessLogic.ConvertToInt(dataRow[peopleEntity.FieldDept_id]);
			this.Edu = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldEdu]);
			this.CardNo = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldCardNo]);
			this.Photo_ID = BaseBusinessLogic.ConvertToInt(dataRow[peopleEntity.FieldPhoto_ID]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[peopleEntity.FieldSortCode]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[peopleEntity.FieldDeletionStateCode]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[peopleEntity.FieldEnabled]);
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[peopleEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[peopleEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[peopleEntity.FieldModifiedBy]);
			// Returns the same instance, so the call can be used as an expression.
			return this;
		}
		/// <summary>
		/// 得到数据
		/// </summary>
		public peopleEntity GetFrom(IDataReader dataReader)
		{
			// Mirrors GetFrom(DataRow) column for column against the reader's current record. A
			// column added to one overload has to be added to the other, or entities built from a
			// DataRow and from a reader will differ.
			this.Id = BaseBusinessLogic.ConvertToInt(dataReader[peopleEntity.FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldName]);
			this.Birthday = BaseBusinessLogic.ConvertToDateTime(dataReader[peopleEntity.FieldBirthday]);
			this.Sex = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldSex]);
			this.Creditno = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldCreditno]);
			this.Phone = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldPhone]);
			this.Addr = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldAddr]);
			this.Email = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldEmail]);
			this.Dept_id = BaseBusinessLogic.ConvertToInt(dataReader[peopleEntity.FieldDept_id]);
			this.Edu = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldEdu]);
			this.CardNo = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldCardNo]);
			this.Photo_ID = BaseBusinessLogic.ConvertToInt(dataReader[peopleEntity.FieldPhoto_ID]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[peopleEntity.FieldSortCode]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[peopleEntity.FieldDeletionStateCode]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[peopleEntity.FieldEnabled]);
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[peopleEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[peopleEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[peopleEntity.FieldModifiedBy]);
			return this;
		}
		#endregion

		#region 自动提取数据库字段的描述信息
		/// <summary>
		/// Both GetFrom overloads use these public static names as column keys. They are shared by
		/// every instance and are not readonly, so reassigning one at run time changes which column
		/// every later GetFrom reads. TableName holds the table or view name.
		/// </summary>
		[NonSerialized]
		public static string TableName="people";//表、视图名称
		/// <summary>
		/// 主键
		/// </summary>
		[NonSerialized]
		public static string FieldId="Id";
		/// <summary>
		/// 编号
		/// </summary>
		[NonSerialized]
		public static string FieldCode="Code";
		/// <summary>
		/// 名称
		/// </summary>
		[NonSerialized]
		public static string FieldName="Name";
		/// <summary>
		/// 出生日期
		/// </summary>
		[NonSerialized]
		public static string FieldBirthday="Birthday";
		/// <summary>
		/// 性别
		/// </summary>
		[NonSerialized]
		public static string FieldSex="Sex";
		/// <summary>
		/// creditno
		/// </summary>
		[NonSerialized]
		public static string FieldCreditno="Creditno";
		/// <summary>
		/// 联系电话
		/// </summary>
		[NonSerialized]
		public static string FieldPhone="Phone";
		/// <summary>
		/// 地址
		/// </summary>
		[NonSerialized]
		public static string FieldAddr="Addr";
		/// <summary>
		/// 电子邮箱
		/// </summary>
		[NonSerialized]
		public static string FieldEmail="Email";
		/// <summary>
		/// 部门ID
		/// </summary>
		[NonSerialized]
		public static string FieldDept_id="Dept_id";
		/// <summary>
		/// 教育程度
		/// </summary>
		[NonSerialized]
		public static string FieldEdu="Edu";
		/// <summary>
		/// 当前会员卡号
		/// </summary>
		[NonSerialized]
		public static string FieldCardNo="CardNo";
		/// <summary>
		/// 图片表ID
		/// </summary>
		[NonSerialized]
		public static string FieldPhoto_ID="Photo_ID";
		/// <summary>
		/// 顺序码
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode="SortCode";
		/// <summary>
		/// 删除标记
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode="DeletionStateCode";
		/// <summary>
		/// 有效
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled="Enabled";
		/// <summary>
		/// 备注
		/// </summary>
		[NonSerialized]
		public static string FieldDescription="Description";
		/// <summary>
		/// 创建日期
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn="CreateOn";
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId="CreateUserId";
		/// <summary>
		/// 创建用户
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy="CreateBy";
		/// <summary>
		/// 修改日期
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn="ModifiedOn";
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId="ModifiedUserId";
		/// <summary>
		/// 修改用户
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy="ModifiedBy";
		#endregion

		#region 私有变量
		/// <summary>
		/// Backing fields for the properties below. All are reference or nullable types, so each
		/// starts as null until it is assigned.
		/// </summary>
		private int? id;
		private string code;
		private string name;
		private DateTime? birthday;
		private string sex;
		private string creditno;
		private string phone;
		private string addr;
		private string email;
		/// <summary>
		/// deptId backs Dept_id and photoId backs Photo_ID; the other fields are the camel-case
		/// form of their property's name.
		/// </summary>
		private int? deptId;
		private string edu;
		private string cardNo;
		private int? photoId;
		private int? sortCode;
		private int? deletionStateCode;
		private int? enabled;
		private string description;
		private DateTime? createOn;
		private string createUserId;
		private string createBy;
		private DateTime? modifiedOn;
		private string modifiedUserId;
		private string modifiedBy;
		#endregion
		#region 属性
		/// <summary>
		/// 主键
		/// </summary>
		[Column("Id","主键")]
		public int? Id
		{
			// Plain pass-through accessors: no validation or conversion happens here, so any
			// value, including null, is stored as given.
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
		[Column("Code","编号")]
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
		[Column("Name","名称")]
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
		/// 出生日期
		/// </summary>
		[Column("Birthday","出生日期")]
		public DateTime? Birthday
		{
			get
			{
				return birthday;
			}
			set
			{
				birthday = value;
			}
		}
		/// <summary>
		/// 性别
		/// </summary>
		[Column("Sex","性别")]
		public string Sex
		{
			get
			{
				return sex;
			}
			set
			{
				sex = value;
			}
		}
		/// <summary>
		/// creditno
		/// </summary>
		[Column("Creditno","creditno")]
		public string Creditno
		{
			get
			{
				return creditno;
			}
			set
			{
				creditno = value;
			}
		}
		/// <summary>
		/// 联系电话
		/// </summary>
		[Column("Phone","联系电话")]
		public string Phone
		{
			get
			{
				return phone;
			}
			set
			{
				phone = value;
			}
		}
		/// <summary>
		/// 地址
		/// </summary>
		[Column("Addr","地址")]
		public string Addr
		{
			get
			{
				return addr;
			}
			set
			{
				addr = value;
			}
		}
		/// <summary>
		/// 电子邮箱
		/// </summary>
		[Column("Email","电子邮箱")]
		public string Email
		{
			get
			{
				return email;
			}
			set
			{
				email = value;
			}
		}
		/// <summary>
		/// 部门ID
		/// </summary>
		[Column("Dept_id","部门ID")]
		public int? Dept_id
		{
			// Exposes deptId under the column spelling Dept_id, which is also the key GetFrom
			// reads through FieldDept_id.
			get
			{
				return deptId;
			}
			set
			{
				deptId = value;
			}
		}
		/// <summary>
		/// 教育程度
		/// </summary>
		[Column("Edu","教育程度")]
		public string Edu
		{
			get
			{
				return edu;
			}
			set
			{
				edu = value;
			}
		}
		/// <summary>
		/// 当前会员卡号
		/// </summary>
		[Column("CardNo","当前会员卡号")]
		public string CardNo
		{
			get
			{
				return cardNo;
			}
			set
			{
				cardNo = value;
			}
		}
		/// <summary>
		/// 图片表ID
		/// </summary>
		[Column("Photo_ID","图片表ID")]
		public int? Photo_ID
		{
			// Exposes photoId under the column spelling Photo_ID, matching FieldPhoto_ID.
			get
			{
				return photoId;
			}
			set
			{
				photoId = value;
			}
		}
		/// <summary>
		/// 顺序码
		/// </summary>
		[Column("SortCode","顺序码")]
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
		[Column("DeletionStateCode","删除标记")]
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
		/// 有效
		/// </summary>
		[Column("Enabled","有效")]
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
		/// 备注
		/// </summary>
		[Column("Description","备注")]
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
		[Column("CreateOn","创建日期")]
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
		[Column("CreateUserId","创建用户主键")]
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
		[Column("CreateBy","创建用户")]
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
		[Column("ModifiedOn","修改日期")]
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
		[Column("ModifiedUserId","修改用户主键")]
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
		[Column("ModifiedBy","修改用户")]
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
	}
}
