namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 登陆账户类型
    /// </summary>
    public enum EAccountLoginType {
        
        /// <summary>
        /// 客服
        /// </summary>
        [AttachBinderData("客服")]
        Client = 0,
        
        /// <summary>
        /// 代理商
        /// </summary>
        [AttachBinderData("代理商")]
        Manager = 1,
    }
}
