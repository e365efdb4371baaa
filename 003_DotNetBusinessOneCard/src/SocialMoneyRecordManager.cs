/*
 * Stores, reads, updates and deletes rows of a record table through inherited BaseManager members,
 * with SQLBuilder composing each statement. Add and Update only pass the entity on to AddEntity
 * and UpdateEntity. Both of those call SetEntity to write the business columns, then stamp the
 * audit columns from UserInfo and the database clock. Identity and ReturnId are kept on the
 * manager instance, so values set by the three-argument Add remain in force for later Add calls on
 * the same object. The GetUpdateLog overloads read the stored values first and pass each old and
 * new pair to BuildUpdateLog to build the change text.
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
	/// SocialMoneyRecordManager
	/// </summary>
	public class SocialMoneyRecordManager : BaseManager, IBaseManager
    {
		/// <summary>
		/// Points the manager at the entity's default table and names Id as the key column; every
		/// constructor that chains to this() inherits both settings.
		/// </summary>
		public SocialMoneyRecordManager()
        {
            CurrentTableName = SocialMoneyRecordEntity.TableName;
            PrimaryKey = "Id";
        }


        /// <summary>
        /// Sets only the table name; it does not chain to the parameterless constructor, so the
        /// PrimaryKey assignment there is not run.
        /// </summary>
        public SocialMoneyRecordManager(string tableName)
        {
            CurrentTableName = tableName;
        }


		public SocialMoneyRecordManager( IDbHelper dbHelper ) : this()
        {
            DbHelper = dbHelper;
        }


        public SocialMoneyRecordManager( BaseUserInfo userInfo ) : this()
        {
            UserInfo = userInfo;
        }


        public SocialMoneyRecordManager( IDbHelper dbHelper, BaseUserInfo userInfo ) : this( dbHelper )
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// Chains through this(dbHelper, userInfo), then this(dbHelper), then this(), so the
        /// default table name is set first and then replaced by tableName, while PrimaryKey stays
        /// "Id".
        /// </summary>
        public SocialMoneyRecordManager( IDbHelper dbHelper, BaseUserInfo userInfo, string tableName ) : this( dbHelper, userInfo )
        {
            CurrentTableName = tableName;
        }

        /// <summary>
        /// Keeps the option table on the manager after the chained constructors have set the helper
        /// and the user.
        /// </summary>
        public SocialMoneyRecordManager( IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo ) : this( dbHelper, userInfo )
		{
            this.dtOptionInfo = dtOptionInfo;
		}


        #region 公共方法
        /// <summary>
        /// 添加 社保金额变更
        /// </summary>
        /// <param name="socialMoneyRecordEntity"></param>
        /// <returns></returns>
        public string Add( SocialMoneyRecordEntity socialMoneyRecordEntity )
        {
            // Uses the Identity and ReturnId values currently on this instance, which an earlier
            // call to the three-argument overload may have changed.
            return AddEntity( socialMoneyRecordEntity );
        }


        /// <summary>
        /// 添加 社保金额变更
        /// </summary>
        /// <param name="socialMoneyRecordEntity">要添加的实体数据</param>
        /// <param name="identity">是否自增（自增真，非自增假）</param>
        /// <param name="returnId">是否需要返回自增Id（需要真 不需要假）</param>
        /// <returns></returns>
        public string Add( SocialMoneyRecordEntity socialMoneyRecordEntity, bool identity, bool returnId )
        {
			// These flags are instance state that AddEntity reads to decide how the Id column is
			// filled and what it returns.
			Identity = identity;
			ReturnId = returnId;
			return AddEntity( socialMoneyRecordEntity );
        }
        
        /// <summary>
        /// 根据实体更新
        /// </summary>
        /// <param name="socialMoneyRecordEntity"></param>
        /// <returns></returns>
        public int Update( SocialMoneyRecordEntity socialMoneyRecordEntity )
        {
			// UpdateEntity writes the business and modify columns and matches the row by the
			// entity's Id.
			return UpdateEntity( socialMoneyRecordEntity );
        }

		/// <summary>
		/// 据Id得到实体
		/// </summary>
		public SocialMoneyRecordEntity GetEntity( string id )
		{
            // int.Parse throws for a null or non-numeric id, so "12" works but "12a" fails before
            // any query runs.
            return GetEntity(int.Parse(id));
        }
		
		/// <summary>
		/// 根据Id得到实体
		/// </summary>
		public SocialMoneyRecordEntity GetEntity( int id )
		{
            // Filters the table on the Id column and builds the entity from the DataTable that
            // comes back.
            SocialMoneyRecordEntity socialMoneyRecordEntity = new SocialMoneyRecordEntity( GetDataTable( new KeyValuePair<string, object>( SocialMoneyRecordEntity.FieldId, id ), 0, null ) );
			return socialMoneyRecordEntity;
		}

        /// <summary>
        /// 据编号得到实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public SocialMoneyRecordEntity GetEntityByCode(string code)
        {
            // Same lookup as by Id, but filtered on the Code column.
            SocialMoneyRecordEntity socialMoneyRecordEntity = new SocialMoneyRecordEntity( GetDataTable( new KeyValuePair<string, object>( SocialMoneyRecordEntity.FieldCode, code ), 0, null ) );
            return socialMoneyRecordEntity;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="socialMoneyRecordEntity"></param>
        /// <returns></returns>
        public string AddEntity( SocialMoneyRecordEntity socialMoneyRecordEntity )
        {
            // Stays empty unless a sequence value is fetched below or an SQL Server or Access
            // insert returns a key, so in every other case the caller gets an empty string.
            string identity = string.Empty;

            // A SortCode that is null or 0 is replaced by the table's next sequence value; a
            // SortCode of 5 is kept, while 0 is overwritten.
            if ( !( ( socialMoneyRecordEntity.SortCode != null ) && ( socialMoneyRecordEntity.SortCode != 0 ) ) )
            {
                socialMoneyRecordEntity.SortCode = BaseClass.GetSequence( CurrentTableName );
            }

            // The builder gets the same flags so that EndInsert can act on them.
            SQLBuilder sqlBuilder = new SQLBuilder( DbHelper, Identity, ReturnId );
            // BeginInsert must come before any SetValue or SetFormula, and EndInsert at the end
            // runs the statement.
            sqlBuilder.BeginInsert( CurrentTableName, SocialMoneyRecordEntity.FieldId );
            // Without identity the caller must supply the Id, and it is written exactly as given.
            if ( !Identity )
            {
                // 手动获取主键
                sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldId, socialMoneyRecordEntity.Id );
            }
            else
            {
                // On Oracle or DB2, when no Id has to be returned, the database draws the key from
                // a sequence named SEQ_ plus the upper-cased table name; for a table "abc", Oracle
                // gets "SEQ_ABC.NEXTVAL ".
                if ( !ReturnId && ( DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2 ) )
                {
                    if ( DbHelper.CurrentDbType == CurrentDbType.Oracle )
                    {
                        sqlBuilder.SetFormula( SocialMoneyRecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL " );
                    }
                    if ( DbHelper.CurrentDbType == CurrentDbType.DB2 )
                    {
                        sqlBuilder.SetFormula( SocialMoneyRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper() );
                    }
                }
                else
                {
                    // Only reached with Identity true, so this test holds for Oracle or DB2 when
                    // ReturnId is true; the Id is fetched in code so that it can be returned.
                    if ( Identity && ( DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2 ) )
                    {
                        // 如果需要手动获取自增Id
                        if ( socialMoneyRecordEntity.Id == null )
                        {
                            // 如果Id为空就自动获取
                            if ( string.IsNullOrEmpty( identity ) )
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager( DbHelper, Identity );
                                identity = baseSequenceManager.GetSequence( CurrentTableName );
                            }
							// 不为空就使用给的值
                            socialMoneyRecordEntity.Id = int.Parse( identity );
                        }
                        // An Id the caller already set is written as it is, and the method then
                        // returns an empty string.
                        sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldId, socialMoneyRecordEntity.Id );
                    }
                }
            }
            // The business columns are added after the Id and before the audit columns.
            SetEntity( sqlBuilder, socialMoneyRecordEntity );

            // Without UserInfo the creator and modifier id and name columns are left out, but both
            // timestamps are still set from the database clock.
            if ( UserInfo != null )
            {
                sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldCreateUserId, UserInfo.Id );
                sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldCreateBy, UserInfo.RealName );
            }
            sqlBuilder.SetDBNow( SocialMoneyRecordEntity.FieldCreateOn );
            if ( UserInfo != null )
            {
                sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldModifiedUserId, UserInfo.Id );
                sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldModifiedBy, UserInfo.RealName );
            }
            sqlBuilder.SetDBNow( SocialMoneyRecordEntity.FieldModifiedOn );

            // Only SQL Server and Access with Identity return the generated key from EndInsert;
            // other database types that skip the Oracle and DB2 path return an empty string.
            if ( Identity && ( DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access ) )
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
        /// 更新实体
        /// </summary>
        /// <param name="socialMoneyRecordEntity"></param>
        /// <returns></returns>
        public int UpdateEntity( SocialMoneyRecordEntity socialMoneyRecordEntity )
        {
            // This builder is created without the identity flags because an update generates no
            // key.
            SQLBuilder sqlBuilder = new SQLBuilder( DbHelper );
            sqlBuilder.BeginUpdate( CurrentTableName );
            // Creation columns are not written, so the row keeps its creator and creation time.
            SetEntity( sqlBuilder, socialMoneyRecordEntity );

            if ( UserInfo != null )
            {
                sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldModifiedUserId, UserInfo.Id );
                sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldModifiedBy, UserInfo.RealName );
            }
            sqlBuilder.SetDBNow( SocialMoneyRecordEntity.FieldModifiedOn );

            // The Id selects the row, and the method returns whatever EndUpdate gives.
            sqlBuilder.SetWhere( SocialMoneyRecordEntity.FieldId, socialMoneyRecordEntity.Id );
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 添加或更新实体方法
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="socialMoneyRecordEntity"></param>
        private void SetEntity( SQLBuilder sqlBuilder, SocialMoneyRecordEntity socialMoneyRecordEntity )
        {
				  // Writes every business column plus SortCode, DeletionStateCode, Enabled and
				  // Description; the callers set the Id and audit columns, so a new column added
				  // here reaches both insert and update.
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldCode, socialMoneyRecordEntity.Code );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldName, socialMoneyRecordEntity.Name );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldOperType, socialMoneyRecordEntity.OperType );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldOperlMoney, socialMoneyRecordEntity.OperlMoney );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldTb_ticketsale_id, socialMoneyRecordEntity.Tb_ticketsale_id );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldIdnum, socialMoneyRecordEntity.Idnum );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldSocialno, socialMoneyRecordEntity.Socialno );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldSocialname, socialMoneyRecordEntity.Socialname );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldOrderno, socialMoneyRecordEntity.Orderno );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldRemark, socialMoneyRecordEntity.Remark );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldSetDate, socialMoneyRecordEntity.SetDate );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldState, socialMoneyRecordEntity.State );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldJignquName, socialMoneyRecordEntity.JignquName );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldJingquCode, socialMoneyRecordEntity.JingquCode );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldPdate, socialMoneyRecordEntity.Pdate );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldEndmoney, socialMoneyRecordEntity.Endmoney );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldOperateID, socialMoneyRecordEntity.OperateID );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldSortCode, socialMoneyRecordEntity.SortCode );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldDeletionStateCode, socialMoneyRecordEntity.DeletionStateCode );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldEnabled, socialMoneyRecordEntity.Enabled );
				  sqlBuilder.SetValue( SocialMoneyRecordEntity.FieldDescription, socialMoneyRecordEntity.Description );
        }



        


        /// <summary>
        /// 据id从数据库删除实体
        /// </summary>
        public int Delete( int id )
        {
            // Wraps the single Id condition in an array and hands it to the inherited Delete.
            return Delete( new KeyValuePair<string, object>[] { new KeyValuePair<string, object>( SocialMoneyRecordEntity.FieldId, id ) } );
        }

		/// <summary>
		/// 更新日志
		/// </summary>
		/// <param name="newEntity">需要更新的实体</param>
		/// <returns>返回更新日志</returns>
		public string GetUpdateLog( SocialMoneyRecordEntity newEntity )
		{
			// The stored row is read through the Id's text, so newEntity must carry an Id that
			// int.Parse accepts.
			SocialMoneyRecordEntity oldEntity = GetEntity( newEntity.Id.ToString() );
			StringBuilder updateLog = new StringBuilder( string.Empty );
			// Nothing is logged when Equals reports the two entities as equal.
			if ( oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals( newEntity ) )
			{
				// Every public property is passed to BuildUpdateLog, including unchanged ones;
				// what an unchanged pair adds to the log depends on BuildUpdateLog.
				PropertyInfo[] properties = typeof( SocialMoneyRecordEntity ).GetProperties();
				for ( int i = 0; i < properties.Length; i++ )
				{
					object oldValue = properties[ i ].GetValue( oldEntity, null );
					object newValue = properties[ i ].GetValue( newEntity, null );

                    updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
    				}
    		}
    		return updateLog.ToString();
    	}

		/// <summary>
		/// 更新日志
		/// </summary>
		/// <param name="id">更新实体</param>
		/// <param name="parameter">更新实体字段及新值</param>
		/// <returns>返回更新日志</returns>
        public string GetUpdateLog( string id, KeyValuePair<string, object> parameter )
		{
			// A fresh entity is enough here because it is only used to look up the field's display
			// name.
			SocialMoneyRecordEntity entity = new SocialMoneyRecordEntity();
			// The old value comes from GetProperty using the id and the field key, without loading
			// the whole entity.
			object oldValue = GetProperty( id, parameter.Key );
			object newValue = parameter.Value;

            return BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
    	}

		/// <summary>
		/// 填写更新日志
		/// </summary>
		/// <param name="id">需要更新的实体的id</param>
		/// <param name="parameters">更新字段及新值</param>
		/// <returns></returns>
		public string GetUpdateLog( string id, List<KeyValuePair<string, object>> parameters )
		{
			// Loads the row once and reads each old value from it by reflection.
			SocialMoneyRecordEntity entity = GetEntity( id );
			StringBuilder updateLog = new StringBuilder( string.Empty );
			foreach ( KeyValuePair<string, object> parameter in parameters )
			{
				// parameter.Key must be the exact name of a public property of the entity;
				// otherwise GetProperty yields null and the GetValue call throws.
				object oldValue = entity.GetType().GetProperty( parameter.Key ).GetValue( entity, null );
				object newValue = parameter.Value;
                // Entries are appended in list order, so the log follows the order of parameters.
                updateLog.Append(BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return updateLog.ToString();
		}        
        #endregion
    }
}
