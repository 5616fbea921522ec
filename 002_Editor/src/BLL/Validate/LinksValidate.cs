/*
 * Checks a list of 2 to 10 text links, each with a short dece value, a longer text and a URL, and
 * returns a ValidResult instead of throwing. The model overload converts MLinks with
 * BLinks.ConvertToAPIModel and passes the list to the list overload. The list overload checks the
 * items in order, stops at the first failure and puts the item's 1-based position in front of the
 * message. Both overloads skip validation when EditorConfig.IgnoreValidate is 1, and they log any
 * exception and return it as an error result.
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
    public class LinksValidate
    {
        public static ValidResult Validate(DBKey aKey, MLinks aValue)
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
                System.Collections.Generic.List<Privonex.qh360api.Model.MFenwuInfo.fengwuLinksItem> values = BLinks.ConvertToAPIModel(aValue);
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
        public static ValidResult Validate(DBKey aKey, System.Collections.Generic.List<Privonex.qh360api.Model.MFenwuInfo.fengwuLinksItem> aValues)
        {
            try
            {
                //不需要验证
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                //数量不合法
                if (aValues == null || aValues.Count < 2 || aValues.Count > 10)
                {
                    // A null list, or a count outside 2–10, fails with 14002 before any item is
                    // checked.
                    return ErrorManager.GetValidationResult(14002);
                }
                // Holds the dece values seen across all items, and a repeat fails with 14004. A
                // null dece throws in ContainsKey and ends in the catch.
                Dictionary<string, string> dicDece = new Dictionary<string, string>();
                Privonex.qh360api.Model.MFenwuInfo.fengwuLinksItem item;
                string decece;
                int deceCount;
                ValidResult vr = new ValidResult();
                vr.IsError = false;
                for (int i = 0; i < aValues.Count; i++)
                {
                    // The position is 1-based: the third item (i = 2) gets 3 in its prefix.
                    string prefixError = "第" + (i+1) + "项文字链，";
                    item = aValues[i];
                    decece = item.dece;
                    if (dicDece.ContainsKey(decece))
                    {
                        // The loop stops only when ErrorManager marks the result for this code as
                        // an error; otherwise checking continues with vr holding that result.
                        vr = ErrorManager.GetValidationResult(14004);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    dicDece[decece] = decece;
                    // Counts Encoding.Default bytes, so a multibyte character counts more than
                    // one; an ASCII dece must be 4 to 8 letters.
                    deceCount = System.Text.Encoding.Default.GetByteCount(decece);
                    if (deceCount > 8 || deceCount < 4)
                    {
                        vr = ErrorManager.GetValidationResult(14003);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }

                    string text = item.text;
                    int textCount = System.Text.Encoding.Default.GetByteCount(text);
                    // The text may be 15–76 bytes; only dece is checked for duplicates, not text.
                    if (textCount > 76 || textCount < 15)
                    {
                        vr = ErrorManager.GetValidationResult(14001);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    string linkUrl = item.url;
                    // Trim makes a whitespace-only URL fail with 11003, like a null or empty one.
                    if (linkUrl == null || string.IsNullOrEmpty(linkUrl.Trim()))
                    {
                        vr = ErrorManager.GetValidationResult(11003);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    // Fetched again for each item; when the list is null or empty, any domain
                    // passes.
                    List<string> pcAllowDomains = AllowDomainFactory.GetPCAllowDomain(aKey);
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
                // Only an error vr is returned; in every other case the plain success result is
                // returned.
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
