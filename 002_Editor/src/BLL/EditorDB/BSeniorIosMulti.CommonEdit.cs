using System;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The edit step of CommonEditTask (BSeniorIosMulti.EditTasks), which no piece holds: 统一修改 of each
    /// listed column to the model's CommonString, in the form of the other components' common-edit
    /// functions (BSeniorBanner._WordEditFun): the target and download addresses keep their http head, IsSkipNull leaves
    /// empty fields alone; true when a field changed.
    /// </summary>
    public partial class BSeniorIosMulti
    {
        private static bool CanCommonEdit(MSeniorIosMulti aSource, WordCommonEditModel aModel)
        {
            bool _Result = false;
            foreach (string _Column in aModel.Coloums)
            {
                switch (_Column)
                {
                    case nameof(MSeniorIosMulti.Title): aSource.Title = CommonEdit(aSource.Title, aModel, false, ref _Result); break;
                    case nameof(MSeniorIosMulti.ShowUrl): aSource.ShowUrl = CommonEdit(aSource.ShowUrl, aModel, false, ref _Result); break;
                    case nameof(MSeniorIosMulti.TargetUrl): aSource.TargetUrl = CommonEdit(aSource.TargetUrl, aModel, true, ref _Result); break;
                    case nameof(MSeniorIosMulti.Appname1H1): aSource.Appname1H1 = CommonEdit(aSource.Appname1H1, aModel, false, ref _Result); break;
                    case nameof(MSeniorIosMulti.Appname2H1): aSource.Appname2H1 = CommonEdit(aSource.Appname2H1, aModel, false, ref _Result); break;
                    case nameof(MSeniorIosMulti.Appname3H1): aSource.Appname3H1 = CommonEdit(aSource.Appname3H1, aModel, false, ref _Result); break;
                    case nameof(MSeniorIosMulti.Pic1Img): aSource.Pic1Img = CommonEdit(aSource.Pic1Img, aModel, false, ref _Result); break;
                    case nameof(MSeniorIosMulti.Pic2Img): aSource.Pic2Img = CommonEdit(aSource.Pic2Img, aModel, false, ref _Result); break;
                    case nameof(MSeniorIosMulti.Pic3Img): aSource.Pic3Img = CommonEdit(aSource.Pic3Img, aModel, false, ref _Result); break;
                    case nameof(MSeniorIosMulti.IosdownloadUrl1): aSource.IosdownloadUrl1 = CommonEdit(aSource.IosdownloadUrl1, aModel, true, ref _Result); break;
                    case nameof(MSeniorIosMulti.IosdownloadUrl2): aSource.IosdownloadUrl2 = CommonEdit(aSource.IosdownloadUrl2, aModel, true, ref _Result); break;
                    case nameof(MSeniorIosMulti.IosdownloadUrl3): aSource.IosdownloadUrl3 = CommonEdit(aSource.IosdownloadUrl3, aModel, true, ref _Result); break;
                }
            }
            return _Result;
        }

        /// <summary>
        /// The same edit for a backup that keeps the row's local status (SaveModel puts it back).
        /// </summary>
        private static bool CanCommonEditKeepStatus(MSeniorIosMulti aSource, WordCommonEditModel aModel)
        {
            return CanCommonEdit(aSource, aModel);
        }

        private static string CommonEdit(string aValue, WordCommonEditModel aModel, bool aIsUrl, ref bool aChanged)
        {
            if (aModel.IsSkipNull && string.IsNullOrEmpty(aValue))
            {
                return aValue;
            }
            WordEditResult _Edit = aIsUrl ? WordEditHelper.WordEditCommonHttp(aValue, aModel.CommonString) : WordEditHelper.WordEditCommon(aValue, aModel.CommonString);
            if (!_Edit.Result)
            {
                return aValue;
            }
            aChanged = true;
            return _Edit.NewValue;
        }
    }
}
