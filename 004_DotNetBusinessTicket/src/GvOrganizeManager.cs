/*
 * Stores organization records in one table and reads them back through the inherited GetDataTable
 * and GetProperty. Writes are built column by column in a SQLBuilder. AddEntity and UpdateEntity
 * share SetEntity for the business columns and differ only in how they handle the key and the
 * audit columns. AddEntity chooses how the key is produced from the Identity and ReturnId flags
 * together with the database type. The GetUpdateLog overloads read the stored values and compare
 * them with the incoming ones, so they run before the matching write while the row still holds its
 * old values.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 组织机构
    /// </summary>
    public class GvOrganizeManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GvOrganizeManager()
        {
            // CurrentTableName is the target of every insert and update built here, and it also
            // feeds the sequence names derived in AddEntity. PrimaryKey is set to the Id column
            // name.
            CurrentTableName = GvOrganizeEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param>
        public GvOrganizeManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this()
        {
            // No connection is opened here; every SQLBuilder created later uses this helper as
            // given. UserInfo may be null, and then AddEntity and UpdateEntity skip the user
            // columns of the audit fields and write only the timestamps.
            this.DbHelper = dbHelper;
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 通过{Id}获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public GvOrganizeEntity GetEntity(string id)
        {
            // The id is parsed as an integer before it is used as the filter. A non-numeric string
            // throws FormatException and null throws ArgumentNullException, in both cases before
            // any query runs.
            return new GvOrganizeEntity(GetDataTable(new KeyValuePair<string, object>(GvOrganizeEntity.FieldId, int.Parse(id))));
        }

        /// <summary>
        /// 通过Code获取实体
        /// </summary>
        /// <param name="code">编码</param>
        public GvOrganizeEntity GetEntityByCode(string code)
        {
            return new GvOrganizeEntity(GetDataTable(new KeyValuePair<string, object>(GvOrganizeEntity.FieldCode, code)));
        }

        /// <summary>
        /// 插入一行.
        /// </summary>
        /// <returns>主键{Id}</returns>
        public string AddEntity(GvOrganizeEntity gvOrganizeEntity)
        {
            // This stays empty unless one of two paths fills it: the sequence lookup for Oracle or
            // DB2, or the value EndInsert returns for SQL Server or Access. Every other path
            // returns an empty string.
            string result = string.Empty;
            // A missing or zero sort code is replaced from a sequence named after the table, so a
            // caller that wants a specific order must supply a non-zero value.
            if (!gvOrganizeEntity.SortCode.HasValue || gvOrganizeEntity.SortCode.Value == 0)
            {
                gvOrganizeEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, GvOrganizeEntity.FieldId);
            // With Identity off, the entity's own Id is written unchanged, so the caller has to
            // supply a unique value.
            if (!Identity)
            {
                sqlBuilder.SetValue(GvOrganizeEntity.FieldId, gvOrganizeEntity.Id);
            }
            else if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
            {
                if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    sqlBuilder.SetFormula(GvOrganizeEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                {
                    sqlBuilder.SetFormula(GvOrganizeEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                }
            }
            else if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
            {
                if (gvOrganizeEntity.Id == null)
                {
                    BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                    result = baseSequenceManager.GetSequence(CurrentTableName);
                    gvOrganizeEntity.Id = int.Parse(result);
                }
                sqlBuilder.SetValue(GvOrganizeEntity.FieldId, gvOrganizeEntity.Id);
            }
            SetEntity(sqlBuilder, gvOrganizeEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(GvOrganizeEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(GvOrganizeEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Both the creation and the modification timestamps come from the database clock
            // through SetDBNow, not from the application server.
            sqlBuilder.SetDBNow(GvOrganizeEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(GvOrganizeEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(GvOrganizeEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(GvOrganizeEntity.FieldModifiedOn);
            // For SQL Server and Access with Identity on, no Id was set above, so the key is
            // whatever EndInsert returns, converted to text.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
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
        /// 通过Id更新记录.
        /// </summary>
        /// <returns>影响的行数.</returns>
        public int UpdateEntity(GvOrganizeEntity gvOrganizeEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Only the business columns and the modification audit fields are written here. The
            // creation columns keep the values AddEntity stored.
            SetEntity(sqlBuilder, gvOrganizeEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(GvOrganizeEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(GvOrganizeEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(GvOrganizeEntity.FieldModifiedOn);
            // The match is on Id alone; if no row has that Id, nothing changes and the returned
            // count is 0.
            sqlBuilder.SetWhere(GvOrganizeEntity.FieldId, gvOrganizeEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL语句生成器</param>
        /// <param name="gvOrganizeEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, GvOrganizeEntity gvOrganizeEntity)
        {
            // Insert and update both use this column list, so a new column must be added here to
            // be written by either of them. Id and the audit fields are not part of it; the
            // callers set those.
            sqlBuilder.SetValue(GvOrganizeEntity.FieldCode, gvOrganizeEntity.Code);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldFullname, gvOrganizeEntity.Fullname);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldCategoryId, gvOrganizeEntity.CategoryId);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldCountry, gvOrganizeEntity.Country);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldProvinceId, gvOrganizeEntity.ProvinceId);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldCityId, gvOrganizeEntity.CityId);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldAreaId, gvOrganizeEntity.AreaId);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldAddress, gvOrganizeEntity.Address);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldPhone, gvOrganizeEntity.Phone);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldFax, gvOrganizeEntity.Fax);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldPostcode, gvOrganizeEntity.Postcode);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldEMail, gvOrganizeEntity.EMail);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldOpenTime, gvOrganizeEntity.OpenTime);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldCharges, gvOrganizeEntity.Charges);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldChargesPhone, gvOrganizeEntity.ChargesPhone);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldLinkman, gvOrganizeEntity.Linkman);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldLinkmanPhone, gvOrganizeEntity.LinkmanPhone);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldSortCode, gvOrganizeEntity.SortCode);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldDeletionStateCode, gvOrganizeEntity.DeletionStateCode);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldEnabled, gvOrganizeEntity.Enabled);
            sqlBuilder.SetValue(GvOrganizeEntity.FieldDescription, gvOrganizeEntity.Description);
        }

        /// <summary>
        /// 获取更新日志 方便调用
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(GvOrganizeEntity newEntity)
        {
            // The stored row is loaded by the new entity's Id, so the entity must carry a numeric
            // Id that exists in the table.
            GvOrganizeEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // When Equals reports the two entities equal, the result is an empty string. Otherwise
            // every public property is passed to BuildUpdateLog with its stored and new value, and
            // the pieces are joined in reflection order.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                foreach (PropertyInfo info in typeof(GvOrganizeEntity).GetProperties())
                {
                    object oldValue = info.GetValue(oldEntity, null);
                    object newValue = info.GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(info.Name, oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 获取更新日志 方便调用
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The old value is read from the database column named by the key, so the key here
            // must be a column name.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志 方便调用
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            GvOrganizeEntity entity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Unlike the single-pair overload, this one looks up a property on the loaded
                // entity, so each key must match a public property name exactly. An unknown name
                // makes GetProperty return null, and GetValue then throws NullReferenceException.
                object oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldValue, newValue));
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 添加对象
        /// </summary>
        /// <param name="organizeEntity"></param>
        /// <param name="statusCode"></param>
        /// <returns></returns>
        public string Add(GvOrganizeEntity organizeEntity, out string statusCode)
        {
            // Both flags stay changed on this instance, so later AddEntity calls on the same
            // manager also write the caller's Id. With Identity false, AddEntity leaves its result
            // empty, so the key to use afterwards is the one already on the entity.
            Identity = false;
            ReturnId = true;
            string result = AddEntity(organizeEntity);
            // statusCode is always OKAdd when AddEntity returns; a failure surfaces as an
            // exception instead.
            statusCode = StatusCode.OKAdd.ToString();
            return result;
        }
    }
}
