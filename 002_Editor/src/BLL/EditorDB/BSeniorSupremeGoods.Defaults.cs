using Editor.BLL.Validate.Template;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The members that the URL, word and paste pieces (.PasteAndEdits, .EditWorkers) and the check piece (.CheckPara) call and no
    /// piece of this model holds: the 4-argument ToValid (the first commit's, in
    /// BSeniorSupremeGoods.ValidationAndEdits, is written for columns the model lacks: C_ishide, Recept ... and guarded there;
    /// the body is its own but for the column list), UpdateDefaultTag's step UpdateDefaultTagBase, UpdateTrackPara's two steps SetTrackPara / SetConvPara (in the
    /// form of the tag text's), and the word steps WordReplaceFun / WordInsertFun (.EditWorkers's names for the first
    /// commit's WordEditReplaceData / WordEditInsertData, BSeniorSupremeGoods.WordEdits).
    /// </summary>
    public partial class BSeniorSupremeGoods
    {
        /// <summary>The editable text columns, the address ones (edited with their http head kept) marked.</summary>
        private static readonly Dictionary<string, bool> _WordColumns = new Dictionary<string, bool>
        {
            { "Title", false }, { "DescText", false }, { "ShowUrl", false }, { "TargetUrl", true },
            { "PicTitle1", false }, { "PicTitle2", false }, { "PicTitle3", false },
            { "ProTitle1", false }, { "ProPrice1", false }, { "ProUrl1", true },
            { "ProTitle2", false }, { "ProPrice2", false }, { "ProUrl2", true },
            { "CheckMore", false }, { "PicImg1", false }, { "PicImg2", false }, { "PicImg3", false }, { "PicImg4", false }
        };

        /// <summary>
        /// Checks the named columns (all that SeniorSupremeGoodsValidate checks when none are named)
        /// and returns the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorSupremeGoods aItem, List<string> aColumns, bool aValidAll)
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
                    aColumns = new List<string>(_WordColumns.Keys);
                }
                foreach (string aColumn in aColumns)
                {
                    var aProperty = typeof(MSeniorSupremeGoods).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    ValidResult aResult = SeniorSupremeGoodsValidate.Validate(aKey, aProperty.GetValue(aItem), aColumn);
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

        /// <summary>恢复默认标记 for one batch (BSeniorSupremeGoods.ValidationAndEdits's UpdateDefaultTag): over the table's default-tag command.</summary>
        private static void UpdateDefaultTagBase(DbConnection aConn, List<long> aIndexs)
        {
            using (DbCommand aComm = DAL.GetDefaultTagCommand(aConn, aIndexs))
            {
                DAL.ExecuteNonQuery(aComm);
            }
        }

        /// <summary>Removes the tracking parameter from each address column named.</summary>
        private static void SetTrackPara(MSeniorSupremeGoods aModel, List<string> aColumns)
        {
            foreach (string aColumn in aColumns)
            {
                EditColumn(aModel, aColumn, false, (v, url) => url ? UrlParameterEditor.RemoveUrlParameter(v) : null);
            }
        }

        /// <summary>Adds the tracking parameter aPCPara to each address column named.</summary>
        private static void SetConvPara(MSeniorSupremeGoods aModel, List<string> aColumns, string aPCPara)
        {
            foreach (string aColumn in aColumns)
            {
                EditColumn(aModel, aColumn, false, (v, url) => url ? UrlParameterEditor.AddUrlParameter(v, aPCPara) : null);
            }
        }

        /// <summary>替换: the first commit's WordEditReplaceData (BSeniorSupremeGoods.WordEdits).</summary>
        private static bool WordReplaceFun(MSeniorSupremeGoods aModel, Regex aRegex, WordReplaceEditModel aData)
        {
            return WordEditReplaceData(aModel, aRegex, aData);
        }

        /// <summary>插入: the first commit's WordEditInsertData (BSeniorSupremeGoods.WordEdits).</summary>
        private static bool WordInsertFun(MSeniorSupremeGoods aModel, WordInsertEditModel aData)
        {
            return WordEditInsertData(aModel, aData);
        }

        /// <summary>One column's edit; true when it changed the value (an empty one is left when aSkipNull).</summary>
        private static bool EditColumn(MSeniorSupremeGoods aModel, string aColumn, bool aSkipNull, Func<string, bool, URLEditResult> aEdit)
        {
            if (aColumn == null || !_WordColumns.TryGetValue(aColumn, out bool _IsUrl))
            {
                return false;
            }
            var aProperty = typeof(MSeniorSupremeGoods).GetProperty(aColumn);
            string _Value = (string)aProperty.GetValue(aModel);
            if (aSkipNull && string.IsNullOrEmpty(_Value))
            {
                return false;
            }
            URLEditResult _Edit = aEdit(_Value, _IsUrl);
            if (_Edit == null || !_Edit.Result)
            {
                return false;
            }
            aProperty.SetValue(aModel, _Edit.NewValue);
            return true;
        }
    }
}
