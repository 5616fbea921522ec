namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 推广计划适用设备
    /// </summary>
    public enum EPlanDeviceType {
        
        /// <summary>
        /// 计算机+移动
        /// </summary>
        [AttachBinderData("计算机+移动")]
        All = 0,
        
        /// <summary>
        /// 仅移动
        /// </summary>
        [AttachBinderData("仅移动")]
        Mobile = 1,
    }
}
