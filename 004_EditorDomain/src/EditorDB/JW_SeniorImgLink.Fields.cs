namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 字段名常量：the column names that field-level validation switches on.
    /// </summary>
    public partial class JW_SeniorImgLink
    {
        public const string FIELD_DescText = TableColumn.CSeniorImgLink.DescText;
        public const string FIELD_PicImg = TableColumn.CSeniorImgLink.PicImg;
        public const string FIELD_ShowUrl = TableColumn.CSeniorImgLink.ShowUrl;
        public const string FIELD_SubpathText1 = TableColumn.CSeniorImgLink.SubpathText1;
        public const string FIELD_SubpathText2 = TableColumn.CSeniorImgLink.SubpathText2;
        public const string FIELD_SubpathUrl1 = TableColumn.CSeniorImgLink.SubpathUrl1;
        public const string FIELD_SubpathUrl2 = TableColumn.CSeniorImgLink.SubpathUrl2;
        public const string FIELD_TargetUrl = TableColumn.CSeniorImgLink.TargetUrl;
        public const string FIELD_Title = TableColumn.CSeniorImgLink.Title;
    }
}
