using Editor.Domain.Common;

namespace Editor.Domain.Config
{
    /// <summary>
    /// 预览的默认内容：预览控件在没有数据（Model 为空）时显示的标题、描述和地址，
    /// 以及空地址的按钮点击时打开的默认落地页。文字与地址取预览Model的空白提示与默认URL。
    /// </summary>
    public static class PreviewConfig
    {
        /// <summary>
        /// 创意默认标题
        /// </summary>
        public const string Idea_DeaultTitle = WordAndPicPreviewModel.EMPTYPIC_TIP;

        /// <summary>
        /// 创意默认第一行描述
        /// </summary>
        public const string Idea_Desc1 = WordAndPicPreviewModel.EMPTYPIC_TIP_CONTINUE;

        /// <summary>
        /// 创意默认访问URL（空地址的按钮也打开它）
        /// </summary>
        public const string Idea_VisitUrl = ModelConfig.PreviewModelFirstUrlDefault;

        /// <summary>
        /// 创意默认显示URL
        /// </summary>
        public const string Idea_ShowUrl = ModelConfig.PreviewModelFirstUrlDefault;

        /// <summary>
        /// 创意默认移动访问URL
        /// </summary>
        public const string Idea_MobileVisitUrl = ModelConfig.PreviewModelFirstUrlDefault;

        /// <summary>
        /// 创意默认移动显示URL
        /// </summary>
        public const string Idea_MobileShowUrl = ModelConfig.PreviewModelFirstUrlDefault;

        /// <summary>
        /// 子链默认标题
        /// </summary>
        public const string LongLink_Title = WordAndPicPreviewModel.EMPTYPIC_TIP;

        /// <summary>
        /// 子链默认标题描述
        /// </summary>
        public const string LongLink_TitleDesc = WordAndPicPreviewModel.EMPTYPIC_TIP_CONTINUE;
    }
}
