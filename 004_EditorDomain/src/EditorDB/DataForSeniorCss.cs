using Editor.Domain.EditorDB.TableColumn;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 样式创意的字段名：the column names that its field-level validation switches on.
    /// </summary>
    public static class DataForSeniorCss
    {
        public const string DB_F_TITLE = CSeniorCss.Title;
        public const string DB_F_DESC_1TXT = CSeniorCss.Desc1Text;
        public const string DB_F_DESC_2TXT = CSeniorCss.Desc2Text;
        public const string DB_F_DESC_3TXT = CSeniorCss.Desc3Text;
        public const string DB_F_PICIMG = CSeniorCss.PicImg;
        public const string DB_F_SHOW_URL = CSeniorCss.ShowUrl;
        public const string DB_F_TARGET_URL = CSeniorCss.TargetUrl;
    }
}
