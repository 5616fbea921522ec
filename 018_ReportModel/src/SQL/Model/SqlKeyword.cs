/*
 * Supplies SQL keyword text as static readonly strings and a sort item that renders itself as an
 * ORDER BY fragment. SqlSort quotes the column in backticks, prefixes the table when one is set,
 * and appends the name of its Order value. Its Equals and GetHashCode both run through that text,
 * so two instances act as the same key in hash sets and dictionaries whenever they render alike.
 */
using System;

namespace Editor.Domain.SQL.Model
{
    /// <summary>
    /// SQL关键字
    /// </summary>
    public class SqlKeyword
    {
        /// <summary>
        /// 查询
        /// </summary>
        public static readonly string SELECT = "SELECT";
        /// <summary>
        /// 删除
        /// </summary>
        public static readonly string DELETEFROM = "DELETE FROM";
        /// <summary>
        /// 插入
        /// </summary>
        public static readonly string INSERTINTO = "INSERT INTO";
        /// <summary>
        /// 替换
        /// </summary>
        public static readonly string REPLACEINTO = "REPLACE INTO";
        /// <summary>
        /// 设置值
        /// </summary>
        public static readonly string VALUES = "VALUES";
        /// <summary>
        /// 更新
        /// </summary>
        public static readonly string UPDATE = "UPDATE";
        /// <summary>
        /// 设置
        /// </summary>
        public static readonly string SET = "SET";
        /// <summary>
        /// 来自
        /// </summary>
        public static readonly string FROM = "FROM";
        /// <summary>
        /// 筛选
        /// </summary>
        public static readonly string WHERE = "WHERE";
        /// <summary>
        /// 分组
        /// </summary>
        public static readonly string GROUPBY = "GROUP BY";
        /// <summary>
        /// 排序
        /// </summary>
        public static readonly string ORDERBY = "ORDER BY";
        /// <summary>
        /// 之间
        /// </summary>
        public static readonly string BETWEEN = "BETWEEN";
        /// <summary>
        /// 和
        /// </summary>
        public static readonly string AND = "AND";
        /// <summary>
        /// 或
        /// </summary>
        public static readonly string OR = "OR";
        /// <summary>
        /// 包含
        /// </summary>
        public static readonly string IN = "IN";
    }




    /// <summary>
    /// Sql数据库排序配置
    /// </summary>
    public class SqlSort
    {
        private string _TableName;
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName { get { return this._TableName; } set { this._TableName = value; } }

        private string _ColumnName;
        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName { get { return this._ColumnName; } set { this._ColumnName = value; } }

        /// <summary>
        /// ToString of an enum gives the member's name, or its number for a value with no named
        /// member, so that text lands in the SQL as written.
        /// </summary>
        private Enum.ESqlOrder _Order;
        /// <summary>
        /// 排序方式
        /// </summary>
        public Enum.ESqlOrder Order { get { return this._Order; } set { this._Order = value; } }


        public override string ToString()
        {
            // A missing or empty column renders as empty, dropping the order as well.
            if (string.IsNullOrEmpty(this.ColumnName)) return string.Empty;

            // Example: column Day with no table renders as `Day` followed by a space and the Order
            // name; a null and an empty TableName render the same and so compare equal.
            if (string.IsNullOrEmpty(this.TableName))
                return "`" + this.ColumnName + "` " + this.Order.ToString();
            else
                return "`" + this.TableName + "`.`" + this.ColumnName + "` " + this.Order.ToString();
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The exact-type test means an instance of a class derived from SqlSort never equals a
            // plain SqlSort, even with identical text.
            if (obj == null || typeof(SqlSort) != obj.GetType())
            { return false; }

            if (this.ToString() == obj.ToString())
                return true;
            else
                return false;
        }
    }
}
