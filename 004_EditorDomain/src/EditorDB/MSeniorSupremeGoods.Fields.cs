namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 字段名常量：the column names that field-level validation switches on.
    /// </summary>
    public partial class MSeniorSupremeGoods
    {
        public const string FIELD_CheckMore = "CheckMore";
        public const string FIELD_DescText = "DescText";
        public const string FIELD_PicImg1 = "PicImg1";
        public const string FIELD_PicImg2 = "PicImg2";
        public const string FIELD_PicImg3 = "PicImg3";
        public const string FIELD_PicImg4 = "PicImg4";
        public const string FIELD_PicTitle1 = "PicTitle1";
        public const string FIELD_PicTitle2 = "PicTitle2";
        public const string FIELD_PicTitle3 = "PicTitle3";
        public const string FIELD_ProPrice1 = "ProPrice1";
        public const string FIELD_ProPrice2 = "ProPrice2";
        public const string FIELD_ProTitle1 = "ProTitle1";
        public const string FIELD_ProTitle2 = "ProTitle2";
        public const string FIELD_ProUrl1 = "ProUrl1";
        public const string FIELD_ProUrl2 = "ProUrl2";
        public const string FIELD_ShowUrl = "ShowUrl";
        public const string FIELD_TargetUrl = "TargetUrl";
        public const string FIELD_Title = "Title";
    }
}
