/*
 * User record from the BaseUser table. Each column has a static name constant and a matching
 * property tagged with a Column attribute. The DataRow constructor fills the properties through
 * GetFrom, which lets BaseManager.GetList<BaseUserEntity> turn a query result into entities
 * whatever subset of columns was selected. Integer columns are nullable, so a column missing from
 * the row stays distinguishable from a stored value.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business
{
    /// <summary>
    /// 用户(用户中心 BaseUser 表)
    /// </summary>
    [Serializable]
    public class BaseUserEntity : BaseEntity
    {
        /// <summary>
        /// These names are static, so they can be used in SQL conditions without an instance, e.g.
        /// as the keys of condition pairs passed to BaseManager.
        /// </summary>
        [NonSerialized]
        public static string TableName = "BaseUser";

        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldUserName = "UserName";
        [NonSerialized]
        public static string FieldRealName = "RealName";
        [NonSerialized]
        public static string FieldQuickQuery = "QuickQuery";
        [NonSerialized]
        public static string FieldRoleId = "RoleId";
        [NonSerialized]
        public static string FieldSecurityLevel = "SecurityLevel";
        [NonSerialized]
        public static string FieldUserPassword = "UserPassword";
        [NonSerialized]
        public static string FieldLogOnCount = "LogOnCount";
        [NonSerialized]
        public static string FieldIsStaff = "IsStaff";
        [NonSerialized]
        public static string FieldUserOnLine = "UserOnLine";
        [NonSerialized]
        public static string FieldIsVisible = "IsVisible";
        [NonSerialized]
        public static string FieldIsAdmin = "IsAdmin";
        [NonSerialized]
        public static string FieldTitle = "Title";
        /// <summary>
        /// These are the same strings as BaseManager.FieldEnabled and FieldDeletionStateCode, the
        /// columns that SetDeleted writes to.
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// Leaves every property null.
        /// </summary>
        public BaseUserEntity()
        {
        }

        /// <summary>
        /// Needed by BaseManager.GetList&lt;T&gt;, which calls this constructor through
        /// Activator.CreateInstance for each row.
        /// </summary>
        public BaseUserEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// 从数据行读取(行中缺少的列保持为空)
        /// </summary>
        public BaseUserEntity GetFrom(DataRow dataRow)
        {
            // Each column is read only if the row's table has it, so a query selecting just Id and
            // RealName leaves all other properties null. Calling GetFrom again overwrites earlier
            // values with null for missing columns, and it returns this so the call can be
            // chained.
            DataColumnCollection columns = dataRow.Table.Columns;
            this.Id = columns.Contains(FieldId) ? BaseBusinessLogic.ConvertToString(dataRow[FieldId]) : null;
            this.Code = columns.Contains(FieldCode) ? BaseBusinessLogic.ConvertToString(dataRow[FieldCode]) : null;
            this.UserName = columns.Contains(FieldUserName) ? BaseBusinessLogic.ConvertToString(dataRow[FieldUserName]) : null;
            this.RealName = columns.Contains(FieldRealName) ? BaseBusinessLogic.ConvertToString(dataRow[FieldRealName]) : null;
            this.QuickQuery = columns.Contains(FieldQuickQuery) ? BaseBusinessLogic.ConvertToString(dataRow[FieldQuickQuery]) : null;
            this.RoleId = columns.Contains(FieldRoleId) ? BaseBusinessLogic.ConvertToString(dataRow[FieldRoleId]) : null;
            // Integer columns go through ConvertToInt and are wrapped in int?, so only a missing
            // column yields null, never a stored value.
            this.SecurityLevel = columns.Contains(FieldSecurityLevel) ? new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldSecurityLevel])) : null;
            this.UserPassword = columns.Contains(FieldUserPassword) ? BaseBusinessLogic.ConvertToString(dataRow[FieldUserPassword]) : null;
            this.LogOnCount = columns.Contains(FieldLogOnCount) ? new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldLogOnCount])) : null;
            this.IsStaff = columns.Contains(FieldIsStaff) ? new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldIsStaff])) : null;
            this.UserOnLine = columns.Contains(FieldUserOnLine) ? new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldUserOnLine])) : null;
            this.IsVisible = columns.Contains(FieldIsVisible) ? new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldIsVisible])) : null;
            this.IsAdmin = columns.Contains(FieldIsAdmin) ? new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldIsAdmin])) : null;
            this.Title = columns.Contains(FieldTitle) ? BaseBusinessLogic.ConvertToString(dataRow[FieldTitle]) : null;
            this.Enabled = columns.Contains(FieldEnabled) ? new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled])) : null;
            this.DeletionStateCode = columns.Contains(FieldDeletionStateCode) ? new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode])) : null;
            this.Description = columns.Contains(FieldDescription) ? BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]) : null;
            return this;
        }

        /// <summary>
        /// BaseEntity.GetPropertyName reads the Description of these attributes to label a
        /// property, and returns the property name when the Description is empty.
        /// </summary>
        [Column("Id", "主键")]
        public string Id { get; set; }

        [Column("Code", "编号")]
        public string Code { get; set; }

        [Column("UserName", "登录名")]
        public string UserName { get; set; }

        [Column("RealName", "姓名")]
        public string RealName { get; set; }

        [Column("QuickQuery", "快速查询")]
        public string QuickQuery { get; set; }

        [Column("RoleId", "默认角色")]
        public string RoleId { get; set; }

        /// <summary>
        /// null means the SecurityLevel column was not in the source row.
        /// </summary>
        [Column("SecurityLevel", "安全级别")]
        public int? SecurityLevel { get; set; }

        /// <summary>
        /// Holds whatever the UserPassword column contains; GetFrom copies it as text like the
        /// other string columns.
        /// </summary>
        [Column("UserPassword", "密码")]
        public string UserPassword { get; set; }

        [Column("LogOnCount", "登录次数")]
        public int? LogOnCount { get; set; }

        [Column("IsStaff", "是否员工")]
        public int? IsStaff { get; set; }

        [Column("UserOnLine", "是否在线")]
        public int? UserOnLine { get; set; }

        [Column("IsVisible", "是否显示")]
        public int? IsVisible { get; set; }

        [Column("IsAdmin", "是否管理员")]
        public int? IsAdmin { get; set; }

        [Column("Title", "职称")]
        public string Title { get; set; }

        /// <summary>
        /// SetDeleted with changeEnabled writes 0 to this column.
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled { get; set; }

        /// <summary>
        /// BaseManager.SetDeleted writes 1 here, and the row itself is kept.
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode { get; set; }

        [Column("Description", "描述")]
        public string Description { get; set; }
    }
}
