/*
 * Checks the bottom sublinks list: 4 to 10 items, each text unique and 4–14 bytes with a non-blank
 * URL inside the allowed domains, and all texts together at most 56 bytes. The model overload
 * converts with BPCShortSublinks.ConvertToAPIModel and passes the list to the list overload. Both
 * overloads skip the checks when EditorConfig.IgnoreValidate is 1 and turn exceptions into logged
 * error results carrying the exception message.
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
    public class PCShortSublinksValidate
    {
        public static ValidResult Validate(DBKey aKey, MPCShortSublinks aValue)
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
                System.Collections.Generic.List<Privonex.qh360api.Model.MFenwuInfo.fengwuSublinksItem> values = BPCShortSublinks.ConvertToAPIModel(aValue);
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
        public static ValidResult Validate(DBKey aKey, System.Collections.Generic.List<Privonex.qh360api.Model.MFenwuInfo.fengwuSublinksItem> aValues)
        {
            try
            {
                //不需要验证
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                //数量不合法
                if (aValues == null || aValues.Count < 4 || aValues.Count > 10)
                {
                    // A null list, or a count outside 4–10, fails with 15001 before any item is
                    // checked.
                    return ErrorManager.GetValidationResult(15001);
                }
                ValidResult vr = new ValidResult();
                vr.IsError = false;
                // Byte total of every item's text across the whole list, checked after the loop.
                int charCount = 0;
                System.Collections.Generic.Dictionary<string, string> dicTitle = new Dictionary<string, string>();
                for (int i = 0; i < aValues.Count; i++)
                {
                    string prefixError = "第" + (i+1) + "项底部小链，";

                    Privonex.qh360api.Model.MFenwuInfo.fengwuSublinksItem item = aValues[i];
                    string title = item.text;
                    // A null text throws in ContainsKey and ends in the catch.
                    if (dicTitle.ContainsKey(title))
                    {
                        // A duplicate text returns 15004 at once, without the item prefix and
                        // without reaching the total-length check.
                        return ErrorManager.GetValidationResult(15004);
                    }
                    dicTitle[title] = title;
                    // Counts Encoding.Default bytes; ASCII text of 4 to 14 letters passes.
                    int titleCount =System.Text.Encoding.Default.GetByteCount(title);
                    if (titleCount > 14 || titleCount < 4)
                    {
                        // The loop stops only when ErrorManager marks this result as an error;
                        // otherwise the item's bytes are still added to the total.
                        vr = ErrorManager.GetValidationResult(15002);
                        if (vr.IsError)
                        {
                            vr.Message = prefixError + vr.Message;
                            break;
                        }
                    }
                    charCount += titleCount;
                    string linkUrl= item.url;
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
                    // Fetched again for each item; when it is null or empty, any domain passes.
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
                // Checked before vr, so a total over 56 bytes is reported as 15003 even after the
                // loop stopped on an item error. In that case the total covers only the items
                // added before the stop. Example: ten items of 6 bytes each sum to 60 and fail.
                if (charCount > 56)
                {
                    return ErrorManager.GetValidationResult(15003);
                }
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
