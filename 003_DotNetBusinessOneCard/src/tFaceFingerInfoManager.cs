/*
 * Persists rows of the table named by tFaceFingerInfoEntity.TableName, or one the caller passes
 * in, using the inherited BaseManager operations. New rows go through AddEntity and changed rows
 * through UpdateEntity. Both feed SQLBuilder the business columns from SetEntity, followed by
 * audit columns that depend on UserInfo. How AddEntity supplies the Id depends on the Identity and
 * ReturnId fields and the database type. These fields persist on the instance once changed through
 * the three-argument Add. Reads go through GetEntity and GetEntityByCode, deletes through Delete
 * by Id. The GetUpdateLog overloads compare stored and new values through BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    public class tFaceFingerInfoManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Root of the constructor chain for all overloads except the table-name one: sets the
        /// entity's table name, "Id" as key column, and Identity from the entity's keyIsIdentity.
        /// </summary>
        public tFaceFingerInfoManager()
        {
            this.CurrentTableName = tFaceFingerInfoEntity.TableName;
            this.PrimaryKey = "Id";
            //使用标识列自增ID
            this.Identity = tFaceFingerInfoEntity.keyIsIdentity;
        }
        /// <summary>
        /// Like the parameterless constructor but with a caller-chosen table; no DbHelper or
        /// UserInfo is assigned.
        /// </summary>
        public tFaceFingerInfoManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            //使用标识列自增ID
            this.Identity = tFaceFingerInfoEntity.keyIsIdentity;
        }
        public tFaceFingerInfoManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }
        public tFaceFingerInfoManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }
        public tFaceFingerInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }
        /// <summary>
        /// this() first sets the default table name through the chain; this body then replaces it
        /// with tableName.
        /// </summary>
        public tFaceFingerInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }
        /// <summary>
        /// Keeps the given option table in the inherited dtOptionInfo field after the helper and
        /// user are set.
        /// </summary>
        public tFaceFingerInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        /// <summary>
        /// 新增。
        /// </summary>
        /// <param name="tFaceFingerInfoEntity">实例。</param>
        /// <returns>新增的自增ID。</returns>
        public string Add(tFaceFingerInfoEntity tFaceFingerInfoEntity)
        {
            return this.AddEntity(tFaceFingerInfoEntity);
        }
        /// <summary>
        /// 新增。
        /// </summary>
        /// <param name="tFaceFingerInfoEntity">实例。</param>
        /// <param name="identity">自增。</param>
        /// <param name="returnId">是否返回主键。</param>
        /// <returns>返回新增记录的Id主键。</returns>
        public string Add(tFaceFingerInfoEntity tFaceFingerInfoEntity, bool identity, bool returnId)
        {
            //使用表的标识列作为主键
            this.Identity = identity;
            //返回主键
            this.ReturnId = returnId;
            // These assignments change the manager's own fields, so they also apply to every later
            // insert made through this instance.
            return this.AddEntity(tFaceFingerInfoEntity);
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="tFaceFingerInfoEntity">实体类</param>
        /// <returns>影响行数。</returns>
        public int Update(tFaceFingerInfoEntity tFaceFingerInfoEntity)
        {
            return this.UpdateEntity(tFaceFingerInfoEntity);
        }
        /// <summary>
        /// 获取一个实体类
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实例。</returns>
        public tFaceFingerInfoEntity GetEntity(string id)
        {
            // A non-numeric id makes int.Parse throw FormatException, and a null id throws
            // ArgumentNullException, before any database call.
            return this.GetEntity(int.Parse(id));
        }
        /// <summary>
        /// 获取一个实体类
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实例。</returns>
        public tFaceFingerInfoEntity GetEntity(int id)
        {
            // The query filters on Id, and the full result table goes to the entity constructor,
            // which determines what an empty result produces.
            DataTable dtInfo = GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.tFaceFingerInfoEntity.FieldId, id));
            tFaceFingerInfoEntity tFaceFingerInfoEntity = new tFaceFingerInfoEntity(dtInfo);
            return tFaceFingerInfoEntity;
        }
        /// <summary>
        /// 获取一个实体类
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实例。</returns>
        public tFaceFingerInfoEntity GetEntityByCode(string code)
        {
            // Code is filtered like any column rather than as a key, so zero or several rows can
            // come back; the entity constructor decides which values it keeps.
            DataTable dtInfo = GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.tFaceFingerInfoEntity.FieldCode, code));
            tFaceFingerInfoEntity tFaceFingerInfoEntity = new tFaceFingerInfoEntity(dtInfo);
            return tFaceFingerInfoEntity;
        }
        /// <summary>
        /// 新增。
        /// </summary>
        /// <param name="tFaceFingerInfoEntity">新增记录的实体类。</param>
        /// <returns>返回新增记录的Id主键。</returns>
        public string AddEntity(tFaceFingerInfoEntity tFaceFingerInfoEntity)
        {
            // Left empty on every path except the pre-fetched sequence value below and the
            // Access/SQLite EndInsert result, so those are the only cases that return a non-empty
            // Id.
            string strId = string.Empty;
            // SortCode null or 0 is treated as unset: 0 is replaced by the next sequence value for
            // the current table, while a value such as 12 is inserted unchanged.
            if (tFaceFingerInfoEntity.SortCode == null || tFaceFingerInfoEntity.SortCode == 0)
            {
                //自动获取Sequence值
                tFaceFingerInfoEntity.SortCode = GetSequence(CurrentTableName);
            }
            // The builder takes Identity and ReturnId as they stand at this moment, so they must
            // be set beforehand.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            //必须指定自增列的列名，否则ORACLE不能正确返回记录的Id主键。
            sqlBuilder.BeginInsert(CurrentTableName, tFaceFingerInfoEntity.FieldId);
            //自增使用数据库，非自增使用应用程序。
            if (!Identity)
            {
                // The caller's Id goes into the insert unchecked; a null or repeated value is not
                // caught here.
                sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldId, tFaceFingerInfoEntity.Id);
            }
            else
            {
                //是否需要挑选Identity状态。
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // Identity on and no Id wanted back: the Id column gets a sequence expression
                    // rather than a value. For table xyz this gives "SEQ_XYZ.NEXTVAL " on Oracle
                    // or "NEXT VALUE FOR SEQ_XYZ" on SQL Server. The key is never seen here, so
                    // the method returns an empty string.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tFaceFingerInfoEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tFaceFingerInfoEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached with Identity on when ReturnId is set or the database is not
                    // Oracle/SQL Server. Only Oracle and SQL Server get an explicit Id here;
                    // elsewhere the insert leaves the Id column out.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        //自增使用数据库，非自增使用应用程序。
                        if (tFaceFingerInfoEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(strId))
                            {
                                //需要返回Identity:直接获取序列值
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, this.Identity);
                                // Fetching the sequence value first means the key is known before
                                // the insert runs, so it can be returned directly.
                                strId = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // The sequence string must parse as an int; the parsed key is stored
                            // back on the entity so the caller sees it after the call.
                            tFaceFingerInfoEntity.Id = int.Parse(strId);
                        }
                        // When the caller supplied an Id, that value is inserted and strId stays
                        // empty, so the return value is an empty string.
                        sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldId, tFaceFingerInfoEntity.Id);
                    }
                }
            }
            // Id and the audit columns are not part of SetEntity, which is why they are filled
            // here around it.
            SetEntity(sqlBuilder, tFaceFingerInfoEntity);
            // With no UserInfo, the creator and modifier id/name columns are skipped, while both
            // time columns still get the database time.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tFaceFingerInfoEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tFaceFingerInfoEntity.FieldModifiedOn);
            // The value returned by EndInsert is kept as the new Id only for Access and SQLite
            // with Identity on; other databases ignore it.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.SQLite))
            {
                strId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return strId;
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="tFaceFingerInfoEntity">实体类</param>
        /// <returns>影响行数。</returns>
        public int UpdateEntity(tFaceFingerInfoEntity tFaceFingerInfoEntity)
        {
            // This builder gets no Identity/ReturnId flags, unlike the one in AddEntity.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // SortCode goes out exactly as the entity holds it, without the sequence fallback
            // AddEntity applies. Create columns are not written, so the original creator and
            // creation time stay as stored.
            SetEntity(sqlBuilder, tFaceFingerInfoEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tFaceFingerInfoEntity.FieldModifiedOn);
            // The update is limited to the row whose Id matches the entity's Id.
            sqlBuilder.SetWhere(tFaceFingerInfoEntity.FieldId, tFaceFingerInfoEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        /// <summary>
        /// 设置相应的值。
        /// </summary>
        /// <param name="sqlBuilder">建造者。</param>
        /// <param name="tFaceFingerInfoEntity">实体类。</param>
        private void SetEntity(SQLBuilder sqlBuilder, tFaceFingerInfoEntity tFaceFingerInfoEntity)
        {
            // Both insert and update take their business columns from this list, so a new table
            // column is saved by neither until it is listed here; Id and the audit columns belong
            // to the callers.
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldCode, tFaceFingerInfoEntity.Code);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldName, tFaceFingerInfoEntity.Name);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldCardno, tFaceFingerInfoEntity.Cardno);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldPostItemID, tFaceFingerInfoEntity.PostItemID);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldTaxCode, tFaceFingerInfoEntity.TaxCode);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldCodeType, tFaceFingerInfoEntity.CodeType);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldAllowtimes, tFaceFingerInfoEntity.Allowtimes);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldEnabled, tFaceFingerInfoEntity.Enabled);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldDeletionStateCode, tFaceFingerInfoEntity.DeletionStateCode);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldSortCode, tFaceFingerInfoEntity.SortCode);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldDescription, tFaceFingerInfoEntity.Description);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldWXVIPNum, tFaceFingerInfoEntity.WXVIPNum);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldImgtype, tFaceFingerInfoEntity.Imgtype);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldPersonid, tFaceFingerInfoEntity.Personid);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldPersonname, tFaceFingerInfoEntity.Personname);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldAllowTimesType, tFaceFingerInfoEntity.AllowTimesType);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldKind_No, tFaceFingerInfoEntity.Kind_No);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldBaseStaffID, tFaceFingerInfoEntity.BaseStaffID);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldFaceFeature, tFaceFingerInfoEntity.FaceFeature);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldFeatureSize, tFaceFingerInfoEntity.FeatureSize);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldBSendToMachine, tFaceFingerInfoEntity.BSendToMachine);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldSimilarity, tFaceFingerInfoEntity.Similarity);
            sqlBuilder.SetValue(tFaceFingerInfoEntity.FieldOutLinkID, tFaceFingerInfoEntity.OutLinkID);
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="id">实例Id。</param>
        /// <returns>影响行数。</returns>
        public int Delete(int id)
        {
            // Turns the id into an Id-column condition for the inherited Delete overload.
            return this.Delete(new KeyValuePair<string, object>(tFaceFingerInfoEntity.FieldId, id));
        }
        /// <summary>
        /// 获取修改记录说明
        /// </summary>
        /// <param name="newEntity">需要更新的实体</param>
        /// <returns>修改记录说明</returns>
        public string GetUpdateLog(tFaceFingerInfoEntity newEntity)
        {
            // Loads the stored row through the string overload; an Id without a value yields an
            // empty string from ToString, and int.Parse then throws FormatException.
            tFaceFingerInfoEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // Only a subclass instance in newEntity makes the types differ; then no comparison is
            // made and the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                //日志：对象的所有属性比较修改字段修改的：只处理简单类型
                if (!oldEntity.Equals(newEntity))
                {
                    // 在对象新旧不一致情况下拼接字符串
                    System.Reflection.PropertyInfo[] properties = typeof(tFaceFingerInfoEntity).GetProperties();
                    // All public properties of the entity type go to BuildUpdateLog one by one,
                    // whether or not their values differ.
                    for (int i = 0; i < properties.Length; i++)
                    {
                        //旧对象的值
                        object oldobject = properties[i].GetValue(oldEntity, null);
                        //新对象的值
                        object newobject = properties[i].GetValue(newEntity, null);
                        builder.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldobject, newobject));
                    }
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// 获取修改记录说明
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameter">修改记录的字段</param>
        /// <returns>修改记录说明</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Created only so GetPropertyName can resolve the field's name; it holds no stored
            // data.
            tFaceFingerInfoEntity newEntity = new tFaceFingerInfoEntity();
            // The old value comes from a single-field read through GetProperty rather than from a
            // full entity load.
            object oldobject = this.GetProperty(id, parameter.Key);
            object newobject = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldobject, newobject);
        }
        /// <summary>
        /// 获取修改记录说明
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">修改记录的字段列表</param>
        /// <returns>修改记录说明</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One load supplies all old values for the loop; with an empty list the method returns
            // an empty string.
            tFaceFingerInfoEntity oldEntity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string,object> update in parameters)
            {
                // Every key has to match a public property name of the entity exactly; an unknown
                // name makes Type.GetProperty return null, and calling GetValue on that throws.
                object oldobject = oldEntity.GetType().GetProperty(update.Key).GetValue(oldEntity, null);
                object newobject = update.Value;
                builder.Append(this.BuildUpdateLog(update.Key, oldEntity.GetPropertyName(update.Key), oldobject, newobject));
            }
            return builder.ToString();
        }
    }
}
