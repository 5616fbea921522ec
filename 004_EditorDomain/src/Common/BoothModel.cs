/*
 * Carries a booth display: a title, two URLs and three numbered image slots, each with a URL,
 * name, description and download URL. All fields are public strings initialised to empty, and
 * SetDefaultValue loads fixed display text into them.
 */
namespace Editor.Domain.Common
{
    public class BoothModel
    {
        public string Title = "";
        public string ShowUrl = "";
        public string TargetUrl = "";
        public string imageUrl1 = "";
        public string imageUrl2 = "";
        public string imageUrl3 = "";
        public string imageName1 = "";
        public string imageName2 = "";
        public string imageName3 = "";
        public string imageDesc1 = "";
        public string imageDesc2 = "";
        public string imageDesc3 = "";
        public string downLoadurl1 = "";
        public string downLoadurl2 = "";
        public string downLoadurl3 = "";

        /// <summary>
        /// Leaves imageUrl1 to imageUrl3 untouched, so they stay empty on a fresh object or keep
        /// earlier values; every other field is overwritten, even if the caller already set it.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "冰箱家电展示";
            ShowUrl = "https://preview.example/p/sample";
            TargetUrl = "https://preview.example/p/sample";
            imageName1 = "小冰17";
            imageName2 = "小冰2017";
            imageName3 = "小冰2017";
            imageDesc1 = "体积小,耗电低,营业时间长.功能齐,解冻货,冰鲜";
            imageDesc2 = "体积小,耗电低,营业时间长.功能齐,解冻货,冰鲜";
            imageDesc3 = "体积小,耗电低,营业时间长.功能齐,解冻货,冰鲜";
            downLoadurl1 = "https://preview.example/p/sample";
            downLoadurl2 = "https://preview.example/p/sample";
            downLoadurl3 = "https://preview.example/p/sample";
        }
    }
}
