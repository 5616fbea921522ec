using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGolden
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MSeniorGolden aSource)
        {
            if (aSource != null)
            {
                aSource.TagBak = aSource.Tag;
                aSource.AppLibRelationsBak = aSource.AppLibRelations;
                aSource.DescTextBak = aSource.DescText;
                aSource.H11Bak = aSource.H11;
                aSource.H12Bak = aSource.H12;
                aSource.H13Bak = aSource.H13;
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
                aSource.SubpathUrl11Bak = aSource.SubpathUrl11;
                aSource.SubpathUrl12Bak = aSource.SubpathUrl12;
                aSource.SubpathUrl13Bak = aSource.SubpathUrl13;
                aSource.SubpathUrl21Bak = aSource.SubpathUrl21;
                aSource.SubpathUrl22Bak = aSource.SubpathUrl22;
                aSource.SubpathUrl23Bak = aSource.SubpathUrl23;
                aSource.SubpathUrl31Bak = aSource.SubpathUrl31;
                aSource.SubpathUrl32Bak = aSource.SubpathUrl32;
                aSource.SubpathUrl33Bak = aSource.SubpathUrl33;
                aSource.TargetUrlBak = aSource.TargetUrl;
                aSource.TitleBak = aSource.Title;
            }
        }
    }
}
