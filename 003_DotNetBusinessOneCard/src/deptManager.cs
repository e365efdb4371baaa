/*
 * Handles deptEntity rows for the inherited BaseManager: loading by Id or Code, inserting,
 * updating, deleting by Id and producing change logs. Insert and update build SQL through
 * SQLBuilder, take the data columns from the private SetEntity, and then add user and timestamp
 * audit columns. Inserts read the Identity and ReturnId flags and DbHelper's database type to
 * decide whether the Id comes from the caller, a database sequence expression, a sequence fetched
 * first, or the database itself.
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
	/// dept
	/// </summary>
	public class deptManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// Other constructors reach this one through chaining, except the table-name one.
		/// </summary>
		public deptManager()
		{
			CurrentTableName = deptEntity.TableName;
			PrimaryKey = "Id";
		}

		/// <summary>
		/// Sets only the table name; PrimaryKey is not assigned because this constructor does not
		/// chain.
		/// </summary>
		public deptManager(string tableName)
		{
			CurrentTableName = tableName;
		}

		public deptManager(IDbHelper dbHelper)
			: this()
		{
			DbHelper = dbHelper;
		}

		public deptManager(BaseUserInfo userInfo)
			: this()
		{
			UserInfo = userInfo;
		}

		public deptManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			UserInfo = userInfo;
		}

		public deptManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
			: this(dbHelper, userInfo)
		{
			CurrentTableName = tableName;
		}

		public deptManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		/// <summary>
		/// 添加记录
		/// </summary>
		/// <param name="deptEntity"></param>
		/// <returns></returns>
		public string Add(DotNet.Business.OneCard.deptEntity deptEntity)
		{
			return AddEntity(deptEntity);
		}

		/// <summary>
		/// 添加记录
		/// </summary>
		/// <param name="deptEntity"></param>
		/// <param name="identity">自动用CurrentTableName_SEQ增长后的值插入到Id字段,Id字段需自己创建,CurrentTableName_SEQ为Oracle数据库创建的序列，DB2数据库创建的Identity</param>
		/// <param name="returnId">是否返回插入记录的Id值（用于插入记录的Id自增）</param>
		/// <returns>插入当前记录的Id值,不返回</returns>
		public string Add(DotNet.Business.OneCard.deptEntity deptEntity, bool identity, bool returnId)
		{
			// The flags remain on the instance and affect later Add calls as well.
			this.Identity = identity;
			this.ReturnId = returnId;
			return AddEntity(deptEntity);
		}

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="deptEntity"></param>
		/// <returns></returns>
		public int Update(DotNet.Business.OneCard.deptEntity deptEntity)
		{
			return UpdateEntity(deptEntity);
		}

		/// <summary>
		/// 根据Id取得实体
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public deptEntity GetEntity(string id)
		{
			// Null or non-numeric text throws from int.Parse.
			return GetEntity(int.Parse(id));
		}

		/// <summary>
		/// 根据Id取得实体
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public deptEntity GetEntity(int id)
		{
			// The entity reads its values from the rows this Id filter returns.
			DataTable dtSource = GetDataTable(new KeyValuePair<string, object>(deptEntity.FieldId, id));
			DotNet.Business.OneCard.deptEntity entityT = new DotNet.Business.OneCard.deptEntity(dtSource);
			return entityT;
		}

		/// <summary>
		/// 根据Code取得实体
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public deptEntity GetEntityByCode(string code)
		{
			DataTable dtSource = GetDataTable(new KeyValuePair<string, object>(deptEntity.FieldCode, code));
			DotNet.Business.OneCard.deptEntity entityT = new DotNet.Business.OneCard.deptEntity(dtSource);
			return entityT;
		}

		#region 共用方法CRUD
		/// <summary>
		/// 添加记录
		/// </summary>
		/// <param name="deptEntity"></param>
		/// <returns></returns>
		public string AddEntity(DotNet.Business.OneCard.deptEntity deptEntity)
		{
			string strReturn = string.Empty;

			// Null and 0 both count as no sort code and get the table's next sequence value; a
			// value like 7 is kept unchanged.
			if (!(deptEntity.SortCode.HasValue && (deptEntity.SortCode != 0 || deptEntity.SortCode == null)))
			{
				deptEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}

			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper,Identity,ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, deptEntity.FieldId);

			if (!Identity)
			{
				// The caller's Id is written as is when Identity is off.
				sqlBuilder.SetValue(deptEntity.FieldId, deptEntity.Id);
			}
			else
			{
				// With Identity on and no returned Id, Oracle and DB2 compute Id in the insert
				// itself from the sequence SEQ_ plus the upper-cased table name.
				if(!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
				{
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(deptEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.DB2)
					{
						sqlBuilder.SetFormula(deptEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					// Identity is on here; only Oracle and DB2 with ReturnId set an Id, while
					// SqlServer and MySql leave the Id column out.
					if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
					{
						//为了兼容Oracle 11g 判断id列值空，取sequence值。
						if (!deptEntity.Id.HasValue)
						{
							if (string.IsNullOrEmpty(strReturn))
							{
								BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper,Identity);
								// The fetched text is what AddEntity finally returns on this path.
								strReturn = sequenceManager.GetSequence(CurrentTableName);
							}
							deptEntity.Id = int.Parse(strReturn);
						}
						// A preset Id is written unchanged and strReturn stays empty.
						sqlBuilder.SetValue(deptEntity.FieldId, deptEntity.Id);
					}
				}
			}

			// UserInfo, when present, fills the creator and modifier id and name; the creation and
			// modification times are always set to the database's now.
			SetEntity(sqlBuilder,deptEntity);

			if (UserInfo != null)
			{
				sqlBuilder.SetValue(deptEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(deptEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(deptEntity.FieldCreateOn);

			if (UserInfo != null)
			{
				sqlBuilder.SetValue(deptEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(deptEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(deptEntity.FieldModifiedOn);

			// Only this SqlServer or MySql identity case reads an Id back from EndInsert;
			// elsewhere the result of EndInsert is discarded.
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
		/// Updates by the entity's Id, overwriting every SetEntity column and the modifier fields
		/// but none of the creation fields; returns EndUpdate's integer.
		/// </summary>
		public int UpdateEntity(DotNet.Business.OneCard.deptEntity deptEntity)
		{
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);

			SetEntity(sqlBuilder,deptEntity);

			if (UserInfo != null)
			{
				sqlBuilder.SetValue(deptEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(deptEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(deptEntity.FieldModifiedOn);
			sqlBuilder.SetWhere(deptEntity.FieldId, deptEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// Lists the data columns once for both insert and update; Id and audit columns are handled
		/// by the callers.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, DotNet.Business.OneCard.deptEntity deptEntity)
		{			
			sqlBuilder.SetValue(deptEntity.FieldCode, deptEntity.Code);
			sqlBuilder.SetValue(deptEntity.FieldName, deptEntity.Name);
			sqlBuilder.SetValue(deptEntity.FieldDeptdesc, deptEntity.Deptdesc);
			sqlBuilder.SetValue(deptEntity.FieldAddress, deptEntity.Address);
			sqlBuilder.SetValue(deptEntity.FieldSuperid, deptEntity.Superid);
			sqlBuilder.SetValue(deptEntity.FieldSortCode, deptEntity.SortCode);
			sqlBuilder.SetValue(deptEntity.FieldDeletionStateCode, deptEntity.DeletionStateCode);
			sqlBuilder.SetValue(deptEntity.FieldEnabled, deptEntity.Enabled);
			sqlBuilder.SetValue(deptEntity.FieldDescription, deptEntity.Description);			
		}

		public int Delete(int id)
		{
			// The inherited Delete filters on the given key pairs, here just Id.
			return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(deptEntity.FieldId, id) });
		}

		/// <summary>
		/// 更新日志（将修改字段与旧值，用|连接返回）
		/// </summary>
		/// <param name="newEntity">新的实体</param>
		/// <returns></returns>
		public string GetUpdateLog(deptEntity newEntity)
		{
			// The new entity's Id selects the stored row; a null Id reaches int.Parse as "" and
			// throws.
			deptEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder updateLogs = new StringBuilder();
			// Equal entities give an empty log; otherwise all public properties are passed, old
			// and new, to BuildUpdateLog and their pieces concatenated.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				PropertyInfo[] properties = typeof(deptEntity).GetProperties();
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
			deptEntity newEntity = new deptEntity();
			// Old value is read by the inherited GetProperty; the empty deptEntity is used only
			// for GetPropertyName.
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
			deptEntity oldEntity = GetEntity(id);
			StringBuilder updateLogs = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// Keys must be exact public property names; otherwise GetProperty returns null and
				// GetValue throws.
				object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
				object newValue = parameter.Value;
				updateLogs.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}

			return updateLogs.ToString();
		}
		#endregion
	}
}
