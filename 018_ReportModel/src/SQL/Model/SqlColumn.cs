namespace Editor.Domain.SQL.Model
{
    /// <summary>
    /// Sql列配置
    /// </summary>
    public class SqlColumn
    {
        public SqlColumn()
        {
        }

        public SqlColumn(string aColumnName)
        {
            this._ColumnName = aColumnName;
        }

        /// <summary>
        /// Plain holder for a column and its table; it has no SQL rendering or equality of its own.
        /// </summary>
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
    }

}
