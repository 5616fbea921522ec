using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The URL edit that BSeniorGoodsCardSlogan.17 calls. The first commit's copy stands in
    /// BSeniorGoodsCardSlogan.9, which stays out (its word replace works on columns no model holds:
    /// ShowText, ExtractProUrl, AuditOpinion, ...); this is that copy, over the model's address columns.
    /// </summary>
    public partial class BSeniorGoodsCardSlogan
    {
        public static bool URLEditFun(MSeniorGoodsCardSlogan aSource, URLEditModel aModel)
        {
            bool _Result = false;
            try
            {
                foreach (var _Col in aModel.Coloums)
                {
                    string _Value;
                    switch (_Col)
                    {
                        case nameof(MSeniorGoodsCardSlogan.ShowUrl): _Value = aSource.ShowUrl; break;
                        case nameof(MSeniorGoodsCardSlogan.TargetUrl): _Value = aSource.TargetUrl; break;
                        case nameof(MSeniorGoodsCardSlogan.ProUrl1): _Value = aSource.ProUrl1; break;
                        case nameof(MSeniorGoodsCardSlogan.ProUrl2): _Value = aSource.ProUrl2; break;
                        default: continue;
                    }
                    if (aModel.IsSkipNull && string.IsNullOrEmpty(_Value))
                    {
                        continue;
                    }
                    // ShowUrl goes through URLEdit, the other address columns through URLEditHttp.
                    URLEditResult _Edit = _Col == nameof(MSeniorGoodsCardSlogan.ShowUrl) ? URLEditHelper.URLEdit(_Value, aModel) : URLEditHelper.URLEditHttp(_Value, aModel);
                    if (!_Edit.Result)
                    {
                        continue;
                    }
                    switch (_Col)
                    {
                        case nameof(MSeniorGoodsCardSlogan.ShowUrl): aSource.ShowUrl = _Edit.NewValue; break;
                        case nameof(MSeniorGoodsCardSlogan.TargetUrl): aSource.TargetUrl = _Edit.NewValue; break;
                        case nameof(MSeniorGoodsCardSlogan.ProUrl1): aSource.ProUrl1 = _Edit.NewValue; break;
                        case nameof(MSeniorGoodsCardSlogan.ProUrl2): aSource.ProUrl2 = _Edit.NewValue; break;
                    }
                    _Result = true;
                }
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return _Result;
        }
    }
}
