/*
 * Checks one record's title, description, display URL, target URL and three heading, text and
 * target-link groups against fixed length, format and domain rules. It returns the first failing
 * rule as a ValidResult built by ErrorManager, or an empty result when everything passes. The
 * first Validate checks a whole record in a fixed order and stops at the first failure. The second
 * checks one field chosen by name and applies the same limits and codes. Both return early when
 * EditorConfig.IgnoreValidate is 1, and both log and rethrow any exception. Rules and codes are
 * written out in both methods, so a change to one limit must be made twice to keep the record and
 * per-field paths consistent.
 */
using App.Logging;
using System;
using Editor.Domain.Error;

namespace Editor.BLL.Validate.Template
{
    public class SeniorSubChainValidate
    {
        /// <summary>
        /// Checks the whole record field by field, returning at the first failure. The order of the
        /// checks decides which error code a record with several problems reports: Title, DescText,
        /// ShowUrl, TargetUrl, then the H11/Text1/Target1, H21/Text2/Target2 and H31/Text3/Target3
        /// groups. If aData is null, the first property read throws, and the catch block logs and
        /// rethrows the exception.
        /// </summary>
        public static ValidResult Validate(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MSeniorSubChain aData)
        {
            try
            {
                // When the IgnoreValidate setting is 1, every record passes at once with an empty
                // result, and none of the checks below run.
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return Domain.Error.ErrorManager.GetValidationResult();
                }


                // The empty test must come first, because the wildcard checks and the length
                // helpers below are passed this value directly.
                if (CommonValidate.IsNullOrEmpty(aData.Title))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909241);
                }
                string strValue = aData.Title;
                // The wildcard checks see the raw title before any stripping. A null result from
                // either helper counts as passing, so only a non-null result with IsError set
                // stops validation.
                Domain.Error.ValidResult wildResult = CommonValidate.DescWildValid(strValue);
                if (wildResult != null && wildResult.IsError)
                {
                    return wildResult;
                }
                wildResult = CommonValidate.RegionWildValid(strValue);
                if (wildResult != null && wildResult.IsError)
                {
                    return wildResult;
                }
                // The length limit applies to what is left after three passes, in this order:
                // region removal, bracket removal, then GetPunctuationString. Parts removed here
                // do not count towards the limit.
                strValue = Pro.Common.MyTools.GetStringExcludeRegion(strValue);
                strValue = Pro.Common.MyTools.GetStringExcludeBrackets(strValue);
                strValue = Pro.Common.MyTools.GetPunctuationString(strValue);
                int count = CommonValidate.GetLength(strValue);
                // Bounds are inclusive. A stripped title measuring 15 or 71 fails with 909243,
                // while 16 and 70 both pass.
                if (count < 16 || count > 70)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909243);
                }


                // The description goes through the same sequence as the title: an empty test, both
                // wildcard checks on the raw text, the same three-step stripping, then a length
                // range.
                if (CommonValidate.IsNullOrEmpty(aData.DescText))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909242);
                }
                strValue = aData.DescText;
                wildResult = CommonValidate.DescWildValid(strValue);
                if (wildResult != null && wildResult.IsError)
                {
                    return wildResult;
                }
                wildResult = CommonValidate.RegionWildValid(strValue);
                if (wildResult != null && wildResult.IsError)
                {
                    return wildResult;
                }
                strValue = Pro.Common.MyTools.GetStringExcludeRegion(strValue);
                strValue = Pro.Common.MyTools.GetStringExcludeBrackets(strValue);
                strValue = Pro.Common.MyTools.GetPunctuationString(strValue);
                count = CommonValidate.GetLength(strValue);
                // Inclusive range of 16 to 136 on the stripped description. A value measuring 137
                // fails with 909244.
                if (count < 16 || count > 136)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909244);
                }




                // The display URL is measured as given, with no stripping. At most 36 passes and
                // 37 fails with 909247.
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909245);
                }
                if (CommonValidate.GetLength(aData.ShowUrl) > 36)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909247);
                }
                if (aData.ShowUrl.ToLower().StartsWith("http://") || aData.ShowUrl.ToLower().StartsWith("https://"))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(901877);
                }

                // The display URL is passed to DomainValid with the flag true. The target links
                // below use false, and each call reports its own code.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9012002);
                }
                // The target URL has a 1024 upper limit. Unlike ShowUrl, it must pass
                // CheckURLHttpHeader rather than being refused for a scheme prefix.
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909246);
                }
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909248);
                }
                // The header check runs before DomainValid, so a URL failing both reports 9011510
                // rather than 9012003.
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9012003);
                }






                // Inclusive range of 4 to 8 on the raw value. The too-long and too-short branches
                // return the same 909305, so the caller cannot tell which bound was missed. For
                // example, 3 fails, 4 and 8 pass, and 9 fails.
                if (CommonValidate.IsNullOrEmpty(aData.H11))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909249);
                }
                if (CommonValidate.GetLength(aData.H11) > 8)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909305);
                }
                if (CommonValidate.GetLength(aData.H11) < 4)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909305);
                }


                // Text1 is measured raw: it gets no wildcard checks and no stripping, unlike the
                // title and description. Its inclusive range is 12 to 48.
                if (CommonValidate.IsNullOrEmpty(aData.Text1))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909304);
                }
                int count1 = CommonValidate.GetLength(aData.Text1);
                if (count1 < 12 || count1 > 48)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909306);
                }



                // The Target1 rules match TargetUrl but use their own empty and length codes,
                // 909307 and 909308. The shared header and domain codes, 9011510 and 9012003, are
                // the same as for TargetUrl.
                if (CommonValidate.IsNullOrEmpty(aData.Target1))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909307);
                }
                if (CommonValidate.GetLength(aData.Target1) < 1)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909308);
                }
                if (CommonValidate.GetLength(aData.Target1) > 1024)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909308);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.Target1))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.Target1, false))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9012003);
                }




                // The second group repeats the first group's checks and codes exactly, so an error
                // code alone does not say which group failed.
                if (CommonValidate.IsNullOrEmpty(aData.H21))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909249);
                }
                if (CommonValidate.GetLength(aData.H21) > 8)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909305);
                }
                if (CommonValidate.GetLength(aData.H21) < 4)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909305);
                }



                // Same 12 to 48 inclusive rule and codes as Text1.
                if (CommonValidate.IsNullOrEmpty(aData.Text2))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909304);
                }
                int count2 = CommonValidate.GetLength(aData.Text2);
                if (count2 < 12 || count2 > 48)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909306);
                }



                // Same checks as Target1. DomainValid is again called with false.
                if (CommonValidate.IsNullOrEmpty(aData.Target2))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909307);
                }
                if (CommonValidate.GetLength(aData.Target2) < 1)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909308);
                }
                if (CommonValidate.GetLength(aData.Target2) > 1024)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909308);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.Target2))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.Target2, false))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9012003);
                }






                // Third and last group, with the same rules as the other two. Passing its last
                // check leaves the try block, and the method reaches the empty success result.
                if (CommonValidate.IsNullOrEmpty(aData.H31))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909249);
                }
                if (CommonValidate.GetLength(aData.H31) > 8)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909305);
                }
                if (CommonValidate.GetLength(aData.H31) < 4)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909305);
                }



                if (CommonValidate.IsNullOrEmpty(aData.Text3))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909304);
                }
                int count3 = CommonValidate.GetLength(aData.Text3);
                if (count3 < 12 || count3 > 48)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909306);
                }


                if (CommonValidate.IsNullOrEmpty(aData.Target3))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909307);
                }
                if (CommonValidate.GetLength(aData.Target3) < 1)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909308);
                }
                if (CommonValidate.GetLength(aData.Target3) > 1024)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909308);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.Target3))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.Target3, false))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9012003);
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended to the message and logged. The bare throw
                // rethrows the original exception with its stack trace, so callers still see the
                // failure and never get a result.
                LogContext.GetLogger().Print.Error("DataValidate.DataExceptionValidate" + ex);
                throw;
            }
            // An empty result means the unit passed. This is reached when every check succeeds.
            return Domain.Error.ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// Checks a single value, named by aField, that is passed as an object and converted to a
        /// string inside each case. The limits and codes match the whole-record method, so a field
        /// accepted here passes the same rule there. The grouped cases let one branch serve the
        /// three numbered fields.
        /// </summary>
        public static ValidResult Validate(Editor.Domain.Common.DBKey aKey, object aData, string aField)
        {
            try
            {
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return Domain.Error.ErrorManager.GetValidationResult();
                }

                // There is no default case. A field name not listed here, or listed with different
                // casing, leaves the switch without any check and gets the empty result.
                switch (aField)
                {
                    #region title
                    case "Title":
                        // Each case converts the object with MyConvert.ToString before testing it,
                        // so non-string inputs are judged on their converted text.
                        string strTitle = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(strTitle))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909241);
                        }

                        // The title path matches the whole-record method step by step: empty test,
                        // both wildcard checks on the raw text, three-step stripping, then a 16 to
                        // 70 inclusive length.
                        string strValue = strTitle;
                        Domain.Error.ValidResult wildResult = CommonValidate.DescWildValid(strValue);
                        if (wildResult != null && wildResult.IsError)
                        {
                            return wildResult;
                        }
                        wildResult = CommonValidate.RegionWildValid(strValue);
                        if (wildResult != null && wildResult.IsError)
                        {
                            return wildResult;
                        }
                        strValue = Pro.Common.MyTools.GetStringExcludeRegion(strValue);
                        strValue = Pro.Common.MyTools.GetStringExcludeBrackets(strValue);
                        strValue = Pro.Common.MyTools.GetPunctuationString(strValue);
                        int countT = CommonValidate.GetLength(strValue);
                        if (countT < 16 || countT > 70)
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909243);
                        }

                        break;
                    #endregion
                    #region DescText
                    case "DescText":
                        string strDescText = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(strDescText))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909242);
                        }

                        string strValueC = strDescText;
                        Domain.Error.ValidResult wildResultC = CommonValidate.DescWildValid(strValueC);
                        if (wildResultC != null && wildResultC.IsError)
                        {
                            return wildResultC;
                        }
                        wildResultC = CommonValidate.RegionWildValid(strValueC);
                        if (wildResultC != null && wildResultC.IsError)
                        {
                            return wildResultC;
                        }
                        // Same stripping order as for the title. The 16 to 136 limit applies to
                        // what remains.
                        strValueC = Pro.Common.MyTools.GetStringExcludeRegion(strValueC);
                        strValueC = Pro.Common.MyTools.GetStringExcludeBrackets(strValueC);
                        strValueC = Pro.Common.MyTools.GetPunctuationString(strValueC);
                        int countD = CommonValidate.GetLength(strValueC);
                        if (countD < 16 || countD > 136)
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909244);
                        }

                        break;
                    #endregion

                    #region ShowUrl
                    case "ShowUrl":
                        // The same rules as for the record's ShowUrl apply, in the same order:
                        // empty test, at most 36 long, no http or https prefix in any case, then
                        // DomainValid with the flag true.
                        string strShowUrl = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(strShowUrl))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909245);
                        }
                        if (CommonValidate.GetLength(strShowUrl) > 36)
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909247);
                        }
                        if (strShowUrl.ToLower().StartsWith("http://") || strShowUrl.ToLower().StartsWith("https://"))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(901877);
                        }

                        if (!CommonValidate.DomainValid(aKey, strShowUrl, true))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(9012002);
                        }

                        break;
                    #endregion
                    #region TargetUrl
                    case "TargetUrl":
                        // TargetUrl is checked in the same order as in the whole-record method:
                        // empty test, at most 1024 long, header check, then DomainValid with
                        // false.
                        string strTargetUrl = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(strTargetUrl))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909246);
                        }
                        if (CommonValidate.GetLength(strTargetUrl) > 1024)
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909248);
                        }
                        if (!CommonValidate.CheckURLHttpHeader(strTargetUrl))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(9011510);
                        }
                        if (!CommonValidate.DomainValid(aKey, strTargetUrl, false))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(9012003);
                        }

                        break;
                    #endregion
                    #region H1
                    // One branch serves all three heading fields, so they share the 4 to 8
                    // inclusive range and the codes 909249 and 909305.
                    case "H11":
                    case "H21":
                    case "H31":

                        string strH1 = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(strH1))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909249);
                        }
                        if (CommonValidate.GetLength(strH1) > 8)
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909305);
                        }
                        if (CommonValidate.GetLength(strH1) < 4)
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909305);
                        }
                        break;
                    #endregion
                    #region Text
                    case "Text1":
                    case "Text2":
                    case "Text3":
                        // One branch serves Text1 to Text3. The raw value is measured with no
                        // stripping, and it must fall within 12 to 48 inclusive.
                        string strText = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(strText))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909304);
                        }
                        int count = CommonValidate.GetLength(strText);
                        if (count < 12 || count > 48)
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909306);
                        }

                        break;
                    #endregion
                    #region target
                    // The switch on strings is case-sensitive, so both the Target1..Target3
                    // property names and the lower-case labels are listed.
                    case "Target1":
                    case "Target2":
                    case "Target3":
                    case "target1":
                    case "target2":
                    case "target3":
                        // Both the capitalised and lower-case names reach this branch. The checks
                        // run in order: empty, length 1 to 1024, header, then DomainValid with
                        // false.
                        string strTarget = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(strTarget))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909307);
                        }
                        if (CommonValidate.GetLength(strTarget) < 1)
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909308);
                        }
                        if (CommonValidate.GetLength(strTarget) > 1024)
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(909308);
                        }
                        if (!CommonValidate.CheckURLHttpHeader(strTarget))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(9011510);
                        }
                        if (!CommonValidate.DomainValid(aKey, strTarget, false))
                        {
                            return Domain.Error.ErrorManager.GetValidationResult(9012003);
                        }

                        break;
                        #endregion
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and rethrows it unchanged, as in the whole-record method.
                LogContext.GetLogger().Print.Error("DataValidate.DataExceptionValidate" + ex);
                throw;
            }
            // Reached after a listed field passes all its checks, or when aField matches no case.
            return Domain.Error.ErrorManager.GetValidationResult();
        }
    }
}
