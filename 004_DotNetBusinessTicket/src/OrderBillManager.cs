/*
 * Maps order bill records between OrderBillEntity objects and a database table. Inserts and
 * updates are built with SQLBuilder, and BaseManager's filtered GetDataTable, GetProperty and
 * Delete serve reads and deletes. Add and Update are pass-throughs to AddEntity and UpdateEntity,
 * and both share the private SetEntity for the business columns before adding audit columns.
 * AddEntity picks how the Id column is produced from the Identity and ReturnId flags and the
 * database type, and may write a drawn key back into the entity. The GetUpdateLog overloads reload
 * the stored order and feed old and new values to BuildUpdateLog, concatenating the results.
 */
using System;
using System.Text;
using System.Data;

using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.Ticket
{
	/// <summary>
	/// 订单操作类
	/// </summary>
	public class OrderBillManager : BaseManager, IBaseManager
	{
        #region 构造函数
        public OrderBillManager()
		{
			// The parameterless constructor fixes the default table from OrderBillEntity and the
			// key column name Id. Constructors chaining through this() get both.
			CurrentTableName = OrderBillEntity.TableName;
			PrimaryKey = "Id";
		}

	    /// <summary>
	    /// This constructor skips this(), so it sets only the table name and leaves PrimaryKey
	    /// unassigned by this class.
	    /// </summary>
	    public OrderBillManager(string tableName)
        {
			CurrentTableName = tableName;
	    }

		public OrderBillManager(IDbHelper dbHelper) : this()
		{
			DbHelper = dbHelper;
		}

        public OrderBillManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        public OrderBillManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// Runs this(), then this(dbHelper), then this body, so the default table name is
        /// overwritten by tableName while PrimaryKey keeps the value Id.
        /// </summary>
        public OrderBillManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }
		#endregion

		#region public string Add(OrderBillEntity orderBillEntity) 新增对象
        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="orderBillEntity">对象实体</param>
		public string Add(OrderBillEntity orderBillEntity)
		{
			return AddEntity(orderBillEntity);
		}

        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="orderBillEntity">对象实体</param>
        /// <param name="identity">是否自增</param>
        /// <param name="returnId">是否返回主键</param>
        public string Add(OrderBillEntity orderBillEntity, bool identity, bool returnId)
        {
            // The flags are written to the manager itself, so they persist for any later Add or
            // AddEntity call on this instance, not just this one.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(orderBillEntity);
        }
		#endregion

		#region public int Update(OrderBillEntity orderBillEntity) 修改对象
        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="orderBillEntity">对象实体</param>
		public int Update(OrderBillEntity orderBillEntity)
		{
			return UpdateEntity(orderBillEntity);
		}
		#endregion

        #region public OrderBillEntity GetEntity(string id) 凭ID获取对象
        /// <summary>
        /// 凭ID获取对象
        /// </summary>
        /// <param name="id">ID值</param>
        /// <returns>对象实体</returns>
        public OrderBillEntity GetEntity(string id)
        {
            // int.Parse rejects null, non-numeric and out-of-range text with an exception, so
            // callers must pass a decimal integer string.
            return GetEntity(int.Parse(id));
        }
        #endregion

		#region public OrderBillEntity GetEntity(int id) 凭ID获取对象
        /// <summary>
        /// 凭ID获取对象
        /// </summary>
        /// <param name="id">ID值</param>
        /// <returns>对象实体</returns>
		public OrderBillEntity GetEntity(int id)
		{
			// Queries rows whose Id equals the given value and lets the OrderBillEntity
			// constructor build the entity from that DataTable.
			OrderBillEntity orderBillEntity = new OrderBillEntity(GetDataTable(new KeyValuePair<string, object>(OrderBillEntity.FieldId, id)));
			return orderBillEntity;
		}
		#endregion

        #region public OrderBillEntity GetEntityByCode(string code) 凭编码获取对象
        /// <summary>
        /// 凭编码获取对象
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>对象实体</returns>
        public OrderBillEntity GetEntityByCode(string code)
        {
            // Same pattern as the Id lookup, but the filter is on the Code column.
            OrderBillEntity orderBillEntity = new OrderBillEntity(GetDataTable(new KeyValuePair<string, object>(OrderBillEntity.FieldCode, code)));
            return orderBillEntity;
        }
        #endregion

        #region public string AddEntity(OrderBillEntity orderBillEntity) 新增对象
        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="orderBillEntity">对象实体</param>
		public string AddEntity(OrderBillEntity orderBillEntity)
		{
            // newID is what the method returns. It remains empty unless an Oracle or Firebird
            // sequence value is drawn, or SQL Server or MySQL returns a value from EndInsert.
            string newID = string.Empty;

            // A SortCode of null or 0 is treated as missing and filled from BaseClass.GetSequence
            // for this table. That call runs on its own user-center connection, not on DbHelper.
            if (orderBillEntity.SortCode == null || orderBillEntity.SortCode == 0)
            {
                orderBillEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, OrderBillEntity.FieldId);
            // With Identity off, the entity's own Id is inserted unchanged, so the caller must
            // supply it.
            if (!Identity)
            {
				sqlBuilder.SetValue(OrderBillEntity.FieldId, orderBillEntity.Id); //主键
            }
            else
            {
                // This path handles Identity on, ReturnId off, on Oracle or Firebird. The key
                // becomes a SQL sequence expression built from SEQ_ and the upper-cased table
                // name, evaluated by the database, and the method returns an empty string. For a
                // table named bill that is SEQ_BILL.NEXTVAL on Oracle or NEXT VALUE FOR SEQ_BILL
                // on Firebird.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Firebird))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
						sqlBuilder.SetFormula(OrderBillEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Firebird)
                    {
						sqlBuilder.SetFormula(OrderBillEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Given the outer else, this test is true only for Identity with ReturnId on
                    // Oracle or Firebird. SQL Server, MySQL and other types skip it and insert no
                    // Id value.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Firebird))
                    {
                        // When the entity has no Id, one is drawn from BaseSequenceManager on this
                        // DbHelper and stored into the caller's entity. A drawn "108" gives the
                        // entity Id 108, writes 108 as the key and returns "108". A preset Id is
                        // written unchanged and newID stays empty.
                        if (orderBillEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(newID))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                newID = sequenceManager.GetSequence(CurrentTableName);
                            }
                            orderBillEntity.Id = int.Parse(newID);
                        }
						sqlBuilder.SetValue(OrderBillEntity.FieldId, orderBillEntity.Id); //主键, 新插入的时候， 这个Id是返回的最大的id。
                    }
                }
            }
			SetEntity(sqlBuilder, orderBillEntity);
			//新增
            if (UserInfo != null)
            {
			    sqlBuilder.SetValue(OrderBillEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(OrderBillEntity.FieldCreateBy, UserInfo.RealName);
            }
			// CreateOn is filled by SetDBNow on every insert, while the create user id and name
			// are added only when UserInfo is set.
			sqlBuilder.SetDBNow(OrderBillEntity.FieldCreateOn);
            //修改
            if (UserInfo != null)
            {
				sqlBuilder.SetValue(OrderBillEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(OrderBillEntity.FieldModifiedBy, UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(OrderBillEntity.FieldModifiedOn);
            // For SQL Server or MySQL with Identity, the value returned by EndInsert is turned
            // into text and becomes the returned id. Everywhere else EndInsert is still called,
            // but its result is ignored.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                newID = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return newID;
		}
		#endregion

		#region public int UpdateEntity(OrderBillEntity orderBillEntity) 修改对象
        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="orderBillEntity">对象实体</param>
		public int UpdateEntity(OrderBillEntity orderBillEntity)
		{
            // Updates need no key generation, so the builder gets only DbHelper and none of the
            // Identity or ReturnId flags.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			// Reuses the insert column list, so every business column, null or not, is overwritten
			// with the entity's current values. CreateOn and the create user columns stay as they
			// were.
			SetEntity(sqlBuilder, orderBillEntity);
			//修改
            if (UserInfo != null)
            {
				sqlBuilder.SetValue(OrderBillEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(OrderBillEntity.FieldModifiedBy, UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(OrderBillEntity.FieldModifiedOn);
			// The target row is identified solely by the entity's Id, and EndUpdate's integer
			// result is returned unchanged.
			sqlBuilder.SetWhere(OrderBillEntity.FieldId, orderBillEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		#endregion

		#region private void SetEntity(SQLBuilder sqlBuilder, OrderBillEntity orderBillEntity) 设置对象实体
        /// <summary>
        /// 设置对象实体
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="orderBillEntity">对象实体</param>
		private void SetEntity(SQLBuilder sqlBuilder, OrderBillEntity orderBillEntity)
		{
            // This single column list is shared by insert and update, so a new OrderBillEntity
            // field must be added here to be stored. TicketNum, Price and BillMoney are written
            // exactly as given, and no total is derived from them here.
            sqlBuilder.SetValue(OrderBillEntity.FieldCode, orderBillEntity.Code); // 代码
            sqlBuilder.SetValue(OrderBillEntity.FieldBillCode, orderBillEntity.BillCode); // 订单号
            sqlBuilder.SetValue(OrderBillEntity.FieldTicketId, orderBillEntity.TicketId); // 票务类型
            sqlBuilder.SetValue(OrderBillEntity.FieldRuleId, orderBillEntity.RuleId); // 特殊处理
            sqlBuilder.SetValue(OrderBillEntity.FieldMemberId, orderBillEntity.MemberId); // 用户
            sqlBuilder.SetValue(OrderBillEntity.FieldBillType, orderBillEntity.BillType); // 订单类型
            sqlBuilder.SetValue(OrderBillEntity.FieldPayState, orderBillEntity.PayState); // 付款状态
            sqlBuilder.SetValue(OrderBillEntity.FieldContact, orderBillEntity.Contact); // 联系人
            sqlBuilder.SetValue(OrderBillEntity.FieldContactMobile, orderBillEntity.ContactMobile); // 联系人电话
            sqlBuilder.SetValue(OrderBillEntity.FieldTicketNum, orderBillEntity.TicketNum); // 票务个数
            sqlBuilder.SetValue(OrderBillEntity.FieldPrice, orderBillEntity.Price); // 价格(分)
            sqlBuilder.SetValue(OrderBillEntity.FieldBillMoney, orderBillEntity.BillMoney); // 订单总价
            sqlBuilder.SetValue(OrderBillEntity.FieldBillDate, orderBillEntity.BillDate); // 订单日期
            sqlBuilder.SetValue(OrderBillEntity.FieldApplyDate, orderBillEntity.ApplyDate); // 预订日期
            sqlBuilder.SetValue(OrderBillEntity.FieldVerifyCode, orderBillEntity.VerifyCode); // 验证码
            sqlBuilder.SetValue(OrderBillEntity.FieldSortCode, orderBillEntity.SortCode); // 显示顺序
            sqlBuilder.SetValue(OrderBillEntity.FieldDeletionStateCode, orderBillEntity.DeletionStateCode); // 删除标记
            sqlBuilder.SetValue(OrderBillEntity.FieldEnabled, orderBillEntity.Enabled); // 有效
            sqlBuilder.SetValue(OrderBillEntity.FieldDescription, orderBillEntity.Description); // 说明
		}
		#endregion

        #region public int Delete(int id) 删除对象
        /// <summary>
        /// 删除对象
        /// </summary>
        /// <param name="id">ID值</param>
        public int Delete(int id)
        {
            // Removes rows through BaseManager's Delete using an Id filter, returning its integer
            // result.
            return Delete(new KeyValuePair<string, object>(OrderBillEntity.FieldId, id));
        }
        #endregion 

        #region public string GetUpdateLog(OrderBillEntity newEntity) 修改日志
		/// <summary>
        /// 修改日志
		/// </summary>
        /// <param name="newEntity">新对象</param>
        public string GetUpdateLog(OrderBillEntity newEntity)
		{
			// Reloads the stored order by formatting the new entity's Id as text and parsing it
			// back in GetEntity(string).
			OrderBillEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder result = new StringBuilder();
			// Returns an empty string if the runtime types differ or if Equals says both entities
			// match. A per-property log is built only when both checks pass.
			if (oldEntity.GetType() == newEntity.GetType())
			{
				if (!oldEntity.Equals(newEntity))
				{
					// Uses the public properties of OrderBillEntity, not the runtime subtype, and
					// concatenates BuildUpdateLog output for every property. The order is whatever
					// GetProperties yields, which reflection does not fix.
					System.Reflection.PropertyInfo[] properyInfos = typeof(OrderBillEntity).GetProperties();
					for (int i = 0; i < properyInfos.Length; i++)
					{
						object oldValue = properyInfos[i].GetValue(oldEntity, null);
						object newValue = properyInfos[i].GetValue(newEntity, null);
						result.Append(BuildUpdateLog(properyInfos[i].Name, oldValue, newValue));
					}
				}
			}
			return result.ToString();
		}
		#endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter) 修改日志
        /// <summary>
        /// 获取修改的日志
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="parameter">一个值对</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The key is passed as a stored column name to GetProperty along with the id. The list
            // overload below instead looks the key up as an entity property.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldValue, newValue);
        }
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 修改日志
        /// <summary>
        /// 获取修改的日志
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="parameters">参数列表</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the order once and reads each old value by reflection on its type. A key that
            // matches no public property yields a null PropertyInfo, so the GetValue call throws.
            // An empty parameter list returns an empty string.
            OrderBillEntity oldEntity = GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                result.Append(BuildUpdateLog(parameter.Key, oldValue, newValue));
            }
            return result.ToString();
        }
        #endregion
	}
}
