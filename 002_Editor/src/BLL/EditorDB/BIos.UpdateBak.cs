using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BIos
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MIos aSource)
        {
            if (aSource != null)
            {
                aSource.TagBak = aSource.Tag;
                aSource.AppLibRelationsBak = aSource.AppLibRelations;
                aSource.AppnameH1Bak = aSource.AppnameH1;
                aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                aSource.IosdownloadUrlBak = aSource.IosdownloadUrl;
                aSource.PauseBak = aSource.Pause;
                aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                aSource.PicImgBak = aSource.PicImg;
                aSource.RepeatBak = aSource.Repeat;
            }
        }
    }
}
