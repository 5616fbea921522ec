/*
 * Holds an app preview's title, name, description and links as public string fields, all empty
 * until SetDefaultValue overwrites most of them with placeholder constants.
 */
namespace Editor.Domain.Common
{
     public partial class AppPreviewModel
    {
        public string Title = "";
        public string AppName = "";
        public string AppDesc = "";
        public string TargetUrl = "";
        public string ShowUrl = "";
        public string ImageUrl = "";
        public string DownLoadUrl = "";
        /// <summary>
        /// Sets six fields to placeholders; ShowUrl, TargetUrl and DownLoadUrl share one link
        /// value, and ImageUrl keeps its value.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = EMPTYPIC_TIP;
            AppName = EMPTYPIC_APP_APPNAME;
            AppDesc = EMPTYPIC_APP_APPDESC;
            TargetUrl = EMPTY_REPLACERLINK;
            ShowUrl = EMPTY_REPLACERLINK;
            DownLoadUrl = EMPTY_REPLACERLINK;
        }    
    }
}
