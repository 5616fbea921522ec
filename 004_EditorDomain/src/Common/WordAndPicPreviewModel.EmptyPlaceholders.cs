namespace Editor.Domain.Common
{
    /// <summary>
    /// The placeholder texts of an empty word-and-picture preview. The first commit does not give
    /// this piece; the texts name the slot they stand in, the link is the shared preview default.
    /// </summary>
    public partial class WordAndPicPreviewModel
    {
        public const string EMPTYPIC_TIP = "请输入标题";
        public const string EMPTYPIC_TIP_CONTINUE = "请输入第一行描述";
        public const string EMPTYPIC_TIP_SECORD_CONTINUE = "请输入第二行描述";
        public const string EMPTYPIC_TIP_THIRD_CONTINUE = "请输入第三行描述";
        public const string EMPTY_REPLACERLINK = ModelConfig.PreviewModelFirstUrlDefault;
    }
}
