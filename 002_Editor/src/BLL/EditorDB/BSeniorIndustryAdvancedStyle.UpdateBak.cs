using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIndustryAdvancedStyle
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MSeniorIndustryAdvancedStyle aSource)
        {
            if (aSource != null)
            {
                aSource.TagBak = aSource.Tag;
                aSource.DescBak = aSource.Desc;
                aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                aSource.PauseBak = aSource.Pause;
                aSource.ReapeatBak = aSource.Repeat;
                aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                aSource.PicImgBak = aSource.PicImg;
                aSource.ShowUrlBak = aSource.ShowUrl;
                aSource.TelPhoneBak = aSource.TelPhone;
                aSource.TitleBak = aSource.Title;
                aSource.VisitUrlBak = aSource.VisitUrl;
            }
        }
    }
}
