namespace Editor.DalSQLite
{
    /// <summary>
    /// SQLite 语句配置
    /// </summary>
    public static class DBConfig
    {
        /// <summary>
        /// 语句结束符: ends each statement that the table classes build; a command holding only
        /// this text runs nothing.
        /// </summary>
        public const string SQLite逗号分隔符截取字符 = ";";
    }
}
