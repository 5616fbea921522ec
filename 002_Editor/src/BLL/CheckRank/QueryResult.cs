namespace Editor.BLL.CheckRank
{
    /// <summary>
    /// 一个关键词的排名查询结果：the rank found on the desktop page and on the mobile page, whether
    /// each page was read, the message when it was not, and the region queried.
    /// </summary>
    public class QueryResult
    {
        /// <summary>关键词ID</summary>
        public long KeyWordid { get; set; }

        /// <summary>查询地域</summary>
        public string RankRegion { get; set; }

        /// <summary>计算机端排名</summary>
        public string ResultPC { get; set; }

        /// <summary>移动端排名</summary>
        public string ResultMobile { get; set; }

        /// <summary>计算机端是否查询成功</summary>
        public bool PCStatus { get; set; }

        /// <summary>移动端是否查询成功</summary>
        public bool MoStatus { get; set; }

        /// <summary>计算机端错误信息</summary>
        public string PCErrormsg { get; set; }

        /// <summary>移动端错误信息</summary>
        public string MoErrormsg { get; set; }
    }
}
