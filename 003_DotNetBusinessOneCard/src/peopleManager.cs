/*
 * Persists peopleEntity records to one table and reads them back. Identity handling lives in
 * AddEntity and column mapping lives in SetEntity, both shared by insert and update, while lookups
 * and deletes go through BaseManager with key/value filters. Audit columns come from UserInfo when
 * it is set, and their times come from SetDBNow. The manager-level Identity and ReturnId flags,
 * once set by the three-argument Add, persist and together with the database type choose how Id is
 * produced. The GetUpdateLog overloads build change text from stored and new values through
 * BuildUpdateLog. Field names are reached through the fully qualified type name, which keeps them
 * apart from parameters and locals called peopleEntity.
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
    /// 业务动作类:peopleManager 
    /// </summary>
    public class peopleManager : BaseManager, IBaseManager
    {
        #region  构造函数
        /// <summary>
        /// Points the manager at the entity's table with "Id" as primary key; all other
        /// constructors but the table-name one run this first.
        /// </summary>
        public peopleManager()
        {
            CurrentTableName = DotNet.Business.OneCard.peopleEntity.TableName;
            PrimaryKey = "Id";

        }
        /// <summary>
        /// Sets only the table name; this constructor skips the parameterless one, so PrimaryKey is
        /// not set here.
        /// </summary>
        public peopleManager(string tableName)
        {
            CurrentTableName = tableName;
        }
        public peopleManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }
        public peopleManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }
        public peopleManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        public peopleManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Overrides the table the chained default constructor set, so records go to tableName.
            this.CurrentTableName = tableName;
        }
        public peopleManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stores the option table on the inherited dtOptionInfo field.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion 构造函数

        #region 添加增加peopleEntity实体类Add(peopleEntity peopleEntity)
        /// <summary>
        /// 添加增加peopleEntity实体类
        /// </summary>
        /// <param name="peopleEntity">peopleEntity实体类</param>
        /// <returns>增加结果的状态</returns>
        public string Add(peopleEntity peopleEntity)
        {
            // Depends on the Identity and ReturnId values left on the instance by any earlier
            // call.
            return this.AddEntity(peopleEntity);
        }

        /// <summary>
        /// 添加增加peopleEntity实体类
        /// </summary>
        /// <param name="peopleEntity">peopleEntity实体类</param>
        /// <param name="identity">返回自动流水号</param>
        /// <param name="returnId">返回流水号ID</param>
        /// <returns>增加结果的状态</returns>
        public string Add(peopleEntity peopleEntity, bool identity, bool returnId)
        {
            //返回自动流水号
            this.Identity = identity;
            // The flags are kept on the manager, not reset after the insert, so later Add calls
            // inherit them.
            this.ReturnId = returnId;

            return this.AddEntity(peopleEntity);
        }
        #endregion

        #region 更新peopleEntity实体类 Update(peopleEntity peopleEntity)
        /// <summary>
        /// 更新peopleEntity实体类
        /// </summary>
        /// <param name="peopleEntity">peopleEntity实体类</param>
        /// <returns>影响的行数</returns>
        public int Update(peopleEntity peopleEntity)
        {

            // Returns the affected row count; 0 means no stored row had the entity's Id.
            return this.UpdateEntity(peopleEntity);
        }
        #endregion

        #region 获取peopleEntity实体类 GetEntity(string id)
        /// <summary>
        /// 获取peopleEntity实体类（根据Id主键获取）
        /// </summary>
        /// <param name="id">peopleEntity主键</param>
        /// <returns>peopleEntity</returns>
        public peopleEntity GetEntity(string id)
        {
            // Non-numeric or null text makes int.Parse throw before the database is queried.
            return this.GetEntity(int.Parse(id));
        }
        /// <summary>
        /// 获取peopleEntity实体类（根据Id主键获取）
        /// </summary>
        /// <param name="id">peopleEntity主键</param>
        /// <returns>peopleEntity</returns>
        public peopleEntity GetEntity(int id)
        {
            // Selects by the Id column and builds the entity from the returned DataTable.
            peopleEntity peopleEntity = new peopleEntity(this.GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.peopleEntity.FieldId, id), 0, null));
            return peopleEntity;
        }
        public peopleEntity GetEntityByCode(string code)
        {
            // Looks up by the Code column instead of the key; the text must match what is stored.
            peopleEntity peopleEntity = new peopleEntity(this.GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.peopleEntity.FieldCode, code), 0, null));
            return peopleEntity;
        }
        #endregion

        #region 增加一个peopleEntity实体类 AddpeopleEntity(peopleEntity peopleEntity)
        /// <summary>
        /// 保存增加业务静态实体信息
        /// </summary>
        /// <param name="peopleEntity">peopleEntity实体类</param>
        /// <returns>唯一标识</returns>
        public string AddEntity(peopleEntity peopleEntity)
        {
            // Holds the key to return; it changes only when a sequence value is fetched or the
            // Access/MySql insert returns one.
            string id = string.Empty;
            // A SortCode of null or 0 is replaced from BaseClass.GetSequence before SetEntity
            // reads it, so the insert carries the new value and the caller's entity keeps it.
            if (peopleEntity.SortCode == null || peopleEntity.SortCode == 0)
            {
                //设置一个编码
                peopleEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder strSql = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            strSql.BeginInsert(base.CurrentTableName, DotNet.Business.OneCard.peopleEntity.FieldId);


            // Identity off means the caller's Id goes into the insert as is.
            if (!this.Identity)
            {
                strSql.SetValue(DotNet.Business.OneCard.peopleEntity.FieldId, peopleEntity.Id);
            }
            else
            {
                // Identity on, ReturnId off, Oracle or SQL Server: Id becomes a sequence
                // expression, e.g. for table abc SEQ_ABC.NEXTVAL on Oracle or NEXT VALUE FOR
                // SEQ_ABC on SQL Server, so the server assigns it and neither the entity nor the
                // return value learns it.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    ///自动增加并且不返回最新一条数据 Orace和 SQLServer用序列号实现
                    //自动把ID加1
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        strSql.SetFormula(DotNet.Business.OneCard.peopleEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");

                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        strSql.SetFormula(DotNet.Business.OneCard.peopleEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());

                    }
                }
                else
                {
                    ///如果是自动增量而且插入编号为空 Oracle和SQLServer通过获取插入当前记录
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // Identity and ReturnId on Oracle or SQL Server: a missing Id is taken
                        // from BaseSequenceManager beforehand, so the key is known before the
                        // insert and can be returned; a preset Id is kept and the return stays
                        // empty.
                        if (peopleEntity.Id == null)
                        {
                            #region 获取插入当前记录
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(base.CurrentTableName);
                            }
                            // Parsing throws on non-numeric sequence text; the parsed key is
                            // written back to the caller's entity.
                            peopleEntity.Id = int.Parse(id);
                            #endregion
                        }
                        // Written as a plain value, whether it was fetched above or supplied by
                        // the caller.
                        strSql.SetValue(DotNet.Business.OneCard.peopleEntity.FieldId, peopleEntity.Id);
                    }
                }
            }
            //把这个对象保存到更新数据存储里面
            this.SetEntity(strSql, peopleEntity);
            // Creator columns need UserInfo; CreateOn below is set whether or not a user is known.
            if (this.UserInfo != null)
            {
                strSql.SetValue(DotNet.Business.OneCard.peopleEntity.FieldCreateUserId, this.UserInfo.Id);
                strSql.SetValue(DotNet.Business.OneCard.peopleEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            strSql.SetDBNow(DotNet.Business.OneCard.peopleEntity.FieldCreateOn);
            // A fresh row gets the same user as creator and modifier.
            if (this.UserInfo != null)
            {
                strSql.SetValue(DotNet.Business.OneCard.peopleEntity.FieldModifiedUserId, this.UserInfo.Id);
                strSql.SetValue(DotNet.Business.OneCard.peopleEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            strSql.SetDBNow(DotNet.Business.OneCard.peopleEntity.FieldModifiedOn);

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

            // Yields EndInsert's result only for Identity on Access or MySql, the fetched sequence
            // for Identity with ReturnId on Oracle or SQL Server when Id was missing, and an empty
            // string in every other case.
            return id;
        }
        #endregion

        #region 更新一个peopleEntity实体类UpdatepeopleEntity(peopleEntity peopleEntity)
        /// <summary>
        /// 保存更新业务静态实体信息
        /// </summary>
        /// <param name="peopleEntity">peopleEntity实体类</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(peopleEntity peopleEntity)
        {
            // No identity flags are passed, since the target row is found by the entity's Id.
            SQLBuilder strSql = new SQLBuilder(this.DbHelper);
            strSql.BeginUpdate(base.CurrentTableName);

            //把这个对象保存到更新数据存储里面
            this.SetEntity(strSql, peopleEntity);
            // Only the modifier columns and ModifiedOn are stamped, leaving the creator and
            // CreateOn as stored.
            if (this.UserInfo != null)
            {
                strSql.SetValue(DotNet.Business.OneCard.peopleEntity.FieldModifiedUserId, this.UserInfo.Id);
                strSql.SetValue(DotNet.Business.OneCard.peopleEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            strSql.SetDBNow(DotNet.Business.OneCard.peopleEntity.FieldModifiedOn);

            // Every column in SetEntity is set from the entity, so an entity built with only a few
            // fields should first be loaded with GetEntity.
            strSql.SetWhere(DotNet.Business.OneCard.peopleEntity.FieldId, peopleEntity.Id);
            //提交事务
            return strSql.EndUpdate();
        }
        #endregion

        #region 更新一个peopleEntity实体类SetpeopleEntity(SQLBuilder sqlBuilder, peopleEntity peopleEntity)
        /// <summary>
        /// 更新peopleEntity到更新数据存储里面
        /// </summary>
        /// <param name="sqlBuilder">数据库的基本操作者</param>
        /// <param name="peopleEntity">peopleEntity实体类</param>
        private void SetEntity(SQLBuilder sqlBuilder, peopleEntity peopleEntity)
        {
            // One list of business columns for both insert and update; Birthday through Photo_ID,
            // SortCode, DeletionStateCode and Enabled are all rewritten on each save, and a column
            // left out here is never stored.
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldCode, peopleEntity.Code);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldName, peopleEntity.Name);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldBirthday, peopleEntity.Birthday);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldSex, peopleEntity.Sex);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldCreditno, peopleEntity.Creditno);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldPhone, peopleEntity.Phone);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldAddr, peopleEntity.Addr);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldEmail, peopleEntity.Email);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldDept_id, peopleEntity.Dept_id);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldEdu, peopleEntity.Edu);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldCardNo, peopleEntity.CardNo);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldPhoto_ID, peopleEntity.Photo_ID);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldSortCode, peopleEntity.SortCode);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldDeletionStateCode, peopleEntity.DeletionStateCode);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldEnabled, peopleEntity.Enabled);
            sqlBuilder.SetValue(DotNet.Business.OneCard.peopleEntity.FieldDescription, peopleEntity.Description);
        }
        #endregion

        #region 删除标识为id的peopleEntity实体类 Delete(int id)
        /// <summary>
        /// 删除标识为id的peopleEntity实体类
        /// </summary>
        /// <param name="id">标识ID</param>
        public int Delete(int id)
        {
            // Removes the row whose Id column equals id via the base Delete and returns what it
            // reports.
            return this.Delete(new KeyValuePair<string, object>(DotNet.Business.OneCard.peopleEntity.FieldId, id));
        }
        #endregion

        #region 获取更新日志 GetUpdateLog(peopleEntity newEntity)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">新的业务实体</param>
        /// <returns>变更的内容</returns>
        public string GetUpdateLog(peopleEntity newEntity)
        {
            // Fetches the stored version by converting the new entity's Id to text and back.
            peopleEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strResult = new StringBuilder();
            // Differing runtime types, or Equals finding both entities equal, leave the log empty.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    #region 修改了内容
                    // Reflection over all public properties pairs each old value with the new one
                    // and appends BuildUpdateLog's fragment in the order GetProperties returns
                    // them.
                    PropertyInfo[] myPropertyInfo = typeof(peopleEntity).GetProperties();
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
            // This empty entity only supplies GetPropertyName; the previous value is read with the
            // base GetProperty for id and the key.
            peopleEntity newEntity = new peopleEntity();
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
            // Loads the stored record once for all pairs; an empty list returns an empty string.
            peopleEntity oldEntity = this.GetEntity(id);
            StringBuilder strResult = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // A key that is not a public property of peopleEntity makes GetProperty return
                // null, and this line then throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                strResult.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return strResult.ToString();
        }
        #endregion
    }
}
