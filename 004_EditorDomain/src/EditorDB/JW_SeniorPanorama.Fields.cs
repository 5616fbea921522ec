namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 字段名常量：the column names that field-level validation switches on.
    /// </summary>
    public partial class JW_SeniorPanorama
    {
        public const string JW_SeniorPanorama_DescText = "DescText";
        public const string JW_SeniorPanorama_PicImg = "PicImg";
        public const string JW_SeniorPanorama_ShowUrl = "ShowUrl";
        public const string JW_SeniorPanorama_TargetUrl = "TargetUrl";
        public const string JW_SeniorPanorama_Title = "Title";
    }
}
