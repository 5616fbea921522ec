namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 账户的平台类型
    /// </summary>
    public enum EPlatformType {
        
        /// <summary>
        /// 360点睛
        /// </summary>
        [AttachBinderData("360点睛")]
        QH360 = 0,
        
        /// <summary>
        /// Baidu百度
        /// </summary>
        [AttachBinderData("Baidu百度")]
        Baidu = 1,
        
        /// <summary>
        /// Shenma神马
        /// </summary>
        [AttachBinderData("Shenma神马")]
        Shenma = 2,
        
        /// <summary>
        /// Sogou搜狗
        /// </summary>
        [AttachBinderData("Sogou搜狗")]
        Sogou = 3,
    }
}
