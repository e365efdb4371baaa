/*
 * Keeps the rows of a table of partner records, whose columns include contact, contract, region,
 * client and login data, by creating, reading, updating and deleting them through inherited
 * BaseManager members. The public Add and Update methods forward to AddEntity and UpdateEntity.
 * These build statements with SQLBuilder, reuse SetEntity for the shared column list, and add
 * audit columns from UserInfo and the database time. Identity and ReturnId are fields of the
 * manager, so a three-argument Add changes the behaviour of every later Add on that instance. The
 * GetUpdateLog overloads fetch the stored values and pair them with the new ones for
 * BuildUpdateLog.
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
	/// socialiniManager
	/// </summary>
	public class socialiniManager : BaseManager, IBaseManager
    {
		/// <summary>
		/// Selects the entity's default table and the Id key; the constructors that chain to this()
		/// all start from these two settings.
		/// </summary>
		public socialiniManager()
        {
            CurrentTableName = socialiniEntity.TableName;
            PrimaryKey = "Id";
        }


        /// <summary>
        /// Assigns only the table name; because it does not call this(), PrimaryKey is not assigned
        /// to "Id" here.
        /// </summary>
        public socialiniManager(string tableName)
        {
            CurrentTableName = tableName;
        }


		/// <summary>
		/// Runs the parameterless constructor first, so the table and key are set before the helper
		/// is stored.
		/// </summary>
		public socialiniManager( IDbHelper dbHelper ) : this()
        {
            DbHelper = dbHelper;
        }


        public socialiniManager( BaseUserInfo userInfo ) : this()
        {
            UserInfo = userInfo;
        }


        /// <summary>
        /// Ends up running this(), then the helper assignment, then the user assignment, in that
        /// order.
        /// </summary>
        public socialiniManager( IDbHelper dbHelper, BaseUserInfo userInfo ) : this( dbHelper )
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// The default table name from this() is overwritten last by tableName, while PrimaryKey
        /// keeps "Id".
        /// </summary>
        public socialiniManager( IDbHelper dbHelper, BaseUserInfo userInfo, string tableName ) : this( dbHelper, userInfo )
        {
            CurrentTableName = tableName;
        }

        /// <summary>
        /// Stores the option table after the helper and user have been set by the chain.
        /// </summary>
        public socialiniManager( IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo ) : this( dbHelper, userInfo )
		{
            this.dtOptionInfo = dtOptionInfo;
		}


        #region 公共方法
        /// <summary>
        /// 添加 社保商
        /// </summary>
        /// <param name="socialiniEntity"></param>
        /// <returns></returns>
        public string Add( socialiniEntity socialiniEntity )
        {
            // Reuses whatever Identity and ReturnId values this instance holds, including values
            // left by an earlier three-argument Add.
            return AddEntity( socialiniEntity );
        }


        /// <summary>
        /// 添加 社保商
        /// </summary>
        /// <param name="socialiniEntity">要添加的实体数据</param>
        /// <param name="identity">是否自增（自增真，非自增假）</param>
        /// <param name="returnId">是否需要返回自增Id（需要真 不需要假）</param>
        /// <returns></returns>
        public string Add( socialiniEntity socialiniEntity, bool identity, bool returnId )
        {
			// Setting these fields here is how AddEntity learns whether the database or the caller
			// supplies the Id, and whether an Id has to be returned.
			Identity = identity;
			ReturnId = returnId;
			return AddEntity( socialiniEntity );
        }
        
        /// <summary>
        /// 根据实体更新
        /// </summary>
        /// <param name="socialiniEntity"></param>
        /// <returns></returns>
        public int Update( socialiniEntity socialiniEntity )
        {
			// The row to change is found by the entity's Id inside UpdateEntity.
			return UpdateEntity( socialiniEntity );
        }

		/// <summary>
		/// 据Id得到实体
		/// </summary>
		public socialiniEntity GetEntity( string id )
		{
            // A non-numeric or null id makes int.Parse throw before any query, for example "7x".
            return GetEntity(int.Parse(id));
        }
		
		/// <summary>
		/// 根据Id得到实体
		/// </summary>
		public socialiniEntity GetEntity( int id )
		{
            // Queries the table filtered on Id and constructs the entity from the resulting
            // DataTable.
            socialiniEntity socialiniEntity = new socialiniEntity( GetDataTable( new KeyValuePair<string, object>( socialiniEntity.FieldId, id ), 0, null ) );
			return socialiniEntity;
		}

        /// <summary>
        /// 据编号得到实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public socialiniEntity GetEntityByCode(string code)
        {
            // Works like the Id lookup but filters on the Code column.
            socialiniEntity socialiniEntity = new socialiniEntity( GetDataTable( new KeyValuePair<string, object>( socialiniEntity.FieldCode, code ), 0, null ) );
            return socialiniEntity;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="socialiniEntity"></param>
        /// <returns></returns>
        public string AddEntity( socialiniEntity socialiniEntity )
        {
            // This is the return value; it is filled only when a sequence value is fetched below
            // or when an SQL Server or Access insert hands back a key, and otherwise stays empty.
            string identity = string.Empty;

            // A null or 0 SortCode takes the next sequence value for the table; any other value,
            // such as 3, is written unchanged.
            if ( !( ( socialiniEntity.SortCode != null ) && ( socialiniEntity.SortCode != 0 ) ) )
            {
                socialiniEntity.SortCode = BaseClass.GetSequence( CurrentTableName );
            }

            // Passing Identity and ReturnId lets the builder's insert follow the same choice as
            // this method.
            SQLBuilder sqlBuilder = new SQLBuilder( DbHelper, Identity, ReturnId );
            // The insert must be started before values are set and finished with EndInsert.
            sqlBuilder.BeginInsert( CurrentTableName, socialiniEntity.FieldId );
            // With Identity off, the caller's Id is written directly and nothing is returned.
            if ( !Identity )
            {
                // 手动获取主键
                sqlBuilder.SetValue( socialiniEntity.FieldId, socialiniEntity.Id );
            }
            else
            {
                // On Oracle or DB2 with no Id wanted back, the Id column becomes a sequence
                // expression built from SEQ_ and the upper-cased table name; for table "abc", DB2
                // gets "NEXT VALUE FOR SEQ_ABC".
                if ( !ReturnId && ( DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2 ) )
                {
                    if ( DbHelper.CurrentDbType == CurrentDbType.Oracle )
                    {
                        sqlBuilder.SetFormula( socialiniEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL " );
                    }
                    if ( DbHelper.CurrentDbType == CurrentDbType.DB2 )
                    {
                        sqlBuilder.SetFormula( socialiniEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper() );
                    }
                }
                else
                {
                    // Identity is already true in this branch, so for Oracle or DB2 this means
                    // ReturnId is true and the key must be known in code to hand it back.
                    if ( Identity && ( DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2 ) )
                    {
                        // 如果需要手动获取自增Id
                        if ( socialiniEntity.Id == null )
                        {
                            // 如果Id为空就自动获取
                            if ( string.IsNullOrEmpty( identity ) )
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager( DbHelper, Identity );
                                identity = baseSequenceManager.GetSequence( CurrentTableName );
                            }
							// 不为空就使用给的值
                            socialiniEntity.Id = int.Parse( identity );
                        }
                        // If the caller had set an Id, that value is written and the return value
                        // stays empty.
                        sqlBuilder.SetValue( socialiniEntity.FieldId, socialiniEntity.Id );
                    }
                }
            }
            // The shared column list follows the Id, and the audit columns come after it.
            SetEntity( sqlBuilder, socialiniEntity );

            // With no UserInfo, the creator and modifier id and name are omitted, but the create
            // and modify times are always set from the database.
            if ( UserInfo != null )
            {
                sqlBuilder.SetValue( socialiniEntity.FieldCreateUserId, UserInfo.Id );
                sqlBuilder.SetValue( socialiniEntity.FieldCreateBy, UserInfo.RealName );
            }
            sqlBuilder.SetDBNow( socialiniEntity.FieldCreateOn );
            if ( UserInfo != null )
            {
                sqlBuilder.SetValue( socialiniEntity.FieldModifiedUserId, UserInfo.Id );
                sqlBuilder.SetValue( socialiniEntity.FieldModifiedBy, UserInfo.RealName );
            }
            sqlBuilder.SetDBNow( socialiniEntity.FieldModifiedOn );

            // SQL Server and Access with Identity are the only cases where EndInsert's result
            // becomes the return value; other types fall to the plain EndInsert.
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
        /// <param name="socialiniEntity"></param>
        /// <returns></returns>
        public int UpdateEntity( socialiniEntity socialiniEntity )
        {
            // No identity flags are needed because an update generates no key.
            SQLBuilder sqlBuilder = new SQLBuilder( DbHelper );
            sqlBuilder.BeginUpdate( CurrentTableName );
            // Creation columns are left out, so an update never changes who created the row or
            // when.
            SetEntity( sqlBuilder, socialiniEntity );

            if ( UserInfo != null )
            {
                sqlBuilder.SetValue( socialiniEntity.FieldModifiedUserId, UserInfo.Id );
                sqlBuilder.SetValue( socialiniEntity.FieldModifiedBy, UserInfo.RealName );
            }
            sqlBuilder.SetDBNow( socialiniEntity.FieldModifiedOn );

            // Matches on the entity's Id and returns the value from EndUpdate.
            sqlBuilder.SetWhere( socialiniEntity.FieldId, socialiniEntity.Id );
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 添加或更新实体方法
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="socialiniEntity"></param>
        private void SetEntity( SQLBuilder sqlBuilder, socialiniEntity socialiniEntity )
        {
				  // Holds the single column list shared by insert and update; it excludes Id and
				  // the audit columns, which callers set, so a column added here reaches both
				  // paths.
				  sqlBuilder.SetValue( socialiniEntity.FieldCode, socialiniEntity.Code );
				  sqlBuilder.SetValue( socialiniEntity.FieldName, socialiniEntity.Name );
				  sqlBuilder.SetValue( socialiniEntity.FieldSocial_addr, socialiniEntity.Social_addr );
				  sqlBuilder.SetValue( socialiniEntity.FieldRel_people, socialiniEntity.Rel_people );
				  sqlBuilder.SetValue( socialiniEntity.FieldRel_tel, socialiniEntity.Rel_tel );
				  sqlBuilder.SetValue( socialiniEntity.FieldRel_mobile, socialiniEntity.Rel_mobile );
				  sqlBuilder.SetValue( socialiniEntity.FieldRel_email, socialiniEntity.Rel_email );
				  sqlBuilder.SetValue( socialiniEntity.FieldSocial_www, socialiniEntity.Social_www );
				  sqlBuilder.SetValue( socialiniEntity.FieldPy, socialiniEntity.Py );
				  sqlBuilder.SetValue( socialiniEntity.FieldSuper_no, socialiniEntity.Super_no );
				  sqlBuilder.SetValue( socialiniEntity.FieldRes_totalMoney, socialiniEntity.Res_totalMoney );
				  sqlBuilder.SetValue( socialiniEntity.FieldPrepayWorn, socialiniEntity.PrepayWorn );
				  sqlBuilder.SetValue( socialiniEntity.FieldMaxAccount, socialiniEntity.MaxAccount );
				  sqlBuilder.SetValue( socialiniEntity.FieldCompactno, socialiniEntity.Compactno );
				  sqlBuilder.SetValue( socialiniEntity.FieldCompactname, socialiniEntity.Compactname );
				  sqlBuilder.SetValue( socialiniEntity.FieldBdate, socialiniEntity.Bdate );
				  sqlBuilder.SetValue( socialiniEntity.FieldEdate, socialiniEntity.Edate );
				  sqlBuilder.SetValue( socialiniEntity.FieldCountry, socialiniEntity.Country );
				  sqlBuilder.SetValue( socialiniEntity.FieldProvince, socialiniEntity.Province );
				  sqlBuilder.SetValue( socialiniEntity.FieldCity, socialiniEntity.City );
				  sqlBuilder.SetValue( socialiniEntity.FieldArea, socialiniEntity.Area );
				  sqlBuilder.SetValue( socialiniEntity.FieldTelephone, socialiniEntity.Telephone );
				  sqlBuilder.SetValue( socialiniEntity.FieldFax, socialiniEntity.Fax );
				  sqlBuilder.SetValue( socialiniEntity.FieldClienttype, socialiniEntity.Clienttype );
				  sqlBuilder.SetValue( socialiniEntity.FieldClientlevel, socialiniEntity.Clientlevel );
				  sqlBuilder.SetValue( socialiniEntity.FieldClientmarket, socialiniEntity.Clientmarket );
				  sqlBuilder.SetValue( socialiniEntity.FieldFollowupgroup, socialiniEntity.Followupgroup );
				  sqlBuilder.SetValue( socialiniEntity.FieldFollowupperson, socialiniEntity.Followupperson );
				  sqlBuilder.SetValue( socialiniEntity.FieldReturnscale, socialiniEntity.Returnscale );
				  sqlBuilder.SetValue( socialiniEntity.FieldAccount, socialiniEntity.Account );
				  sqlBuilder.SetValue( socialiniEntity.FieldPassword, socialiniEntity.Password );
				  sqlBuilder.SetValue( socialiniEntity.FieldPpid, socialiniEntity.Ppid );
				  sqlBuilder.SetValue( socialiniEntity.FieldPid, socialiniEntity.Pid );
				  sqlBuilder.SetValue( socialiniEntity.FieldState, socialiniEntity.State );
				  sqlBuilder.SetValue( socialiniEntity.FieldStep, socialiniEntity.Step );
				  sqlBuilder.SetValue( socialiniEntity.FieldGameid, socialiniEntity.Gameid );
				  sqlBuilder.SetValue( socialiniEntity.FieldCmanager, socialiniEntity.Cmanager );
				  sqlBuilder.SetValue( socialiniEntity.FieldCmanagertel, socialiniEntity.Cmanagertel );
				  sqlBuilder.SetValue( socialiniEntity.FieldIhour, socialiniEntity.Ihour );
				  sqlBuilder.SetValue( socialiniEntity.FieldUpLoaded, socialiniEntity.UpLoaded );
				  sqlBuilder.SetValue( socialiniEntity.FieldSortCode, socialiniEntity.SortCode );
				  sqlBuilder.SetValue( socialiniEntity.FieldDeletionStateCode, socialiniEntity.DeletionStateCode );
				  sqlBuilder.SetValue( socialiniEntity.FieldEnabled, socialiniEntity.Enabled );
				  sqlBuilder.SetValue( socialiniEntity.FieldDescription, socialiniEntity.Description );
        }



        


        /// <summary>
        /// 据id从数据库删除实体
        /// </summary>
        public int Delete( int id )
        {
            // Builds a one-element condition array on the Id column for the inherited Delete.
            return Delete( new KeyValuePair<string, object>[] { new KeyValuePair<string, object>( socialiniEntity.FieldId, id ) } );
        }

		/// <summary>
		/// 更新日志
		/// </summary>
		/// <param name="newEntity">需要更新的实体</param>
		/// <returns>返回更新日志</returns>
		public string GetUpdateLog( socialiniEntity newEntity )
		{
			// The current row is loaded through the Id's string form, so newEntity.Id must parse
			// as an int.
			socialiniEntity oldEntity = GetEntity( newEntity.Id.ToString() );
			StringBuilder updateLog = new StringBuilder( string.Empty );
			// An empty log is returned when Equals says the stored and new entities match.
			if ( oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals( newEntity ) )
			{
				// Walks every public property of the entity type and hands each old and new pair
				// to BuildUpdateLog, which decides what an unchanged pair contributes.
				PropertyInfo[] properties = typeof( socialiniEntity ).GetProperties();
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
			// Only used to map the field key to its display name, so it needs no data.
			socialiniEntity entity = new socialiniEntity();
			// Reads just the one stored value through GetProperty with the id and field key.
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
			// One load of the row serves every parameter in the list.
			socialiniEntity entity = GetEntity( id );
			StringBuilder updateLog = new StringBuilder( string.Empty );
			foreach ( KeyValuePair<string, object> parameter in parameters )
			{
				// The key must match a public property name exactly; an unknown key makes
				// GetProperty return null, and the GetValue call then throws.
				object oldValue = entity.GetType().GetProperty( parameter.Key ).GetValue( entity, null );
				object newValue = parameter.Value;
                // The log text is appended in the same order as the parameters list.
                updateLog.Append(BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return updateLog.ToString();
		}        
        #endregion
    }
}
