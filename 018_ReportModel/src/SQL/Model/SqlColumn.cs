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

        // The shared columns of the entity tables, as the entity pieces name them
        // (SqlColumn.UUID, ...): each a new column of that name, with no table.
        public static SqlColumn UUID { get { return new SqlColumn("UUID"); } }
        public static SqlColumn PlanUUID { get { return new SqlColumn("PlanUUID"); } }
        public static SqlColumn PlanID { get { return new SqlColumn("PlanID"); } }
        public static SqlColumn GroupUUID { get { return new SqlColumn("GroupUUID"); } }
        public static SqlColumn GroupID { get { return new SqlColumn("GroupID"); } }
        public static SqlColumn Name { get { return new SqlColumn("Name"); } }
        public static SqlColumn Price { get { return new SqlColumn("Price"); } }
        public static SqlColumn Tag { get { return new SqlColumn("Tag"); } }
        public static SqlColumn LocalStatus { get { return new SqlColumn("LocalStatus"); } }
        public static SqlColumn LastUpdateTime { get { return new SqlColumn("LastUpdateTime"); } }

        // A column named by its name alone (SqlColumn[] lists written as names: BKeyword.CopyTransferTasks).
        public static implicit operator SqlColumn(string aColumnName) { return new SqlColumn(aColumnName); }

        // The key column as BSeniorAtlas.BatchTasks names it (EEditorDBColumns.ID, with UUID, Tag, ... above).
        public static SqlColumn ID { get { return new SqlColumn("ID"); } }
    }

}
