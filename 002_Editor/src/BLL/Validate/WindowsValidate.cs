/*
 * Validates a group of image-link windows. The first Validate converts the stored MWindows model
 * to the API item list and passes it on. The second checks the item count, then walks the items in
 * order and stops at the first error. For each item it checks, in order: duplicate title, title
 * length, description length, URL presence, allowed domain and image presence. Failures get a
 * prefix with the item's one-based position; for example, index 0 gives "第1个窗口：".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

namespace Editor.BLL.Validate
{
    /// <summary>
    /// Checks image-link window groups before submission. Every method returns the no-argument
    /// result when IgnoreValidate is 1; an exception is logged and rethrown.
    /// </summary>
    public class WindowsValidate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Editor.Domain.Error.ValidResult Validate(Editor.Domain.Common.DBKey aKey, Domain.EditorDB.MWindows aValue)
        {
            try
            {
                if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult();
                }
                // A null model, or a conversion that returns null, gives the no-argument result
                // rather than an error.
                if (aValue == null)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult();
                }
                List<Privonex.qh360api.Model.MFenwuInfo.fengwuWindowsItem> aWindows = Editor.BLL.EditorDB.BWindows.ConvertToAPIModel(aValue);
                if (aWindows == null)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult();
                }
                return Validate(aKey, aWindows);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                throw;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Editor.Domain.Error.ValidResult Validate(Editor.Domain.Common.DBKey aKey, List<Privonex.qh360api.Model.MFenwuInfo.fengwuWindowsItem> aValues)
        {
            try
            {
                if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult();
                }
                // At least 4 windows are required and no upper count is checked; a null list or 3
                // items gives code 11008.
                if (aValues == null || aValues.Count < 4)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(11008);
                }
                // The allow list is read once for the whole list. When it is null or empty, the
                // domain check is skipped for every item.
                List<string> allowDomains = BLL.Factory.AllowDomainFactory.GetPCAllowDomain(aKey);
                Dictionary<string, string> title = new Dictionary<string, string>();
                Editor.Domain.Error.ValidResult ret = new Domain.Error.ValidResult();
                ret.IsError = false;
                for (int i = 0; i < aValues.Count; i++)
                {
                    string prefix = "第" + (i + 1).ToString() + "个窗口：";
                    Privonex.qh360api.Model.MFenwuInfo.fengwuWindowsItem item = aValues[i];
                    string t = item.title ?? "";
                    // Duplicates are checked before length, by exact, case-sensitive match, with a
                    // null title counted as empty. Two windows both titled "News" fail on the
                    // second one with 11006.
                    if (title.ContainsKey(t))
                    {

                        ret = Editor.Domain.Error.ErrorManager.GetValidationResult(11006);
                        // Each failure block replaces ret but breaks out only when the coded
                        // result is an error. A non-error code lets checking go on to the next
                        // rule.
                        if (ret.IsError)
                        {
                            ret.Message = prefix + ret.Message;
                            break;
                        }
                    }
                    title[t] = t;
                    // Title and description must each be 2 to 16 bytes in the runtime's default
                    // encoding, so the character limit depends on that encoding. A one-letter
                    // ASCII title is 1 byte and fails with 11001.
                    int titleLen = Encoding.Default.GetByteCount(t);
                    if (titleLen > 16 || titleLen < 2)
                    {
                        ret = Editor.Domain.Error.ErrorManager.GetValidationResult(11001);
                        if (ret.IsError)
                        {
                            ret.Message = prefix + ret.Message;
                            break;
                        }
                    }
                    string d = item.description ?? "";
                    int descLen = Encoding.Default.GetByteCount(d);
                    if (descLen > 16 || descLen < 2)
                    {
                        ret = Editor.Domain.Error.ErrorManager.GetValidationResult(11002);
                        if (ret.IsError)
                        {
                            ret.Message = prefix + ret.Message;
                            break;
                        }
                    }
                    string u = item.url ?? "";
                    // Whitespace-only URLs count as empty here, but the domain check below
                    // receives the untrimmed value.
                    if (u == null || String.IsNullOrEmpty(u.Trim()))
                    {
                        ret = Editor.Domain.Error.ErrorManager.GetValidationResult(11003);
                        if (ret.IsError)
                        {
                            ret.Message = prefix + ret.Message;
                            break;
                        }

                    }
                    if (allowDomains != null && allowDomains.Count > 0)
                    {
                        if (!Pro.Common.MyTools.ValidateDomain(allowDomains, u, false))
                        {
                            ret = Editor.Domain.Error.ErrorManager.GetValidationResult(11004);
                            if (ret.IsError)
                            {
                                ret.Message = prefix + ret.Message;
                                break;
                            }
                        }
                    }
                    // This only checks that an image is present, not its form.
                    if (string.IsNullOrEmpty(item.image))
                    {
                        ret = Editor.Domain.Error.ErrorManager.GetValidationResult(11005);
                        if (ret.IsError)
                        {
                            ret.Message = prefix + ret.Message;
                            break;
                        }
                    }
                }
                // ret holds the last result set in the loop, and an error result already carries
                // its position prefix.
                if (ret.IsError)
                {
                    return ret;
                }
                return Editor.Domain.Error.ErrorManager.GetValidationResult();
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                throw;
            }
        }

    }
}
