/*
 * Stores, updates, reads and deletes rows of the system configuration table, one SystemInfoEntity
 * per row, on top of BaseManager's data access. Add and Update pass straight through to AddEntity
 * and UpdateEntity. Both build SQL with SQLBuilder, share SetEntity for the business columns, and
 * then add audit columns of their own. How AddEntity fills the Id depends on the Identity and
 * ReturnId flags held on the manager and on DbHelper's database type, so the two-flag Add overload
 * changes every later insert on the same instance. The GetUpdateLog overloads read stored values
 * and pass each old/new pair to BuildUpdateLog, joining the results into one change-log string.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// SystemInfoManager
    /// 系统配置信息 表管理器。
    /// </summary>
    public class SystemInfoManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 表管理构造
        /// </summary>
        public SystemInfoManager()
        {
            // Identity starts from SystemInfoEntity.keyIsIdentity; AddEntity reads it to decide
            // whether the caller writes the Id column or a sequence produces it.
            CurrentTableName = SystemInfoEntity.TableName;
            PrimaryKey = "Id";
            Identity = SystemInfoEntity.keyIsIdentity;
        }

        /// <summary>
        /// 表管理构造
        /// </summary>
        /// <param name="tableName">表名</param>
        public SystemInfoManager(string tableName)
        {
            // Same setup as the parameterless constructor but aimed at another table, so the
            // sequence names that AddEntity builds from CurrentTableName follow this name too.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = SystemInfoEntity.keyIsIdentity;
        }

        /// <summary>
        /// 表管理构造
        /// </summary>
        /// <param name="dbHelper">指定的数据库</param>
        public SystemInfoManager(IDbHelper dbHelper):this()
        {
            // Runs after this(), so table name, key and Identity are already set; every query and
            // insert then goes through this helper, and AddEntity branches on its CurrentDbType.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 表管理构造
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        public SystemInfoManager(BaseUserInfo userInfo):this()
        {
            // UserInfo is optional: when it is null, AddEntity and UpdateEntity skip the user id
            // and name columns but still stamp the time columns.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 表管理构造
        /// </summary>
        /// <param name="dbHelper">指定的数据库</param>
        /// <param name="userInfo">当前用户</param>
        public SystemInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // The chain runs the parameterless constructor, then the dbHelper constructor, then
            // this assignment.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 表管理构造
        /// </summary>
        /// <param name="dbHelper">指定的数据库</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tableName">指定的表名</param>
        public SystemInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Last in the constructor chain, so this table name replaces
            // SystemInfoEntity.TableName set by the parameterless constructor.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 表管理构造
        /// </summary>
        /// <param name="dbHelper">指定的数据库</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="dtOptionInfo">配置信息表</param>
        public SystemInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 公开的方法
        /// <summary>
        /// 加入一个实体
        /// </summary>
        public string Add(SystemInfoEntity systemInfoEntity)
        {
            // Uses the manager's current Identity and ReturnId, which an earlier call to the
            // three-argument overload may have changed.
            return AddEntity(systemInfoEntity);
        }
        /// <summary>
        /// 加入一个实体
        /// </summary>
        /// <param name="systemInfoEntity">实体</param>
        /// <param name="identity">是否自动新id</param>
        /// <param name="returnId">是否返回Id</param>
        public string Add(SystemInfoEntity systemInfoEntity, bool identity, bool returnId)
        {
            // These flags stay on the instance after the call, so later Add calls without flags
            // insert in the same mode.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(systemInfoEntity);
        }


        /// <summary>
        /// 更新一个实体
        /// </summary>
        public int Update(SystemInfoEntity systemInfoEntity)
        {
            return UpdateEntity(systemInfoEntity);
        }

        /// <summary>
        /// 获得一个实体By Id
        /// </summary>
        /// <param name="id">Id</param>
        public SystemInfoEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text, e.g. "12a" raises FormatException
            // before any query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获得一个实体By Id
        /// </summary>
        public SystemInfoEntity GetEntity(int id)
        {
            // Builds the entity from the DataTable that GetDataTable returns when filtered on the
            // Id column equal to id.
            SystemInfoEntity systemInfoEntity = new SystemInfoEntity(GetDataTable(new KeyValuePair<string, object>(SystemInfoEntity.FieldId, id)));
            return systemInfoEntity;
        }

        /// <summary>
        /// 获得一个实体By Code
        /// </summary>
        public SystemInfoEntity GetEntityByCode(string code)
        {
            // Same lookup as by Id, but the filter is on the Code column.
            SystemInfoEntity systemInfoEntity = new SystemInfoEntity(GetDataTable(new KeyValuePair<string, object>(SystemInfoEntity.FieldCode, code)));
            return systemInfoEntity;
        }

        /// <summary>
        /// 把一个实体加入数据源
        /// </summary>
        /// <param name="systemInfoEntity">一个实体</param>
        public string AddEntity(SystemInfoEntity systemInfoEntity)
        {
            // Stays empty unless a sequence value is fetched for Oracle or SQL Server, or
            // MySQL/Access hands back the generated key, so a caller that supplies its own Id gets
            // an empty string back.
            string iReturnValue = string.Empty;
            // Null and 0 both count as unset, e.g. SortCode 0 is replaced by BaseClass.GetSequence
            // for this table; this runs before SetEntity so the filled value is the one written.
            if ((systemInfoEntity.SortCode == null) || (systemInfoEntity.SortCode == 0))
            {
                systemInfoEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // The builder gets the same two flags that steer the Id branches below.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, SystemInfoEntity.FieldId);
            // Identity off: the Id is taken from the entity exactly as the caller set it.
            if (!Identity)
            {
                sqlBuilder.SetValue(SystemInfoEntity.FieldId, systemInfoEntity.Id);
            }
            else
            {
                // Generated Id that is not read back: on Oracle or SQL Server the column gets a
                // sequence expression inside the INSERT itself, e.g. table sys_info gives
                // SEQ_SYS_INFO.NEXTVAL or NEXT VALUE FOR SEQ_SYS_INFO, so a sequence with that
                // name must exist.
                if (((!ReturnId) && ((DbHelper.CurrentDbType == CurrentDbType.Oracle) || (DbHelper.CurrentDbType == CurrentDbType.SqlServer))))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(SystemInfoEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(SystemInfoEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached when ReturnId is set or the database is of another type; only Oracle
                    // and SQL Server continue, fetching the number before the insert so it is
                    // known in advance.
                    if ((Identity && ((DbHelper.CurrentDbType == CurrentDbType.Oracle) || (DbHelper.CurrentDbType == CurrentDbType.SqlServer))))
                    {
                        // An Id the caller already set is kept; only a missing Id triggers a
                        // sequence fetch.
                        if (systemInfoEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(iReturnValue))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                iReturnValue = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // The fetched text is stored on the entity and also left in
                            // iReturnValue, so the caller receives the same Id that is inserted.
                            systemInfoEntity.Id = int.Parse(iReturnValue);
                        }

                        sqlBuilder.SetValue(SystemInfoEntity.FieldId, systemInfoEntity.Id);
                    }
                }

            }
            // Business columns are added after the Id handling, so insert and update share one
            // column list.
            SetEntity(sqlBuilder, systemInfoEntity);
            // Creator and modifier columns are written only when a user is known, while both time
            // columns are stamped through SetDBNow either way.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(SystemInfoEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(SystemInfoEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(SystemInfoEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(SystemInfoEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(SystemInfoEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(SystemInfoEntity.FieldModifiedOn);
            // With Identity set, MySQL and Access get no Id column above, so the database makes
            // the key and EndInsert's result becomes the return value, e.g. a new key 57 yields
            // "57".
            if ((Identity) && ((DbHelper.CurrentDbType == CurrentDbType.MySql) || (DbHelper.CurrentDbType == CurrentDbType.Access)))
            {
                object objReturnVal = sqlBuilder.EndInsert();
                iReturnValue = objReturnVal.ToString();
            }
            else
            {
                // On every other path EndInsert's result is discarded, and iReturnValue keeps
                // whatever the Id branches left in it.
                sqlBuilder.EndInsert();
            }
            return iReturnValue;
        }
        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="systemInfoEntity">一个实体</param>
        public int UpdateEntity(SystemInfoEntity systemInfoEntity)
        {
            // The update never sets the Id or the create columns, so the original creator and
            // creation time are kept.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, systemInfoEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(SystemInfoEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(SystemInfoEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(SystemInfoEntity.FieldModifiedOn);
            // The row is chosen by the entity's Id alone, and every column from SetEntity is
            // overwritten, including properties the caller never filled.
            sqlBuilder.SetWhere(SystemInfoEntity.FieldId, systemInfoEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Single list of business columns used by both insert and update; a property left out here
        /// is saved by neither, and SortCode is written after AddEntity has filled it.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, SystemInfoEntity systemInfoEntity)
        {
            sqlBuilder.SetValue(SystemInfoEntity.FieldCode, systemInfoEntity.Code);
            sqlBuilder.SetValue(SystemInfoEntity.FieldName, systemInfoEntity.Name);
            sqlBuilder.SetValue(SystemInfoEntity.FieldLockerOnlyOneCard, systemInfoEntity.LockerOnlyOneCard);
            sqlBuilder.SetValue(SystemInfoEntity.FieldPayMultiType, systemInfoEntity.PayMultiType);
            sqlBuilder.SetValue(SystemInfoEntity.FieldEdtSettleTicket, systemInfoEntity.EdtSettleTicket);
            sqlBuilder.SetValue(SystemInfoEntity.FieldSettleTicketDiscount, systemInfoEntity.SettleTicketDiscount);
            sqlBuilder.SetValue(SystemInfoEntity.FieldBuKaPrice, systemInfoEntity.BuKaPrice);
            sqlBuilder.SetValue(SystemInfoEntity.FieldBuKaChargeMoneyWay, systemInfoEntity.BuKaChargeMoneyWay);
            sqlBuilder.SetValue(SystemInfoEntity.FieldBuKaPriceOnCardType, systemInfoEntity.BuKaPriceOnCardType);
            sqlBuilder.SetValue(SystemInfoEntity.FieldSysRepEdt, systemInfoEntity.SysRepEdt);
            sqlBuilder.SetValue(SystemInfoEntity.FieldMoneyType, systemInfoEntity.MoneyType);
            sqlBuilder.SetValue(SystemInfoEntity.FieldEnabled, systemInfoEntity.Enabled);
            sqlBuilder.SetValue(SystemInfoEntity.FieldDeletionStateCode, systemInfoEntity.DeletionStateCode);
            sqlBuilder.SetValue(SystemInfoEntity.FieldSortCode, systemInfoEntity.SortCode);
            sqlBuilder.SetValue(SystemInfoEntity.FieldDescription, systemInfoEntity.Description);
            sqlBuilder.SetValue(SystemInfoEntity.FieldCZCOM, systemInfoEntity.CZCOM);
            sqlBuilder.SetValue(SystemInfoEntity.FieldCZRate, systemInfoEntity.CZRate);
            sqlBuilder.SetValue(SystemInfoEntity.FieldCZMode, systemInfoEntity.CZMode);
            sqlBuilder.SetValue(SystemInfoEntity.FieldIDAddrPre, systemInfoEntity.IDAddrPre);
            sqlBuilder.SetValue(SystemInfoEntity.FieldCheckTicketEndTime, systemInfoEntity.CheckTicketEndTime);
            sqlBuilder.SetValue(SystemInfoEntity.FieldTicketPrintEndTime, systemInfoEntity.TicketPrintEndTime);
            sqlBuilder.SetValue(SystemInfoEntity.FieldCompanyNM, systemInfoEntity.CompanyNM);
            sqlBuilder.SetValue(SystemInfoEntity.FieldSoftNM, systemInfoEntity.SoftNM);
            sqlBuilder.SetValue(SystemInfoEntity.FieldAreaNM, systemInfoEntity.AreaNM);
            sqlBuilder.SetValue(SystemInfoEntity.FieldCompanyPhone, systemInfoEntity.CompanyPhone);
            sqlBuilder.SetValue(SystemInfoEntity.FieldMobilePayMaxTime, systemInfoEntity.MobilePayMaxTime);
            sqlBuilder.SetValue(SystemInfoEntity.FieldMakeTicketMode, systemInfoEntity.MakeTicketMode);
            sqlBuilder.SetValue(SystemInfoEntity.FieldShowDebugLog, systemInfoEntity.ShowDebugLog);
            sqlBuilder.SetValue(SystemInfoEntity.FieldPrintInterval, systemInfoEntity.PrintInterval);
            sqlBuilder.SetValue(SystemInfoEntity.FieldActPrint, systemInfoEntity.ActPrint);
            sqlBuilder.SetValue(SystemInfoEntity.FieldOnetTicketInAllLimit, systemInfoEntity.OnetTicketInAllLimit);
            sqlBuilder.SetValue(SystemInfoEntity.FieldServerIP, systemInfoEntity.ServerIP);
            sqlBuilder.SetValue(SystemInfoEntity.FieldServerPort, systemInfoEntity.ServerPort);
            sqlBuilder.SetValue(SystemInfoEntity.FieldServerIP2, systemInfoEntity.ServerIP2);
            sqlBuilder.SetValue(SystemInfoEntity.FieldTcpPort2, systemInfoEntity.TcpPort2);
            sqlBuilder.SetValue(SystemInfoEntity.FieldHttpPort2, systemInfoEntity.HttpPort2);
            sqlBuilder.SetValue(SystemInfoEntity.FieldAutoSaleMachineNotice, systemInfoEntity.AutoSaleMachineNotice);
            sqlBuilder.SetValue(SystemInfoEntity.FieldBCZCancel, systemInfoEntity.BCZCancel);
            sqlBuilder.SetValue(SystemInfoEntity.FieldBCZCancelAudit, systemInfoEntity.BCZCancelAudit);
            sqlBuilder.SetValue(SystemInfoEntity.FieldBXFCancel, systemInfoEntity.BXFCancel);
            sqlBuilder.SetValue(SystemInfoEntity.FieldBXFCancelAudit, systemInfoEntity.BXFCancelAudit);
            sqlBuilder.SetValue(SystemInfoEntity.FieldBChangeCheckDate, systemInfoEntity.BChangeCheckDate);
            sqlBuilder.SetValue(SystemInfoEntity.FieldXFCZLatestFirst, systemInfoEntity.XFCZLatestFirst);
            sqlBuilder.SetValue(SystemInfoEntity.FieldTPNeedAudit, systemInfoEntity.TPNeedAudit);
            sqlBuilder.SetValue(SystemInfoEntity.FieldExpireTicketBack, systemInfoEntity.ExpireTicketBack);
            sqlBuilder.SetValue(SystemInfoEntity.FieldRefundanlysale, systemInfoEntity.Refundanlysale);
            sqlBuilder.SetValue(SystemInfoEntity.FieldCanBuPiao, systemInfoEntity.CanBuPiao);
            sqlBuilder.SetValue(SystemInfoEntity.FieldAccountbackAudit, systemInfoEntity.AccountbackAudit);
            sqlBuilder.SetValue(SystemInfoEntity.FieldAutoSaleMachine_QRCodeType, systemInfoEntity.AutoSaleMachine_QRCodeType);
            sqlBuilder.SetValue(SystemInfoEntity.FieldAutoSalePayQuDao, systemInfoEntity.AutoSalePayQuDao);
            sqlBuilder.SetValue(SystemInfoEntity.FieldCheckDSOrder, systemInfoEntity.CheckDSOrder);
            sqlBuilder.SetValue(SystemInfoEntity.FieldOrderPreGet, systemInfoEntity.OrderPreGet);
            sqlBuilder.SetValue(SystemInfoEntity.FieldICCardBackStock, systemInfoEntity.ICCardBackStock);
            sqlBuilder.SetValue(SystemInfoEntity.FieldLimiteEquipment, systemInfoEntity.LimiteEquipment);
            sqlBuilder.SetValue(SystemInfoEntity.FieldRealNameSaleOne, systemInfoEntity.RealNameSaleOne);
            sqlBuilder.SetValue(SystemInfoEntity.FieldXM_SumCode, systemInfoEntity.XM_SumCode);
            sqlBuilder.SetValue(SystemInfoEntity.FieldXM_UploadTime, systemInfoEntity.XM_UploadTime);
            sqlBuilder.SetValue(SystemInfoEntity.FieldXM_LastUploadTime, systemInfoEntity.XM_LastUploadTime);
            sqlBuilder.SetValue(SystemInfoEntity.FieldMeluxPort, systemInfoEntity.MeluxPort);
            sqlBuilder.SetValue(SystemInfoEntity.FieldSeatUseColor, systemInfoEntity.SeatUseColor);
            sqlBuilder.SetValue(SystemInfoEntity.FieldSeatUnUseColor, systemInfoEntity.SeatUnUseColor);
            sqlBuilder.SetValue(SystemInfoEntity.FieldSeatUseFontColor, systemInfoEntity.SeatUseFontColor);
            sqlBuilder.SetValue(SystemInfoEntity.FieldSeatUnUseFontColor, systemInfoEntity.SeatUnUseFontColor);
            sqlBuilder.SetValue(SystemInfoEntity.FieldSeatUnValiColor, systemInfoEntity.SeatUnValiColor);
            sqlBuilder.SetValue(SystemInfoEntity.FieldSeatSize, systemInfoEntity.SeatSize);
            sqlBuilder.SetValue(SystemInfoEntity.FieldDaoHanVersion, systemInfoEntity.DaoHanVersion);
            sqlBuilder.SetValue(SystemInfoEntity.FieldSeatTextSize, systemInfoEntity.SeatTextSize);
            sqlBuilder.SetValue(SystemInfoEntity.FieldServerKey, systemInfoEntity.ServerKey);
            sqlBuilder.SetValue(SystemInfoEntity.FieldServerParentID, systemInfoEntity.ServerParentID);
            sqlBuilder.SetValue(SystemInfoEntity.FieldMeluxServerUrl, systemInfoEntity.MeluxServerUrl);
            sqlBuilder.SetValue(SystemInfoEntity.FieldPrintIDType, systemInfoEntity.PrintIDType);

            sqlBuilder.SetValue(SystemInfoEntity.FieldBigDataShowVersion, systemInfoEntity.BigDataShowVersion);

            sqlBuilder.SetValue(SystemInfoEntity.FieldQuanYuTong, systemInfoEntity.QuanYuTong);
            sqlBuilder.SetValue(SystemInfoEntity.FieldPrintModel, systemInfoEntity.PrintModel);
            sqlBuilder.SetValue(SystemInfoEntity.FieldHotelBuildTime, systemInfoEntity.HotelBuildTime);
            sqlBuilder.SetValue(SystemInfoEntity.FieldHotelBuildType, systemInfoEntity.HotelBuildType);
            sqlBuilder.SetValue(SystemInfoEntity.FieldDefaultMobilePay, systemInfoEntity.DefaultMobilePay);
            sqlBuilder.SetValue(SystemInfoEntity.FieldMobileRate, systemInfoEntity.MobileRate);
            sqlBuilder.SetValue(SystemInfoEntity.FieldMobileRate2, systemInfoEntity.MobileRate2);
            
        }

        /// <summary>
        /// 按Id删除一个实体
        /// </summary>
        public int Delete(int id)
        {
            // Passes an Id = id condition to BaseManager's Delete and returns its result.
            return Delete(new KeyValuePair<string, object>(SystemInfoEntity.FieldId, id));
        }

        /// <summary>
        /// 修改的日志内容
        /// </summary>
        public string GetUpdateLog(SystemInfoEntity newEntity)
        {
            // Loads the stored row for the same Id through GetEntity(string), so newEntity.Id must
            // turn into text that int.Parse accepts.
            SystemInfoEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // Both variables are statically SystemInfoEntity, so this compares runtime types, and
            // no log is built when newEntity is a derived type.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // Log text is built only when Equals reports the two entities as different.
                if (!oldEntity.Equals(newEntity))
                {
                    // Every public property is visited in reflection order, and BuildUpdateLog
                    // receives its name, its display name from GetPropertyName, and the old and
                    // new values.
                    foreach (PropertyInfo propertyInfo in typeof(SystemInfoEntity).GetProperties())
                    {
                        object sourceValue = propertyInfo.GetValue(oldEntity, null);
                        object targetValue = propertyInfo.GetValue(newEntity, null);
                        builder.Append(BuildUpdateLog(propertyInfo.Name, newEntity.GetPropertyName(propertyInfo.Name), sourceValue, targetValue));
                    }
                }
            }
            // The result is empty when the types differ or Equals finds the entities equal.
            return builder.ToString();
        }

        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="id">实体的Id</param>
        /// <param name="parameter">字段编码和更新内容</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity serves only to look up the field's display name.
            SystemInfoEntity newEntity = new SystemInfoEntity();
            // The old value comes from the stored row via GetProperty; parameter.Key is used as
            // the column name there and as the property name for the display name.
            object sourceValue = GetProperty(id, parameter.Key);
            object targetValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), sourceValue, targetValue);
        }

        /// <summary>
        /// 拼接修改日志
        /// </summary>
        /// <param name="id">实体的Id</param>
        /// <param name="parameters">字段编码和更新内容集合</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Despite its name, this holds the stored row, so sourceValue below is the value
            // before the change.
            SystemInfoEntity newEntity = GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must name a public property of SystemInfoEntity, because
                // Type.GetProperty returns null for an unknown name and the GetValue call then
                // throws NullReferenceException.
                object sourceValue = newEntity.GetType().GetProperty(parameter.Key).GetValue(newEntity, null);
                object targetValue = parameter.Value;
                builder.Append(BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), sourceValue, targetValue));

            }
            // Holds one BuildUpdateLog entry per parameter in list order; an empty list gives an
            // empty string.
            return builder.ToString();
        }
        #endregion
    }
}
