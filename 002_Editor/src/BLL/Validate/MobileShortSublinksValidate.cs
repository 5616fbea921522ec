/*
 * Validates a mobile short-sublink group. The first Validate converts the stored model to the API
 * item list and hands it to the second, which checks item count, then each item's text and URL,
 * then the total text length. Both methods return the no-argument result when IgnoreValidate is 1,
 * and both log and rethrow exceptions. Most per-item failures carry a prefix with the item's
 * one-based position, e.g. index 0 gives "第1个子链接：".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

namespace Editor.BLL.Validate
{
    public class MobileShortSublinksValidate
    {
         [MethodImpl(MethodImplOptions.NoInlining)]
        public static Editor.Domain.Error.ValidResult Validate(Editor.Domain.Common.DBKey aKey, Domain.EditorDB.MMobileShortSublinks aValue)
        {
            try
            {
                if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult();
                }
                // Neither a null model nor a null conversion result is an error; both return the
                // no-argument result without running the list checks.
                if (aValue == null)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult();
                }
                List<Privonex.qh360api.Model.MFenwuInfo.fengwuSublinksItem> aSublinks = Editor.BLL.EditorDB.BMobileShortSublinks.ConvertToAPIModel(aValue);
                if (aSublinks == null)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult();
                }
                return Validate(aKey, aSublinks);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                throw;
            }
        }
         [MethodImpl(MethodImplOptions.NoInlining)]
         public static Editor.Domain.Error.ValidResult Validate(Editor.Domain.Common.DBKey aKey, List<Privonex.qh360api.Model.MFenwuInfo.fengwuSublinksItem> aValues)
         {
             try
             {
                 if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                 {
                     return Editor.Domain.Error.ErrorManager.GetValidationResult();
                 }
                 // Only 4 to 10 items are accepted: a null list, 3 items or 11 items all give code
                 // 15001.
                 if (aValues == null || aValues.Count < 4 || aValues.Count > 10)
                 {
                     return Editor.Domain.Error.ErrorManager.GetValidationResult(15001);
                 }
                 Editor.Domain.Error.ValidResult ret = new Domain.Error.ValidResult();
                 ret.IsError = false;
                 int len = 0;
                 // Holds every text seen so far, with null counted as empty, and compares keys by
                 // exact, case-sensitive match.
                 Dictionary<string, string> name = new Dictionary<string, string>();
                 for (int i = 0; i < aValues.Count; i++)
                 {
                     string prefix = "第" + (i + 1).ToString() + "个子链接：";
                     Privonex.qh360api.Model.MFenwuInfo.fengwuSublinksItem item = aValues[i];
                     string t = item.text ?? "";
                     // A repeated text returns at once with code 15004 and, unlike the other
                     // per-item failures, gets no position prefix.
                     if (name.ContainsKey(t))
                     {
                         return Editor.Domain.Error.ErrorManager.GetValidationResult(15004);
                     }
                     name[t] = t;
                     int titleLen = Encoding.Default.GetByteCount(t);
                     // Text must be 4 to 14 bytes in the default encoding: "abcd" passes at 4
                     // bytes. Each failure block breaks out of the loop only when the coded result
                     // is an error; otherwise checking goes on.
                     if (titleLen > 14 || titleLen < 4)
                     {
                         ret = Editor.Domain.Error.ErrorManager.GetValidationResult(15002);
                         if (ret.IsError)
                         {
                             ret.Message = prefix + ret.Message;
                             break;
                         }
                     }
                     // The total includes only items that reached this point, so an item that
                     // broke out on its length is not added.
                     len += titleLen;
                     string u = item.url ?? "";
                     if (u == null || String.IsNullOrEmpty(u.Trim()))
                     {
                         ret = Editor.Domain.Error.ErrorManager.GetValidationResult(11003);
                         if (ret.IsError)
                         {
                             ret.Message = prefix + ret.Message;
                             break;
                         }

                     }
                     // The PC allow list is read again for each item. A null or empty list skips
                     // the domain check.
                     List<string> allowDomains = BLL.Factory.AllowDomainFactory.GetPCAllowDomain(aKey);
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

                 }

                 // This runs even after a break. Five 12-byte texts pass one by one, but their
                 // 60-byte total returns 15003, and this code also replaces any per-item error
                 // held in ret.
                 if (len > 56)
                 {
                     return Editor.Domain.Error.ErrorManager.GetValidationResult(15003);
                 }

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
