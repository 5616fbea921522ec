/*
 * Validates an MSeniorAndroid record before it is accepted, returning a ValidResult that either
 * carries the first failing error code or is the empty success result. The first Validate overload
 * checks every field in a fixed order and stops at the first failure. The second overload applies
 * the same rule to a single named field, so the two must be kept in step. Both return success at
 * once when EditorConfig.IgnoreValidate is 1. Both log any exception and rethrow it.
 */
using System.Runtime.InteropServices;using System;
using log4net; using Editor.BLL.Validate; using Editor.Domain.Config; using Editor.Domain.EditorDB; using Pro.Common; using System.Collections.Generic; using System.Data; using System.Linq; using System.Text; using System.Text.RegularExpressions; using Editor.Domain.Common; using Editor.Domain.Error;
using log4net.Core; using Pro.Common.Log;
namespace Editor.Bll.Validate.Template
{
    /// <summary>
    ///	MSeniorAndroid的基本验证类
    /// </summary>
    public class SeniorAndroidValidate
    {
		/// <summary>
        ///数据验证
        /// </summary>
        /// <param name="aKey">账户标识</param>
        /// <param name="aData">需要验证的数据</param>
        /// <returns>验证结果</returns>
        public static ValidResult Validate(DBKey aKey,MSeniorAndroid aData)
        {
            try
            {
                // A value of 1 turns off every rule below, and the caller gets the same
                // no-argument result that marks success at the end of the method.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }

                // The empty check must come first, because the wildcard checks and string
                // extensions below read the title directly.
                if (CommonValidate.IsNullOrEmpty(aData.Title))
                {
                    return ErrorManager.GetValidationResult(9012011);
                }
                string title = aData.Title;

                // Wildcard and region checks run on the raw title, before any markup is stripped.
                // A null result and a result with IsError false both count as passing.
                var temp = CommonValidate.TitleWildValid(title);
                if (temp != null && temp.IsError)
                {
                    return temp;
                }

                var temp2 = CommonValidate.RegionWildValid(title);
                if (temp2 != null && temp2.IsError)
                {
                    return temp2;
                }
                // Region text, then bracket text, then punctuation are removed in this order. The
                // length bound below applies only to what remains, so markup does not count toward
                // the limit.
                title = title.GetStringExcludeRegion();
                title = title.GetStringExcludeBrackets();
                title = title.GetPunctuationString();
                int len = CommonValidate.GetLength(title);
                // Both ends are inclusive in the units GetLength returns: 16 and 32 pass, while 15
                // and 33 fail with the same code.
                if (len > 32 || len < 16)
                {
                    return ErrorManager.GetValidationResult(9012033);
                }
                if (CommonValidate.IsNullOrEmpty(aData.AppnameH1))
                {
                    return ErrorManager.GetValidationResult(9012030);
                }
                // The app name has only an upper bound, so any non-empty value up to 24 passes.
                if (CommonValidate.GetLength(aData.AppnameH1) > 24)
                {
                    return ErrorManager.GetValidationResult(9012031);
                }
                if (CommonValidate.IsNullOrEmpty(aData.AppdescText))
                {
                    return ErrorManager.GetValidationResult(9012012);
                }
                int len2 = CommonValidate.GetLength(aData.AppdescText);
                // Inclusive range of 16 to 50. Unlike the title, the description is measured
                // unstripped, so punctuation and brackets count toward it.
                if (len2 > 50 || len2 < 16)
                {
                    return ErrorManager.GetValidationResult(9012032);
                }
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(9012008);
                }
                if (CommonValidate.GetLength(aData.ShowUrl) > 36)
                {
                    return ErrorManager.GetValidationResult(9012034);
                }

                if (aData.ShowUrl.ToLower().StartsWith(("http").ToLower())
                || aData.ShowUrl.ToLower().StartsWith(("://").ToLower()))
                {
                    return ErrorManager.GetValidationResult(901877);
                }
                // The account key is passed so the domain can be judged for this account. ShowUrl
                // passes true here, while TargetUrl passes false below.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                {
                    return ErrorManager.GetValidationResult(90120341);
                }
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9012009);
                }
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012035);
                }
                // TargetUrl must pass the header check, which ShowUrl never does. The Android
                // download URL reuses this same error code.
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
                {
                    return ErrorManager.GetValidationResult(90120351);
                }
                // Only presence is checked for the picture. No length or format rule applies to
                // it.
                if (CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    return ErrorManager.GetValidationResult(9012016);
                }

                // The download URL has the same empty, length and header rules as TargetUrl but no
                // DomainValid call. Its error codes are distinct from TargetUrl's.
                if (CommonValidate.IsNullOrEmpty(aData.AndroiddownloadUrl))
                {
                    return ErrorManager.GetValidationResult(90120371);
                }
                if (CommonValidate.GetLength(aData.AndroiddownloadUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(90120361);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.AndroiddownloadUrl))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
            }
            catch (Exception ex)
            {
                // The whole exception, stack trace included, is logged. The bare throw then
                // rethrows it unchanged, so the caller sees the exception and never a ValidResult.
                App.Logging.LogContext.GetLogger().Print.Error("Error: "+ex);
                throw;
            }
            // Reached only after every check above has passed.
            return ErrorManager.GetValidationResult();
        }

		/// <summary>
        ///属性验证
        /// </summary>
        /// <param name="aKey">账户标识</param>
        /// <param name="aData">需要验证的数据</param>
        /// <param name="aField">属性名</param>
        /// <returns>验证结果</returns>
        public static ValidResult Validate(DBKey aKey,object aData, string aField)
        {
            try
            {
                // Same bypass as in the whole-record overload.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // Matching is by exact, case-sensitive property name. A name outside these cases,
                // or a null aField, matches nothing and falls through to success.
                switch (aField)
                {
                    case ("Title"):
                        {
                // The value arrives as object and is converted with MyConvert.ToString. The steps
                // and error codes below mirror the title rule in the record overload and must
                // change with it.
                string title = MyConvert.ToString(aData);
                if (CommonValidate.IsNullOrEmpty(title))
                {
                    return ErrorManager.GetValidationResult(9012011);
                }

                var temp = CommonValidate.TitleWildValid(title);
                if (temp != null && temp.IsError)
                {
                    return temp;
                }

                var temp2 = CommonValidate.RegionWildValid(title);
                if (temp2 != null && temp2.IsError)
                {
                    return temp2;
                }
                // Same strip order as the record path: region, brackets, punctuation. Changing it
                // here alone would make the two overloads disagree.
                title = title.GetStringExcludeRegion();
                title = title.GetStringExcludeBrackets();
                title = title.GetPunctuationString();
                int len = CommonValidate.GetLength(title);
                if (len > 32 || len < 16)
                {
                    return ErrorManager.GetValidationResult(9012033);
                }
                        }
                        break;
                    case ("AppdescText"):
                        {
                        // Mirrors the description rule: inclusive 16 to 50 on the unstripped text.
                        string appdescText = MyConvert.ToString(aData);
                if (CommonValidate.IsNullOrEmpty(appdescText))
                {
                    return ErrorManager.GetValidationResult(9012012);
                }
                int len2 = CommonValidate.GetLength(appdescText);
                if (len2 > 50 || len2 < 16)
                {
                    return ErrorManager.GetValidationResult(9012032);
                }
                        }
                        break;
                    case ("AppnameH1"):
                        {
                        // Mirrors the app name rule: non-empty and at most 24.
                        string appnameH1 = MyConvert.ToString(aData);
                if (CommonValidate.IsNullOrEmpty(appnameH1))
                {
                    return ErrorManager.GetValidationResult(9012030);
                }
                if (CommonValidate.GetLength(appnameH1) > 24)
                {
                    return ErrorManager.GetValidationResult(9012031);
                }
                        }
                        break;
                    case ("ShowUrl"):
                        {
                        // Mirrors the ShowUrl rules in the same order. Empty, length and prefix
                        // are checked before DomainValid, so the domain lookup only sees short
                        // values without a scheme.
                        string showUrl = MyConvert.ToString(aData);
                if (CommonValidate.IsNullOrEmpty(showUrl))
                {
                    return ErrorManager.GetValidationResult(9012008);
                }
                if (CommonValidate.GetLength(showUrl) > 36)
                {
                    return ErrorManager.GetValidationResult(9012034);
                }
                if (showUrl.ToLower().StartsWith(("http").ToLower())
                || showUrl.ToLower().StartsWith(("://").ToLower()))
                {
                            return ErrorManager.GetValidationResult(901877);
                        }
                        if (!CommonValidate.DomainValid(aKey, showUrl, true))
                        {
                            return ErrorManager.GetValidationResult(90120341);
                        }
                        }
                        break;
                    case ("TargetUrl"):
                        {
                        // Mirrors the TargetUrl rules, with DomainValid called with false after
                        // the header check.
                        string targetUrl = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(targetUrl))
                        {
                            return ErrorManager.GetValidationResult(9012009);
                        }
                        if (CommonValidate.GetLength(targetUrl) > 1024)
                        {
                            return ErrorManager.GetValidationResult(9012035);
                        }
                        if (!CommonValidate.CheckURLHttpHeader(targetUrl))
                        {
                            return ErrorManager.GetValidationResult(9011510);
                        }
                        if (!CommonValidate.DomainValid(aKey, targetUrl, false))
                        {
                            return ErrorManager.GetValidationResult(90120351);
                        }
                        }
                        break;
                    case ("PicImg"):
                        {
                        // Mirrors the picture rule, which checks only presence.
                        string picImg = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(picImg))
                        {
                            return ErrorManager.GetValidationResult(9012016);
                        }
                        }
                        break;
                    case ("AndroiddownloadUrl"):
                        {
                        // Mirrors the download URL rules. As in the record overload, there is no
                        // domain check.
                        string androiddownloadUrl = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(androiddownloadUrl))
                        {
                            return ErrorManager.GetValidationResult(90120371);
                        }
                        if (CommonValidate.GetLength(androiddownloadUrl) > 1024)
                        {
                            return ErrorManager.GetValidationResult(90120361);
                        }
                        if (!CommonValidate.CheckURLHttpHeader(androiddownloadUrl))
                        {
                            return ErrorManager.GetValidationResult(9011510);
                        }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Same log-and-rethrow handling as the record overload.
                App.Logging.LogContext.GetLogger().Print.Error("Error: "+ex);
                throw;
            }

            // Returned both when the named field passes and when the field name is not one of the
            // cases above.
            return ErrorManager.GetValidationResult();
        }
    }
}
