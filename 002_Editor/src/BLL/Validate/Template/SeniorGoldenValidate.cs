/*
 * Validates a template record of type MSeniorGolden, either as a whole object or one named
 * property at a time. Both Validate overloads first read the global EditorConfig.IgnoreValidate
 * switch. They then run a fixed sequence of presence, wildcard, region, length, URL-header and
 * domain checks, and return the first failing error code from ErrorManager. When every check
 * passes, or checking is switched off, they return the argument-less ErrorManager result.
 * Unexpected exceptions are logged and rethrown. The per-field rules are duplicated in the two
 * methods, so a rule changed in one must be changed in the other or full-record and single-field
 * validation will disagree.
 */
using System;
using Editor.BLL.Validate;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using log4net;
using Pro.Common;

namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// 集约表验证类
    /// </summary>
    public class SeniorGoldenValidate
    {
        /// <summary>
        /// 验证类
        /// </summary>
        public static ValidResult Validate(DBKey aKey, MSeniorGolden aData)
        {
            // Validation failures are returned as ValidResult values and never thrown. The try
            // block exists only so that an unexpected exception from a helper is logged with the
            // whole-object message before being rethrown.
            try
            {
                // Only the exact value 1 skips validation; 0 or any other value runs every check.
                // The skip path returns the same argument-less result as a full pass, so callers
                // cannot tell the two apart.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                //Title
                if (CommonValidate.IsNullOrEmpty(aData.Title))
                {
                    // Checks run top to bottom and the first failure returns at once. A record
                    // with both an empty Title and an empty DescText reports only 9012011, so
                    // reordering these blocks changes which error a user sees first.
                    return ErrorManager.GetValidationResult(9012011L);
                }
                // realValue is a scratch variable. It holds the raw Title for the wildcard and
                // region checks, is then overwritten by stripped forms for the length check, and
                // is later reassigned to DescText.
                string realValue = aData.Title;
                // A helper result is passed back unchanged only when it is non-null and flagged
                // IsError. A null result or a non-error result falls through to the next check, so
                // the helper's own error code reaches the caller as is.
                ValidResult result1 = CommonValidate.TitleWildValid(realValue);
                if (result1 != null && result1.IsError)
                {
                    return result1;
                }

                // The region check runs on the unstripped title, so it still sees the text that
                // GetStringExcludeRegion removes two steps later. Moving it after the stripping
                // would change what it inspects.
                ValidResult result2 = CommonValidate.RegionWildValid(realValue);
                if (result2 != null && result2.IsError)
                {
                    return result2;
                }
                // Each extension takes the previous one's output: region text is removed first,
                // then brackets, then GetPunctuationString is applied. Only the final string is
                // measured, so text removed here does not count toward the limit.
                realValue = realValue.GetStringExcludeRegion();
                realValue = realValue.GetStringExcludeBrackets();
                realValue = realValue.GetPunctuationString();
                // GetLength measures the stripped title, not the raw one. Two titles that differ
                // only in removed region or bracket text therefore get the same length.
                int length = CommonValidate.GetLength(realValue);
                // The allowed range is 16 to 34 inclusive. A measured length of 15 or 35 fails
                // with 9012040, while 16 and 34 pass.
                if (length > 34 || length < 16)
                {
                    return ErrorManager.GetValidationResult(9012040L);
                }
                //DescText
                if (CommonValidate.IsNullOrEmpty(aData.DescText))
                {
                    // An empty DescText stops validation here, so none of the URL or subpath
                    // fields below are checked for that record.
                    return ErrorManager.GetValidationResult(9012012L);
                }
                // DescText goes through the same pipeline as Title but uses DescWildValid instead
                // of TitleWildValid, and has its own error codes and limits.
                realValue = aData.DescText;
                ValidResult result3 = CommonValidate.DescWildValid(realValue);
                if (result3 != null && result3.IsError)
                {
                    return result3;
                }

                // As with the title, the region check sees the raw description before region text
                // is stripped.
                ValidResult result4 = CommonValidate.RegionWildValid(realValue);
                if (result4 != null && result4.IsError)
                {
                    return result4;
                }
                // The stripping order matches the title block. Changing it here without changing
                // the single-field DescText case would let the two methods measure different
                // lengths for the same text.
                realValue = realValue.GetStringExcludeRegion();
                realValue = realValue.GetStringExcludeBrackets();
                realValue = realValue.GetPunctuationString();
                length = CommonValidate.GetLength(realValue);
                // Inclusive range 40 to 72 on the stripped description. A length of 39 or 73
                // returns 9012041.
                if (length > 72 || length < 40)
                {
                    return ErrorManager.GetValidationResult(9012041L);
                }
                //PicImg
                if (CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    // PicImg is only checked for presence; its content or format is not inspected
                    // here.
                    return ErrorManager.GetValidationResult(9012016L);
                }
                //ShowUrl
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(9012008L);
                }
                if (CommonValidate.GetLength(aData.ShowUrl) > 36)
                {
                    return ErrorManager.GetValidationResult(9012042L);
                }
                if (
                    aData.ShowUrl.ToLower().StartsWith("http://") ||
                    aData.ShowUrl.ToLower().StartsWith("https://")
                    )
                {
                    return ErrorManager.GetValidationResult(901877L);
                }
                // ShowUrl is the only URL passed to DomainValid with true as the third argument;
                // TargetUrl and every subpath URL pass false. The database key is forwarded so the
                // domain check can be made per key.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                {
                    return ErrorManager.GetValidationResult(9012002L);
                }
                //TargetUrl
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    // TargetUrl is checked for presence, then a 1024 length cap, then
                    // CheckURLHttpHeader, then the domain. Unlike ShowUrl, it is expected to pass
                    // the header check rather than to omit a scheme.
                    return ErrorManager.GetValidationResult(9012009L);
                }
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012043L);
                }
                // The header-failure code 9011510 is shared by TargetUrl and all nine subpath
                // URLs, so this code alone does not say which URL field failed.
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                // TargetUrl's domain failure uses its own code, 9012003, distinct from ShowUrl's
                // 9012002 and the subpath URLs' 9012054.
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
                {
                    return ErrorManager.GetValidationResult(9012003L);
                }
                //H11
                if (CommonValidate.IsNullOrEmpty(aData.H11))
                {
                    // H11, H12 and H13 share the codes 9012050 (empty) and 9012044 (length), so a
                    // returned code does not identify which of the three failed. They are checked
                    // in that order.
                    return ErrorManager.GetValidationResult(9012050L);
                }
                // Unlike Title and DescText, the H fields are measured raw, with no region,
                // bracket or punctuation stripping.
                length = CommonValidate.GetLength(aData.H11);
                // Inclusive range 4 to 8. A length of 3 or 9 fails, while 4 and 8 pass.
                if (length > 8 || length < 4)
                {
                    return ErrorManager.GetValidationResult(9012044L);
                }
                //H12
                if (CommonValidate.IsNullOrEmpty(aData.H12))
                {
                    return ErrorManager.GetValidationResult(9012050L);
                }
                // Same rule and codes as H11; H12 is reached only when H11 passed.
                length = CommonValidate.GetLength(aData.H12);
                if (length > 8 || length < 4)
                {
                    return ErrorManager.GetValidationResult(9012044L);
                }
                //H13
                if (CommonValidate.IsNullOrEmpty(aData.H13))
                {
                    return ErrorManager.GetValidationResult(9012050L);
                }
                // Same rule and codes as H11 and H12; a failure here means both earlier H fields
                // passed.
                length = CommonValidate.GetLength(aData.H13);
                if (length > 8 || length < 4)
                {
                    return ErrorManager.GetValidationResult(9012044L);
                }
                //SubpathText11
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText11))
                {
                    // The nine SubpathText fields are checked row by row, 11 through 13, then 21
                    // through 23, then 31 through 33. They share 9012051 for empty and 9012053 for
                    // length, so the first failing one in that order is reported without its name.
                    return ErrorManager.GetValidationResult(9012051L);
                }
                length = CommonValidate.GetLength(aData.SubpathText11);
                // Inclusive range 6 to 8 on the raw value, stricter at the low end than the H
                // fields. A length of 5 or 9 fails, while 6 and 8 pass.
                if (length > 8 || length < 6)
                {
                    return ErrorManager.GetValidationResult(9012053L);
                }
                //SubpathText12
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText12))
                {
                    return ErrorManager.GetValidationResult(9012051L);
                }
                // Same 6 to 8 rule as SubpathText11.
                length = CommonValidate.GetLength(aData.SubpathText12);
                if (length > 8 || length < 6)
                {
                    return ErrorManager.GetValidationResult(9012053L);
                }
                //SubpathText13
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText13))
                {
                    return ErrorManager.GetValidationResult(9012051L);
                }
                // Same 6 to 8 rule; last field of the first row.
                length = CommonValidate.GetLength(aData.SubpathText13);
                if (length > 8 || length < 6)
                {
                    return ErrorManager.GetValidationResult(9012053L);
                }
                //SubpathText21
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText21))
                {
                    return ErrorManager.GetValidationResult(9012051L);
                }
                // The second row starts here with the same rule and codes.
                length = CommonValidate.GetLength(aData.SubpathText21);
                if (length > 8 || length < 6)
                {
                    return ErrorManager.GetValidationResult(9012053L);
                }
                //SubpathText22
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText22))
                {
                    return ErrorManager.GetValidationResult(9012051L);
                }
                // Same 6 to 8 rule as the rest of the subpath texts.
                length = CommonValidate.GetLength(aData.SubpathText22);
                if (length > 8 || length < 6)
                {
                    return ErrorManager.GetValidationResult(9012053L);
                }
                //SubpathText23
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText23))
                {
                    return ErrorManager.GetValidationResult(9012051L);
                }
                // Same rule; last field of the second row.
                length = CommonValidate.GetLength(aData.SubpathText23);
                if (length > 8 || length < 6)
                {
                    return ErrorManager.GetValidationResult(9012053L);
                }
                //SubpathText31
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText31))
                {
                    return ErrorManager.GetValidationResult(9012051L);
                }
                // The third row starts here, still using 9012051 and 9012053.
                length = CommonValidate.GetLength(aData.SubpathText31);
                if (length > 8 || length < 6)
                {
                    return ErrorManager.GetValidationResult(9012053L);
                }
                //SubpathText32
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText32))
                {
                    return ErrorManager.GetValidationResult(9012051L);
                }
                // Same 6 to 8 rule as the other subpath texts.
                length = CommonValidate.GetLength(aData.SubpathText32);
                if (length > 8 || length < 6)
                {
                    return ErrorManager.GetValidationResult(9012053L);
                }
                //SubpathText33
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText33))
                {
                    return ErrorManager.GetValidationResult(9012051L);
                }
                // Last subpath text. Passing it moves validation on to the nine subpath URLs.
                length = CommonValidate.GetLength(aData.SubpathText33);
                if (length > 8 || length < 6)
                {
                    return ErrorManager.GetValidationResult(9012053L);
                }
                //SubpathUrl11
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl11))
                {
                    // The nine SubpathUrl fields follow the same row-by-row order as the texts.
                    // Each must be present (9012014), at most 1024 long (9012052), pass
                    // CheckURLHttpHeader (9011510) and pass DomainValid with false (9012054).
                    return ErrorManager.GetValidationResult(9012014L);
                }
                // The length cap is checked before the header and domain checks. An overlong URL
                // with a bad header reports 9012052.
                if (CommonValidate.GetLength(aData.SubpathUrl11) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012052L);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl11))
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                // Subpath URLs use the same DomainValid mode as TargetUrl but a separate failure
                // code.
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl11, false))
                {
                    return ErrorManager.GetValidationResult(9012054L);
                }
                //SubpathUrl12
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl12))
                {
                    // Same four checks and codes as SubpathUrl11.
                    return ErrorManager.GetValidationResult(9012014L);
                }
                if (CommonValidate.GetLength(aData.SubpathUrl12) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012052L);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl12))
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                // Domain failures for every subpath URL return the same 9012054.
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl12, false))
                {
                    return ErrorManager.GetValidationResult(9012054L);
                }
                //SubpathUrl13
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl13))
                {
                    // Same four checks; last URL of the first row.
                    return ErrorManager.GetValidationResult(9012014L);
                }
                if (CommonValidate.GetLength(aData.SubpathUrl13) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012052L);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl13))
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl13, false))
                {
                    return ErrorManager.GetValidationResult(9012054L);
                }
                //SubpathUrl21
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl21))
                {
                    // The second row of subpath URLs starts here with identical checks.
                    return ErrorManager.GetValidationResult(9012014L);
                }
                if (CommonValidate.GetLength(aData.SubpathUrl21) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012052L);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl21))
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl21, false))
                {
                    return ErrorManager.GetValidationResult(9012054L);
                }
                //SubpathUrl22
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl22))
                {
                    // Same checks and codes as the other subpath URLs.
                    return ErrorManager.GetValidationResult(9012014L);
                }
                if (CommonValidate.GetLength(aData.SubpathUrl22) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012052L);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl22))
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl22, false))
                {
                    return ErrorManager.GetValidationResult(9012054L);
                }
                //SubpathUrl23
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl23))
                {
                    // Same checks; last URL of the second row.
                    return ErrorManager.GetValidationResult(9012014L);
                }
                if (CommonValidate.GetLength(aData.SubpathUrl23) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012052L);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl23))
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl23, false))
                {
                    return ErrorManager.GetValidationResult(9012054L);
                }
                //SubpathUrl31
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl31))
                {
                    // The third row of subpath URLs starts here.
                    return ErrorManager.GetValidationResult(9012014L);
                }
                if (CommonValidate.GetLength(aData.SubpathUrl31) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012052L);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl31))
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl31, false))
                {
                    return ErrorManager.GetValidationResult(9012054L);
                }
                //SubpathUrl32
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl32))
                {
                    // Same four checks as the other subpath URLs.
                    return ErrorManager.GetValidationResult(9012014L);
                }
                if (CommonValidate.GetLength(aData.SubpathUrl32) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012052L);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl32))
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl32, false))
                {
                    return ErrorManager.GetValidationResult(9012054L);
                }
                //SubpathUrl33
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl33))
                {
                    // Final field of the whole-object pass. If it passes, control leaves the try
                    // block and reaches the success return.
                    return ErrorManager.GetValidationResult(9012014L);
                }
                if (CommonValidate.GetLength(aData.SubpathUrl33) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012052L);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl33))
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                // This is the last check that can fail in the whole-object method.
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl33, false))
                {
                    return ErrorManager.GetValidationResult(9012054L);
                }
            }
            catch (Exception ex)
            {
                // The logger is obtained only on the exception path, so the normal path does no
                // logging work.
                var errorLog = App.Logging.LogContext.GetLogger().Print;
                // The message prefix marks the failure as coming from whole-object validation,
                // which tells it apart in the log from the single-property overload's message.
                errorLog.Error("对象验证未处理的异常:" + ex);
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers still see it after it has been logged.
                throw;
            }

            // Reached only when every field above passed. It returns the same argument-less result
            // as the IgnoreValidate skip.
            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 验证类
        /// </summary>
        /// <param name="aKey">数据库使用的Key</param>
        /// <param name="aData">需要验证的数据</param>
        /// <param name="aField">属性名称</param>
        /// <returns></returns>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            // Validates a single property named by aField, taking its value untyped in aData. It
            // applies the same rules and error codes as the matching block of the whole-object
            // overload, and returns the first failure or the argument-less success result.
            try
            {
                // Same global switch as the whole-object overload. With it set to 1, neither
                // aField nor aData is examined.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // A null field name returns success without looking at aData.
                if (aField == null)
                {
                    return ErrorManager.GetValidationResult();
                }
                // The string switch matches names exactly and is case-sensitive. An unknown name,
                // or "title" in lower case, matches no case and falls through to the success
                // return, so a typo in a field name makes the property always pass.
                switch (aField)
                {
                    case "Title":
                        {
                            // Each case converts the untyped value to a string with
                            // MyConvert.ToString before applying the checks, so the rules run on
                            // that converted text.
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012011L);
                            }
                            // The wildcard and region checks run on the unstripped value, as in
                            // the whole-object method.
                            ValidResult result1 = CommonValidate.TitleWildValid(realValue);
                            if (result1 != null && result1.IsError)
                            {
                                return result1;
                            }

                            ValidResult result2 = CommonValidate.RegionWildValid(realValue);
                            if (result2 != null && result2.IsError)
                            {
                                return result2;
                            }
                            // The chained call performs the same region, bracket and punctuation
                            // stripping, in the same order, as the separate assignments in the
                            // whole-object method. Both must stay in step to give the same length.
                            int length = CommonValidate.GetLength(realValue.GetStringExcludeRegion().GetStringExcludeBrackets().GetPunctuationString());
                            // The same inclusive 16 to 34 window on the stripped title as the
                            // whole-object check.
                            if (length > 34 || length < 16)
                            {
                                return ErrorManager.GetValidationResult(9012040L);
                            }
                            break;
                        }
                    case "DescText":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012012L);
                            }
                            // The description uses DescWildValid, not the title's wildcard check.
                            ValidResult result1 = CommonValidate.DescWildValid(realValue);
                            if (result1 != null && result1.IsError)
                            {
                                return result1;
                            }

                            ValidResult result2 = CommonValidate.RegionWildValid(realValue);
                            if (result2 != null && result2.IsError)
                            {
                                return result2;
                            }
                            // Same stripping chain as the title case, applied to the description.
                            int length = CommonValidate.GetLength(realValue.GetStringExcludeRegion().GetStringExcludeBrackets().GetPunctuationString());
                            // The same inclusive 40 to 72 window as the whole-object DescText
                            // check.
                            if (length > 72 || length < 40)
                            {
                                return ErrorManager.GetValidationResult(9012041L);
                            }
                            break;
                        }
                    case "PicImg":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                // Presence is the only rule for PicImg in this overload too.
                                return ErrorManager.GetValidationResult(9012016L);
                            }
                            break;
                        }
                    case "ShowUrl":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012008L);
                            }
                            // As in the whole-object method, the 36 cap is checked before the
                            // scheme prefix, which decides which code an overlong, prefixed value
                            // gets.
                            if (CommonValidate.GetLength(realValue) > 36)
                            {
                                return ErrorManager.GetValidationResult(9012042L);
                            }
                            // Lower-casing makes the scheme rejection case-insensitive, matching
                            // the whole-object ShowUrl check.
                            if (realValue.ToLower().StartsWith("http://") || realValue.ToLower().StartsWith("https://"))
                            {
                                return ErrorManager.GetValidationResult(901877L);
                            }
                            // ShowUrl keeps the true mode for DomainValid here as well; every
                            // other URL case passes false.
                            if (!CommonValidate.DomainValid(aKey, realValue, true))
                            {
                                return ErrorManager.GetValidationResult(9012002L);
                            }
                            break;
                        }
                    case "TargetUrl":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012009L);
                            }
                            // The TargetUrl order is length, header, then domain, the same as in
                            // the whole-object method.
                            if (CommonValidate.GetLength(realValue) > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012043L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(realValue))
                            {
                                return ErrorManager.GetValidationResult(9011510L);
                            }
                            // A TargetUrl domain failure returns 9012003, matching the
                            // whole-object result.
                            if (!CommonValidate.DomainValid(aKey, realValue, false))
                            {
                                return ErrorManager.GetValidationResult(9012003L);
                            }
                            break;
                        }
                    case "H11":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012050L);
                            }
                            // H11 is measured raw, with no stripping. The allowed range is 4 to 8
                            // inclusive.
                            int length = CommonValidate.GetLength(realValue);
                            if (length > 8 || length < 4)
                            {
                                return ErrorManager.GetValidationResult(9012044L);
                            }
                            break;
                        }
                    case "H12":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012050L);
                            }
                            // H12 is identical to H11, including its codes.
                            int length = CommonValidate.GetLength(realValue);
                            if (length > 8 || length < 4)
                            {
                                return ErrorManager.GetValidationResult(9012044L);
                            }
                            break;
                        }
                    case "H13":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012050L);
                            }
                            // H13 is identical to H11 and H12. Any change to the H rule must be
                            // made in all three cases and in the whole-object blocks.
                            int length = CommonValidate.GetLength(realValue);
                            if (length > 8 || length < 4)
                            {
                                return ErrorManager.GetValidationResult(9012044L);
                            }
                            break;
                        }
                    case "SubpathText11":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012051L);
                            }
                            // Subpath texts allow 6 to 8 inclusive; for example, a length of 7
                            // passes and 5 returns 9012053.
                            int length = CommonValidate.GetLength(realValue);
                            if (length > 8 || length < 6)
                            {
                                return ErrorManager.GetValidationResult(9012053L);
                            }
                            break;
                        }
                    case "SubpathText12":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012051L);
                            }
                            // Same rule and codes as SubpathText11.
                            int length = CommonValidate.GetLength(realValue);
                            if (length > 8 || length < 6)
                            {
                                return ErrorManager.GetValidationResult(9012053L);
                            }
                            break;
                        }
                    case "SubpathText13":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012051L);
                            }
                            // Same rule; SubpathText13 ends the first row.
                            int length = CommonValidate.GetLength(realValue);
                            if (length > 8 || length < 6)
                            {
                                return ErrorManager.GetValidationResult(9012053L);
                            }
                            break;
                        }
                    case "SubpathText21":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012051L);
                            }
                            // Second-row subpath text with the same 6 to 8 rule.
                            int length = CommonValidate.GetLength(realValue);
                            if (length > 8 || length < 6)
                            {
                                return ErrorManager.GetValidationResult(9012053L);
                            }
                            break;
                        }
                    case "SubpathText22":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012051L);
                            }
                            // Same rule and codes as the other subpath texts.
                            int length = CommonValidate.GetLength(realValue);
                            if (length > 8 || length < 6)
                            {
                                return ErrorManager.GetValidationResult(9012053L);
                            }
                            break;
                        }
                    case "SubpathText23":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012051L);
                            }
                            // Same rule; SubpathText23 ends the second row.
                            int length = CommonValidate.GetLength(realValue);
                            if (length > 8 || length < 6)
                            {
                                return ErrorManager.GetValidationResult(9012053L);
                            }
                            break;
                        }
                    case "SubpathText31":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012051L);
                            }
                            // Third-row subpath text, same rule.
                            int length = CommonValidate.GetLength(realValue);
                            if (length > 8 || length < 6)
                            {
                                return ErrorManager.GetValidationResult(9012053L);
                            }
                            break;
                        }
                    case "SubpathText32":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012051L);
                            }
                            // Same rule and codes as the other subpath texts.
                            int length = CommonValidate.GetLength(realValue);
                            if (length > 8 || length < 6)
                            {
                                return ErrorManager.GetValidationResult(9012053L);
                            }
                            break;
                        }
                    case "SubpathText33":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012051L);
                            }
                            // The last subpath text case, with the same 6 to 8 rule as the other
                            // eight.
                            int length = CommonValidate.GetLength(realValue);
                            if (length > 8 || length < 6)
                            {
                                return ErrorManager.GetValidationResult(9012053L);
                            }
                            break;
                        }
                    case "SubpathUrl11":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012014L);
                            }
                            // Every SubpathUrl case caps the length at 1024, then checks the
                            // header, then the domain with false. The codes are the same as in the
                            // whole-object method.
                            if (CommonValidate.GetLength(realValue) > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012052L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(realValue))
                            {
                                return ErrorManager.GetValidationResult(9011510L);
                            }
                            // A domain failure returns 9012054 for every subpath URL case, not
                            // TargetUrl's code.
                            if (!CommonValidate.DomainValid(aKey, realValue, false))
                            {
                                return ErrorManager.GetValidationResult(9012054L);
                            }
                            break;
                        }
                    case "SubpathUrl12":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012014L);
                            }
                            // Same four checks and codes as SubpathUrl11.
                            if (CommonValidate.GetLength(realValue) > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012052L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(realValue))
                            {
                                return ErrorManager.GetValidationResult(9011510L);
                            }
                            if (!CommonValidate.DomainValid(aKey, realValue, false))
                            {
                                return ErrorManager.GetValidationResult(9012054L);
                            }
                            break;
                        }
                    case "SubpathUrl13":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012014L);
                            }
                            // Same checks; SubpathUrl13 ends the first row.
                            if (CommonValidate.GetLength(realValue) > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012052L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(realValue))
                            {
                                return ErrorManager.GetValidationResult(9011510L);
                            }
                            if (!CommonValidate.DomainValid(aKey, realValue, false))
                            {
                                return ErrorManager.GetValidationResult(9012054L);
                            }
                            break;
                        }
                    case "SubpathUrl21":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012014L);
                            }
                            // Second-row URL with identical checks.
                            if (CommonValidate.GetLength(realValue) > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012052L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(realValue))
                            {
                                return ErrorManager.GetValidationResult(9011510L);
                            }
                            if (!CommonValidate.DomainValid(aKey, realValue, false))
                            {
                                return ErrorManager.GetValidationResult(9012054L);
                            }
                            break;
                        }
                    case "SubpathUrl22":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012014L);
                            }
                            // Same length, header and domain checks as the other subpath URLs.
                            if (CommonValidate.GetLength(realValue) > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012052L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(realValue))
                            {
                                return ErrorManager.GetValidationResult(9011510L);
                            }
                            if (!CommonValidate.DomainValid(aKey, realValue, false))
                            {
                                return ErrorManager.GetValidationResult(9012054L);
                            }
                            break;
                        }
                    case "SubpathUrl23":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012014L);
                            }
                            // Same checks; SubpathUrl23 ends the second row.
                            if (CommonValidate.GetLength(realValue) > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012052L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(realValue))
                            {
                                return ErrorManager.GetValidationResult(9011510L);
                            }
                            if (!CommonValidate.DomainValid(aKey, realValue, false))
                            {
                                return ErrorManager.GetValidationResult(9012054L);
                            }
                            break;
                        }
                    case "SubpathUrl31":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012014L);
                            }
                            // Third-row URL with identical checks.
                            if (CommonValidate.GetLength(realValue) > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012052L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(realValue))
                            {
                                return ErrorManager.GetValidationResult(9011510L);
                            }
                            if (!CommonValidate.DomainValid(aKey, realValue, false))
                            {
                                return ErrorManager.GetValidationResult(9012054L);
                            }
                            break;
                        }
                    case "SubpathUrl32":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012014L);
                            }
                            // Same four checks and codes as the other subpath URLs.
                            if (CommonValidate.GetLength(realValue) > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012052L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(realValue))
                            {
                                return ErrorManager.GetValidationResult(9011510L);
                            }
                            if (!CommonValidate.DomainValid(aKey, realValue, false))
                            {
                                return ErrorManager.GetValidationResult(9012054L);
                            }
                            break;
                        }
                    case "SubpathUrl33":
                        {
                            string realValue = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(realValue))
                            {
                                return ErrorManager.GetValidationResult(9012014L);
                            }
                            // The last subpath URL case; its checks match the final block of the
                            // whole-object method.
                            if (CommonValidate.GetLength(realValue) > 1024)
                            {
                                return ErrorManager.GetValidationResult(9012052L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(realValue))
                            {
                                return ErrorManager.GetValidationResult(9011510L);
                            }
                            if (!CommonValidate.DomainValid(aKey, realValue, false))
                            {
                                return ErrorManager.GetValidationResult(9012054L);
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // As in the whole-object overload, the logger is obtained only when an unexpected
                // exception occurs.
                var errorLog = App.Logging.LogContext.GetLogger().Print;
                // The message prefix marks this as property-level validation, distinct from the
                // whole-object message.
                errorLog.Error("属性验证未处理的异常:" + ex);
                // The exception is rethrown unchanged after logging, so callers still handle it.
                throw;
            }
            // Reached when a matched case passes, or when aField names no known property.
            return ErrorManager.GetValidationResult();
        }
    }
}
