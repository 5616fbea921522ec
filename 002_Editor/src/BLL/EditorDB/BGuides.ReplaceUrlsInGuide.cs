/*
 * Rewrites URL fields on a guide record and runs the track-parameter update over them.
 * ReplaceUrlsInGuide walks a list of column names. For each name that matches one of thirty URL
 * properties on the JW_Guides model, it passes the current value and the given text to
 * UrlParameterEditor.ReplaceUrlParameter, and writes the new value back only when that call
 * reports a change. UpdateTrackPara is the public entry point: it skips a null model and applies
 * ApplyUrlEdits to the chosen columns. Only when EditorConfig.IsConv is on does it look up the
 * first PC allow-domain entry for the key and pass it, with the PC and M values, to
 * ReplaceGuideUrls. Both methods log failures instead of throwing them.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using UrlParameterEditing;

#endregion

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        /// <summary>
        /// 指定文字列を置換する
        /// </summary>
        /// <param name="aModel">編集対象</param>
        /// <param name="aBeforeText">置換対象の文字列</param>
        /// <param name="aColumns">編集カラム名</param>
        /// <returns>置換が行われたかどうか</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ReplaceUrlsInGuide(MGuides aModel, string aBeforeText, List<string> aColumns)
        {
            // The try covers the whole loop, so an exception is logged below and the method
            // returns false. Examples are a model that is not a JW_Guides, where the `as` cast
            // yields null and the property read throws, or a null aColumns list. Edits already
            // made to earlier columns stay on the model.
            try
            {
                // Stays false unless at least one column actually changed, so an empty column
                // list, or one with no recognised names, returns false without touching the model.
                var result = false;

                // Columns are handled one at a time in list order, and a name listed twice is
                // processed twice, with the second call seeing the value written by the first. For
                // ["Url12", "Title", "Url12"], Url12 is edited twice and "Title" matches no case
                // and is skipped. The method returns true if either Url12 call reported a change.
                foreach (var column in aColumns)
                {
                    // Matching is exact and case-sensitive, so "url11" or " Url11" falls through
                    // every case and is ignored without any log entry.
                    switch (column)
                    {
                        // Every case below has the same shape: read the property, ask
                        // ReplaceUrlParameter for a result, and copy NewValue back only when
                        // Result is true, so an unchanged property is never reassigned.
                        case "Url11":
                            // The URL properties are read through a fresh `as` cast to JW_Guides
                            // in each case, not through the declared MGuides type of the
                            // parameter.
                            var urlRaplaceResult11 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url11, aBeforeText);
                            // When Result is false, NewValue is not read and Url11 keeps its old
                            // value.
                            if (urlRaplaceResult11.Result)
                            {
                                (aModel as JW_Guides).Url11 = urlRaplaceResult11.NewValue;
                                // One changed column is enough for the whole call to report true,
                                // and later columns cannot reset it.
                                result = true;
                            }
                            // break ends only this switch, not the foreach, so the loop goes on
                            // with the next column name.
                            break;
                        case "Url12":
                            var urlRaplaceResult12 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url12, aBeforeText);
                            if (urlRaplaceResult12.Result)
                            {
                                (aModel as JW_Guides).Url12 = urlRaplaceResult12.NewValue;
                                result = true;
                            }
                            break;
                        case "Url13":
                            var urlRaplaceResult13 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url13, aBeforeText);
                            if (urlRaplaceResult13.Result)
                            {
                                (aModel as JW_Guides).Url13 = urlRaplaceResult13.NewValue;
                                result = true;
                            }
                            break;
                        case "Url14":
                            var urlRaplaceResult14 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url14, aBeforeText);
                            if (urlRaplaceResult14.Result)
                            {
                                (aModel as JW_Guides).Url14 = urlRaplaceResult14.NewValue;
                                result = true;
                            }
                            break;
                        case "Url15":
                            var urlRaplaceResult15 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url15, aBeforeText);
                            if (urlRaplaceResult15.Result)
                            {
                                (aModel as JW_Guides).Url15 = urlRaplaceResult15.NewValue;
                                result = true;
                            }
                            break;
                        case "Url16":
                            var urlRaplaceResult16 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url16, aBeforeText);
                            if (urlRaplaceResult16.Result)
                            {
                                (aModel as JW_Guides).Url16 = urlRaplaceResult16.NewValue;
                                result = true;
                            }
                            break;
                        case "Url17":
                            var urlRaplaceResult17 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url17, aBeforeText);
                            if (urlRaplaceResult17.Result)
                            {
                                (aModel as JW_Guides).Url17 = urlRaplaceResult17.NewValue;
                                result = true;
                            }
                            break;
                        case "Url18":
                            var urlRaplaceResult18 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url18, aBeforeText);
                            if (urlRaplaceResult18.Result)
                            {
                                (aModel as JW_Guides).Url18 = urlRaplaceResult18.NewValue;
                                result = true;
                            }
                            break;
                        case "Url19":
                            var urlRaplaceResult19 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url19, aBeforeText);
                            if (urlRaplaceResult19.Result)
                            {
                                (aModel as JW_Guides).Url19 = urlRaplaceResult19.NewValue;
                                result = true;
                            }
                            break;
                        // Names run 11 to 19 and then 110 in each group, so "Url110" is the tenth
                        // field of the first group; Url210 and Url310 follow the same pattern.
                        case "Url110":
                            var urlRaplaceResult110 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url110, aBeforeText);
                            if (urlRaplaceResult110.Result)
                            {
                                (aModel as JW_Guides).Url110 = urlRaplaceResult110.NewValue;
                                result = true;
                            }
                            break;
                        // Second group of ten URL fields, Url21 to Url210, handled exactly like
                        // the first.
                        case "Url21":
                            var urlRaplaceResult21 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url21, aBeforeText);
                            if (urlRaplaceResult21.Result)
                            {
                                (aModel as JW_Guides).Url21 = urlRaplaceResult21.NewValue;
                                result = true;
                            }
                            break;
                        case "Url22":
                            var urlRaplaceResult22 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url22, aBeforeText);
                            if (urlRaplaceResult22.Result)
                            {
                                (aModel as JW_Guides).Url22 = urlRaplaceResult22.NewValue;
                                result = true;
                            }
                            break;
                        case "Url23":
                            var urlRaplaceResult23 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url23, aBeforeText);
                            if (urlRaplaceResult23.Result)
                            {
                                (aModel as JW_Guides).Url23 = urlRaplaceResult23.NewValue;
                                result = true;
                            }
                            break;
                        case "Url24":
                            var urlRaplaceResult24 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url24, aBeforeText);
                            if (urlRaplaceResult24.Result)
                            {
                                (aModel as JW_Guides).Url24 = urlRaplaceResult24.NewValue;
                                result = true;
                            }
                            break;
                        case "Url25":
                            var urlRaplaceResult25 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url25, aBeforeText);
                            if (urlRaplaceResult25.Result)
                            {
                                (aModel as JW_Guides).Url25 = urlRaplaceResult25.NewValue;
                                result = true;
                            }
                            break;
                        case "Url26":
                            var urlRaplaceResult26 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url26, aBeforeText);
                            if (urlRaplaceResult26.Result)
                            {
                                (aModel as JW_Guides).Url26 = urlRaplaceResult26.NewValue;
                                result = true;
                            }
                            break;
                        case "Url27":
                            var urlRaplaceResult27 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url27, aBeforeText);
                            if (urlRaplaceResult27.Result)
                            {
                                (aModel as JW_Guides).Url27 = urlRaplaceResult27.NewValue;
                                result = true;
                            }
                            break;
                        case "Url28":
                            var urlRaplaceResult28 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url28, aBeforeText);
                            if (urlRaplaceResult28.Result)
                            {
                                (aModel as JW_Guides).Url28 = urlRaplaceResult28.NewValue;
                                result = true;
                            }
                            break;
                        case "Url29":
                            var urlRaplaceResult29 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url29, aBeforeText);
                            if (urlRaplaceResult29.Result)
                            {
                                (aModel as JW_Guides).Url29 = urlRaplaceResult29.NewValue;
                                result = true;
                            }
                            break;
                        // Url210 is the tenth field of the second group.
                        case "Url210":
                            var urlRaplaceResult210 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url210, aBeforeText);
                            if (urlRaplaceResult210.Result)
                            {
                                (aModel as JW_Guides).Url210 = urlRaplaceResult210.NewValue;
                                result = true;
                            }
                            break;
                        // Third group, Url31 to Url310, with the same handling as above.
                        case "Url31":
                            var urlRaplaceResult31 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url31, aBeforeText);
                            if (urlRaplaceResult31.Result)
                            {
                                (aModel as JW_Guides).Url31 = urlRaplaceResult31.NewValue;
                                result = true;
                            }
                            break;
                        case "Url32":
                            var urlRaplaceResult32 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url32, aBeforeText);
                            if (urlRaplaceResult32.Result)
                            {
                                (aModel as JW_Guides).Url32 = urlRaplaceResult32.NewValue;
                                result = true;
                            }
                            break;
                        case "Url33":
                            var urlRaplaceResult33 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url33, aBeforeText);
                            if (urlRaplaceResult33.Result)
                            {
                                (aModel as JW_Guides).Url33 = urlRaplaceResult33.NewValue;
                                result = true;
                            }
                            break;
                        case "Url34":
                            var urlRaplaceResult34 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url34, aBeforeText);
                            if (urlRaplaceResult34.Result)
                            {
                                (aModel as JW_Guides).Url34 = urlRaplaceResult34.NewValue;
                                result = true;
                            }
                            break;
                        case "Url35":
                            var urlRaplaceResult35 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url35, aBeforeText);
                            if (urlRaplaceResult35.Result)
                            {
                                (aModel as JW_Guides).Url35 = urlRaplaceResult35.NewValue;
                                result = true;
                            }
                            break;
                        case "Url36":
                            var urlRaplaceResult36 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url36, aBeforeText);
                            if (urlRaplaceResult36.Result)
                            {
                                (aModel as JW_Guides).Url36 = urlRaplaceResult36.NewValue;
                                result = true;
                            }
                            break;
                        case "Url37":
                            var urlRaplaceResult37 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url37, aBeforeText);
                            if (urlRaplaceResult37.Result)
                            {
                                (aModel as JW_Guides).Url37 = urlRaplaceResult37.NewValue;
                                result = true;
                            }
                            break;
                        case "Url38":
                            var urlRaplaceResult38 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url38, aBeforeText);
                            if (urlRaplaceResult38.Result)
                            {
                                (aModel as JW_Guides).Url38 = urlRaplaceResult38.NewValue;
                                result = true;
                            }
                            break;
                        case "Url39":
                            var urlRaplaceResult39 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url39, aBeforeText);
                            if (urlRaplaceResult39.Result)
                            {
                                (aModel as JW_Guides).Url39 = urlRaplaceResult39.NewValue;
                                result = true;
                            }
                            break;
                        case "Url310":
                            var urlRaplaceResult310 = UrlParameterEditor.ReplaceUrlParameter((aModel as JW_Guides).Url310, aBeforeText);
                            if (urlRaplaceResult310.Result)
                            {
                                (aModel as JW_Guides).Url310 = urlRaplaceResult310.NewValue;
                                result = true;
                            }
                            // With no default case, any name outside these thirty leaves both
                            // result and the model unchanged.
                            break;
                    }
                }

                // True means at least one property was rewritten, but the caller is not told which
                // ones.
                return result;
            }
            catch (Exception ex)
            {
                // The exception goes to the logger rather than being rethrown, so callers see only
                // the false return.
                LogContext.GetLogger().Print.Error("BGuides.TextReplaceの呼び出しに失敗", ex);
                // This false cannot be told apart from "nothing matched", and rewrites made before
                // the failure are not rolled back.
                return false;
            }
        }

        /// <summary>
        /// Track並列用
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MGuides aModel, List<string> aColumns, string aPCPara, string aMPara)
        {
            // Everything, including the allow-domain lookup and both editing steps, sits inside
            // one try, so this method never throws to its caller and failures show only in the
            // log. NoInlining keeps it out of JIT inlining, so it stays its own stack frame.
            try
            {
                // A null model is a silent no-op, with no edits, no lookup and no log entry.
                if (aModel == null)
                {
                    return;
                }

                // This step runs before the IsConv check, so its column edits happen even when the
                // conversion below is skipped.
                ApplyUrlEdits(aModel, aColumns);

                // With IsConv off the method ends here, and aKey, aPCPara and aMPara go unused.
                if (EditorConfig.IsConv == false)
                {
                    // Nothing is logged on this path, so a skipped conversion leaves no trace
                    // apart from the ApplyUrlEdits changes.
                    return;
                }

                //allowdomainのDash URLを変換する
                string dashUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // Only the first allow-domain entry for the key is used. If reading that entry
                // fails, the exception goes to the catch below, ReplaceGuideUrls is never called,
                // and the ApplyUrlEdits changes already made remain on the model.
                ReplaceGuideUrls(aModel, aColumns, aPCPara, aMPara, dashUrl);
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so the model may hold partial edits from ApplyUrlEdits or
                // ReplaceGuideUrls with no signal to the caller.
                LogContext.GetLogger().Print.Error("BGuides.UpdateTrackParaの呼び出しに失敗", ex);
            }
        }
    }
}
