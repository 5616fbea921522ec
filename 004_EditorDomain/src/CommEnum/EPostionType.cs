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

        /// <summary>
        /// 无（同 None）
        /// </summary>
        NONE = None,

        /// <summary>
        /// 上方（移动端页面顶部的推广位）
        /// </summary>
        Top = 60,

        /// <summary>
        /// 下方（移动端页面底部的推广位）
        /// </summary>
        Bottom = 70,

        /// <summary>
        /// 神马上方
        /// </summary>
        ShenmaTop = 80,

        /// <summary>
        /// 神马右侧
        /// </summary>
        ShenmaRight = 90,

        /// <summary>
        /// 无法查询排名
        /// </summary>
        CannotRank = 100,
    }
}
