namespace Editor.Domain.Com
{
    /// <summary>
    /// 打开数据库的结果 (DBHelper.Connect)
    /// </summary>
    public enum OpenDBResult
    {
        Success,
        Failure
    }
}
