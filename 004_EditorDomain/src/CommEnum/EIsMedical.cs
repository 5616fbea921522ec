namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 创意是否资质
    /// </summary>
    public enum EIsMedical {
        
        /// <summary>
        /// 普通创意
        /// </summary>
        [AttachBinderData("普通创意")]
        Ordinary = 0,
        
        /// <summary>
        /// 八准创意
        /// </summary>
        [AttachBinderData("八准创意")]
        Medical = 1,
    }
}
