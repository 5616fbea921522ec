using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorPanorama
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MSeniorPanorama aSource)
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
                aSource.TargetUrlBak = aSource.TargetUrl;
                aSource.TitleBak = aSource.Title;
            }
        }
    }
}
