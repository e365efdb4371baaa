/*
 * Reads, inserts, updates and deletes rows of one table as tFaPiaoUseRecordDetailEntity objects,
 * building SQL with SQLBuilder over the DbHelper, UserInfo and CurrentTableName held by
 * BaseManager. The constructors fix the table name, the "Id" primary key and the Identity flag.
 * Add and Update hand off to AddEntity and UpdateEntity, and both of those call SetEntity, so
 * inserts and updates write the same column list. AddEntity picks how the Id column is filled from
 * the Identity and ReturnId flags and the database type, then stamps the audit columns. The
 * GetUpdateLog overloads read stored values through GetEntity or GetProperty and join what
 * BuildUpdateLog returns for each old and new pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tFaPiaoUseRecordDetailManager
    /// </summary>
    public class tFaPiaoUseRecordDetailManager : BaseManager, IBaseManager
    {
        #region 初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        public tFaPiaoUseRecordDetailManager()
        {
            // The default table name comes from the entity's TableName, and Identity starts from
            // the entity's keyIsIdentity flag; AddEntity later reads Identity to decide how the Id
            // column is filled.
            CurrentTableName = tFaPiaoUseRecordDetailEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tFaPiaoUseRecordDetailEntity.keyIsIdentity;
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tFaPiaoUseRecordDetailManager(string tableName)
        {
            // This overload does not chain to the default constructor, so it repeats the key setup
            // itself; DbHelper and UserInfo are not assigned by this constructor.
            CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tFaPiaoUseRecordDetailEntity.keyIsIdentity;
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据操作类</param>
        public tFaPiaoUseRecordDetailManager(IDbHelper dbHelper) : this()
        {
            // Runs after this(), so the table name, primary key and Identity are already set when
            // DbHelper is assigned.
            DbHelper = dbHelper;
        }
        
/// <summary>
        /// 在应用程序级构造用户类
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public tFaPiaoUseRecordDetailManager( BaseUserInfo userInfo ) : this()
        {
            // UserInfo supplies the user id and real name for the create and modify columns in
            // AddEntity and UpdateEntity; while it is null those columns are skipped.
            this.UserInfo = userInfo;
        }
        
        /// <summary>
        /// 在业务表现层构造业务逻辑类
        /// </summary>
        /// <param name="dbHelper">数据操作类</param>
        /// <param name="userInfo">用户信息</param>
        public tFaPiaoUseRecordDetailManager( IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        
        /// <summary>
        /// 在业务表现层构造业务逻辑类
        /// </summary>
        /// <param name="dbHelper">数据操作类</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
        public tFaPiaoUseRecordDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string  tableName ) : this(dbHelper, userInfo)
        {
            // Assigned after the chained constructors run, so this table name replaces the entity
            // default set by this().
            CurrentTableName = tableName ;
        }
        
        /// <summary>
        /// 在业务表现层构造业务逻辑类
        /// </summary>
        /// <param name="dbHelper">数据操作类</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">操作权限信息</param>
        public tFaPiaoUseRecordDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion
        
        #region 代码自动生成
		#region public string Add(tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity)
		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="tFaPiaoUseRecordDetailEntity">实体</param>
		/// <returns>返回id</returns>
        public string Add(tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity)
        {
            // Uses whatever Identity and ReturnId the manager holds at this moment, including
            // values left behind by an earlier call to the three-argument Add.
            return AddEntity(tFaPiaoUseRecordDetailEntity);
        }
		#endregion
		
        #region public string Add(tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity, bool identity, bool returnId)

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tFaPiaoUseRecordDetailEntity">实体</param>
        /// <param name="identity">自动增长标识列</param>
        /// <param name="returnId">立刻返回标识列</param>
        /// <returns>返回id</returns>
        public string Add(tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity, bool identity, bool returnId)
        {
            // These assignments change instance fields, so they stay in force for every later Add
            // on the same manager, not only for this call.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tFaPiaoUseRecordDetailEntity);
        }

        #endregion

		#region public int Update(tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity)
		/// <summary>
		/// 修改
		/// </summary>		
		/// <param name="tFaPiaoUseRecordDetailEntity">实体</param>		
		/// <returns></returns>
        public int Update(tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity)
        {
            return UpdateEntity(tFaPiaoUseRecordDetailEntity);
        }
		#endregion


		#region public tFaPiaoUseRecordDetailEntity GetEntity(string id)
        /// <summary>
        ///  得到一个对象实体
        /// </summary>
        /// <param name="id">唯一标识</param>
        public tFaPiaoUseRecordDetailEntity GetEntity(string id)
        {
            // Int32.Parse throws on null, empty or non-numeric text, so id must be a decimal
            // integer string such as "42".
            return GetEntity(Int32.Parse(id));
        }
        #endregion

		#region public tFaPiaoUseRecordDetailEntity GetEntity(int id)
        /// <summary>
        ///  得到一个对象实体
        /// </summary>
        /// <param name="id">唯一标识</param>
        public tFaPiaoUseRecordDetailEntity GetEntity(int id)
        {
            // Rows whose Id column equals id are fetched through the base GetDataTable, and the
            // entity is built from that table.
            tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity= new tFaPiaoUseRecordDetailEntity(GetDataTable(new KeyValuePair<string, object>(tFaPiaoUseRecordDetailEntity.FieldId, id)));

            return tFaPiaoUseRecordDetailEntity;
        }
        #endregion
		
				
		#region public tFaPiaoUseRecordDetailEntity GetEntityByCode(string code)
        /// <summary>
        ///  根据Code得到一个对象实体
        /// </summary>
        /// <param name="code">编码</param>
        public tFaPiaoUseRecordDetailEntity GetEntityByCode(string code)
        {
            // Same lookup, keyed on the Code column instead of Id; code is matched exactly as
            // given.
            tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity= new tFaPiaoUseRecordDetailEntity(GetDataTable(new KeyValuePair<string, object>(tFaPiaoUseRecordDetailEntity.FieldCode, code)));

            return tFaPiaoUseRecordDetailEntity;
        }
        #endregion
				

        #region public string AddEntity(tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity)
        /// <summary>
        /// 增加一条记录
        /// </summary>
        public string AddEntity(tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity)
        {
			// Holds the method's result, which stays empty unless a sequence value is fetched for
			// Oracle or SQL Server or EndInsert returns a key on Access or MySQL.
			string tempIdentity = string.Empty;
			
			#region 设置实体类默认顺序码字段
            // A null or zero SortCode is replaced with the value BaseClass.GetSequence gives for
            // CurrentTableName; any other value is kept, and the caller's entity object itself is
            // changed.
            if (tFaPiaoUseRecordDetailEntity.SortCode == null || tFaPiaoUseRecordDetailEntity.SortCode == 0)// 自动生成的顺序码
            {
				tFaPiaoUseRecordDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
			#endregion

            // Identity and ReturnId are passed to the builder too, and BeginInsert is told which
            // column is the key.
            SQLBuilder sqlBuilder = new SQLBuilder( DbHelper, this.Identity, this.ReturnId);

            sqlBuilder.BeginInsert(CurrentTableName, tFaPiaoUseRecordDetailEntity.FieldId);
			// With Identity off the caller owns the key, and the entity's Id is written as it
			// stands.
			if(!Identity)// 自行设定标识列
			{
				sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldId, tFaPiaoUseRecordDetailEntity.Id);
			}
			else // 自动增长标识列
			{
				// Identity on and ReturnId off on Oracle or SQL Server: the key is computed inside
				// the INSERT from a sequence named SEQ_ plus the upper-cased table name, so a
				// table tUse gives SEQ_TUSE.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_TUSE on SQL
				// Server; the value is never read back, so the method returns an empty string.
				if(ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if(DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tFaPiaoUseRecordDetailEntity.FieldId, "SEQ_"+CurrentTableName.ToUpper()+".NEXTVAL ");
					}
					if(DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tFaPiaoUseRecordDetailEntity.FieldId, "NEXT VALUE FOR SEQ_"+CurrentTableName.ToUpper());
					}
				}
				else
				{
					// Reached with ReturnId on, or on a database type other than Oracle and SQL
					// Server; only Oracle and SQL Server set an Id value in this branch, every
					// other type writes no Id column here.
					if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						// An Id already on the entity is kept and written unchanged, and
						// tempIdentity then stays empty.
						if(tFaPiaoUseRecordDetailEntity.Id == null)
						{
							if(string.IsNullOrEmpty(tempIdentity))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, this.Identity);
								tempIdentity = baseSequenceManager.GetSequence(CurrentTableName);
							}
							// int.Parse throws when the sequence text is not numeric; on success
							// the caller's entity also carries the new Id, and the same text is
							// returned.
							tFaPiaoUseRecordDetailEntity.Id = int.Parse(tempIdentity);
						}
						sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldId, tFaPiaoUseRecordDetailEntity.Id);
					}
				}
			}

            // The shared columns are added after the key, so inserts and updates use one column
            // list.
            SetEntity(sqlBuilder, tFaPiaoUseRecordDetailEntity);
			
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldCreateBy, UserInfo.RealName);
            }
			// CreateOn and ModifiedOn are set through SetDBNow whether or not UserInfo is present,
			// so every new row gets both timestamps.
			sqlBuilder.SetDBNow(tFaPiaoUseRecordDetailEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(tFaPiaoUseRecordDetailEntity.FieldModifiedOn);

			// On Access and MySQL with Identity on, the key is only known once the row exists, so
			// EndInsert's result becomes the return value; if it returns 17 the method returns
			// "17".
			if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
                tempIdentity = sqlBuilder.EndInsert().ToString();
            }
			else
			{
				// In every other case EndInsert's result is dropped; any key to return is already
				// in tempIdentity.
				sqlBuilder.EndInsert();
			}

            return tempIdentity;
        }
        #endregion

        #region public int UpdateEntity(tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity)
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public int UpdateEntity(tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity)
        {
            // No Identity or ReturnId flags are given here, because the key only appears in the
            // WHERE clause.
            SQLBuilder sqlBuilder = new SQLBuilder( DbHelper );

            sqlBuilder.BeginUpdate(CurrentTableName);

            // Every column listed in SetEntity is passed the entity's current value, so properties
            // a caller left unset are sent along with the rest.
            SetEntity(sqlBuilder, tFaPiaoUseRecordDetailEntity);

            if (UserInfo!=null)
            {
                sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
			// The create columns are not touched, so an update keeps the original creator and
			// CreateOn.
			sqlBuilder.SetDBNow(tFaPiaoUseRecordDetailEntity.FieldModifiedOn);

            // Only the row whose Id matches the entity's Id is targeted, and the method returns
            // whatever count EndUpdate gives.
            sqlBuilder.SetWhere(tFaPiaoUseRecordDetailEntity.FieldId, tFaPiaoUseRecordDetailEntity.Id) ;	
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity)

        /// <summary>
        /// 设置实体类
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity)
        {
			// Id and the audit columns are handled by the callers; a new table column added here
			// is picked up by both insert and update.
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldName, tFaPiaoUseRecordDetailEntity.Name);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldApplySys, tFaPiaoUseRecordDetailEntity.ApplySys);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldCode, tFaPiaoUseRecordDetailEntity.Code);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldParentID, tFaPiaoUseRecordDetailEntity.ParentID);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldTaxcode, tFaPiaoUseRecordDetailEntity.Taxcode);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldAuditStatus, tFaPiaoUseRecordDetailEntity.AuditStatus);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldApplyStatus, tFaPiaoUseRecordDetailEntity.ApplyStatus);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldKPType, tFaPiaoUseRecordDetailEntity.KPType);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldCardno, tFaPiaoUseRecordDetailEntity.Cardno);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldOrderno, tFaPiaoUseRecordDetailEntity.Orderno);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldKindno, tFaPiaoUseRecordDetailEntity.Kindno);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldTaxmoney, tFaPiaoUseRecordDetailEntity.Taxmoney);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldSalemoney, tFaPiaoUseRecordDetailEntity.Salemoney);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldPrice, tFaPiaoUseRecordDetailEntity.Price);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldApplyActiveDate, tFaPiaoUseRecordDetailEntity.ApplyActiveDate);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldApplyDate, tFaPiaoUseRecordDetailEntity.ApplyDate);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldSaletimes, tFaPiaoUseRecordDetailEntity.Saletimes);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldEnabled, tFaPiaoUseRecordDetailEntity.Enabled);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldDeletionStateCode, tFaPiaoUseRecordDetailEntity.DeletionStateCode);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldSortCode, tFaPiaoUseRecordDetailEntity.SortCode);
			sqlBuilder.SetValue(tFaPiaoUseRecordDetailEntity.FieldDescription, tFaPiaoUseRecordDetailEntity.Description);
        }

        #endregion
		
        #region public int Delete(int id)
        /// <summary>
        /// 删除指定记录
        /// </summary>
        /// <param name="id">指定记录的ID</param>
        public int Delete(int id)
        {
            // Sends the Id column and value to the base Delete and returns its result.
            return Delete(new KeyValuePair<string, object>(tFaPiaoUseRecordDetailEntity.FieldId, id));
        }
        #endregion
		

        #region public string GetUpdateLog(tFaPiaoUseRecordDetailEntity newEntity)
        /// <summary>
        /// 获取更新内容
        /// </summary>
        /// <param name="newEntity">更新后的实体</param>
        public string GetUpdateLog(tFaPiaoUseRecordDetailEntity newEntity)
        {
            // The stored row is loaded by the new entity's Id, so newEntity must carry the key of
            // an existing row.
            tFaPiaoUseRecordDetailEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // A subclass instance passed as newEntity has a different type from the freshly loaded
            // entity and yields an empty log.
            if (oldEntity.GetType() != newEntity.GetType()) return updateLog.ToString();
            // Also returns empty when the entity's Equals reports the two as equal.
            if (oldEntity.Equals(newEntity)) return updateLog.ToString();

            // Walks the public properties of the entity type, and BuildUpdateLog decides what each
            // old and new pair adds to the log.
            PropertyInfo[] propertys = typeof(tFaPiaoUseRecordDetailEntity).GetProperties();
            foreach (PropertyInfo property in propertys)
            {
                object oldValue = property.GetValue(oldEntity, null);
                object newValue = property.GetValue(newEntity, null);
                // GetPropertyName supplies the display name that goes beside the raw property
                // name.
                updateLog.Append(BuildUpdateLog(property.Name, newEntity.GetPropertyName(property.Name), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 获取更新内容
        /// </summary>
        /// <param name="id">记录ID</param>
        /// <param name="parameter">参数(字段名, 字段新值)</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity is used only for GetPropertyName; the old value is read from the
            // stored row through GetProperty.
            tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity = new tFaPiaoUseRecordDetailEntity();
            // parameter.Key serves both as the column name for GetProperty and as the property
            // name for GetPropertyName, so the two must match.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tFaPiaoUseRecordDetailEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 获取更新内容
        /// </summary>
        /// <param name="id">记录ID</param>
        /// <param name="parameters">参数列表(字段名, 字段新值)</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The row is loaded once and reused for every parameter; an empty list gives an empty
            // string.
            tFaPiaoUseRecordDetailEntity tFaPiaoUseRecordDetailEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // parameter.Key must exactly equal a public property name, otherwise GetProperty
                // returns null and the GetValue call throws NullReferenceException.
                object oldValue = tFaPiaoUseRecordDetailEntity.GetType().GetProperty(parameter.Key).GetValue(tFaPiaoUseRecordDetailEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, tFaPiaoUseRecordDetailEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
        #endregion
    }
}
