/*
 * Reads and writes rows of one room table through the inherited BaseManager members, mapping
 * tRoomEntity objects to columns. Add and Update pass to AddEntity and UpdateEntity. Each of those
 * opens a SQLBuilder statement, fills the data columns through the shared SetEntity, stamps the
 * audit columns from UserInfo, and then executes. GetEntity and GetEntityByCode wrap a filtered
 * GetDataTable result in a new entity, and Delete removes a row by its key. The GetUpdateLog
 * overloads read the stored values as the old side of each pair, so they report a difference only
 * when called before the change is saved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DotNet.Utilities;


namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoom
    /// </summary>
    public class tRoomManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 业务逻辑类tRoomManager	
        /// </summary>
        public tRoomManager()
        {     
            // The parameterless constructor sets the table, the "Id" key column and the identity
            // flag from tRoomEntity. The IDbHelper and BaseUserInfo constructors chain to it, so
            // they share these defaults.
            this.CurrentTableName = tRoomEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomEntity.keyIsIdentity;
        }	
        /// <summary>
        /// 业务逻辑类tRoomManager
        /// </summary>
        /// <param name="tableName">表名</param>	
        public tRoomManager(string tableName)
        {       
            // Sets the same defaults against a caller-given table name without chaining to this().
            // No DbHelper is assigned here.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomEntity.keyIsIdentity;
        }

        /// <summary>
        /// 业务逻辑类tRoomManager
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>	
        public tRoomManager(IDbHelper dbHelper)
            : this()
        {       
            this.DbHelper = dbHelper;
        }
        /// <summary>
        /// 业务逻辑类tRoomManager
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>	
        public tRoomManager(BaseUserInfo userInfo)
            : this()
        {  
            this.UserInfo = userInfo;
        }
        
        /// <summary>
        /// 业务逻辑类tRoomManager
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="dbHelper">数据库访问</param>		
        public tRoomManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {       
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 业务逻辑类tRoomManager
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="tableName">表名</param>		
        public tRoomManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {       
            // Runs after the chained constructors, so the given name replaces the
            // tRoomEntity.TableName that this() set.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 业务逻辑类tRoomManager
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="dtOptionInfo">参数设置</param>		
        public tRoomManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {       
            this.dtOptionInfo = dtOptionInfo;
        }	
        #endregion

        #region 添加

        /// <summary>
        /// 添加tRoom实体类
        /// 插入一条记录
        /// </summary>
        /// <param name="tRoomEntity">tRoom实体类</param>
        /// <returns>标识列</returns>
        public string Add(tRoomEntity tRoomEntity)
        {
            // Returns the key AddEntity settles on: the entity's own Id, or a new GUID when it had
            // none.
            return this.AddEntity(tRoomEntity);
        }

        /// <summary>
        /// 业务逻辑类tRoomManager
        /// </summary>
        /// <param name="tRoomEntity">实体类</param>		
        /// <param name="identity">插入数据时，主键Id是否为标识列,并且返回新增数据主键Id</param>		
        /// <param name="returnId">返回主键Id还是从序列中获取</param>		
        /// <returns>标识列</returns>
        public string Add(tRoomEntity tRoomEntity, bool identity, bool returnId)
        {
            this.Identity = identity;//对于类中是否有使用数据库默认值插入。
            // ReturnId is read by AddEntity when it creates its SQLBuilder.
            this.ReturnId = returnId;
            return this.AddEntity(tRoomEntity);
        }

        #endregion

        #region 修改
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="tRoomEntity">tRoom实体类</param>
        /// <returns>影响的记录数</returns>
        public int Update(tRoomEntity tRoomEntity)
        {
            return this.UpdateEntity(tRoomEntity);
        }
        #endregion

        #region 根据实体查询

        /// <summary>
        /// 根据实体查询
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>tRoom实体类</returns>		
        public tRoomEntity GetEntity(string id)
        {
            // Selects the rows whose Id column equals id and hands that DataTable to the
            // tRoomEntity constructor to build the returned entity.
            tRoomEntity tRoomEntity = new tRoomEntity(this.GetDataTable(new KeyValuePair<string, object>(tRoomEntity.FieldId, id)));
            return tRoomEntity;
        }
        #endregion

        #region 根据Code、编号来查询
        /// <summary>
        /// 根据Code、编号来查询
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>tRoom实体类</returns>
        public tRoomEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but filtered on the Code column instead of the key.
            tRoomEntity tRoomEntity = new tRoomEntity(this.GetDataTable(new KeyValuePair<string, object>(tRoomEntity.FieldCode, code)));
            return tRoomEntity;
        }
        #endregion    
        

        #region 通用方法实现

        #region 添加实体
        /// <summary>
        /// 添加tRoom实体类
        /// 插入一条记录
        /// </summary>
        /// <param name="tRoomEntity">tRoom实体类</param>
        /// <returns>标识列</returns>		
        public string AddEntity(tRoomEntity tRoomEntity)
        {
            string id = string.Empty;

            // Identity is cleared before the SQLBuilder is created. The builder and the branch
            // below therefore take the non-identity path, and this method supplies the key itself.
            this.Identity = false;
            // A missing or zero SortCode is replaced with the next value from
            // BaseClass.GetSequence for the current table. For example, SortCode null or 0 gets
            // that sequence value, while SortCode 7 is kept and written as 7.
            if (!tRoomEntity.SortCode.HasValue || tRoomEntity.SortCode == 0)
            {
                tRoomEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // id starts as the entity's own key, so a caller-supplied Id is what the method
            // returns.
            if (tRoomEntity.Id != null)
            {
                id = tRoomEntity.Id.ToString();
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tRoomEntity.FieldId);
            if (!this.Identity)
            {
                // A null or empty Id gets a fresh GUID, written back into the entity so the
                // caller's object holds the inserted key. For example, Id "" ends with id and
                // tRoomEntity.Id holding the same new GUID.
                if (string.IsNullOrEmpty(tRoomEntity.Id))
                {
                    id = BaseBusinessLogic.NewGuid();
                    tRoomEntity.Id = id;
                }
                sqlBuilder.SetValue(tRoomEntity.FieldId, tRoomEntity.Id);
            }
            else
            {
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoomEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tRoomEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(tRoomEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tRoomEntity.Id = id;
                        }
                        sqlBuilder.SetValue(tRoomEntity.FieldId, tRoomEntity.Id);
                    }
                }
            }

            // SetEntity adds the data columns; the audit columns follow, so creator and modifier
            // values land on the new row together.
            this.SetEntity(sqlBuilder, tRoomEntity);//添加需要插入的列
            // The creator and modifier id and name are written only when UserInfo is set. Without
            // it, those columns are left out of the insert.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomEntity.FieldCreateBy, this.UserInfo.RealName);
              
            }
            // CreateOn and ModifiedOn go through SetDBNow outside the UserInfo checks, so every
            // insert stamps both times.
            sqlBuilder.SetDBNow(tRoomEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomEntity.FieldModifiedBy, this.UserInfo.RealName);
              
            }
            sqlBuilder.SetDBNow(tRoomEntity.FieldModifiedOn);
            //添加结束
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Access || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
            {
                id = sqlBuilder.EndInsert().ToString();//自增量,返回主键
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            // Returns the key settled above: the caller's Id or the generated GUID.
            return id;
        }
        #endregion

        #region 修改实体

        #region public int UpdateEntity(tRoomEntity tRoomEntity)
        /// <summary>
        /// 修改tRoom实体类
        /// </summary>
        /// <param name="tRoomEntity">tRoom实体类</param>
        /// <returns>影响的行数</returns>		
        public int UpdateEntity(tRoomEntity tRoomEntity)
        {
            // Every column listed in SetEntity is assigned from the entity. Properties the caller
            // never loaded are therefore written as whatever they hold, so start from an entity
            // read with GetEntity.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, tRoomEntity);
            //修改
            if (this.UserInfo != null)
            {
                // Only the modifier fields are refreshed. The create columns are not in this
                // statement, so the stored creator and CreateOn stay as inserted.
                sqlBuilder.SetValue(tRoomEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomEntity.FieldModifiedBy, this.UserInfo.RealName);  
            }
            sqlBuilder.SetDBNow(tRoomEntity.FieldModifiedOn);

            // Only the row whose Id equals the entity's Id is updated. EndUpdate returns the
            // affected row count, so 0 means no row had that Id.
            sqlBuilder.SetWhere(tRoomEntity.FieldId, tRoomEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region SetEntity(SQLBuilder sqlBuilder, tRoomEntity tRoomEntity)
        /// <summary>
        /// 设置实体列
        /// </summary>
        /// <param name="sqlBuilder">sql语句生成器</param>
        /// <param name="tRoomEntity">tRoom实体类</param>		
        private void SetEntity(SQLBuilder sqlBuilder, tRoomEntity tRoomEntity)
        {         
            // Shared by AddEntity and UpdateEntity, so a column added here is both inserted and
            // updated. The Id and audit columns are left to the callers.
            sqlBuilder.SetValue(tRoomEntity.FieldCode, tRoomEntity.Code);
            sqlBuilder.SetValue(tRoomEntity.FieldName, tRoomEntity.Name);
            sqlBuilder.SetValue(tRoomEntity.FieldSText, tRoomEntity.SText);
            sqlBuilder.SetValue(tRoomEntity.FieldRoomArea, tRoomEntity.RoomArea);
            sqlBuilder.SetValue(tRoomEntity.FieldMerchantID, tRoomEntity.MerchantID);
            sqlBuilder.SetValue(tRoomEntity.FieldState, tRoomEntity.State);
            sqlBuilder.SetValue(tRoomEntity.FieldCondition, tRoomEntity.Condition);
            sqlBuilder.SetValue(tRoomEntity.FieldRoomTypeID, tRoomEntity.RoomTypeID);
            sqlBuilder.SetValue(tRoomEntity.FieldEnabled, tRoomEntity.Enabled);
            sqlBuilder.SetValue(tRoomEntity.FieldDeletionStateCode, tRoomEntity.DeletionStateCode);
            sqlBuilder.SetValue(tRoomEntity.FieldSortCode, tRoomEntity.SortCode);
            sqlBuilder.SetValue(tRoomEntity.FieldDescription, tRoomEntity.Description);
        }
        #endregion

        #endregion

        #region 删除

        #region Delete(string id)
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响的行数</returns>		
        public int Delete(string id)
        {
            // Passes the Id column and value to the inherited key/value Delete and returns its
            // affected row count.
            return this.Delete(new KeyValuePair<string, object>(tRoomEntity.FieldId, id));
        }
        #endregion
        #endregion

        #region 操作记录日志

        #region GetUpdateLog
        /// <summary>
        /// 获取修改记录日志
        /// </summary>
        /// <param name="newEntity">tRoom实体类</param>
        /// <returns>更新记录日志</returns>		
        public string GetUpdateLog(tRoomEntity newEntity)
        {
            // Reads the stored row before it changes. newEntity.Id must be non-null, or ToString
            // throws a NullReferenceException.
            tRoomEntity oldEntity = this.GetEntity(newEntity.Id.ToString());//修改前的对象
            StringBuilder strResult = new StringBuilder();
            // Properties are walked only when Equals reports the two entities as different;
            // otherwise the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // For each public property of tRoomEntity, passes the name, its display name from
                // GetPropertyName and the old and new values to BuildUpdateLog, and joins the
                // pieces.
                System.Reflection.PropertyInfo[] properties = typeof(tRoomEntity).GetProperties();
                foreach (System.Reflection.PropertyInfo propertyInfo in properties)
                {
                    object oldObject = propertyInfo.GetValue(oldEntity, null);
                    object newObject = propertyInfo.GetValue(newEntity, null);
                    strResult.Append(this.BuildUpdateLog(propertyInfo.Name, newEntity.GetPropertyName(propertyInfo.Name), oldObject, newObject));
                }
            }
            return strResult.ToString();
        }
        #endregion

        #region GetUpdateLog
        /// <summary>
        /// 获取修改记录日志
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameter">修改字段</param>
        /// <returns>更新记录日志</returns>		
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The new empty entity only turns parameter.Key into a display name. The old value is
            // one stored field read by GetProperty for this id.
            tRoomEntity oldEntity = new tRoomEntity();
            object oldobject = this.GetProperty(id, parameter.Key);
            object newObject = parameter.Value;

            return this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldobject, newObject);
        }

        #endregion

        #region 得到实修改记录日志
        /// <summary>
        /// 得到实修改记录日志
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">多个修改字段</param>
        /// <returns>更新记录日志</returns>		
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the row once and reads every old value from it, so a list of several fields
            // costs a single query.
            tRoomEntity oldEntity = this.GetEntity(id);//修改前的对象

            StringBuilder strResult = new StringBuilder();
            object oldobject;
            object newObject;
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // parameter.Key must match a public property name of tRoomEntity exactly.
                // Type.GetProperty returns null for any other name, and the GetValue call on it
                // then throws.
                oldobject = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                newObject = parameter.Value;
                strResult.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldobject, newObject));
            }
            return strResult.ToString();
        }

        #endregion
        #endregion


        #endregion

    }
}
