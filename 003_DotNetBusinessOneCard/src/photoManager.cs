/*
 * Saves photoEntity records to a table, reads them back, and removes them. Add and Update go
 * through AddEntity and UpdateEntity, which share SetEntity for the business columns and then
 * stamp audit columns from UserInfo and SetDBNow. How Id is filled depends on the Identity and
 * ReturnId flags kept on the manager and on the database type, and so does what AddEntity returns.
 * Reads and deletes pass a key/value filter to BaseManager. The GetUpdateLog overloads produce
 * change text by comparing stored values with new ones through BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Reflection;
using System.Text;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 业务动作类:photoManager 
    /// </summary>
    public class photoManager : BaseManager, IBaseManager
    {
        #region  构造函数
        /// <summary>
        /// Binds the manager to the entity's table with "Id" as primary key; every constructor
        /// other than the table-name one chains here.
        /// </summary>
        public photoManager()
        {
            CurrentTableName = DotNet.Business.OneCard.photoEntity.TableName;
            PrimaryKey = "Id";

        }
        /// <summary>
        /// Assigns only the table name; the parameterless constructor does not run, so PrimaryKey
        /// is not set by this one.
        /// </summary>
        public photoManager(string tableName)
        {
            CurrentTableName = tableName;
        }
        public photoManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }
        public photoManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }
        public photoManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        public photoManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Replaces the table set by the chained default constructor.
            this.CurrentTableName = tableName;
        }
        public photoManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Keeps the option table in the inherited dtOptionInfo field.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion 构造函数

        #region 添加增加photoEntity实体类Add(photoEntity photoEntity)
        /// <summary>
        /// 添加增加photoEntity实体类
        /// </summary>
        /// <param name="photoEntity">photoEntity实体类</param>
        /// <returns>增加结果的状态</returns>
        public string Add(photoEntity photoEntity)
        {
            // Follows the Identity and ReturnId values already on the instance, which an earlier
            // three-argument Add may have changed.
            return this.AddEntity(photoEntity);
        }

        /// <summary>
        /// 添加增加photoEntity实体类
        /// </summary>
        /// <param name="photoEntity">photoEntity实体类</param>
        /// <param name="identity">返回自动流水号</param>
        /// <param name="returnId">返回流水号ID</param>
        /// <returns>增加结果的状态</returns>
        public string Add(photoEntity photoEntity, bool identity, bool returnId)
        {
            //返回自动流水号
            this.Identity = identity;
            // These values remain after the call and apply to each later insert on this manager.
            this.ReturnId = returnId;

            return this.AddEntity(photoEntity);
        }
        #endregion

        #region 更新photoEntity实体类 Update(photoEntity photoEntity)
        /// <summary>
        /// 更新photoEntity实体类
        /// </summary>
        /// <param name="photoEntity">photoEntity实体类</param>
        /// <returns>影响的行数</returns>
        public int Update(photoEntity photoEntity)
        {

            // Passes back the affected row count; 0 signals no matching Id.
            return this.UpdateEntity(photoEntity);
        }
        #endregion

        #region 获取photoEntity实体类 GetEntity(string id)
        /// <summary>
        /// 获取photoEntity实体类（根据Id主键获取）
        /// </summary>
        /// <param name="id">photoEntity主键</param>
        /// <returns>photoEntity</returns>
        public photoEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text before any query.
            return this.GetEntity(int.Parse(id));
        }
        /// <summary>
        /// 获取photoEntity实体类（根据Id主键获取）
        /// </summary>
        /// <param name="id">photoEntity主键</param>
        /// <returns>photoEntity</returns>
        public photoEntity GetEntity(int id)
        {
            // Filters on the Id column; the entity is built from the whole returned DataTable.
            photoEntity photoEntity = new photoEntity(this.GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.photoEntity.FieldId, id), 0, null));
            return photoEntity;
        }
        public photoEntity GetEntityByCode(string code)
        {
            // Uses the Code column as the filter; matching is against the stored text.
            photoEntity photoEntity = new photoEntity(this.GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.photoEntity.FieldCode, code), 0, null));
            return photoEntity;
        }
        #endregion

        #region 增加一个photoEntity实体类 AddphotoEntity(photoEntity photoEntity)
        /// <summary>
        /// 保存增加业务静态实体信息
        /// </summary>
        /// <param name="photoEntity">photoEntity实体类</param>
        /// <returns>唯一标识</returns>
        public string AddEntity(photoEntity photoEntity)
        {
            // Returned key; it stays empty unless a sequence is fetched below or an Access/MySql
            // insert supplies one.
            string id = string.Empty;
            // Null or 0 SortCode is replaced before SetEntity so the insert writes the generated
            // value and the caller's entity holds it afterwards.
            if (photoEntity.SortCode == null || photoEntity.SortCode == 0)
            {
                //设置一个编码
                photoEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // The identity flags go into the builder as well; EndInsert's return is read only on
            // Access and MySql.
            SQLBuilder strSql = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            strSql.BeginInsert(base.CurrentTableName, DotNet.Business.OneCard.photoEntity.FieldId);


            // With Identity off, the caller's Id is inserted unchanged.
            if (!this.Identity)
            {
                strSql.SetValue(DotNet.Business.OneCard.photoEntity.FieldId, photoEntity.Id);
            }
            else
            {
                // Identity without ReturnId on Oracle or SQL Server hands Id to a server sequence
                // named SEQ_ plus the upper-cased table name, e.g. table abc gives SEQ_ABC.NEXTVAL
                // or NEXT VALUE FOR SEQ_ABC; the result is not read back and the method returns
                // empty.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    ///自动增加并且不返回最新一条数据 Orace和 SQLServer用序列号实现
                    //自动把ID加1
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        strSql.SetFormula(DotNet.Business.OneCard.photoEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");

                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        strSql.SetFormula(DotNet.Business.OneCard.photoEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());

                    }
                }
                else
                {
                    ///如果是自动增量而且插入编号为空 Oracle和SQLServer通过获取插入当前记录
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // Identity with ReturnId on Oracle or SQL Server: a missing Id is reserved
                        // from BaseSequenceManager first so it can be returned; a caller-set Id is
                        // used and nothing is returned.
                        if (photoEntity.Id == null)
                        {
                            #region 获取插入当前记录
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(base.CurrentTableName);
                            }
                            // Throws if the sequence text is not an integer; otherwise the
                            // caller's entity now carries the new key.
                            photoEntity.Id = int.Parse(id);
                            #endregion
                        }
                        // Id is set explicitly here in both the fetched and the preset case.
                        strSql.SetValue(DotNet.Business.OneCard.photoEntity.FieldId, photoEntity.Id);
                    }
                }
            }
            //把这个对象保存到更新数据存储里面
            this.SetEntity(strSql, photoEntity);
            // Creator columns are written only with a known user; CreateOn is stamped regardless.
            if (this.UserInfo != null)
            {
                strSql.SetValue(DotNet.Business.OneCard.photoEntity.FieldCreateUserId, this.UserInfo.Id);
                strSql.SetValue(DotNet.Business.OneCard.photoEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            strSql.SetDBNow(DotNet.Business.OneCard.photoEntity.FieldCreateOn);
            // The new row records the same user as creator and last modifier.
            if (this.UserInfo != null)
            {
                strSql.SetValue(DotNet.Business.OneCard.photoEntity.FieldModifiedUserId, this.UserInfo.Id);
                strSql.SetValue(DotNet.Business.OneCard.photoEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            strSql.SetDBNow(DotNet.Business.OneCard.photoEntity.FieldModifiedOn);

            //只有一个是自动增量才判断
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Access || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                //返回最新一条记录
                id = strSql.EndInsert().ToString();
            }
            else
            {
                //提交事务
                strSql.EndInsert();
            }

            // Non-empty only for Identity on Access or MySql (EndInsert's value) or for a key
            // fetched above on Oracle or SQL Server.
            return id;
        }
        #endregion

        #region 更新一个photoEntity实体类UpdatephotoEntity(photoEntity photoEntity)
        /// <summary>
        /// 保存更新业务静态实体信息
        /// </summary>
        /// <param name="photoEntity">photoEntity实体类</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(photoEntity photoEntity)
        {
            // No identity flags are needed; the update targets the entity's existing Id.
            SQLBuilder strSql = new SQLBuilder(this.DbHelper);
            strSql.BeginUpdate(base.CurrentTableName);

            //把这个对象保存到更新数据存储里面
            this.SetEntity(strSql, photoEntity);
            // Creator and CreateOn are left as stored; only the modifier columns and ModifiedOn
            // are refreshed.
            if (this.UserInfo != null)
            {
                strSql.SetValue(DotNet.Business.OneCard.photoEntity.FieldModifiedUserId, this.UserInfo.Id);
                strSql.SetValue(DotNet.Business.OneCard.photoEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            strSql.SetDBNow(DotNet.Business.OneCard.photoEntity.FieldModifiedOn);

            // All SetEntity columns are set from the entity, so fetch it with GetEntity before
            // editing a few fields and updating.
            strSql.SetWhere(DotNet.Business.OneCard.photoEntity.FieldId, photoEntity.Id);
            //提交事务
            return strSql.EndUpdate();
        }
        #endregion

        #region 更新一个photoEntity实体类SetphotoEntity(SQLBuilder sqlBuilder, photoEntity photoEntity)
        /// <summary>
        /// 更新photoEntity到更新数据存储里面
        /// </summary>
        /// <param name="sqlBuilder">数据库的基本操作者</param>
        /// <param name="photoEntity">photoEntity实体类</param>
        private void SetEntity(SQLBuilder sqlBuilder, photoEntity photoEntity)
        {
            // Column list shared by insert and update; Photo, Name and the status columns are set
            // from the entity on every save, and anything absent here is not stored.
            sqlBuilder.SetValue(DotNet.Business.OneCard.photoEntity.FieldCode, photoEntity.Code);
            sqlBuilder.SetValue(DotNet.Business.OneCard.photoEntity.FieldName, photoEntity.Name);
            sqlBuilder.SetValue(DotNet.Business.OneCard.photoEntity.FieldPhoto, photoEntity.Photo);
            sqlBuilder.SetValue(DotNet.Business.OneCard.photoEntity.FieldSortCode, photoEntity.SortCode);
            sqlBuilder.SetValue(DotNet.Business.OneCard.photoEntity.FieldDeletionStateCode, photoEntity.DeletionStateCode);
            sqlBuilder.SetValue(DotNet.Business.OneCard.photoEntity.FieldEnabled, photoEntity.Enabled);
            sqlBuilder.SetValue(DotNet.Business.OneCard.photoEntity.FieldDescription, photoEntity.Description);
        }
        #endregion

        #region 删除标识为id的photoEntity实体类 Delete(int id)
        /// <summary>
        /// 删除标识为id的photoEntity实体类
        /// </summary>
        /// <param name="id">标识ID</param>
        public int Delete(int id)
        {
            // Deletes by the Id column through the base Delete and returns its result.
            return this.Delete(new KeyValuePair<string, object>(DotNet.Business.OneCard.photoEntity.FieldId, id));
        }
        #endregion

        #region 获取更新日志 GetUpdateLog(photoEntity newEntity)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">新的业务实体</param>
        /// <returns>变更的内容</returns>
        public string GetUpdateLog(photoEntity newEntity)
        {
            // Reads the stored row using the new entity's Id as text, parsed again in
            // GetEntity(string).
            photoEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strResult = new StringBuilder();
            // A different runtime type, or Equals reporting the entities equal, yields an empty
            // string.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    #region 修改了内容
                    // Each public property's old and new values go to BuildUpdateLog with the
                    // GetPropertyName label, and the fragments are appended in reflection order.
                    PropertyInfo[] myPropertyInfo = typeof(photoEntity).GetProperties();
                    for (int i = 0; i < myPropertyInfo.Length; i++)
                    {
                        object oldValue = myPropertyInfo[i].GetValue(oldEntity, null);
                        object newValue = myPropertyInfo[i].GetValue(newEntity, null);
                        strResult.Append(this.BuildUpdateLog(myPropertyInfo[i].Name, newEntity.GetPropertyName(myPropertyInfo[i].Name), oldValue, newValue));
                    }
                    #endregion
                }
            }
            return strResult.ToString();
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id">标识符</param>
        /// <param name="parameter">参数</param>
        /// <returns>变更的内容</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Created only to look up the property label; the stored value comes from the base
            // GetProperty.
            photoEntity newEntity = new photoEntity();
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id">标识符</param>
        /// <param name="parameters">参数数据</param>
        /// <returns>变更的内容</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One stored snapshot serves every pair; an empty list produces an empty string.
            photoEntity oldEntity = this.GetEntity(id);
            StringBuilder strResult = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys must be public property names of photoEntity, since GetProperty returns
                // null for others and GetValue on it throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                strResult.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return strResult.ToString();
        }
        #endregion
    }
}
