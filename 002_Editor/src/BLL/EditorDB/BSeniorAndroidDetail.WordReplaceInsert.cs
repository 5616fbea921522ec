/*
 * Applies bulk word edits to one MSeniorAndroidDetail record, one user-selected column at a time,
 * as listed in aData.Coloums. ReplaceColumnValues runs a regex replacement through WordEditHelper,
 * and AllColumnValuesInsert inserts a fixed string through it. Both change the passed model in
 * place and return whether at least one column changed, so saving the record is left to the
 * caller. TargetUrl and the download link go through the Http variants of the helper, while the
 * other columns use the plain ones. The download link, and on the replace path the Pic1Img
 * screenshot, are not edited when AppLibRelations marks the record as bound to an app library.
 * WordInsert and WordDelete are the public entry points: they hand the command, database key,
 * selected ids and edit model to the _WordInsert and _WordDelete workers and return their
 * AdvEditResult.
 */
using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System.Text.RegularExpressions;


namespace Editor.BLL.EditorDB
{    
    public partial class BSeniorAndroidDetail
    {
        /// <summary>
        /// 单词替换word工具
        /// </summary>
        /// <returns></returns>
        private static bool ReplaceColumnValues(MSeniorAndroidDetail aModel, Regex aRegex, WordReplaceEditModel aData)
        {
            //替换状态
            bool b_stauts_replace = false;
            string str_aimstr = aRegex.ToString();
            // The same replacement string and the same aRegex are reused for every selected
            // column, so one call applies one edit rule across all of them.
            string str_repstr = aData.ReplaceString;
            // One try wraps the whole loop, so an exception from any helper call stops the
            // remaining columns from being processed. Columns already changed keep their new
            // values on aModel.
            try
            {
                //加载页面选择列
                foreach (var str_colunam in aData.Coloums)
                {
                    // Null entries in Coloums are skipped. Names are matched by the string switch,
                    // which is case-sensitive, so "title" would not match Title. A column listed
                    // twice is edited twice, the second time on the already-replaced value.
                    if (null != str_colunam)
                        switch (str_colunam)
                        {
                            case "Title":
                                {
                                    // The helper reports through Result whether the value changed.
                                    // Only then are the property overwritten and the changed flag
                                    // set, so a column with no match leaves both the property and
                                    // the flag as they were.
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.Title, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        // The helper is given only the current string, so aModel
                                        // changes only through this assignment.
                                        aModel.Title = resWordEdit.NewValue;
                                        // The flag is never reset to false, so the method returns
                                        // true if any one column changed. For example, if Title
                                        // matched but ShowUrl did not, the result is still true.
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "ShowUrl":
                                {
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.ShowUrl, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.ShowUrl = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "TargetUrl":
                                {
                                    // TargetUrl uses WordEditReplaceHttp instead of the plain
                                    // replace, as AndroiddownloadUrl does below. All other
                                    // columns, including ShowUrl, share the plain variant.
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplaceHttp(aModel.TargetUrl, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.TargetUrl = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "AppnameH1":
                                {
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.AppnameH1, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.AppnameH1 = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "AppdescText":
                                {
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.AppdescText, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.AppdescText = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "AppTag1":
                                {
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.AppTag1, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.AppTag1 = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "AppTag2":
                                {
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.AppTag2, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.AppTag2 = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "AppLongDescText":
                                {
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.AppLongDescText, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.AppLongDescText = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "PicImg":
                                {
                                    // PicImg has no AppLibRelations guard, unlike Pic1Img, so the
                                    // main picture is replaced whether or not the record is bound.
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.PicImg, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.PicImg = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "Pic1Img":
                                {
                                    // Screenshot 1 is skipped when the ad is bound to an app
                                    // library, meaning AppLibRelations is non-empty and not
                                    // "Null". Here break leaves the switch, not the foreach, so
                                    // the remaining selected columns are still processed.
                                    // Screenshots 2 to 6 have no such check and are replaced even
                                    // when the ad is bound.
                                    if (!string.IsNullOrEmpty(aModel.AppLibRelations) && !aModel.AppLibRelations.Equals("Null"))
                                    {
                                        break;
                                    }
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.Pic1Img, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.Pic1Img = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "Pic2Img":
                                {
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.Pic2Img, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.Pic2Img = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "Pic3Img":
                                {
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.Pic3Img, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.Pic3Img = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "Pic4Img":
                                {
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.Pic4Img, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.Pic4Img = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "Pic5Img":
                                {
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.Pic5Img, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.Pic5Img = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "Pic6Img":
                                {
                                    WordEditResult resWordEdit = WordEditHelper.WordEditReplace(aModel.Pic6Img, str_repstr, aRegex);
                                    if (resWordEdit.Result)
                                    {
                                        aModel.Pic6Img = resWordEdit.NewValue;
                                        b_stauts_replace = true;
                                    }
                                }
                                break;
                            case "AndroiddownloadUrl":
                                {
                                    // The download link is replaced only when the ad is not bound
                                    // to an app library, that is when AppLibRelations is null,
                                    // empty or "Null". A bound link is left alone and does not
                                    // set the changed flag.
                                    if (string.IsNullOrEmpty(aModel.AppLibRelations) || aModel.AppLibRelations.Equals("Null"))
                                    {
                                        WordEditResult resWordEdit = WordEditHelper.WordEditReplaceHttp(aModel.AndroiddownloadUrl, str_repstr, aRegex);
                                        if (resWordEdit.Result)
                                        {
                                            aModel.AndroiddownloadUrl = resWordEdit.NewValue;
                                            b_stauts_replace = true;
                                        }
                                    }
                                }
                                break;

                            // A column name not listed here falls into this branch and is ignored
                            // without error. It does not affect the returned flag.
                            default:
                                {
                                }
                                break;
                        }
                }
            }
            catch (Exception e)
            {                
                // The exception is logged and not rethrown, so the caller sees only the boolean. A
                // failure partway through leaves the earlier column edits applied to aModel, and
                // the flag reflects them.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            // Example: with Coloums = Title, Pic1Img, Foo and AppLibRelations = "X", Title is
            // replaced if the helper reports a match, Pic1Img is skipped because the record is
            // bound, and Foo falls to default. The result is true only if Title changed. The
            // "Null" test is an exact, case-sensitive comparison, so a lower-case "null" counts as
            // bound.
            return b_stauts_replace;
        }
        /// <summary>
        /// 单词插入
        /// </summary>
        /// <returns></returns>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            // The insert is delegated to a _WordInsert instance built from the command, key and
            // edit model. _DoWork then receives the selected record ids, and its AdvEditResult is
            // returned unchanged.
            _WordInsert _WI = new _WordInsert(aComm, aKey, aData);
            return _WI._DoWork(aSelectedUuid);
        }
        /// <summary>
        /// 单词插入word工具
        /// </summary>
        /// <returns></returns>
        private static bool AllColumnValuesInsert(MSeniorAndroidDetail aModel, WordInsertEditModel aData)
        {
            // Set to true once any column receives inserted text and never cleared, in the same
            // way as the flag on the replace path.
            bool b_status_insert = false;
            // As with replace, one try covers the loop, so an exception ends processing for the
            // remaining columns but keeps the edits already made.
            try
            {
                //遍历更新每一个列
                foreach (var str_colunam in aData.Coloums)
                {
                    // This switch covers only the text and URL columns. Picture columns such as
                    // PicImg or Pic1Img fall through to default, so selecting them has no effect
                    // on insert even though replace handles them.
                    if (null != str_colunam)
                        switch (str_colunam)
                        {
                            case "Title":
                                {
                                    // With IsSkipNull set, a null or empty Title is left untouched
                                    // and the helper is not called. With it clear, the empty value
                                    // is still passed to WordEditInsert, and its Result decides
                                    // whether the value changes. Every column below repeats this
                                    // check.
                                    if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Title))
                                    {
                                        break;
                                    }
                                    // InsertString is the text to add, and Post is passed to the
                                    // helper unchanged. Where the text lands is decided inside
                                    // WordEditInsert, not in this method.
                                    WordEditResult resWordInsert = WordEditHelper.WordEditInsert(aModel.Title,
                                                                                                 aData.InsertString,
                                                                                                 aData.Post);
                                    if (resWordInsert.Result)
                                    {
                                        aModel.Title = resWordInsert.NewValue;
                                        b_status_insert = true;
                                    }
                                }
                                break;
                            case "AppnameH1":
                                {
                                    if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.AppnameH1))
                                    {
                                        break;
                                    }
                                    WordEditResult resWordInsert = WordEditHelper.WordEditInsert(aModel.AppnameH1,
                                                                                                 aData.InsertString,
                                                                                                 aData.Post);
                                    if (resWordInsert.Result)
                                    {
                                        aModel.AppnameH1 = resWordInsert.NewValue;
                                        b_status_insert = true;
                                    }
                                }
                                break;
                            case "AppdescText":
                                {
                                    if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.AppdescText))
                                    {
                                        break;
                                    }
                                    WordEditResult resWordInsert = WordEditHelper.WordEditInsert(aModel.AppdescText,
                                                                                                 aData.InsertString,
                                                                                                 aData.Post);
                                    if (resWordInsert.Result)
                                    {
                                        aModel.AppdescText = resWordInsert.NewValue;
                                        b_status_insert = true;
                                    }
                                }
                                break;
                            case "AppTag1":
                                {
                                    if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.AppTag1))
                                    {
                                        break;
                                    }
                                    WordEditResult resWordInsert = WordEditHelper.WordEditInsert(aModel.AppTag1,
                                                                                                 aData.InsertString,
                                                                                                 aData.Post);
                                    if (resWordInsert.Result)
                                    {
                                        aModel.AppTag1 = resWordInsert.NewValue;
                                        b_status_insert = true;
                                    }
                                }
                                break;
                            case "AppTag2":
                                {
                                    if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.AppTag2))
                                    {
                                        break;
                                    }
                                    WordEditResult resWordInsert = WordEditHelper.WordEditInsert(aModel.AppTag2,
                                                                                                 aData.InsertString,
                                                                                                 aData.Post);
                                    if (resWordInsert.Result)
                                    {
                                        aModel.AppTag2 = resWordInsert.NewValue;
                                        b_status_insert = true;
                                    }
                                }
                                break;
                            case "AppLongDescText":
                                {
                                    if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.AppLongDescText))
                                    {
                                        break;
                                    }
                                    WordEditResult resWordInsert = WordEditHelper.WordEditInsert(aModel.AppLongDescText,
                                                                                                 aData.InsertString,
                                                                                                 aData.Post);
                                    if (resWordInsert.Result)
                                    {
                                        aModel.AppLongDescText = resWordInsert.NewValue;
                                        b_status_insert = true;
                                    }
                                }
                                break;
                            case "AndroiddownloadUrl":
                                {
                                    // AndroiddownloadUrl has two guards, checked in order: the
                                    // empty-value skip first, then the app library binding. Either
                                    // one leaves the link and the flag unchanged.
                                    if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.AndroiddownloadUrl))
                                    {
                                        break;
                                    }
                                    // Bound means AppLibRelations is non-empty and not exactly
                                    // "Null", the same test the replace path uses. For example,
                                    // "Null" or an empty value allows the insert, while any other
                                    // text such as "12" blocks it.
                                    if (!string.IsNullOrEmpty(aModel.AppLibRelations) && !aModel.AppLibRelations.Equals("Null"))
                                    {
                                        break;
                                    }
                                    // The download link uses WordEditInsertHttp, the Http variant,
                                    // just as its replace counterpart uses WordEditReplaceHttp.
                                    WordEditResult resWordInsert = WordEditHelper.WordEditInsertHttp(aModel.AndroiddownloadUrl,
                                                                                                     aData.InsertString,
                                                                                                     aData.Post);
                                    if (resWordInsert.Result)
                                    {
                                        aModel.AndroiddownloadUrl = resWordInsert.NewValue;
                                        b_status_insert = true;
                                    }
                                }
                                break;
                            case "ShowUrl":
                                {
                                    if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.ShowUrl))
                                    {
                                        break;
                                    }
                                    WordEditResult resWordInsert = WordEditHelper.WordEditInsert(aModel.ShowUrl,
                                                                                                 aData.InsertString,
                                                                                                 aData.Post);
                                    if (resWordInsert.Result)
                                    {
                                        aModel.ShowUrl = resWordInsert.NewValue;
                                        b_status_insert = true;
                                    }
                                }
                                break;
                            case "TargetUrl":
                                {
                                    if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.TargetUrl))
                                    {
                                        break;
                                    }
                                    // The target URL uses the Http insert variant, matching the
                                    // replace path above, as the download link does. Other text
                                    // columns use the plain insert.
                                    WordEditResult resWordInsert = WordEditHelper.WordEditInsertHttp(aModel.TargetUrl,
                                                                                                     aData.InsertString,
                                                                                                     aData.Post);
                                    if (resWordInsert.Result)
                                    {
                                        aModel.TargetUrl = resWordInsert.NewValue;
                                        b_status_insert = true;
                                    }
                                }
                                break;
                            // Unrecognised column names are ignored here and leave the insert flag
                            // unchanged.
                            default:
                                {

                                }
                                break;
                        }
                }


            }
            catch (Exception e)
            {
                // As on the replace path, the exception is only logged. The method then returns
                // whatever flag value was set before the failure.
                App.Logging.LogContext.GetLogger().Print.Error(e);

            }
            // Example: with IsSkipNull true, Coloums = Title, AppTag1, PicImg, an empty Title and
            // AppTag1 = "a", Title is skipped and AppTag1 goes to the helper. PicImg falls to
            // default, and the result is true only if the helper reported a change for AppTag1.
            return b_status_insert;
        }

        /// <summary>
        /// Deletion follows the same delegation pattern as WordInsert.
        /// </summary>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            // A _WordDelete worker is built from the command, key and edit model. It then runs
            // over the selected ids through _DoWork, and its AdvEditResult is passed straight back
            // to the caller.
            _WordDelete _Del = new _WordDelete(aComm, aKey, aData);
            return _Del._DoWork(aSelectedUuid);
        }
    }
}
