/*
 * Maps PosParaSetEntity objects to rows of one table and back. INSERT and UPDATE statements are
 * built with SQLBuilder, while reads and deletes go through BaseManager's GetDataTable and Delete.
 * Add and Update pass to AddEntity and UpdateEntity, which both call SetEntity for the business
 * columns and then add audit columns from UserInfo and SetDBNow. The Identity and ReturnId flags
 * held on the manager, together with the database type, decide how the Id column is filled and
 * what AddEntity returns. GetUpdateLog compares stored values with new ones and joins the text
 * that BuildUpdateLog produces.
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
    /// 业务动作类:PosParaSetManager 
    /// </summary>
    public class PosParaSetManager : BaseManager, IBaseManager
    {
        #region  构造函数
        /// <summary>
        /// Sets the entity's table and an "Id" primary key; every constructor except the one taking
        /// only a table name chains down to this one.
        /// </summary>
        public PosParaSetManager()
        {
            CurrentTableName = PosParaSetEntity.TableName;
            PrimaryKey = "Id";

        }
        /// <summary>
        /// Sets only the table name and does not run the parameterless constructor, so PrimaryKey
        /// is not assigned here.
        /// </summary>
        public PosParaSetManager(string tableName)
        {
            CurrentTableName = tableName;
        }
        public PosParaSetManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }
        public PosParaSetManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }
        public PosParaSetManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        public PosParaSetManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // The default constructor has already set the entity's table, so this assignment
            // replaces it and the argument wins.
            this.CurrentTableName = tableName;
        }
        public PosParaSetManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion 构造函数

        #region 添加增加PosParaSetEntity实体类Add(PosParaSetEntity posParaSetEntity)
        /// <summary>
        /// 添加增加PosParaSetEntity实体类
        /// </summary>
        /// <param name="posParaSetEntity">PosParaSetEntity实体类</param>
        /// <returns>增加结果的状态</returns>
        public string Add(PosParaSetEntity posParaSetEntity)
        {
            // Uses whatever Identity and ReturnId the manager already holds, so an earlier
            // three-argument Add on the same instance changes how this call fills the Id.
            return this.AddEntity(posParaSetEntity);
        }

        /// <summary>
        /// 添加增加PosParaSetEntity实体类
        /// </summary>
        /// <param name="posParaSetEntity">PosParaSetEntity实体类</param>
        /// <param name="identity">返回自动流水号</param>
        /// <param name="returnId">返回流水号ID</param>
        /// <returns>增加结果的状态</returns>
        public string Add(PosParaSetEntity posParaSetEntity, bool identity, bool returnId)
        {
            //返回自动流水号
            this.Identity = identity;
            // Both flags stay on the manager after this call and steer every later AddEntity on
            // the same instance.
            this.ReturnId = returnId;

            return this.AddEntity(posParaSetEntity);
        }
        #endregion

        #region 更新PosParaSetEntity实体类 Update(PosParaSetEntity posParaSetEntity)
        /// <summary>
        /// 更新PosParaSetEntity实体类
        /// </summary>
        /// <param name="posParaSetEntity">PosParaSetEntity实体类</param>
        /// <returns>影响的行数</returns>
        public int Update(PosParaSetEntity posParaSetEntity)
        {

            // Returns the count from EndUpdate; 0 means no row carried the entity's Id.
            return this.UpdateEntity(posParaSetEntity);
        }
        #endregion

        #region 获取PosParaSetEntity实体类 GetEntity(string id)
        /// <summary>
        /// 获取PosParaSetEntity实体类（根据Id主键获取）
        /// </summary>
        /// <param name="id">PosParaSetEntity主键</param>
        /// <returns>PosParaSetEntity</returns>
        public PosParaSetEntity GetEntity(string id)
        {
            // int.Parse throws before any query runs if id is null or not numeric, e.g. "12a"
            // raises FormatException.
            return this.GetEntity(int.Parse(id));
        }
        /// <summary>
        /// 获取PosParaSetEntity实体类（根据Id主键获取）
        /// </summary>
        /// <param name="id">PosParaSetEntity主键</param>
        /// <returns>PosParaSetEntity</returns>
        public PosParaSetEntity GetEntity(int id)
        {
            // Filters on the Id column and hands the whole returned DataTable to the entity
            // constructor.
            PosParaSetEntity posParaSetEntity = new PosParaSetEntity(this.GetDataTable(new KeyValuePair<string, object>(PosParaSetEntity.FieldId, id), 0, null));
            return posParaSetEntity;
        }
        public PosParaSetEntity GetEntityByCode(string code)
        {
            // Same lookup keyed on the Code column, so code must equal the stored text.
            PosParaSetEntity posParaSetEntity = new PosParaSetEntity(this.GetDataTable(new KeyValuePair<string, object>(PosParaSetEntity.FieldCode, code), 0, null));
            return posParaSetEntity;
        }
        #endregion

        #region 增加一个PosParaSetEntity实体类 AddPosParaSetEntity(PosParaSetEntity posParaSetEntity)
        /// <summary>
        /// 保存增加业务静态实体信息
        /// </summary>
        /// <param name="posParaSetEntity">PosParaSetEntity实体类</param>
        /// <returns>唯一标识</returns>
        public string AddEntity(PosParaSetEntity posParaSetEntity)
        {
            // The returned key, which stays empty unless a sequence value is fetched below or the
            // Access/MySql insert hands one back.
            string id = string.Empty;
            // Runs before SetEntity so the generated SortCode is written in the insert and also
            // left on the caller's entity; null and 0 both count as unset.
            if (posParaSetEntity.SortCode == null || posParaSetEntity.SortCode == 0)
            {
                //设置一个编码
                posParaSetEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder strSql = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            strSql.BeginInsert(base.CurrentTableName, PosParaSetEntity.FieldId);


            // Without Identity the caller supplies Id and it is written unchanged.
            if (!this.Identity)
            {
                strSql.SetValue(PosParaSetEntity.FieldId, posParaSetEntity.Id);
            }
            else
            {
                // Identity without ReturnId on Oracle or SQL Server lets the server draw the key
                // from a sequence named SEQ_ plus the upper-cased table name, e.g. a table abc
                // gives SEQ_ABC.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_ABC on SQL Server; the
                // key is not read back, so the entity's Id is unchanged and the method returns an
                // empty string.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    ///自动增加并且不返回最新一条数据 Orace和 SQLServer用序列号实现
                    //自动把ID加1
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        strSql.SetFormula(PosParaSetEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");

                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        strSql.SetFormula(PosParaSetEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());

                    }
                }
                else
                {
                    ///如果是自动增量而且插入编号为空 Oracle和SQLServer通过获取插入当前记录
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // With ReturnId on Oracle or SQL Server the key is fetched up front from
                        // BaseSequenceManager so it can be put on the entity and returned; an Id
                        // the caller already set is kept, and then the return value stays empty.
                        if (posParaSetEntity.Id == null)
                        {
                            #region 获取插入当前记录
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(base.CurrentTableName);
                            }
                            // int.Parse throws if the sequence text is not numeric; after this the
                            // caller can read the new key from the entity itself.
                            posParaSetEntity.Id = int.Parse(id);
                            #endregion
                        }
                        strSql.SetValue(PosParaSetEntity.FieldId, posParaSetEntity.Id);
                    }
                }
            }
            //把这个对象保存到更新数据存储里面
            this.SetEntity(strSql, posParaSetEntity);
            // Creator columns are filled only when a user is known, while CreateOn below is set by
            // SetDBNow either way.
            if (this.UserInfo != null)
            {
                strSql.SetValue(PosParaSetEntity.FieldCreateUserId, this.UserInfo.Id);
                strSql.SetValue(PosParaSetEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            strSql.SetDBNow(PosParaSetEntity.FieldCreateOn);
            // On insert the modifier user columns repeat the creator's, so a new row starts with
            // both pairs equal.
            if (this.UserInfo != null)
            {
                strSql.SetValue(PosParaSetEntity.FieldModifiedUserId, this.UserInfo.Id);
                strSql.SetValue(PosParaSetEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            strSql.SetDBNow(PosParaSetEntity.FieldModifiedOn);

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

            // Result by path: no Identity gives empty; Identity on Access or MySql gives
            // EndInsert's value as text; Identity with ReturnId on Oracle or SQL Server and no
            // preset Id gives the fetched sequence; every other case, including database types not
            // handled above, gives empty.
            return id;
        }
        #endregion

        #region 更新一个PosParaSetEntity实体类UpdatePosParaSetEntity(PosParaSetEntity posParaSetEntity)
        /// <summary>
        /// 保存更新业务静态实体信息
        /// </summary>
        /// <param name="posParaSetEntity">PosParaSetEntity实体类</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(PosParaSetEntity posParaSetEntity)
        {
            // Built without the identity flags because the row is located by the entity's existing
            // Id.
            SQLBuilder strSql = new SQLBuilder(this.DbHelper);
            strSql.BeginUpdate(base.CurrentTableName);

            //把这个对象保存到更新数据存储里面
            this.SetEntity(strSql, posParaSetEntity);
            // Create columns are not touched, so the original creator and CreateOn are kept; only
            // the modifier columns and ModifiedOn change besides the business columns.
            if (this.UserInfo != null)
            {
                strSql.SetValue(PosParaSetEntity.FieldModifiedUserId, this.UserInfo.Id);
                strSql.SetValue(PosParaSetEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            strSql.SetDBNow(PosParaSetEntity.FieldModifiedOn);

            // SetEntity sets all its columns from the entity, so load the full entity with
            // GetEntity before changing it and calling Update.
            strSql.SetWhere(PosParaSetEntity.FieldId, posParaSetEntity.Id);
            //提交事务
            return strSql.EndUpdate();
        }
        #endregion

        #region 更新一个PosParaSetEntity实体类SetPosParaSetEntity(SQLBuilder sqlBuilder, PosParaSetEntity posParaSetEntity)
        /// <summary>
        /// 更新PosParaSetEntity到更新数据存储里面
        /// </summary>
        /// <param name="sqlBuilder">数据库的基本操作者</param>
        /// <param name="posParaSetEntity">PosParaSetEntity实体类</param>
        private void SetEntity(SQLBuilder sqlBuilder, PosParaSetEntity posParaSetEntity)
        {
            // Shared by insert and update; a column missing from this list is never saved, and
            // SortCode, Enabled and DeletionStateCode are rewritten from the entity on every
            // update.
            sqlBuilder.SetValue(PosParaSetEntity.FieldCode, posParaSetEntity.Code);
            sqlBuilder.SetValue(PosParaSetEntity.FieldName, posParaSetEntity.Name);
            sqlBuilder.SetValue(PosParaSetEntity.FieldNumber, posParaSetEntity.Number);
            sqlBuilder.SetValue(PosParaSetEntity.FieldAutoPrint, posParaSetEntity.AutoPrint);
            sqlBuilder.SetValue(PosParaSetEntity.FieldBRate, posParaSetEntity.BRate);
            sqlBuilder.SetValue(PosParaSetEntity.FieldText, posParaSetEntity.Text);
            sqlBuilder.SetValue(PosParaSetEntity.FieldPrintTitle, posParaSetEntity.PrintTitle);
            sqlBuilder.SetValue(PosParaSetEntity.FieldVoice, posParaSetEntity.Voice);
            sqlBuilder.SetValue(PosParaSetEntity.FieldMenuPsw, posParaSetEntity.MenuPsw);
            sqlBuilder.SetValue(PosParaSetEntity.FieldModel, posParaSetEntity.Model);
            sqlBuilder.SetValue(PosParaSetEntity.FieldFixedMoney, posParaSetEntity.FixedMoney);
            sqlBuilder.SetValue(PosParaSetEntity.FieldEnabled, posParaSetEntity.Enabled);
            sqlBuilder.SetValue(PosParaSetEntity.FieldDeletionStateCode, posParaSetEntity.DeletionStateCode);
            sqlBuilder.SetValue(PosParaSetEntity.FieldSortCode, posParaSetEntity.SortCode);
            sqlBuilder.SetValue(PosParaSetEntity.FieldDescription, posParaSetEntity.Description);
            sqlBuilder.SetValue(PosParaSetEntity.FieldEquipPsw, posParaSetEntity.EquipPsw);
            sqlBuilder.SetValue(PosParaSetEntity.FieldEquipID, posParaSetEntity.EquipID);
        }
        #endregion

        #region 删除标识为id的PosParaSetEntity实体类 Delete(int id)
        /// <summary>
        /// 删除标识为id的PosParaSetEntity实体类
        /// </summary>
        /// <param name="id">标识ID</param>
        public int Delete(int id)
        {
            // Deletes by the Id column through the base Delete and returns its result.
            return this.Delete(new KeyValuePair<string, object>(PosParaSetEntity.FieldId, id));
        }
        #endregion

        #region 获取更新日志 GetUpdateLog(PosParaSetEntity newEntity)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">新的业务实体</param>
        /// <returns>变更的内容</returns>
        public string GetUpdateLog(PosParaSetEntity newEntity)
        {
            // Reads the stored row for the new entity's Id, which passes through string and
            // int.Parse in GetEntity(string).
            PosParaSetEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strResult = new StringBuilder();
            // A runtime type mismatch, such as a subclass instance, gives an empty log, and so
            // does Equals reporting both entities equal.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    #region 修改了内容
                    // Visits every public property and appends the fragment BuildUpdateLog returns
                    // for each old/new pair, labelled with the name from GetPropertyName.
                    PropertyInfo[] myPropertyInfo = typeof(PosParaSetEntity).GetProperties();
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
            // A blank entity is made only to call GetPropertyName; the old value comes from the
            // base GetProperty for id and the key.
            PosParaSetEntity newEntity = new PosParaSetEntity();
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
            // Loads the stored entity once, so every pair is compared against one snapshot; an
            // empty list returns an empty string.
            PosParaSetEntity oldEntity = this.GetEntity(id);
            StringBuilder strResult = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be a public property name of PosParaSetEntity, because GetProperty
                // returns null otherwise and this GetValue call then throws
                // NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                strResult.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return strResult.ToString();
        }
        #endregion
    }
}
