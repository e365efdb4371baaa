/*
 * Reads and writes rows that hold a form's height and width for a computer name and IP address,
 * using the BaseManager table helpers. The constructors store the table name, key column,
 * connection and current user on the instance, and every later call reads them from there. Add and
 * Update forward to AddEntity and UpdateEntity. Those start a SQLBuilder statement, let SetEntity
 * write the business columns, add the audit columns and then end the statement. The three
 * GetUpdateLog overloads fetch stored values, pair each with a new value by property name, and
 * join the text BuildUpdateLog returns for each pair.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 用户刷卡界面的位置和大小信息
    /// </summary>
    public class tFormSizeRecordManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Sets the table name from the entity and the key column to "Id"; the constructors that
        /// chain through this() inherit both values and then add a connection, user or option
        /// table.
        /// </summary>
        public tFormSizeRecordManager()
        {
            this.CurrentTableName = tFormSizeRecordEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// 当前管理器要使用的表名
        /// </summary>
        public tFormSizeRecordManager(string tableName)
        {
            // Only the table name is assigned here. This constructor does not chain to the
            // parameterless one, so it sets no PrimaryKey, DbHelper or UserInfo.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 用数据库连接初始化类的实例
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        public tFormSizeRecordManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }
        
        /// <summary>
        /// 用户信息
        /// </summary>
        /// <param name="userInfo">用户</param>
        public tFormSizeRecordManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">当前用户</param>
        public tFormSizeRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tableName">表名</param>
        public tFormSizeRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo,string tableName) : this(dbHelper, userInfo)
        {
            // Assigned after the chained constructors have run, so it replaces the entity's
            // default table for every read and write on this instance.
            this.CurrentTableName=tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="dtOptionInfo">选项信息</param>
        public tFormSizeRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region public string Add(tFormSizeRecordEntity tFormSizeRecordEntity) 增加
        /// <summary>
        ///  增加 
        /// </summary>
        /// <param name="tFormSizeRecordEntity">tFormSizeRecordEntity</param>
        public string Add(tFormSizeRecordEntity tFormSizeRecordEntity)
        {
            // Uses whatever Identity and ReturnId the instance already holds, including values
            // left there by an earlier call to the three-argument Add.
            return this.AddEntity(tFormSizeRecordEntity);
        }
        #endregion

        #region public string Add(tFormSizeRecordEntity tFormSizeRecordEntity, bool identity, bool returnId) 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tFormSizeRecordEntity">tFormSizeRecordEntity</param>
        /// <param name="identity">是否自增ID（Oracle、SqlServer、Access/true；PostgreSQL、MySQL、SQLite/false）</param>
        /// <param name="returnId">是否返回主键（SqlServer、MySQL/true;Oracle、PostgreSQL、SQLite/false）</param>
        public string Add(tFormSizeRecordEntity tFormSizeRecordEntity, bool identity, bool returnId)
        {
            // The flags are written to the manager itself rather than passed along, so they stay
            // in force for every later AddEntity call on this instance.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tFormSizeRecordEntity);
        }
        #endregion

        #region public int Update(tFormSizeRecordEntity tFormSizeRecordEntity) 更新
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="tFormSizeRecordEntity">tFormSizeRecordEntity</param>
        public int Update(tFormSizeRecordEntity tFormSizeRecordEntity)
        {
            return this.UpdateEntity(tFormSizeRecordEntity);
        }
        #endregion

        #region public tFormSizeRecordEntity GetEntity(string id) 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public tFormSizeRecordEntity GetEntity(string id)
        {
            // int.Parse throws on null, empty or non-numeric text, so the key must be integer text
            // such as "12".
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region public tFormSizeRecordEntity GetEntity(int id) 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public tFormSizeRecordEntity GetEntity(int id)
        {
            // Queries the table for rows whose Id column equals the key and hands the resulting
            // DataTable to the entity constructor to fill the entity. Because new never yields
            // null, the caller gets an object even when the query finds no row.
            tFormSizeRecordEntity tFormSizeRecordEntity = new tFormSizeRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(tFormSizeRecordEntity.FieldId, id)));
            return tFormSizeRecordEntity;
        }
        #endregion

        #region public tFormSizeRecordEntity GetEntityByCode(string code) 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编号</param>
        public tFormSizeRecordEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but filtered on the Code column with the given text.
            tFormSizeRecordEntity tFormSizeRecordEntity = new tFormSizeRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(tFormSizeRecordEntity.FieldCode, code)));
            return tFormSizeRecordEntity;
        }
        #endregion

        #region public string AddEntity(tFormSizeRecordEntity tFormSizeRecordEntity) 增加
        /// <summary>
        /// Runs one INSERT and returns the new key as text only when it is learned here, otherwise
        /// an empty string. Trace: with Identity false, entity.Id is written as supplied and the
        /// result is empty. With Identity true, ReturnId true, SqlServer and a null Id, a number is
        /// fetched from BaseSequenceManager, stored in entity.Id and returned. With Identity true
        /// on MySql, the value EndInsert yields is returned.
        /// </summary>
        public string AddEntity(tFormSizeRecordEntity tFormSizeRecordEntity)
        {
            string sequenceNumber = string.Empty;
            // 如果排序字段为空则自动生成排序字段
            if (tFormSizeRecordEntity.SortCode == null || tFormSizeRecordEntity.SortCode == 0)
            {
                // SortCode must be filled before SetEntity runs, because SetEntity copies it into
                // the insert. A null or zero value is replaced by a number from
                // BaseClass.GetSequence for this table.
                tFormSizeRecordEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
			
			// Identity and ReturnId go into the builder and are also tested by the branches below,
			// so the builder and these branches act on the same two flags.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tFormSizeRecordEntity.FieldId);
			if (!this.Identity)
            {
				// 如果不是自增则设置主键列
				sqlBuilder.SetValue(tFormSizeRecordEntity.FieldId, tFormSizeRecordEntity.Id);
			}
			else
			{
				// 如果是自增ID，且不返回主键，就获取表序列
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // With Identity on and ReturnId off, the key comes from a database sequence
                    // named after the table. For a table named abc, Oracle gets SEQ_ABC.NEXTVAL
                    // and SqlServer gets NEXT VALUE FOR SEQ_ABC. The key is not read back on this
                    // path, so the method returns an empty string.
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // Oracle是获取表序列的下一个值
                        sqlBuilder.SetFormula(tFormSizeRecordEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        // SqlServer是获取表序列的下一个值
                        sqlBuilder.SetFormula(tFormSizeRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
				}
				else
				{
                    // This branch is reached when ReturnId is on or the database is neither Oracle
                    // nor SqlServer. Only Oracle and SqlServer get an explicit key value written
                    // here; other databases insert without one.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // 设置自增ID的值
                        if (tFormSizeRecordEntity.Id == null)
                        {
                            if (String.IsNullOrEmpty(sequenceNumber))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                sequenceNumber = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // A key the caller already set is kept, and only a null Id is filled
                            // from the sequence. int.Parse throws if the sequence text is not an
                            // integer.
                            tFormSizeRecordEntity.Id = int.Parse(sequenceNumber);
                        }
                        sqlBuilder.SetValue(tFormSizeRecordEntity.FieldId, tFormSizeRecordEntity.Id);
                    }
				}
            }
			
           // Business columns are written first, then the audit columns. The creator and modifier
           // id and name are written only when a user is known, while both timestamps are taken
           // from the database clock on every insert.
           this.SetEntity(sqlBuilder, tFormSizeRecordEntity);
           if (this.UserInfo != null)
           {
               sqlBuilder.SetValue(tFormSizeRecordEntity.FieldCreateUserId, this.UserInfo.Id);
               sqlBuilder.SetValue(tFormSizeRecordEntity.FieldCreateBy, this.UserInfo.RealName);
           }
           sqlBuilder.SetDBNow(tFormSizeRecordEntity.FieldCreateOn);
           if (this.UserInfo != null)
           {
               sqlBuilder.SetValue(tFormSizeRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
               sqlBuilder.SetValue(tFormSizeRecordEntity.FieldModifiedBy, this.UserInfo.RealName);      
           }
           sqlBuilder.SetDBNow(tFormSizeRecordEntity.FieldModifiedOn);
           // Only Access and MySql with Identity on take the key from what EndInsert returns. On
           // every other path the statement still runs, but sequenceNumber keeps whatever the
           // branches above left in it.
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

        #region public int UpdateEntity(tFormSizeRecordEntity tFormSizeRecordEntity) 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tFormSizeRecordEntity">tFormSizeRecordEntity</param>
        public int UpdateEntity(tFormSizeRecordEntity tFormSizeRecordEntity)
        {
            // Unlike AddEntity, only the connection is given to the builder, and no create columns
            // are written, so an update leaves the creator and creation time as they were.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, tFormSizeRecordEntity);
           if (this.UserInfo != null)
           {
               sqlBuilder.SetValue(tFormSizeRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
               sqlBuilder.SetValue(tFormSizeRecordEntity.FieldModifiedBy, this.UserInfo.RealName);      
           }
           sqlBuilder.SetDBNow(tFormSizeRecordEntity.FieldModifiedOn);
			// 设置条件
			sqlBuilder.SetWhere(tFormSizeRecordEntity.FieldId, tFormSizeRecordEntity.Id);
			
			// The WHERE clause matches on entity.Id alone, so Id must be set. The method returns
			// the integer EndUpdate yields.
			return sqlBuilder.EndUpdate();
        }
        #endregion

        /// <summary>
        /// Shared by insert and update, so both write the same ten business columns; the callers
        /// handle Id and the audit columns. A new stored column must be added here for either path
        /// to write it.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tFormSizeRecordEntity tFormSizeRecordEntity)
        {
            sqlBuilder.SetValue(tFormSizeRecordEntity.FieldCode, tFormSizeRecordEntity.Code);
            sqlBuilder.SetValue(tFormSizeRecordEntity.FieldName, tFormSizeRecordEntity.Name);
            sqlBuilder.SetValue(tFormSizeRecordEntity.FieldComputerNM, tFormSizeRecordEntity.ComputerNM);
            sqlBuilder.SetValue(tFormSizeRecordEntity.FieldIPAddr, tFormSizeRecordEntity.IPAddr);
            sqlBuilder.SetValue(tFormSizeRecordEntity.FieldHeight, tFormSizeRecordEntity.Height);
            sqlBuilder.SetValue(tFormSizeRecordEntity.FieldWidth, tFormSizeRecordEntity.Width);
            sqlBuilder.SetValue(tFormSizeRecordEntity.FieldEnabled, tFormSizeRecordEntity.Enabled);
            sqlBuilder.SetValue(tFormSizeRecordEntity.FieldDeletionStateCode, tFormSizeRecordEntity.DeletionStateCode);
            sqlBuilder.SetValue(tFormSizeRecordEntity.FieldSortCode, tFormSizeRecordEntity.SortCode);
            sqlBuilder.SetValue(tFormSizeRecordEntity.FieldDescription, tFormSizeRecordEntity.Description);
        }

        #region public int Delete(int id) 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">主键</param>
        public int Delete(int id)
        {
            // Deletes by the Id column through the base class and passes on its integer result.
            return base.Delete(new KeyValuePair<string, object>(tFormSizeRecordEntity.FieldId, id));
        }
        #endregion

        #region 获取更改日志 —— 确认修改 GetUpdateLog
        /// <summary>
        /// 获取更改日志
        /// </summary>
        /// <param name="NewEntity">要修改的实体</param>
        public string GetUpdateLog(tFormSizeRecordEntity NewEntity)
        {
            // NewEntity.Id must hold a value, because a null Id becomes empty text, which
            // int.Parse rejects.
            tFormSizeRecordEntity OldEntity = this.GetEntity(NewEntity.Id.ToString());
            StringBuilder strResult = new StringBuilder();
            // Values are logged only when the stored and new entities have the same runtime type
            // and Equals reports them as different; otherwise the result is empty. In that case
            // every public property is passed to BuildUpdateLog, whether or not its value changed.
            if (OldEntity.GetType() == NewEntity.GetType() && !OldEntity.Equals(NewEntity))
            {
                Type type = typeof(tFormSizeRecordEntity);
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
            tFormSizeRecordEntity OldEntity = new tFormSizeRecordEntity();
            // The old value is read through GetProperty with the id and key. The blank entity only
            // supplies the display name for the property.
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
            tFormSizeRecordEntity OldEntity = this.GetEntity(id);
            StringBuilder strResult = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be the exact name of a public property. An unknown name makes
                // GetProperty return null, and the GetValue call then throws.
                object oldValue = OldEntity.GetType().GetProperty(parameter.Key).GetValue(OldEntity, null);
                object newValue = parameter.Value;
                strResult.Append(this.BuildUpdateLog(parameter.Key, OldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return strResult.ToString();
        }
        #endregion 
    }
}
