/*
 * Validates a SeniorIndustryAdvancedStyle creative, either as the whole typed model or as a single
 * named field with a raw value, and returns a ValidResult built by ErrorManager. Both overloads
 * apply the same ordered checks. The title and description pass the wildcard helpers and a length
 * range after stripping, and the show and landing URLs pass length, scheme and domain checks. The
 * image must be present, and the phone number is checked for length and pattern. The first failing
 * check is returned, a config switch bypasses everything, and exceptions are logged and rethrown.
 */
#region
using App.Logging;

using System;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Pro.Common;

#endregion

namespace Editor.BLL.Validate.Template
{
    /// <summary>
    /// SeniorIndustryAdvancedStyle模版数据验证
    /// </summary>
    public class SeniorIndustryAdvancedStyleValidate
    {
        #region 模版数据验证

        /// <summary>
        /// 模版数据验证
        /// </summary>
        /// <param name="aKey">验证所需的Key</param>
        public static ValidResult Validate(DBKey aKey, MSeniorIndustryAdvancedStyle aData)
        {
            // Any exception here is also logged and rethrown.
            try
            {
                // Checked first, so a value of 1 returns success without reading aData. With any
                // other value, a null aData throws a NullReferenceException at the title access,
                // which the catch logs and rethrows.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult(Err.None);
                }

                //标题
                if (string.IsNullOrEmpty(aData.Title))
                {
                    return ErrorManager.GetValidationResult(Err.C909028);
                }
                var titleValue= aData.Title;
                // Whole-creative validation uses TitleWildValid on the title, as the field-level
                // path does.
                var result = CommonValidate.TitleWildValid(titleValue);
                if (result != null && result.IsError)
                {
                    return result;
                }
                //数字通配符验证
                result = CommonValidate.RegionWildValid(titleValue);
                if (result != null && result.IsError)
                {
                    return result;
                }
                titleValue = titleValue.GetStringExcludeRegion();
                titleValue = titleValue.GetStringExcludeBrackets();
                titleValue = titleValue.GetPunctuationString();
                int num2 = CommonValidate.GetLength(titleValue);
                // The measured title length must be 16 to 32 inclusive. For example, a length of
                // 12 returns C909020.
                if (num2 < 16 || num2 > 32)
                {
                    return ErrorManager.GetValidationResult(Err.C909020);
                }


                //描述
                if (string.IsNullOrEmpty(aData.Desc))
                {
                    return ErrorManager.GetValidationResult(Err.C909029);
                }
                var desc = aData.Desc;
                // The description goes through DescWildValid, unlike the title above, and then
                // through the same region check and the same three transforms.
                result = CommonValidate.DescWildValid(desc);
                if (result != null && result.IsError)
                {
                    return result;
                }
                //数字通配符验证
                result = CommonValidate.RegionWildValid(desc);
                if (result != null && result.IsError)
                {
                    return result;
                }
                desc = desc.GetStringExcludeRegion();
                desc = desc.GetStringExcludeBrackets();
                desc = desc.GetPunctuationString();
                int num3 = CommonValidate.GetLength(desc);
                // The lower bound here is 1, not 16. A non-empty description that measures 0 after
                // the transforms still fails with C909021. 64 is the inclusive maximum, so 65
                // fails.
                if (num3 < 1 || num3 > 64)
                {
                    return ErrorManager.GetValidationResult(Err.C909021);
                }


                //展示URL
                if (string.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(Err.C909031);
                }
                // The URL length, domain and emptiness errors use codes specific to this template,
                // while the scheme and header failures reuse the shared C901877 and C2022009.
                if (CommonValidate.GetLength(aData.ShowUrl) > 36)
                {
                    return ErrorManager.GetValidationResult(Err.C909022);
                }
                if (aData.ShowUrl.ToLower().StartsWith("http:") || aData.ShowUrl.ToLower().StartsWith("https:"))
                {
                    return ErrorManager.GetValidationResult(Err.C901877);
                }
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl,true))
                {
                    return ErrorManager.GetValidationResult(Err.C909023);
                }


                //着陆页URL
                if (string.IsNullOrEmpty(aData.VisitUrl))
                {
                    return ErrorManager.GetValidationResult(Err.C909030);
                }
                // Landing URL: 1024 passes and 1025 fails. It must then pass CheckURLHttpHeader
                // and the DomainValid check, called without the extra flag that the show URL uses.
                if (CommonValidate.GetLength(aData.VisitUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(Err.C909024);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.VisitUrl))
                {
                    return ErrorManager.GetValidationResult(Err.C2022009);
                }
                if (!CommonValidate.DomainValid(aKey, aData.VisitUrl))
                {
                    return ErrorManager.GetValidationResult(Err.C909025);
                }


                //图片
                if (CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    return ErrorManager.GetValidationResult(Err.C909026);
                }

