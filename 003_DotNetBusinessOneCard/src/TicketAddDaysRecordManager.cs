/*
 * Stores and reads rows of the table named by TicketAddDaysRecordEntity.TableName, building INSERT
 * and UPDATE statements with SQLBuilder on top of BaseManager. AddEntity and UpdateEntity both
 * take their data columns from SetEntity, and each adds the Id handling and audit columns it
 * needs. How the primary key is filled depends on the Identity and ReturnId flags and the database
 * type. The three-argument Add stores these flags on the manager before AddEntity reads them. The
 * GetUpdateLog overloads load the stored values and pass old/new pairs to BuildUpdateLog to build
 * change text.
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
    /// TicketAddDaysRecord
    /// b_ykt_ticket_add_days_record 票种天数调整表
    /// </summary>
    public class TicketAddDaysRecordManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketAddDaysRecordManager()
        {
            // Every constructor except the table-name one chains back to this one, so they all
            // start with the entity's table and Id as primary key.
            CurrentTableName = TicketAddDaysRecordEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public TicketAddDaysRecordManager(string tableName)
        {
            // Sets only the table name and does not chain to the parameterless constructor, so
            // PrimaryKey keeps whatever the base class gives it.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">当前数据库操作</param>
        public TicketAddDaysRecordManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public TicketAddDaysRecordManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户</param>
        public TicketAddDaysRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // The chain runs the parameterless constructor, then the dbHelper one, then this body,
            // so table, key, helper and user are all set.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public TicketAddDaysRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // The chained constructors have already set the default table, so this assignment
            // replaces it.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">选项表</param>
        public TicketAddDaysRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        /// <summary>
        /// 增加一个TicketAddDaysRecordEntity
        /// </summary>
        /// <param name="ticketAddDaysRecordEntity">实体类</param>
        /// <returns>影响行数或流水号</returns>
        public string Add(TicketAddDaysRecordEntity ticketAddDaysRecordEntity)
        {
            // Uses whatever Identity and ReturnId the manager already holds, whether from the base
            // class or from an earlier call to the three-argument overload.
            return AddEntity(ticketAddDaysRecordEntity);
        }

        /// <summary>
        /// 增加一个TicketAddDaysRecordEntity
        /// </summary>
        /// <param name="ticketAddDaysRecordEntity">实体类</param>
        /// <param name="identity">是否自动增加主键</param>
        /// <param name="returnId">是否返回自动增加后的值</param>
        /// <returns>影响行数或流水号</returns>
        public string Add(TicketAddDaysRecordEntity ticketAddDaysRecordEntity, Boolean identity, Boolean returnId)
        {
            // These flags are stored on the manager rather than passed along, so they stay in
            // force for later Add calls on the same instance.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(ticketAddDaysRecordEntity);
        }

        /// <summary>
        /// 更新一个TicketAddDaysRecordEntity
        /// </summary>
        /// <param name="ticketAddDaysRecordEntity">实体类</param>
        /// <returns>影响行数</returns>
        public int Update(TicketAddDaysRecordEntity ticketAddDaysRecordEntity)
        {
            return UpdateEntity(ticketAddDaysRecordEntity);
        }

        /// <summary>
        /// 获取TicketAddDaysRecordEntity
        /// </summary>
        /// <param name="id">标识</param>
        /// <returns>TicketAddDaysRecordEntity(查询不到时返回的对象Id为null)</returns>
        public TicketAddDaysRecordEntity GetEntity(string id)
        {
            // int.Parse throws for null or non-numeric text, so callers must pass an integer id.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取TicketAddDaysRecordEntity
        /// </summary>
        /// <param name="id">标识</param>
        /// <returns>TicketAddDaysRecordEntity(查询不到时返回的对象Id为null)</returns>
        public TicketAddDaysRecordEntity GetEntity(int id)
        {
            // Filters on the Id column only and builds the returned entity from the resulting
            // DataTable.
            TicketAddDaysRecordEntity ticketAddDaysRecordEntity = new TicketAddDaysRecordEntity(GetDataTable(new KeyValuePair<string, object>(TicketAddDaysRecordEntity.FieldId, id)));
            return ticketAddDaysRecordEntity;
        }

        /// <summary>
        /// 获取TicketAddDaysRecordEntity
        /// </summary>
        /// <param name="code">唯一编号</param>
        /// <returns>TicketAddDaysRecordEntity(查询不到时返回的对象Id为null)</returns>
        public TicketAddDaysRecordEntity GetEntityByCode(string code)
        {
            TicketAddDaysRecordEntity ticketAddDaysRecordEntity = new TicketAddDaysRecordEntity(GetDataTable(new KeyValuePair<string, object>(TicketAddDaysRecordEntity.FieldCode, code)));
            return ticketAddDaysRecordEntity;
        }

        /// <summary>
        /// 增加一个TicketAddDaysRecordEntity
        /// </summary>
        /// <param name="ticketAddDaysRecordEntity">实体类</param>
        /// <returns>影响行数或流水号</returns>
        public string AddEntity(TicketAddDaysRecordEntity ticketAddDaysRecordEntity)
        {
            String result = String.Empty;
            // A missing or zero SortCode is filled from the table's sequence before any SQL is
            // built, so SetEntity writes the new value and the caller's entity is changed too.
            if (ticketAddDaysRecordEntity.SortCode == null || ticketAddDaysRecordEntity.SortCode == 0)
            {
                ticketAddDaysRecordEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, TicketAddDaysRecordEntity.FieldId);
            // With Identity off, the Id carried by the entity is written as given.
            if (!Identity)
            {
                //普通方式插入
                sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldId, ticketAddDaysRecordEntity.Id);
            }
            else
            {
                //主键自增加
                //Oracle创建时就设置自动增加的状态，不需要代码中设置
                //SqlServer生成的数据里，Id为自动生成，这时不能把主键设置到插入语句里
                //判断返回方式
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // Example: with Identity on, ReturnId off and Oracle, a table named ab gives
                    // the Id formula SEQ_AB.NEXTVAL, so the database draws the key and AddEntity
                    // returns an empty string.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(TicketAddDaysRecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        // SQL Server uses NEXT VALUE FOR with the same upper-cased SEQ_ name
                        // instead of Oracle's .NEXTVAL suffix.
                        sqlBuilder.SetFormula(TicketAddDaysRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else 
                {
                    // Reached when ReturnId is on, or when the database is neither Oracle nor SQL
                    // Server. Within this branch only Oracle and SQL Server write an Id, so for
                    // other types the Id column is left out of the insert.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        //如果实体类中的主键不是自动生成，改变设置状态，加非空判断
                        if (ticketAddDaysRecordEntity.Id == null)
                        {
                            if (String.IsNullOrEmpty(result))
                            {
                                //取得下一个编号
                                BaseSequenceManager dataProvider = new BaseSequenceManager(DbHelper, Identity);
                                // The sequence value arrives as text and stays in result, which is
                                // what AddEntity returns in this path.
                                result = dataProvider.GetSequence(CurrentTableName);
                            }
                            // int.Parse throws if the sequence text is not an integer.
                            ticketAddDaysRecordEntity.Id = int.Parse(result);
                            
                            //设置插入编号
                            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldId, ticketAddDaysRecordEntity.Id);
                        }
                        else
                        {
                            //设置插入编号
                            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldId, ticketAddDaysRecordEntity.Id);
                        }
                    }
                }
            }
            //如果对象不为空，由对象中的参数设置插入值
            if (ticketAddDaysRecordEntity != null)
            {
                // SetEntity leaves out Id and the audit columns, which is what lets UpdateEntity
                // reuse it.
                SetEntity(sqlBuilder, ticketAddDaysRecordEntity);
            }
            
            
            if (UserInfo != null)
            {
                // The creator columns are set only when a user is attached.
                sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldCreateBy, UserInfo.RealName);
            }
            // CreateOn and ModifiedOn use the database's current time and are set whether or not a
            // user is attached.
            sqlBuilder.SetDBNow(TicketAddDaysRecordEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketAddDaysRecordEntity.FieldModifiedOn);

            // For MySQL and OleDb with Identity on, the value EndInsert returns becomes the result
            // text.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.OleDb))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // Here the EndInsert value is dropped, and result stays empty unless the sequence
                // path above filled it.
                sqlBuilder.EndInsert();
            }
            // Outcomes: Identity off returns an empty string. Identity and ReturnId on with Oracle
            // and a null Id returns the fetched number, such as "42".
            return result;
        }

        /// <summary>
        /// 更新一个TicketAddDaysRecordEntity
        /// </summary>
        /// <param name="ticketAddDaysRecordEntity">实体类</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(TicketAddDaysRecordEntity ticketAddDaysRecordEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every column SetEntity lists is set from the entity's current values, not only the
            // ones that changed.
            SetEntity(sqlBuilder, ticketAddDaysRecordEntity);

            // The create columns are not touched. Only the modifier fields and ModifiedOn are
            // refreshed.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketAddDaysRecordEntity.FieldModifiedOn);
            
            //设置更新条件
            sqlBuilder.SetWhere(TicketAddDaysRecordEntity.FieldId, ticketAddDaysRecordEntity.Id);
            // Matches on Id alone and returns the affected row count, so an Id that matches no row
            // gives 0.
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置对象值
        /// </summary>
        void SetEntity(SQLBuilder sqlBuilder, TicketAddDaysRecordEntity ticketAddDaysRecordEntity)
        {
            // The one list of data columns for both insert and update: a column missing from this
            // list is written by neither path.
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldName, ticketAddDaysRecordEntity.Name);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldCode, ticketAddDaysRecordEntity.Code);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldCardNO, ticketAddDaysRecordEntity.CardNO);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldKind_no, ticketAddDaysRecordEntity.Kind_no);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldOldBegin, ticketAddDaysRecordEntity.OldBegin);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldOldEnd, ticketAddDaysRecordEntity.OldEnd);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldEnabled, ticketAddDaysRecordEntity.Enabled);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldDeletionStateCode, ticketAddDaysRecordEntity.DeletionStateCode);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldSortCode, ticketAddDaysRecordEntity.SortCode);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldDescription, ticketAddDaysRecordEntity.Description);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldAddType, ticketAddDaysRecordEntity.AddType);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldNewBegin, ticketAddDaysRecordEntity.NewBegin);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldNewEnd, ticketAddDaysRecordEntity.NewEnd);
            sqlBuilder.SetValue(TicketAddDaysRecordEntity.FieldAddDaysReason, ticketAddDaysRecordEntity.AddDaysReason);
        }

        /// <summary>
        /// 按逻辑删除一个TicketAddDaysRecordEntity(修改DeletionStateCode状态改为1)
        /// 应注意业务逻辑中的主外键关系循环调用
        /// </summary>
        /// <param name="id">标识</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Passes the Id as a column/value pair to the base Delete overload.
            return Delete(new KeyValuePair<string, object>(TicketAddDaysRecordEntity.FieldId, id));
        }

        /// <summary>
        /// 获取修改日志文本
        /// </summary>
        /// <param name="newEntity">实体类</param>
        /// <returns>日志文本</returns>
        public string GetUpdateLog(TicketAddDaysRecordEntity newEntity)
        {
            // The stored row is found by turning the new entity's Id into text and parsing it
            // back, so that Id must form a valid integer.
            TicketAddDaysRecordEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder("");
            // No text is produced when the runtime types differ or Equals reports the two entities
            // as equal.
            if ((oldEntity.GetType() == newEntity.GetType()) && !oldEntity.Equals(newEntity))
            {
                // Reflection covers every public property, so a property added to the entity is
                // compared automatically, with its label taken from GetPropertyName.
                PropertyInfo[] propertypies = typeof(TicketAddDaysRecordEntity).GetProperties();
                for (int i = 0; i < propertypies.Length; i++)
                {
                    object oldObj = propertypies[i].GetValue(oldEntity, null);
                    object newObj = propertypies[i].GetValue(newEntity, null);
                    // The fragments are appended in the order reflection lists the properties, and
                    // the result is their plain concatenation.
                    result.Append(BuildUpdateLog(propertypies[i].Name, newEntity.GetPropertyName(propertypies[i].Name), oldObj, newObj));
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 获取更新日志文本
        /// </summary>
        /// <param name="id">标识</param>
        /// <param name="parameter">新值</param>
        /// <returns>日志文本</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This instance only supplies GetPropertyName labels. Its values are never read.
            TicketAddDaysRecordEntity newEntity = new TicketAddDaysRecordEntity();

            // The base GetProperty reads just this one column for the id instead of loading the
            // whole entity.
            object oldObj = GetProperty(id, parameter.Key);
            object newObj = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldObj, newObj);
        }

        /// <summary>
        /// 获取更新日志文本
        /// </summary>
        /// <param name="id">标识</param>
        /// <param name="parameters">键值对集合</param>
        /// <returns>日志文本</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            TicketAddDaysRecordEntity oldEntity = GetEntity(id);
            StringBuilder result = new StringBuilder("");
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must exactly match a public property name. Otherwise Type.GetProperty
                // returns null and the GetValue call throws a NullReferenceException.
                object oldObj = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newObj = parameter.Value;
                result.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObj, newObj));
            }
            // An empty parameter list yields an empty string.
            return result.ToString();
        }
    }
}
