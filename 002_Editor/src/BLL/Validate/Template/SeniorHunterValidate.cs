/*
 * Validates an MSeniorHunter record either whole or one named field at a time, and returns a
 * ValidResult built by ErrorManager. The whole-record overload checks Title, DescText, ShowUrl,
 * TargetUrl and H11 in that order and returns on the first failure, so a call reports at most one
 * error. The field overload repeats the same checks and codes per field, so a rule changed in one
 * overload is not picked up by the other. Both skip all checks when EditorConfig.IgnoreValidate is
 * 1, and both log and rethrow exceptions rather than turning them into a result.
 */
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;

namespace Editor.BLL.Validate.Template
{
    public class SeniorHunterValidate
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, MSeniorHunter aData)
        {
            try
            {
                // Only the exact value 1 bypasses validation; any other value runs every check
                // below.
                if (EditorConfig.IgnoreValidate == 1)
                    return ErrorManager.GetValidationResult();
                // A null aData throws here, and the catch block logs and rethrows that exception.
                if (string.IsNullOrEmpty(aData.Title))
                    return ErrorManager.GetValidationResult(9012011);
                string words = aData.Title;

                // The wild checks see the raw title before any transform; a null result from them
                // counts as a pass.
                ValidResult titleResult = CommonValidate.TitleWildValid(words);
                if (titleResult != null && titleResult.IsError)
                    return titleResult;

                ValidResult regionTitleResult = CommonValidate.RegionWildValid(words);
                if (regionTitleResult != null && regionTitleResult.IsError)
                    return regionTitleResult;

                // The three MyTools transforms run in this order, and only their output is
                // measured, so the length rule ignores whatever they remove.
                words = Pro.Common.MyTools.GetStringExcludeRegion(words);
                words = Pro.Common.MyTools.GetStringExcludeBrackets(words);
                words = Pro.Common.MyTools.GetPunctuationString(words);

                int titleWDCounts = CommonValidate.GetLength(words);

                // Inclusive range: a GetLength result of 15 or 33 fails with 909000, while 16 and
                // 32 both pass.
                if (titleWDCounts < 16 || titleWDCounts > 32)
                    return ErrorManager.GetValidationResult(909000);
                if (string.IsNullOrEmpty(aData.DescText))
                    return ErrorManager.GetValidationResult(9012012);
                string desc = aData.DescText;

                // Same pattern as the title: run the wild checks on the raw text first, then
                // transform and measure.
                ValidResult descResult = CommonValidate.DescWildValid(desc);
                if (descResult != null && descResult.IsError)
                    return descResult;

                ValidResult regionDescResult = CommonValidate.RegionWildValid(desc);
                if (regionDescResult != null && regionDescResult.IsError)
                    return regionDescResult;

                desc = Pro.Common.MyTools.GetStringExcludeRegion(desc);
                desc = Pro.Common.MyTools.GetStringExcludeBrackets(desc);
                desc = Pro.Common.MyTools.GetPunctuationString(desc);
                int descWDCounts = CommonValidate.GetLength(desc);

                // The description allows a wider range than the title: 16 passes, 136 passes, 137
                // fails with 909001.
                if (descWDCounts < 16 || descWDCounts > 136)
                    return ErrorManager.GetValidationResult(909001);
                if (string.IsNullOrEmpty(aData.ShowUrl))
                    return ErrorManager.GetValidationResult(9012008);
                // The length limit is checked before the prefix rule, so a 40-long value that
                // starts with http is reported as 909002, not 901877.
                if (CommonValidate.GetLength(aData.ShowUrl) > 36)
                    return ErrorManager.GetValidationResult(909002);

                // Both sides are lowercased, so "HTTP" is rejected as well, and so is any value
                // that merely begins with these letters.
                if (aData.ShowUrl.ToLower().StartsWith("http") || aData.ShowUrl.ToLower().StartsWith("magicleap"))
                    return ErrorManager.GetValidationResult(901877);

                // The true flag is passed only for ShowUrl; TargetUrl calls the same DomainValid
                // with false, and both pass aKey through.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                    return ErrorManager.GetValidationResult(9090021);
                if (string.IsNullOrEmpty(aData.TargetUrl))
                    return ErrorManager.GetValidationResult(9012009);
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
                    return ErrorManager.GetValidationResult(909003);
                // TargetUrl must pass CheckURLHttpHeader, while ShowUrl above is rejected when it
                // begins with http.
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                    return ErrorManager.GetValidationResult(9011510);
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
                    return ErrorManager.GetValidationResult(9090031);
                if (string.IsNullOrEmpty(aData.H11))
                    return ErrorManager.GetValidationResult(909004);
                // H11 skips the region wild check and GetStringExcludeRegion; only brackets and
                // punctuation are processed before measuring against the 16 to 40 range.
                string H11 = aData.H11;
                H11 = Pro.Common.MyTools.GetStringExcludeBrackets(H11);
                H11 = Pro.Common.MyTools.GetPunctuationString(H11);
                int H11WDCounts = CommonValidate.GetLength(H11);
                if (H11WDCounts < 16 || H11WDCounts > 40)
                    return ErrorManager.GetValidationResult(909005);
            }
            catch (Exception ex)
            {
                // A bare throw rethrows with the original stack trace after logging.
                LogContext.GetLogger().Print.Error(ex);
                throw;
            }
            // Reached only when every check passed; the success result comes from the
            // parameterless GetValidationResult.
            return ErrorManager.GetValidationResult();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                    return ErrorManager.GetValidationResult();
                // A field name that matches no case, including a null aField, falls through the
                // switch and returns success.
                switch (aField)
                {
                    case "Title":
                        {
                            // aData is converted with MyConvert.ToString, so callers may pass the
                            // field value as any object type.
                            string words = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(words))
                                return ErrorManager.GetValidationResult(9012011); ;

                            ValidResult titleResult = CommonValidate.TitleWildValid(words);
                            if (titleResult != null && titleResult.IsError)
                                return titleResult;

                            ValidResult regionTitleResult = CommonValidate.RegionWildValid(words);
                            if (regionTitleResult != null && regionTitleResult.IsError)
                                return regionTitleResult;

                            words = Pro.Common.MyTools.GetStringExcludeRegion(words);
                            words = Pro.Common.MyTools.GetStringExcludeBrackets(words);
                            words = Pro.Common.MyTools.GetPunctuationString(words);

                            int titleWDCounts = CommonValidate.GetLength(words);

                            if (titleWDCounts < 16 || titleWDCounts > 32)
                                return ErrorManager.GetValidationResult(909000);
                        }
                        break;
                    case "DescText":
                        {
                            string desc = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(desc))
                                return ErrorManager.GetValidationResult(9012012); ;

                            // These wild checks run on the unconverted description, matching the
                            // order used in the whole-record overload.
                            ValidResult descResult = CommonValidate.DescWildValid(desc);
                            if (descResult != null && descResult.IsError)
                                return descResult;

                            ValidResult regionDescResult = CommonValidate.RegionWildValid(desc);
                            if (regionDescResult != null && regionDescResult.IsError)
                                return regionDescResult;

                            desc = Pro.Common.MyTools.GetStringExcludeRegion(desc);
                            desc = Pro.Common.MyTools.GetStringExcludeBrackets(desc);
                            desc = Pro.Common.MyTools.GetPunctuationString(desc);
                            int descWDCounts = CommonValidate.GetLength(desc);

                            if (descWDCounts < 16 || descWDCounts > 136)
                                return ErrorManager.GetValidationResult(909001);
                        }
                        break;
                    case "ShowUrl":
                        {
                            string showUrl = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(showUrl))
                                return ErrorManager.GetValidationResult(9012008);
                            if (CommonValidate.GetLength(showUrl) > 36)
                                return ErrorManager.GetValidationResult(909002);

                            // Same prefix rule as the whole-record overload, applied only after
                            // the empty and length checks.
                            if (showUrl.ToLower().StartsWith("http") || showUrl.ToLower().StartsWith("magicleap"))
                                return ErrorManager.GetValidationResult(901877);

                            if (!CommonValidate.DomainValid(aKey, showUrl, true))
                                return ErrorManager.GetValidationResult(9090021);
                        }
                        break;
                    case "TargetUrl":
                        {
                            string targetUrl = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(targetUrl))
                                return ErrorManager.GetValidationResult(9012009);
                            if (CommonValidate.GetLength(targetUrl) > 1024)
                                return ErrorManager.GetValidationResult(909003);
                            // CheckURLHttpHeader runs before DomainValid, so a value failing both
                            // reports 9011510.
                            if (!CommonValidate.CheckURLHttpHeader(targetUrl))
                                return ErrorManager.GetValidationResult(9011510);
                            if (!CommonValidate.DomainValid(aKey, targetUrl, false))
                                return ErrorManager.GetValidationResult(9090031);
                        }
                        break;
                    case "H11":
                        {
                            string H11 = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(H11))
                                return ErrorManager.GetValidationResult(909004);

                            // As in the whole-record overload, H11 text has no region handling,
                            // unlike Title and DescText.
                            H11 = Pro.Common.MyTools.GetStringExcludeBrackets(H11);
                            H11 = Pro.Common.MyTools.GetPunctuationString(H11);
                            int H11WDCounts = CommonValidate.GetLength(H11);

                            if (H11WDCounts < 16 || H11WDCounts > 40)
                                return ErrorManager.GetValidationResult(909005);
                        }
                        break;
                }

            }

            catch (Exception ex)
            {
                // The logged message is a fixed text joined with the exception's string form, and
                // the exception is then rethrown to the caller.
                LogContext.GetLogger().Print.Error("发生未知异常" + ex);
                throw;
            }

            // Success is returned both after a passing case and after an unmatched field name.
            return ErrorManager.GetValidationResult();
        }
    }
}
