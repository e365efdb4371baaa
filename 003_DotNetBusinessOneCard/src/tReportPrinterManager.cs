/*
 * Reads and writes report-printer records through the inherited BaseManager state (table name,
 * key, database helper, user). Inserts and updates are built column by column with SQLBuilder, and
 * SetEntity supplies the same business columns to both. AddEntity chooses how the primary key is
 * produced from the Identity and ReturnId flags and the database type, then adds audit columns.
 * Reads go through GetDataTable filtered by Id or Code, and the result is wrapped in an entity.
 * The GetUpdateLog overloads pair old values with new ones and join the BuildUpdateLog text for
 * each field compared.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using System.ServiceModel;


namespace DotNet.Business.OneCard
{
    public class tReportPrinterManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Every other constructor except the table-name one chains back here, so the default table
        /// and the "Id" key are in place before any override.
        /// </summary>
        public tReportPrinterManager()
        {
            CurrentTableName = tReportPrinterEntity.TableName;
            PrimaryKey = "Id";
        }

				/// <summary>
				/// Sets only the table name and does not chain to the parameterless constructor, so
				/// PrimaryKey, DbHelper and UserInfo are not assigned here.
				/// </summary>
				public tReportPrinterManager(string tableName)
		{
			CurrentTableName = tableName;
		}

        public tReportPrinterManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }

        public tReportPrinterManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

        public tReportPrinterManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }		
		/// <param name="tableName">表名</param>
		public tReportPrinterManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
			// Runs after the chained constructors have set the default table, so this name
			// replaces it.
			CurrentTableName = tableName;
        }
        #endregion

        #region public tReportPrinterManager(IDbHelper dbHelper,BaseUserInfo userInfo, DataTable dtOptionInfo)
        public tReportPrinterManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // The option table is stored in an inherited field after the helper and user have been
            // set by the chained constructor.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion
        #region 获取单一对象的方法

        public string Add(tReportPrinterEntity tReportPrinterEntity)
        {
            return AddEntity(tReportPrinterEntity);
        }

        /// <summary>
        /// Identity and ReturnId are set on the manager itself, so they stay in effect for later
        /// Add calls on the same instance.
        /// </summary>
        public string Add(tReportPrinterEntity tReportPrinterEntity, bool identity, bool returnId)
        {
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tReportPrinterEntity);
        }

        public int Update(tReportPrinterEntity tReportPrinterEntity)
        {
            return UpdateEntity(tReportPrinterEntity);
        }

		/// <summary>
		///获取指定编号的对象
		/// </summary>
		/// <param name="Id">id</param>
		public tReportPrinterEntity GetEntity(string id)
		{
			// int.Parse throws for null or non-numeric text, so callers must pass a numeric key
			// string.
			return GetEntity(int.Parse(id));
		}

        /// <summary>
		///获取指定编号的对象
		/// </summary>
		/// <param name="Id">id</param>
		public tReportPrinterEntity GetEntity(int id)
        {
            // The whole DataTable filtered on Id is handed to the entity constructor, which
            // decides how its rows are read.
            tReportPrinterEntity tReportPrinterEntity = new tReportPrinterEntity(GetDataTable(new KeyValuePair<string, object>(tReportPrinterEntity.FieldId, id)));
            return tReportPrinterEntity;
        }


		/// <summary>
		/// 打印机编码
		/// </summary>
		/// <param name="code">编码</param>
		public tReportPrinterEntity GetEntityByCode(string code)
		{
			// Same lookup on the Code column instead of Id.
			tReportPrinterEntity tReportPrinterEntity = new tReportPrinterEntity(GetDataTable(new KeyValuePair<string, object>(tReportPrinterEntity.FieldCode, code)));
			return tReportPrinterEntity;
		}

		#endregion

		#region 扩展方法
		/// <summary>
		///增加对象
		/// </summary>
		/// <param name="tReportPrinterEntity">对象</param>
		/// <returns>返回ID, 如果ID=""或ID=null则操作失败</returns>
		public string AddEntity(tReportPrinterEntity tReportPrinterEntity)
		{
			// Stays empty unless a sequence value is fetched for Oracle or SQL Server, or
			// EndInsert returns the key on Access or MySQL; on every other path the caller gets an
			// empty string.
			string identity = string.Empty;
            //排序号默认放到当前表的最大值
            if (tReportPrinterEntity.SortCode == null || tReportPrinterEntity.SortCode == 0)
            {
                // A SortCode of 0 counts as unset, so both null and 0 take a value from
                // BaseClass.GetSequence for the current table.
                tReportPrinterEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tReportPrinterEntity.FieldId);

            // With Identity false, the Id already on the entity is written as the key.
            if (!Identity)//非自动增长
            {
                sqlBuilder.SetValue(tReportPrinterEntity.FieldId, tReportPrinterEntity.Id);
            }
            else
            {
                // The database draws the key inside the INSERT and it is not returned; for a table
                // named tReportPrinter, Oracle gets SEQ_TREPORTPRINTER.NEXTVAL and SQL Server gets
                // NEXT VALUE FOR SEQ_TREPORTPRINTER.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tReportPrinterEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tReportPrinterEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached when ReturnId is set or the database is neither Oracle nor SQL
                    // Server; Identity is already known to be true here.
                    if (Identity)
                    {
                        if (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                        {
                            // With no Id on the entity, the key is fetched from
                            // BaseSequenceManager before the insert so it can be both written and
                            // returned; identity is still empty here, so the fetch always runs.
                            if (tReportPrinterEntity.Id == null)
                            {
                                if (string.IsNullOrEmpty(identity))
                                {
                                    BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                    identity = baseSequenceManager.GetSequence(CurrentTableName);
                                }
                                tReportPrinterEntity.Id = int.Parse(identity);
                            }
                            // An Id already on the entity is kept. For database types other than
                            // Oracle and SQL Server no key column is set here.
                            sqlBuilder.SetValue(tReportPrinterEntity.FieldId, tReportPrinterEntity.Id);
                        }
                    }
                }
            }

			SetEntity(sqlBuilder, tReportPrinterEntity);
            // Creator columns are added only when a UserInfo is present.
            if (UserInfo != null)
			{
                sqlBuilder.SetValue(tReportPrinterEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tReportPrinterEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Both timestamps go through SetDBNow whether or not UserInfo is present.
            sqlBuilder.SetDBNow(tReportPrinterEntity.FieldCreateOn);
            if (UserInfo != null)
			{
                sqlBuilder.SetValue(tReportPrinterEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tReportPrinterEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tReportPrinterEntity.FieldModifiedOn); 
            // Only Access and MySQL with Identity take the key from the EndInsert result; other
            // paths discard it.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                identity = sqlBuilder.EndInsert().ToString();
            }
			else
			{
				sqlBuilder.EndInsert();
			}

			return identity;
		}

		/// <summary>
		///修改对象
		/// </summary>
		/// <param name="tReportPrinterEntity">对象</param>
		/// <returns>受影响的行数</returns>
		public int UpdateEntity(tReportPrinterEntity tReportPrinterEntity)
		{
			// The creator columns are not touched, so they keep the values written at insert.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, tReportPrinterEntity);
			if (UserInfo != null)
			{
                sqlBuilder.SetValue(tReportPrinterEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tReportPrinterEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tReportPrinterEntity.FieldModifiedOn);
            // The WHERE clause uses the entity's own Id, and the EndUpdate count is returned, so
            // an Id that matches no row gives 0.
            sqlBuilder.SetWhere(tReportPrinterEntity.FieldId, tReportPrinterEntity.Id);
            return sqlBuilder.EndUpdate();
		}

		/// <summary>
		///设置对象
		/// </summary>
		/// <param name="sqlBuilder">SQLBuilder</param>
		/// <param name="tReportPrinterEntity">对象</param>
		private void SetEntity(SQLBuilder sqlBuilder, tReportPrinterEntity tReportPrinterEntity)
		{
			//用户姓名 
			sqlBuilder.SetValue(tReportPrinterEntity.FieldName, tReportPrinterEntity.Name);
			//打印机编码 
			sqlBuilder.SetValue(tReportPrinterEntity.FieldCode, tReportPrinterEntity.Code);
			//报表名称 
			sqlBuilder.SetValue(tReportPrinterEntity.FieldTReportInfo, tReportPrinterEntity.TReportInfo);
			//电脑名称 
			sqlBuilder.SetValue(tReportPrinterEntity.FieldCompterNM, tReportPrinterEntity.CompterNM);
			//打印机名称 
			sqlBuilder.SetValue(tReportPrinterEntity.FieldPrinterNM, tReportPrinterEntity.PrinterNM);
			//启用状态，0为禁用，1为正常 
			sqlBuilder.SetValue(tReportPrinterEntity.FieldEnabled, tReportPrinterEntity.Enabled);
			//删除标记，0为删除，1为正常 
			sqlBuilder.SetValue(tReportPrinterEntity.FieldDeletionStateCode, tReportPrinterEntity.DeletionStateCode);
			//排序码 
			sqlBuilder.SetValue(tReportPrinterEntity.FieldSortCode, tReportPrinterEntity.SortCode);
			//备注 
			sqlBuilder.SetValue(tReportPrinterEntity.FieldDescription, tReportPrinterEntity.Description);
		}
		#endregion

		#region 删除方法

		/// <summary>
		///删除对象
		/// </summary>
		/// <param name="id">主键id</param>
		/// <returns>受影响的行数</returns>
		public int Delete(int id)
		{
			// Wraps the id in a single condition for the inherited Delete and returns its result.
			return Delete(
				new KeyValuePair<string, object>(tReportPrinterEntity.FieldId, id)
			);
		}
		#endregion
		#region IBaseManager 成员

		#region public string GetUpdateLog(tReportPrinterEntity newEntity)
		/// <summary>
		/// 获取修改日志
		/// </summary>
		public string GetUpdateLog(tReportPrinterEntity newEntity)
		{
			// A null Id turns into an empty string here, which int.Parse rejects.
			tReportPrinterEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder strReturn = new StringBuilder();
			// A subclass instance never matches the type check. Only when the types match and
			// Equals reports a difference are each public property's old and new values passed to
			// BuildUpdateLog.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				PropertyInfo[] properties = typeof(tReportPrinterEntity).GetProperties();
				foreach(PropertyInfo propertyInfo in properties)
				{
					object oldValue = propertyInfo.GetValue(oldEntity, null);
					object newValue = propertyInfo.GetValue(newEntity, null);
					strReturn.Append(BuildUpdateLog(propertyInfo.Name, newEntity.GetPropertyName(propertyInfo.Name),oldValue, newValue));
				}
			}
			return strReturn.ToString();			
		}
		#endregion

		#region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			tReportPrinterEntity tReportPrinterEntity = new tReportPrinterEntity();
			// Reads only the one column through the inherited GetProperty; the blank entity above
			// serves only to resolve the display name.
			object oldValue = GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, tReportPrinterEntity.GetPropertyName(parameter.Key), oldValue, newValue);		
		}
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the entity once, then reads each key from it by reflection.
            tReportPrinterEntity tReportPrinterEntity = GetEntity(id);
            StringBuilder strReturn = new StringBuilder();
            // Each key must match a property name exactly: for an unknown key, GetProperty returns
            // null and the GetValue call throws.
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                //属性赋值
                object oldValue = tReportPrinterEntity.GetType().GetProperty(parameter.Key).GetValue(tReportPrinterEntity, null);
                object newValue = parameter.Value;

                strReturn.Append(BuildUpdateLog(parameter.Key, tReportPrinterEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // Fragments are appended in list order; an empty list returns an empty string.
            return strReturn.ToString();
        }
        #endregion

        #endregion
    }
}
