/*
 * Stores and reads one entity type in a database table via BaseManager and SQLBuilder. The
 * constructors pick the table name, set "Id" as the key column and take the key-generation flag
 * from the entity. Inserts and updates share the private SetEntity for their business columns and
 * add the creator and modifier columns themselves; the Identity and ReturnId fields on the
 * instance steer how AddEntity obtains and returns the key on each database type. Lookups go
 * through the inherited GetDataTable, deletion through the inherited Delete, and the GetUpdateLog
 * overloads compare stored values with new ones through BuildUpdateLog.
 */
using System;
using System.Collections.Generic; 
using System.Text;
using System.Data;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DotNet.Utilities;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;
using System.Data.Common;

namespace DotNet.Business.OneCard
{
    public class cardBiaoXianManager : BaseManager, IBaseManager
    {

        #region 构造函数
        /// <summary>
        /// The default settings every chained constructor starts from: table name and key flag from
        /// the entity type, key column "Id".
        /// </summary>
        public cardBiaoXianManager()
        {
            CurrentTableName = cardBiaoXianEntity.TableName;
            PrimaryKey = "Id";
            Identity = cardBiaoXianEntity.keyIsIdentity;
        }
        /// <summary>
        /// Stands alone rather than chaining, so it repeats the defaults with the given table name
        /// and leaves helper and user unset.
        /// </summary>
        public cardBiaoXianManager(String tableName)
        {
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = cardBiaoXianEntity.keyIsIdentity;
        }
        public cardBiaoXianManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }
        public cardBiaoXianManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// Runs the default constructor, then the helper assignment, then sets the user.
        /// </summary>
        public cardBiaoXianManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// Assigning the table name last lets it replace the default chosen by the chained
        /// constructors.
        /// </summary>
        public cardBiaoXianManager(IDbHelper dbHelper, BaseUserInfo userInfo, String tableName) : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }
        /// <summary>
        /// Keeps the given DataTable in the inherited dtOptionInfo field once helper and user are
        /// in place.
        /// </summary>
        public cardBiaoXianManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion cardBiaoXianManager 构造函数

        #region 添加实体信息
        /// <summary>
        /// 添加实体表 
        /// </summary>
        /// <param name="cardBiaoXianEntity"></param>
        public String Add(cardBiaoXianEntity cardBiaoXianEntity)
        {
            return AddEntity(cardBiaoXianEntity);
        }
        /// <summary>
        /// 添加实体表 
        /// </summary>
        /// <param name="cardBiaoXianEntity">实体表</param>
        /// <param name="identity">主键是否自动增长</param>
        /// <param name="returnId">返回主键值</param>
        public String Add(cardBiaoXianEntity cardBiaoXianEntity, Boolean identity, Boolean returnId)
        {
            // These flags remain on the manager after the call and govern any later insert made
            // through it, including the one-argument Add.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(cardBiaoXianEntity);
        }
        #endregion public String Add(cardBiaoXianEntity cardBiaoXianEntity) 添加实体信息

        #region 更新一个实体库信息
        /// <summary>
        /// 更新一个实体信息
        /// </summary>
        /// <param name="cardBiaoXianEntity"></param>
        public Int32 Update(cardBiaoXianEntity cardBiaoXianEntity)
        {
            return UpdateEntity(cardBiaoXianEntity);
        }
        #endregion public Int32 Update(cardBiaoXianEntity cardBiaoXianEntity) 更新一个实体库信息

        #region 得到实体表信息
        /// <summary>
        /// 得到实体表
        /// </summary>
        /// <param name="id"></param>
        public cardBiaoXianEntity GetEntity(String id)
        {
            // The text must parse as an Int32; Int32.Parse throws for null, empty or non-numeric
            // input rather than returning an entity.
            return this.GetEntity(Int32.Parse(id));
        }
        /// <summary>
        /// 得到实体表
        /// </summary>
        /// <param name="id">信息id</param>
        public cardBiaoXianEntity GetEntity(Int32 id)
        {
            // Filters the table on the Id column and builds the entity from the DataTable that
            // comes back.
            cardBiaoXianEntity cardBiaoXianEntity = new cardBiaoXianEntity(GetDataTable(new KeyValuePair<String, Object>(cardBiaoXianEntity.FieldId, id)));
            return cardBiaoXianEntity;
        }
        /// <summary>
        /// 得到实体表
        /// </summary>
        /// <param name="code">代码</param>
        public cardBiaoXianEntity GetEntityByCode(String code)
        {
            // Like GetEntity(Int32) but filtered on the Code column.
            cardBiaoXianEntity cardBiaoXianEntity = new cardBiaoXianEntity(GetDataTable(new KeyValuePair<String, Object>(cardBiaoXianEntity.FieldCode, code)));
            return cardBiaoXianEntity;
        }
        #endregion public cardBiaoXianEntity GetEntity(String id) 得到实体表

        #region 添加一个实体表
        /// <summary>
        /// 添加一个实体表
        /// </summary>
        /// <param name="cardBiaoXianEntity">对象实体</param>
        public String AddEntity(cardBiaoXianEntity cardBiaoXianEntity)
        {
            // Stays empty unless the sequence step below or EndInsert produces a key.
            String identity = String.Empty;
            // SortCode is filled from BaseClass.GetSequence for this table when it is null or 0;
            // any other value is stored unchanged.
            if (cardBiaoXianEntity.SortCode == null || (cardBiaoXianEntity.SortCode == 0 && cardBiaoXianEntity.SortCode != null))
            {
                cardBiaoXianEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // The builder receives the same Identity and ReturnId values that choose the branches
            // below.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, cardBiaoXianEntity.FieldId);
            // When the key is not generated, the entity's own Id is written, so it must be set
            // before the call.
            if (!Identity)
            {
                sqlBuilder.SetValue(cardBiaoXianEntity.FieldId, cardBiaoXianEntity.Id);
            }
            else
            {
                // Oracle and DB2 without a returned key let the database draw the key from a
                // sequence named after the table in upper case, for table ab SEQ_AB.NEXTVAL on
                // Oracle or NEXT VALUE FOR SEQ_AB on DB2.
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(cardBiaoXianEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(cardBiaoXianEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Oracle and DB2 with ReturnId: a missing Id is taken from BaseSequenceManager
                    // before the insert so it can be returned; an Id already on the entity is
                    // written as is and nothing is returned for it.
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (cardBiaoXianEntity.Id == null)
                        {
                            if (String.IsNullOrEmpty(identity))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                identity = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // The entity itself receives the fetched key, so the caller sees the
                            // new Id without reading the return value.
                            cardBiaoXianEntity.Id = Int32.Parse(identity);
                        }
                        sqlBuilder.SetValue(cardBiaoXianEntity.FieldId, cardBiaoXianEntity.Id);
                    }
                }
            }
            SetEntity(sqlBuilder, cardBiaoXianEntity);
            // Without a user the creator and modifier id and name columns are left out, but both
            // timestamp columns still get the database's current time.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(cardBiaoXianEntity.FieldCreateUserId, this.UserInfo.Id);

                sqlBuilder.SetValue(cardBiaoXianEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(cardBiaoXianEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(cardBiaoXianEntity.FieldModifiedUserId, this.UserInfo.Id);

                sqlBuilder.SetValue(cardBiaoXianEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(cardBiaoXianEntity.FieldModifiedOn);
            // Only SQL Server and MySQL with a generated key return the value from EndInsert;
            // elsewhere the result is the sequence value fetched above or an empty string.
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                identity = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return identity;
        }
        #endregion public string AddEntity(cardBiaoXianEntity cardBiaoXianEntity) 添加一个实体表 

        #region 更新一个实体库信息
        /// <summary>
        /// 更新一个实体库信息
        ///<param name="cardBiaoXianEntity">对象实体</param>
        /// </summary>
        public Int32 UpdateEntity(cardBiaoXianEntity cardBiaoXianEntity)
        {
            // Updates every SetEntity column, so fields left unset on the entity are written too,
            // and refreshes only the modifier columns; creator columns keep their stored values.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            SetEntity(sqlBuilder, cardBiaoXianEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(cardBiaoXianEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(cardBiaoXianEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(cardBiaoXianEntity.FieldModifiedOn);
            // Restricts the update to the row matching the entity's Id; the Int32 returned is what
            // EndUpdate reports.
            sqlBuilder.SetWhere(cardBiaoXianEntity.FieldId, cardBiaoXianEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion public Int32 UpdateEntity(cardBiaoXianEntity cardBiaoXianEntity) 更新一个实体库信息
       
        #region private void SetEntity()
        /// <summary>
        /// SetEntity
        /// </summary>
        /// <param name="sqlBuilder">数据库参数</param>  
        /// <param name="cardBiaoXianEntity">对象实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, cardBiaoXianEntity cardBiaoXianEntity)
        {
            // Shared by AddEntity and UpdateEntity: each column is written from the entity
            // property of the same name, so a new column must be added here to reach both the
            // INSERT and the UPDATE; Id and the audit columns are set by the callers.
            sqlBuilder.SetValue(cardBiaoXianEntity.FieldName, cardBiaoXianEntity.Name);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldCode, cardBiaoXianEntity.Code);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldPaidtype , cardBiaoXianEntity.Paidtype);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldKind_no , cardBiaoXianEntity.Kind_no);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldOrderno , cardBiaoXianEntity.Orderno);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldBookno , cardBiaoXianEntity.Bookno);

            // Time values such as Saletime, Usedate and Bodate are handed to SetValue as they are;
            // their conversion is left to SQLBuilder.
            sqlBuilder.SetValue(cardBiaoXianEntity.FieldSaletime , cardBiaoXianEntity.Saletime);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldUsedate , cardBiaoXianEntity.Usedate);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldBodate, cardBiaoXianEntity.Bodate);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldCardno, cardBiaoXianEntity.Cardno);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldPrice , cardBiaoXianEntity.Price);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldIdno , cardBiaoXianEntity.Idno);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldIdname , cardBiaoXianEntity.Idname);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldIdtype , cardBiaoXianEntity.Idtype);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldAge , cardBiaoXianEntity.Age);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldIdsex, cardBiaoXianEntity.Idsex);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldBirthday , cardBiaoXianEntity.Birthday);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldIdvalidate , cardBiaoXianEntity.Idvalidate);

            // The fields suffixed 2 repeat the group from Idno to Idvalidate above, each written
            // to its own column.
            sqlBuilder.SetValue(cardBiaoXianEntity.FieldIdno2 , cardBiaoXianEntity.Idno2);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldIdname2 , cardBiaoXianEntity.Idname2);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldIdtype2 , cardBiaoXianEntity.Idtype2);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldAge2 , cardBiaoXianEntity.Age2);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldIdsex2 , cardBiaoXianEntity.Idsex2);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldBirthday2, cardBiaoXianEntity.Birthday2);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldIdvalidate2 , cardBiaoXianEntity.Idvalidate2);

            // The Prt and Basck groups each write a value, a message and a time column.
            sqlBuilder.SetValue(cardBiaoXianEntity.FieldPrt_no , cardBiaoXianEntity.Prt_no);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldPrtstate , cardBiaoXianEntity.Prtstate);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldPrtstatemsg , cardBiaoXianEntity.Prtstatemsg);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldPrttime , cardBiaoXianEntity.Prttime);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldBasckstate , cardBiaoXianEntity.Basckstate);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldBasckstatemsg , cardBiaoXianEntity.Basckstatemsg);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldBascktime , cardBiaoXianEntity.Bascktime);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldEnabled , cardBiaoXianEntity.Enabled);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldDeletionStateCode, cardBiaoXianEntity.DeletionStateCode);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldSortCode , cardBiaoXianEntity.SortCode);

            sqlBuilder.SetValue(cardBiaoXianEntity.FieldDescription, cardBiaoXianEntity.Description);

        }

        #region public Int32 Delete(Int32 id)
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns></returns>
        public Int32 Delete(Int32 id)
        {
            // Removes rows by the Id column using the base Delete that takes a column and value
            // pair.
            return Delete(new KeyValuePair<String, Object>(cardBiaoXianEntity.FieldId, id));
        }
        #endregion  public Int32 Delete(Int32 id) 删除
        #endregion private void SetEntity(SQLBuilder sqlBuilder, cardBiaoXianEntity cardBiaoXianEntity)

        #region 获取变更的日志
        /// <summary>
        /// 获取变更的日志
        /// </summary>
        public String GetUpdateLog(cardBiaoXianEntity newEntity)
        {
            StringBuilder updateLog = new StringBuilder();
            // Fetches the stored row with the new entity's Id to compare against.
            cardBiaoXianEntity old = this.GetEntity(newEntity.Id.ToString());
            // The stored entity is always exactly this type, so a subclass instance passed in
            // produces an empty log.
            if (old.GetType() == newEntity.GetType())
            {
                if (!old.Equals(newEntity))
                {
                    // Walks every public property, giving BuildUpdateLog the property name, its
                    // display name from GetPropertyName and the old and new values; which of them
                    // produce text is up to BuildUpdateLog.
                    PropertyInfo[] properties = typeof(cardBiaoXianEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        Object oldValue = properties[i].GetValue(old, null);
                        Object newValue = properties[i].GetValue(newEntity, null);
                        updateLog.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            return updateLog.ToString();
        }
        /// <summary>
        /// 获取变更的日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">新值参数</param>
        /// <returns>变更日志</returns>
        public String GetUpdateLog(String id, KeyValuePair<String, Object> parameter)
        {
            cardBiaoXianEntity entity = new cardBiaoXianEntity();
            // Reads the stored value through the base GetProperty using the id and the key; the
            // new entity is needed only for GetPropertyName.
            Object oldValue = this.GetProperty(id, parameter.Key);
            Object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取变更的日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">新值参数集合</param>
        /// <returns>变更日志</returns>
        public String GetUpdateLog(String id, List<KeyValuePair<String, Object>> parameters)
        {
            // One load of the stored row serves as the source of every old value in the loop.
            cardBiaoXianEntity old = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<String, Object> parameter in parameters)
            {
                // Keys must be exact public property names, because an unknown name makes
                // GetProperty return null and the GetValue call on it then throws.
                Object oldValue = old.GetType().GetProperty(parameter.Key).GetValue(old, null);
                Object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, old.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
         
    }
}
