using Editor.BLL.Validate.Template;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using System.Collections.Generic;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The column checks and the two tracking-parameter steps of UpdateTrackPara
    /// that BSeniorSubChain.CheckPara and .ReAddAndCopy call; BSeniorSubChain.ValidationAndEdits holds SetAddDefault and ToValid(aKey, aItem);
    /// its 4-argument ToValid, written for columns the model lacks, is guarded there; the removal step follows BLists'
    /// CleanUrlsInColumns (no piece holds it), the addition is the first commit's ModyfiyUrl (BSeniorSubChain.CheckPara).
    /// </summary>
    public partial class BSeniorSubChain
    {
        /// <summary>
        /// Checks the named columns (all of SeniorSubChainValidate's when none are named) and returns
        /// the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorSubChain aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> aResults = new List<ValidResult>();
            try
            {
                if (EditorConfig.IgnoreValidate == 1 || aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return aResults;
                }
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string> { "Title", "DescText", "ShowUrl", "TargetUrl", "H11", "Text1", "target1", "H21", "Text2", "target2", "H31", "Text3", "target3" };
                }
                foreach (string aColumn in aColumns)
                {
                    object aValue;
                    switch (aColumn)
                    {
                        case "Title": aValue = aItem.Title; break;
                        case "DescText": aValue = aItem.DescText; break;
                        case "ShowUrl": aValue = aItem.ShowUrl; break;
                        case "TargetUrl": aValue = aItem.TargetUrl; break;
                        case "H11": aValue = aItem.H11; break;
                        case "H21": aValue = aItem.H21; break;
                        case "H31": aValue = aItem.H31; break;
                        case "Text1": aValue = aItem.Text1; break;
                        case "Text2": aValue = aItem.Text2; break;
                        case "Text3": aValue = aItem.Text3; break;
                        case "target1": case "Target1": aValue = aItem.Target1; break;
                        case "target2": case "Target2": aValue = aItem.Target2; break;
                        case "target3": case "Target3": aValue = aItem.Target3; break;
                        default: continue;
                    }
                    ValidResult aResult = SeniorSubChainValidate.Validate(aKey, aValue, aColumn.StartsWith("Target") && aColumn.Length == 7 ? aColumn.ToLower() : aColumn);
                    if (aResult != null && aResult.IsError)
                    {
                        aResult.UUID = aItem.UUID;
                        aResult.ColumnName = aColumn;
                        aResults.Add(aResult);
                        if (!aValidAll)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return aResults;
        }

        /// <summary>
        /// Removes the tracking parameter from each address column named in aColumns.
        /// </summary>
        private static void PauseOnUpdate(MSeniorSubChain aModel, List<string> aColumns)
        {
            foreach (string aColumn in aColumns)
            {
                SetUrl(aModel, aColumn, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
            }
        }

        /// <summary>
        /// Adds the tracking parameter aPCPara: the first commit's ModyfiyUrl (BSeniorSubChain.CheckPara, CheckPara's row step).
        /// </summary>
        private static void CheckConv(MSeniorSubChain aModel, List<string> aColumns, string aPCPara)
        {
            ModyfiyUrl(aModel, aPCPara, aColumns);
        }

        private static void SetUrl(MSeniorSubChain aModel, string aColumn, Func<string, URLEditResult> aEdit)
        {
            URLEditResult aResult;
            switch (aColumn)
            {
                case nameof(MSeniorSubChain.TargetUrl):
                    aResult = aEdit(aModel.TargetUrl);
                    if (aResult.Result) aModel.TargetUrl = aResult.NewValue;
                    break;
                case nameof(MSeniorSubChain.Target1):
                    aResult = aEdit(aModel.Target1);
                    if (aResult.Result) aModel.Target1 = aResult.NewValue;
                    break;
                case nameof(MSeniorSubChain.Target2):
                    aResult = aEdit(aModel.Target2);
                    if (aResult.Result) aModel.Target2 = aResult.NewValue;
                    break;
                case nameof(MSeniorSubChain.Target3):
                    aResult = aEdit(aModel.Target3);
                    if (aResult.Result) aModel.Target3 = aResult.NewValue;
                    break;
            }
        }
    }
}
