/*
 * Checks a SeniorIosMultiSupremacy ad template against per-field rules and returns the ValidResult
 * built by ErrorManager. It works either on a whole MSeniorIosMultiSupremacy object or on one
 * named field with its value. Checks run in a fixed order and the first failure returns its own
 * error code, so a caller learns of one problem per call. When EditorConfig.IgnoreValidate is 1
 * every check is skipped and the no-error result is returned. Any exception thrown by a helper is
 * logged and rethrown rather than turned into a result.
 */
using App.Logging;
using Editor.Domain.EditorDB;
using log4net;
using Pro.Common;
using System;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Editor.Domain.Config;

namespace Editor.BLL.Validate.Template
{
    /// <summary>
    /// Holds only static validation methods; the two Validate overloads apply the same limits to
    /// the same fields, differing mainly in check order and in a few extra checks.
    /// </summary>
    public class SeniorIosMultiSupremacyValidate
    {
        /// <summary>
        /// Validates the whole object field by field in this order: title, description, show URL,
        /// target URL, the three app descriptions, button text, background image, the three app
        /// names, the three icons and the three download URLs, stopping at the first failure.
        /// </summary>
        public static ValidResult Validate( DBKey aKey, MSeniorIosMultiSupremacy aData)
        {
            // Scratch buffer reused for the title and then the description as each is rewritten
            // before its length is measured.
            string _data = "";
            // Holds the last measured length; -1 marks that nothing has been measured yet.
            int _lenght = -1;
            try
            {
                // A config value of 1 turns validation off, so every template passes regardless of
                // content, including one with empty fields.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }

                //对title
                if (CommonValidate.IsNullOrEmpty(aData.Title))
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateTitleMustHave);
                }
                // The title is known to be non-empty here, so the wildcard checks and transforms
                // below always receive text.
                _data = aData.Title;
                // DescWildValid and RegionWildValid run on the raw title, before the transforms
                // below rewrite _data, so they see the text exactly as entered.
                ValidResult descWildValidResult = CommonValidate.DescWildValid(_data);
                // A null result from a wildcard check counts as a pass; only a non-null result
                // with IsError set stops validation, and that result is returned unchanged.
                if(descWildValidResult!=null && descWildValidResult.IsError)
                {
                    return descWildValidResult;
                }
                ValidResult regionWildValidResult = CommonValidate.RegionWildValid(_data);
                if (regionWildValidResult != null && regionWildValidResult.IsError)
                {
                    return regionWildValidResult;
                }
                // The title is passed through GetStringExcludeRegion, GetStringExcludeBrackets and
                // GetPunctuationString in that order, and only the final string is measured, so
                // the length limit applies to the rewritten text rather than to what the user
                // typed.
                _data = MyTools.GetStringExcludeRegion(_data);
                _data = MyTools.GetStringExcludeBrackets(_data);
                _data = MyTools.GetPunctuationString(_data);
                _lenght = CommonValidate.GetLength(_data);
                // Both bounds are inclusive: a measured length of 16 or 70 passes, while 15 or 71
                // fails with the title length error.
                if (_lenght > 70 || _lenght < 16)
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateTitleLengthError);
                }


                //对描述
                if (CommonValidate.IsNullOrEmpty(aData.DescText))
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateDescTextMustHave);
                }
                // The description goes through the same sequence as the title: wildcard checks on
                // the raw text, then the three transforms, then a length check.
                _data = aData.DescText;
                ValidResult descWildValidResult1 = CommonValidate.DescWildValid(_data);
                if (descWildValidResult1 != null && descWildValidResult1.IsError)
                {
                    return descWildValidResult1;
                }
                ValidResult regionWildValidResult1 = CommonValidate.RegionWildValid(_data);
                if (regionWildValidResult1 != null && regionWildValidResult1.IsError)
                {
                    return regionWildValidResult1;
                }
                _data = MyTools.GetStringExcludeRegion(_data);
                _data = MyTools.GetStringExcludeBrackets(_data);
                _data = MyTools.GetPunctuationString(_data);
                _lenght = CommonValidate.GetLength(_data);
                // The description range is wider than the title's: 16 through 96 inclusive, so a
                // length of 96 passes and 97 fails.
                if (_lenght > 96 || _lenght < 16)
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateDescTextLengthError);
                }

                //对显示URL
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateShowUrlMustHave);
                }
                // The show URL is measured as entered, with no stripping, and any length above 36
                // is rejected.
                if (CommonValidate.GetLength(aData.ShowUrl) > 36)
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateShowUrlTooLong);
                }
                if (aData.ShowUrl.ToLower().StartsWith("http") || aData.ShowUrl.ToLower().StartsWith("www."))
                {
                    // This and the next failure use error codes from the Saas template family
                    // rather than the template-specific ones used elsewhere in this method.
                    return ErrorManager.GetValidationResult((long)Error.CustomSaasTemplateShowUrlContainsHttp);
                }

                // The third argument is true here and false for the target URL, so DomainValid is
                // called in different modes for the two URLs.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSaasTempalteShowUrlContainsSensiDomain);
                }


                //对落地页URL（目标URL）
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateJumpUrlMustHave);
                }
                // The target URL may be up to 1024 long inclusive, and it must also pass the http
                // header check before the domain check runs.
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateJumpUrlTooLong);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSamplingCheckURLHttpHeaderError);
                }
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateJumpUrlContainsSensiDomain);
                }

                //对应用描述
                if (CommonValidate.IsNullOrEmpty(aData.App1Desc) || CommonValidate.IsNullOrEmpty(aData.App2Desc) || CommonValidate.IsNullOrEmpty(aData.App3Desc))
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppDescMustHave);
                }
                // The three app descriptions are checked together, so the error does not say which
                // one failed; a too-short and a too-long description produce the same length error
                // code.
                if (CommonValidate.GetLength(aData.App1Desc) < 16 || CommonValidate.GetLength(aData.App2Desc) < 16 ||CommonValidate.GetLength(aData.App3Desc) < 16)
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppDescLengthError);
                }
                // Together with the check above this keeps each app description within 16 to 50
                // inclusive; for example lengths 16, 30 and 50 all pass, but one description at 51
                // fails.
                if (CommonValidate.GetLength(aData.App1Desc) > 50 || CommonValidate.GetLength(aData.App2Desc) > 50 || CommonValidate.GetLength(aData.App3Desc) > 50)
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppDescLengthError);
                }

                //对立即下载按钮文案
                if (CommonValidate.IsNullOrEmpty(aData.More))
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateMoreMustHave);
                }
                // The button text must measure 4 to 8 inclusive; both ends share one error code.
                if (CommonValidate.GetLength(aData.More) > 8 || CommonValidate.GetLength(aData.More) < 4)
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateMoreLengthError);
                }

                //对底图
                if (CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    // The background image is checked for presence only; its content and length
                    // are not inspected.
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplatePicImgMustHave);
                }

                //对应用名称
                if (CommonValidate.IsNullOrEmpty(aData.App1Name) || CommonValidate.IsNullOrEmpty(aData.App2Name) || CommonValidate.IsNullOrEmpty(aData.App3Name))
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppNameMustHave);
                }
                // App names have an upper limit of 12 and no lower limit beyond being non-empty,
                // so a one-character name passes.
                if (CommonValidate.GetLength(aData.App1Name) > 12 || CommonValidate.GetLength(aData.App2Name) > 12 || CommonValidate.GetLength(aData.App3Name) > 12)
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppNameLengthError);
                }

                //对图标
                if (CommonValidate.IsNullOrEmpty(aData.Pic1Img) || CommonValidate.IsNullOrEmpty(aData.Pic2Img) || CommonValidate.IsNullOrEmpty(aData.Pic3Img))
                {
                    // Icons, like the background image, are only required to be present.
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppIcoMustHave);
                }

                //对URL
                if (CommonValidate.IsNullOrEmpty(aData.App1DownloadUrl) || CommonValidate.IsNullOrEmpty(aData.App2DownloadUrl) || CommonValidate.IsNullOrEmpty(aData.App3DownloadUrl))
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppUrlMustHave);
                }
                // In this method the download URLs are checked for presence and a length of at
                // most 1024, with no http header check; the single-field method below adds that
                // header check.
                if (CommonValidate.GetLength(aData.App1DownloadUrl) > 1024 || CommonValidate.GetLength(aData.App2DownloadUrl) > 1024 || CommonValidate.GetLength(aData.App3DownloadUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppUrlLengthError);
                }
            }
            catch (Exception ex)
            {
                // An exception here is logged and rethrown, so the caller never gets the no-error
                // result for it.
                LogContext.GetLogger().Print.Error("模板验证异常." + ex);
                throw;
            }

            // This is reached only when every check passed. Each failed
            // check returns its own coded result earlier.
            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 验证
        /// </summary>
        public static ValidResult Validate( DBKey aKey, object aData, string aField)
        {
            // Same scratch values as the whole-object method, used by whichever case matches.
            string _data = "";
            int _lenght = -1;
            try
            {
                // The same switch as above: with IgnoreValidate set to 1 any field and value pass.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }

                // The match on aField is exact and case-sensitive; a name not listed, such as
                // "title" in lower case, matches no case and falls through to the no-error result.
                switch (aField)
                {
                    case "Title":
                        //对title
                        _data = MyConvert.ToString(aData);
                        // Each case first converts the untyped value with MyConvert.ToString, so
                        // the emptiness and length checks work on that string form.
                        if (CommonValidate.IsNullOrEmpty(_data))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateTitleMustHave);
                        }
                        // Unlike the whole-object method, the title case copies the value into its
                        // own local before rewriting it, leaving _data holding the converted
                        // input.
                        string titleStr = _data;
                        ValidResult descWildValidResult = CommonValidate.DescWildValid(titleStr);
                        if (descWildValidResult != null && descWildValidResult.IsError)
                        {
                            return descWildValidResult;
                        }
                        ValidResult regionWildValidResult = CommonValidate.RegionWildValid(titleStr);
                        if (regionWildValidResult != null && regionWildValidResult.IsError)
                        {
                            return regionWildValidResult;
                        }
                        // The same three transforms run in the same order as in the whole-object
                        // method, so a title accepted here is measured the same way there.
                        titleStr = MyTools.GetStringExcludeRegion(titleStr);
                        titleStr = MyTools.GetStringExcludeBrackets(titleStr);
                        titleStr = MyTools.GetPunctuationString(titleStr);
                        _lenght = CommonValidate.GetLength(titleStr);
                        // Bounds match the whole-object method: 16 through 70 inclusive.
                        if (_lenght > 70 || _lenght < 16)
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateTitleLengthError);
                        }
                        // Each break leaves the switch with no error, leading to the shared
                        // no-error return after the try block.
                        break;
                    case "DescText":
                        _data = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_data))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateDescTextMustHave);
                        }
                        string descTextStr = _data;
                        ValidResult descWildValidResult1 = CommonValidate.DescWildValid(descTextStr);
                        if (descWildValidResult1 != null && descWildValidResult1.IsError)
                        {
                            return descWildValidResult1;
                        }
                        ValidResult regionWildValidResult1 = CommonValidate.RegionWildValid(descTextStr);
                        if (regionWildValidResult1 != null && regionWildValidResult1.IsError)
                        {
                            return regionWildValidResult1;
                        }
                        descTextStr = MyTools.GetStringExcludeRegion(descTextStr);
                        descTextStr = MyTools.GetStringExcludeBrackets(descTextStr);
                        descTextStr = MyTools.GetPunctuationString(descTextStr);
                        _lenght = CommonValidate.GetLength(descTextStr);
                        // Bounds match the whole-object method: 16 through 96 inclusive.
                        if (_lenght > 96 || _lenght < 16)
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateDescTextLengthError);
                        }
                        break;
                    case "ShowUrl":
                        //对显示URL
                        _data = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_data))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateShowUrlMustHave);
                        }
                        if (CommonValidate.GetLength(_data) > 36)
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateShowUrlTooLong);
                        }
                        // Same case-insensitive prefix rule as the whole-object method, returning
                        // the same Saas error code.
                        if (_data.ToLower().StartsWith("http") || _data.ToLower().StartsWith("www."))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSaasTemplateShowUrlContainsHttp);
                        }
                        // DomainValid is called with true for the show URL, matching the
                        // whole-object method.
                        if (!CommonValidate.DomainValid(aKey, _data, true))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSaasTempalteShowUrlContainsSensiDomain);
                        }
                        break;
                    case "TargetUrl":
                        //对落地页URL
                        _data = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_data))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateJumpUrlMustHave);
                        }
                        if (CommonValidate.GetLength(_data) > 1024)
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateJumpUrlTooLong);
                        }
                        // The header check runs only after the non-empty and length checks have
                        // passed.
                        if (!CommonValidate.CheckURLHttpHeader(_data))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSamplingCheckURLHttpHeaderError);
                        }
                        // The target URL uses the false mode of DomainValid, as in the
                        // whole-object method.
                        if (!CommonValidate.DomainValid(aKey, _data,false))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateJumpUrlContainsSensiDomain);
                        }
                        break;
                    case "App1Desc":
                    case "App2Desc":
                    // One case serves all three app descriptions, since they share the same rules
                    // and error codes.
                    case "App3Desc":
                        //对应用描述
                        _data = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_data))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppDescMustHave);
                        }
                        // Here the upper bound is tested before the lower one, the reverse of the
                        // whole-object method; both return the same code, so the result for any
                        // given value is unchanged.
                        if (CommonValidate.GetLength(_data) > 50 )
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppDescLengthError);
                        }
                        if (CommonValidate.GetLength(_data) < 16)
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppDescLengthError);
                        }
                        break;
                    case "More":
                        //对立即下载按钮文案
                        _data = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_data))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateMoreMustHave);
                        }
                        // The button text range stays 4 to 8 inclusive, tested as two separate
                        // checks that share one code.
                        if (CommonValidate.GetLength(_data) > 8)
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateMoreLengthError);
                        }
                        if (CommonValidate.GetLength(_data) < 4)
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateMoreLengthError);
                        }
                        break;
                    case "PicImg":
                        //对底图
                        _data = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_data))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplatePicImgMustHave);
                        }
                        break;
                    case "App1Name":
                    case "App2Name":
                    // All three app names share the 12 upper limit with no minimum beyond being
                    // non-empty.
                    case "App3Name":
                        //对应用名称
                        _data = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_data))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppNameMustHave);
                        }
                        if (CommonValidate.GetLength(_data) > 12)
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppNameLengthError);
                        }
                        break;
                    case "Pic1Img":
                    case "Pic2Img":
                    // Icon fields only need a non-empty value.
                    case "Pic3Img":
                        //对图标
                        _data = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_data))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppIcoMustHave);
                        }
                        break;
                    case "App1DownloadUrl":
                    case "App2DownloadUrl":
                    case "App3DownloadUrl":
                        //对URL
                        _data = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_data))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppUrlMustHave);
                        }
                        _lenght = CommonValidate.GetLength(_data);
                        // The value is already known to be non-empty here, so the length check
                        // rejects values longer than 1024.
                        if (_lenght < 1 || _lenght > 1024)
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSeniorIosMultiSupremacyTemplateAppUrlLengthError);
                        }
                        // This header check applies when a download URL is validated on its own; a
                        // value of 1025 characters fails on length before reaching it.
                        if (!CommonValidate.CheckURLHttpHeader(_data))
                        {
                            return ErrorManager.GetValidationResult((long)Error.CustomSamplingCheckURLHttpHeaderError);
                        }
                        break;
                }

                
            }
            catch (Exception ex)
            {
                // As in the whole-object method, a logged exception is rethrown.
                LogContext.GetLogger().Print.Error("模板属性验证异常." + ex);
                throw;
            }

            // Reached after any case that breaks and after an unmatched field name; both yield the
            // no-error result.
            return ErrorManager.GetValidationResult();
        }        

        /// <summary>
        /// A public parameterless constructor; the class holds no instance state, so an instance
        /// adds nothing to the static methods.
        /// </summary>
        public SeniorIosMultiSupremacyValidate() { }
    }
}
