using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MSeniorCard aSource)
        {
            if (aSource != null)
            {
                aSource.TagBak = aSource.Tag;
                aSource.AppLibRelationsBak = aSource.AppLibRelations;
                aSource.DescTextBak = aSource.DescText;
                aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                aSource.PauseBak = aSource.Pause;
                aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                aSource.ProDesc1Bak = aSource.ProDesc1;
                aSource.ProDesc2Bak = aSource.ProDesc2;
                aSource.ProPicImg1Bak = aSource.ProPicImg1;
                aSource.ProPicImg2Bak = aSource.ProPicImg2;
                aSource.ProPrice1Bak = aSource.ProPrice1;
                aSource.ProPrice2Bak = aSource.ProPrice2;
                aSource.ProTitle1Bak = aSource.ProTitle1;
                aSource.ProTitle2Bak = aSource.ProTitle2;
                aSource.ProUrl1Bak = aSource.ProUrl1;
                aSource.ProUrl2Bak = aSource.ProUrl2;
                aSource.RepeatBak = aSource.Repeat;
                aSource.ShowUrlBak = aSource.ShowUrl;
                aSource.TargetUrlBak = aSource.TargetUrl;
                aSource.TitleBak = aSource.Title;
            }
        }
    }
}
