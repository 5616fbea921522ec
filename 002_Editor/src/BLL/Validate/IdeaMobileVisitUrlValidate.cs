/*
 * Checks a mobile visit URL for the entity named by a DBKey and returns the result code of the
 * first failed check: byte length, then allowed domain, then URL format. Skipped validation and an
 * empty URL both return the no-argument result, and exceptions are logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

namespace Editor.BLL.Validate
{
    public class IdeaMobileVisitUrlValidate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Editor.Domain.Error.ValidResult Validate(Editor.Domain.Common.DBKey aKey, string aMobileVisitUrl)
        {
            try
            {
                if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult();
                }
                // Only null or empty skips the checks; a whitespace-only URL passes here, trims to
                // an empty string below, and still goes on to the domain and format checks.
                if (String.IsNullOrEmpty(aMobileVisitUrl))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult();
                }
                List<string> allowDomains = BLL.Factory.AllowDomainFactory.GetMobileAllowDomain(aKey);
                string u = aMobileVisitUrl == null ? "" : aMobileVisitUrl.Trim();
                // The limit counts bytes of the trimmed URL in the runtime's default encoding;
                // 1024 ASCII characters pass, 1025 fail with 1047.
                int byteCount = Encoding.Default.GetByteCount(u);
                if (byteCount > 1024)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(1047);
                }
                if (allowDomains != null && allowDomains.Count > 0)
                {
                    if (!Pro.Common.MyTools.ValidateDomain(allowDomains, u, false))
                    {
                        return Editor.Domain.Error.ErrorManager.GetValidationResult(10410);
                    }
                }
                if (!Pro.Common.MyTools.IsValidUrl(u))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(1003);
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
