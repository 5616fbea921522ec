namespace Report.Bll.BCommons
{
    /// <summary>
    /// 发送邮件所需要的参数
    /// </summary>
  public  class EamilSendModel
    {
        /// <summary>
        /// 初始化 
        /// </summary>
        public EamilSendModel()
        {
            // HTML is the default body format, so plain-text senders must set this to false
            // explicitly.
            this.IsBodyHtml = true;

            // Settings start as empty strings rather than null, so string checks on an
            // unconfigured instance see empty values.
            this.SendEmailAddr = "";
            this.SendEmailPassword = "";
            this.SendHost = "";
            this.SendManTitle = "";
        }


        /// <summary>
        ///发送者邮箱地址
        /// </summary>
        public string SendEmailAddr;
        /// <summary>
        ///发送者邮箱密码——授权码密码
        /// </summary>
        public string SendEmailPassword;
        /// <summary>
        ///发送者host
        /// </summary>
        public string SendHost;
        /// <summary>
        ///发送者标题
        /// </summary>
        public string SendManTitle;
        /// <summary>
        /// 发送者邮箱端口 0表示不设置
        /// </summary>
        public int SendPort;
        /// <summary>
        /// 邮件是否启用Ssl加密连接
        /// </summary>
        public bool IsEnableSsl;
        /// <summary>
        /// 邮件正文是否为HTML格式
        /// </summary>
        public bool IsBodyHtml;

    }
}
