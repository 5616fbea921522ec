/*
 * Validates the fields of a senior atlas ad template and returns a ValidResult that either carries
 * an error code or is empty when the data passes. The first overload checks a whole object in a
 * fixed order: title, description, display domain, target URL, then three images. It stops at the
 * first failure, so only one error is reported even when several fields are bad. The second
 * overload applies the same rules to one named field, for checking a single value. Both overloads
 * skip every check when EditorConfig.IgnoreValidate is 1, and both log and rethrow any exception.
 */
using App.Logging;
using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using System;
using System.Runtime.CompilerServices;

namespace Editor.BLL.Validate.Template
{
    /// <summary>
    /// Has no fields or instance state. The two static overloads share only the rules they repeat,
    /// so a change to one rule has to be made in both places to keep whole-object and per-field
    /// results the same.
    /// </summary>
    public class SeniorAtlasValidate
    {
        /// <summary>
        /// The error returned depends on check order: a bad title hides a bad description or a
        /// missing image. aKey is used only by the two DomainValid calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, MSeniorAtlas aData)
        {
            try
            {
                // Only the exact value 1 turns validation off. Zero or any other value runs every
                // check.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // This cast succeeds only when the runtime object is a JW_SeniorAtlas. Any other
                // MSeniorAtlas throws here, and the catch below logs and rethrows it.
                JW_SeniorAtlas data = (JW_SeniorAtlas)aData;

                // These two locals are reused by every block below. Each block assigns them before
                // reading them, so no value carries over from one field to the next.
                string text;
                int len;




                {//[909309]标题名称不能为空
                    // The empty check runs first, so the wildcard checks and the stripping helpers
                    // never receive a null or empty title.
                    if (CommonValidate.IsNullOrEmpty(data.Title))
                    {
                        return ErrorManager.GetValidationResult(909309);
                    }
                    text = data.Title;
                    // A null result or a non-error result lets validation go on. An error result
                    // is returned as it is, so its error code comes from CommonValidate and not
                    // from the codes in this file.
                    ValidResult v_result2 = CommonValidate.DescWildValid(text);
                    if (v_result2 != null && v_result2.IsError)
                    {
                        return v_result2;
                    }
                    ValidResult v_result5 = CommonValidate.RegionWildValid(text);
                    if (v_result5 != null && v_result5.IsError)
                    {
                        return v_result5;
                    }

                    // Only this local copy is stripped, in this order: region markers, then
                    // brackets, then punctuation. data.Title itself is not changed. A title that
                    // looks long enough can still fail 909311 if stripping leaves fewer than 16
                    // units as counted by GetLength.
                    text = MyTools.GetStringExcludeRegion(text);
                    text = MyTools.GetStringExcludeBrackets(text);
                    text = MyTools.GetPunctuationString(text);
                    // Both bounds are inclusive: a stripped length of 16 or 32 passes, while 15 or
                    // 33 returns 909311.
                    len = CommonValidate.GetLength(text);
                    //[909311]标题名称长度请限制在16至32个字符之间
                    if (len > 32 || len < 16)
                    {
                        return ErrorManager.GetValidationResult(909311);
                    }



                }
                {//[909310]标题描述不能为空
                    // Uses the same empty, wildcard and stripping pipeline as the title, but with
                    // a wider length range.
                    if (CommonValidate.IsNullOrEmpty(data.DescText))
                    {
                        return ErrorManager.GetValidationResult(909310);
                    }
                    text = data.DescText;



                    ValidResult v_result2 = CommonValidate.DescWildValid(text);
                    if (v_result2 != null && v_result2.IsError)
                    {
                        return v_result2;
                    }
                    ValidResult v_result5 = CommonValidate.RegionWildValid(text);
                    if (v_result5 != null && v_result5.IsError)
                    {
                        return v_result5;
                    }
                    text = MyTools.GetStringExcludeRegion(text);
                    text = MyTools.GetStringExcludeBrackets(text);
                    text = MyTools.GetPunctuationString(text);
                    // The range is again inclusive: 16 and 136 pass, while 15 and 137 return
                    // 909312.
                    len = CommonValidate.GetLength(text);
                    //[909312]标题描述长度请限制在16至136个字符之间
                    if (len > 136 || len < 16)
                    {
                        return ErrorManager.GetValidationResult(909312);
                    }
                }
                {//[909313]美图显示域名不能为空
                    if (CommonValidate.IsNullOrEmpty(data.ShowUrl))
                    {
                        return ErrorManager.GetValidationResult(909313);
                    }
                    //[909315]美图显示域名长度请限制在36个字符以内
                    if (CommonValidate.GetLength(data.ShowUrl) > 36)
                    {
                        return ErrorManager.GetValidationResult(909315);
                    }
                    //[901877]创意展示域名不能填写 http, https, 或者www及其中大小写的任意组合

                    if (data.ShowUrl.ToLower().StartsWith("http")
                     || data.ShowUrl.ToLower().StartsWith("www")
                       )
                    {
                        return ErrorManager.GetValidationResult(901877);
                    }
                    // Runs only after the prefix test has passed. The display domain calls
                    // DomainValid with true and maps a failure to 9012002; the target URL below
                    // passes false and maps a failure to 9012003.
                    if (!CommonValidate.DomainValid(aKey, data.ShowUrl, true))
                    {
                        return ErrorManager.GetValidationResult(9012002);
                    }
                }
                {//[909314]美图链接URL不能为空
                    // Unlike the display domain, the target URL is expected to carry a scheme:
                    // CheckURLHttpHeader must pass, or 9011510 is returned. A length of 1024
                    // passes and 1025 returns 909316.
                    if (CommonValidate.IsNullOrEmpty(data.TargetUrl))
                    {
                        return ErrorManager.GetValidationResult(909314);
                    }
                    //[909316]美图链接Url长度请限制在1024个字符以内
                    if (CommonValidate.GetLength(data.TargetUrl) > 1024)
                    {
                        return ErrorManager.GetValidationResult(909316);
                    }
                    if (!CommonValidate.CheckURLHttpHeader(data.TargetUrl))
                    {
                        return ErrorManager.GetValidationResult(9011510);
                    }
                    if (!CommonValidate.DomainValid(aKey, data.TargetUrl, false))
                    {
                        return ErrorManager.GetValidationResult(9012003);
                    }
                }
                {//[909317]请提交1、2、3张图片
                    // All three images are required and all share code 909317, so the result does
                    // not say which image is missing. Only emptiness is checked, not content.
                    if (CommonValidate.IsNullOrEmpty(data.PicImg1))
                    {
                        return ErrorManager.GetValidationResult(909317);
                    }
                    if (CommonValidate.IsNullOrEmpty(data.PicImg2))
                    {
                        return ErrorManager.GetValidationResult(909317);
                    }
                    if (CommonValidate.IsNullOrEmpty(data.PicImg3))
                    {
                        return ErrorManager.GetValidationResult(909317);
                    }
                }
            }
            catch (System.Exception err)
            {
                // Any exception, including an InvalidCastException from the cast below, is
                // logged and rethrown, so the ad is not reported as valid.
                LogContext.GetLogger().Print.Error("" + err);
                throw;
            }
            // An empty result means the ad passed. It is reached when every check passes and when
            // checks are ignored.
            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// aField is matched case-sensitively against the property names in the cases below. A name
        /// with no matching case runs no check and gets the empty, passing result. Each case
        /// converts aData with MyConvert.ToString before checking it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                String text;
                int len;

                switch (aField)
                {
                    case "Title":
                        {//[909309]标题名称不能为空
                            // The value is converted before the empty check, so whatever string
                            // MyConvert.ToString produces for aData is what IsNullOrEmpty sees.
                            text = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(text))
                            {
                                return ErrorManager.GetValidationResult(909309);
                            }
                            ValidResult v_result2 = CommonValidate.DescWildValid(text);
                            if (v_result2 != null && v_result2.IsError)
                            {
                                return v_result2;
                            }
                            ValidResult v_result5 = CommonValidate.RegionWildValid(text);
                            if (v_result5 != null && v_result5.IsError)
                            {
                                return v_result5;
                            }

                            // Strips the value in the same order as the whole-object overload, so
                            // one title gives the same length in both paths.
                            text = MyTools.GetStringExcludeRegion(text);
                            text = MyTools.GetStringExcludeBrackets(text);
                            text = MyTools.GetPunctuationString(text);
                            len = CommonValidate.GetLength(text);
                            //[909311]标题名称长度请限制在16至32个字符之间
                            if (len > 32 || len < 16)
                            {
                                return ErrorManager.GetValidationResult(909311);
                            }

                        }
                        break;
                    case "DescText":
                        {//[909310]标题描述不能为空
                            text = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(text))
                            {
                                return ErrorManager.GetValidationResult(909310);
                            }
                            ValidResult v_result2 = CommonValidate.DescWildValid(text);
                            if (v_result2 != null && v_result2.IsError)
                            {
                                return v_result2;
                            }
                            ValidResult v_result5 = CommonValidate.RegionWildValid(text);
                            if (v_result5 != null && v_result5.IsError)
                            {
                                return v_result5;
                            }
                            text = MyTools.GetStringExcludeRegion(text);
                            text = MyTools.GetStringExcludeBrackets(text);
                            text = MyTools.GetPunctuationString(text);
                            // Same inclusive bounds as the whole-object description check: 16 to
                            // 136 after stripping.
                            len = CommonValidate.GetLength(text);
                            //[909312]标题描述长度请限制在16至136个字符之间
                            if (len > 136 || len < 16)
                            {
                                return ErrorManager.GetValidationResult(909312);
                            }
                        }
                        break;
                    case "ShowUrl":
                        {
                            //[909313]美图显示域名不能为空
                            text = Pro.Common.MyConvert.ToString(aData);
                            // Same sequence as the whole-object ShowUrl check: empty, raw length
                            // of at most 36, no http or www prefix in any case, then DomainValid
                            // with true.
                            if (CommonValidate.IsNullOrEmpty(text))
                            {
                                return ErrorManager.GetValidationResult(909313);
                            }
                            //[909315]美图显示域名长度请限制在36个字符以内
                            if (CommonValidate.GetLength(text) > 36)
                            {
                                return ErrorManager.GetValidationResult(909315);
                            }
                            //[901877]创意展示域名不能填写 http, https, 或者www及其中大小写的任意组合
                            if (text.ToLower().StartsWith("http")
                             || text.ToLower().StartsWith("www")
                               )
                            {
                                return ErrorManager.GetValidationResult(901877);
                            }
                            if (!CommonValidate.DomainValid(aKey, text, true))
                            {
                                return ErrorManager.GetValidationResult(9012002);
                            }
                        }
                        break;
                    case "TargetUrl":
                        {
                            //[909314]美图链接URL不能为空
                            text = Pro.Common.MyConvert.ToString(aData);
                            // Same sequence as the whole-object TargetUrl check: empty, length of
                            // at most 1024, CheckURLHttpHeader, then DomainValid with false.
                            if (CommonValidate.IsNullOrEmpty(text))
                            {
                                return ErrorManager.GetValidationResult(909314);
                            }
                            //[909316]美图链接Url长度请限制在1024个字符以内
                            if (CommonValidate.GetLength(text) > 1024)
                            {
                                return ErrorManager.GetValidationResult(909316);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(text))
                            {
                                return ErrorManager.GetValidationResult(9011510);
                            }
                            if (!CommonValidate.DomainValid(aKey, text, false))
                            {
                                return ErrorManager.GetValidationResult(9012003);
                            }
                        }
                        break;
                    case "PicImg1":
                        {//[909317]请提交1、2、3张图片

                            // Each image field is checked on its own here. Passing PicImg1 does
                            // not mean the other two were supplied; only the whole-object overload
                            // requires all three together.
                            text = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(text))
                            {
                                return ErrorManager.GetValidationResult(909317);
                            }
                        }
                        break;
                    case "PicImg2":
                        {//[909317]请提交1、2、3张图片

                            text = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(text))
                            {
                                return ErrorManager.GetValidationResult(909317);
                            }
                        }
                        break;
                    case "PicImg3":
                        {//[909317]请提交1、2、3张图片

                            text = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(text))
                            {
                                return ErrorManager.GetValidationResult(909317);
                            }

                        }
                        break;

                }
            }
            catch (System.Exception err)
            {
                // As in the other overload, a failure is logged and rethrown.
                LogContext.GetLogger().Print.Error("" + err);
                throw;
            }
            // Reached when the named field passed its checks or when aField matched no case.
            return ErrorManager.GetValidationResult();
        }
    }

}
