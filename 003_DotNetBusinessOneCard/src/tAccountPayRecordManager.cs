/*
 * Reads and writes rows of the account-pay-record table through BaseManager, using the table name
 * chosen by the constructor. Add and Update forward to AddEntity and UpdateEntity. These open a
 * SQLBuilder insert or update, fill the data columns through the shared SetEntity, add the audit
 * user and timestamp columns, then run the statement. AddEntity decides how the integer Id is
 * filled from the Identity and ReturnId flags held on the manager and from the database type of
 * DbHelper, so those flags must be set before the call. The GetUpdateLog overloads load the stored
 * row by Id, pass each old and new value pair to BuildUpdateLog and join the pieces into one
 * string.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DotNet.Business.OneCard
{
    using System.Reflection;
    using System.Text;

    public class tAccountPayRecordManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Sets the default table and the Id primary key; the dbHelper and userInfo constructors
        /// chain here, so they share both settings.
        /// </summary>
        public tAccountPayRecordManager()
        {
            base.CurrentTableName = tAccountPayRecordEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 自定义数据库表名
        /// </summary>
        /// <param name="tableName">数据库中真实存在的表名</param>
        public tAccountPayRecordManager(string tableName)
        {
            // This constructor does not chain to the parameterless one, so it assigns only the
            // table name, not PrimaryKey, DbHelper or UserInfo.
            base.CurrentTableName = tableName;
        }

        public tAccountPayRecordManager(IDbHelper dbHelper)
            : this()
        {
            base.DbHelper = dbHelper;
        }

        public tAccountPayRecordManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        public tAccountPayRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 自定义数据库表名
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param> 
        /// <param name="tableName">数据库中真实存在的表名</param>
        public tAccountPayRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors have set the default table, so the given name
            // replaces it while the Id primary key stays.
            base.CurrentTableName = tableName;
        }

        public tAccountPayRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, System.Data.DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #region 对象方式

        /// <summary>
        /// 增加并返回主键
        /// </summary>
        public String Add(tAccountPayRecordEntity tAccountPayRecordEntity)
        {
            return this.AddEntity(tAccountPayRecordEntity);
        }

        /// <summary>
        /// 增加并返回主键
        /// <param name="identity">是否获取自动编号（主键为identity时使用）</param>
        /// <param name="returnId">是否返回ID，或都返回是否成功</param>
        /// </summary>
        public String Add(tAccountPayRecordEntity tAccountPayRecordEntity, Boolean identity, Boolean returnId)
        {
            // Identity and ReturnId stay set on this manager after the call, so later Add calls on
            // the same instance take the same branch in AddEntity until they are changed.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tAccountPayRecordEntity);
        }
        /// <summary>
        /// 更新
        /// </summary>
        public int Update(tAccountPayRecordEntity tAccountPayRecordEntity)
        {
            return this.UpdateEntity(tAccountPayRecordEntity);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        public tAccountPayRecordEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text, e.g. "12a" raises FormatException
            // before any query runs.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        public tAccountPayRecordEntity GetEntity(int id)
        {
            // Queries for rows whose Id column equals id and builds the entity from the returned
            // DataTable.
            tAccountPayRecordEntity entity = new tAccountPayRecordEntity(base.GetDataTable(new KeyValuePair<string, object>(tAccountPayRecordEntity.FieldId, id)));
            return entity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code"></param>
        public tAccountPayRecordEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity but on the Code column; nothing here checks that Code is
            // unique, so the entity is built from whatever rows the query returns.
            tAccountPayRecordEntity entity = new tAccountPayRecordEntity(base.GetDataTable(new KeyValuePair<string, object>(tAccountPayRecordEntity.FieldCode, code)));
            return entity;
        }

        /// <summary>
        /// 增加数据记录
        /// </summary>
        /// <param name="tAccountPayRecordEntity">tAccountPayRecord实体</param>
        /// <returns>主键</returns>
		public string AddEntity(tAccountPayRecordEntity tAccountPayRecordEntity)
		{
			// Stays empty unless a sequence value is fetched below or the insert itself returns a
			// key, so with Identity false the method returns string.Empty.
			string result = string.Empty;

			#region 字段赋值

			// 排序号
			if ( tAccountPayRecordEntity.SortCode == null || tAccountPayRecordEntity.SortCode == 0  )
			{
				// A missing or zero sort code is replaced before SetEntity runs, so the inserted
				// row gets the sequence value; e.g. SortCode 0 becomes the next value from
				// BaseClass.GetSequence for this table.
				tAccountPayRecordEntity.SortCode = BaseClass.GetSequence( CurrentTableName );
			}

			#endregion

			// 设置主键
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName,tAccountPayRecordEntity.FieldId);
			// Without Identity, the caller's Id is written as given.
			if (!this.Identity)
			{
				sqlBuilder.SetValue(tAccountPayRecordEntity.FieldId, tAccountPayRecordEntity.Id);
			}
			else
			{
				// Identity without ReturnId lets the database fill the key from a sequence named
				// SEQ_ plus the upper-cased table name; e.g. a table abc gives SEQ_ABC.NEXTVAL on
				// Oracle and NEXT VALUE FOR SEQ_ABC on SQL Server.
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tAccountPayRecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tAccountPayRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					// With ReturnId on Oracle or SQL Server, the key is taken from
					// BaseSequenceManager before the insert, so the entity carries it afterwards;
					// on other databases no Id value is set here.
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						if (tAccountPayRecordEntity.Id == null)
						{
							if (string.IsNullOrEmpty(result))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								result = baseSequenceManager.GetSequence(CurrentTableName);
							}
							// The sequence comes back as text, and int.Parse turns it into the
							// integer Id.
							tAccountPayRecordEntity.Id = int.Parse(result);
						}
						sqlBuilder.SetValue(tAccountPayRecordEntity.FieldId, tAccountPayRecordEntity.Id);
					}
				}
			}
			// SetEntity must come after BeginInsert, since it adds columns to the statement
			// already opened.
			this.SetEntity(sqlBuilder, tAccountPayRecordEntity);											
		
			// Creator columns are filled only when a user is known; CreateOn is set from the
			// database clock in every case.
			if (this.UserInfo != null)
			{
			    sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldCreateUserId, UserInfo.Id);
			    sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldCreateOn);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldModifiedBy, UserInfo.RealName);
			}
			// Modified columns are also written on insert, with both timestamps taken from the
			// database clock.
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldModifiedOn);
			
			// On SQL Server and MySQL with Identity, the value returned by EndInsert becomes the
			// result and replaces any sequence value fetched above; on Oracle the result is that
			// fetched value or empty.
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
				result = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			return result;
		}
		/// <summary>
		/// 更新表记录
		/// </summary>
        /// <param name="tAccountPayRecordEntity">tAccountPayRecord实体</param>
		/// <returns>返回更新成功条数</returns>
		public int UpdateEntity(tAccountPayRecordEntity tAccountPayRecordEntity)
		{
		    // Only the SetEntity columns and the Modified columns are written, so the Create
		    // columns keep their inserted values.
		    SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			this.SetEntity(sqlBuilder, tAccountPayRecordEntity);
			if (this.UserInfo != null)
			{
			    sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldModifiedUserId, UserInfo.Id);
			    sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldModifiedOn);
			// The row is matched on Id alone, and the integer from EndUpdate is returned to the
			// caller.
			sqlBuilder.SetWhere(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldId, tAccountPayRecordEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		/// <summary>
		/// Shared by insert and update, so a column added here is written by both; Id and the audit
		/// columns are left to the callers.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tAccountPayRecordEntity tAccountPayRecordEntity)
		{			
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldCode, tAccountPayRecordEntity.Code);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldName, tAccountPayRecordEntity.Name);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldCardno, tAccountPayRecordEntity.Cardno);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldTicketmoneyListID, tAccountPayRecordEntity.TicketmoneyListID);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldKind_No, tAccountPayRecordEntity.Kind_No);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldOrderno, tAccountPayRecordEntity.Orderno);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldTicketPayWayID, tAccountPayRecordEntity.TicketPayWayID);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldPayMoney, tAccountPayRecordEntity.PayMoney);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldRetMoney, tAccountPayRecordEntity.RetMoney);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldEnabled, tAccountPayRecordEntity.Enabled);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldDeletionStateCode, tAccountPayRecordEntity.DeletionStateCode);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldSortCode, tAccountPayRecordEntity.SortCode);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldDescription, tAccountPayRecordEntity.Description);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldOperateID, tAccountPayRecordEntity.OperateID);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldAccoutID, tAccountPayRecordEntity.AccoutID);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tAccountPayRecordEntity.FieldPosItemID, tAccountPayRecordEntity.PosItemID);
		}        
		#region 删除记录
        /// <summary>
        /// 删除表记录
        /// </summary>
        /// <param name="id">记录id</param>
        public int Delete(int id)
        {
            // Passes an Id condition to the base Delete and returns its result.
            return this.Delete(new KeyValuePair<string, object>(tAccountPayRecordEntity.FieldId, id));
        }
        #endregion 删除记录


        // 记录更新日志
        public string GetUpdateLog(tAccountPayRecordEntity newEntity)
        {
            // Id.ToString() of a null Id is empty text, which makes int.Parse in GetEntity throw,
            // so the entity must carry an Id.
            tAccountPayRecordEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // A log is built only when a stored row exists, both objects are the same type and
            // Equals reports them different; otherwise the result is empty.
            if (oldEntity != null && oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property is compared, and each one appends a BuildUpdateLog fragment
                // labelled with the display name from GetPropertyName.
                PropertyInfo[] allPropertyInfo = typeof(tAccountPayRecordEntity).GetProperties(); // 得到实体的所有属性
                // 对每一个属性比较
                for (int idx = 0; idx < allPropertyInfo.Length; idx++)
                {
                    object oldObj = allPropertyInfo[idx].GetValue(oldEntity, null);
                    object newObj = allPropertyInfo[idx].GetValue(newEntity, null);
                    updateLog.Append(this.BuildUpdateLog(allPropertyInfo[idx].Name, newEntity.GetPropertyName(allPropertyInfo[idx].Name), oldObj, newObj));
                }
            }
            return updateLog.ToString();
        }

        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This entity is created only to look up the display name; the old value comes from
            // GetProperty, which reads the stored column for this id.
            tAccountPayRecordEntity entity = new tAccountPayRecordEntity();
            // 得到要修改对象之前的具体值
            object oldObj = this.GetProperty(id, parameter.Key);
            // 得到最新要修改的值，也就是参数传进来的值
            object newObj = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldObj, newObj);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Keys must match the entity's property names exactly, since GetProperty returns null
            // for an unknown name and the GetValue call below then throws.
            tAccountPayRecordEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // 得到要修改对象之前的具体值
                object oldObj = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                // 得到最新要修改的值，也就是参数传进来的值
                object newObj = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObj, newObj));
            }
            return updateLog.ToString();
        }
        #endregion 对象方式

    }
}
