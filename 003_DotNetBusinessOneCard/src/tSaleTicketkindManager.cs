/*
 * Reads and writes rows of the sale ticket kind table through SQLBuilder, with an integer key.
 * AddEntity fills a missing sort code and chooses how the Id column is set from the Identity and
 * ReturnId flags and the database type. It then writes SetEntity's columns and the audit columns
 * and returns whatever key value it learned. UpdateEntity writes the same columns matched on Id.
 * String ids are parsed to int before lookup, and the GetUpdateLog overloads compare stored values
 * with new ones and join the BuildUpdateLog fragments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 消费分类，系统基本设置
    /// 消费分类;系统基本设置
    /// </summary>
    public class tSaleTicketkindManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public tSaleTicketkindManager() : base()
        {
            // The table name comes from the entity and the key column is Id. Identity is not set
            // here, so it keeps the base value until the Add overload with flags sets it.
            CurrentTableName = tSaleTicketkindEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tSaleTicketkindManager(String tableName) : base()
        {
            // Unlike the parameterless constructor, this one sets only the table name. PrimaryKey
            // keeps whatever the base constructor gives it.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        public tSaleTicketkindManager(IDbHelper dbHelper) : this()
        {
            // Chaining to this() sets the default table and key before the helper is attached.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public tSaleTicketkindManager(BaseUserInfo userInfo) : this()
        {
            // UserInfo supplies the Id and RealName for the audit columns. Without it, those
            // columns are left out.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        public tSaleTicketkindManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
        public tSaleTicketkindManager(IDbHelper dbHelper, BaseUserInfo userInfo, String tableName) : this(dbHelper,userInfo)
        {
            // This is set last, after the constructor chain has applied the entity's default
            // table, so this name wins.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">配置信息</param>
        public tSaleTicketkindManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper,userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion


        #region 新建消费分类
        /// <summary>
        /// 新建消费分类
        /// </summary>
        /// <param name="tSaleTicketkindEntity">tSaleTicketkindEntity实体</param>
        /// <returns>新建消费分类</returns>
        public string Add(tSaleTicketkindEntity tSaleTicketkindEntity)
        {
            return this.AddEntity(tSaleTicketkindEntity);
        }

        /// <summary>
        /// 新建消费分类
        /// </summary>
        /// <param name="tSaleTicketkindEntity">tSaleTicketkindEntity实体</param>
        /// <param name="identity">主键是否自增长</param>
        /// <param name="returnId">主键Id</param>
        /// <returns>新建消费分类</returns>
        public string Add(tSaleTicketkindEntity tSaleTicketkindEntity, Boolean identity, Boolean returnId)
        {
            // The flags are stored on the instance and stay in effect for later inserts through
            // this manager. AddEntity reads them as they are.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tSaleTicketkindEntity);
        }
        #endregion

        #region 更新消费分类
        /// <summary>
        /// 更新消费分类
        /// </summary>
        /// <param name="tSaleTicketkindEntity">tSaleTicketkindEntity实体</param>
        /// <returns>影响的行数</returns>
        public int Update(tSaleTicketkindEntity tSaleTicketkindEntity)
        {
            return this.UpdateEntity(tSaleTicketkindEntity);
        }
        #endregion

        #region 获取消费分类
        /// <summary>
        /// 获取消费分类
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>实体对象</returns>
        public tSaleTicketkindEntity GetEntity(String id)
        {
            // The string is parsed with int.Parse, so a null, empty or non-numeric id throws
            // before any query runs. For example, "12" becomes 12.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取消费分类
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>实体对象</returns>
        public tSaleTicketkindEntity GetEntity(int id)
        {
            // Builds the entity from the DataTable returned for Id equal to id.
            tSaleTicketkindEntity tSaleTicketkindEntity = new tSaleTicketkindEntity(this.GetDataTable(new KeyValuePair<String, object>(tSaleTicketkindEntity.FieldId, id)));
            return tSaleTicketkindEntity;
        }

        /// <summary>
        /// 返回实体对象
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体对象</returns>
        public tSaleTicketkindEntity GetEntityByCode(String code)
        {
            // Matches on the Code column. Nothing here keeps Code unique.
            tSaleTicketkindEntity tSaleTicketkindEntity = new tSaleTicketkindEntity(this.GetDataTable(new KeyValuePair<String, object>(tSaleTicketkindEntity.FieldCode, code)));
            return tSaleTicketkindEntity;
        }
        #endregion       

        #region 插入一行
        /// <summary>
        /// 插入一行
        /// </summary>
        /// <param name="tSaleTicketkindEntity">tSaleTicketkind实体</param>
        /// <returns>主键值</returns>
        public String AddEntity(tSaleTicketkindEntity tSaleTicketkindEntity)
        {
            // result stays empty unless a sequence value is fetched or EndInsert supplies the key.
            // A non-identity insert therefore returns an empty string even though its Id is
            // written.
            String result = string.Empty;

            // A null or zero SortCode is replaced from BaseClass.GetSequence for the current
            // table.
            if (tSaleTicketkindEntity.SortCode == null || tSaleTicketkindEntity.SortCode == 0)
            {
                tSaleTicketkindEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper,this.Identity,ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tSaleTicketkindEntity.FieldId);
            // With a non-identity key, the caller's Id is written as given. No key is generated on
            // this path.
            if(!Identity)
            {
                sqlBuilder.SetValue(tSaleTicketkindEntity.FieldId, tSaleTicketkindEntity.Id);
            }
            else
            {
                // For identity keys on Oracle or SQL Server without a returned Id, the column is
                // set to a sequence formula. For example, table abc gives SEQ_ABC.NEXTVAL on
                // Oracle and NEXT VALUE FOR SEQ_ABC on SQL Server.
                if(!ReturnId && (DbHelper.CurrentDbType==CurrentDbType.Oracle || DbHelper.CurrentDbType==CurrentDbType.SqlServer))
                {
                    if(DbHelper.CurrentDbType==CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tSaleTicketkindEntity.FieldId,"SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }   
                    if(DbHelper.CurrentDbType==CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tSaleTicketkindEntity.FieldId,"NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }              
                }
                else
                {
                    // With ReturnId on Oracle or SQL Server, a null Id is filled from
                    // BaseSequenceManager before the insert. The returned string, say "57", is
                    // kept as the result and parsed to 57 for the entity. A preset Id is written
                    // unchanged. On any other database no Id is written here and the database
                    // assigns it.
                    if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (tSaleTicketkindEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper,Identity);
                                result = baseSequenceManager.GetSequence(this.CurrentTableName);
                    }
                            tSaleTicketkindEntity.Id =  int.Parse(result);
                }
                        sqlBuilder.SetValue(tSaleTicketkindEntity.FieldId, tSaleTicketkindEntity.Id);
                    }
                }
            }           
            // The business columns come from SetEntity, which UpdateEntity also uses.
            SetEntity(sqlBuilder, tSaleTicketkindEntity);
            // The audit user columns are written only when UserInfo is set. The create and modify
            // timestamps come from the database clock through SetDBNow in every case.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tSaleTicketkindEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tSaleTicketkindEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tSaleTicketkindEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tSaleTicketkindEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tSaleTicketkindEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tSaleTicketkindEntity.FieldModifiedOn);
            // Only identity inserts on Access or MySQL take the key from EndInsert. Elsewhere the
            // result of EndInsert is discarded, and result keeps whatever was set above.
            if (this.Identity && 
               (DbHelper.CurrentDbType == CurrentDbType.Access || 
                DbHelper.CurrentDbType == CurrentDbType.MySql))
            {                
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }
        #endregion

        #region 更新某行
        /// <summary>
        /// 更新某行
        /// </summary>
        /// <param name="tSaleTicketkindEntity">tSaleTicketkind实体</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(tSaleTicketkindEntity tSaleTicketkindEntity)
        {
            // Writes SetEntity's columns and the modify audit columns, leaving the create columns
            // as stored. Rows are matched on Id, and the affected row count is returned.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, tSaleTicketkindEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tSaleTicketkindEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tSaleTicketkindEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tSaleTicketkindEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(tSaleTicketkindEntity.FieldId, tSaleTicketkindEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置对象
        /// </summary>
        /// <param name="sqlBuilder">生成Sql语句</param>
        /// <param name="tSaleTicketkindEntity">tSaleTicketkindEntity</param>
        private void SetEntity(SQLBuilder sqlBuilder, tSaleTicketkindEntity tSaleTicketkindEntity)
        {
            // Writes the nine business columns, not Id or any audit column, since the insert and
            // update paths set those. A new column must be added here to be saved by both.
            sqlBuilder.SetValue(tSaleTicketkindEntity.FieldName, tSaleTicketkindEntity.Name);
            sqlBuilder.SetValue(tSaleTicketkindEntity.FieldCode, tSaleTicketkindEntity.Code);
            sqlBuilder.SetValue(tSaleTicketkindEntity.FieldBuildCode, tSaleTicketkindEntity.BuildCode);
            sqlBuilder.SetValue(tSaleTicketkindEntity.FieldKind_no, tSaleTicketkindEntity.Kind_no);
            sqlBuilder.SetValue(tSaleTicketkindEntity.FieldImaxno, tSaleTicketkindEntity.Imaxno);
            sqlBuilder.SetValue(tSaleTicketkindEntity.FieldEnabled, tSaleTicketkindEntity.Enabled);
            sqlBuilder.SetValue(tSaleTicketkindEntity.FieldDeletionStateCode, tSaleTicketkindEntity.DeletionStateCode);
            sqlBuilder.SetValue(tSaleTicketkindEntity.FieldSortCode, tSaleTicketkindEntity.SortCode);
            sqlBuilder.SetValue(tSaleTicketkindEntity.FieldDescription, tSaleTicketkindEntity.Description);
        }
        #endregion
        
        #region 删除某行
        /// <summary>
        ///  删除某行
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>影响的行数</returns>
        public int Delete(int id)
        {
            // Deletes through the base Delete with one equality condition on Id and returns the
            // affected row count.
            return this.Delete(new KeyValuePair<String, object>(tSaleTicketkindEntity.FieldId, id));
        }
        #endregion

        #region 插入更新删除日志
        /// <summary>
        /// 插入更新删除日志
        /// </summary>
        /// <param name="newEntity">更新的实体对象</param>
        /// <returns>插入更新删除日志</returns>
        public String GetUpdateLog(tSaleTicketkindEntity newEntity)
        {
            // newEntity.Id goes through ToString and then int.Parse in GetEntity, so it must be
            // set. A null Id gives an empty string, which int.Parse rejects with FormatException.
            tSaleTicketkindEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // No log is built when the runtime types differ or Equals reports the two as equal,
            // and the result is then empty. Otherwise every public property adds a BuildUpdateLog
            // fragment, in reflection order.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] properties = typeof(tSaleTicketkindEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 插入更新删除日志
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameter">参数队列</param>
        /// <returns>插入更新删除日志</returns>
        public String GetUpdateLog(String id, KeyValuePair<String, object> parameter)
        {
            tSaleTicketkindEntity newEntity = new tSaleTicketkindEntity();
            // The old value comes from the base GetProperty. The fresh entity only serves to look
            // up the display name for the key.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 插入更新删除日志
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">参数队列</param>
        /// <returns>插入更新删除日志</returns>
        public String GetUpdateLog(String id, List<KeyValuePair<String, object>> parameters)
        {
            // GetEntity parses id to int and loads the row once, and each key is then read by
            // reflection as a property name. A key that is not a property name makes
            // Type.GetProperty return null, and GetValue then throws NullReferenceException.
            tSaleTicketkindEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<String, object> parameter in parameters)
            {
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