                //电话号码
                if (CommonValidate.IsNullOrEmpty(aData.TelPhone))
                {
                    return ErrorManager.GetValidationResult(Err.C909027);
                }
                var num = CommonValidate.GetLength(aData.TelPhone);
                // Two separate checks share C2022010: the raw length must be 5 through 19, and
                // then PhoneRegex must accept the text. So a 4-character number and a 10-character
                // number that fails the pattern report the same code.
                if (num < 5 || num > 19)
                {
                    return ErrorManager.GetValidationResult(Err.C2022010);
                }
                if (!CommonValidate.PhoneRegex(aData.TelPhone))
                {
                    return ErrorManager.GetValidationResult(Err.C2022010);
                }
            }
            catch (Exception exp)
            {
                LogContext.GetLogger().Print.Error(exp);
                throw;
            }

            return ErrorManager.GetValidationResult(Err.None);
        }

        /// <summary>
        /// 模版数据验证
        /// </summary>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            // The field-level check follows the whole-creative rules.
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult(Err.None);
                }

                // aField must match exactly and case-sensitively. Here the description field is
                // named "Desc" and the landing URL "VisitUrl", following this model's properties.
                switch (aField)
                {
                    //标题
                    case "Title":
                        var value = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(value))
                        {
                            return ErrorManager.GetValidationResult(Err.C909028);
                        }

                        // The same check as in the whole-creative overload.
                        ValidResult result = CommonValidate.TitleWildValid(value);
                        if (result != null && result.IsError)
                        {
                            return result;
                        }
                        result = CommonValidate.RegionWildValid(value);
                        if (result != null && result.IsError)
                        {
                            return result;
                        }

                        // The three transforms are chained in one expression, but in the same
                        // order as the whole-creative overload, so both paths measure the same
                        // length.
                        int num2 = CommonValidate.GetLength(value.GetStringExcludeRegion().GetStringExcludeBrackets().GetPunctuationString());
                        if (num2 < 16 || num2 > 32)
                        {
                            return ErrorManager.GetValidationResult(Err.C909020);
                        }
                        break;

                    //描述
                    case "Desc":
                        var desc = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(desc))
                        {
                            return ErrorManager.GetValidationResult(Err.C909029);
                        }

                        ValidResult _result = CommonValidate.DescWildValid(desc);
                        if (_result != null && _result.IsError)
                        {
                            return _result;
                        }
                        _result = CommonValidate.RegionWildValid(desc);
                        if (_result != null && _result.IsError)
                        {
                            return _result;
                        }

                        int num3 = CommonValidate.GetLength(desc.GetStringExcludeRegion().GetStringExcludeBrackets().GetPunctuationString());
                        if (num3 < 1 || num3 > 64)
                        {
                            return ErrorManager.GetValidationResult(Err.C909021);
                        }
                        break;

                    //展示URL
                    case "ShowUrl":
                        var showUrl = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(showUrl))
                        {
                            return ErrorManager.GetValidationResult(Err.C909031);
                        }
                        if (CommonValidate.GetLength(showUrl) > 36)
                        {
                            return ErrorManager.GetValidationResult(Err.C909022);
                        }
                        if (showUrl.ToLower().StartsWith("http:") || showUrl.ToLower().StartsWith("https:"))
                        {
                            return ErrorManager.GetValidationResult(Err.C901877);
                        }
                        if (!CommonValidate.DomainValid(aKey, showUrl, true))
                        {
                            return ErrorManager.GetValidationResult(Err.C909023);
                        }
                        break;

                    //着陆页URL
                    case "VisitUrl":
                        // The landing-URL case repeats the whole-creative order: emptiness, the
                        // 1024 limit on the raw value, the header check, and then DomainValid
                        // keyed by aKey.
                        var visitUrl = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(visitUrl))
                        {
                            return ErrorManager.GetValidationResult(Err.C909030);
                        }
                        if (CommonValidate.GetLength(visitUrl) > 1024)
                        {
                            return ErrorManager.GetValidationResult(Err.C909024);
                        }
                        if (!CommonValidate.CheckURLHttpHeader(visitUrl))
                        {
                            return ErrorManager.GetValidationResult(Err.C2022009);
                        }
                        if (!CommonValidate.DomainValid(aKey, visitUrl))
                        {
                            return ErrorManager.GetValidationResult(Err.C909025);
                        }
                        break;

                    //图片
                    case "PicImg":
                        var picImg = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(picImg))
                        {
                            return ErrorManager.GetValidationResult(Err.C909026);
                        }
                        break;

                    //电话号码
                    case "TelPhone":
                        // This repeats the two-step phone check above, with both failures
                        // returning C2022010.
                        var telPhone = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(telPhone))
                        {
                            return ErrorManager.GetValidationResult(Err.C909027);
                        }
                        var num = CommonValidate.GetLength(telPhone);
                        if (num < 5 || num > 19)
                        {
                            return ErrorManager.GetValidationResult(Err.C2022010);
                        }
                        if (!CommonValidate.PhoneRegex(telPhone))
                        {
                            return ErrorManager.GetValidationResult(Err.C2022010);
                        }
                        break;

                    // Unknown or null field names land here, and the method returns success.
                    default:
                        break;
                }
            }
            catch (Exception exp)
            {
                LogContext.GetLogger().Print.Error("SeniorIndustryAdvancedStyle字段级数据校验异常," + exp);
                // A bare throw rethrows after logging and keeps the original stack trace.
                throw;
            }

            return ErrorManager.GetValidationResult(Err.None);
        }


        #endregion
    }
}
