namespace Editor.DalSQLite
{
    /// <summary>
    /// SQL语句片段: the keywords that the table classes put together into their commands.
    /// </summary>
    public static class SqlStatement
    {
        /// <summary>
        /// 删除表中的行（后接表名）
        /// </summary>
        public const string DeleteTable = "DELETE FROM ";

        /// <summary>
        /// 条件（后接条件）
        /// </summary>
        public const string Where = " WHERE ";

        /// <summary>
        /// 语句结束
        /// </summary>
        public const string EndStatement = ";";
    }
}
