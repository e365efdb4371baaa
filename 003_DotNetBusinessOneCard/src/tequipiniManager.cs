/*
 * Saves, loads, deletes and compares rows of the device table (name, IP address, port, payment
 * switches, vehicle and locker settings and more) through the inherited BaseManager data layer.
 * The constructors set the target table, primary key and identity mode. Add and Update hand
 * entities to AddEntity and UpdateEntity, which build statements with SQLBuilder and share
 * SetEntity for the column list. AddEntity picks how the Id column is filled from the Identity and
 * ReturnId flags and the database type, then stamps the create and modify audit columns.
 * UpdateEntity stamps only the modify columns. The GetUpdateLog overloads compare stored and new
 * values by reflection to build change text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.ServiceModel;
using DotNet.Utilities;
using System.Data.Common;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 设备表
    ///</summary>
    public class tequipiniManager : BaseManager, IBaseManager
    {        
	#region 构造函数
        /// <summary>
        /// The table name and identity mode come from tequipiniEntity. Every constructor except the
        /// table-name one chains here first.
        /// </summary>
        public tequipiniManager()
        {
            CurrentTableName = tequipiniEntity.TableName;
			PrimaryKey = "Id";
			Identity = tequipiniEntity.keyIsIdentity;
        }

        /// <summary>
        /// Points the manager at another table with the same columns. DbHelper and UserInfo stay as
        /// the base class leaves them.
        /// </summary>
        public tequipiniManager(string tableName)
        {
            CurrentTableName = tableName;
			PrimaryKey = "Id";
			Identity = tequipiniEntity.keyIsIdentity;
        }

        public tequipiniManager(IDbHelper dbHelper) : this()
        {
            DbHelper = dbHelper;
        }

        public tequipiniManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        public tequipiniManager(IDbHelper dbHelper, BaseUserInfo userInfo) :this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// The chained constructors set the default table name first, so this assignment runs last
        /// and replaces it.
        /// </summary>
        public tequipiniManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }

        public tequipiniManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        /// <summary>
        /// 添加一个实体
        ///</summary>
		///<param name="tequipiniEntity"> 实体</param>
        public string Add(tequipiniEntity tequipiniEntity)
        {
            return AddEntity(tequipiniEntity);
        }

        /// <summary>
        /// The two flags are stored on the manager itself, so they stay in effect for later
        /// AddEntity calls on the same instance.
        /// </summary>
        public string Add(tequipiniEntity tequipiniEntity, bool identity, bool returnId)
        {
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tequipiniEntity);
        }

        /// <summary>
        /// 更新一个实体
        ///</summary>
		///<param name="tequipiniEntity"> 实体</param>
        public int Update(tequipiniEntity tequipiniEntity)
        {
            return UpdateEntity(tequipiniEntity);
        }

        /// <summary>
        /// 获取一个实体
        ///</summary>
		///<param name="id"> Id</param>
		public tequipiniEntity GetEntity(string id)
        {
            // The text Id goes through int.Parse, so null throws ArgumentNullException and text
            // such as "abc" throws FormatException before any query runs.
            return GetEntity(int.Parse(id));
        }

		public tequipiniEntity GetEntity(int id)
        {
            // Filters the table on the Id column through the inherited GetDataTable and builds the
            // entity from the returned table.
            tequipiniEntity tequipiniEntity = new tequipiniEntity(GetDataTable(new KeyValuePair<string, object>(tequipiniEntity.FieldId, id)));
			return tequipiniEntity;
        }

		/// <summary>
		/// Same lookup as GetEntity(int), but filtered on the Code column instead of Id.
		/// </summary>
		public tequipiniEntity GetEntityByCode(string code)
        {
            tequipiniEntity tequipiniEntity = new tequipiniEntity(GetDataTable(new KeyValuePair<string, object>(tequipiniEntity.FieldCode, code)));
			return tequipiniEntity;
        }

        public string AddEntity(tequipiniEntity tequipiniEntity)
        {
            // Stays empty unless a sequence value is fetched below or a SQL Server or Access
            // identity insert returns the key, so every other path returns an empty string.
            string id = string.Empty;
            // 判断自动编号中是否有空的,并且是序列号功能
            if (tequipiniEntity.SortCode == null || tequipiniEntity.SortCode == 0)
            {
                // An unset or zero SortCode is replaced by BaseClass.GetSequence for the current
                // table. This must happen before SetEntity, which writes SortCode into the insert.
                tequipiniEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            } 
            
            // The builder is given the current Identity and ReturnId flags, so the Add overload
            // must set them before this point.
            var sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tequipiniEntity.FieldId);

            // Without an identity key, the caller's Id is written as it is.
            if (!Identity)
            {
                sqlBuilder.SetValue(tequipiniEntity.FieldId, tequipiniEntity.Id);
            }
            else
            {
                // Identity mode on Oracle or DB2 with no Id wanted back computes the key inside
                // the INSERT from a sequence named SEQ_ plus the upper-cased table name. For
                // example, table tequipini gives SEQ_TEQUIPINI.NEXTVAL on Oracle and NEXT VALUE
                // FOR SEQ_TEQUIPINI on DB2.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tequipiniEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tequipiniEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // This branch is reached on Oracle or DB2 only when ReturnId is set. For every
                    // other database in identity mode, the Id column is left out of the insert
                    // entirely.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // An Id already on the entity is kept. Only a null Id is filled from
                        // BaseSequenceManager, and that value becomes the return value; int.Parse
                        // throws FormatException if the sequence text is not a whole number.
                        if (tequipiniEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                var sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                id = sequenceManager.GetSequence(CurrentTableName);
                            }
                            tequipiniEntity.Id = int.Parse(id);
                        }
                        sqlBuilder.SetValue(tequipiniEntity.FieldId, tequipiniEntity.Id);
                    }
                }
            }
            // SetEntity adds the business columns. The audit columns are set here instead because
            // UpdateEntity must not rewrite the create fields.
            SetEntity(sqlBuilder, tequipiniEntity);
            // The user Id and real name are written only when a UserInfo was supplied. Both
            // timestamps are set through SetDBNow either way.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tequipiniEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tequipiniEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tequipiniEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tequipiniEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tequipiniEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tequipiniEntity.FieldModifiedOn);
            // Only SQL Server and Access in identity mode take the key from EndInsert's result.
            // Elsewhere that result is dropped, and id keeps the sequence value or stays empty.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return id;
        }


        /// <summary>
        /// Rewrites every SetEntity column plus the modify audit columns for the row whose Id
        /// equals the entity's Id, and returns the value EndUpdate gives back. The create columns
        /// are never touched.
        /// </summary>
        public int UpdateEntity(tequipiniEntity tequipiniEntity)
        {
            var sqlBuilder  = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
           	SetEntity(sqlBuilder, tequipiniEntity);
			if (UserInfo != null)
            {
                sqlBuilder.SetValue(tequipiniEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tequipiniEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tequipiniEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(tequipiniEntity.FieldId, tequipiniEntity.Id);

            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Holds the one list of business columns shared by AddEntity and UpdateEntity. A new table
        /// column has to be added here to be saved by both. Id and the audit columns stay out
        /// because the callers set them. SetValue is called for every column whatever its value, so
        /// an update also sends the properties a caller left unset.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tequipiniEntity tequipiniEntity) {
            sqlBuilder.SetValue(tequipiniEntity.FieldCode, tequipiniEntity.Code);
            //名称
            sqlBuilder.SetValue(tequipiniEntity.FieldName, tequipiniEntity.Name);
            //类型，定义有这个，目前只用到2
            sqlBuilder.SetValue(tequipiniEntity.FieldEquip_type, tequipiniEntity.Equip_type);
            sqlBuilder.SetValue(tequipiniEntity.FieldIPaddr, tequipiniEntity.IPaddr);
            //冲值一次的金额
            sqlBuilder.SetValue(tequipiniEntity.FieldChargeMoney, tequipiniEntity.ChargeMoney);
            sqlBuilder.SetValue(tequipiniEntity.FieldBackMoney, tequipiniEntity.BackMoney);
            sqlBuilder.SetValue(tequipiniEntity.FieldPort, tequipiniEntity.Port);
            //商铺名称
            sqlBuilder.SetValue(tequipiniEntity.FieldAddr, tequipiniEntity.Addr);
            //商铺负责人
            sqlBuilder.SetValue(tequipiniEntity.FieldManager, tequipiniEntity.Manager);
            //负责人电话
            sqlBuilder.SetValue(tequipiniEntity.FieldTel, tequipiniEntity.Tel);
            //设备上可以进行的操作，定义在OPTConst类中
            sqlBuilder.SetValue(tequipiniEntity.FieldPosItem, tequipiniEntity.PosItem);
            //设备的消费上限
            sqlBuilder.SetValue(tequipiniEntity.FieldMoneytype, tequipiniEntity.Moneytype);
            //序号
            sqlBuilder.SetValue(tequipiniEntity.FieldSortCode, tequipiniEntity.SortCode);
            //删除状态
            sqlBuilder.SetValue(tequipiniEntity.FieldDeletionStateCode, tequipiniEntity.DeletionStateCode);
            //有效
            sqlBuilder.SetValue(tequipiniEntity.FieldEnabled, tequipiniEntity.Enabled);
            //备注
            sqlBuilder.SetValue(tequipiniEntity.FieldDescription, tequipiniEntity.Description);
            sqlBuilder.SetValue(tequipiniEntity.FieldCheckEquiment, tequipiniEntity.CheckEquiment);
            sqlBuilder.SetValue(tequipiniEntity.FieldMerchantInfoID, tequipiniEntity.MerchantInfoID);
            //设备是否否定状态
            sqlBuilder.SetValue(tequipiniEntity.FieldIsBlackCard, tequipiniEntity.IsBlackCard);
            sqlBuilder.SetValue(tequipiniEntity.FieldAutoPrint, tequipiniEntity.AutoPrint);
            sqlBuilder.SetValue(tequipiniEntity.FieldBRate, tequipiniEntity.BRate);
            sqlBuilder.SetValue(tequipiniEntity.FieldText, tequipiniEntity.Text);
            sqlBuilder.SetValue(tequipiniEntity.FieldPrintTitle, tequipiniEntity.PrintTitle);
            sqlBuilder.SetValue(tequipiniEntity.FieldVoice, tequipiniEntity.Voice);
            //设备菜单的密码
            sqlBuilder.SetValue(tequipiniEntity.FieldMenuPsw, tequipiniEntity.MenuPsw);
            //设备说明书
            sqlBuilder.SetValue(tequipiniEntity.FieldModel, tequipiniEntity.Model);
            //是否允许消费固定金额
            sqlBuilder.SetValue(tequipiniEntity.FieldFixedMoney, tequipiniEntity.FixedMoney);
            sqlBuilder.SetValue(tequipiniEntity.FieldDoGetRecordTime, tequipiniEntity.DoGetRecordTime);
            //是否已经上线
            sqlBuilder.SetValue(tequipiniEntity.FieldOnline, tequipiniEntity.Online);
            //打印交易代码2
            sqlBuilder.SetValue(tequipiniEntity.FieldPrintCode2, tequipiniEntity.PrintCode2);
            //打印交易代码
            sqlBuilder.SetValue(tequipiniEntity.FieldPrintCode, tequipiniEntity.PrintCode);
            sqlBuilder.SetValue(tequipiniEntity.FieldCompterNM, tequipiniEntity.CompterNM);
            sqlBuilder.SetValue(tequipiniEntity.FieldCZCOM, tequipiniEntity.CZCOM);
            sqlBuilder.SetValue(tequipiniEntity.FieldCZRate, tequipiniEntity.CZRate);
            sqlBuilder.SetValue(tequipiniEntity.FieldSFZReader, tequipiniEntity.SFZReader);
            sqlBuilder.SetValue(tequipiniEntity.FieldSFZReaderPort, tequipiniEntity.SFZReaderPort);
            sqlBuilder.SetValue(tequipiniEntity.FieldSFZReaderType, tequipiniEntity.SFZReaderType);
            sqlBuilder.SetValue(tequipiniEntity.FieldIsLock, tequipiniEntity.IsLock);
            sqlBuilder.SetValue(tequipiniEntity.FieldLockBeginTime, tequipiniEntity.LockBeginTime);
            sqlBuilder.SetValue(tequipiniEntity.FieldYunPosPlanID, tequipiniEntity.YunPosPlanID);
            sqlBuilder.SetValue(tequipiniEntity.FieldBuyTicket, tequipiniEntity.BuyTicket);
            sqlBuilder.SetValue(tequipiniEntity.FieldGetTicket, tequipiniEntity.GetTicket);
            sqlBuilder.SetValue(tequipiniEntity.FieldWXPay, tequipiniEntity.WXPay);
            sqlBuilder.SetValue(tequipiniEntity.FieldAliPay, tequipiniEntity.AliPay);
            sqlBuilder.SetValue(tequipiniEntity.FieldCreditCardPay, tequipiniEntity.CreditCardPay);
            sqlBuilder.SetValue(tequipiniEntity.FieldTicketFind, tequipiniEntity.TicketFind);
            sqlBuilder.SetValue(tequipiniEntity.FieldAllocateLocker, tequipiniEntity.AllocateLocker);
            sqlBuilder.SetValue(tequipiniEntity.FieldResCount, tequipiniEntity.ResCount);
            sqlBuilder.SetValue(tequipiniEntity.FieldShowDes, tequipiniEntity.ShowDes);
            sqlBuilder.SetValue(tequipiniEntity.FieldUseHand, tequipiniEntity.UseHand);
            sqlBuilder.SetValue(tequipiniEntity.FieldLockerKeyType, tequipiniEntity.LockerKeyType);
            sqlBuilder.SetValue(tequipiniEntity.FieldNettype, tequipiniEntity.Nettype);
            sqlBuilder.SetValue(tequipiniEntity.FieldServerModel, tequipiniEntity.ServerModel);
            sqlBuilder.SetValue(tequipiniEntity.FieldChildCount, tequipiniEntity.ChildCount);
            //设备定时清理
            sqlBuilder.SetValue(tequipiniEntity.FieldTimeClear, tequipiniEntity.TimeClear);
            //设备定时清理时间间隔
            sqlBuilder.SetValue(tequipiniEntity.FieldTimeClearSpan, tequipiniEntity.TimeClearSpan);
            //车牌号
            sqlBuilder.SetValue(tequipiniEntity.FieldCarNumber, tequipiniEntity.CarNumber);
            //发动机代码
            sqlBuilder.SetValue(tequipiniEntity.FieldCarMakeNumber, tequipiniEntity.CarMakeNumber);
            //车辆型号
            sqlBuilder.SetValue(tequipiniEntity.FieldCarType, tequipiniEntity.CarType);
            //车辆座位数
            sqlBuilder.SetValue(tequipiniEntity.FieldCarSeatNumber, tequipiniEntity.CarSeatNumber);
            //MAC地址
            sqlBuilder.SetValue(tequipiniEntity.FieldMACAddr, tequipiniEntity.MACAddr);
            sqlBuilder.SetValue(tequipiniEntity.FieldLockerType, tequipiniEntity.LockerType);
            //健康信息
            sqlBuilder.SetValue(tequipiniEntity.FieldHeathinfo, tequipiniEntity.Heathinfo);
            //订单顺序
            sqlBuilder.SetValue(tequipiniEntity.FieldCaterOrder, tequipiniEntity.CaterOrder);
            //播放视频方式
            sqlBuilder.SetValue(tequipiniEntity.FieldPlayVedioType, tequipiniEntity.PlayVedioType);
            //自动登陆
            sqlBuilder.SetValue(tequipiniEntity.FieldAutoLogON, tequipiniEntity.AutoLogON);
            //绑卡
            sqlBuilder.SetValue(tequipiniEntity.FieldBindUser, tequipiniEntity.BindUser);
        }

        /// <summary>
        /// 删除一个实体
        ///</summary>
		///<param name="id">Id</param>
		public int Delete(int id)
        {
            // Wraps the Id in a one-element key-value array for the inherited Delete and returns
            // its result.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tequipiniEntity.FieldId, id) });
        }

        public string GetUpdateLog(tequipiniEntity newEntity)
        {
            // Reloads the stored row by the new entity's Id. A null Id becomes an empty string,
            // which int.Parse rejects with FormatException.
            var oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new System.Text.StringBuilder();
            // 实体不为空且类型相同
            if (oldEntity != null && oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Runs only when the reload gave an entity that does not equal the new one;
                // otherwise the result is an empty string. Every public property of the entity
                // type, audit fields included, is passed to BuildUpdateLog, and the pieces are
                // joined in property order.
                PropertyInfo[] newProperties = typeof(tequipiniEntity).GetProperties();
                for (int i = 0; i < newProperties.Length; i++)
                {
                    // 获取旧实体对应属性的值
                    object oldValue = newProperties[i].GetValue(oldEntity, null);
                    // 获取新实体对应属性的值
                    object newValue = newProperties[i].GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(newProperties[i].Name, newEntity.GetPropertyName(newProperties[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }

        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            var newEntity = new tequipiniEntity();
            // Reads the current stored value for the id and key through the inherited GetProperty.
            // The empty entity only supplies the display name for the key.
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            var oldEntity = GetEntity(id);
            StringBuilder updateLog = new System.Text.StringBuilder();
            object oldValue;
            object newValue;
            foreach (var parameter in parameters)
            {
                // The entity is loaded once for all keys. Each key must be a public property name
                // of tequipiniEntity, because an unknown key makes GetProperty return null and the
                // GetValue call throw NullReferenceException.
                oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
    }
}
