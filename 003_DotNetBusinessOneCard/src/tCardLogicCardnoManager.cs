/*
 * Maps tCardLogicCardnoEntity objects to rows of one table through SQLBuilder, with insert,
 * update, lookup by Id or Code, delete by Id and change-log building. AddEntity and UpdateEntity
 * both run SetEntity for the eight data columns and then add audit columns. AddEntity fills the
 * key in one of several ways depending on the instance's Identity and ReturnId flags and the
 * database type. The three-argument Add sets those flags. The GetUpdateLog overloads read the
 * currently stored row as the old values, so they belong before the update is saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Business;
using DotNet.Utilities;
using System.Reflection;
using System.Text;


namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tCardLogicCardnoManager（交通卡逻辑卡号）
	/// 交通卡逻辑卡号管理
	/// </summary>
	public class tCardLogicCardnoManager : BaseManager, IBaseManager
	{
		/// <summary>
		/// Sets the entity's table and "Id" as primary key; the constructors that chain through
		/// this() inherit both.
		/// </summary>
		public tCardLogicCardnoManager()
		{
			CurrentTableName = tCardLogicCardnoEntity.TableName;
			PrimaryKey = "Id";
		}

		/// <summary>
		/// Sets only the table name; without chaining to this(), PrimaryKey stays at the base class
		/// value.
		/// </summary>
		public tCardLogicCardnoManager(string tableName)
		{
			CurrentTableName = tableName;
		}

		public tCardLogicCardnoManager(IDbHelper dbHelper):this()
		{
			DbHelper = dbHelper;
		}

		public tCardLogicCardnoManager(BaseUserInfo userInfo):this()
		{
			UserInfo=userInfo;
		}

		public tCardLogicCardnoManager(IDbHelper dbHelper, BaseUserInfo userInfo):this(dbHelper)
		{
			UserInfo=userInfo;
		}

		/// <summary>
		/// The default table name set by this() is overwritten by tableName once the chained
		/// constructors have run.
		/// </summary>
		public tCardLogicCardnoManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName):this(dbHelper,userInfo)
		{
			CurrentTableName = tableName;
		}

		public tCardLogicCardnoManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo):this(dbHelper,userInfo)
		{
			this.dtOptionInfo=dtOptionInfo;
		}

		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="tCardLogicCardnoEntity">Model,Id作为输出参数</param>
		public string Add(tCardLogicCardnoEntity tCardLogicCardnoEntity)
		{
			return AddEntity(tCardLogicCardnoEntity);
		}
		/// <summary>
		/// 增加(不检查编号重复)
		/// </summary>
		/// <param name="tCardLogicCardnoEntity">Model,Id作为输出参数</param>
		/// <param name="identity">标识列，自增列</param>
		/// <param name="returnId">是否返回新Id</param>
		public string Add(tCardLogicCardnoEntity tCardLogicCardnoEntity, bool identity, bool returnId)
		{
			// Stored on the manager rather than per call, so they also govern any later Add on the
			// same instance.
			Identity=identity;
			ReturnId=returnId;
			return AddEntity(tCardLogicCardnoEntity);
		}
		/// <summary>
		/// 更新,自增列不允许的
		/// </summary>
		/// <param name="tCardLogicCardnoEntity">Model</param>
		public int Update(tCardLogicCardnoEntity tCardLogicCardnoEntity)
		{
			return UpdateEntity(tCardLogicCardnoEntity);
		}
		/// <summary>
		/// 得到Model
		/// </summary>
		/// <param name="id">Id</param>
		public tCardLogicCardnoEntity GetEntity(string id)
		{
			// int.Parse throws on null or non-numeric text, so id must hold the decimal key.
			return GetEntity(int.Parse(id));
		}
		/// <summary>
		/// 得到Model
		/// </summary>
		/// <param name="id">Id-自增列</param>
		public tCardLogicCardnoEntity GetEntity(int id)
		{
			tCardLogicCardnoEntity tCardLogicCardnoEntity=new tCardLogicCardnoEntity(
				GetDataTable(new KeyValuePair<string, object>(tCardLogicCardnoEntity.FieldId, id)));
			return tCardLogicCardnoEntity;
		}
		/// <summary>
		/// 得到Model
		/// </summary>
		/// <param name="code">Code</param>
		public tCardLogicCardnoEntity GetEntityByCode(string code)
		{
			// Filters on the Code column and builds the entity from the returned DataTable.
			tCardLogicCardnoEntity tCardLogicCardnoEntity=new tCardLogicCardnoEntity(
				GetDataTable(new KeyValuePair<string, object>(tCardLogicCardnoEntity.FieldCode, code)));
			return tCardLogicCardnoEntity;
		}

		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="tCardLogicCardnoEntity">Model,Id作为输出参数</param>
		public string AddEntity(tCardLogicCardnoEntity tCardLogicCardnoEntity)
		{
			string strResult=string.Empty;
			// A null or zero SortCode is filled in on the passed entity from BaseClass.GetSequence
			// for this table before the insert is built.
			if(tCardLogicCardnoEntity.SortCode==null || tCardLogicCardnoEntity.SortCode==0)
			{
				tCardLogicCardnoEntity.SortCode=BaseClass.GetSequence(this.CurrentTableName);
			}
			SQLBuilder sqlBuilder=new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName,tCardLogicCardnoEntity.FieldId);
			// With Identity off, the caller owns the key and its Id is inserted unchanged.
			if(!Identity)
			{
				sqlBuilder.SetValue(tCardLogicCardnoEntity.FieldId, tCardLogicCardnoEntity.Id);
			}
			else {
				// Oracle、Access需指定新增自增列值
				if(!ReturnId && (DbHelper.CurrentDbType==CurrentDbType.Oracle || DbHelper.CurrentDbType==CurrentDbType.Access))
				{
                    // Identity is on and ReturnId off here, so the key is a sequence formula
                    // evaluated by the database, e.g. SEQ_ABC.NEXTVAL on Oracle or NEXT VALUE FOR
                    // SEQ_ABC on Access for a table named abc.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tCardLogicCardnoEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Access)
                    {
                        sqlBuilder.SetFormula(tCardLogicCardnoEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
				}
				else 
				{
					// Mysql、SqlServer即只能通过返回自增列值时，才需指定新增自增列值
					if(Identity&&(DbHelper.CurrentDbType==CurrentDbType.Oracle || DbHelper.CurrentDbType==CurrentDbType.Access))
					{
						// 否则一定要为空值
						if(tCardLogicCardnoEntity.Id==null)
						{
							// Only Oracle or Access with ReturnId set get here, and only when Id
							// is null; strResult is still empty, so BaseSequenceManager supplies
							// the next number.
							if(string.IsNullOrEmpty(strResult))
							{
								BaseSequenceManager baseSequenceManager=new BaseSequenceManager(DbHelper, this.Identity);
								strResult=baseSequenceManager.GetSequence(CurrentTableName);
							}
							// The same sequence text is kept in strResult as the return value and
							// parsed into the entity's Id.
							tCardLogicCardnoEntity.Id=int.Parse(strResult);
						}
						sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldId, tCardLogicCardnoEntity.Id);
					}
				}
			}
			// Writes the data columns; the key was handled above.
			SetEntity(sqlBuilder, tCardLogicCardnoEntity);
			// Audit user fields depend on UserInfo being present, while CreateOn and ModifiedOn
			// are always set by SetDBNow.
			if(UserInfo!=null)
			{
				sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldCreateOn);
			if(UserInfo!=null)
			{
				sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldModifiedOn);
			// The key is read back from EndInsert only for SQL Server or MySQL with Identity;
			// elsewhere the return is ignored and strResult holds the pre-fetched sequence text or
			// stays empty.
			if(Identity && (DbHelper.CurrentDbType==CurrentDbType.SqlServer || DbHelper.CurrentDbType==CurrentDbType.MySql))
			{
				strResult=sqlBuilder.EndInsert().ToString();
			}
			else {
				sqlBuilder.EndInsert();
			}
			return strResult;
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="tCardLogicCardnoEntity"></param>
		public int UpdateEntity(tCardLogicCardnoEntity tCardLogicCardnoEntity)
		{
			// The WHERE clause uses the entity's Id, which SetEntity does not place among the
			// updated columns.
			SQLBuilder sqlBuilder=new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, tCardLogicCardnoEntity);
			// Create audit columns are not touched, so only the modified user, name and time
			// change.
			if(UserInfo!=null)
			{
				sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldModifiedOn);
			sqlBuilder.SetWhere(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldId, tCardLogicCardnoEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// 实体类赋值到SQL语句中
		/// </summary>
		/// <param name="sqlBuilder"></param>
		/// <param name="tCardLogicCardnoEntity"></param>
		private void SetEntity(SQLBuilder sqlBuilder, tCardLogicCardnoEntity tCardLogicCardnoEntity)
		{
		// Shared by insert and update, so both statements always write these eight columns
		// together.
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldCode, tCardLogicCardnoEntity.Code);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldName, tCardLogicCardnoEntity.Name);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldLogicCardno, tCardLogicCardnoEntity.LogicCardno);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldCardNo, tCardLogicCardnoEntity.CardNo);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldEnabled, tCardLogicCardnoEntity.Enabled);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldDeletionStateCode, tCardLogicCardnoEntity.DeletionStateCode);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldSortCode, tCardLogicCardnoEntity.SortCode);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardLogicCardnoEntity.FieldDescription, tCardLogicCardnoEntity.Description);
		}


		/// <summary>
		/// 根据id删除
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public int Delete(int id)
		{
			// Wraps the id in an Id key-value pair for the base Delete and returns its result.
			return Delete(new KeyValuePair<string, object>(tCardLogicCardnoEntity.FieldId, id));
		}


		/// <summary>
		/// 编辑时，记录日志
		/// </summary>
		/// <param name="newEntity"></param>
		/// <returns></returns>
		public string GetUpdateLog(tCardLogicCardnoEntity newEntity)
		{
			// newEntity.Id must be set, since a null Id becomes an empty string and int.Parse then
			// throws.
			tCardLogicCardnoEntity oldEntity=GetEntity(newEntity.Id.ToString());
			StringBuilder stringBuilder=new StringBuilder();
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				// When Equals reports a difference, each public property is read from both objects
				// and BuildUpdateLog's text for that pair is appended.
				PropertyInfo[] propertyInfo = typeof(tCardLogicCardnoEntity).GetProperties();
				for (int i = 0; i < propertyInfo.Length; i++)
				{
					object oldObject = propertyInfo[i].GetValue(oldEntity, null);
					object newObject = propertyInfo[i].GetValue(newEntity, null);
					stringBuilder.Append(BuildUpdateLog(propertyInfo[i].Name, newEntity.GetPropertyName(propertyInfo[i].Name), oldObject, newObject));
				}
			}
			return stringBuilder.ToString();
		}
		/// <summary>
		/// 根据参数更新记录时，记录日志
		/// </summary>
		/// <param name="id"></param>
		/// <param name="parameter"></param>
		/// <returns></returns>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			// Used only to map parameter.Key to a display name; the old value is read through the
			// base GetProperty.
			tCardLogicCardnoEntity newEntity=new tCardLogicCardnoEntity();
			object oldObject=GetProperty(id, parameter.Key);
			object newObject=parameter.Value;
			return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldObject, newObject);
		}
		/// <summary>
		/// 根据参数更新记录时，记录日志
		/// </summary>
		/// <param name="id"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			tCardLogicCardnoEntity oldEntity=GetEntity(id);
			StringBuilder stringBuilder=new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// Keys must match entity property names exactly, or GetProperty returns null and
				// GetValue throws NullReferenceException.
				object oldObject = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
				object newObject = parameter.Value;
				stringBuilder.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObject, newObject));
			}
			return stringBuilder.ToString();
		}
	}
}
