/*
 * Manages inserts, updates, lookups, deletes and change logs for one table through BaseManager and
 * SQLBuilder. Construction fixes the table, the "Id" key and the identity flag. AddEntity then
 * decides, from Identity, ReturnId and the database type, whether the key is supplied by the
 * caller, drawn from a named sequence or generated by the database, and whether it is returned.
 * SetEntity is the single list of business columns that insert and update share. The GetUpdateLog
 * overloads load what is stored and format old and new values through BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
	/// tbticketsalezuheListManager:业务逻辑类
	/// </summary>
    public class tbticketsalezuheListManager : BaseManager, IBaseManager
	{

        #region 构造函数
        /// <summary>
        /// Base of every constructor chain: it sets the entity's table name, "Id" as the key column
        /// and keyIsIdentity as the identity flag.
        /// </summary>
        public tbticketsalezuheListManager()
		{
			CurrentTableName = tbticketsalezuheListEntity.TableName;
			PrimaryKey = "Id";
            Identity = tbticketsalezuheListEntity.keyIsIdentity;
		}

		/// <summary>
		/// Uses the caller's table name with the same key and identity defaults; inserts and
		/// updates still write SetEntity's column list, so the named table must carry those
		/// columns.
		/// </summary>
		public tbticketsalezuheListManager(string tableName)
		{
			CurrentTableName = tableName;
			PrimaryKey = "Id";
            Identity = tbticketsalezuheListEntity.keyIsIdentity;
		}
        #endregion

        #region 构造函数

        /// <summary>
        /// The default constructor runs first, so DbHelper is added to an already configured
        /// manager.
        /// </summary>
        public tbticketsalezuheListManager(IDbHelper dbHelper)
            : this()
        {
            DbHelper = dbHelper;
        }

        /// <summary>
        /// Sets only UserInfo, so DbHelper stays as BaseManager leaves it by default.
        /// </summary>
        public tbticketsalezuheListManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }


        public tbticketsalezuheListManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }


        /// <summary>
        /// The chain passes through the default constructor, which sets the entity's table name;
        /// that name is then overwritten with tableName.
        /// </summary>
        public tbticketsalezuheListManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }

        /// <summary>
        /// dtOptionInfo is handed to the base class field and is not used anywhere in this class.
        /// </summary>
        public tbticketsalezuheListManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 增加
        public string Add(tbticketsalezuheListEntity tbticketsalezuheListEntity)
        {
            return AddEntity(tbticketsalezuheListEntity);
        }


        /// <summary>
        /// identity and returnId are written into the manager's state instead of being passed
        /// along, so they stay in force for later inserts on this instance.
        /// </summary>
        public string Add(tbticketsalezuheListEntity tbticketsalezuheListEntity, bool identity, bool returnId)
        {
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tbticketsalezuheListEntity);
        }

        #endregion

        #region 更新
        public int Update(tbticketsalezuheListEntity tbticketsalezuheListEntity)
        {
            return UpdateEntity(tbticketsalezuheListEntity);
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 获得一个实体
        /// </summary>
        public tbticketsalezuheListEntity GetEntity(string id)
        {
            // The id text must parse as an int; int.Parse throws otherwise.
            return GetEntity(int.Parse(id));
        }
        /// <summary>
        /// 获得一个实体
        /// </summary>
        public tbticketsalezuheListEntity GetEntity(int id)
        {
            // Filters by equality on the Id column through the base GetDataTable, and the entity
            // is built from the resulting table.
            tbticketsalezuheListEntity tbticketsalezuheListEntity = new tbticketsalezuheListEntity(this.GetDataTable(new KeyValuePair<string, object>(tbticketsalezuheListEntity.FieldId, id)));
            return tbticketsalezuheListEntity;
        }


        /// <summary>
        /// 获得一个实体
        /// </summary>
        public tbticketsalezuheListEntity GetEntityByCode(string code)
        {
            // Identical to the Id lookup except that it filters on the Code column.
            tbticketsalezuheListEntity tbticketsalezuheListEntity = new tbticketsalezuheListEntity(this.GetDataTable(new KeyValuePair<string, object>(tbticketsalezuheListEntity.FieldCode, code)));
            return tbticketsalezuheListEntity;
        }
        #endregion

        #region 内部方法

        #region public string AddEntity(tbticketsalezuheListEntity tbticketsalezuheListEntity)
        /// <summary>
        /// Inserts one row and returns the key as text when it is known here. It returns
        /// EndInsert's result for an identity key on SQL Server or MySQL, and the fetched sequence
        /// when Oracle or DB2 run with Identity and ReturnId and the entity had no Id. Every other
        /// combination returns an empty string.
        /// </summary>
        public string AddEntity(tbticketsalezuheListEntity tbticketsalezuheListEntity)
        {
            string sequence = string.Empty;
            // Null and 0 both mean no sort order was chosen, and the next value from
            // BaseClass.GetSequence for this table is used; a caller-set value such as 5 is kept.
            if (tbticketsalezuheListEntity.SortCode == null || tbticketsalezuheListEntity.SortCode == 0)
            {
                // 自动排序
                tbticketsalezuheListEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            // Opens the INSERT and names the key column; the Identity and ReturnId flags were
            // already given to the builder when it was created.
            sqlBuilder.BeginInsert(CurrentTableName, tbticketsalezuheListEntity.FieldId);

            // 先判断是不是自增长，再做处理
            if (!Identity)
            {
                // Non-identity key: the caller is responsible for supplying Id, and it is written
                // unchanged.
                sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldId, tbticketsalezuheListEntity.Id);
            }
            else
            {
                //忽略掉自增主键，采用序列的方式做插入
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    // Without ReturnId, Oracle and DB2 let the statement draw the key from SEQ_
                    // plus the upper-cased table name. With a table named xy, Oracle gets
                    // SEQ_XY.NEXTVAL and DB2 gets NEXT VALUE FOR SEQ_XY, and the method returns an
                    // empty string.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tbticketsalezuheListEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tbticketsalezuheListEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // 自增主键，直接返回主键
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // 判断非空
                        if (tbticketsalezuheListEntity.Id== null)
                        {
                            if (string.IsNullOrEmpty(sequence))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                // The sequence is read before the INSERT through
                                // BaseSequenceManager, so the same value can go into the row and
                                // back to the caller.
                                sequence = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // int.Parse means the sequence text must be a valid int; a non-numeric
                            // value throws before anything is inserted.
                            tbticketsalezuheListEntity.Id = int.Parse(sequence);
                        }

                        // An Id that was already set is written as given, and nothing is returned
                        // for it because sequence stays empty. SQL Server and MySQL do not enter
                        // this block and leave the key out of the statement.
                        sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldId, tbticketsalezuheListEntity.Id);
                    }
                }
            }
            // Business columns go in after the key handling and before the audit columns.
            SetEntity(sqlBuilder, tbticketsalezuheListEntity);

            // 创建用户
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Timestamps come from the database through SetDBNow and are always set; the creator
            // and modifier id and name need a non-null UserInfo.
            sqlBuilder.SetDBNow(tbticketsalezuheListEntity.FieldCreateOn);
            // 修改用户
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbticketsalezuheListEntity.FieldModifiedOn);
            // Only this branch keeps EndInsert's result, converted with ToString.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                sequence = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // An empty string here means the key was not known to this method, not that the insert
            // failed.
            return sequence;
        }
        #endregion

        #region public int UpdateEntity(tbticketsalezuheListEntity tbticketsalezuheListEntity)
        /// <summary>
        /// Writes the row that matches the entity's Id and returns EndUpdate's int result. Creation
        /// audit columns are not touched, while modification user and time are refreshed.
        /// </summary>
        public int UpdateEntity(tbticketsalezuheListEntity tbticketsalezuheListEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // All columns from SetEntity are included, whether or not they changed, so the entity
            // should hold every value meant to stay in the row.
            SetEntity(sqlBuilder, tbticketsalezuheListEntity);
            // 修改用户
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbticketsalezuheListEntity.FieldModifiedOn);
            // The key is used only as the filter and is never part of the SET list.
            sqlBuilder.SetWhere(tbticketsalezuheListEntity.FieldId, tbticketsalezuheListEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, tbticketsalezuheListEntity tbticketsalezuheListEntity)
        /// <summary>
        /// The one column list shared by insert and update, writing 42 columns; the key and audit
        /// columns are handled by the callers, so a new table column has to be added here to be
        /// saved on both paths.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tbticketsalezuheListEntity tbticketsalezuheListEntity)
        {
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldCode, tbticketsalezuheListEntity.Code);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldName, tbticketsalezuheListEntity.Name);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldTb_ticketsale_List_zuheid, tbticketsalezuheListEntity.Tb_ticketsale_List_zuheid);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldTb_ticketsale_List_id, tbticketsalezuheListEntity.Tb_ticketsale_List_id);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldTb_ticketsale_id, tbticketsalezuheListEntity.Tb_ticketsale_id);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldIdnum, tbticketsalezuheListEntity.Idnum);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldGoodscode, tbticketsalezuheListEntity.Goodscode);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldTicketno, tbticketsalezuheListEntity.Ticketno);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldTicketprice, tbticketsalezuheListEntity.Ticketprice);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldTicketrealprice, tbticketsalezuheListEntity.Ticketrealprice);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldSalenum, tbticketsalezuheListEntity.Salenum);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldBdate, tbticketsalezuheListEntity.Bdate);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldEdate, tbticketsalezuheListEntity.Edate);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldCheckdate, tbticketsalezuheListEntity.Checkdate);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldCheckId, tbticketsalezuheListEntity.CheckId);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldOrderno, tbticketsalezuheListEntity.Orderno);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldSortCode, tbticketsalezuheListEntity.SortCode);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldDeletionStateCode, tbticketsalezuheListEntity.DeletionStateCode);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldEnabled, tbticketsalezuheListEntity.Enabled);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldRstate, tbticketsalezuheListEntity.Rstate);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldOnlinereturnId, tbticketsalezuheListEntity.OnlinereturnId);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldOfflinereturnId, tbticketsalezuheListEntity.OfflinereturnId);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldDescription, tbticketsalezuheListEntity.Description);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldOperTimeInMM, tbticketsalezuheListEntity.OperTimeInMM);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldIdtype, tbticketsalezuheListEntity.Idtype);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldIdname, tbticketsalezuheListEntity.Idname);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldIdno, tbticketsalezuheListEntity.Idno);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldActivitySessionID, tbticketsalezuheListEntity.ActivitySessionID);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldActivitySessionName, tbticketsalezuheListEntity.ActivitySessionName);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldPersontypeid, tbticketsalezuheListEntity.Persontypeid);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldPlaceID, tbticketsalezuheListEntity.PlaceID);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldPlaceAreaID, tbticketsalezuheListEntity.PlaceAreaID);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldIsUseSeat, tbticketsalezuheListEntity.IsUseSeat);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldSeatCount, tbticketsalezuheListEntity.SeatCount);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldSeatId, tbticketsalezuheListEntity.SeatId);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldArea, tbticketsalezuheListEntity.Area);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldPricegroup, tbticketsalezuheListEntity.Pricegroup);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldRowIndex, tbticketsalezuheListEntity.RowIndex);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldColumnIndex, tbticketsalezuheListEntity.ColumnIndex);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldSText, tbticketsalezuheListEntity.SText);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldSellWithId, tbticketsalezuheListEntity.SellWithId);
            sqlBuilder.SetValue(tbticketsalezuheListEntity.FieldPtype, tbticketsalezuheListEntity.Ptype);
        }
        #endregion

        #region 删除

        public int Delete(int id)
        {
            // Passes an Id equality filter to the base Delete and returns what it returns.
            return Delete(new KeyValuePair<string, object>(tbticketsalezuheListEntity.FieldId, id));
        }
        #endregion

        #region GetUpdateLog
        /// <summary>
        /// Builds a change log for an edited entity against the stored row with the same Id. It
        /// logs nothing when the types differ or Equals reports the two as equal. Otherwise every
        /// public property of the entity type, in reflection order, goes to BuildUpdateLog with its
        /// display name.
        /// </summary>
        public string GetUpdateLog(tbticketsalezuheListEntity newEntity)
        {
            // The Id is turned into text and parsed back to an int, so newEntity needs a non-null
            // Id or int.Parse throws.
            tbticketsalezuheListEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strLog = new StringBuilder();
            // Both values are declared as the same type, so this differs only when one is a
            // derived type, and then nothing is logged.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    // Reading all properties through reflection means a property added to the
                    // entity type is included without changes here.
                    PropertyInfo[] ps = typeof(tbticketsalezuheListEntity).GetProperties();
                    for (int i = 0; i < ps.Length; i++)
                    {
                        object oldValue = ps[i].GetValue(oldEntity, null);
                        object newValue = ps[i].GetValue(newEntity, null);
                        strLog.Append(BuildUpdateLog(ps[i].Name, newEntity.GetPropertyName(ps[i].Name), oldValue, newValue));
                    }
                }
            }
            return strLog.ToString();
        }
        /// <summary>
        /// 获取文本修改日志模板
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">参数</param>
        /// <returns>文本修改日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This entity is never filled; it only supplies GetPropertyName for the key.
            tbticketsalezuheListEntity tbticketsalezuheListEntity = new tbticketsalezuheListEntity();
            // Only the single column named by the key is read from storage, not the whole row.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tbticketsalezuheListEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }


        /// <summary>
        /// 获取文本修改日志模板
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>文本修改日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The full stored entity is loaded once and reused for every key in the list.
            tbticketsalezuheListEntity oldEntity = this.GetEntity(id);
            StringBuilder strLog = new StringBuilder();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The key must be an exact, case-matching property name, because Type.GetProperty
                // returns null otherwise and GetValue on null throws.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                strLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // With no parameters the loop does nothing and the result is an empty string.
            return strLog.ToString();
        }
        #endregion
        #endregion
    }
}
