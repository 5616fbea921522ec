using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MSeniorHotspotGuide aSource)
        {
            if (aSource != null)
            {
                aSource.TagBak = aSource.Tag;
                aSource.AppLibRelationsBak = aSource.AppLibRelations;
                aSource.DescTextBak = aSource.DescText;
                aSource.H11Bak = aSource.H11;
                aSource.H21Bak = aSource.H21;
                aSource.H31Bak = aSource.H31;
                aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                aSource.PauseBak = aSource.Pause;
                aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                aSource.PicImgBak = aSource.PicImg;
                aSource.RepeatBak = aSource.Repeat;
                aSource.ShowUrlBak = aSource.ShowUrl;
                aSource.SubpathText11Bak = aSource.SubpathText11;
                aSource.SubpathText12Bak = aSource.SubpathText12;
                aSource.SubpathText13Bak = aSource.SubpathText13;
                aSource.SubpathText21Bak = aSource.SubpathText21;
                aSource.SubpathText22Bak = aSource.SubpathText22;
                aSource.SubpathText23Bak = aSource.SubpathText23;
                aSource.SubpathText31Bak = aSource.SubpathText31;
                aSource.SubpathText32Bak = aSource.SubpathText32;
                aSource.SubpathText33Bak = aSource.SubpathText33;
                aSource.TargetUrlBak = aSource.TargetUrl;
                aSource.TargetUrl1Bak = aSource.TargetUrl1;
                aSource.TargetUrl2Bak = aSource.TargetUrl2;
                aSource.TargetUrl3Bak = aSource.TargetUrl3;
                aSource.TitleBak = aSource.Title;
            }
        }
    }
}
