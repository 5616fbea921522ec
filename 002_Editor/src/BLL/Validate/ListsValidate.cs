/*
 * Checks a list of at least four entries and returns a ValidResult instead of throwing. Each entry
 * has a title, an optional description, a text, a click title and a URL. The model overload
 * converts with BLists.ConvertToAPIModel and calls the list overload with validateDes left false,
 * so an empty description passes on that path. The items are checked in order, and the loop stops
 * at the first failure, whose message gets the item's 1-based position in front. Both overloads
 * skip all checks when EditorConfig.IgnoreValidate is 1 and turn exceptions into logged error
 * results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Pro.Common;
using Privonex.qh360api.Model;
using App.Logging;

namespace Editor.BLL.Validate
{
    public class ListsValidate
    {
        public static ValidResult Validate(DBKey aKey, MLists aValue)
        {
            try
            {
                //不需要验证
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                //为空的不验证
                if (aValue == null)
                {
                    return ErrorManager.GetValidationResult();
                }
                System.Collections.Generic.List<Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem> values = BLists.ConvertToAPIModel(aValue);
                //为空的不验证
                if (values == null)
                {
                    return ErrorManager.GetValidationResult();
                }
                return Validate(aKey, values);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                ValidResult failed = new ValidResult();
                failed.IsError = true;
                failed.Message = ex.Message;
                return failed;
            }
        }
        /// <summary>
        /// When validateDes is true, an empty or null description fails with 13002. When it is
        /// false, a missing description counts 0 bytes toward the combined total.
        /// </summary>
        public static ValidResult Validate(DBKey aKey, System.Collections.Generic.List<Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem> aValues, bool validateDes = false)
        {
            try
            {
                //不需要验证
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                //数量不合法
                if (aValues == null || aValues.Count < 4)
                {
                    // Fewer than four items, or a null list, fails with 13005; no upper bound on
                    // the item count is checked.
                    return ErrorManager.GetValidationResult(13005);
                }
                // Fetched once for the whole list; when it is null or empty, the domain check is
                // skipped for every item.
                List<string> pcAllowDomains = AllowDomainFactory.GetPCAllowDomain(aKey);
                Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem item;
                string title;
                string description;
                string text;
                ValidResult vr = new ValidResult();
                vr.IsError = false;
                for (int i = 0; i < aValues.Count; i++)
                {
                    string prefixError = "第" + (i + 1) + "项列表热门词，";
                    item = aValues[i];
                    title = item.title;
                    // Lengths are Encoding.Default byte counts, so multibyte characters count more
                    // than one; the title must be 2–28 bytes.
                    int titleCount = System.Text.Encoding.Default.GetByteCount(title);
                    if (titleCount > 28 || titleCount < 2)
                    {
                        // The loop stops only when ErrorManager marks the result for this code as
                        // an error.
                        vr = ErrorManager.GetValidationResult(13001);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    
                    // Stays 0 when the description is empty, so it adds nothing to the combined
                    // minimum below.
                    int descCount = 0;

                    description = item.description;
                    if (!string.IsNullOrEmpty(description))
                    {
                        descCount = System.Text.Encoding.Default.GetByteCount(description);
                        // A description that is present must be 2–12 bytes, the same range as
                        // text.
                        if (descCount > 12 || descCount < 2)
                        {
                            vr = ErrorManager.GetValidationResult(13002);
                            if (vr.IsError)
                            {
                                vr.Message = prefixError + vr.Message;
                                break;
                            }
                        }
                    }
                    else 
                    {
                        if (validateDes)
                        {
                            vr = ErrorManager.GetValidationResult(13002);
                            if (vr.IsError)
                            {
                                vr.Message = prefixError + vr.Message;
                                break;
                            }
                        }
                    }
                    text = item.text;
                    int textCount = System.Text.Encoding.Default.GetByteCount(text);
                    if (textCount > 12 || textCount < 2)
                    {
                        vr = ErrorManager.GetValidationResult(13003);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    string clicktitle = item.clicktitle;
                    // clicktitle has no range of its own and only counts toward the combined
                    // total; a null clicktitle makes GetByteCount throw and ends in the catch.
                    int clickTitleCount = System.Text.Encoding.Default.GetByteCount(clicktitle);
                    // Example: a 6-byte title, no description, a 6-byte text and a 6-byte click
                    // title sum to 18 and fail with 13004. A 2-byte description raises the sum to
                    // 20, which passes.
                    if ((titleCount + descCount + textCount + clickTitleCount) < 20)
                    {
                        vr = ErrorManager.GetValidationResult(13004);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    string linkUrl = item.url;
                    // Trim makes a whitespace-only URL fail with 11003.
                    if (linkUrl == null || string.IsNullOrEmpty(linkUrl.Trim()))
                    {
                        vr = ErrorManager.GetValidationResult(11003);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    if (pcAllowDomains != null && pcAllowDomains.Count > 0 && !MyTools.ValidateDomain(pcAllowDomains, linkUrl, false))
                    {
                        vr = ErrorManager.GetValidationResult(11004);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                }
                // Only an error vr is returned; a non-error vr falls back to the plain success
                // result.
                if (vr.IsError)
                {
                    return vr;
                }
                return ErrorManager.GetValidationResult();
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                ValidResult failed = new ValidResult();
                failed.IsError = true;
                failed.Message = ex.Message;
                return failed;
            }
        }
    }
}
