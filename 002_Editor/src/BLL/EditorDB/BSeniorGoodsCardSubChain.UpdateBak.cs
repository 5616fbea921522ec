using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MSeniorGoodsCardSubChain aSource)
        {
            if (aSource != null)
            {
                aSource.TagBak = aSource.Tag;
                aSource.AppLibRelationsBak = aSource.AppLibRelations;
                aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                aSource.PauseBak = aSource.Pause;
                aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                aSource.ProH11Bak = aSource.ProH11;
                aSource.ProH12Bak = aSource.ProH12;
                aSource.ProH21Bak = aSource.ProH21;
                aSource.ProH22Bak = aSource.ProH22;
                aSource.ProPicImg1Bak = aSource.ProPicImg1;
                aSource.ProPicImg2Bak = aSource.ProPicImg2;
                aSource.ProPrice1Bak = aSource.ProPrice1;
                aSource.ProPrice2Bak = aSource.ProPrice2;
                aSource.ProText11Bak = aSource.ProText11;
                aSource.ProText12Bak = aSource.ProText12;
                aSource.ProText21Bak = aSource.ProText21;
                aSource.ProText22Bak = aSource.ProText22;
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
