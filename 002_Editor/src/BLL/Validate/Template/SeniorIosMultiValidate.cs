/*
 * Validates an MSeniorIosMulti record for saving, either as a whole or one property at a time, and
 * reports the outcome as a ValidResult from ErrorManager. Each overload runs its checks in a fixed
 * order and returns the first failure, built from a numeric code, while the no-argument
 * GetValidationResult call stands for success. The title, show URL, target URL and the three app
 * slots (name, picture, iOS download URL) carry the same rules and codes in both overloads. When
 * EditorConfig.IgnoreValidate equals 1, both overloads return success before looking at any data.
 * Nothing is stored between calls, and all work goes through CommonValidate, MyTools and
 * MyConvert.
 */
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using log4net;
using Pro.Common;
using System;
using Editor.Bll.Validate;
using Editor.Domain.Error;
using Editor.BLL.Validate;
using Editor.Domain.Config;
using System.Runtime.CompilerServices;

namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// Holds only the two static Validate overloads and no fields, so it needs no instance and no
    /// setup before either overload is called.
    /// </summary>
    public class SeniorIosMultiValidate
    {
        /// <summary>
        /// 整行验证
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, MSeniorIosMulti aData)
        {
            // Any exception thrown while validating is logged and rethrown, so a crash inside a
            // helper is not reported to the caller as success.
            try
            {
                // 进入忽略验证流程，点击保存时数据库交互次数达到100+次
                if (EditorConfig.IgnoreValidate == 1) return ErrorManager.GetValidationResult();
                // 标题
                if (CommonValidate.IsNullOrEmpty(aData.Title))
                {
                    // A null or empty title stops here, before any helper sees it; if aData itself
                    // is null, the read of aData.Title throws instead, and the catch below logs
                    // and rethrows that exception.
                    return ErrorManager.GetValidationResult(9012011L);
                }
                // varTitle starts as the raw title, and the wildcard and region checks below see
                // this raw value; it is rewritten only afterwards, for the length count.
                var varTitle = aData.Title;
                // The whole-record path checks the title with TitleWildValid, the same as the
                // single-field path, so both entry points accept or reject a title alike.
                var varResult = CommonValidate.TitleWildValid(varTitle);
                // A null result from TitleWildValid counts as a pass, as does a result whose
                // IsError is false; only an error result is returned as it is, keeping whatever
                // code the helper chose.
                if (varResult != null && varResult.IsError)
                {
                    return varResult;
                }

                // RegionWildValid also runs on the unmodified title, and only when TitleWildValid
                // did not fail, so a title that breaks both rules reports the TitleWildValid
                // error.
                var varResultRegion = CommonValidate.RegionWildValid(varTitle);
                if (varResultRegion != null && varResultRegion.IsError)
                {
                    return varResultRegion;
                }

                // The three MyTools calls run in this order, each on the previous output:
                // GetStringExcludeRegion, then GetStringExcludeBrackets, then
                // GetPunctuationString. The length limit applies to the final string, not to what
                // the user typed.
                varTitle = MyTools.GetStringExcludeRegion(varTitle);
                varTitle = MyTools.GetStringExcludeBrackets(varTitle);
                varTitle = MyTools.GetPunctuationString(varTitle);
                var varLen = CommonValidate.GetLength(varTitle);
                // The allowed range is 16 to 32 inclusive, as CommonValidate.GetLength counts it:
                // a length of 15 returns 909010, lengths 16 and 32 pass, and 33 fails again.
                if (varLen < 16 || varLen > 32)
                {
                    return ErrorManager.GetValidationResult(909010L);
                }
                // 展示url
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(9012008L);
                }
                // The show URL length must be 1 to 36 inclusive, so 36 passes and 37 returns
                // 909011. The length test comes before the scheme test, so an over-long URL that
                // also starts with a scheme reports the length code.
                varLen = CommonValidate.GetLength(aData.ShowUrl);
                if (varLen < 1 || varLen > 36)
                {
                    return ErrorManager.GetValidationResult(909011L);
                }

                if (aData.ShowUrl.ToLower().StartsWith("http://") || aData.ShowUrl.ToLower().StartsWith("https://"))
                {
                    return ErrorManager.GetValidationResult(901877L);
                }

                // DomainValid receives the DBKey and true for the show URL but false for the
                // target URL below; that flag is the only difference between the two domain calls.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                {
                    return ErrorManager.GetValidationResult(9012002L);
                }
                // 目标url
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9012009L);
                }
                // The target URL may be up to 1024 long, far more than the show URL's 36. Unlike
                // the show URL, it must also pass CheckURLHttpHeader before its domain is checked.
                varLen = CommonValidate.GetLength(aData.TargetUrl);
                if (varLen < 1 || varLen > 1024)
                {
                    return ErrorManager.GetValidationResult(909013L);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                // The domain check is the last step for the target URL, so it is reached only by a
                // non-empty value within the length limit that passed CheckURLHttpHeader.
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
                {
                    return ErrorManager.GetValidationResult(9012003L);
                }

                // The three app slots are checked in order 1, 2, 3, each as name, then picture,
                // then download URL. All slots return the same codes, so the result alone does not
                // say which slot failed.
                if (CommonValidate.IsNullOrEmpty(aData.Appname1H1))
                {
                    return ErrorManager.GetValidationResult(9090151L);
                }
                varLen = CommonValidate.GetLength(aData.Appname1H1);
                // App names allow 1 to 12 inclusive; a name of length 13 returns 909015.
                if (varLen < 1 || varLen > 12)
                {
                    return ErrorManager.GetValidationResult(909015L);
                }

                // Pictures are only checked for being present; no length or format rule applies to
                // them here.
                if (CommonValidate.IsNullOrEmpty(aData.Pic1Img))
                {
                    return ErrorManager.GetValidationResult(909017L);
                }

                if (CommonValidate.IsNullOrEmpty(aData.IosdownloadUrl1))
                {
                    return ErrorManager.GetValidationResult(9090161L);
                }
                varLen = CommonValidate.GetLength(aData.IosdownloadUrl1);
                // Download URLs have only an upper bound, since emptiness was rejected just above:
                // a length of 1024 passes and 1025 returns 909016.
                if (varLen > 1024)
                {
                    return ErrorManager.GetValidationResult(909016L);
                }

                // Slot 2 repeats slot 1's rules with the same codes.
                if (CommonValidate.IsNullOrEmpty(aData.Appname2H1))
                {
                    return ErrorManager.GetValidationResult(9090151L);
                }
                varLen = CommonValidate.GetLength(aData.Appname2H1);
                if (varLen < 1 || varLen > 12)
                {
                    return ErrorManager.GetValidationResult(909015L);
                }

                if (CommonValidate.IsNullOrEmpty(aData.Pic2Img))
                {
                    return ErrorManager.GetValidationResult(909017L);
                }

                if (CommonValidate.IsNullOrEmpty(aData.IosdownloadUrl2))
                {
                    return ErrorManager.GetValidationResult(9090161L);
                }
                varLen = CommonValidate.GetLength(aData.IosdownloadUrl2);
                if (varLen > 1024)
                {
                    return ErrorManager.GetValidationResult(909016L);
                }

                // Slot 3 likewise; its download URL is the last check, so passing it leads to the
                // success result after the try block.
                if (CommonValidate.IsNullOrEmpty(aData.Appname3H1))
                {
                    return ErrorManager.GetValidationResult(9090151L);
                }
                varLen = CommonValidate.GetLength(aData.Appname3H1);
                if (varLen < 1 || varLen > 12)
                {
                    return ErrorManager.GetValidationResult(909015L);
                }

                if (CommonValidate.IsNullOrEmpty(aData.Pic3Img))
                {
                    return ErrorManager.GetValidationResult(909017L);
                }

                if (CommonValidate.IsNullOrEmpty(aData.IosdownloadUrl3))
                {
                    return ErrorManager.GetValidationResult(9090161L);
                }
                varLen = CommonValidate.GetLength(aData.IosdownloadUrl3);
                if (varLen > 1024)
                {
                    return ErrorManager.GetValidationResult(909016L);
                }

            }
            catch (Exception ex)
            {
                // The logger is looked up by the name "ErrorLog" on each failure. The exception is
                // appended through string concatenation, which uses its ToString and so includes
                // the stack trace.
                LogManager.GetLogger("ErrorLog").Error("SeniorIosMultiValidate验证出现异常,异常信息:" + ex);
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers of either overload must be ready to handle exceptions; no error
                // ValidResult is made for them.
                throw;
            }

            // Reached only when no check returned early, meaning every field passed.
            return ErrorManager.GetValidationResult();
        }
        /// <summary>
        /// 单个字段验证
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, Object aData, string aField)
        {
            // Same contract as the whole-record overload: exceptions are logged and rethrown, and
            // a field name that matches no case falls through to the no-argument result.
            try
            {
                // 进入忽略验证流程，点击保存时数据库交互次数达到100+次
                if (EditorConfig.IgnoreValidate == 1) return ErrorManager.GetValidationResult();
                // Matching uses nameof, so the case labels follow any rename of the
                // MSeniorIosMulti properties. The comparison is exact and case-sensitive, so
                // "title" matches nothing and, like a null aField, ends in success.
                switch (aField)
                {
                    // 标题
                    case nameof(MSeniorIosMulti.Title):
                        {
                            // Each case first turns the boxed value into a string with
                            // MyConvert.ToString, then runs the same checks as the whole-record
                            // overload on that string.
                            var varTitle = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(varTitle))
                            {
                                return ErrorManager.GetValidationResult(9012011L);
                            }
                            var varResult = CommonValidate.TitleWildValid(varTitle);
                            if (varResult != null && varResult.IsError)
                            {
                                return varResult;
                            }

                            var varResultRegion = CommonValidate.RegionWildValid(varTitle);
                            if (varResultRegion != null && varResultRegion.IsError)
                            {
                                return varResultRegion;
                            }

                            // The nesting applies the innermost call first, giving the same order
                            // as the whole-record path: GetStringExcludeRegion, then
                            // GetStringExcludeBrackets, then GetPunctuationString.
                            var varLen = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(varTitle))));
                            if (varLen < 16 || varLen > 32)
                            {
                                return ErrorManager.GetValidationResult(909010L);
                            }
                            // break leaves the switch rather than returning, so a passing field
                            // reaches the shared success result at the end.
                            break;
                        }
                    // 展示url
                    case nameof(MSeniorIosMulti.ShowUrl):
                        {
                            var varShowUrl = MyConvert.ToString(aData);

                            if (CommonValidate.IsNullOrEmpty(varShowUrl))
                            {
                                return ErrorManager.GetValidationResult(9012008L);
                            }
                            var varLen = CommonValidate.GetLength(varShowUrl);
                            if (varLen < 1 || varLen > 36)
                            {
                                return ErrorManager.GetValidationResult(909011L);
                            }

                            if (varShowUrl.ToLower().StartsWith("http://") || varShowUrl.ToLower().StartsWith("https://"))
                            {
                                return ErrorManager.GetValidationResult(901877L);
                            }

                            if (!CommonValidate.DomainValid(aKey, varShowUrl, true))
                            {
                                return ErrorManager.GetValidationResult(9012002L);
                            }
                            break;
                        }
                    // 目标url
                    case nameof(MSeniorIosMulti.TargetUrl):
                        {
                            var varTargetUrl = MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(varTargetUrl))
                            {
                                return ErrorManager.GetValidationResult(9012009L);
                            }
                            var varLen = CommonValidate.GetLength(varTargetUrl);
                            if (varLen < 1 || varLen > 1024)
                            {
                                return ErrorManager.GetValidationResult(909013L);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(varTargetUrl))
                            {
                                return ErrorManager.GetValidationResult(9011510L);
                            }
                            // As in the whole-record path, the target URL passes false to
                            // DomainValid, while the show URL case passes true.
                            if (!CommonValidate.DomainValid(aKey, varTargetUrl, false))
                            {
                                return ErrorManager.GetValidationResult(9012003L);
                            }
                            break;
                        }
                    case nameof(MSeniorIosMulti.Appname1H1):
                        {
                            var varAppname1H1 = MyConvert.ToString(aData);

                            if (CommonValidate.IsNullOrEmpty(varAppname1H1))
                            {
                                return ErrorManager.GetValidationResult(9090151L);
                            }
                            var varLen = CommonValidate.GetLength(varAppname1H1);
                            if (varLen < 1 || varLen > 12)
                            {
                                return ErrorManager.GetValidationResult(909015L);
                            }
                            break;
                        }
                    // The picture cases only test for emptiness, matching the whole-record path.
                    case nameof(MSeniorIosMulti.Pic1Img):
                        {
                            var varPic1Img = MyConvert.ToString(aData);

                            if (CommonValidate.IsNullOrEmpty(varPic1Img))
                            {
                                return ErrorManager.GetValidationResult(909017L);
                            }
                            break;
                        }
                    case nameof(MSeniorIosMulti.IosdownloadUrl1):
                        {
                            var varIosdownloadUrl1 = MyConvert.ToString(aData);

                            if (CommonValidate.IsNullOrEmpty(varIosdownloadUrl1))
                            {
                                return ErrorManager.GetValidationResult(9090161L);
                            }
                            var varLen = CommonValidate.GetLength(varIosdownloadUrl1);
                            // Only the upper bound applies: a 1024-long download URL passes and a
                            // 1025-long one returns 909016.
                            if (varLen > 1024)
                            {
                                return ErrorManager.GetValidationResult(909016L);
                            }
                            break;
                        }
                    case nameof(MSeniorIosMulti.Appname2H1):
                        {
                            var varAppname2H1 = MyConvert.ToString(aData);

                            if (CommonValidate.IsNullOrEmpty(varAppname2H1))
                            {
                                return ErrorManager.GetValidationResult(9090151L);
                            }
                            var varLen = CommonValidate.GetLength(varAppname2H1);
                            if (varLen < 1 || varLen > 12)
                            {
                                return ErrorManager.GetValidationResult(909015L);
                            }
                            break;
                        }
                    case nameof(MSeniorIosMulti.Pic2Img):
                        {
                            var varPic2Img = MyConvert.ToString(aData);

                            if (CommonValidate.IsNullOrEmpty(varPic2Img))
                            {
                                return ErrorManager.GetValidationResult(909017L);
                            }
                            break;
                        }
                    case nameof(MSeniorIosMulti.IosdownloadUrl2):
                        {
                            var varIosdownloadUrl2 = MyConvert.ToString(aData);

                            if (CommonValidate.IsNullOrEmpty(varIosdownloadUrl2))
                            {
                                return ErrorManager.GetValidationResult(9090161L);
                            }
                            var varLen = CommonValidate.GetLength(varIosdownloadUrl2);
                            if (varLen > 1024)
                            {
                                return ErrorManager.GetValidationResult(909016L);
                            }
                            break;
                        }
                    case nameof(MSeniorIosMulti.Appname3H1):
                        {
                            var varAppname3H1 = MyConvert.ToString(aData);

                            if (CommonValidate.IsNullOrEmpty(varAppname3H1))
                            {
                                return ErrorManager.GetValidationResult(9090151L);
                            }
                            var varLen = CommonValidate.GetLength(varAppname3H1);
                            if (varLen < 1 || varLen > 12)
                            {
                                return ErrorManager.GetValidationResult(909015L);
                            }
                            break;
                        }
                    case nameof(MSeniorIosMulti.Pic3Img):
                        {
                            var varPic3Img = MyConvert.ToString(aData);

                            if (CommonValidate.IsNullOrEmpty(varPic3Img))
                            {
                                return ErrorManager.GetValidationResult(909017L);
                            }
                            break;
                        }
                    case nameof(MSeniorIosMulti.IosdownloadUrl3):
                        {
                            var varIosdownloadUrl3 = MyConvert.ToString(aData);

                            if (CommonValidate.IsNullOrEmpty(varIosdownloadUrl3))
                            {
                                return ErrorManager.GetValidationResult(9090161L);
                            }
                            var varLen = CommonValidate.GetLength(varIosdownloadUrl3);
                            if (varLen > 1024)
                            {
                                return ErrorManager.GetValidationResult(909016L);
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger("ErrorLog").Error("SeniorIosMultiValidate验证出现异常,异常信息:" + ex);
                throw;
            }

            // The same success result is returned for a passing field, an unmatched field name or
            // a null aField, so the caller cannot tell from the result whether any check ran.
            return ErrorManager.GetValidationResult();
        }
    }
}
