/*
 * Checks an MSeniorAndroidDetail record against fixed per-field rules and returns a ValidResult
 * built by ErrorManager: an error code for the first rule that fails, or the parameterless result
 * when nothing fails. The first Validate overload walks the whole record in a fixed field order
 * and stops at the first failure. The second overload runs the same checks, with the same codes,
 * for one value named by its property name. Both return success at once when
 * EditorConfig.IgnoreValidate is 1. Both log any exception and rethrow it, and their rules are
 * written out twice, so a rule change has to be made in both places.
 */
using App.Logging;
using log4net;
using System;

namespace Editor.BLL.Validate.Template
{
    /// <summary>
    /// SeniorAndroid介绍 数据验证类
    /// </summary>
    public class SeniorAndroidDetailValidate
    {
        #region 常用验证方法
        /// <summary>
        /// 对 SeniorAndroid介绍 对象进行验证
        /// </summary>
        public static Domain.Error.ValidResult Validate(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MSeniorAndroidDetail aData)
        {
            // Any exception from the helpers below is logged in the catch block and rethrown, so
            // the caller gets the exception and never a ValidResult.
            try
            {
                #region Validate 代码块
                // When this global switch is 1, every check is skipped and the parameterless
                // result is returned. That is the same call the method makes at the end when all
                // checks pass, so a caller cannot tell a skipped validation from a passed one.
                if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return Domain.Error.ErrorManager.GetValidationResult();
                }

                //一级标题TITLE主文案输入内容字数16-32位,描述内容属性
                if (CommonValidate.IsNullOrEmpty(aData.Title))
                {
                    // Title is the first field read, so a null aData throws NullReferenceException
                    // here, which is logged and rethrown like any other exception.
                    return Domain.Error.ErrorManager.GetValidationResult(909065);
                }
                // The stripping steps below work on this local copy, so they only change what is
                // measured and leave aData.Title as stored.
                string tempTitle = aData.Title;
                // 先验证是否含有通配符
                var descWildRs = CommonValidate.DescWildValid(tempTitle);
                // Both wildcard checks look at the raw title before anything is stripped. A null
                // result or one without IsError counts as a pass and falls through.
                if (descWildRs != null && descWildRs.IsError)
                {
                    return descWildRs;
                }
                // 先验证是否含有通配符
                var regionWildRs = CommonValidate.RegionWildValid(tempTitle);
                // This check runs only after the description-wildcard check has passed, so when a
                // title fails both, the description-wildcard result is the one returned.
                if (regionWildRs != null && regionWildRs.IsError)
                {
                    return regionWildRs;
                }

                // 去除标题内的书名号前后边的内容
                tempTitle = Pro.Common.MyTools.GetStringExcludeRegion(tempTitle);
                // 去掉标题内括号和小括号算长度
                tempTitle = Pro.Common.MyTools.GetStringExcludeBrackets(tempTitle);
                // 去除标题内标点符号
                tempTitle = Pro.Common.MyTools.GetPunctuationString(tempTitle);

                // The length is measured only after the region, bracket and punctuation stripping.
                // For example, a title whose raw text measures 20 but whose stripped text measures
                // 15 is rejected with 909066.
                int lenTitle = CommonValidate.GetLength(tempTitle);
                // The bounds are inclusive: stripped lengths of 16 and 32 pass, while 15 and 33
                // fail.
                if (lenTitle > 32 || lenTitle < 16)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909066);
                }

