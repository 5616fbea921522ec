/*
 * Checks the fields of a senior goods card sub-chain record and reports the first rule that fails
 * as a ValidResult that ErrorManager builds from an error code. Two static entry points share the
 * same rules: one walks every field of a whole record in a fixed order, and the other checks a
 * single field named by the caller. Both read EditorConfig.IgnoreValidate first and skip every
 * check when it equals 1. Length limits come from CommonValidate.GetLength, and URL fields are
 * also passed to CommonValidate.DomainValid with the caller's DBKey. Exceptions from the cast,
 * conversions or helpers are logged and rethrown rather than turned into a result.
 */
using App.Logging;
using System;
using log4net;
using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.Validate.Template
{
    /// <summary>
    /// Holds only the two static Validate overloads and no fields of its own. The two overloads
    /// repeat the same limits and error codes for each field, so changing a rule in one needs the
    /// same change in the other to keep whole-record and single-field results equal.
    /// </summary>
    public class SeniorGoodsCardSubChainValidate
    {
        /// <summary>
        /// Validates a whole record and returns the result of the first failing check. It returns
        /// the no-argument result at the end when every check passes or validation is switched off.
        /// Checks run in this order: Title, ShowUrl, TargetUrl, then product 1 (title, two
        /// heading/text pairs, price, URL), then product 2 the same way, and last both picture
        /// fields. Once a field fails, no later field is looked at. aKey is used only by the
        /// DomainValid calls.
        /// </summary>
        public static ValidResult Validate(DBKey aKey, MSeniorGoodsCardSubChain aData)
        {
            try
            {
                // Any value other than 1 runs the checks. With 1 the whole block is skipped and
                // control falls to the final return, so even a record with every field empty gets
                // the same result as a valid one.
                if (1 != EditorConfig.IgnoreValidate)
                {
                    // The incoming MSeniorGoodsCardSubChain is cast to JW_SeniorGoodsCardSubChain
                    // to reach its fields. If the runtime object is not of that type, the cast
                    // throws, and the catch below logs and rethrows the exception.
                    JW_SeniorGoodsCardSubChain JW_SeniorGoodsCardSubChain = ((JW_SeniorGoodsCardSubChain)aData);

                    // Each field is tested for null or empty before its length or content is
                    // checked, so the helpers below never receive a null or empty value for that
                    // field.
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.Title))
                    {
                        return ErrorManager.GetValidationResult(9012011);

                    }
                    // Title is copied into a local because the steps below overwrite it with
                    // transformed text, while the record's own Title stays unchanged.
                    string title = JW_SeniorGoodsCardSubChain.Title;
                    //描述字符不允许包含%[]
                    ValidResult validResult = CommonValidate.DescWildValid(title);
                    // A null result from a wildcard check counts as passing. Only a non-null
                    // result with IsError set stops validation, and it is returned as is rather
                    // than being mapped to one of this file's codes.
                    if (validResult != null && validResult.IsError)
                    {
                        return validResult;
                    }
                    // The region check also runs on the raw title, before any of the transforms
                    // below, so it sees the text exactly as entered.
                    validResult = CommonValidate.RegionWildValid(title);
                    if (validResult != null && validResult.IsError)
                    {
                        return validResult;
                    }
                    // The title goes through three MyTools transforms in this order, and the
                    // length rule applies to their output rather than to the raw text. Whatever
                    // the transforms remove or change does not count toward the limit.
                    title = MyTools.GetStringExcludeRegion(title);
                    title = MyTools.GetStringExcludeBrackets(title);
                    title = MyTools.GetPunctuationString(title);
                    int titleLenth = CommonValidate.GetLength(title);
                    // Bounds are inclusive: a transformed length of 16 or 32 passes, while 15 or
                    // 33 fails with 909258.
                    if (titleLenth < 16 || titleLenth > 32)
                    {
                        return ErrorManager.GetValidationResult(909258);
                    }
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ShowUrl))
                    {
                        return ErrorManager.GetValidationResult(9012008);
                    }
                    // The 36 limit is measured by CommonValidate.GetLength rather than
                    // string.Length, so the count follows whatever measure that helper uses.
                    if (CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ShowUrl) > 36)
                    {
                        return ErrorManager.GetValidationResult(1410);
                    }
                    if (JW_SeniorGoodsCardSubChain.ShowUrl.ToLower().StartsWith("https://") || JW_SeniorGoodsCardSubChain.ShowUrl.ToLower().StartsWith("http://"))
                    {
                        return ErrorManager.GetValidationResult(901877);
                    }
                    // ShowUrl is the only URL passed to DomainValid with true; TargetUrl and both
                    // product URLs pass false. Whatever that flag selects inside DomainValid
                    // therefore applies to this field alone.
                    if (!CommonValidate.DomainValid(aKey, JW_SeniorGoodsCardSubChain.ShowUrl, true))
                    {
                        return ErrorManager.GetValidationResult(1411);
                    }
                    // TargetUrl gets a higher limit of 1024. Instead of rejecting a scheme prefix,
                    // it must satisfy CheckURLHttpHeader, the opposite treatment from ShowUrl.
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.TargetUrl))
                    {
                        return ErrorManager.GetValidationResult(9012009);
                    }
                    if (CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.TargetUrl) > 1024)
                    {
                        return ErrorManager.GetValidationResult(1415);
                    }
                    // The header check comes before the domain check, so a value failing both
                    // reports 9011510 and not 1416.
                    if (!CommonValidate.CheckURLHttpHeader(JW_SeniorGoodsCardSubChain.TargetUrl))
                    {
                        return ErrorManager.GetValidationResult(9011510);

                    }
                    if (!CommonValidate.DomainValid(aKey, JW_SeniorGoodsCardSubChain.TargetUrl, false))
                    {
                        return ErrorManager.GetValidationResult(1416);
                    }
                    // Both product blocks use the same limits and error codes. A result of 909260
                    // or 909259 therefore does not by itself say whether product 1 or product 2
                    // failed, and the same holds for the heading, text, price, URL and picture
                    // codes.
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProTitle1))
                    {
                        return ErrorManager.GetValidationResult(909260);
                    }
                    int ProTitle1Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProTitle1);
                    // Product titles accept lengths 4 through 36 inclusive: a title measuring 3
                    // fails with 909259, and one measuring 36 passes.
                    if (ProTitle1Length < 4 || ProTitle1Length > 36)
                    {
                        return ErrorManager.GetValidationResult(909259);
                    }
                    // Each product has two heading/text pairs. Every heading must measure 4
                    // through 8 and every text 8 through 48. Headings report 909261/909262 and
                    // texts report 909263/909264, whichever pair failed.
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProH11))
                    {
                        return ErrorManager.GetValidationResult(909261);
                    }
                    int ProH11Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProH11);
                    // For example, a heading measuring 8 passes, and one measuring 9 or 3 fails
                    // with 909262.
                    if (ProH11Length < 4 || ProH11Length > 8)
                    {
                        return ErrorManager.GetValidationResult(909262);
                    }
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProText11))
                    {
                        return ErrorManager.GetValidationResult(909263);
                    }
                    int ProText11Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProText11);
                    // Inclusive range: a text measuring 8 passes, and one measuring 7 or 49 fails
                    // with 909264.
                    if (ProText11Length < 8 || ProText11Length > 48)
                    {
                        return ErrorManager.GetValidationResult(909264);
                    }
                    // The second pair of product 1 repeats the first pair's rules and codes.
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProH12))
                    {
                        return ErrorManager.GetValidationResult(909261);
                    }
                    int ProH12Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProH12);
                    if (ProH12Length < 4 || ProH12Length > 8)
                    {
                        return ErrorManager.GetValidationResult(909262);
                    }
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProText12))
                    {
                        return ErrorManager.GetValidationResult(909263);
                    }
                    int ProText12Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProText12);
                    if (ProText12Length < 8 || ProText12Length > 48)
                    {
                        return ErrorManager.GetValidationResult(909264);
                    }
                    // Price is checked only as text: it must be non-empty and measure 4 through
                    // 32, and nothing here parses it as a number.
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProPrice1))
                    {
                        return ErrorManager.GetValidationResult(909265);
                    }
                    int ProPrice1Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProPrice1);
                    if (ProPrice1Length < 4 || ProPrice1Length > 32)
                    {
                        return ErrorManager.GetValidationResult(909266);
                    }
                    // Product URLs follow the TargetUrl pattern: non-empty, at most 1024,
                    // CheckURLHttpHeader, then DomainValid with false. They report their own
                    // codes, 909268 through 909271.
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProUrl1))
                    {
                        return ErrorManager.GetValidationResult(909268);
                    }
                    int ProUrl1Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProUrl1);
                    // A length above 1024 fails with 909269; the empty case was already handled
                    // above.
                    if (ProUrl1Length < 0 || ProUrl1Length > 1024)
                    {
                        return ErrorManager.GetValidationResult(909269);
                    }
                    if (!CommonValidate.CheckURLHttpHeader(JW_SeniorGoodsCardSubChain.ProUrl1))
                    {
                        return ErrorManager.GetValidationResult(909271);

                    }
                    // The domain check comes after the header check, so a product URL failing both
                    // reports 909271 and not 909270.
                    if (!CommonValidate.DomainValid(aKey, JW_SeniorGoodsCardSubChain.ProUrl1, false))
                    {
                        return ErrorManager.GetValidationResult(909270);
                    }
                    // Product 2 repeats product 1's checks field for field, with the same limits
                    // and codes.
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProTitle2))
                    {
                        return ErrorManager.GetValidationResult(909260);
                    }
                    int ProTitle2Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProTitle2);
                    if (ProTitle2Length < 4 || ProTitle2Length > 36)
                    {
                        return ErrorManager.GetValidationResult(909259);
                    }
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProH21))
                    {
                        return ErrorManager.GetValidationResult(909261);
                    }
                    int ProH21Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProH21);
                    if (ProH21Length < 4 || ProH21Length > 8)
                    {
                        return ErrorManager.GetValidationResult(909262);
                    }
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProText21))
                    {
                        return ErrorManager.GetValidationResult(909263);
                    }
                    int ProText21Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProText21);
                    if (ProText21Length < 8 || ProText21Length > 48)
                    {
                        return ErrorManager.GetValidationResult(909264);
                    }
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProH22))
                    {
                        return ErrorManager.GetValidationResult(909261);
                    }
                    int ProH22Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProH22);
                    if (ProH22Length < 4 || ProH22Length > 8)
                    {
                        return ErrorManager.GetValidationResult(909262);
                    }
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProText22))
                    {
                        return ErrorManager.GetValidationResult(909263);
                    }
                    int ProText22Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProText22);
                    if (ProText22Length < 8 || ProText22Length > 48)
                    {
                        return ErrorManager.GetValidationResult(909264);
                    }
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProPrice2))
                    {
                        return ErrorManager.GetValidationResult(909265);
                    }
                    int ProPrice2Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProPrice2);
                    if (ProPrice2Length < 4 || ProPrice2Length > 32)
                    {
                        return ErrorManager.GetValidationResult(909266);
                    }
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProUrl2))
                    {
                        return ErrorManager.GetValidationResult(909268);
                    }
                    int ProUrl2Length = CommonValidate.GetLength(JW_SeniorGoodsCardSubChain.ProUrl2);
                    if (ProUrl2Length < 0 || ProUrl2Length > 1024)
                    {
                        return ErrorManager.GetValidationResult(909269);
                    }
                    if (!CommonValidate.CheckURLHttpHeader(JW_SeniorGoodsCardSubChain.ProUrl2))
                    {
                        return ErrorManager.GetValidationResult(909271);

                    }
                    if (!CommonValidate.DomainValid(aKey, JW_SeniorGoodsCardSubChain.ProUrl2, false))
                    {
                        return ErrorManager.GetValidationResult(909270);
                    }
                    // Picture fields only have to be non-empty; no length, format or domain rule
                    // applies. Both report 909272.
                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProPicImg1))
                    {
                        return ErrorManager.GetValidationResult(909272);
                    }

                    if (string.IsNullOrEmpty(JW_SeniorGoodsCardSubChain.ProPicImg2))
                    {
                        return ErrorManager.GetValidationResult(909272);
                    }
                }
            }

            catch (Exception exp)
            {
                // Logs the exception object, then `throw;` rethrows it with its original stack
                // trace. A failure is never turned into a ValidResult, so callers must handle the
                // exception.
                LogContext.GetLogger().Print.Error(exp);
                throw;
            }

            // Reached when every check passed or validation is switched off; callers receive this
            // no-argument result in both cases.
            return ErrorManager.GetValidationResult();
        }


        /// <summary>
        /// Validates one field, named by aField, whose value arrives in aData as an object. It uses
        /// the same limits and codes as the whole-record overload. Each case converts the value
        /// with MyConvert.ToString before its checks and returns the first failing result.
        /// </summary>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                // As in the other overload, nothing is checked when IgnoreValidate equals 1.
                if (1 != EditorConfig.IgnoreValidate)
                {
                    // A null aField, or a name matching no case below, skips every check and
                    // reaches the final return, the same result a passing value gets. Matching is
                    // exact and case-sensitive, so "title" does not select the Title case.
                    if (aField != null)
                    {
                        switch (aField)
                        {
                            // Mirrors the whole-record title steps: the empty check, the two
                            // wildcard checks on the raw text, the three transforms, then the
                            // inclusive 16–32 length rule on the transformed text.
                            case "Title":
                                string title = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(title))
                                {
                                    return ErrorManager.GetValidationResult(9012011);

                                }
                                //描述字符不允许包含%[]
                                ValidResult validResult = CommonValidate.DescWildValid(title);
                                // Only a non-null result with IsError set is returned; a null or
                                // non-error result lets the title continue to the region check.
                                if (validResult != null && validResult.IsError)
                                {
                                    return validResult;
                                }
                                validResult = CommonValidate.RegionWildValid(title);
                                if (validResult != null && validResult.IsError)
                                {
                                    return validResult;
                                }
                                title = MyTools.GetStringExcludeRegion(title);
                                title = MyTools.GetStringExcludeBrackets(title);
                                title = MyTools.GetPunctuationString(title);
                                int titleLenth = CommonValidate.GetLength(title);
                                if (titleLenth < 16 || titleLenth > 32)
                                {
                                    return ErrorManager.GetValidationResult(909258);
                                }
                                // break leaves the switch after a passing field, so control
                                // reaches the shared return at the end.
                                break;
                            // Same ShowUrl rules as the whole-record check: at most 36, no scheme
                            // prefix, then DomainValid with true.
                            case "ShowUrl":
                                string showUrl = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(showUrl))
                                {
                                    return ErrorManager.GetValidationResult(9012008);
                                }
                                if (CommonValidate.GetLength(showUrl) > 36)
                                {
                                    return ErrorManager.GetValidationResult(1410);
                                }
                                if (showUrl.ToLower().StartsWith("https://") || showUrl.ToLower().StartsWith("http://"))
                                {
                                    return ErrorManager.GetValidationResult(901877);
                                }
                                if (!CommonValidate.DomainValid(aKey, showUrl, true))
                                {
                                    return ErrorManager.GetValidationResult(1411);
                                }
                                break;
                            // Same TargetUrl rules as the whole-record check: empty, over 1024,
                            // header check, then domain check with false.
                            case "TargetUrl":
                                string targetUrl = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(targetUrl))
                                {
                                    return ErrorManager.GetValidationResult(9012009);
                                }
                                if (CommonValidate.GetLength(targetUrl) > 1024)
                                {
                                    return ErrorManager.GetValidationResult(1415);
                                }
                                if (!CommonValidate.CheckURLHttpHeader(targetUrl))
                                {
                                    return ErrorManager.GetValidationResult(9011510);

                                }
                                if (!CommonValidate.DomainValid(aKey, targetUrl, false))
                                {
                                    return ErrorManager.GetValidationResult(1416);
                                }
                                break;
                            // Each product case handles one name and applies that field's rule.
                            // ProTitle1 and ProTitle2, the four headings, the four texts, both
                            // prices and both URLs share limits and codes pairwise with the other
                            // product.
                            case "ProTitle1":
                                string proTitle1 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proTitle1))
                                {
                                    return ErrorManager.GetValidationResult(909260);
                                }
                                int ProTitle1Length = CommonValidate.GetLength(proTitle1);
                                if (ProTitle1Length < 4 || ProTitle1Length > 36)
                                {
                                    return ErrorManager.GetValidationResult(909259);
                                }
                                break;
                            case "ProH11":
                                string proH11 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proH11))
                                {
                                    return ErrorManager.GetValidationResult(909261);
                                }
                                int ProH11Length = CommonValidate.GetLength(proH11);
                                if (ProH11Length < 4 || ProH11Length > 8)
                                {
                                    return ErrorManager.GetValidationResult(909262);
                                }
                                break;
                            case "ProText11":
                                string proText11 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proText11))
                                {
                                    return ErrorManager.GetValidationResult(909263);
                                }
                                int ProText11Length = CommonValidate.GetLength(proText11);
                                if (ProText11Length < 8 || ProText11Length > 48)
                                {
                                    return ErrorManager.GetValidationResult(909264);
                                }
                                break;
                            case "ProH12":
                                string proH12 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proH12))
                                {
                                    return ErrorManager.GetValidationResult(909261);
                                }
                                int ProH12Length = CommonValidate.GetLength(proH12);
                                if (ProH12Length < 4 || ProH12Length > 8)
                                {
                                    return ErrorManager.GetValidationResult(909262);
                                }
                                break;
                            case "ProText12":
                                string proText12 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proText12))
                                {
                                    return ErrorManager.GetValidationResult(909263);
                                }
                                int ProText12Length = CommonValidate.GetLength(proText12);
                                if (ProText12Length < 8 || ProText12Length > 48)
                                {
                                    return ErrorManager.GetValidationResult(909264);
                                }
                                break;
                            // Price stays a text length check of 4 through 32 here too, with no
                            // numeric parsing.
                            case "ProPrice1":
                                string proPrice1 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proPrice1))
                                {
                                    return ErrorManager.GetValidationResult(909265);
                                }
                                int ProPrice1Length = CommonValidate.GetLength(proPrice1);
                                if (ProPrice1Length < 4 || ProPrice1Length > 32)
                                {
                                    return ErrorManager.GetValidationResult(909266);
                                }
                                break;
                            // ProUrl1 keeps the whole-record order, so a value failing both the
                            // header and domain checks reports 909271.
                            case "ProUrl1":
                                string proUrl1 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proUrl1))
                                {
                                    return ErrorManager.GetValidationResult(909268);
                                }
                                int ProUrl1Length = CommonValidate.GetLength(proUrl1);
                                if (ProUrl1Length < 0 || ProUrl1Length > 1024)
                                {
                                    return ErrorManager.GetValidationResult(909269);
                                }
                                if (!CommonValidate.CheckURLHttpHeader(proUrl1))
                                {
                                    return ErrorManager.GetValidationResult(909271);

                                }
                                if (!CommonValidate.DomainValid(aKey, proUrl1, false))
                                {
                                    return ErrorManager.GetValidationResult(909270);
                                }
                                break;
                            case "ProTitle2":
                                string proTitle2 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proTitle2))
                                {
                                    return ErrorManager.GetValidationResult(909260);
                                }
                                int ProTitle2Length = CommonValidate.GetLength(proTitle2);
                                if (ProTitle2Length < 4 || ProTitle2Length > 36)
                                {
                                    return ErrorManager.GetValidationResult(909259);
                                }
                                break;
                            case "ProH21":
                                string proH21 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proH21))
                                {
                                    return ErrorManager.GetValidationResult(909261);
                                }
                                int ProH21Length = CommonValidate.GetLength(proH21);
                                if (ProH21Length < 4 || ProH21Length > 8)
                                {
                                    return ErrorManager.GetValidationResult(909262);
                                }
                                break;
                            case "ProText21":
                                string proText21 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proText21))
                                {
                                    return ErrorManager.GetValidationResult(909263);
                                }
                                int ProText21Length = CommonValidate.GetLength(proText21);
                                if (ProText21Length < 8 || ProText21Length > 48)
                                {
                                    return ErrorManager.GetValidationResult(909264);
                                }
                                break;
                            case "ProH22":
                                string proH22 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proH22))
                                {
                                    return ErrorManager.GetValidationResult(909261);
                                }
                                int ProH22Length = CommonValidate.GetLength(proH22);
                                if (ProH22Length < 4 || ProH22Length > 8)
                                {
                                    return ErrorManager.GetValidationResult(909262);
                                }
                                break;
                            case "ProText22":
                                string proText22 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proText22))
                                {
                                    return ErrorManager.GetValidationResult(909263);
                                }
                                int ProText22Length = CommonValidate.GetLength(proText22);
                                if (ProText22Length < 8 || ProText22Length > 48)
                                {
                                    return ErrorManager.GetValidationResult(909264);
                                }
                                break;
                            case "ProPrice2":
                                string proPrice2 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proPrice2))
                                {
                                    return ErrorManager.GetValidationResult(909265);
                                }
                                int ProPrice2Length = CommonValidate.GetLength(proPrice2);
                                if (ProPrice2Length < 4 || ProPrice2Length > 32)
                                {
                                    return ErrorManager.GetValidationResult(909266);
                                }
                                break;
                            // ProUrl2 uses exactly the ProUrl1 rules and codes.
                            case "ProUrl2":
                                string proUrl2 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proUrl2))
                                {
                                    return ErrorManager.GetValidationResult(909268);
                                }
                                int ProUrl2Length = CommonValidate.GetLength(proUrl2);
                                if (ProUrl2Length < 0 || ProUrl2Length > 1024)
                                {
                                    return ErrorManager.GetValidationResult(909269);
                                }
                                if (!CommonValidate.CheckURLHttpHeader(proUrl2))
                                {
                                    return ErrorManager.GetValidationResult(909271);

                                }
                                if (!CommonValidate.DomainValid(aKey, proUrl2, false))
                                {
                                    return ErrorManager.GetValidationResult(909270);
                                }
                                break;
                            // Pictures are only checked for an empty string after conversion, as
                            // in the whole-record check.
                            case "ProPicImg1":
                                string proPicImg1 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proPicImg1))
                                {
                                    return ErrorManager.GetValidationResult(909272);
                                }
                                break;
                            case "ProPicImg2":
                                string proPicImg2 = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(proPicImg2))
                                {
                                    return ErrorManager.GetValidationResult(909272);
                                }
                                break;
                        }
                    }

                }
            }
            catch (Exception exp)
            {
                // Logs the exception's text prefixed with "Exception:" and rethrows it unchanged.
                // Unlike the other overload, which logs the exception object, this one logs a
                // string.
                LogContext.GetLogger().Print.Error("Exception:" + exp?.ToString());
                throw;
            }

            // Returned for a passing value, for a null or unknown field name, or when validation
            // is ignored.
            return ErrorManager.GetValidationResult();
        }
    }
}
