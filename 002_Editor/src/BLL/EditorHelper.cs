using Pro.Common.Log;

namespace Editor.BLL
{
    /// <summary>
    /// 编辑器帮助: the editor logic's log and the address prefixes that the screens check
    /// </summary>
    public static class EditorHelper
    {
        /// <summary>
        /// 日志
        /// </summary>
        public static MyLogParent Log { get { return Pro.Custom.Log.MyLog.Log; } }

        /// <summary>
        /// 提示
        /// </summary>
        public static class Hint
        {
            /// <summary>
            /// 默认地址前缀
            /// </summary>
            public const string HttpDefaultUrl = "http://";

            /// <summary>
            /// 安全地址前缀
            /// </summary>
            public const string HttpsDefaultUrl = "https://";
        }
    }
}