                //不被监控Url HTTP链接,描述内容属性
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909067);
                }
                // Unlike Title, this limit is measured on the raw value with nothing stripped, and
                // 36 itself is allowed.
                if (CommonValidate.GetLength(aData.ShowUrl) > 36)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909068);
                }
                // The value is lowercased before comparing, so mixed-case forms of these two
                // prefixes are rejected too. Only these exact http and https prefixes are matched
                // here.
                if (aData.ShowUrl.ToLower().StartsWith("https://m.mall.example/") || aData.ShowUrl.ToLower().StartsWith("http://m.mall.example/"))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(901877);
                }
                // DomainValid gets the DBKey and true here, but false for TargetUrl. aKey is used
                // by nothing else in this method.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9012002);
                }

                //目标链接 HTTP链接,描述内容属性
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909070);
                }
                // The TargetUrl limit is 1024 inclusive, measured on the raw value.
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909071);
                }
                // The header check runs before the domain check, so a URL that fails both reports
                // 9011510. AndroiddownloadUrl reuses this same code.
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9011510);
                }
                // This second DomainValid call differs from the ShowUrl one only in its false flag
                // and its error code 9012003.
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9012003);
                }

                //应用名称H1: 24字节,描述内容属性
                if (CommonValidate.IsNullOrEmpty(aData.AppnameH1))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909075);
                }
                // AppnameH1 must measure from 1 to 24 inclusive.
                if (CommonValidate.GetLength(aData.AppnameH1) > 24 || CommonValidate.GetLength(aData.AppnameH1) < 1)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909076);
                }

                //应用简介介绍:,描述内容属性
                if (CommonValidate.IsNullOrEmpty(aData.AppdescText))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909077);
                }
                // lenDesc is reused below for the long description, so each value is measured
                // right before its own range test.
                int lenDesc = CommonValidate.GetLength(aData.AppdescText);
                // The short description must measure from 16 to 50 inclusive. For example, 15 or
                // 51 fails with 909078.
                if (lenDesc > 50 || lenDesc < 16)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909078);
                }

                //应用标签01:,描述内容属性
                if (CommonValidate.IsNullOrEmpty(aData.AppTag1))
                {
                    // Both tags share codes 909073 and 909074, so the code alone does not say
                    // whether AppTag1 or AppTag2 failed. AppTag1 is checked first.
                    return Domain.Error.ErrorManager.GetValidationResult(909073);
                }
                // Each tag must measure from 1 to 10 inclusive.
                if (CommonValidate.GetLength(aData.AppTag1) > 10 || CommonValidate.GetLength(aData.AppTag1) < 1)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909074);
                }
                //应用标签02:,描述内容属性
                if (CommonValidate.IsNullOrEmpty(aData.AppTag2))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909073);
                }
                if (CommonValidate.GetLength(aData.AppTag2) > 10 || CommonValidate.GetLength(aData.AppTag2) < 1)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909074);
                }

                //应用描述长描述:,描述内容属性
                if (CommonValidate.IsNullOrEmpty(aData.AppLongDescText))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909079);
                }
                lenDesc = CommonValidate.GetLength(aData.AppLongDescText);
                // The long description must measure from 16 to 96 inclusive.
                if (lenDesc > 96 || lenDesc < 16)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909080);
                }

                //应用截图,描述内容属性
                if (CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    // The seven screenshot fields are checked only for being present, in order
                    // from PicImg to Pic6Img, and all report 909081. Their content and format are
                    // not checked here.
                    return Domain.Error.ErrorManager.GetValidationResult(909081);
                }
                if (CommonValidate.IsNullOrEmpty(aData.Pic1Img))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909081);
                }
                if (CommonValidate.IsNullOrEmpty(aData.Pic2Img))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909081);
                }
                if (CommonValidate.IsNullOrEmpty(aData.Pic3Img))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909081);
                }
                if (CommonValidate.IsNullOrEmpty(aData.Pic4Img))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909081);
                }
                if (CommonValidate.IsNullOrEmpty(aData.Pic5Img))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909081);
                }
                if (CommonValidate.IsNullOrEmpty(aData.Pic6Img))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909081);
                }

                //应用下载地址:,描述内容属性
                if (CommonValidate.IsNullOrEmpty(aData.AndroiddownloadUrl))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909082);
                }
                // The download URL must measure from 1 to 1024. Unlike TargetUrl, it gets a header
                // check but no DomainValid check.
                int len = CommonValidate.GetLength(aData.AndroiddownloadUrl);
                if (len < 1 || len > 1024)
                {
                    return Domain.Error.ErrorManager.GetValidationResult(909083);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.AndroiddownloadUrl))
                {
                    return Domain.Error.ErrorManager.GetValidationResult(9011510);
                }
                #endregion

            }
            catch (Exception ex)
            {
                // The message is the fixed prefix joined with the exception's string form. The
                // bare throw rethrows the same exception to the caller.
                LogContext.GetLogger().Print.Error("验证出错： " + ex);
                throw;
            }
            // Reached only when every check above has passed.
            return Domain.Error.ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 对 SeniorAndroid介绍 对象的某个字段值进行验证
        /// </summary>
        /// <param name="aData">需要被验证的单个数据</param>
        /// <param name="aField">需要被验证的数据的字段名</param>
        public static Domain.Error.ValidResult Validate(Editor.Domain.Common.DBKey aKey, object aData, string aField)
        {
            // Validates a single value, so an editor can check one field at a time. aData is the
            // raw field value, and aField is the property name as written in the case labels.
            try
            {
                #region Validate 代码块
                if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return Domain.Error.ErrorManager.GetValidationResult();
                }

                #region Switch GetFieldCSharpName(aField)

                // A null field name skips the switch and falls through to the success result.
                if (aField != null)
                {
                    switch (aField)
                    {
                        #region Case ETitle //一级标题TITLE主文案输入内容字数16-32位描述内容属性

                        // The case labels are compared exactly and case-sensitively against
                        // property names, so "title" would reach default and pass.
                        case "Title":
                            {

                                // Each case converts the object with MyConvert.ToString before
                                // checking it, so the string rules apply whatever type the caller
                                // passes.
                                string tmpValue = Pro.Common.MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(tmpValue))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909065);
                                }
                                // Same sequence as the Title checks in the whole-record overload:
                                // wildcard checks on the raw text, then stripping, then the 16–32
                                // inclusive length range with code 909066.
                                string tempTitle = tmpValue;

                                // 先验证是否含有通配符
                                var descWildRs = CommonValidate.DescWildValid(tempTitle);
                                if (descWildRs != null && descWildRs.IsError)
                                {
                                    return descWildRs;
                                }
                                // 先验证是否含有通配符
                                var regionWildRs = CommonValidate.RegionWildValid(tempTitle);
                                if (regionWildRs != null && regionWildRs.IsError)
                                {
                                    return regionWildRs;
                                }
                                // 去除标题内的书名号前后边的内容
                                tempTitle = Pro.Common.MyTools.GetStringExcludeRegion(tempTitle);
                                // 去掉标题内括号和小括号算长度
                                tempTitle = Pro.Common.MyTools.GetStringExcludeBrackets(tempTitle);
                                // 去除标题内标点符号
                                tempTitle = Pro.Common.MyTools.GetPunctuationString(tempTitle);
                                int lenTitle = CommonValidate.GetLength(tempTitle);
                                if (lenTitle > 32 || lenTitle < 16)
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909066);
                                }
                            }
                            break;
                        #endregion Case Title

                        #region Case MaidShowUrl //不被监控URL HTTP链接,描述内容属性

                        // Same rules and order as ShowUrl in the whole-record overload: required,
                        // at most 36, not one of the two rejected prefixes, then DomainValid with
                        // true.
                        case "ShowUrl":
                            {
                                string tmpValue = Pro.Common.MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(tmpValue))
                                {

                                    return Domain.Error.ErrorManager.GetValidationResult(909067);
                                }
                                if (CommonValidate.GetLength(tmpValue) > 36)
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909068);
                                }
                                // The value is lowercased before comparing, as in the whole-record
                                // overload, so mixed-case forms of the prefixes are also rejected.
                                if (tmpValue.ToLower().StartsWith("https://m.mall.example/") || tmpValue.ToLower().StartsWith("http://m.mall.example/"))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(901877);
                                }
                                if (!CommonValidate.DomainValid(aKey, tmpValue, true))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(9012002);
                                }
                            }
                            break;
                        #endregion Case ShowUrl

                        #region Case TargetUrl //目标链接 HTTP链接,描述内容属性

                        // TargetUrl checks run in this order: required, length up to 1024, HTTP
                        // header, then DomainValid with false.
                        case "TargetUrl":
                            {
                                string tmpValue = Pro.Common.MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(tmpValue))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909070);
                                }
                                if (CommonValidate.GetLength(tmpValue) > 1024)
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909071);
                                }
                                if (!CommonValidate.CheckURLHttpHeader(tmpValue))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(9011510);
                                }
                                if (!CommonValidate.DomainValid(aKey, tmpValue, false))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(9012003);
                                }
                            }
                            break;
                        #endregion Case TargetUrl

                        #region Case AppnameH1 //应用名称H1: 24字节,描述内容属性

                        // AppnameH1 is required and must measure from 1 to 24 inclusive.
                        case "AppnameH1":
                            {
                                string tmpValue = Pro.Common.MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(tmpValue))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909075);
                                }
                                if (CommonValidate.GetLength(tmpValue) > 24 || CommonValidate.GetLength(tmpValue) < 1)
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909076);
                                }
                            }
                            break;
                        #endregion Case AppnameH1

                        #region Case AppdescText //应用简介,描述内容属性

                        // The short description is required and must measure from 16 to 50
                        // inclusive.
                        case "AppdescText":
                            {
                                string tmpValue = Pro.Common.MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(tmpValue))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909077);
                                }
                                var len = CommonValidate.GetLength(tmpValue);
                                if (len > 50 || len < 16)
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909078);
                                }
                            }
                            break;
                        #endregion Case AppdescText

                        #region Case AppTag //应用标签,描述内容属性

                        // AppTag1 and AppTag2 are separate cases with identical bodies and shared
                        // codes, so changing one tag's rule means editing both.
                        case "AppTag1":
                            {
                                string tmpValue = Pro.Common.MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(tmpValue))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909073);
                                }
                                if (CommonValidate.GetLength(tmpValue) > 10
                                    || CommonValidate.GetLength(tmpValue) < 1)
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909074);
                                }
                            }
                            break;
                        case "AppTag2":
                            {
                                string tmpValue = Pro.Common.MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(tmpValue))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909073);
                                }
                                if (CommonValidate.GetLength(tmpValue) > 10
                                    || CommonValidate.GetLength(tmpValue) < 1)
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909074);
                                }
                            }
                            break;
                        #endregion Case AppTag

                        #region Case AppLongDescText

                        // The long description must measure from 16 to 96 inclusive, the same as
                        // in the whole-record overload.
                        case "AppLongDescText":
                            {
                                string tmpValue = Pro.Common.MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(tmpValue))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909079);
                                }
                                var len = CommonValidate.GetLength(tmpValue);
                                if (len > 96 || len < 16)
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909080);
                                }
                            }
                            break;
                        #endregion Case AppLongDescText

                        #region Case PicImg //应用截图

                        // The seven stacked labels share one block, so every screenshot field is
                        // only checked for being present and reports 909081.
                        case "PicImg":
                        case "Pic1Img":
                        case "Pic2Img":
                        case "Pic3Img":
                        case "Pic4Img":
                        case "Pic5Img":
                        case "Pic6Img":
                            {
                                string tmpValue = Pro.Common.MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(tmpValue))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909081);
                                }
                            }
                            break;
                        #endregion Case PicImg

                        #region Case AndroiddownloadUrl //应用下载地址

                        // The download URL must measure from 1 to 1024, then pass the HTTP header
                        // check. As in the whole-record overload, it gets no domain check.
                        case "AndroiddownloadUrl":
                            {
                                string tmpValue = Pro.Common.MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(tmpValue))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909082);
                                }
                                int len = CommonValidate.GetLength(tmpValue);
                                if (len < 1 || len > 1024)
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(909083);
                                }
                                if (!CommonValidate.CheckURLHttpHeader(tmpValue))
                                {
                                    return Domain.Error.ErrorManager.GetValidationResult(9011510);
                                }
                            }
                            break;
                        #endregion Case AndroiddownloadUrl

                        // Any field name without a case, such as a property with no rules here,
                        // passes without a check.
                        default:
                            break;
                    }
                }

                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("验证出错： " + ex);
                throw;
            }
            // Reached after any case breaks without returning an error, and also for a null or
            // unknown field name.
            return Domain.Error.ErrorManager.GetValidationResult();
        }
        #endregion
    }
}
