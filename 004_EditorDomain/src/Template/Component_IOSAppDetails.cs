using Privonex.MainSDK.V2;
using Newtonsoft.Json;


namespace Editor.Domain.Template
{
    /// <summary>
    /// iOS应用详情
    /// </summary>
    public class Component_IOSAppDetails
    {
      
        /// <summary>
        /// 标题
        /// </summary>
        public string c_text_text_1 { get; set; }
        /// <summary>
        /// 下载按钮
        /// </summary>
        public string c_text_button_1 { get; set; }
        /// <summary>
        /// APP版本号
        /// </summary>
        public string c_text_text_3 { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public string c_text_text_4 { get; set; }
        /// <summary>
        ///大小
        /// </summary>
        public string c_text_text_2 { get; set; }
        /// <summary>
        /// 下载地址
        /// </summary>
        public string c_download_url_button_1 { get; set; }
        /// <summary>
        /// APP图标
        /// </summary>
        public string c_image_url_button_1 { get; set; }
        /// <summary>
        /// APP图标图片_ID
        /// </summary>
        public long c_image_id_button_1 { get; set; }
        /// <summary>
        /// 按钮ID
        /// </summary>
        public long c_button_id_button_1 { get; set; }
        /// <summary>
        /// APP图标
        /// </summary>
        public string c_image_url_picture_1 { get; set; }
        /// <summary>
        /// APP图标图片_ID
        /// </summary>
        public long c_image_id_picture_1 { get; set; }
        /// <summary>
        /// APP截图
        /// </summary>
        public string c_image_url_picture_2 { get; set; }
        /// <summary>
        /// APP截图图片_ID
        /// </summary>
        public long c_image_id_picture_2 { get; set; }
        /// <summary>
        /// APP截图
        /// </summary>
        public string c_image_url_picture_3 { get; set; }
        /// <summary>
        /// APP截图图片_ID
        /// </summary>
        public long c_image_id_picture_3 { get; set; }
        /// <summary>
        /// APP截图
        /// </summary>
        public string c_image_url_picture_4 { get; set; }
        /// <summary>
        /// APP截图图片_ID
        /// </summary>
        public long c_image_id_picture_4 { get; set; }
        /// <summary>
        /// APP截图
        /// </summary>
        public string c_image_url_picture_5 { get; set; }
        /// <summary>
        /// APP截图图片_ID
        /// </summary>
        public long c_image_id_picture_5 { get; set; }
        /// <summary>
        /// APP截图
        /// </summary>
        public string c_image_url_picture_6 { get; set; }
        /// <summary>
        /// APP截图图片_ID
        /// </summary>
        public long c_image_id_picture_6 { get; set; }
    }
}
