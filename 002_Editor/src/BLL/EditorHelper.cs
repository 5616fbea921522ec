using Pro.Common.Log;
using Editor.Domain.Common;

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

        /// <summary>
        /// 追踪参数: the tracking parameter aUid added to the address (UrlParameterEditor.AddUrlParameter), as
        /// BSeniorGoodsWindow.TrackAddRestore's UidUrlEdit calls it
        /// </summary>
        public static URLEditResult URLUuidEdit(string aUrl, string aUid)
        {
            return UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aUrl, aUid);
        }

        /// <summary>
        /// 删除追踪参数: the tracking parameter removed from the address (UrlParameterEditor.RemoveUrlParameter)
        /// </summary>
        public static URLEditResult DelURLUuid(string aUrl)
        {
            return UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aUrl);
        }
    }
}
