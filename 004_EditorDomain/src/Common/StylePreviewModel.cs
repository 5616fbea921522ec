/*
 * Holds a style preview with title, description, image, URLs and a phone number, all public
 * strings starting empty.
 */
namespace Editor.Domain.Common
{
    public class StylePreviewModel
    {
        public string Title = "";
        public string Desc = "";
        public string ImageUrl = "";
        public string ShowUrl = "";
        public string TargetUrl = "";
        public string PhoneNum = "";

        /// <summary>
        /// Unlike the fields it leaves unassigned, this resets PhoneNum to empty, so a number set
        /// earlier is cleared; ImageUrl keeps its value.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "奖杯奖牌风格";
            Desc = "公司自成立以来一跃坚持“客户就是上帝”的服务 ，始终把产品质量和服务放在第一位理念，以品质求生存、以服务求发展、以管理及创新求竞争的经营理念，始终把产品质量和服务放在第一位。";
            ShowUrl = "https://preview.example/p/sample";
            TargetUrl = "https://preview.example/p/sample";
            PhoneNum = "";
        }
    }
}
