using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBanner
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MSeniorBanner aSource)
        {
            if (aSource != null)
            {
                aSource.TagBak = aSource.Tag;
                aSource.AppLibRelationsBak = aSource.AppLibRelations;
                aSource.DescTextBak = aSource.DescText;
                aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                aSource.PauseBak = aSource.Pause;
                aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                aSource.PicImgBak = aSource.PicImg;
                aSource.RepeatBak = aSource.Repeat;
                aSource.ShowUrlBak = aSource.ShowUrl;
                aSource.SubpathH11Bak = aSource.SubpathH11;
                aSource.SubpathH12Bak = aSource.SubpathH12;
                aSource.SubpathH13Bak = aSource.SubpathH13;
                aSource.SubpathUrl1Bak = aSource.SubpathUrl1;
                aSource.SubpathUrl2Bak = aSource.SubpathUrl2;
                aSource.SubpathUrl3Bak = aSource.SubpathUrl3;
                aSource.TargetUrlBak = aSource.TargetUrl;
                aSource.TitleBak = aSource.Title;
            }
        }
    }
}
