namespace Pro.EditorQH360Enterprise.Common
{
    /// <summary>
    /// 分享帐户信息
    /// </summary>
    public class AgentAccountModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string Pwd { get; set; }
    }
}
