/*
 * Maps rows of the PreCard table onto a typed, serializable entity with one nullable property per
 * column. The two GetFrom overloads copy every column into its property, looking each one up by
 * the public static Field* name strings and converting the raw value with the BaseBusinessLogic
 * helper that matches the property type. The DataRow, IDataReader and DataTable constructors hand
 * their work to GetFrom or GetSingle. GetSingle fills the current instance from the first row
 * only, while GetList builds a new entity for each row. The static name fields are public and not
 * readonly, so reassigning one changes the lookup used by every instance.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// PreCard
	/// 预制卡
	/// </summary>
	[Serializable]
	public class PreCardEntity: BaseEntity
	{
		#region 构造函数
		/// <summary>
		/// Leaves every property null, because every backing field is either a nullable value type
		/// or a string; callers fill it through the setters or by calling GetFrom later.
		/// </summary>
		public PreCardEntity()
		{
		}
		
		/// <summary>
		/// Builds an entity from a single row by delegating to GetFrom(DataRow), so every column
		/// listed there must exist in the row's table.
		/// </summary>
		public PreCardEntity(DataRow dataRow)
		{
			// GetFrom returns this, and that return value is ignored here because the constructor
			// is already filling the new instance.
			this.GetFrom(dataRow);
		}
		
		/// <summary>
		/// Reads whatever record the reader is positioned on; the caller must already have called
		/// Read() and received true, because the IDataReader indexer only sees the current record.
		/// </summary>
		public PreCardEntity(IDataReader dataReader)
		{
			// The reader is neither advanced nor closed here, so the caller keeps ownership of it
			// and its position.
			this.GetFrom(dataReader);
		}
		
		/// <summary>
		/// Fills the new instance from the first row of the table. A constructor cannot return
		/// null, so when the table is null or empty the null that GetSingle returns is discarded
		/// and the object is left with every property null.
		/// </summary>
		public PreCardEntity(DataTable dataTable)
		{
			// The result of GetSingle is ignored; on success it is this same instance.
			this.GetSingle(dataTable);
		}
		#endregion
		
		#region GetSingle
		/// <summary>
		/// Fills this instance from the first row and returns this, so the result can be chained or
		/// compared with null. For a null or empty table it returns null and leaves the current
		/// property values untouched. Example: for a table of 3 rows only row 0 is read, and rows 1
		/// and 2 are ignored.
		/// </summary>
		public PreCardEntity GetSingle(DataTable dataTable)
		{
			// The null test comes first, so with a null table the check short-circuits before Rows
			// is touched.
			if (dataTable == null || dataTable.Rows.Count == 0)
            {
				return null;
            }
			
			// A foreach loop is used only to reach the first row; the break below stops it after
			// one pass.
			foreach (DataRow dataRow in dataTable.Rows)
            {
				this.GetFrom(dataRow);
				// Without this break every row would be read into the same instance in turn, and
				// the last row's values would win.
				break;
            }
			return this;
		}
		#endregion
		
		#region GetList
		/// <summary>
		/// Converts every row of the table into its own new PreCardEntity, in row order, and does
		/// not read or change the instance it is called on. An empty table gives an empty list.
		/// Unlike GetSingle there is no null check, so the caller must pass a non-null table.
		/// </summary>
		public System.Collections.Generic.List<PreCardEntity> GetList(DataTable dataTable)
		{
			// The list is created before the loop, so an empty table still returns an empty list
			// rather than null.
			System.Collections.Generic.List<PreCardEntity> preCardEntityList = new System.Collections.Generic.List<PreCardEntity>();
			foreach (DataRow dataRow in dataTable.Rows)
            {
				// Each element goes through the DataRow constructor, so each row is converted by
				// the same GetFrom(DataRow) mapping used for single rows.
				preCardEntityList.Add(new PreCardEntity(dataRow));
            }
			return preCardEntityList;
		}
		#endregion

		#region GetFrom
		/// <summary>
		/// Overwrites every property of this instance from the row, so reusing an instance replaces
		/// all earlier values rather than merging them. Each raw cell is passed to the
		/// BaseBusinessLogic converter that matches the property type: int, string, DateTime or
		/// decimal. The DataRow indexer throws an ArgumentException if a named column is not in the
		/// row's table, so the table must carry all the columns assigned below. The method returns
		/// this so it can be chained.
		/// </summary>
		public PreCardEntity GetFrom(DataRow dataRow)
		{
			// Column names are read from the static Field* fields each time this runs, so a
			// changed field value takes effect on the next call.
			this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]); 
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]); 
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]); 
			this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]); 
			this.People_id = BaseBusinessLogic.ConvertToString(dataRow[FieldPeople_id]); 
			this.Cipher = BaseBusinessLogic.ConvertToString(dataRow[FieldCipher]); 
			// DateTime columns such as this one go through ConvertToDateTime, matching the
			// nullable DateTime property type.
			this.Makedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldMakedate]); 
			this.Starttime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldStarttime]); 
			this.Endtime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEndtime]); 
			this.Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]); 
			this.Allowtimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowtimes]); 
			this.Condition = BaseBusinessLogic.ConvertToInt(dataRow[FieldCondition]); 
			this.Makeuser = BaseBusinessLogic.ConvertToString(dataRow[FieldMakeuser]); 
			this.Saletimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaletimes]); 
			// The four money columns (Price, Rec_money, Orgprice, Will_money) each go through
			// ConvertToDecimal on their own; no value is derived from another here.
			this.Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]); 
			this.Rec_money = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRec_money]); 
			this.Orgprice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldOrgprice]); 
			this.Will_money = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldWill_money]); 
			this.Premakedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldPremakedate]); 
			this.Lostdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLostdate]); 
			this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]); 
			this.LevelStatus = BaseBusinessLogic.ConvertToInt(dataRow[FieldLevelStatus]); 
			this.LevelUser1 = BaseBusinessLogic.ConvertToString(dataRow[FieldLevelUser1]); 
			this.Leveldate1 = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLeveldate1]); 
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]); 
			// DeletionStateCode and Enabled are stored as nullable ints rather than booleans, so
			// the raw column value passes through ConvertToInt like any other integer.
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]); 
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]); 
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]); 
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]); 
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]); 
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]); 
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]); 
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]); 
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// Returning this lets callers write new PreCardEntity().GetFrom(row) as a single
			// expression.
			return this;
		}
		#endregion

		#region GetFrom
		/// <summary>
		/// Mirrors GetFrom(DataRow) for a forward-only reader. It uses the same columns in the same
		/// order with the same converters, so when a column is added or removed both overloads must
		/// change together or the two sources will fill different properties. It reads only the
		/// reader's current record. A column name the reader does not expose makes its name indexer
		/// throw.
		/// </summary>
		public PreCardEntity GetFrom(IDataReader dataReader)
		{
			// Every read here uses the name indexer, so the column order in the query does not
			// matter; only the names must match the Field* values.
			this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]); 
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]); 
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]); 
			this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]); 
			this.People_id = BaseBusinessLogic.ConvertToString(dataReader[FieldPeople_id]); 
			this.Cipher = BaseBusinessLogic.ConvertToString(dataReader[FieldCipher]); 
			this.Makedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldMakedate]); 
			this.Starttime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldStarttime]); 
			this.Endtime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEndtime]); 
			this.Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]); 
			this.Allowtimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowtimes]); 
			this.Condition = BaseBusinessLogic.ConvertToInt(dataReader[FieldCondition]); 
			this.Makeuser = BaseBusinessLogic.ConvertToString(dataReader[FieldMakeuser]); 
			this.Saletimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaletimes]); 
			this.Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]); 
			this.Rec_money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRec_money]); 
			this.Orgprice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldOrgprice]); 
			this.Will_money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldWill_money]); 
			this.Premakedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldPremakedate]); 
			// Lostdate is read the same way as the other dates, so a row holds whatever the column
			// contains without any check against Starttime or Endtime.
			this.Lostdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLostdate]); 
			this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]); 
			this.LevelStatus = BaseBusinessLogic.ConvertToInt(dataReader[FieldLevelStatus]); 
			this.LevelUser1 = BaseBusinessLogic.ConvertToString(dataReader[FieldLevelUser1]); 
			this.Leveldate1 = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLeveldate1]); 
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]); 
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]); 
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]); 
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]); 
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]); 
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]); 
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]); 
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]); 
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]); 
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			// The reader is left on the same record; moving to the next row is up to the caller.
			return this;
		}
		#endregion

		#region 表名
		/// <summary>
		/// 表名
		/// </summary>
		[NonSerialized]
		public static string TableName = "PreCard";
		#endregion

		#region 表字段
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
		/// 员工卡人员ID
		/// </summary>
		[NonSerialized]
		public static string FieldPeople_id = "People_id";
		/// <summary>
		/// 员工卡密码
		/// </summary>
		[NonSerialized]
		public static string FieldCipher = "Cipher";
		/// <summary>
		/// 售票时间
		/// </summary>
		[NonSerialized]
		public static string FieldMakedate = "Makedate";
		/// <summary>
		/// 有效期开始
		/// </summary>
		[NonSerialized]
		public static string FieldStarttime = "Starttime";
		/// <summary>
		/// 有效期结束
		/// </summary>
		[NonSerialized]
		public static string FieldEndtime = "Endtime";
		/// <summary>
		/// 票卡类
		/// </summary>
		[NonSerialized]
		public static string FieldKind_no = "Kind_no";
		/// <summary>
		/// 准入次数
		/// </summary>
		[NonSerialized]
		public static string FieldAllowtimes = "Allowtimes";
		/// <summary>
		/// 预制售票状态
		/// </summary>
		[NonSerialized]
		public static string FieldCondition = "Condition";
		/// <summary>
		/// 当前持票人
		/// </summary>
		[NonSerialized]
		public static string FieldMakeuser = "Makeuser";
		/// <summary>
		/// 人次
		/// </summary>
		[NonSerialized]
		public static string FieldSaletimes = "Saletimes";
		/// <summary>
		/// 售票价格
		/// </summary>
		[NonSerialized]
		public static string FieldPrice = "Price";
		/// <summary>
		/// 实收金额
		/// </summary>
		[NonSerialized]
		public static string FieldRec_money = "Rec_money";
		/// <summary>
		/// 原价
		/// </summary>
		[NonSerialized]
		public static string FieldOrgprice = "Orgprice";
		/// <summary>
		/// 应收金额
		/// </summary>
		[NonSerialized]
		public static string FieldWill_money = "Will_money";
		/// <summary>
		/// 预制时间
		/// </summary>
		[NonSerialized]
		public static string FieldPremakedate = "Premakedate";
		/// <summary>
		/// 挂失时间
		/// </summary>
		[NonSerialized]
		public static string FieldLostdate = "Lostdate";
		/// <summary>
		/// 售票单号
		/// </summary>
		[NonSerialized]
		public static string FieldOrderno = "Orderno";
		/// <summary>
		/// 领票状态
		/// </summary>
		[NonSerialized]
		public static string FieldLevelStatus = "LevelStatus";
		/// <summary>
		/// 领票人
		/// </summary>
		[NonSerialized]
		public static string FieldLevelUser1 = "LevelUser1";
		/// <summary>
		/// 领票时间
		/// </summary>
		[NonSerialized]
		public static string FieldLeveldate1 = "Leveldate1";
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

		#region private属性字段
		/// <summary>
		/// 主键 (int)
		/// </summary>
		private int? id;
		/// <summary>
		/// 编号 (string)
		/// </summary>
		private string code;
		/// <summary>
		/// 名称 (string)
		/// </summary>
		private string name;
		/// <summary>
		/// 票号 (string)
		/// </summary>
		private string cardno;
		/// <summary>
		/// 员工卡人员ID (string)
		/// </summary>
		private string peopleId;
		/// <summary>
		/// 员工卡密码 (string)
		/// </summary>
		private string cipher;
		/// <summary>
		/// 售票时间 (DateTime)
		/// </summary>
		private DateTime? makedate;
		/// <summary>
		/// 有效期开始 (DateTime)
		/// </summary>
		private DateTime? starttime;
		/// <summary>
		/// 有效期结束 (DateTime)
		/// </summary>
		private DateTime? endtime;
		/// <summary>
		/// 票卡类 (int)
		/// </summary>
		private int? kindNo;
		/// <summary>
		/// 准入次数 (int)
		/// </summary>
		private int? allowtimes;
		/// <summary>
		/// 预制售票状态 (int)
		/// </summary>
		private int? condition;
		/// <summary>
		/// 当前持票人 (string)
		/// </summary>
		private string makeuser;
		/// <summary>
		/// 人次 (int)
		/// </summary>
		private int? saletimes;
		/// <summary>
		/// 售票价格 (decimal)
		/// </summary>
		private decimal? price;
		/// <summary>
		/// 实收金额 (decimal)
		/// </summary>
		private decimal? recMoney;
		/// <summary>
		/// 原价 (decimal)
		/// </summary>
		private decimal? orgprice;
		/// <summary>
		/// 应收金额 (decimal)
		/// </summary>
		private decimal? willMoney;
		/// <summary>
		/// 预制时间 (DateTime)
		/// </summary>
		private DateTime? premakedate;
		/// <summary>
		/// 挂失时间 (DateTime)
		/// </summary>
		private DateTime? lostdate;
		/// <summary>
		/// 售票单号 (int)
		/// </summary>
		private int? orderno;
		/// <summary>
		/// 领票状态 (int)
		/// </summary>
		private int? levelStatus;
		/// <summary>
		/// 领票人 (string)
		/// </summary>
		private string levelUser1;
		/// <summary>
		/// 领票时间 (DateTime)
		/// </summary>
		private DateTime? leveldate1;
		/// <summary>
		/// 顺序码 (int)
		/// </summary>
		private int? sortCode;
		/// <summary>
		/// 删除标记 (int)
		/// </summary>
		private int? deletionStateCode;
		/// <summary>
		/// 有效 (int)
		/// </summary>
		private int? enabled;
		/// <summary>
		/// 备注 (string)
		/// </summary>
		private string description;
		/// <summary>
		/// 创建日期 (DateTime)
		/// </summary>
		private DateTime? createOn;
		/// <summary>
		/// 创建用户主键 (string)
		/// </summary>
		private string createUserId;
		/// <summary>
		/// 创建用户 (string)
		/// </summary>
		private string createBy;
		/// <summary>
		/// 修改日期 (DateTime)
		/// </summary>
		private DateTime? modifiedOn;
		/// <summary>
		/// 修改用户主键 (string)
		/// </summary>
		private string modifiedUserId;
		/// <summary>
		/// 修改用户 (string)
		/// </summary>
		private string modifiedBy;
		#endregion
		#region public属性字段
		/// <summary>
		/// 主键 (int)
		/// </summary>
		[ColumnAttribute("Id", "主键")]
		public int? Id
		{
			// The key starts as null and stays null until GetFrom or the setter assigns it, so a
			// newly constructed entity can be told apart from one loaded from a row.
			get
			{
				return this.id;
			}
			// The setter stores the value as given, with no range or uniqueness check.
			set
			{
				this.id = value;
			}
        }
		
		/// <summary>
		/// 编号 (string)
		/// </summary>
		[ColumnAttribute("Code", "编号")]
		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{
				this.code = value;
			}
        }
		
		/// <summary>
		/// 名称 (string)
		/// </summary>
		[ColumnAttribute("Name", "名称")]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
        }
		
		/// <summary>
		/// 票号 (string)
		/// </summary>
		[ColumnAttribute("Cardno", "票号")]
		public string Cardno
		{
			// Cardno is kept as a string, so any leading zeros in the stored ticket number survive
			// the round trip through GetFrom.
			get
			{
				return this.cardno;
			}
			set
			{
				this.cardno = value;
			}
        }
		
		/// <summary>
		/// 员工卡人员ID (string)
		/// </summary>
		[ColumnAttribute("People_id", "员工卡人员ID")]
		public string People_id
		{
			get
			{
				return this.peopleId;
			}
			set
			{
				this.peopleId = value;
			}
        }
		
		/// <summary>
		/// 员工卡密码 (string)
		/// </summary>
		[ColumnAttribute("Cipher", "员工卡密码")]
		public string Cipher
		{
			// Cipher is held and returned exactly as read from the column or passed to the setter;
			// this class applies no transformation to it.
			get
			{
				return this.cipher;
			}
			set
			{
				this.cipher = value;
			}
        }
		
		/// <summary>
		/// 售票时间 (DateTime)
		/// </summary>
		[ColumnAttribute("Makedate", "售票时间")]
		public DateTime? Makedate
		{
			get
			{
				return this.makedate;
			}
			set
			{
				this.makedate = value;
			}
        }
		
		/// <summary>
		/// 有效期开始 (DateTime)
		/// </summary>
		[ColumnAttribute("Starttime", "有效期开始")]
		public DateTime? Starttime
		{
			get
			{
				return this.starttime;
			}
			// Starttime and Endtime are set independently, and nothing here checks that the start
			// comes before the end.
			set
			{
				this.starttime = value;
			}
        }
		
		/// <summary>
		/// 有效期结束 (DateTime)
		/// </summary>
		[ColumnAttribute("Endtime", "有效期结束")]
		public DateTime? Endtime
		{
			get
			{
				return this.endtime;
			}
			set
			{
				this.endtime = value;
			}
        }
		
		/// <summary>
		/// 票卡类 (int)
		/// </summary>
		[ColumnAttribute("Kind_no", "票卡类")]
		public int? Kind_no
		{
			get
			{
				return this.kindNo;
			}
			set
			{
				this.kindNo = value;
			}
        }
		
		/// <summary>
		/// 准入次数 (int)
		/// </summary>
		[ColumnAttribute("Allowtimes", "准入次数")]
		public int? Allowtimes
		{
			// Allowtimes is a plain nullable counter; this class neither decrements nor compares
			// it with Saletimes.
			get
			{
				return this.allowtimes;
			}
			set
			{
				this.allowtimes = value;
			}
        }
		
		/// <summary>
		/// 预制售票状态 (int)
		/// </summary>
		[ColumnAttribute("Condition", "预制售票状态")]
		public int? Condition
		{
			// Condition holds the raw integer status from the column, and no mapping of its values
			// is defined in this class.
			get
			{
				return this.condition;
			}
			set
			{
				this.condition = value;
			}
        }
		
		/// <summary>
		/// 当前持票人 (string)
		/// </summary>
		[ColumnAttribute("Makeuser", "当前持票人")]
		public string Makeuser
		{
			get
			{
				return this.makeuser;
			}
			set
			{
				this.makeuser = value;
			}
        }
		
		/// <summary>
		/// 人次 (int)
		/// </summary>
		[ColumnAttribute("Saletimes", "人次")]
		public int? Saletimes
		{
			get
			{
				return this.saletimes;
			}
			set
			{
				this.saletimes = value;
			}
        }
		
		/// <summary>
		/// 售票价格 (decimal)
		/// </summary>
		[ColumnAttribute("Price", "售票价格")]
		public decimal? Price
		{
			// Price, Rec_money, Orgprice and Will_money are separate backing fields with trivial
			// accessors, so setting one never updates another.
			get
			{
				return this.price;
			}
			set
			{
				this.price = value;
			}
        }
		
		/// <summary>
		/// 实收金额 (decimal)
		/// </summary>
		[ColumnAttribute("Rec_money", "实收金额")]
		public decimal? Rec_money
		{
			get
			{
				return this.recMoney;
			}
			set
			{
				this.recMoney = value;
			}
        }
		
		/// <summary>
		/// 原价 (decimal)
		/// </summary>
		[ColumnAttribute("Orgprice", "原价")]
		public decimal? Orgprice
		{
			get
			{
				return this.orgprice;
			}
			set
			{
				this.orgprice = value;
			}
        }
		
		/// <summary>
		/// 应收金额 (decimal)
		/// </summary>
		[ColumnAttribute("Will_money", "应收金额")]
		public decimal? Will_money
		{
			get
			{
				return this.willMoney;
			}
			set
			{
				this.willMoney = value;
			}
        }
		
		/// <summary>
		/// 预制时间 (DateTime)
		/// </summary>
		[ColumnAttribute("Premakedate", "预制时间")]
		public DateTime? Premakedate
		{
			get
			{
				return this.premakedate;
			}
			set
			{
				this.premakedate = value;
			}
        }
		
		/// <summary>
		/// 挂失时间 (DateTime)
		/// </summary>
		[ColumnAttribute("Lostdate", "挂失时间")]
		public DateTime? Lostdate
		{
			get
			{
				return this.lostdate;
			}
			set
			{
				this.lostdate = value;
			}
        }
		
		/// <summary>
		/// 售票单号 (int)
		/// </summary>
		[ColumnAttribute("Orderno", "售票单号")]
		public int? Orderno
		{
			get
			{
				return this.orderno;
			}
			set
			{
				this.orderno = value;
			}
        }
		
		/// <summary>
		/// 领票状态 (int)
		/// </summary>
		[ColumnAttribute("LevelStatus", "领票状态")]
		public int? LevelStatus
		{
			// LevelStatus, LevelUser1 and Leveldate1 are three separate fields, and setting one
			// does not fill in the others.
			get
			{
				return this.levelStatus;
			}
			set
			{
				this.levelStatus = value;
			}
        }
		
		/// <summary>
		/// 领票人 (string)
		/// </summary>
		[ColumnAttribute("LevelUser1", "领票人")]
		public string LevelUser1
		{
			get
			{
				return this.levelUser1;
			}
			set
			{
				this.levelUser1 = value;
			}
        }
		
		/// <summary>
		/// 领票时间 (DateTime)
		/// </summary>
		[ColumnAttribute("Leveldate1", "领票时间")]
		public DateTime? Leveldate1
		{
			get
			{
				return this.leveldate1;
			}
			set
			{
				this.leveldate1 = value;
			}
        }
		
		/// <summary>
		/// 顺序码 (int)
		/// </summary>
		[ColumnAttribute("SortCode", "顺序码")]
		public int? SortCode
		{
			get
			{
				return this.sortCode;
			}
			set
			{
				this.sortCode = value;
			}
        }
		
		/// <summary>
		/// 删除标记 (int)
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
		{
			// The deletion marker is an ordinary settable value; this class does not filter out
			// deleted rows in GetList or GetSingle.
			get
			{
				return this.deletionStateCode;
			}
			set
			{
				this.deletionStateCode = value;
			}
        }
		
		/// <summary>
		/// 有效 (int)
		/// </summary>
		[ColumnAttribute("Enabled", "有效")]
		public int? Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				this.enabled = value;
			}
        }
		
		/// <summary>
		/// 备注 (string)
		/// </summary>
		[ColumnAttribute("Description", "备注")]
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
        }
		
		/// <summary>
		/// 创建日期 (DateTime)
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			// The audit fields from CreateOn down to ModifiedBy are filled only from the data
			// source or by callers; nothing in this class stamps the current time or user.
			get
			{
				return this.createOn;
			}
			set
			{
				this.createOn = value;
			}
        }
		
		/// <summary>
		/// 创建用户主键 (string)
		/// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			get
			{
				return this.createUserId;
			}
			set
			{
				this.createUserId = value;
			}
        }
		
		/// <summary>
		/// 创建用户 (string)
		/// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
		public string CreateBy
		{
			get
			{
				return this.createBy;
			}
			set
			{
				this.createBy = value;
			}
        }
		
		/// <summary>
		/// 修改日期 (DateTime)
		/// </summary>
		[ColumnAttribute("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			// ModifiedOn is not refreshed automatically when other setters run; it changes only
			// when assigned.
			get
			{
				return this.modifiedOn;
			}
			set
			{
				this.modifiedOn = value;
			}
        }
		
		/// <summary>
		/// 修改用户主键 (string)
		/// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			get
			{
				return this.modifiedUserId;
			}
			set
			{
				this.modifiedUserId = value;
			}
        }
		
		/// <summary>
		/// 修改用户 (string)
		/// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			// ModifiedBy, like every property above, is a pass-through to its private field, so
			// the serialized form carries exactly the values last assigned.
			get
			{
				return this.modifiedBy;
			}
			set
			{
				this.modifiedBy = value;
			}
        }
		#endregion
	}
	
}
