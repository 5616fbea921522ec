using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroid
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MSeniorAndroid aSource)
        {
            if (aSource != null)
            {
                aSource.TagBak = aSource.Tag;
                aSource.AndroiddownloadUrlBak = aSource.AndroiddownloadUrl;
                aSource.AppLibRelationsBak = aSource.AppLibRelations;
                aSource.AppdescTextBak = aSource.AppdescText;
                aSource.AppnameH1Bak = aSource.AppnameH1;
                aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                aSource.PackageNameH1Bak = aSource.PackageNameH1;
                aSource.PackageVersionH1Bak = aSource.PackageVersionH1;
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
