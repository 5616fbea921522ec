namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 排名类型
    /// </summary>
    public enum EPostionType {
        
        /// <summary>
        /// 左
        /// </summary>
        [AttachBinderData("左")]
        Left = 10,
        
        /// <summary>
        /// 右
        /// </summary>
        [AttachBinderData("右")]
        Right = 20,
        
        /// <summary>
        /// 无
        /// </summary>
        [AttachBinderData("无")]
        None = 30,
        
        /// <summary>
        /// 查看中
        /// </summary>
        [AttachBinderData("查看中")]
        Looking = 40,
        
        /// <summary>
        /// --
        /// </summary>
        [AttachBinderData("--")]
        Unknow = 50,
    }
}
