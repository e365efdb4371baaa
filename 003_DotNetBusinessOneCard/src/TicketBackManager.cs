/*
 * Persists and reads rows of the table named by TicketBackEntity.TableName through BaseManager and
 * SQLBuilder. Inserts and updates both take the entity's data columns from SetEntity, and each
 * adds its own key and audit handling. AddEntity decides how the primary key is filled from the
 * Identity and ReturnId flags, which the three-argument Add stores on the manager, and from the
 * current database type. The GetUpdateLog overloads compare stored values with new ones and join
 * BuildUpdateLog's output into a single string.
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
    /// TicketBack
    /// b_ykt_ticket_back 票价退还表
    /// </summary>
    public class TicketBackManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketBackManager()
        {
            // All constructors except the table-name one run this first, so they default to the
            // entity's table with Id as key.
            CurrentTableName = TicketBackEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public TicketBackManager(string tableName)
        {
            // Does not chain to the parameterless constructor, so only the table name is set and
            // PrimaryKey is left as the base class has it.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">当前数据库操作</param>
        public TicketBackManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public TicketBackManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户</param>
        public TicketBackManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chaining through the dbHelper constructor also runs the parameterless one, so table,
            // key and helper are set before the user is assigned.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public TicketBackManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Overrides the default table that the chained constructors set.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">选项表</param>
        public TicketBackManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Only stores the option table. The chained constructors have already set table, key,
            // helper and user.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        /// <summary>
        /// 增加一个TicketBackEntity
        /// </summary>
        /// <param name="ticketBackEntity">实体类</param>
        /// <returns>影响行数或流水号</returns>
        public string Add(TicketBackEntity ticketBackEntity)
        {
            return AddEntity(ticketBackEntity);
        }

        /// <summary>
        /// 增加一个TicketBackEntity
        /// </summary>
        /// <param name="ticketBackEntity">实体类</param>
        /// <param name="identity">是否自动增加主键</param>
        /// <param name="returnId">是否返回自动增加后的值</param>
        /// <returns>影响行数或流水号</returns>
        public string Add(TicketBackEntity ticketBackEntity, Boolean identity, Boolean returnId)
        {
            // Stored on the instance, so these settings also govern later single-argument Add
            // calls on this manager.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(ticketBackEntity);
        }

        /// <summary>
        /// 更新一个TicketBackEntity
        /// </summary>
        /// <param name="ticketBackEntity">实体类</param>
        /// <returns>影响行数</returns>
        public int Update(TicketBackEntity ticketBackEntity)
        {
            return UpdateEntity(ticketBackEntity);
        }

        /// <summary>
        /// 获取TicketBackEntity
        /// </summary>
        /// <param name="id">标识</param>
        /// <returns>TicketBackEntity(查询不到时返回的对象Id为null)</returns>
        public TicketBackEntity GetEntity(string id)
        {
            // Non-numeric or null text makes int.Parse throw before any query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取TicketBackEntity
        /// </summary>
        /// <param name="id">标识</param>
        /// <returns>TicketBackEntity(查询不到时返回的对象Id为null)</returns>
        public TicketBackEntity GetEntity(int id)
        {
            // Filters on the Id column and builds the returned entity from the DataTable that
            // comes back.
            TicketBackEntity ticketBackEntity = new TicketBackEntity(GetDataTable(new KeyValuePair<string, object>(TicketBackEntity.FieldId, id)));
            return ticketBackEntity;
        }

        /// <summary>
        /// 获取TicketBackEntity
        /// </summary>
        /// <param name="code">唯一编号</param>
        /// <returns>TicketBackEntity(查询不到时返回的对象Id为null)</returns>
        public TicketBackEntity GetEntityByCode(string code)
        {
            // Same lookup shape as GetEntity(int), but filtering on the Code column.
            TicketBackEntity ticketBackEntity = new TicketBackEntity(GetDataTable(new KeyValuePair<string, object>(TicketBackEntity.FieldCode, code)));
            return ticketBackEntity;
        }

        /// <summary>
        /// 增加一个TicketBackEntity
        /// </summary>
        /// <param name="ticketBackEntity">实体类</param>
        /// <returns>影响行数或流水号</returns>
        public string AddEntity(TicketBackEntity ticketBackEntity)
        {
            String result = String.Empty;
            // Null or zero SortCode is replaced from BaseClass.GetSequence for this table. The
            // entity is changed in place, so the caller sees the new value.
            if (ticketBackEntity.SortCode == null || ticketBackEntity.SortCode == 0)
            {
                ticketBackEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, TicketBackEntity.FieldId);
            // Without Identity, the caller must have supplied the Id, and it is written unchanged.
            if (!Identity)
            {
                //普通方式插入
                sqlBuilder.SetValue(TicketBackEntity.FieldId, ticketBackEntity.Id);
            }
            else
            {
                //主键自增加
                //Oracle创建时就设置自动增加的状态，不需要代码中设置
                //SqlServer生成的数据里，Id为自动生成，这时不能把主键设置到插入语句里
                //判断返回方式
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // The formula is built from the table name in upper case. For example, a
                        // table named cd yields SEQ_CD.NEXTVAL, which Oracle evaluates at insert
                        // time.
                        sqlBuilder.SetFormula(TicketBackEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        // On SQL Server the same sequence name is read through NEXT VALUE FOR.
                        // With ReturnId off, AddEntity returns an empty string in both cases.
                        sqlBuilder.SetFormula(TicketBackEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else 
                {
                    // Covers ReturnId on, or other database types. For types other than Oracle and
                    // SQL Server nothing is written for Id, and the database supplies it.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        //如果实体类中的主键不是自动生成，改变设置状态，加非空判断
                        if (ticketBackEntity.Id == null)
                        {
                            if (String.IsNullOrEmpty(result))
                            {
                                //取得下一个编号
                                BaseSequenceManager dataProvider = new BaseSequenceManager(DbHelper, Identity);
                                // The fetched sequence text is also the value AddEntity returns on
                                // this path.
                                result = dataProvider.GetSequence(CurrentTableName);
                            }
                            // Storing the parsed number on the entity lets the caller read the new
                            // key from the object as well as from the return value.
                            ticketBackEntity.Id = int.Parse(result);
                            
                            //设置插入编号
                            sqlBuilder.SetValue(TicketBackEntity.FieldId, ticketBackEntity.Id);
                        }
                        else
                        {
                            //设置插入编号
                            sqlBuilder.SetValue(TicketBackEntity.FieldId, ticketBackEntity.Id);
                        }
                    }
                }
            }
            //如果对象不为空，由对象中的参数设置插入值
            if (ticketBackEntity != null)
            {
                // SetEntity covers data columns only, and the audit columns follow below.
                SetEntity(sqlBuilder, ticketBackEntity);
            }
            
            
            // With no attached user, the creator and modifier id/name columns are skipped, but the
            // timestamps are still set.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketBackEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketBackEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Both timestamps come from the database clock.
            sqlBuilder.SetDBNow(TicketBackEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketBackEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketBackEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketBackEntity.FieldModifiedOn);

            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.OleDb))
            {
                // MySQL and OleDb with Identity on return EndInsert's value as text. For example,
                // a returned 17 becomes "17".
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // Other combinations ignore EndInsert's value, so the result is either the
                // sequence text fetched above or empty.
                sqlBuilder.EndInsert();
            }
            return result;
        }

        /// <summary>
        /// 更新一个TicketBackEntity
        /// </summary>
        /// <param name="ticketBackEntity">实体类</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(TicketBackEntity ticketBackEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Writes every column SetEntity lists from the entity, not only those that changed.
            SetEntity(sqlBuilder, ticketBackEntity);

            // Creation columns are left as stored. Only modifier details and ModifiedOn change.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketBackEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketBackEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketBackEntity.FieldModifiedOn);
            
            //设置更新条件
            sqlBuilder.SetWhere(TicketBackEntity.FieldId, ticketBackEntity.Id);
            // The WHERE clause uses only Id, and the returned number is the affected row count.
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置对象值
        /// </summary>
        void SetEntity(SQLBuilder sqlBuilder, TicketBackEntity ticketBackEntity)
        {
            // Shared column list for insert and update. A new persisted column needs a line here
            // to be written by either path.
            sqlBuilder.SetValue(TicketBackEntity.FieldName, ticketBackEntity.Name);
            sqlBuilder.SetValue(TicketBackEntity.FieldCode, ticketBackEntity.Code);
            sqlBuilder.SetValue(TicketBackEntity.FieldOperatorID, ticketBackEntity.OperatorID);
            sqlBuilder.SetValue(TicketBackEntity.FieldKind_no, ticketBackEntity.Kind_no);
            sqlBuilder.SetValue(TicketBackEntity.FieldBackMoney, ticketBackEntity.BackMoney);
            sqlBuilder.SetValue(TicketBackEntity.FieldTerminalNum, ticketBackEntity.TerminalNum);
            sqlBuilder.SetValue(TicketBackEntity.FieldCardNO, ticketBackEntity.CardNO);
            sqlBuilder.SetValue(TicketBackEntity.FieldEnabled, ticketBackEntity.Enabled);
            sqlBuilder.SetValue(TicketBackEntity.FieldDeletionStateCode, ticketBackEntity.DeletionStateCode);
            sqlBuilder.SetValue(TicketBackEntity.FieldSortCode, ticketBackEntity.SortCode);
            sqlBuilder.SetValue(TicketBackEntity.FieldDescription, ticketBackEntity.Description);
            sqlBuilder.SetValue(TicketBackEntity.FieldBackBL, ticketBackEntity.BackBL);
            sqlBuilder.SetValue(TicketBackEntity.FieldBackFixM, ticketBackEntity.BackFixM);
        }

        /// <summary>
        /// 按逻辑删除一个TicketBackEntity(修改DeletionStateCode状态改为1)
        /// 应注意业务逻辑中的主外键关系循环调用
        /// </summary>
        /// <param name="id">标识</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Wraps the id as a column/value pair for the base Delete overload.
            return Delete(new KeyValuePair<string, object>(TicketBackEntity.FieldId, id));
        }

        /// <summary>
        /// 获取修改日志文本
        /// </summary>
        /// <param name="newEntity">实体类</param>
        /// <returns>日志文本</returns>
        public string GetUpdateLog(TicketBackEntity newEntity)
        {
            // Fetches the stored row by the new entity's Id. The Id is converted to text and
            // parsed again, so it must be an integer.
            TicketBackEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder("");
            // Returns empty text when the types differ or Equals considers the entities equal.
            if ((oldEntity.GetType() == newEntity.GetType()) && !oldEntity.Equals(newEntity))
            {
                // Every public property is compared through reflection, with labels from
                // GetPropertyName.
                PropertyInfo[] propertypies = typeof(TicketBackEntity).GetProperties();
                for (int i = 0; i < propertypies.Length; i++)
                {
                    object oldObj = propertypies[i].GetValue(oldEntity, null);
                    object newObj = propertypies[i].GetValue(newEntity, null);
                    // Appends BuildUpdateLog's text for each property, in reflection order.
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
            // Created only to look up the display label for the key.
            TicketBackEntity newEntity = new TicketBackEntity();

            // Reads the stored value of just this column through the base GetProperty.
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
            TicketBackEntity oldEntity = GetEntity(id);
            StringBuilder result = new StringBuilder("");
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys are case-sensitive property names. An unknown key makes GetProperty return
                // null, and the chained GetValue then throws.
                object oldObj = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newObj = parameter.Value;
                result.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObj, newObj));
            }
            // No parameters gives an empty string.
            return result.ToString();
        }
    }
}
