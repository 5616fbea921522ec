using System;
using Editor.Domain.CommEnum;
using App.Logging;
using UrlParameterEditing;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 追踪URL编辑: one address field of a row under a tracking template, as the entities'
    /// URLTrackFun call it after UrlParameterEditor.ApplyConditionEdit has put this row's text into
    /// URLModel.URLString. URL and Append give a whole address (the template's TargetURL, with this
    /// row's pairs for Append), Parameter gives the query that replaces the address's own, Delete
    /// takes the address's pairs off. A held "{#" tail stays at the end, as in UrlParameterEditor.
    /// </summary>
    internal static class URLEditHelper
    {
        public static URLEditResult URLEditHttp(string aUrl, MConditionTemplate aModel)
        {
            return URLEditHttp(aUrl, aModel.URLModel);
        }

        /// <summary>
        /// 显示URL编辑: as URLEditHttp, but a display address gets no http head.
        /// </summary>
        public static URLEditResult URLEdit(string aUrl, URLEditModel aModel)
        {
            return URLEditUrl(aUrl, aModel, false);
        }

        public static URLEditResult URLEditHttp(string aUrl, URLEditModel aModel)
        {
            return URLEditUrl(aUrl, aModel, true);
        }

        private static URLEditResult URLEditUrl(string aUrl, URLEditModel aModel, bool aHttpHead)
        {
            URLEditResult result = new URLEditResult() { Result = false };
            try
            {
                string urlString = aModel.URLString;
                switch (aModel.URLOpt)
                {
                    case EURLEditOpt.URL:
                    case EURLEditOpt.Append:
                        result.NewValue = urlString;
                        break;
                    case EURLEditOpt.Parameter:
                        string address = aUrl ?? string.Empty;
                        string tail = string.Empty;
                        if (address.Contains("{#"))
                        {
                            tail = address.Substring(address.IndexOf("{#"));
                            address = address.Substring(0, address.IndexOf("{#"));
                        }
                        if (address.Contains("?"))
                        {
                            address = address.Substring(0, address.IndexOf("?"));
                        }
                        result.NewValue = string.IsNullOrEmpty(urlString) ? address + tail : address + "?" + urlString + tail;
                        break;
                    case EURLEditOpt.Delete:
                        return UrlParameterEditor.RemoveUrlParameter(aUrl);
                }
                if (string.IsNullOrEmpty(result.NewValue))
                {
                    return result;
                }
                // an address field keeps an http head
                if (aHttpHead && !result.NewValue.StartsWith("http://") && !result.NewValue.StartsWith("https://"))
                {
                    result.NewValue = "http://" + result.NewValue;
                }
                result.Result = result.NewValue != aUrl;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("URLEditHelper.URLEditHttp", ex);
                result.Result = false;
            }
            return result;
        }
    }
}
