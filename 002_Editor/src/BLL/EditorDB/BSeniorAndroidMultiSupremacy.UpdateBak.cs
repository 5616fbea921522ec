using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMultiSupremacy
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MSeniorAndroidMultiSupremacy aSource)
        {
            if (aSource != null)
            {
                aSource.TagBak = aSource.Tag;
                aSource.App1DescBak = aSource.App1Desc;
                aSource.App1DownloadUrlBak = aSource.App1DownloadUrl;
                aSource.App1NameBak = aSource.App1Name;
                aSource.App2DescBak = aSource.App2Desc;
                aSource.App2DownloadUrlBak = aSource.App2DownloadUrl;
                aSource.App2NameBak = aSource.App2Name;
                aSource.App3DescBak = aSource.App3Desc;
                aSource.App3DownloadUrlBak = aSource.App3DownloadUrl;
                aSource.App3NameBak = aSource.App3Name;
                aSource.AppLibRelationsBak = aSource.AppLibRelations;
                aSource.DescTextBak = aSource.DescText;
                aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                aSource.MoreBak = aSource.More;
                aSource.PauseBak = aSource.Pause;
                aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                aSource.Pic1ImgBak = aSource.Pic1Img;
                aSource.Pic2ImgBak = aSource.Pic2Img;
                aSource.Pic3ImgBak = aSource.Pic3Img;
                aSource.PicImgBak = aSource.PicImg;
                aSource.RepeatBak = aSource.Repeat;
                aSource.ShowUrlBak = aSource.ShowUrl;
                aSource.TargetUrlBak = aSource.TargetUrl;
                aSource.TitleBak = aSource.Title;
            }
        }
    }
}
