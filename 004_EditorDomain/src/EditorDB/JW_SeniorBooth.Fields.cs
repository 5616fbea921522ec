namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 字段名常量：the column names that field-level validation switches on.
    /// </summary>
    public partial class JW_SeniorBooth
    {
        public const string FIELD_Pic1Img = TableColumn.CSeniorBooth.Pic1Img;
        public const string FIELD_Pic2Img = TableColumn.CSeniorBooth.Pic2Img;
        public const string FIELD_Pic3Img = TableColumn.CSeniorBooth.Pic3Img;
        public const string FIELD_ShowUrl = TableColumn.CSeniorBooth.ShowUrl;
        public const string FIELD_SubpathH11 = TableColumn.CSeniorBooth.SubpathH11;
        public const string FIELD_SubpathH12 = TableColumn.CSeniorBooth.SubpathH12;
        public const string FIELD_SubpathH13 = TableColumn.CSeniorBooth.SubpathH13;
        public const string FIELD_SubpathText1 = TableColumn.CSeniorBooth.SubpathText1;
        public const string FIELD_SubpathText2 = TableColumn.CSeniorBooth.SubpathText2;
        public const string FIELD_SubpathText3 = TableColumn.CSeniorBooth.SubpathText3;
        public const string FIELD_SubpathUrl1 = TableColumn.CSeniorBooth.SubpathUrl1;
        public const string FIELD_SubpathUrl2 = TableColumn.CSeniorBooth.SubpathUrl2;
        public const string FIELD_SubpathUrl3 = TableColumn.CSeniorBooth.SubpathUrl3;
        public const string FIELD_TargetUrl = TableColumn.CSeniorBooth.TargetUrl;
        public const string FIELD_Title = TableColumn.CSeniorBooth.Title;
    }
}
