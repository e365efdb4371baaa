/*
 * Reads and writes user rows in the user-center database chosen by BaseSystemInfo. Each public
 * method opens its own helper through OpenUserCenterDb and disposes it in a using block, so no
 * connection outlives a call. AddUser builds the insert with SQLBuilder and reports its status
 * through out parameters. GetEntity looks a row up by key through BaseManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business
{
    /// <summary>
    /// 用户服务:读写用户中心的 BaseUser 表(按 BaseSystemInfo 的用户中心库类型与连接)
    /// </summary>
    public class UserService
    {
        /// <summary>
        /// Returns a helper that is already open; the caller owns it and must dispose it.
        /// </summary>
        private static IDbHelper OpenUserCenterDb()
        {
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, BaseSystemInfo.UserCenterDbConnection);
            dbHelper.Open();
            return dbHelper;
        }

        /// <summary>
        /// 添加用户,返回新用户主键
        /// </summary>
        public string AddUser(BaseUserEntity userEntity, out string statusCode, out string statusMessage)
        {
            using (IDbHelper dbHelper = OpenUserCenterDb())
            {
                SQLBuilder sqlBuilder = new SQLBuilder(dbHelper, true, true);
                // BeginInsert is given the key field as well as the table, and EndInsert's result
                // becomes the returned id as text.
                sqlBuilder.BeginInsert(BaseUserEntity.TableName, BaseUserEntity.FieldId);
                sqlBuilder.SetValue(BaseUserEntity.FieldCode, userEntity.Code);
                sqlBuilder.SetValue(BaseUserEntity.FieldUserName, userEntity.UserName);
                sqlBuilder.SetValue(BaseUserEntity.FieldRealName, userEntity.RealName);
                sqlBuilder.SetValue(BaseUserEntity.FieldQuickQuery, userEntity.QuickQuery);
                sqlBuilder.SetValue(BaseUserEntity.FieldRoleId, userEntity.RoleId);
                sqlBuilder.SetValue(BaseUserEntity.FieldSecurityLevel, userEntity.SecurityLevel);
                sqlBuilder.SetValue(BaseUserEntity.FieldUserPassword, userEntity.UserPassword);
                sqlBuilder.SetValue(BaseUserEntity.FieldLogOnCount, userEntity.LogOnCount);
                sqlBuilder.SetValue(BaseUserEntity.FieldIsStaff, userEntity.IsStaff);
                sqlBuilder.SetValue(BaseUserEntity.FieldUserOnLine, userEntity.UserOnLine);
                sqlBuilder.SetValue(BaseUserEntity.FieldIsVisible, userEntity.IsVisible);
                sqlBuilder.SetValue(BaseUserEntity.FieldIsAdmin, userEntity.IsAdmin);
                sqlBuilder.SetValue(BaseUserEntity.FieldTitle, userEntity.Title);
                sqlBuilder.SetValue(BaseUserEntity.FieldEnabled, userEntity.Enabled);
                sqlBuilder.SetValue(BaseUserEntity.FieldDeletionStateCode, userEntity.DeletionStateCode);
                sqlBuilder.SetValue(BaseUserEntity.FieldDescription, userEntity.Description);
                // CreateOn is set through SetDBNow, not from the entity.
                sqlBuilder.SetDBNow(BaseEntity.FieldCreateOn);
                string id = sqlBuilder.EndInsert().ToString();
                // The status is set only after EndInsert returns. If the insert throws, the
                // exception reaches the caller and no status is set.
                statusCode = StatusCode.OKAdd.ToString();
                // The message text comes from BaseManager and is looked up by the OKAdd code name.
                statusMessage = new BaseManager().GetStateMessage(statusCode);
                return id;
            }
        }

        /// <summary>
        /// 按主键取用户;没有时返回各项为空的实体
        /// </summary>
        public BaseUserEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            using (IDbHelper dbHelper = OpenUserCenterDb())
            {
                // BaseManager runs this single lookup against the open helper and the BaseUser
                // table.
                BaseManager manager = new BaseManager { DbHelper = dbHelper, UserInfo = userInfo, CurrentTableName = BaseUserEntity.TableName };
                DataTable dataTable = manager.GetDataTable(new KeyValuePair<string, object>(BaseUserEntity.FieldId, id));
                // When no row matches, an empty entity is returned instead of null, so callers
                // must test its fields, not the reference. When several rows match, only the first
                // is used.
                return dataTable.Rows.Count == 0 ? new BaseUserEntity() : new BaseUserEntity(dataTable.Rows[0]);
            }
        }
    }
}
