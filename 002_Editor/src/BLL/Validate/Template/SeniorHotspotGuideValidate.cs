/*
 * Validates a guide record's title, description, display URL, three short headings, nine sub-path
 * texts, four target URLs and a picture field. Each check tests for emptiness, a length range,
 * wildcard or region markup, a URL prefix or a domain rule. The first Validate checks a whole
 * model in a fixed order and returns the error result of the first rule that fails. The second
 * checks one named field, so a single field can be checked on its own. Both use the same limits
 * and error codes, both skip every check when EditorConfig.IgnoreValidate is 1, and both log and
 * rethrow any exception.
 */
namespace Editor.Bll.Validate.Template
{
using App.Logging;
    using System;
    using Editor.BLL.Validate;
    using Editor.Domain.Common;
    using Editor.Domain.Config;
    using Editor.Domain.EditorDB;
    using Editor.Domain.Error;
    using log4net;
    using Pro.Common;

    /// <summary>
    /// Stateless holder for the two static Validate overloads; the same limits and error codes
    /// appear in both, so a rule changed in one method has to be changed in the other.
    /// </summary>
    public class SeniorHotspotGuideValidate
    {
        /// <summary>
        /// Validates every field of the model in a fixed order and returns as soon as one check
        /// fails, so only the first problem is reported. If nothing fails, control falls out of the
        /// try block and the method returns the no-argument GetValidationResult() at the end. aKey
        /// is used only by the DomainValid calls.
        /// </summary>
        public static ValidResult Validate(DBKey aKey, Editor.Domain.EditorDB.MSeniorHotspotGuide model)
        {
            try
            {
                // With IgnoreValidate set to 1, the method returns the same no-argument result it
                // returns when every check passes, without even converting the model.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // The explicit conversion is inside the try block, so any exception it raises is
                // logged by the catch below and rethrown.
                JW_SeniorHotspotGuide guide = (JW_SeniorHotspotGuide) model;
                if (CommonValidate.IsNullOrEmpty(guide.Title))
                {
                    return ErrorManager.GetValidationResult(9012011L);
                }
                // stringExcludeRegion is a scratch variable for the title here and is reused for
                // the description further down.
                string stringExcludeRegion = guide.Title;
                // TitleWildValid and RegionWildValid are given the raw title, before any
                // stripping, so they see the text exactly as entered.
                ValidResult rst = CommonValidate.TitleWildValid(stringExcludeRegion);
                // A null result from these helpers counts as a pass; only a non-null result with
                // IsError set stops validation, and it is returned unchanged.
                if ((rst != null) && rst.IsError)
                {
                    return rst;
                }
                ValidResult result8 = CommonValidate.RegionWildValid(stringExcludeRegion);
                if ((result8 != null) && result8.IsError)
                {
                    return result8;
                }
                // The three MyTools calls run in this order on the text that passed the wildcard
                // checks, and each feeds the next. Only the text left after all three is measured,
                // so whatever they remove does not count toward the length limit.
                stringExcludeRegion = MyTools.GetStringExcludeRegion(stringExcludeRegion);
                stringExcludeRegion = MyTools.GetStringExcludeBrackets(stringExcludeRegion);
                stringExcludeRegion = MyTools.GetPunctuationString(stringExcludeRegion);
                // The stripped title must measure between 16 and 70 by CommonValidate.GetLength,
                // bounds included. A title measuring 15 fails with 909186, while 16 and 70 pass.
                int length = CommonValidate.GetLength(stringExcludeRegion);
                if ((length < 16) || (length > 70))
                {
                    return ErrorManager.GetValidationResult(909186L);
                }
                // The description is checked only after the title has passed completely, so a
                // model with both fields bad reports only the title error.
                if (CommonValidate.IsNullOrEmpty(guide.DescText))
                {
                    return ErrorManager.GetValidationResult(9012012L);
                }
                // The scratch variable is reset to the raw description, so the description checks
                // start from the full text and not from what was left of the title.
                stringExcludeRegion = guide.DescText;
                ValidResult result10 = CommonValidate.DescWildValid(stringExcludeRegion);
                if ((result10 != null) && result10.IsError)
                {
                    return result10;
                }
                ValidResult result12 = CommonValidate.RegionWildValid(stringExcludeRegion);
                if ((result12 != null) && result12.IsError)
                {
                    return result12;
                }
                stringExcludeRegion = MyTools.GetStringExcludeRegion(stringExcludeRegion);
                stringExcludeRegion = MyTools.GetStringExcludeBrackets(stringExcludeRegion);
                stringExcludeRegion = MyTools.GetPunctuationString(stringExcludeRegion);
                // The description follows the same pipeline as the title but with a wider window
                // of 16 to 136; a stripped description measuring 137 fails with 909187.
                length = CommonValidate.GetLength(stringExcludeRegion);
                if ((length < 16) || (length > 136))
                {
                    return ErrorManager.GetValidationResult(909187L);
                }
                // The main target URL is checked in four steps: not empty, length, header check
                // through CheckURLHttpHeader, and DomainValid with false as its third argument.
                if (string.IsNullOrEmpty(guide.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(909205L);
                }
                // 0x400 is 1024, so a non-empty target URL may measure up to 1024. The same 0x587
                // code is used for this length limit on all four target URLs.
                length = CommonValidate.GetLength(guide.TargetUrl);
                if ((length < 1) || (length > 0x400))
                {
                    return ErrorManager.GetValidationResult(0x587L);
                }
                if (!CommonValidate.CheckURLHttpHeader(guide.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                // This is the first domain check on a target URL. TargetUrl1, TargetUrl2 and
                // TargetUrl3 below repeat it with their own error codes.
                if (!CommonValidate.DomainValid(aKey, guide.TargetUrl, false))
                {
                    return ErrorManager.GetValidationResult(0x588L);
                }
                if (string.IsNullOrEmpty(guide.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(909201L);
                }
                // 0x24 is 36, so the display URL has a much tighter limit than the target URLs: a
                // value measuring 37 fails with 0x582.
                length = CommonValidate.GetLength(guide.ShowUrl);
                if ((length < 1) || (length > 0x24))
                {
                    return ErrorManager.GetValidationResult(0x582L);
                }
                if (guide.ShowUrl.ToLower().StartsWith("http://") || guide.ShowUrl.ToLower().StartsWith("https://"))
                {
                    return ErrorManager.GetValidationResult(901877L);
                }
                // The display URL is the only value passed to DomainValid with true as its third
                // argument; every target URL passes false.
                if (!CommonValidate.DomainValid(aKey, guide.ShowUrl, true))
                {
                    return ErrorManager.GetValidationResult(0x583L);
                }
                // H11, H21 and H31 each have their own error code for being empty, but all three
                // share 909189 for a length outside 4 to 8.
                if (CommonValidate.IsNullOrEmpty(guide.H11))
                {
                    return ErrorManager.GetValidationResult(909188L);
                }
                length = CommonValidate.GetLength(guide.H11);
                if ((length < 4) || (length > 8))
                {
                    return ErrorManager.GetValidationResult(909189L);
                }
                if (CommonValidate.IsNullOrEmpty(guide.H21))
                {
                    return ErrorManager.GetValidationResult(909190L);
                }
                length = CommonValidate.GetLength(guide.H21);
                if ((length < 4) || (length > 8))
                {
                    return ErrorManager.GetValidationResult(909189L);
                }
                if (CommonValidate.IsNullOrEmpty(guide.H31))
                {
                    return ErrorManager.GetValidationResult(909191L);
                }
                length = CommonValidate.GetLength(guide.H31);
                if ((length < 4) || (length > 8))
                {
                    return ErrorManager.GetValidationResult(909189L);
                }
                // The nine SubpathText fields share 909192 for empty and 909193 for a length
                // outside 6 to 12. The error code alone does not show which sub-path failed.
                if (CommonValidate.IsNullOrEmpty(guide.SubpathText11))
                {
                    return ErrorManager.GetValidationResult(909192L);
                }
                length = CommonValidate.GetLength(guide.SubpathText11);
                if ((length < 6) || (length > 12))
                {
                    return ErrorManager.GetValidationResult(909193L);
                }
                if (CommonValidate.IsNullOrEmpty(guide.SubpathText12))
                {
                    return ErrorManager.GetValidationResult(909192L);
                }
                length = CommonValidate.GetLength(guide.SubpathText12);
                if ((length < 6) || (length > 12))
                {
                    return ErrorManager.GetValidationResult(909193L);
                }
                if (CommonValidate.IsNullOrEmpty(guide.SubpathText13))
                {
                    return ErrorManager.GetValidationResult(909192L);
                }
                length = CommonValidate.GetLength(guide.SubpathText13);
                if ((length < 6) || (length > 12))
                {
                    return ErrorManager.GetValidationResult(909193L);
                }
                // After the first three sub-paths comes TargetUrl1. It uses the same four-step URL
                // check as TargetUrl, with its own codes for a bad header and a bad domain.
                if (CommonValidate.IsNullOrEmpty(guide.TargetUrl1))
                {
                    return ErrorManager.GetValidationResult(909194L);
                }
                length = CommonValidate.GetLength(guide.TargetUrl1);
                if ((length < 1) || (length > 0x400))
                {
                    return ErrorManager.GetValidationResult(0x587L);
                }
                if (!CommonValidate.CheckURLHttpHeader(guide.TargetUrl1))
                {
                    return ErrorManager.GetValidationResult(909197L);
                }
                if (!CommonValidate.DomainValid(aKey, guide.TargetUrl1, false))
                {
                    return ErrorManager.GetValidationResult(909209L);
                }
                // The second group of sub-paths follows, then TargetUrl2. The third group and
                // TargetUrl3 come after it, so the order is three sub-paths, then their URL, three
                // times over.
                if (CommonValidate.IsNullOrEmpty(guide.SubpathText21))
                {
                    return ErrorManager.GetValidationResult(909192L);
                }
                length = CommonValidate.GetLength(guide.SubpathText21);
                if ((length < 6) || (length > 12))
                {
                    return ErrorManager.GetValidationResult(909193L);
                }
                if (CommonValidate.IsNullOrEmpty(guide.SubpathText22))
                {
                    return ErrorManager.GetValidationResult(909192L);
                }
                length = CommonValidate.GetLength(guide.SubpathText22);
                if ((length < 6) || (length > 12))
                {
                    return ErrorManager.GetValidationResult(909193L);
                }
                if (CommonValidate.IsNullOrEmpty(guide.SubpathText23))
                {
                    return ErrorManager.GetValidationResult(909192L);
                }
                length = CommonValidate.GetLength(guide.SubpathText23);
                if ((length < 6) || (length > 12))
                {
                    return ErrorManager.GetValidationResult(909193L);
                }
                // TargetUrl2 shares the 0x587 length code with the other target URLs but has its
                // own empty, header and domain codes: 909195, 909198 and 909210.
                if (CommonValidate.IsNullOrEmpty(guide.TargetUrl2))
                {
                    return ErrorManager.GetValidationResult(909195L);
                }
                length = CommonValidate.GetLength(guide.TargetUrl2);
                if ((length < 1) || (length > 0x400))
                {
                    return ErrorManager.GetValidationResult(0x587L);
                }
                if (!CommonValidate.CheckURLHttpHeader(guide.TargetUrl2))
                {
                    return ErrorManager.GetValidationResult(909198L);
                }
                if (!CommonValidate.DomainValid(aKey, guide.TargetUrl2, false))
                {
                    return ErrorManager.GetValidationResult(909210L);
                }
                if (CommonValidate.IsNullOrEmpty(guide.SubpathText31))
                {
                    return ErrorManager.GetValidationResult(909192L);
                }
                length = CommonValidate.GetLength(guide.SubpathText31);
                if ((length < 6) || (length > 12))
                {
                    return ErrorManager.GetValidationResult(909193L);
                }
                if (CommonValidate.IsNullOrEmpty(guide.SubpathText32))
                {
                    return ErrorManager.GetValidationResult(909192L);
                }
                length = CommonValidate.GetLength(guide.SubpathText32);
                if ((length < 6) || (length > 12))
                {
                    return ErrorManager.GetValidationResult(909193L);
                }
                if (CommonValidate.IsNullOrEmpty(guide.SubpathText33))
                {
                    return ErrorManager.GetValidationResult(909192L);
                }
                length = CommonValidate.GetLength(guide.SubpathText33);
                if ((length < 6) || (length > 12))
                {
                    return ErrorManager.GetValidationResult(909193L);
                }
                // TargetUrl3 is the last URL checked, with codes 909196, 909199 and 909211 for
                // empty, header and domain.
                if (CommonValidate.IsNullOrEmpty(guide.TargetUrl3))
                {
                    return ErrorManager.GetValidationResult(909196L);
                }
                length = CommonValidate.GetLength(guide.TargetUrl3);
                if ((length < 1) || (length > 0x400))
                {
                    return ErrorManager.GetValidationResult(0x587L);
                }
                if (!CommonValidate.CheckURLHttpHeader(guide.TargetUrl3))
                {
                    return ErrorManager.GetValidationResult(909199L);
                }
                if (!CommonValidate.DomainValid(aKey, guide.TargetUrl3, false))
                {
                    return ErrorManager.GetValidationResult(909211L);
                }
                // For the picture field only emptiness is tested; its content is not checked.
                if (CommonValidate.IsNullOrEmpty(guide.PicImg))
                {
                    return ErrorManager.GetValidationResult(902000L);
                }
            }
            catch (Exception exception)
            {
                // The log line is "Validate" joined to the exception's string form. The bare throw
                // that follows rethrows the same exception with its stack trace, so callers still
                // see the failure.
                LogContext.GetLogger().Print.Error("Validate" + exception);
                throw;
            }
            // Reached only when IgnoreValidate is not 1 and every check above has passed.
            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// Validates one value, named by aField, with the same rules and error codes as the model
        /// check, and returns at the first failure inside that field's case. aData is converted
        /// with MyConvert.ToString before any check.
        /// </summary>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                // As in the model check, IgnoreValidate set to 1 makes every field pass without
                // looking at aField or aData.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // A null aField skips the switch and reaches the success return below.
                if (aField != null)
                {
                    // Case labels are matched exactly, with case mattering. The target-URL checks
                    // are listed under RegionURL, RegionURL1, RegionURL2 and RegionURL3. Any name
                    // with no case, including TargetUrl and the model's other URL property names,
                    // falls through and is treated as valid.
                    switch (aField)
                    {
                        // The title case repeats the model's title rules: wildcard and region
                        // checks on the raw text, then the 16 to 70 length window on the stripped
                        // text.
                        case "Title":
                        {
                            string text2 = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(text2))
                            {
                                return ErrorManager.GetValidationResult(9012011L);
                            }
                            ValidResult result2 = CommonValidate.TitleWildValid(text2);
                            if ((result2 != null) && result2.IsError)
                            {
                                return result2;
                            }
                            ValidResult result3 = CommonValidate.RegionWildValid(text2);
                            if ((result3 != null) && result3.IsError)
                            {
                                return result3;
                            }
                            // The stripping order must match the model check, or the two methods
                            // could measure the same title differently.
                            text2 = MyTools.GetStringExcludeRegion(text2);
                            text2 = MyTools.GetStringExcludeBrackets(text2);
                            text2 = MyTools.GetPunctuationString(text2);
                            int num2 = CommonValidate.GetLength(text2);
                            if ((num2 < 16) || (num2 > 70))
                            {
                                return ErrorManager.GetValidationResult(909186L);
                            }
                            break;
                        }
                        // The description case uses DescWildValid in place of TitleWildValid and
                        // has an upper limit of 136 in place of 70.
                        case "DescText":
                        {
                            string text3 = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(text3))
                            {
                                return ErrorManager.GetValidationResult(9012012L);
                            }
                            ValidResult result4 = CommonValidate.DescWildValid(text3);
                            if ((result4 != null) && result4.IsError)
                            {
                                return result4;
                            }
                            ValidResult result5 = CommonValidate.RegionWildValid(text3);
                            if ((result5 != null) && result5.IsError)
                            {
                                return result5;
                            }
                            text3 = MyTools.GetStringExcludeRegion(text3);
                            text3 = MyTools.GetStringExcludeBrackets(text3);
                            text3 = MyTools.GetPunctuationString(text3);
                            int num3 = CommonValidate.GetLength(text3);
                            if ((num3 < 16) || (num3 > 136))
                            {
                                return ErrorManager.GetValidationResult(909187L);
                            }
                            break;
                        }
                        // The display URL case keeps the model's order of checks: empty, length 1
                        // to 36, no http or https prefix, then DomainValid with true.
                        case "ShowUrl":
                        {
                            string showUrl = MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(showUrl))
                            {
                                return ErrorManager.GetValidationResult(909201L);
                            }
                            int showLength = CommonValidate.GetLength(showUrl);
                            if ((showLength < 1) || (showLength > 0x24))
                            {
                                return ErrorManager.GetValidationResult(0x582L);
                            }
                            if (showUrl.ToLower().StartsWith("http://") || showUrl.ToLower().StartsWith("https://"))
                            {
                                return ErrorManager.GetValidationResult(901877L);
                            }
                            if (!CommonValidate.DomainValid(aKey, showUrl, true))
                            {
                                return ErrorManager.GetValidationResult(0x583L);
                            }
                            break;
                        }
                        // RegionURL is checked the same way, and with the same codes, as the
                        // model's TargetUrl: 909205, 0x587, 9011510 and 0x588.
                        case "RegionURL":
                        {
                            string text7 = MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(text7))
                            {
                                return ErrorManager.GetValidationResult(909205L);
                            }
                            int length = CommonValidate.GetLength(text7);
                            if ((length < 1) || (length > 0x400))
                            {
                                return ErrorManager.GetValidationResult(0x587L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(text7))
                            {
                                return ErrorManager.GetValidationResult(9011510L);
                            }
                            if (!CommonValidate.DomainValid(aKey, text7, false))
                            {
                                return ErrorManager.GetValidationResult(0x588L);
                            }
                            break;
                        }
                        // The three heading cases differ only in their empty codes, 909188, 909190
                        // and 909191. All share 909189 for a length outside 4 to 8.
                        case "H11":
                        {
                            string h11 = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(h11))
                            {
                                return ErrorManager.GetValidationResult(909188L);
                            }
                            int h11Length = CommonValidate.GetLength(h11);
                            if ((h11Length < 4) || (h11Length > 8))
                            {
                                return ErrorManager.GetValidationResult(909189L);
                            }
                            break;
                        }
                        case "H21":
                        {
                            string h21 = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(h21))
                            {
                                return ErrorManager.GetValidationResult(909190L);
                            }
                            int h21Length = CommonValidate.GetLength(h21);
                            if ((h21Length < 4) || (h21Length > 8))
                            {
                                return ErrorManager.GetValidationResult(909189L);
                            }
                            break;
                        }
                        case "H31":
                        {
                            string h31 = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(h31))
                            {
                                return ErrorManager.GetValidationResult(909191L);
                            }
                            int h31Length = CommonValidate.GetLength(h31);
                            if ((h31Length < 4) || (h31Length > 8))
                            {
                                return ErrorManager.GetValidationResult(909189L);
                            }
                            break;
                        }
                        // The nine sub-path names share one block, so changing the 6 to 12 window
                        // here changes it for all of them at once.
                        case "SubpathText11":
                        case "SubpathText12":
                        case "SubpathText13":
                        case "SubpathText21":
                        case "SubpathText22":
                        case "SubpathText23":
                        case "SubpathText31":
                        case "SubpathText32":
                        case "SubpathText33":
                        {
                            // The value is converted once, and the result is used for both the
                            // emptiness check and the length check.
                            string text4 = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(text4))
                            {
                                return ErrorManager.GetValidationResult(909192L);
                            }
                            int num4 = CommonValidate.GetLength(text4);
                            if ((num4 < 6) || (num4 > 12))
                            {
                                return ErrorManager.GetValidationResult(909193L);
                            }
                            break;
                        }
                        // RegionURL1 matches the model's TargetUrl1 checks and codes. It differs
                        // from RegionURL only in its empty, header and domain codes.
                        case "RegionURL1":
                        {
                            string url1 = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(url1))
                            {
                                return ErrorManager.GetValidationResult(909194L);
                            }
                            int url1Length = CommonValidate.GetLength(url1);
                            if ((url1Length < 1) || (url1Length > 0x400))
                            {
                                return ErrorManager.GetValidationResult(0x587L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(url1))
                            {
                                return ErrorManager.GetValidationResult(909197L);
                            }
                            if (!CommonValidate.DomainValid(aKey, url1, false))
                            {
                                return ErrorManager.GetValidationResult(909209L);
                            }
                            break;
                        }
                        // RegionURL2 follows the same pattern, with the same codes as TargetUrl2
                        // in the model check.
                        case "RegionURL2":
                        {
                            string url2 = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(url2))
                            {
                                return ErrorManager.GetValidationResult(909195L);
                            }
                            int url2Length = CommonValidate.GetLength(url2);
                            if ((url2Length < 1) || (url2Length > 0x400))
                            {
                                return ErrorManager.GetValidationResult(0x587L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(url2))
                            {
                                return ErrorManager.GetValidationResult(909198L);
                            }
                            if (!CommonValidate.DomainValid(aKey, url2, false))
                            {
                                return ErrorManager.GetValidationResult(909210L);
                            }
                            break;
                        }
                        // RegionURL3 mirrors TargetUrl3 in the model check.
                        case "RegionURL3":
                        {
                            string url3 = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(url3))
                            {
                                return ErrorManager.GetValidationResult(909196L);
                            }
                            int url3Length = CommonValidate.GetLength(url3);
                            if ((url3Length < 1) || (url3Length > 0x400))
                            {
                                return ErrorManager.GetValidationResult(0x587L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(url3))
                            {
                                return ErrorManager.GetValidationResult(909199L);
                            }
                            if (!CommonValidate.DomainValid(aKey, url3, false))
                            {
                                return ErrorManager.GetValidationResult(909211L);
                            }
                            break;
                        }
                        // The picture case has no braces because it declares no local variable. It
                        // only rejects an empty converted value.
                        case "PicImg":
                            if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData)))
                            {
                                return ErrorManager.GetValidationResult(902000L);
                            }
                            break;
                    }
                }
                // Every case that passes breaks out of the switch to here, as do unmatched names
                // and a null aField, so all three end with the same no-argument result.
                return ErrorManager.GetValidationResult();
            }
            catch (Exception exception1)
            {
                // As in the model overload, the exception is logged with a "Validate" prefix and
                // rethrown unchanged.
                LogContext.GetLogger().Print.Error("Validate" + exception1);
                throw;
            }
        }
    }
}
