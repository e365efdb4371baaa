/*
 * Stores and reads card accounting records in the table held by CurrentTableName, using query and
 * delete helpers inherited from BaseManager. AddEntity and UpdateEntity each build one statement
 * with a SQLBuilder, and both call SetEntity, so the two statements write the same business
 * columns. An insert also fills the creator and modifier columns from UserInfo when one is
 * attached, and sets both timestamp columns through SetDBNow. An update sets only the modifier
 * columns and timestamp. The GetUpdateLog overloads read the stored row first and join the
 * BuildUpdateLog text for each old and new value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using DotNet.Utilities;


namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 核帐记录
    /// </summary>
    public class tFenSoldalixRecordManager : BaseManager , IBaseManager
	{
        /// <summary>
        /// Every constructor sets PrimaryKey to "Id" and takes Identity from the entity, either
        /// here or in the tableName overload, so all instances key on the same column.
        /// </summary>
        public tFenSoldalixRecordManager()
        {
            CurrentTableName = tFenSoldalixRecordEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tFenSoldalixRecordEntity.keyIsIdentity;
        }
        
        public tFenSoldalixRecordManager(string tableName)
        {
            CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tFenSoldalixRecordEntity.keyIsIdentity;
        }

        /// <summary>
        /// DbHelper is set after the default constructor has run; SQLBuilder and the database-type
        /// checks in AddEntity read it later.
        /// </summary>
        public tFenSoldalixRecordManager(IDbHelper dbHelper) 
            : this()
        {
			DbHelper = dbHelper;
		}
		
		public tFenSoldalixRecordManager(BaseUserInfo userInfo) 
            : this()
		{
			UserInfo = userInfo;
		}

        public tFenSoldalixRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// The table name is assigned after the chained constructors have run, so it replaces the
        /// entity's default table.
        /// </summary>
        public tFenSoldalixRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// Stores the option table on the base after the helper and user have been set by the
        /// chained constructor.
        /// </summary>
        public tFenSoldalixRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, System.Data.DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加
        /// </summary>
		public string Add(tFenSoldalixRecordEntity tFenSoldalixRecordEntity)
		{
            return AddEntity(tFenSoldalixRecordEntity);
		}

        /// <summary>
        /// 增加
        /// </summary>
        public string Add(tFenSoldalixRecordEntity tFenSoldalixRecordEntity, bool identity, bool returnId)
        {
            // These flags remain set on the instance after the call, but AddEntity sets Identity
            // back to false before it builds the insert, so only ReturnId still affects the
            // insert.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tFenSoldalixRecordEntity);
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        public int Update(tFenSoldalixRecordEntity tFenSoldalixRecordEntity)
		{
            return UpdateEntity(tFenSoldalixRecordEntity);
		}
		
		/// <summary>
        /// 根据编号获取信息实体类
        /// </summary>
        /// <returns></returns>
        public tFenSoldalixRecordEntity GetEntity(string id)
		{
            // Filters on the Id column and passes the DataTable from GetDataTable to the entity
            // constructor; the result when no row matches is decided by that constructor.
            tFenSoldalixRecordEntity tFenSoldalixRecordEntity = new tFenSoldalixRecordEntity(GetDataTable(new KeyValuePair<string, object>(tFenSoldalixRecordEntity.FieldId, id)));
            return tFenSoldalixRecordEntity;
		}

        /// <summary>
        /// 根据唯一键获取信息实体类
        /// </summary>
        /// <returns></returns>
        public tFenSoldalixRecordEntity GetEntityByCode(string code)
        {
            // Works the same way as GetEntity but filters on the Code column.
            tFenSoldalixRecordEntity tFenSoldalixRecordEntity = new tFenSoldalixRecordEntity(GetDataTable(new KeyValuePair<string, object>(tFenSoldalixRecordEntity.FieldCode, code)));
            return tFenSoldalixRecordEntity;
        }
	
		#region 增加一条数据．public string AddEntity(tFenSoldalixRecordEntity tFenSoldalixRecordEntity)
		/// <summary>
        /// 增加一条数据
		/// </summary>
        public string AddEntity(tFenSoldalixRecordEntity tFenSoldalixRecordEntity)
		{
			// Holds the string returned to the caller: the entity's own Id, a newly generated
			// GUID, or whatever EndInsert returns.
			string identityId = string.Empty;

            // 如果不为空说明在程序中指定了编号		
			Identity = false;
            // Identity has just been forced to false on the instance. A SortCode of null or 0 is
            // replaced with BaseClass.GetSequence for the current table, so a new entity with
            // SortCode 0 gets a fresh number, while SortCode 5 is kept.
            if (tFenSoldalixRecordEntity.SortCode == null || tFenSoldalixRecordEntity.SortCode == 0)
            {
                tFenSoldalixRecordEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // Records an Id supplied by the caller as the return value before any key is
            // generated.
            if (tFenSoldalixRecordEntity.Id != null)
            {
                identityId = tFenSoldalixRecordEntity.Id.ToString();
            }

            // The builder receives Identity and ReturnId as they stand now, which means Identity
            // is false.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tFenSoldalixRecordEntity.FieldId);

            // This is the branch that runs, because Identity was set to false. A null or empty Id
            // becomes a new GUID, which is stored on the entity and also returned. The Id column
            // is then written explicitly.
            if (!Identity)
            {
                if (string.IsNullOrEmpty(tFenSoldalixRecordEntity.Id))
                {
                    identityId = BaseBusinessLogic.NewGuid();
                    tFenSoldalixRecordEntity.Id = identityId;
                }
                sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldId, tFenSoldalixRecordEntity.Id);
            }
            // 主键设置ReturnValueId指定为以插入的Id
            else
            {
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // 1.如果Oracle数据库，使用序列作为主键
				    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tFenSoldalixRecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
				    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tFenSoldalixRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
				}
                else
                {
				    // 2.如果SqlServer就插入手工单号，先获取最大单号，加1
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (string.IsNullOrEmpty(tFenSoldalixRecordEntity.Id))
                        {
                            if (string.IsNullOrEmpty(identityId))
                            {
                                //获取主表ID
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                identityId = sequenceManager.GetSequence(CurrentTableName);
                            }
                            tFenSoldalixRecordEntity.Id = identityId;
                        }
                        sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldId, tFenSoldalixRecordEntity.Id);
                    }
                }
            }
            // SetEntity is shared with UpdateEntity, so the insert and the update write the same
            // business columns.
            SetEntity(sqlBuilder, tFenSoldalixRecordEntity);
			
			// Creator columns are filled only when a UserInfo is attached; the timestamp after
			// them is set either way.
			if(UserInfo != null)
			{
                sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldCreateBy, UserInfo.RealName);
			}
            sqlBuilder.SetDBNow(tFenSoldalixRecordEntity.FieldCreateOn);
			if(UserInfo != null)
			{
                sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldModifiedBy, UserInfo.RealName);
			}
            sqlBuilder.SetDBNow(tFenSoldalixRecordEntity.FieldModifiedOn);
			
			//主键设置返回以插入的Id  用于返回主键
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.MySql || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                // This path applies only when Identity is on with MySql or Access. Every other
                // path discards the result of EndInsert and keeps identityId as set above.
                identityId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
			    sqlBuilder.EndInsert();
            }
            return identityId;  // like as PK or AutoId
		}
		#endregion
		
		#region 更新一条数据．public int UpdateEntity(tFenSoldalixRecordEntity tFenSoldalixRecordEntity)
		/// <summary>
        /// 更新一条数据
		/// </summary>
        public int UpdateEntity(tFenSoldalixRecordEntity tFenSoldalixRecordEntity)
		{
			// This builder gets no identity flags, since an update never generates a key.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, tFenSoldalixRecordEntity);
			if(UserInfo != null)
			{
                sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tFenSoldalixRecordEntity.FieldModifiedOn);

            // The row is matched only on the entity's Id, which must already be set. The int from
            // EndUpdate is returned unchanged.
            sqlBuilder.SetWhere(tFenSoldalixRecordEntity.FieldId, tFenSoldalixRecordEntity.Id);

			return sqlBuilder.EndUpdate();
		}
		#endregion
		
		#region private void SetEntity(SQLBuilder sqlBuilder, tFenSoldalixRecordEntity tFenSoldalixRecordEntity)
        /// <summary>
        /// Maps each business property to its column. Inserts and updates both go through here, so
        /// a column left out of this list is written by neither.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tFenSoldalixRecordEntity tFenSoldalixRecordEntity)
		{
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldCardNo, tFenSoldalixRecordEntity.CardNo);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldKIndNO, tFenSoldalixRecordEntity.KIndNO);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldOperType, tFenSoldalixRecordEntity.OperType);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldActMoney, tFenSoldalixRecordEntity.ActMoney);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldOrderno, tFenSoldalixRecordEntity.Orderno);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldOperTime, tFenSoldalixRecordEntity.OperTime);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldSaleMoney, tFenSoldalixRecordEntity.SaleMoney);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldOperModel, tFenSoldalixRecordEntity.OperModel);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldOperRate, tFenSoldalixRecordEntity.OperRate);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldActTime, tFenSoldalixRecordEntity.ActTime);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldFinishBillNo, tFenSoldalixRecordEntity.FinishBillNo);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldFinishTime, tFenSoldalixRecordEntity.FinishTime);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldFinishCountID, tFenSoldalixRecordEntity.FinishCountID);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldCode, tFenSoldalixRecordEntity.Code);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldName, tFenSoldalixRecordEntity.Name);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldMerchantID, tFenSoldalixRecordEntity.MerchantID);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldEnabled, tFenSoldalixRecordEntity.Enabled);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldDeletionStateCode, tFenSoldalixRecordEntity.DeletionStateCode);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldSortCode, tFenSoldalixRecordEntity.SortCode);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldDescription, tFenSoldalixRecordEntity.Description);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldLeftMoney, tFenSoldalixRecordEntity.LeftMoney);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldPreMoney, tFenSoldalixRecordEntity.PreMoney);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldSplitOper, tFenSoldalixRecordEntity.SplitOper);
            sqlBuilder.SetValue(tFenSoldalixRecordEntity.FieldShopType, tFenSoldalixRecordEntity.ShopType);
        }
		#endregion
		
		#region 根据主键删除一条数据public int Delete(string id)
		/// <summary>
        /// 根据主键删除一条数据
		/// </summary>
		/// <param name="id"></param>
        public int Delete(string id)
		{
            // Hands the Id column and value as a pair to the base Delete overload.
            return Delete(new KeyValuePair<string, object>(tFenSoldalixRecordEntity.FieldId, id));
		}
		#endregion
				
        #region 获取修改日志记录
        /// <summary>
        /// 获取修改日志记录（根据对象进行比较）
        /// </summary>
        /// <param name="newEntity">新对象</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(tFenSoldalixRecordEntity newEntity)
        {            
            // Loads the stored row using the new entity's Id; ToString is called on that Id, so it
            // must be non-null.
            tFenSoldalixRecordEntity oldEntity = GetEntity(newEntity.Id.ToString());
            
            StringBuilder result = new StringBuilder();
            // Log text is built only when both objects have the same type and Equals reports them
            // as different. Each public property is then passed to BuildUpdateLog along with its
            // display name from GetPropertyName.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] propertyInfoArray = typeof(tFenSoldalixRecordEntity).GetProperties();

                for (int j = 0; j < propertyInfoArray.Length; j++)
                {
                    object oldValue = propertyInfoArray[j].GetValue(oldEntity, null);
                    object objectNew = propertyInfoArray[j].GetValue(newEntity, null);

                    result.Append(BuildUpdateLog(propertyInfoArray[j].Name, newEntity.GetPropertyName(propertyInfoArray[j].Name), oldValue, objectNew));
                    
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 获取修改日志记录（根据属性进行比较）
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">属性（字段名，属性值）</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // A blank entity is created only to look up the display name for parameter.Key. The
            // old value comes from the stored row through GetProperty.
            tFenSoldalixRecordEntity tFenSoldalixRecordEntity = new tFenSoldalixRecordEntity();

            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;

            return BuildUpdateLog(parameter.Key, tFenSoldalixRecordEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取修改日志记录（根据属性进行比较）
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">属性（字段名，属性值）</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored row once and reads each named property from it by reflection. Every
            // parameter.Key must match an entity property name exactly, because Type.GetProperty
            // returns null otherwise and the GetValue call then throws.
            tFenSoldalixRecordEntity oldEntity = GetEntity(id);

            StringBuilder result = new StringBuilder();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;

                result.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return result.ToString();
        }
        #endregion
    }
}
