namespace Report.Model
{
    /// <summary>
    /// 常量定义
    /// </summary>
    public class DEF
    {
        /// <summary>
        /// SQL LIKE 通配符
        /// </summary>
        public const string SqlLike = "%";
    }
}
