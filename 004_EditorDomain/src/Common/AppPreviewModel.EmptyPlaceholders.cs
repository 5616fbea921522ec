namespace Editor.Domain.Common
{
    /// <summary>
    /// The placeholder texts of an empty app preview. The first commit does not give this piece;
    /// the texts name the slot they stand in, the link is the shared preview default.
    /// </summary>
    public partial class AppPreviewModel
    {
        public const string EMPTYPIC_TIP = "请输入标题";
        public const string EMPTYPIC_APP_APPNAME = "请输入应用名称";
        public const string EMPTYPIC_APP_APPDESC = "请输入应用描述";
        public const string EMPTY_REPLACERLINK = ModelConfig.PreviewModelFirstUrlDefault;
    }
}
