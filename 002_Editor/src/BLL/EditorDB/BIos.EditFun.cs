using System;
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// iOS: the row edits BIos.CopyMoveEdit's DataEditURL/DataEditImage call, as the advanced iOS component's
    /// (BSeniorIosDetail URLEditFun/ImageEditFun) on the iOS table's own columns.
    /// </summary>
    public partial class BIos
    {
        /// <summary>
        /// 地址编辑: the download address (IosdownloadUrl) when aModel names it. True when it changed.
        /// </summary>
        public static bool URLEditFun(MIos aSource, URLEditModel aModel)
        {
            bool _Refresh = false;
            try
            {
                foreach (string _Column in aModel.Coloums)
                {
                    if (_Column != nameof(MIos.IosdownloadUrl)) { continue; }
                    string _DBValue = aSource.IosdownloadUrl;
                    if (aModel.IsSkipNull && String.IsNullOrEmpty(_DBValue)) { continue; }
                    URLEditResult _Can = URLEditHelper.URLEditHttp(_DBValue, aModel);
                    if (_Can.Result == false) { continue; }
                    aSource.IosdownloadUrl = _Can.NewValue;
                    _Refresh = true;
                }
            }
            catch (Exception Er)
            {
                LogContext.GetLogger().Print.Error(Er);
            }
            return _Refresh;
        }

        /// <summary>
        /// 图片编辑: the picture (PicImg) takes aModel's image path when aModel names it. True when it changed.
        /// </summary>
        public static bool IMGEditFun(MIos aSource, ImageEditModel aModel)
        {
            bool result = false;
            foreach (string column in aModel.Coloums)
            {
                if (column == nameof(MIos.PicImg) && aSource.PicImg != aModel.ImagePath)
                {
                    aSource.PicImg = aModel.ImagePath;
                    result = true;
                }
            }
            return result;
        }
    }
}
