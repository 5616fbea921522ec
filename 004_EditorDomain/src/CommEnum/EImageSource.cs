namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 当图片为图片时，这个图片来源来自于何处
    /// </summary>
    public enum EImageSource {
        
        /// <summary>
        /// 图库
        /// </summary>
        [AttachBinderData("图库")]
        PicHouse = 1,
        
        /// <summary>
        /// 创意
        /// </summary>
        [AttachBinderData("创意")]
        Creative = 2,
        
        /// <summary>
        /// 凤舞
        /// </summary>
        [AttachBinderData("凤舞")]
        FengWu = 3,
        
        /// <summary>
        /// OpenApi
        /// </summary>
        [AttachBinderData("OpenApi")]
        OpenApi = 4,
        
        /// <summary>
        /// 其他途径
        /// </summary>
        [AttachBinderData("其他途径")]
        Other = 5,

        // The picture library's own sources, as the picture download maps the platform's codes
        // (1 added or imported, 3 recorder, 2 collected, 4 copied, anything else dropped in).
        User = 6,

        Document = 7,

        FromNet = 8,

        Copy = 9,

        FileDrop = 10,
    }
}
