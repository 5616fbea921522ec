using Pro.Common;


namespace Editor.Domain.Template
{
    /// <summary>
    /// 优势导航
    /// </summary>
    public class Component_HotAdvantageNavigation
    {
       
        /// <summary>
        /// 标题
        /// </summary>
        public string c_text_text_1 { get; set; }
        /// <summary>
        /// 置顶标题
        /// </summary>
        public string c_text_text_2 { get; set; }
        /// <summary>
        /// 置顶简介
        /// </summary>
        public string c_text_text_3 { get; set; }
        /// <summary>
        /// 第一导航设置子父类
        /// </summary>
        public string c_text_text_4 { get; set; }
        /// <summary>
        /// 优势1
        /// </summary>
        public string c_text_text_5 { get; set; }
        /// <summary>
        /// 优势2
        /// </summary>
        public string c_text_text_6 { get; set; }
        /// <summary>
        /// 优势1链接
        /// </summary>
        public string c_click_url_link_1 { get; set; }
        /// <summary>
        /// 第二导航设置子父类
        /// </summary>
        public string c_text_text_7 { get; set; }
        /// <summary>
        /// 优势1
        /// </summary>
        public string c_text_text_8 { get; set; }
        /// <summary>
        /// 优势2
        /// </summary>
        public string c_text_text_9 { get; set; }
        /// <summary>
        /// 优势1链接
        /// </summary>
        public string c_click_url_link_2 { get; set; }
        /// <summary>
        /// 第三导航设置子父类
        /// </summary>
        public string c_text_text_10 { get; set; }
        /// <summary>
        /// 优势1
        /// </summary>
        public string c_text_text_11 { get; set; }
        /// <summary>
        /// 优势2
        /// </summary>
        public string c_text_text_12 { get; set; }
        /// <summary>
        /// 优势1链接
        /// </summary>
        public string c_click_url_link_3 { get; set; }
    }
}
