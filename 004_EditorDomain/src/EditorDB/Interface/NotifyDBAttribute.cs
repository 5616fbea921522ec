using System;

namespace Editor.Domain.EditorDB.Interface
{
    /// <summary>
    /// 标注实体属性对应的数据库表、列及其唯一性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class NotifyDBAttribute : System.Attribute
    {
        public NotifyDBAttribute(string tableName, string columnName, EnumUnique unique)
        {
            this.TableName = tableName;
            this.ColumnName = columnName;
            this.Unique = unique;
        }

        /// <summary>
        /// 多列联合唯一时，同一组的列给出相同的组名
        /// </summary>
        public NotifyDBAttribute(string tableName, string columnName, EnumUnique unique, string group)
            : this(tableName, columnName, unique)
        {
            this.Group = group;
        }

        /// <summary>
        /// 联合唯一的组名
        /// </summary>
        public string Group { get; private set; }

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName { get; private set; }

        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName { get; private set; }

        /// <summary>
        /// 唯一性
        /// </summary>
        public EnumUnique Unique { get; private set; }
    }
}
