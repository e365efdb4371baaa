/*
 * Persists checksightareaEntity rows using BaseManager's inherited query helpers and SQLBuilder
 * statements. Inserts and updates share the private SetEntity column list and then append audit
 * columns for the current user and database time. AddEntity decides how Id is filled from the
 * Identity and ReturnId flags together with the database type reported by DbHelper, so both flags
 * and DbHelper must be set before an insert. Lookups by Id or Code wrap the query's DataTable in a
 * new entity, and GetUpdateLog compares old and new values into a log string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// checksightarea
	/// </summary>
	public class checksightareaManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// Sets the default table and the "Id" key used by the inherited helpers.
		/// </summary>
		public checksightareaManager()
		{
			CurrentTableName = checksightareaEntity.TableName;
			PrimaryKey = "Id";
		}

		/// <summary>
		/// Assigns only the table name; it skips the parameterless constructor, so PrimaryKey is
		/// not set.
		/// </summary>
		public checksightareaManager(string tableName)
		{
			CurrentTableName = tableName;
		}

		public checksightareaManager(IDbHelper dbHelper)
			: this()
		{
			DbHelper = dbHelper;
		}

		public checksightareaManager(BaseUserInfo userInfo)
			: this()
		{
			UserInfo = userInfo;
		}

		public checksightareaManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			UserInfo = userInfo;
		}

		/// <summary>
		/// The chain reaches the parameterless constructor first, so the default table name is set
		/// and then replaced by tableName.
		/// </summary>
		public checksightareaManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			CurrentTableName = tableName;
		}

		public checksightareaManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		/// <summary>
		/// 添加记录
		/// </summary>
		/// <param name="checksightareaEntity"></param>
		/// <returns></returns>
		public string Add(DotNet.Business.OneCard.checksightareaEntity checksightareaEntity)
		{
			return AddEntity(checksightareaEntity);
		}

		/// <summary>
		/// 添加记录
		/// </summary>
		/// <param name="checksightareaEntity"></param>
		/// <param name="identity">自动用CurrentTableName_SEQ增长后的值插入到Id字段,Id字段需自己创建,CurrentTableName_SEQ为Oracle数据库创建的序列，DB2数据库创建的Identity</param>
		/// <param name="returnId">是否返回插入记录的Id值（用于插入记录的Id自增）</param>
		/// <returns>插入当前记录的Id值,不返回</returns>
		public string Add(DotNet.Business.OneCard.checksightareaEntity checksightareaEntity, bool identity, bool returnId)
		{
			// Identity and ReturnId are stored on the instance, not just used for this call.
			this.Identity = identity;
			this.ReturnId = returnId;
			return AddEntity(checksightareaEntity);
		}

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="checksightareaEntity"></param>
		/// <returns></returns>
		public int Update(DotNet.Business.OneCard.checksightareaEntity checksightareaEntity)
		{
			return UpdateEntity(checksightareaEntity);
		}

		/// <summary>
		/// 根据Id取得实体
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public checksightareaEntity GetEntity(string id)
		{
			// Non-numeric or null text makes int.Parse throw before querying.
			return GetEntity(int.Parse(id));
		}

		/// <summary>
		/// 根据Id取得实体
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public checksightareaEntity GetEntity(int id)
		{
			DataTable dtSource = GetDataTable(new KeyValuePair<string, object>(checksightareaEntity.FieldId, id));
			DotNet.Business.OneCard.checksightareaEntity entityT = new DotNet.Business.OneCard.checksightareaEntity(dtSource);
			return entityT;
		}

		/// <summary>
		/// 根据Code取得实体
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public checksightareaEntity GetEntityByCode(string code)
		{
			// Filters on the Code column instead of Id.
			DataTable dtSource = GetDataTable(new KeyValuePair<string, object>(checksightareaEntity.FieldCode, code));
			DotNet.Business.OneCard.checksightareaEntity entityT = new DotNet.Business.OneCard.checksightareaEntity(dtSource);
			return entityT;
		}

		#region 共用方法CRUD
		/// <summary>
		/// 添加记录
		/// </summary>
		/// <param name="checksightareaEntity"></param>
		/// <returns></returns>
		public string AddEntity(DotNet.Business.OneCard.checksightareaEntity checksightareaEntity)
		{
			string strReturn = string.Empty;

			// A SortCode of null or 0 gets a fresh sequence value; any other value, such as 3, is
			// kept.
			if (!(checksightareaEntity.SortCode.HasValue && (checksightareaEntity.SortCode != 0 || checksightareaEntity.SortCode == null)))
			{
				checksightareaEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}

			// The builder receives Identity and ReturnId so the insert matches the Id handling
			// below.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper,Identity,ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, checksightareaEntity.FieldId);

			if (!Identity)
			{
				sqlBuilder.SetValue(checksightareaEntity.FieldId, checksightareaEntity.Id);
			}
			else
			{
				// For Oracle the Id becomes the expression SEQ_<TABLE>.NEXTVAL and for DB2 NEXT
				// VALUE FOR SEQ_<TABLE>, with the table name upper-cased, so the value is taken
				// inside the insert.
				if(!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
				{
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(checksightareaEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.DB2)
					{
						sqlBuilder.SetFormula(checksightareaEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					// Inside this branch Identity is always on; Oracle and DB2 arrive here only
					// with ReturnId true, and SqlServer or MySql write no Id value at all.
					if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
					{
						//为了兼容Oracle 11g 判断id列值空，取sequence值。
						if (!checksightareaEntity.Id.HasValue)
						{
							if (string.IsNullOrEmpty(strReturn))
							{
								BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper,Identity);
								// Fetches the next sequence value up front so it can be both
								// written to Id and returned.
								strReturn = sequenceManager.GetSequence(CurrentTableName);
							}
							// int.Parse throws if the sequence text is not an integer.
							checksightareaEntity.Id = int.Parse(strReturn);
						}
						sqlBuilder.SetValue(checksightareaEntity.FieldId, checksightareaEntity.Id);
					}
				}
			}

			// Audit columns follow the data columns: user id and name only with a UserInfo,
			// timestamps always from the database.
			SetEntity(sqlBuilder,checksightareaEntity);

			if (UserInfo != null)
			{
				sqlBuilder.SetValue(checksightareaEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(checksightareaEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(checksightareaEntity.FieldCreateOn);

			if (UserInfo != null)
			{
				sqlBuilder.SetValue(checksightareaEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(checksightareaEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(checksightareaEntity.FieldModifiedOn);

			// Example: SqlServer with Identity on returns EndInsert's result as text; Oracle with
			// ReturnId and a null Id returns the fetched sequence value; Identity off returns an
			// empty string.
			if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
				strReturn = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}

			return strReturn;
		}

		/// <summary>
		/// Writes all SetEntity columns and the modifier fields to the row matching the entity's
		/// Id; creation columns are not touched, and EndUpdate's integer result is returned.
		/// </summary>
		public int UpdateEntity(DotNet.Business.OneCard.checksightareaEntity checksightareaEntity)
		{
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);

			SetEntity(sqlBuilder,checksightareaEntity);

			if (UserInfo != null)
			{
				sqlBuilder.SetValue(checksightareaEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(checksightareaEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(checksightareaEntity.FieldModifiedOn);
			sqlBuilder.SetWhere(checksightareaEntity.FieldId, checksightareaEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// The only column list for inserts and updates; Id and audit columns are added by the
		/// callers.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, DotNet.Business.OneCard.checksightareaEntity checksightareaEntity)
		{			
			sqlBuilder.SetValue(checksightareaEntity.FieldCode, checksightareaEntity.Code);
			sqlBuilder.SetValue(checksightareaEntity.FieldName, checksightareaEntity.Name);
			sqlBuilder.SetValue(checksightareaEntity.FieldTicket_kind, checksightareaEntity.Ticket_kind);
			sqlBuilder.SetValue(checksightareaEntity.FieldSightarea_detail, checksightareaEntity.Sightarea_detail);
			sqlBuilder.SetValue(checksightareaEntity.FieldEnabled, checksightareaEntity.Enabled);
			sqlBuilder.SetValue(checksightareaEntity.FieldDeletionStateCode, checksightareaEntity.DeletionStateCode);
			sqlBuilder.SetValue(checksightareaEntity.FieldSortCode, checksightareaEntity.SortCode);
			sqlBuilder.SetValue(checksightareaEntity.FieldDescription, checksightareaEntity.Description);			
		}

		public int Delete(int id)
		{
			// Passes a single Id pair to the inherited Delete.
			return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(checksightareaEntity.FieldId, id) });
		}

		/// <summary>
		/// 更新日志（将修改字段与旧值，用|连接返回）
		/// </summary>
		/// <param name="newEntity">新的实体</param>
		/// <returns></returns>
		public string GetUpdateLog(checksightareaEntity newEntity)
		{
			// The stored row is looked up by the new entity's Id; a null Id becomes "" and
			// int.Parse throws.
			checksightareaEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder updateLogs = new StringBuilder();
			// An equal pair yields an empty log; otherwise every public property is handed to
			// BuildUpdateLog in the order reflection returns them.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				PropertyInfo[] properties = typeof(checksightareaEntity).GetProperties();
				for (int i = 0; i < properties.Length; i++) // 遍历所有属性
				{
					// 得到属性的值
					object oldValue = properties[i].GetValue(oldEntity, null);
					object newValue = properties[i].GetValue(newEntity, null);
					// 比较之
					updateLogs.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
				}
			}

			return updateLogs.ToString();
		}

		/// <summary>
		/// 更新日志（将修改字段与旧值，用|连接返回）
		/// </summary>
		/// <param name="id">实体Id</param>
		/// <param name="parameter">修改的字段与内容</param>
		/// <returns></returns>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			DotNet.Business.OneCard.checksightareaEntity newEntity = new DotNet.Business.OneCard.checksightareaEntity();
			// Old value comes from the inherited GetProperty by Id and key, while the blank entity
			// only maps the key to its display name.
			object oldValue = GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		/// <summary>
		/// 更新日志（将修改字段与旧值，用|连接返回）
		/// </summary>
		/// <param name="id">实体Id</param>
		/// <param name="parameters">修改的字段与内容</param>
		/// <returns></returns>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			DotNet.Business.OneCard.checksightareaEntity oldEntity = GetEntity(id);
			StringBuilder updateLogs = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// A key that is not an exact public property name makes GetProperty return null,
				// and the GetValue call then throws.
				object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
				object newValue = parameter.Value;
				updateLogs.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}

			return updateLogs.ToString();
		}
		#endregion
	}
}
