/*
 * Base for serializable entities. It holds the audit column names that every entity shares, and it
 * looks up a property's display label from its Column attribute, falling back to the property
 * name.
 */
using System;
using System.Reflection;

namespace DotNet.Business
{
    /// <summary>
    /// 实体基类
    /// </summary>
    [Serializable]
    public class BaseEntity
    {
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// 取属性的中文名(Column 特性的说明),没有说明时返回属性名
        /// </summary>
        /// <param name="propertyName">属性名</param>
        public string GetPropertyName(string propertyName)
        {
            // GetType() returns the runtime type, so a subclass's properties are found. An unknown
            // name, a missing attribute or an empty Description all fall through to returning the
            // name unchanged.
            PropertyInfo propertyInfo = this.GetType().GetProperty(propertyName);
            if (propertyInfo != null)
            {
                ColumnAttribute columnAttribute = (ColumnAttribute)Attribute.GetCustomAttribute(propertyInfo, typeof(ColumnAttribute));
                if (columnAttribute != null && !string.IsNullOrEmpty(columnAttribute.Description))
                {
                    return columnAttribute.Description;
                }
            }
            return propertyName;
        }
    }
}
