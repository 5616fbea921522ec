/*
 * Describes one column to group by and renders it as a backtick-quoted identifier, optionally
 * table-qualified; equality and hashing both use that rendered text.
 */
namespace Editor.Domain.SQL.Model
{
    /// <summary>
    /// Sql分组配置
    /// </summary>
    public class SqlGroup
    {
        private string _ColumnName;
        /// <summary>
        /// 字段名
        /// </summary>
        public string ColumnName { get { return this._ColumnName; } set { this._ColumnName = value; } }

        private string _TableName;
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName { get { return this._TableName; } set { this._TableName = value; } }


        public override string ToString()
        {
            // An empty or null column yields an empty string whatever the table, so all such
            // groups compare equal.
            if (string.IsNullOrEmpty(this.ColumnName)) return string.Empty;

            // Example: table Report and column Day give `Report`.`Day`; with no table the result
            // is only `Day`.
            if (string.IsNullOrEmpty(this.TableName))
                return "`" + this.ColumnName + "`";
            else
                return "`" + this.TableName + "`.`" + this.ColumnName + "`";
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || typeof(SqlGroup) != obj.GetType())
            { return false; }

            if (this.ToString() == obj.ToString())
                return true;
            else
                return false;
        }
    }
}
