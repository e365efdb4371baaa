/*
 * Maps rows of one table to and from tequipdetailEntity objects and back, with the table name
 * defaulting to tequipdetailEntity.TableName unless a constructor overrides it. Inserts and
 * updates both build their SQL with SQLBuilder and pass through SetEntity for the business
 * columns, then add audit columns. The Identity and ReturnId flags are held on the manager, set by
 * the constructors or the three-argument Add, and they decide how AddEntity produces the primary
 * key for each database type. The GetUpdateLog overloads read the stored values, compare them with
 * new ones and join the per-property text from BuildUpdateLog.
 */
namespace DotNet.Business.OneCard
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using System.Reflection;
	using DotNet.Utilities;

	/// <summary>
	/// 机器表
	/// </summary>
	public class tequipdetailManager: BaseManager
		, IBaseManager
	{
		/// <summary>
		/// 机器表
		/// </summary>
		public tequipdetailManager()
		{
			// Every constructor except the tableName one chains to this, so the key column is "Id"
			// and Identity starts from the entity's keyIsIdentity flag.
			this.CurrentTableName = DotNet.Business.OneCard.tequipdetailEntity.TableName;
			this.PrimaryKey = "Id";
			this.Identity = DotNet.Business.OneCard.tequipdetailEntity.keyIsIdentity;

		}

		/// <summary>
		/// 机器表
		/// </summary>
		/// <para>tableName 表名</para>
		public tequipdetailManager(string tableName)
		{
			// This constructor does not chain to the default one, so DbHelper and UserInfo stay as
			// the base class leaves them.
			this.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			this.Identity = DotNet.Business.OneCard.tequipdetailEntity.keyIsIdentity;
		}

		/// <summary>
		/// 机器表
		/// </summary>
		/// <para>dbHelper 数据库</para>
		public tequipdetailManager(IDbHelper dbHelper)
			: this()
		{
            DbHelper = dbHelper;
		}

		/// <summary>
		/// 机器表
		/// </summary>
		/// <para>userInfo 用户</para>
		public tequipdetailManager(BaseUserInfo userInfo)
			: this()
		{
			UserInfo = userInfo;
		}

		/// <summary>
		/// 机器表
		/// </summary>
		/// <para>dbHelper 数据库</para>
		/// <para>userInfo 用户</para>
		public tequipdetailManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			UserInfo = userInfo;
		}

		/// <summary>
		/// 机器表
		/// </summary>
		/// <para>dbHelper 数据库</para>
		/// <para>userInfo 用户</para>
		/// <para>tableName 表名</para>
		public tequipdetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			// Runs after the chained constructors, so this table name replaces the default one
			// they set.
			this.CurrentTableName = tableName;
		}

		/// <summary>
		/// 机器表
		/// </summary>
		/// <para>dbHelper 数据库</para>
		/// <para>userInfo 用户</para>
		/// <para>dtOptionInfo 选项对应表</para>
		public tequipdetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			// Stores the option table on the manager and does nothing else with it here.
			this.dtOptionInfo = dtOptionInfo;
		}


		/// <summary>
		/// 增加一个新行
		/// </summary>
		/// <param name="">机器表</param>
		/// <returns></returns>
		public string Add(tequipdetailEntity tequipdetailEntity)
		{
			return this.AddEntity(tequipdetailEntity);
		}


		/// <summary>
		/// 增加一个新行(是不是自增主键，要不要返回ID)
		/// </summary>
		/// <param name="tequipdetailEntity">机器表</param>
		/// <param name="identity">自增主键</param>
		/// <param name="returnId">返回ID</param>
		/// <returns>自增主键</returns>
		public string Add(tequipdetailEntity tequipdetailEntity, bool identity, bool returnId)
		{
			// Both flags stay on the manager after this call, so later Add or AddEntity calls on
			// the same instance keep using these values.
			this.Identity = identity;
			this.ReturnId = returnId;
			return this.AddEntity(tequipdetailEntity);
		}

		/// <summary>
		/// 更新一行
		/// </summary>
		/// <param name="">机器表</param>
		/// <returns>影响行数</returns>
		public int Update(tequipdetailEntity tequipdetailEntity)
		{
			return this.UpdateEntity(tequipdetailEntity);
		}

		/// <summary>
		/// 取得一个DataTable的实体类tequipdetailEntity
		/// </summary>
		/// <param name="id">用户自增主键</param>
		/// <returns>DataTable</returns>
		public tequipdetailEntity GetEntity(string id)
		{
			// int.Parse throws on an id that is null, empty or not numeric, so callers must pass
			// the key as digits.
			return this.GetEntity(int.Parse(id));
		}

		/// <summary>
		/// 取得一个DataTable的实体类tequipdetailEntity
		/// </summary>
		/// <param name="id">用户自增主键</param>
		/// <returns>DataTable</returns>
		public tequipdetailEntity GetEntity(int id)
		{
			// The entity is built from the DataTable that the Id filter returns; for an Id with no
			// row, the result depends on how the entity constructor handles an empty table.
			tequipdetailEntity tequipdetailEntity = new tequipdetailEntity(
				this.GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.tequipdetailEntity.FieldId, id))
			);
			return tequipdetailEntity;
		}

		/// <summary>
		/// 取得一个DataTable的实体类tequipdetailEntity
		/// </summary>
		/// <param name="code">编号</param>
		/// <returns>DataTable</returns>
		public tequipdetailEntity GetEntityByCode(string code)
		{
			// Same lookup as GetEntity(int) but filtered on the Code column, so for duplicate
			// codes the entity constructor decides which row is used.
			tequipdetailEntity tequipdetailEntity = new tequipdetailEntity(
				this.GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.tequipdetailEntity.FieldCode, code))
			);
			return tequipdetailEntity;
		}

		/// <summary>
		/// 增加一个新行
		/// </summary>
		/// <param name="entity">机器表</param>
		/// <returns>自增主键</returns>
		public string AddEntity(tequipdetailEntity tequipdetailEntity)
		{
			string identity = string.Empty;
			// A SortCode of null or 0 counts as unset and gets the table's next sequence value,
			// while any non-zero SortCode, such as one from an import, is kept.
			if( !tequipdetailEntity.SortCode.HasValue || tequipdetailEntity.SortCode.Value == 0 )
			{
				// 不是导入时才要求自动增加排序号
				tequipdetailEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}

			// The Identity and ReturnId flags are handed to the builder as well, so the insert it
			// ends with follows the same key rules as the branches below.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName,DotNet.Business.OneCard.tequipdetailEntity.FieldId);

			// With Identity false the caller must supply Id, because no other path fills it in.
			if ( !this.Identity )
			{
				// 不是自增主键
				sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldId, tequipdetailEntity.Id);
			}
			else
			{
				//系统构造自增主键
				if(!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm) )
				{
					// Oracle and Dm without ReturnId take the key from a sequence named SEQ_ plus
					// the upper-cased table name inside the INSERT itself, so the key is never
					// read back and the method returns an empty string.
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(DotNet.Business.OneCard.tequipdetailEntity.FieldId, "SEQ_"+this.CurrentTableName.ToUpper()+".NEXTVAL ");
					}
					if (this.DbHelper.CurrentDbType == CurrentDbType.Dm)
					{
						sqlBuilder.SetFormula(DotNet.Business.OneCard.tequipdetailEntity.FieldId, "NEXT VALUE FOR SEQ_"+this.CurrentTableName.ToUpper());
					}
				}
				else
				{
					//自增，不返回主键
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm) )
					{
						// This branch is reached only for Oracle or Dm with ReturnId true, because
						// the branch above catches the ReturnId false case.
						if( !tequipdetailEntity.Id.HasValue )
						{
							// identity is still the empty string here, so a missing Id always
							// triggers a sequence fetch.
							if (string.IsNullOrEmpty(identity))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								identity = baseSequenceManager.GetSequence(this.CurrentTableName);
							}
							// The fetched sequence string must parse as an int. For example, a
							// sequence value of "15" sets Id to 15, and "15" is what the method
							// returns.
							tequipdetailEntity.Id = int.Parse(identity);
						}
						// A caller-supplied Id is written unchanged, but identity stays empty, so
						// in that case the method returns an empty string.
						sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldId, tequipdetailEntity.Id);
					}
				}
			}

			// Business columns are added after the key so that the key handling above is never
			// overwritten by SetEntity, which skips Id.
			this.SetEntity( sqlBuilder, tequipdetailEntity);

			// Creator and modifier user columns are filled only when UserInfo is set, but both
			// timestamps are always taken from the database clock, so a new row has equal create
			// and modify times.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tequipdetailEntity.FieldCreateOn);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tequipdetailEntity.FieldModifiedOn);
			// For SQL Server and MySQL with Identity on, the key is produced by the database and
			// is read back from EndInsert's return value.
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql) )
			{
				identity = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			// The result is the database key on SQL Server or MySQL, the fetched sequence on
			// Oracle or Dm when ReturnId is set and Id was empty, and an empty string in every
			// other case.
			return identity;
		}

		/// <summary>
		/// 更新一行
		/// </summary>
		/// <param name="entity">机器表</param>
		/// <returns>影响行数</returns>
		public int UpdateEntity(tequipdetailEntity tequipdetailEntity)
		{
			// The Identity and ReturnId flags do not matter for updates, so the plain builder is
			// enough.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
			// Creator columns are left out, so an update keeps the row's original creator and
			// creation time.
			this.SetEntity( sqlBuilder, tequipdetailEntity);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tequipdetailEntity.FieldModifiedOn);
			// Only the row with a matching Id is updated, and an entity with no Id matches nothing
			// useful, so callers should load the entity or set Id first.
			sqlBuilder.SetWhere(DotNet.Business.OneCard.tequipdetailEntity.FieldId, tequipdetailEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// 把该类的所有属性加入SQL构建语句中
		/// </summary>
		/// <param name="sqlBuilder">SQLBuilder</param>
		/// <param name="tequipdetailEntity">机器表</param>
		private void SetEntity(SQLBuilder sqlBuilder, tequipdetailEntity tequipdetailEntity)
		{
			// Shared by insert and update, so any new column has to be added here to be saved by
			// both, while Id and the audit columns are set by the callers.
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldCode, tequipdetailEntity.Code);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldName, tequipdetailEntity.Name);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldParentId, tequipdetailEntity.ParentId);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldLockerid, tequipdetailEntity.Lockerid);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldGoodtype, tequipdetailEntity.Goodtype);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldPostitem, tequipdetailEntity.Postitem);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldPostitem2, tequipdetailEntity.Postitem2);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldRenttype, tequipdetailEntity.Renttype);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldUnit, tequipdetailEntity.Unit);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldUnitValue, tequipdetailEntity.UnitValue);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldCanRentCount, tequipdetailEntity.CanRentCount);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldRentCount, tequipdetailEntity.RentCount);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldCardno, tequipdetailEntity.Cardno);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldBControlDevno, tequipdetailEntity.BControlDevno);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldStatus, tequipdetailEntity.Status);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldLockStartTime, tequipdetailEntity.LockStartTime);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldLenStartTime, tequipdetailEntity.LenStartTime);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldIsOnlyOne, tequipdetailEntity.IsOnlyOne);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldRent, tequipdetailEntity.Rent);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldPrice, tequipdetailEntity.Price);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldSortCode, tequipdetailEntity.SortCode);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldDeletionStateCode, tequipdetailEntity.DeletionStateCode);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldEnabled, tequipdetailEntity.Enabled);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldDescription, tequipdetailEntity.Description);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldMerchantInfoID, tequipdetailEntity.MerchantInfoID);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tequipdetailEntity.FieldRentPlanID, tequipdetailEntity.RentPlanID);
		}

		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		/// <param name="id">自增主键</param>
		/// <returns>所影响的行数</returns>
		public int Delete(int id)
		{
			// Deletes by the Id column through the inherited key-value Delete and returns the
			// number of rows removed.
			return Delete(new KeyValuePair<string, object>(DotNet.Business.OneCard.tequipdetailEntity.FieldId, id));
		}
		#region
		/// <summary>
		/// 获取相对应的修改语句
		/// </summary>
		/// <param name="newEntity">新实体</param>
		/// <returns>相对应的修改语句</returns>
		public string GetUpdateLog(tequipdetailEntity newEntity)
		{
			StringBuilder updateLog=new StringBuilder();
			// Loads the stored row by newEntity.Id, so Id must have a value, because a null Id
			// becomes an empty string that GetEntity(string) cannot parse.
			tequipdetailEntity oldEntity =GetEntity(newEntity.Id.ToString());
			// Both objects are compared by runtime type, so a derived entity passed in gives an
			// empty log.
			if (oldEntity.GetType() != newEntity.GetType())
			{
				return updateLog.ToString();
			}
			// If the entity's Equals treats the two as equal, no property is logged at all.
			if (oldEntity.Equals(newEntity))
			{
				return updateLog.ToString();
			}
			// Reflection walks every public property, and BuildUpdateLog decides for each old and
			// new pair what text, if any, to add.
			PropertyInfo[] newEntityInfos = typeof(tequipdetailEntity).GetProperties();
			for (int i = 0; i < newEntityInfos.Length; i++)
			{
			   object oldValue=newEntityInfos[i].GetValue(oldEntity,null);
			   object newValue=newEntityInfos[i].GetValue(newEntity,null);
			   updateLog.Append(this.BuildUpdateLog(newEntityInfos[i].Name, newEntity.GetPropertyName(newEntityInfos[i].Name), oldValue,newValue));
			}
			return updateLog.ToString();
		}
		/// <summary>
		/// 获取相对应的修改语句
		/// </summary>
		/// <param name="id">编号</param>
		/// <param name="parameter">更新值</param>
		/// <returns>相对应的修改语句</returns>
		public string GetUpdateLog(string id,KeyValuePair<string,object> parameter)
		{
		  tequipdetailEntity newEntity =new tequipdetailEntity();
			// The old value comes from the inherited GetProperty for this id and column, while the
			// empty entity is only used to look up the display name.
			object oldValue =this.GetProperty(id,parameter.Key);
			object newValue =parameter.Value;
			// parameter.Key is used both as the column or property name and as the key for the
			// display-name lookup, so it must match on both sides.
			return this.BuildUpdateLog(parameter.Key,newEntity.GetPropertyName(parameter.Key),oldValue,newValue);
		}
		/// <summary>
		/// 获取相对应的修改语句
		/// </summary>
		/// <param name="id">编号</param>
		/// <param name="parameters">更新值</param>
		/// <returns>相对应的修改语句</returns>
		public string GetUpdateLog(string id,List<KeyValuePair<string,object>> parameters)
		{
			StringBuilder updateLog=new StringBuilder();
			// newEntity actually holds the stored values, and each parameter's value is the new
			// one compared against them.
			tequipdetailEntity newEntity =GetEntity(id);
			foreach (KeyValuePair<string, object> kvp in parameters)
			{
			   // kvp.Key must name a public property of the entity, or GetProperty returns null
			   // and the call throws.
			   object oldValue=newEntity.GetType().GetProperty(kvp.Key).GetValue(newEntity,null);
			   object newValue=kvp.Value;
			   updateLog.Append(this.BuildUpdateLog(kvp.Key,newEntity.GetPropertyName(kvp.Key),oldValue, newValue));
			}
			return updateLog.ToString();
		}
		#endregion



	}
}
