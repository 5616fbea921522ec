/*
 * Checks a guides block against length, uniqueness, URL and allowed-domain rules, and returns a
 * ValidResult instead of throwing. A guides block has three or more items, and each item has a
 * title and three or more links. The model overload converts the editor model with
 * BGuides.ConvertToAPIModel and passes the list to the list overload, which does the real checks.
 * Both overloads return the plain no-code result at once when EditorConfig.IgnoreValidate is 1.
 * Both also turn any exception into a logged error result that carries the exception message. The
 * list overload stops at the first failing check and puts a label naming the item in front of the
 * returned message.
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
    public class GuidesValidate
    {
        public static ValidResult Validate(DBKey aKey, MGuides aValue)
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
                    // A null model or a null converted list gives nothing to check, so it passes
                    // with the same no-code result that success returns.
                    return ErrorManager.GetValidationResult();
                }
                System.Collections.Generic.List<Privonex.qh360api.Model.MFenwuInfo.fengwuGuidesItem> values = BGuides.ConvertToAPIModel(aValue);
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
        /// Checks each item in this order: the title is unique across all items and 4–8 bytes;
        /// there are at least three links; each link text is unique within its item and 3–16 bytes;
        /// each URL is non-blank and inside the allowed PC domains. Last, the title and link-text
        /// bytes of the item must total 16–59.
        /// </summary>
        public static ValidResult Validate(DBKey aKey, System.Collections.Generic.List<Privonex.qh360api.Model.MFenwuInfo.fengwuGuidesItem> aValues)
        {
            try
            {
                //不需要验证
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                //数量不合法
                if (aValues == null || aValues.Count < 3)
                {
                    // Fewer than three items, or a null list, fails with 12005 before any item is
                    // looked at; no upper bound is set on the item count.
                    return ErrorManager.GetValidationResult(12005);
                }
                // Holds the titles seen so far across all items, and a repeated title fails with
                // 12003. A null title makes ContainsKey throw, and the catch turns that into an
                // error result.
                Dictionary<string, string> dicTitle = new Dictionary<string, string>();
                // Fetched once for the whole list; when it is null or empty, the domain check
                // below is skipped for every link.
                List<string> pcAllowDomains = AllowDomainFactory.GetPCAllowDomain(aKey);
                
                // vr holds the result of the last check that fired; it starts as a non-error so
                // that a list passing every check reaches the success return.
                ValidResult vr = new ValidResult();
                vr.IsError = false;
                for (int i = 0; i < aValues.Count;i++ )
                {
                    // Goes in front of the ErrorManager message so the user can tell which item
                    // failed; only the first three positions get a label.
                    string prefixError = "第";
                    switch (i)
                    {
                        case 0:
                            prefixError += "项引导(文字链2)，";
                            break;
                        case 1:
                            prefixError += "项引导(文字链3)，";
                            break;
                        case 2:
                            prefixError += "项引导(文字链4)，";
                            break;
                    }
                    // Running byte total of this item's title and all its link texts, checked
                    // against 16–59 after the links loop.
                    int charCount=0;
                    Privonex.qh360api.Model.MFenwuInfo.fengwuGuidesItem item = aValues[i];
                    string title = item.title;
                    if (dicTitle.ContainsKey(title))
                    {
                        // Each failing check gets its result from ErrorManager by code, and it
                        // stops the loop only if that result is marked as an error; otherwise
                        // checking goes on with vr holding the non-error result.
                        vr = ErrorManager.GetValidationResult(12003);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    dicTitle[title] = title;
                    // Counts bytes of Encoding.Default rather than characters, so a multibyte
                    // character counts more than one; an ASCII title of 5 letters counts 5 and
                    // passes 4–8.
                    int titleCount = System.Text.Encoding.Default.GetByteCount(title);
                    if (titleCount > 8 || titleCount < 4)
                    {
                        vr = ErrorManager.GetValidationResult(12001);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    charCount += titleCount;
                    if (item.links == null||item.links.Count<3)
                    {
                        vr = ErrorManager.GetValidationResult(12005);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    Dictionary<string, string> dicText = new Dictionary<string, string>();
                    foreach (Privonex.qh360api.Model.MFenwuInfo.fengwuLinksItem link in item.links)
                    {
                        string linkText = link.text;
                        if (dicText.ContainsKey(linkText))
                        {
                            vr = ErrorManager.GetValidationResult(12004);
                            if (vr.IsError)
                            {
                                vr.Message = prefixError + vr.Message;
                                // This break leaves only the links loop; the IsError check after
                                // that loop carries the stop out of the item loop.
                                break;
                            }
                        }
                        dicText[linkText] = linkText;
                        int textCount = System.Text.Encoding.Default.GetByteCount(linkText);
                        if (textCount > 16 || textCount < 3)
                        {
                            vr = ErrorManager.GetValidationResult(12002);
                            if (vr.IsError)
                            {
                                vr.Message = prefixError + vr.Message;
                                break;
                            }
                        }
                        charCount += textCount;
                        string linkUrl = link.url;
                        // Trim makes a whitespace-only URL fail with 11003, the same as a null or
                        // empty one.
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
                    
                    // Passes on an error from the links loop, whose own break could not leave the
                    // item loop.
                    if (vr.IsError)
                    {
                        break;
                    }
                    // Example: a 6-byte title with three 5-byte link texts totals 6 + 15 = 21,
                    // inside 16–59. A 4-byte title with three 3-byte texts totals 13 and fails
                    // with 12006.
                    if (charCount < 16 || charCount > 59)
                    {
                        vr = ErrorManager.GetValidationResult(12006);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                }
                // vr is returned only when it is an error; a non-error vr left by a check is
                // replaced by the plain success result.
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

        /// <summary>
        /// Conflict check of the guides under one parent, left uncommitted: guides have none (DGuides'
        /// conflict command is null), so nothing is marked.
        /// </summary>
        public static void ConflictValidateNoCommit(System.Data.Common.DbConnection aConn, long aParentUuid)
        {
        }
    }
}
