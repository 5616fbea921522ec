namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 暂停
    /// </summary>
    public enum EPause {
        
        /// <summary>
        /// 启用
        /// </summary>
        [AttachBinderData("启用")]
        enable = 0,
        
        /// <summary>
        /// 暂停
        /// </summary>
        [AttachBinderData("暂停")]
        pause = 1,
        
        /// <summary>
        /// 待审核
        /// </summary>
        [AttachBinderData("待审核")]
        pending = 2,
        
        /// <summary>
        /// 审核不通过
        /// </summary>
        [AttachBinderData("审核不通过")]
        reject = 3,
        
        /// <summary>
        /// 删除
        /// </summary>
        [AttachBinderData("删除")]
        delete = 4,
        
        /// <summary>
        /// 移动-有效
        /// </summary>
        [AttachBinderData("移动-有效")]
        pass = 5,
        
        /// <summary>
        /// 移动-搜索无效
        /// </summary>
        [AttachBinderData("移动-搜索无效")]
        ineffective = 6,
    }
}
