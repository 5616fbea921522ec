/*
 * Checks the large guides block: 2 to 4 items, each with a unique 4–8 byte title and 2 to 4 links.
 * Link texts must be unique within their item and 4–14 bytes each, and URLs must be non-blank and
 * inside the allowed domains. The byte sum of an item's link texts must stay under a limit that
 * gets smaller as the link count grows. The model overload converts with
 * BShortGuides.ConvertToAPIModel and passes the list on. Both overloads skip checks when
 * EditorConfig.IgnoreValidate is 1 and return exceptions as logged error results. The first
 * failing check stops validation, and its message gets a label for the item in front.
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
    public class ShortGuidesValidate
    {
        public static ValidResult Validate(DBKey aKey, MShortGuides aValue)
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
                System.Collections.Generic.List<Privonex.qh360api.Model.MFenwuInfo.fengwuShortGuidesItem> values = BShortGuides.ConvertToAPIModel(aValue);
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
        public static ValidResult Validate(DBKey aKey, System.Collections.Generic.List<Privonex.qh360api.Model.MFenwuInfo.fengwuShortGuidesItem> aValues)
        {
            try
            {
                //不需要验证
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                //数量不合法
                if (aValues == null || aValues.Count < 2 || aValues.Count > 4)
                {
                    // A null list, or a count outside 2–4, fails with 16001, so the switch below
                    // has a label for every position that can reach it.
                    return ErrorManager.GetValidationResult(16001);
                }
                // Holds the titles across all items, and a repeat fails with 16004. A null title
                // throws in ContainsKey and ends in the catch.
                Dictionary<string, string> dicTitle = new Dictionary<string, string>();
                // Fetched once; when it is null or empty, the domain check is skipped for every
                // link.
                List<string> pcAllowDomains = AllowDomainFactory.GetPCAllowDomain(aKey);
                ValidResult vr = new ValidResult();
                vr.IsError = false;
                for (int i = 0; i < aValues.Count; i++)
                {
                    // The label goes in front of any error message so the user can tell which of
                    // the up to four items failed.
                    string prefixError = "第";
                    switch (i)
                    {
                        case 0:
                            prefixError += "项引导(大引导1)，";
                            break;
                        case 1:
                            prefixError += "项引导(大引导2)，";
                            break;
                        case 2:
                            prefixError += "项引导(大引导3)，";
                            break;
                        case 3:
                            prefixError += "项引导(大引导4)，";
                            break;
                    }
                    Privonex.qh360api.Model.MFenwuInfo.fengwuShortGuidesItem item = aValues[i];
                    string title = item.title;
                    if (dicTitle.ContainsKey(title))
                    {
                        // The loop stops only when ErrorManager marks the result for this code as
                        // an error; otherwise checking continues with vr holding that result.
                        vr = ErrorManager.GetValidationResult(16004);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    dicTitle[title] = title;
                    // Counts Encoding.Default bytes, so a multibyte character counts more than
                    // one; an ASCII title must be 4 to 8 letters.
                    int titleCount = System.Text.Encoding.Default.GetByteCount(title);
                    if (titleCount > 8 || titleCount < 4)
                    {
                        vr = ErrorManager.GetValidationResult(16002);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }

                    // Each item needs 2 to 4 links; failing this gives 16006.
                    if (item.links == null || item.links.Count < 2 || item.links.Count > 4)
                    {
                        vr = ErrorManager.GetValidationResult(16006);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    
                    int linkCount = item.links.Count;
                    // Maps the link count to the allowed byte total of the item's link texts: 2
                    // links allow 21, 3 allow 19, and anything else (4 after the count check)
                    // allows 17.
                    int charLimit = 21;
                    if (linkCount == 2)
                    {
                        charLimit = 21;
                    }
                    else if (linkCount == 3)
                    {
                        charLimit = 19;
                    }
                    else
                    {
                        charLimit=17;
                    }
                    // The set is made per item, so the same link text may appear under different
                    // items; a repeat within one item fails with 16005.
                    Dictionary<string, string> dicText = new Dictionary<string, string>();
                    int singleLinkCharCount = 0;
                    foreach (Privonex.qh360api.Model.MFenwuInfo.fengwuLinksItem link in item.links)
                    {
                        string linkText = link.text;
                        if (dicText.ContainsKey(linkText))
                        {
                            vr = ErrorManager.GetValidationResult(16005);
                            if (vr.IsError)
                            {
                                vr.Message = prefixError + vr.Message;
                                break;
                            }
                        }
                        dicText[linkText] = linkText;
                        int textCount = System.Text.Encoding.Default.GetByteCount(linkText);
                        // Each text must be 4–14 bytes; four links of the 4-byte minimum already
                        // total 16 of the 17 bytes allowed.
                        if (textCount > 14 || textCount < 4)
                        {
                            vr = ErrorManager.GetValidationResult(16003);
                            if (vr.IsError)
                            {
                                vr.Message = prefixError + vr.Message;
                                break;
                            }
                        }
                        // Byte sum of this item's link texts, compared with charLimit after the
                        // links loop.
                        singleLinkCharCount += textCount;
                        string linkUrl = link.url;
                        // Trim makes a whitespace-only URL fail with 11003.
                        if (linkUrl == null||string.IsNullOrEmpty(linkUrl.Trim()))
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
                                // This break leaves only the links loop; the IsError check after
                                // that loop leaves the item loop.
                                break;
                            }
                        }
                    }
                    if (vr.IsError)
                    {
                        break;
                    }

                    // Example: three links of 8, 6 and 6 bytes sum to 20, which is above 19, and
                    // fail with 16009. Two links of 8 and 6 bytes sum to 14 and pass the limit of
                    // 21. A total over the limit with four links gives 16008.
                    if (singleLinkCharCount > charLimit)
                    {
                        if (linkCount == 2)
                        {
                            vr = ErrorManager.GetValidationResult(16007);
                            if (vr.IsError)
                            {
                                vr.Message = prefixError + vr.Message;
                                break;
                            }
                        }
                        else if(linkCount==3)
                        {
                            vr = ErrorManager.GetValidationResult(16009);
                            if (vr.IsError)
                            {
                                vr.Message = prefixError + vr.Message;
                                break;
                            }
                        }
                        else
                        {
                            vr = ErrorManager.GetValidationResult(16008);
                            if (vr.IsError)
                            {
                                vr.Message = prefixError + vr.Message;
                                break;
                            }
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
