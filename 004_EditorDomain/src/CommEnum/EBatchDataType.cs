namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 批量编辑数据类型
    /// </summary>
    public enum EBatchDataType {
        
        /// <summary>
        /// 推广计划新增
        /// </summary>
        [AttachBinderData("推广计划新增")]
        PlanAdd = 0,
        
        /// <summary>
        /// 推广组新增
        /// </summary>
        [AttachBinderData("推广组新增")]
        GroupAdd = 1,
        
        /// <summary>
        /// 推广组更新
        /// </summary>
        [AttachBinderData("推广组更新")]
        GroupUpdate = 2,
        
        /// <summary>
        /// 关键词新增
        /// </summary>
        [AttachBinderData("关键词新增")]
        KeywordAdd = 3,
        
        /// <summary>
        /// 关键词更新
        /// </summary>
        [AttachBinderData("关键词更新")]
        KeywordUpdate = 4,
        
        /// <summary>
        /// 推广创意新增
        /// </summary>
        [AttachBinderData("推广创意新增")]
        IdeaAdd = 5,
        
        /// <summary>
        /// 推广创意更新
        /// </summary>
        [AttachBinderData("推广创意更新")]
        IdeaUpdate = 6,
        
        /// <summary>
        /// 凤舞橱窗新增
        /// </summary>
        [AttachBinderData("凤舞橱窗新增")]
        WindowsAdd = 7,
        
        /// <summary>
        /// 凤舞橱窗更新
        /// </summary>
        [AttachBinderData("凤舞橱窗更新")]
        WindowsUpdate = 8,
        
        /// <summary>
        /// 凤舞导航新增
        /// </summary>
        [AttachBinderData("凤舞导航新增")]
        GuidesAdd = 9,
        
        /// <summary>
        /// 凤舞导航更新
        /// </summary>
        [AttachBinderData("凤舞导航更新")]
        GuidesUpdate = 10,
        
        /// <summary>
        /// 凤舞长子链新增
        /// </summary>
        [AttachBinderData("凤舞长子链新增")]
        LinksAdd = 11,
        
        /// <summary>
        /// 凤舞长子链更新
        /// </summary>
        [AttachBinderData("凤舞长子链更新")]
        LinksUpdate = 12,
        
        /// <summary>
        /// 凤舞列表新增
        /// </summary>
        [AttachBinderData("凤舞列表新增")]
        ListsAdd = 13,
        
        /// <summary>
        /// 凤舞列表更新
        /// </summary>
        [AttachBinderData("凤舞列表更新")]
        ListsUpdate = 14,
        
        /// <summary>
        /// 凤舞短子链新增
        /// </summary>
        [AttachBinderData("凤舞短子链新增")]
        PCShortSublinksAdd = 15,
        
        /// <summary>
        /// 凤舞短子链更新
        /// </summary>
        [AttachBinderData("凤舞短子链更新")]
        PCShortSublinksUpdate = 16,
        
        /// <summary>
        /// 凤舞移动短子链新增
        /// </summary>
        [AttachBinderData("凤舞移动短子链新增")]
        MobileShortSublinksAdd = 17,
        
        /// <summary>
        /// 凤舞移动短子链更新
        /// </summary>
        [AttachBinderData("凤舞移动短子链更新")]
        MobileShortSublinksUpdate = 18,
        
        /// <summary>
        /// 凤舞短导航新增
        /// </summary>
        [AttachBinderData("凤舞短导航新增")]
        ShortGuidesAdd = 19,
        
        /// <summary>
        /// 凤舞短导航更新
        /// </summary>
        [AttachBinderData("凤舞短导航更新")]
        ShortGuidesUpdate = 20,
        
        /// <summary>
        /// 忽略或有错误
        /// </summary>
        [AttachBinderData("忽略或有错误")]
        Ignore = 99,
    }
}
