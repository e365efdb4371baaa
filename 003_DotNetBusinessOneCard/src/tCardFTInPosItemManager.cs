/*
 * Maps tCardFTInPosItemEntity objects to rows of one table through SQLBuilder: it inserts,
 * updates, loads by Id or Code, deletes by Id, and builds change-log text. Add and Update hand off
 * to AddEntity and UpdateEntity, which both call SetEntity to write the same data columns and then
 * stamp the audit columns. The Identity and ReturnId flags, set by the three-argument Add and kept
 * on the instance, decide how AddEntity fills the key. The key can be written from the entity,
 * drawn by a database sequence formula, fetched in advance, or read back after the insert. The
 * GetUpdateLog overloads reload the stored row as the old side of the comparison, so they need to
 * run before the change is written.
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
	/// tCardFTInPosItemManager
	/// 进出站充值消费流水表
	/// </summary>
	public class tCardFTInPosItemManager : BaseManager, IBaseManager
	{
		/// <summary>
		/// Points the manager at the entity's own table with "Id" as primary key; every constructor
		/// below except the table-name one chains back here.
		/// </summary>
		public tCardFTInPosItemManager()
		{
			CurrentTableName = tCardFTInPosItemEntity.TableName;
			PrimaryKey = "Id";
		}

		/// <summary>
		/// Does not chain to the parameterless constructor, so PrimaryKey is left as the base class
		/// sets it.
		/// </summary>
		public tCardFTInPosItemManager(string tableName)
		{
			CurrentTableName = tableName;
		}

		public tCardFTInPosItemManager(IDbHelper dbHelper):this()
		{
			DbHelper = dbHelper;
		}

		public tCardFTInPosItemManager(BaseUserInfo userInfo):this()
		{
			UserInfo=userInfo;
		}

		public tCardFTInPosItemManager(IDbHelper dbHelper, BaseUserInfo userInfo):this(dbHelper)
		{
			UserInfo=userInfo;
		}

		/// <summary>
		/// Chains through this(dbHelper,userInfo) and so through this(), so the default table name
		/// is set first and then replaced by tableName.
		/// </summary>
		public tCardFTInPosItemManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName):this(dbHelper,userInfo)
		{
			CurrentTableName = tableName;
		}

		public tCardFTInPosItemManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo):this(dbHelper,userInfo)
		{
			this.dtOptionInfo=dtOptionInfo;
		}

		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="tCardFTInPosItemEntity">Model,Id作为输出参数</param>
		public string Add(tCardFTInPosItemEntity tCardFTInPosItemEntity)
		{
			return AddEntity(tCardFTInPosItemEntity);
		}
		/// <summary>
		/// 增加(不检查编号重复)
		/// </summary>
		/// <param name="tCardFTInPosItemEntity">Model,Id作为输出参数</param>
		/// <param name="identity">标识列，自增列</param>
		/// <param name="returnId">是否返回新Id</param>
		public string Add(tCardFTInPosItemEntity tCardFTInPosItemEntity, bool identity, bool returnId)
		{
			// The flags stay on the instance, so later Add(entity) calls on the same manager reuse
			// them.
			Identity=identity;
			ReturnId=returnId;
			return AddEntity(tCardFTInPosItemEntity);
		}
		/// <summary>
		/// 更新,自增列不允许的
		/// </summary>
		/// <param name="tCardFTInPosItemEntity">Model</param>
		public int Update(tCardFTInPosItemEntity tCardFTInPosItemEntity)
		{
			return UpdateEntity(tCardFTInPosItemEntity);
		}
		/// <summary>
		/// 得到Model
		/// </summary>
		/// <param name="id">Id</param>
		public tCardFTInPosItemEntity GetEntity(string id)
		{
			// int.Parse throws for null or non-numeric text, so id must be the decimal form of the
			// key.
			return GetEntity(int.Parse(id));
		}
		/// <summary>
		/// 得到Model
		/// </summary>
		/// <param name="id">Id-自增列</param>
		public tCardFTInPosItemEntity GetEntity(int id)
		{
			// Loads the rows whose Id column equals id and builds the entity from that DataTable.
			tCardFTInPosItemEntity tCardFTInPosItemEntity=new tCardFTInPosItemEntity(
				GetDataTable(new KeyValuePair<string, object>(tCardFTInPosItemEntity.FieldId, id)));
			return tCardFTInPosItemEntity;
		}
		/// <summary>
		/// 得到Model
		/// </summary>
		/// <param name="code">Code</param>
		public tCardFTInPosItemEntity GetEntityByCode(string code)
		{
			tCardFTInPosItemEntity tCardFTInPosItemEntity=new tCardFTInPosItemEntity(
				GetDataTable(new KeyValuePair<string, object>(tCardFTInPosItemEntity.FieldCode, code)));
			return tCardFTInPosItemEntity;
		}

		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="tCardFTInPosItemEntity">Model,Id作为输出参数</param>
		public string AddEntity(tCardFTInPosItemEntity tCardFTInPosItemEntity)
		{
			string strResult=string.Empty;
			// A missing or zero SortCode is replaced on the caller's entity with a value from
			// BaseClass.GetSequence for this table, before SetEntity copies it into the insert.
			if(tCardFTInPosItemEntity.SortCode==null || tCardFTInPosItemEntity.SortCode==0)
			{
				tCardFTInPosItemEntity.SortCode=BaseClass.GetSequence(this.CurrentTableName);
			}
			SQLBuilder sqlBuilder=new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName,tCardFTInPosItemEntity.FieldId);
			if(!Identity)
			{
				sqlBuilder.SetValue(tCardFTInPosItemEntity.FieldId, tCardFTInPosItemEntity.Id);
			}
			else {
				// Oracle、Access需指定新增自增列值
				if(!ReturnId && (DbHelper.CurrentDbType==CurrentDbType.Oracle || DbHelper.CurrentDbType==CurrentDbType.Access))
				{
                    // Reached with Identity set and no key wanted back, so the Id column gets a
                    // formula that makes the database draw the next number; for a table named abc
                    // it is SEQ_ABC.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_ABC on Access.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tCardFTInPosItemEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Access)
                    {
                        sqlBuilder.SetFormula(tCardFTInPosItemEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
				}
				else 
				{
					// Mysql、SqlServer即只能通过返回自增列值时，才需指定新增自增列值
					if(Identity&&(DbHelper.CurrentDbType==CurrentDbType.Oracle || DbHelper.CurrentDbType==CurrentDbType.Access))
					{
						// 否则一定要为空值
						if(tCardFTInPosItemEntity.Id==null)
						{
							// Only Oracle or Access with ReturnId set reach here, and only when
							// the entity has no Id; strResult is still empty, so a number is taken
							// from BaseSequenceManager for this table.
							if(string.IsNullOrEmpty(strResult))
							{
								BaseSequenceManager baseSequenceManager=new BaseSequenceManager(DbHelper, this.Identity);
								strResult=baseSequenceManager.GetSequence(CurrentTableName);
							}
							// The sequence text becomes both the entity's Id and the method's
							// result, so a value "42" gives Id 42 in the row and "42" returned; a
							// caller-given Id leaves strResult empty.
							tCardFTInPosItemEntity.Id=int.Parse(strResult);
						}
						sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldId, tCardFTInPosItemEntity.Id);
					}
				}
			}
			// Data columns follow the key and precede the audit columns; SetEntity never writes
			// Id.
			SetEntity(sqlBuilder, tCardFTInPosItemEntity);
			// Creator and modifier names are set only when UserInfo was supplied, while both
			// timestamps always come from the database clock through SetDBNow.
			if(UserInfo!=null)
			{
				sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldCreateOn);
			if(UserInfo!=null)
			{
				sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldModifiedOn);
			// Only SQL Server and MySQL with Identity read the generated key from EndInsert; other
			// paths discard it, so strResult is empty unless the sequence branch filled it.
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
		/// <param name="tCardFTInPosItemEntity"></param>
		public int UpdateEntity(tCardFTInPosItemEntity tCardFTInPosItemEntity)
		{
			// Built without the Identity and ReturnId flags; the row is matched on the entity's
			// Id, which SetEntity leaves out of the SET list.
			SQLBuilder sqlBuilder=new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, tCardFTInPosItemEntity);
			// Only the modified-by fields and ModifiedOn are written, so the create audit columns
			// keep their inserted values.
			if(UserInfo!=null)
			{
				sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldModifiedOn);
			sqlBuilder.SetWhere(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldId, tCardFTInPosItemEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// 实体类赋值到SQL语句中
		/// </summary>
		/// <param name="sqlBuilder"></param>
		/// <param name="tCardFTInPosItemEntity"></param>
		private void SetEntity(SQLBuilder sqlBuilder, tCardFTInPosItemEntity tCardFTInPosItemEntity)
		{
		// Shared by AddEntity and UpdateEntity, so insert and update write the same sixteen
		// columns and a column added here reaches both statements.
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldCode, tCardFTInPosItemEntity.Code);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldName, tCardFTInPosItemEntity.Name);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldOrderno, tCardFTInPosItemEntity.Orderno);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldCardno, tCardFTInPosItemEntity.Cardno);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldKindNo, tCardFTInPosItemEntity.KindNo);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldCardPrice, tCardFTInPosItemEntity.CardPrice);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldCardPostItem, tCardFTInPosItemEntity.CardPostItem);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldFTMoney, tCardFTInPosItemEntity.FTMoney);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldEnabled, tCardFTInPosItemEntity.Enabled);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldDeletionStateCode, tCardFTInPosItemEntity.DeletionStateCode);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldSortCode, tCardFTInPosItemEntity.SortCode);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldDescription, tCardFTInPosItemEntity.Description);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldRate, tCardFTInPosItemEntity.Rate);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldInType, tCardFTInPosItemEntity.InType);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldOperateID, tCardFTInPosItemEntity.OperateID);
		sqlBuilder.SetValue(DotNet.Business.OneCard.tCardFTInPosItemEntity.FieldSaleDate, tCardFTInPosItemEntity.SaleDate);
		}


		/// <summary>
		/// 根据id删除
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public int Delete(int id)
		{
			return Delete(new KeyValuePair<string, object>(tCardFTInPosItemEntity.FieldId, id));
		}


		/// <summary>
		/// 编辑时，记录日志
		/// </summary>
		/// <param name="newEntity"></param>
		/// <returns></returns>
		public string GetUpdateLog(tCardFTInPosItemEntity newEntity)
		{
			// A null Id turns into an empty string here and int.Parse throws, so newEntity must
			// already carry its key.
			tCardFTInPosItemEntity oldEntity=GetEntity(newEntity.Id.ToString());
			StringBuilder stringBuilder=new StringBuilder();
			// Properties are compared only when Equals reports the stored and new objects as
			// different; otherwise the log is empty.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				// Reads every public property of the entity type from both objects by reflection
				// and appends what BuildUpdateLog returns for each pair, in property order, with
				// the name from GetPropertyName.
				PropertyInfo[] propertyInfo = typeof(tCardFTInPosItemEntity).GetProperties();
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
			// The blank entity serves only to look up the display name for parameter.Key; the old
			// value comes from the base GetProperty for this id and key.
			tCardFTInPosItemEntity newEntity=new tCardFTInPosItemEntity();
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
			tCardFTInPosItemEntity oldEntity=GetEntity(id);
			StringBuilder stringBuilder=new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// Each key is used as a property name; Type.GetProperty returns null for a name
				// with no match, and the GetValue call then throws NullReferenceException.
				object oldObject = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
				object newObject = parameter.Value;
				stringBuilder.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObject, newObject));
			}
			return stringBuilder.ToString();
		}
	}
}
