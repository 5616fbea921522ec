using Editor.Domain.EditorDB.TableColumn;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 字段名常量：the column names that field-level validation switches on, as
    /// 类名_列名. The Mini* entries name banner fields that the banner table does not hold.
    /// </summary>
    public static class EditorFields
    {
        public const string MSeniorBanner_Title = CSeniorBanner.Title;
        public const string MSeniorBanner_DescText = CSeniorBanner.DescText;
        public const string MSeniorBanner_ShowUrl = CSeniorBanner.ShowUrl;
        public const string MSeniorBanner_TargetUrl = CSeniorBanner.TargetUrl;
        public const string MSeniorBanner_PicImg = CSeniorBanner.PicImg;
        public const string MSeniorBanner_MiniOneText = "MiniOneText";
        public const string MSeniorBanner_MiniTwoText = "MiniTwoText";
        public const string MSeniorBanner_MiniThreeText = "MiniThreeText";
        public const string MSeniorBanner_MiniOneUrl = "MiniOneUrl";
        public const string MSeniorBanner_MiniTwoUrl = "MiniTwoUrl";
        public const string MSeniorBanner_MiniThreeUrl = "MiniThreeUrl";
    }
}
