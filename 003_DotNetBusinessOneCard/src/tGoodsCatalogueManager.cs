/*
 * Reads and writes catalogue rows that hold a name, code, parent id, type, enabled and deletion
 * flags, sort order and description, using the BaseManager helpers. The constructors set the
 * table, the key column and the Identity flag taken from tGoodsCatalogueEntity.keyIsIdentity, then
 * optionally a connection and a user, all kept on the instance for later calls. Add and Update
 * forward to AddEntity and UpdateEntity. Those start a SQLBuilder statement, let SetEntity write
 * the business columns, add the audit columns and end the statement. The GetUpdateLog overloads
 * fetch stored values and feed each old and new pair to BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using DotNet.Utilities;
using System.Data.Common;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 商品点餐分类目录
    /// </summary>
    public class tGoodsCatalogueManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Identity starts from keyIsIdentity on the entity, so inserts through the one-argument
        /// Add follow that setting until the three-argument Add overrides it.
        /// </summary>
        public tGoodsCatalogueManager()
        {
            this.CurrentTableName = tGoodsCatalogueEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tGoodsCatalogueEntity.keyIsIdentity;
        }

        /// <summary>
        /// 当前管理器要使用的表名
        /// </summary>
        public tGoodsCatalogueManager(string tableName)
        {
            // Sets the same key column and Identity flag as the parameterless constructor but
            // takes the table name from the caller. It assigns no connection or user.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tGoodsCatalogueEntity.keyIsIdentity;
        }

        /// <summary>
        /// 用数据库连接初始化类的实例
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        public tGoodsCatalogueManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }
        
        /// <summary>
        /// 用户信息
        /// </summary>
        /// <param name="userInfo">用户</param>
        public tGoodsCatalogueManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">当前用户</param>
        public tGoodsCatalogueManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tableName">表名</param>
        public tGoodsCatalogueManager(IDbHelper dbHelper, BaseUserInfo userInfo,string tableName) : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors and replaces the entity's table name for every
            // later query on this instance.
            this.CurrentTableName=tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="dtOptionInfo">选项信息</param>
        public tGoodsCatalogueManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region public string Add(tGoodsCatalogueEntity tGoodsCatalogueEntity) 增加
        /// <summary>
        ///  增加 
        /// </summary>
        /// <param name="tGoodsCatalogueEntity">tGoodsCatalogueEntity</param>
        public string Add(tGoodsCatalogueEntity tGoodsCatalogueEntity)
        {
            return this.AddEntity(tGoodsCatalogueEntity);
        }
        #endregion

        #region public string Add(tGoodsCatalogueEntity tGoodsCatalogueEntity, bool identity, bool returnId) 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tGoodsCatalogueEntity">tGoodsCatalogueEntity</param>
        /// <param name="identity">是否自增ID（Oracle、SqlServer、Access/true；PostgreSQL、MySQL、SQLite/false）</param>
        /// <param name="returnId">是否返回主键（SqlServer、MySQL/true;Oracle、PostgreSQL、SQLite/false）</param>
        public string Add(tGoodsCatalogueEntity tGoodsCatalogueEntity, bool identity, bool returnId)
        {
            // These flags persist on the instance, so a later call to Add(entity) keeps using them
            // instead of keyIsIdentity.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tGoodsCatalogueEntity);
        }
        #endregion

        #region public int Update(tGoodsCatalogueEntity tGoodsCatalogueEntity) 更新
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="tGoodsCatalogueEntity">tGoodsCatalogueEntity</param>
        public int Update(tGoodsCatalogueEntity tGoodsCatalogueEntity)
        {
            return this.UpdateEntity(tGoodsCatalogueEntity);
        }
        #endregion

        #region public tGoodsCatalogueEntity GetEntity(string id) 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public tGoodsCatalogueEntity GetEntity(string id)
        {
            // int.Parse accepts only integer text such as "7"; null, empty or other text throws
            // before any query runs.
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region public tGoodsCatalogueEntity GetEntity(int id) 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public tGoodsCatalogueEntity GetEntity(int id)
        {
            // Filters the table on the Id column and builds the entity from the returned
            // DataTable. Because new never yields null, callers get an object whatever the query
            // found.
            tGoodsCatalogueEntity tGoodsCatalogueEntity = new tGoodsCatalogueEntity(this.GetDataTable(new KeyValuePair<string, object>(tGoodsCatalogueEntity.FieldId, id)));
            return tGoodsCatalogueEntity;
        }
        #endregion

        #region public tGoodsCatalogueEntity GetEntityByCode(string code) 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编号</param>
        public tGoodsCatalogueEntity GetEntityByCode(string code)
        {
            // Same pattern with the Code column as the filter, using the code text unchanged.
            tGoodsCatalogueEntity tGoodsCatalogueEntity = new tGoodsCatalogueEntity(this.GetDataTable(new KeyValuePair<string, object>(tGoodsCatalogueEntity.FieldCode, code)));
            return tGoodsCatalogueEntity;
        }
        #endregion

        #region public string AddEntity(tGoodsCatalogueEntity tGoodsCatalogueEntity) 增加
        /// <summary>
        /// Runs one INSERT and returns the key as text only where it is learned here. With Identity
        /// false, entity.Id is written as given and the result is empty. With Identity true,
        /// ReturnId false and Oracle, a sequence formula is written and the result is empty. With
        /// Identity true, ReturnId true, SqlServer and a null Id, BaseSequenceManager supplies e.g.
        /// "15", Id becomes 15 and "15" is returned. With Identity true on Access or MySql,
        /// EndInsert's value is returned.
        /// </summary>
        public string AddEntity(tGoodsCatalogueEntity tGoodsCatalogueEntity)
        {
            string sequenceNumber = string.Empty;
            // 如果排序字段为空则自动生成排序字段
            if (tGoodsCatalogueEntity.SortCode == null || tGoodsCatalogueEntity.SortCode == 0)
            {
                // The sort code has to be filled before SetEntity copies it into the statement.
                // Null and zero both count as missing and get a value from BaseClass.GetSequence
                // for the current table.
                tGoodsCatalogueEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
			
			// Both the builder and the branches below depend on these same two flags, Identity and
			// ReturnId.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tGoodsCatalogueEntity.FieldId);
			if (!this.Identity)
            {
				// 如果不是自增则设置主键列
				sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldId, tGoodsCatalogueEntity.Id);
			}
			else
			{
				// 如果是自增ID，且不返回主键，就获取表序列
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // The sequence name is SEQ_ followed by the upper-cased table name. For a
                    // table called goods that gives SEQ_GOODS.NEXTVAL on Oracle and NEXT VALUE FOR
                    // SEQ_GOODS on SqlServer. The generated key is not read back on this path.
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // Oracle是获取表序列的下一个值
                        sqlBuilder.SetFormula(tGoodsCatalogueEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        // SqlServer是获取表序列的下一个值
                        sqlBuilder.SetFormula(tGoodsCatalogueEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
				}
				else
				{
                    // Here ReturnId is on or the database is not Oracle or SqlServer. Only Oracle
                    // and SqlServer with ReturnId on get an explicit key written; other databases
                    // insert without one.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // 设置自增ID的值
                        if (tGoodsCatalogueEntity.Id == null)
                        {
                            if (String.IsNullOrEmpty(sequenceNumber))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                sequenceNumber = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // An Id the caller already set is written unchanged. int.Parse throws
                            // if the sequence text is not an integer.
                            tGoodsCatalogueEntity.Id = int.Parse(sequenceNumber);
                        }
                        sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldId, tGoodsCatalogueEntity.Id);
                    }
				}
            }
			
           // After the business columns, the creator and modifier id and name are written only
           // when UserInfo is present. CreateOn and ModifiedOn are set from the database's current
           // time on every insert.
           this.SetEntity(sqlBuilder, tGoodsCatalogueEntity);
           if (this.UserInfo != null)
           {
               sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldCreateUserId, this.UserInfo.Id);
               sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldCreateBy, this.UserInfo.RealName);
           }
           sqlBuilder.SetDBNow(tGoodsCatalogueEntity.FieldCreateOn);
           if (this.UserInfo != null)
           {
               sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldModifiedUserId, this.UserInfo.Id);
               sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldModifiedBy, this.UserInfo.RealName);      
           }
           sqlBuilder.SetDBNow(tGoodsCatalogueEntity.FieldModifiedOn);
           // Access and MySql with Identity on are the only cases that take the key from
           // EndInsert; elsewhere the result of EndInsert is discarded.
           if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Access || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
           {
               sequenceNumber = sqlBuilder.EndInsert().ToString();
           }
           else
           {
               sqlBuilder.EndInsert();
           }
			
            return sequenceNumber;
        }
        #endregion

        #region public int UpdateEntity(tGoodsCatalogueEntity tGoodsCatalogueEntity) 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tGoodsCatalogueEntity">tGoodsCatalogueEntity</param>
        public int UpdateEntity(tGoodsCatalogueEntity tGoodsCatalogueEntity)
        {
            // No Identity or ReturnId is passed here and the create columns are not touched, so an
            // update keeps the original creator and creation time.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, tGoodsCatalogueEntity);
           if (this.UserInfo != null)
           {
               sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldModifiedUserId, this.UserInfo.Id);
               sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldModifiedBy, this.UserInfo.RealName);      
           }
           sqlBuilder.SetDBNow(tGoodsCatalogueEntity.FieldModifiedOn);
			// 设置条件
			sqlBuilder.SetWhere(tGoodsCatalogueEntity.FieldId, tGoodsCatalogueEntity.Id);
			
			// Rows are matched by entity.Id only, so Id must be set. The method returns the
			// integer EndUpdate gives.
			return sqlBuilder.EndUpdate();
        }
        #endregion

        /// <summary>
        /// Both AddEntity and UpdateEntity call this, so the eight business columns, including
        /// ParentID and SType, are written the same way on insert and update. A new column must be
        /// added here to reach either statement.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tGoodsCatalogueEntity tGoodsCatalogueEntity)
        {
            sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldName, tGoodsCatalogueEntity.Name);
            sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldCode, tGoodsCatalogueEntity.Code);
            sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldParentID, tGoodsCatalogueEntity.ParentID);
            sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldSType, tGoodsCatalogueEntity.SType);
            sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldEnabled, tGoodsCatalogueEntity.Enabled);
            sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldDeletionStateCode, tGoodsCatalogueEntity.DeletionStateCode);
            sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldSortCode, tGoodsCatalogueEntity.SortCode);
            sqlBuilder.SetValue(tGoodsCatalogueEntity.FieldDescription, tGoodsCatalogueEntity.Description);
        }

        #region public int Delete(int id) 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">主键</param>
        public int Delete(int id)
        {
            // Removes rows whose Id equals the key through the base Delete and passes on its
            // integer result.
            return base.Delete(new KeyValuePair<string, object>(tGoodsCatalogueEntity.FieldId, id));
        }
        #endregion

        #region 获取更改日志 —— 确认修改 GetUpdateLog
        /// <summary>
        /// 获取更改日志
        /// </summary>
        /// <param name="NewEntity">要修改的实体</param>
        public string GetUpdateLog(tGoodsCatalogueEntity NewEntity)
        {
            // The new entity's Id is turned into text and parsed again, so it must hold a value;
            // an empty Id makes int.Parse throw.
            tGoodsCatalogueEntity OldEntity = this.GetEntity(NewEntity.Id.ToString());
            StringBuilder strResult = new StringBuilder();
            // Nothing is logged unless both objects share the same runtime type and Equals finds
            // them different. In that case every public property of tGoodsCatalogueEntity is sent
            // to BuildUpdateLog, changed or not.
            if (OldEntity.GetType() == NewEntity.GetType() && !OldEntity.Equals(NewEntity))
            {
                Type type = typeof(tGoodsCatalogueEntity);
                System.Reflection.PropertyInfo[] pi = type.GetProperties();
                for (int i = 0; i < pi.Length; i++)
                {
                    Object OldValue = pi[i].GetValue(OldEntity, null);
                    Object NewValue = pi[i].GetValue(NewEntity, null);
                    strResult.Append(this.BuildUpdateLog(pi[i].Name, NewEntity.GetPropertyName(pi[i].Name), OldValue, NewValue));
                }
            }
            return strResult.ToString();
        }
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 获取更改日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">实体属性,新值</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tGoodsCatalogueEntity OldEntity = new tGoodsCatalogueEntity();
            // The stored value comes from GetProperty for this id and key. The blank entity is
            // used only to look up the property's display name.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;

            return this.BuildUpdateLog(parameter.Key, OldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 获取更改内容
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">实体属性+新值</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tGoodsCatalogueEntity OldEntity = this.GetEntity(id);
            StringBuilder strResult = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys are resolved as public property names by reflection. A key with no matching
                // property leaves GetProperty returning null, and GetValue then throws.
                object oldValue = OldEntity.GetType().GetProperty(parameter.Key).GetValue(OldEntity, null);
                object newValue = parameter.Value;
                strResult.Append(this.BuildUpdateLog(parameter.Key, OldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return strResult.ToString();
        }
        #endregion 
    }
}
