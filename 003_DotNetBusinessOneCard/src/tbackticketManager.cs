/*
 * Reads and writes card-return ticket rows for one table through the BaseManager infrastructure.
 * The constructors fix the table name, the "Id" key and the Identity flag, then optionally attach
 * a DbHelper, a UserInfo or option data. Add and Update forward to AddEntity and UpdateEntity,
 * which build SQL with SQLBuilder and share SetEntity for the data columns; audit columns come
 * from UserInfo and SetDBNow. GetEntity loads a row by Id or Code, and the GetUpdateLog overloads
 * compare stored values with new ones through BuildUpdateLog. Identity and ReturnId are instance
 * state that AddEntity reads on every insert.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
using System.Data.Common;
using System.Reflection;
using System.Text;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tbackticketManager
    /// 退卡表
    /// </summary>
    public partial class tbackticketManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public tbackticketManager()
        {
            // Default table name and identity setting come from the entity class, so a manager
            // built this way targets the entity's own table.
            CurrentTableName = tbackticketEntity.TableName;
            this.PrimaryKey = "Id";
            Identity = tbackticketEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// 传参 表名
        /// </summary>
        public tbackticketManager( string tableName )
        {
            // A caller-supplied table name lets the same column mapping run against another table
            // with identical columns; Identity is still taken from the entity.
            CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            Identity = tbackticketEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// 传参 IDbHelper
        /// </summary>
        public tbackticketManager( IDbHelper dbHelper ) : this()
        {
            // Chaining to this() sets table name, key and Identity before the DbHelper is
            // attached.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// 传参 BaseUserInfo
        /// </summary>
        public tbackticketManager( BaseUserInfo userInfo ) : this()
        {
            // UserInfo is what AddEntity and UpdateEntity use to fill the creator and modifier
            // columns; while it is null those columns are left out of the SQL.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// 传参 IDbHelper, BaseUserInfo
        /// </summary>
        public tbackticketManager( IDbHelper dbHelper, BaseUserInfo userInfo ) : this( dbHelper )
        {
            // Chain order is this(), then the DbHelper, then this UserInfo.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// 传参 IDbHelper, BaseUserInfo, 表名
        /// </summary>
        public tbackticketManager( IDbHelper dbHelper, BaseUserInfo userInfo, string tableName )
            : this( dbHelper, userInfo )
        {
            // Runs after the chained constructors, so it replaces the default table name they set.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// 传参 IDbHelper, BaseUserInfo, 数据表信息
        /// </summary>
        public tbackticketManager( IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo )
            : this( dbHelper, userInfo )
        {
            // Stores the option table on the base-class field for use by BaseManager members.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 1、基本操作 + string Add (增加一条tbackticket记录)
        /// <summary>
        /// 增加一条tbackticket记录
        /// </summary>
        public string Add( tbackticketEntity tbackticketEntity )
        {
            // Uses whatever Identity and ReturnId the instance currently holds.
            return AddEntity( tbackticketEntity );
        }
        #endregion

        #region 2、基本操作 + string Add (增加一条tbackticket记录)
        /// <summary>
        /// 增加一条tbackticket记录
        /// </summary>
        public string Add( tbackticketEntity tbackticketEntity, bool identity, bool returnId )
        {
            // These flags persist on the instance, so later calls to the one-argument Add on the
            // same manager also use them.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity( tbackticketEntity );
        }
        #endregion



        #region 3、更新 + int Update (更新一条tbackticket记录)
        /// <summary>
        /// 更新一条tbackticket记录
        /// </summary>
        public int Update( tbackticketEntity tbackticketEntity )
        {
            // Returns the value produced by SQLBuilder.EndUpdate in UpdateEntity.
            return UpdateEntity( tbackticketEntity );
        }
        #endregion


        #region 4、操作 + tbackticketEntity GetEntity(获取一个tbackticketEntity实体)
        /// <summary>
        /// 获取一个tbackticketEntity实体
        /// </summary>
        public tbackticketEntity GetEntity( string id )
        {
            // int.Parse throws on null or non-numeric text, so a string id such as "12a" fails
            // before any query runs.
            return GetEntity( int.Parse( id ) );
        }

        /// <summary>
        /// 获取一个tbackticketEntity实体
        /// </summary>
        public tbackticketEntity GetEntity( int id )
        {
            // Filters the table on the Id column and hands the resulting DataTable to the entity
            // constructor, which maps it to properties.
            tbackticketEntity result = new tbackticketEntity( GetDataTable( new KeyValuePair<string, object>( tbackticketEntity.FieldId, id ) ) );
            return result;
        }
        #endregion

        #region 5、操作 + tbackticketEntity GetEntity(获取一个tbackticketEntity实体)
        /// <summary>
        /// 获取一个tbackticketEntity实体
        /// </summary>
        public tbackticketEntity GetEntityByCode( string code )
        {
            // Same lookup as GetEntity but filtered on the Code column.
            tbackticketEntity result = new tbackticketEntity( GetDataTable( new KeyValuePair<string, object>( tbackticketEntity.FieldCode, code ) ) );
            return result;
        }
        #endregion
        #region 6、操作 + string AddEntity( (增加一条tbackticket记录)
        /// <summary>
        /// 增加一条tbackticket记录
        /// </summary>
        public string AddEntity( tbackticketEntity tbackticketEntity )
        {
            #region 设置 排序号
            // A missing or zero sort code is replaced by the next sequence value for the table, so
            // callers can leave SortCode unset; a nonzero value such as 7 is kept.
            if ( tbackticketEntity.SortCode == null || ( int )tbackticketEntity.SortCode == 0 )
            {
                tbackticketEntity.SortCode = BaseClass.GetSequence( this.CurrentTableName );
            }
            #endregion
            // Stays empty unless an id is produced below; it is the method's return value.
            string result = string.Empty;
            // The builder receives Identity and ReturnId so it can decide how the generated key is
            // handled when the insert ends.
            SQLBuilder sqlBuilder = new SQLBuilder( this.DbHelper, this.Identity, this.ReturnId );
            sqlBuilder.BeginInsert( CurrentTableName, tbackticketEntity.FieldId );
            // Without an identity key the caller must supply Id, and it is written as an ordinary
            // value.
            if ( !this.Identity )
            {
                sqlBuilder.SetValue( tbackticketEntity.FieldId, tbackticketEntity.Id );
            }
            else
            {
                // Identity keys on Oracle or OleDb without ReturnId take their value from a
                // database sequence inside the INSERT itself; for a table named tbackticket,
                // Oracle gets the formula SEQ_TBACKTICKET.NEXTVAL, and no value is fetched back.
                if ( !ReturnId && ( DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.OleDb ) )
                {	//如果是oracle则把序列sequence加入SQL中，为了性能就采用Oracle的缓存sequence机制
                    if ( DbHelper.CurrentDbType == CurrentDbType.Oracle )
                    {
                        sqlBuilder.SetFormula( tbackticketEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL " );
                    }
                    if ( DbHelper.CurrentDbType == CurrentDbType.OleDb )
                    {
                        // OleDb uses the NEXT VALUE FOR syntax with the same SEQ_ plus upper-cased
                        // table name.
                        sqlBuilder.SetFormula( tbackticketEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper() );
                    }
                }
                else
                {
                    // Reached when ReturnId is true or the database is neither Oracle nor OleDb;
                    // only the Oracle and OleDb case acts here, fetching the key up front so it
                    // can be returned, while other databases leave the key to their identity
                    // column.
                    if ( Identity && ( DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.OleDb ) )
                    {
                        if ( tbackticketEntity.Id == null )
                        {
                            if ( string.IsNullOrEmpty( result ) )
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager( this.DbHelper, this.Identity );
                                // Fetches the next key from BaseSequenceManager; the string is
                                // kept in result and returned at the end of the method.
                                result = baseSequenceManager.GetSequence( this.CurrentTableName );
                            }
                            // Writes the key back onto the entity, so after an Oracle insert with
                            // ReturnId the caller's entity holds the new Id, for example 15, and
                            // the method returns "15".
                            tbackticketEntity.Id = int.Parse( result );
                        }
                        // A caller-set Id is used as is; a sequence is fetched only when Id is
                        // null.
                        sqlBuilder.SetValue( tbackticketEntity.FieldId, tbackticketEntity.Id );
                    }
                }
            }
            // Data columns are added after the key so the key is always set before SetEntity runs.
            SetEntity( sqlBuilder, tbackticketEntity );
            if ( UserInfo != null )
            {
                // Creator columns are written only when a user is attached.
                sqlBuilder.SetValue( tbackticketEntity.FieldCreateUserId, UserInfo.Id );
                sqlBuilder.SetValue( tbackticketEntity.FieldCreateBy, UserInfo.RealName );
            }
            // The creation time is set through SetDBNow whether or not a user is attached.
            sqlBuilder.SetDBNow( tbackticketEntity.FieldCreateOn );
            if ( UserInfo != null )
            {
                sqlBuilder.SetValue( tbackticketEntity.FieldModifiedUserId, UserInfo.Id );
                sqlBuilder.SetValue( tbackticketEntity.FieldModifiedBy, UserInfo.RealName );
            }
            sqlBuilder.SetDBNow( tbackticketEntity.FieldModifiedOn );
            // For identity inserts on SqlServer or MySql the value returned by EndInsert becomes
            // the result; for every other case EndInsert still runs, but result keeps the sequence
            // value or stays empty.
            if ( this.Identity && ( DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql ) )
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Non-identity inserts, and Oracle or OleDb inserts without ReturnId, return an empty
            // string, so callers must not parse the result as an id in those modes.
            return result;
        }
        #endregion

        #region 7、操作 + int UpdateEntity( (更新一条tbackticket记录)
        /// <summary>
        /// 更新一条tbackticket记录
        /// </summary>
        public int UpdateEntity( tbackticketEntity tbackticketEntity )
        {
            // Built without the identity flags because an update never generates a key.
            SQLBuilder sqlBuilder = new SQLBuilder( this.DbHelper );
            sqlBuilder.BeginUpdate( this.CurrentTableName );
            // Shares SetEntity with AddEntity, so any column added there is written by both
            // inserts and updates; creator columns are never touched here.
            SetEntity( sqlBuilder, tbackticketEntity );
            if ( UserInfo != null )
            {
                sqlBuilder.SetValue( tbackticketEntity.FieldModifiedUserId, UserInfo.Id );
                sqlBuilder.SetValue( tbackticketEntity.FieldModifiedBy, UserInfo.RealName );
            }
            sqlBuilder.SetDBNow( tbackticketEntity.FieldModifiedOn );
            // Rows are matched only on Id, so the entity's Id must be set or no intended row is
            // updated.
            sqlBuilder.SetWhere( tbackticketEntity.FieldId, tbackticketEntity.Id );
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 8、操作 + void SetEntity( (设置实体类 tbackticketEntity 的相关属性)
        /// <summary>
        /// 设置实体类 tbackticketEntity 的相关属性
        /// </summary>
        private void SetEntity( SQLBuilder sqlBuilder, tbackticketEntity tbackticketEntity )
        {
            // Writes every data column except the key and the audit columns, each paired with its
            // entity property; a new column needs a field constant, a property and a line here.
            sqlBuilder.SetValue( tbackticketEntity.FieldCode, tbackticketEntity.Code );
			sqlBuilder.SetValue( tbackticketEntity.FieldName, tbackticketEntity.Name );
			sqlBuilder.SetValue( tbackticketEntity.FieldCardno, tbackticketEntity.Cardno );
			sqlBuilder.SetValue( tbackticketEntity.FieldLogiccardno, tbackticketEntity.Logiccardno );
			sqlBuilder.SetValue( tbackticketEntity.FieldOrderno, tbackticketEntity.Orderno );
			sqlBuilder.SetValue( tbackticketEntity.FieldKind_no, tbackticketEntity.Kind_no );
			sqlBuilder.SetValue( tbackticketEntity.FieldKindName, tbackticketEntity.KindName );
			sqlBuilder.SetValue( tbackticketEntity.FieldBacktimes, tbackticketEntity.Backtimes );
			sqlBuilder.SetValue( tbackticketEntity.FieldYajin, tbackticketEntity.Yajin );
			sqlBuilder.SetValue( tbackticketEntity.FieldBackmoney, tbackticketEntity.Backmoney );
			sqlBuilder.SetValue( tbackticketEntity.FieldBackmoney1, tbackticketEntity.Backmoney1 );
			sqlBuilder.SetValue( tbackticketEntity.FieldBackmoney2, tbackticketEntity.Backmoney2 );
			sqlBuilder.SetValue( tbackticketEntity.FieldMakeuser, tbackticketEntity.Makeuser );
			sqlBuilder.SetValue( tbackticketEntity.FieldMakedate, tbackticketEntity.Makedate );
			sqlBuilder.SetValue( tbackticketEntity.FieldTerminalNum, tbackticketEntity.TerminalNum );
			sqlBuilder.SetValue( tbackticketEntity.FieldMcno, tbackticketEntity.Mcno );
			sqlBuilder.SetValue( tbackticketEntity.FieldPassdt, tbackticketEntity.Passdt );
			sqlBuilder.SetValue( tbackticketEntity.FieldTerminalSerialno, tbackticketEntity.TerminalSerialno );
			sqlBuilder.SetValue( tbackticketEntity.FieldCardSerialno, tbackticketEntity.CardSerialno );
			sqlBuilder.SetValue( tbackticketEntity.FieldSalePCIP, tbackticketEntity.SalePCIP );
			sqlBuilder.SetValue( tbackticketEntity.FieldSalePCName, tbackticketEntity.SalePCName );
			sqlBuilder.SetValue( tbackticketEntity.FieldSortCode, tbackticketEntity.SortCode );
			sqlBuilder.SetValue( tbackticketEntity.FieldDeletionStateCode, tbackticketEntity.DeletionStateCode );
			sqlBuilder.SetValue( tbackticketEntity.FieldEnabled, tbackticketEntity.Enabled );
			sqlBuilder.SetValue( tbackticketEntity.FieldDescription, tbackticketEntity.Description );
			sqlBuilder.SetValue( tbackticketEntity.FieldTPayWayID, tbackticketEntity.TPayWayID );
			sqlBuilder.SetValue( tbackticketEntity.FieldBacktype, tbackticketEntity.Backtype );
			sqlBuilder.SetValue( tbackticketEntity.FieldNeworderno, tbackticketEntity.Neworderno );
			sqlBuilder.SetValue( tbackticketEntity.FieldTbackticketMainid, tbackticketEntity.TbackticketMainid );
			sqlBuilder.SetValue( tbackticketEntity.FieldBodate, tbackticketEntity.Bodate );
			sqlBuilder.SetValue( tbackticketEntity.FieldSaletimes, tbackticketEntity.Saletimes );
			sqlBuilder.SetValue( tbackticketEntity.FieldBackBL, tbackticketEntity.BackBL );
			sqlBuilder.SetValue( tbackticketEntity.FieldBackFixM, tbackticketEntity.BackFixM );
			sqlBuilder.SetValue( tbackticketEntity.FieldOperateID, tbackticketEntity.OperateID );
			sqlBuilder.SetValue( tbackticketEntity.FieldSocialno, tbackticketEntity.Socialno );
			sqlBuilder.SetValue( tbackticketEntity.FieldPaidtype, tbackticketEntity.Paidtype );
			sqlBuilder.SetValue( tbackticketEntity.FieldSocialNM, tbackticketEntity.SocialNM );
			sqlBuilder.SetValue( tbackticketEntity.FieldBackTicketStatus, tbackticketEntity.BackTicketStatus );
			sqlBuilder.SetValue( tbackticketEntity.FieldVIPMode, tbackticketEntity.VIPMode );
			sqlBuilder.SetValue( tbackticketEntity.FieldAuthorizeID, tbackticketEntity.AuthorizeID );
			sqlBuilder.SetValue( tbackticketEntity.FieldUpLoaded, tbackticketEntity.UpLoaded );
			sqlBuilder.SetValue( tbackticketEntity.FieldSeatid, tbackticketEntity.Seatid );
			sqlBuilder.SetValue( tbackticketEntity.FieldUseDate, tbackticketEntity.UseDate );
			sqlBuilder.SetValue( tbackticketEntity.FieldSaleUser, tbackticketEntity.SaleUser );
			sqlBuilder.SetValue( tbackticketEntity.FieldSaleDate, tbackticketEntity.SaleDate );
			sqlBuilder.SetValue( tbackticketEntity.FieldMerchantInfoID, tbackticketEntity.MerchantInfoID );
			sqlBuilder.SetValue( tbackticketEntity.FieldSellWithId, tbackticketEntity.SellWithId );
			sqlBuilder.SetValue( tbackticketEntity.FieldIdnamelist, tbackticketEntity.Idnamelist );
			sqlBuilder.SetValue( tbackticketEntity.FieldIdnolist, tbackticketEntity.Idnolist );
			sqlBuilder.SetValue( tbackticketEntity.FieldBookid, tbackticketEntity.Bookid );
			sqlBuilder.SetValue( tbackticketEntity.FieldSaletype, tbackticketEntity.Saletype );
			sqlBuilder.SetValue( tbackticketEntity.FieldSupplier, tbackticketEntity.Supplier );
			sqlBuilder.SetValue( tbackticketEntity.FieldActivitySessionID, tbackticketEntity.ActivitySessionID );
			sqlBuilder.SetValue( tbackticketEntity.FieldStockCode, tbackticketEntity.StockCode );
			sqlBuilder.SetValue( tbackticketEntity.FieldSubject, tbackticketEntity.Subject );
			sqlBuilder.SetValue( tbackticketEntity.FieldPrice, tbackticketEntity.Price );
			sqlBuilder.SetValue( tbackticketEntity.FieldPrice2, tbackticketEntity.Price2 );
			sqlBuilder.SetValue( tbackticketEntity.FieldBFenZhan, tbackticketEntity.BFenZhan );

        }
        #endregion


        #region 9、基本操作 + int Delete(int id) (删除一条数据)
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete( int id )
        {
            // Deletes by the Id column through the base Delete and returns its result.
            return Delete( new KeyValuePair<string, object>[] { new KeyValuePair<string, object>( tbackticketEntity.FieldId, id ) } );
        }
        #endregion


        #region 10、获取修改Log + string GetUpdateLog( 获取修改Log )
        /// <summary>
        /// 获取修改Log
        /// </summary>
        public string GetUpdateLog( tbackticketEntity newEntity )
        {
            // Reloads the stored row, so newEntity.Id must be set; the Id goes through ToString
            // and then int.Parse in GetEntity.
            tbackticketEntity oldEntity = GetEntity( newEntity.Id.ToString() );
            StringBuilder updateLog = new StringBuilder();
            // Logs only when both runtime types match, so an instance of a derived type yields an
            // empty string.
            if ( oldEntity.GetType() == newEntity.GetType() )
            {
                if ( !oldEntity.Equals( newEntity ) )
                {
                    // Walks all public properties of the entity and passes each old and new pair
                    // to BuildUpdateLog, which decides what text a pair adds.
                    PropertyInfo[] oldProperties = typeof( tbackticketEntity ).GetProperties();
                    for ( int i = 0; i < oldProperties.Length; i++ )
                    {
                        Object oldValue = oldProperties[i].GetValue( oldEntity, null );
                        Object newValue = oldProperties[i].GetValue( newEntity, null );
                        // GetPropertyName supplies the label that BuildUpdateLog shows next to the
                        // raw property name.
                        updateLog.Append( BuildUpdateLog( oldProperties[i].Name, newEntity.GetPropertyName( oldProperties[i].Name ), oldValue, newValue ) );
                    }
                }
            }
            return updateLog.ToString();
        }
        #endregion

        #region 11、获取修改Log + string GetUpdateLog( 获取修改Log )
        /// <summary>
        /// 获取修改Log
        /// </summary>
        public string GetUpdateLog( string id, KeyValuePair<string, object> parameter )
        {
            // This empty entity is only used to look up the label for the key.
            tbackticketEntity newEntity = new tbackticketEntity();
            // Reads just the one stored column for the given id instead of loading the whole
            // entity.
            object oldValue = GetProperty( id, parameter.Key );
            object newValue = parameter.Value;
            return BuildUpdateLog( parameter.Key, newEntity.GetPropertyName( parameter.Key ), oldValue, newValue );
        }
        #endregion

        #region 12、GetUpdateLog + string GetUpdateLog(获取修改Log) 
        /// <summary>
        /// 获取修改Log
        /// </summary>
        public string GetUpdateLog( string id, List<KeyValuePair<string, object>> parameters )
        {
            // Loads the stored row once and reads each requested property from it by reflection.
            tbackticketEntity oldEntity = GetEntity( id );
            StringBuilder updateLog = new StringBuilder();
            foreach ( var parameter in parameters )
            {
                // parameter.Key must be an exact property name of the entity; otherwise
                // GetProperty returns null and GetValue throws.
                object oldValue = oldEntity.GetType().GetProperty( parameter.Key ).GetValue( oldEntity, null );
                object newValue = parameter.Value;
                updateLog.Append( BuildUpdateLog( parameter.Key, oldEntity.GetPropertyName( parameter.Key ), oldValue, newValue ) );
            }
            // Fragments are appended in list order; an empty list returns an empty string.
            return updateLog.ToString();
        }
        #endregion
    }
}
