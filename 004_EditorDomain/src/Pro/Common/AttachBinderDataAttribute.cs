using System;

namespace Pro.Common
{
    /// <summary>
    /// 附属在枚举值上面的显示文字（界面绑定用）
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class AttachBinderDataAttribute : System.Attribute
    {
        public AttachBinderDataAttribute(string data)
        {
            this.Data = data;
        }

        /// <summary>
        /// 显示文字
        /// </summary>
        public string Data { get; set; }
    }
}
