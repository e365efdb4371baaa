/*
 * Marks a property or field, at most once, with the database column it maps to and an optional
 * display name. The one-argument constructor leaves Description null.
 */
using System;

namespace DotNet.Business
{
    /// <summary>
    /// 实体属性对应的数据库列(列名、中文名)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class ColumnAttribute : Attribute
    {
        /// <summary>
        /// 列名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 中文名(显示名)
        /// </summary>
        public string Description { get; set; }

        public ColumnAttribute(string name)
        {
            this.Name = name;
        }

        public ColumnAttribute(string name, string description)
        {
            this.Name = name;
            this.Description = description;
        }
    }
}
