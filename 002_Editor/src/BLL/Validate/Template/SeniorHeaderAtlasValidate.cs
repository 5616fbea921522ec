/*
 * Validates a SeniorHeaderAtlas creative, either as a whole typed model or one named field at a
 * time, and returns a ValidResult built by ErrorManager. Both overloads apply the same rules. The
 * title and description go through the CommonValidate wildcard helpers and then a length range
 * measured after stripping. The show and target URLs are checked for length, scheme and domain,
 * the three short texts for length, and the three images for presence. Checks run in a fixed
 * order, the first failure is returned, and a config switch skips everything.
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
    /// SeniorHeaderAtlas模版数据验证
    /// </summary>
    public class SeniorHeaderAtlasValidate
    {
        #region 模版数据验证

        /// <summary>
        /// 模版数据验证
        /// </summary>
        /// <param name="aKey">验证所需的Key</param>
        public static ValidResult Validate(DBKey aKey, MSeniorHeaderAtlas aData)
        {
            // Any exception thrown by a check is logged and rethrown, so the creative does not
            // pass as valid.
            try
            {
                // Checked before aData is read, so a value of 1 returns success even for a null
                // aData. With any other value, a null aData throws a NullReferenceException at the
                // title access, which the catch below logs and rethrows.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult(Err.None);
                }

                //标题
                if (string.IsNullOrEmpty(aData.Title))
                {
                    return ErrorManager.GetValidationResult(Err.D2022011);
                }
                // A local copy that the transforms below reassign. The Title property itself keeps
                // its original text.
                var titleValue= aData.Title;
                // Both wildcard checks run on the raw title, before any stripping, so they see the
                // text as entered. A null result from either helper counts as a pass. Only a
                // non-null result with IsError set stops validation, and it is returned unchanged.
                var result = CommonValidate.DescWildValid(titleValue);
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
                // The three transforms run in this order and only feed the length measurement
                // below. The checks above and the stored data are unaffected by them.
                titleValue = titleValue.GetStringExcludeRegion();
                titleValue = titleValue.GetStringExcludeBrackets();
                titleValue = titleValue.GetPunctuationString();
                int num2 = CommonValidate.GetLength(titleValue);
                // The range is inclusive on the measured length: 15 returns C909250, 16 and 32
                // pass, and 33 fails.
                if (num2 < 16 || num2 > 32)
                {
                    return ErrorManager.GetValidationResult(Err.C909250);
                }


                //描述文本
                if (string.IsNullOrEmpty(aData.DescText))
                {
                    return ErrorManager.GetValidationResult(Err.D2022012);
                }
                var desc = aData.DescText;
                // The description follows the same sequence as the title: wildcard checks on the
                // raw text, then the same three transforms before it is measured.
                result = CommonValidate.DescWildValid(desc);
                if (result != null && result.IsError)
                {
                    return result;
                }
                result = CommonValidate.RegionWildValid(desc);
                if (result != null && result.IsError)
                {
                    return result;
                }
                desc = desc.GetStringExcludeRegion();
                desc = desc.GetStringExcludeBrackets();
                desc = desc.GetPunctuationString();
                int _num2 = CommonValidate.GetLength(desc);
                // This range is wider than the title's: a measured length of 16 through 136
                // passes, while 15 or 137 returns C909251.
                if (_num2 < 16 || _num2 > 136)
                {
                    return ErrorManager.GetValidationResult(Err.C909251);
                }


                //展示URL
                if (string.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(Err.D2022008);
                }
                // The limit of 36 is measured on the raw show URL, before the scheme test. An
                // over-long value therefore reports C1005048 even if it also starts with a scheme.
                if (CommonValidate.GetLength(aData.ShowUrl) > 36)
                {
                    return ErrorManager.GetValidationResult(Err.C1005048);
                }
                if (aData.ShowUrl.ToLower().StartsWith("http:") || aData.ShowUrl.ToLower().StartsWith("https:"))
                {
                    return ErrorManager.GetValidationResult(Err.C901877);
                }
                // DomainValid is called with true here but without a third argument for the target
                // URL, so the two URLs go through the same helper in different modes, both keyed
                // by aKey.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl,true))
                {
                    return ErrorManager.GetValidationResult(Err.C1005049);
                }


                //目标URL
                if (string.IsNullOrEmpty(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(Err.D2022009);
                }
                // The upper bound is inclusive: 1024 passes and 1025 returns C1005054. Unlike the
                // show URL, the target URL must then pass CheckURLHttpHeader rather than being
                // refused for having a scheme.
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(Err.C1005054);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(Err.C2022009);
                }
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(Err.C1005055);
                }

                //标题1
                if (CommonValidate.IsNullOrEmpty(aData.Text1))
                {
                    return ErrorManager.GetValidationResult(Err.C909256);
                }
                // No stripping is done here; the length is measured on the raw text. 4 through 12
                // inclusive passes, and 3 or 13 fails.
                var num = CommonValidate.GetLength(aData.Text1);
                if (num < 4 || num > 12)
                {
                    return ErrorManager.GetValidationResult(Err.C909255);
                }
                //标题2
                if (CommonValidate.IsNullOrEmpty(aData.Text2))
                {
                    return ErrorManager.GetValidationResult(Err.C909256);
                }
                num = CommonValidate.GetLength(aData.Text2);
                if (num < 4 || num > 12)
                {
                    return ErrorManager.GetValidationResult(Err.C909255);
                }

                //标题3
                if (CommonValidate.IsNullOrEmpty(aData.Text3))
                {
                    return ErrorManager.GetValidationResult(Err.C909256);
                }
                num = CommonValidate.GetLength(aData.Text3);
                if (num < 4 || num > 12)
                {
                    return ErrorManager.GetValidationResult(Err.C909255);
                }

                //图片1
                if (string.IsNullOrEmpty(aData.PicImg1))
                {
                    return ErrorManager.GetValidationResult(Err.C909257);
                }

                //图片2
                if (string.IsNullOrEmpty(aData.PicImg2))
                {
                    return ErrorManager.GetValidationResult(Err.C909257);
                }

                //图片3
                if (string.IsNullOrEmpty(aData.PicImg3))
                {
                    return ErrorManager.GetValidationResult(Err.C909257);
                }
            }
            catch (Exception exp)
            {
                LogContext.GetLogger().Print.Error(exp);
                throw;
            }

            // This result is reached only when every check has passed.
            return ErrorManager.GetValidationResult(Err.None);
        }

        /// <summary>
        /// 模版数据验证
        /// </summary>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            // Validates one field named by aField. The value arrives untyped and each case
            // converts it with MyConvert.ToString. Each case mirrors the matching block of the
            // whole-creative overload, with the same limits and error codes.
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult(Err.None);
                }

                // A C# string switch is case-sensitive, so aField must match exactly: "Title" is
                // handled but "title" is not. The case labels follow the model's property names.
                switch (aField)
                {
                    //标题
                    case "Title":
                        // The converted value must be a non-empty string to reach the wildcard
                        // checks. Otherwise D2022011 is returned, as in the whole-creative path.
                        var value = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(value))
                        {
                            return ErrorManager.GetValidationResult(Err.D2022011);
                        }

                        ValidResult result = CommonValidate.DescWildValid(value);
                        if (result != null && result.IsError)
                        {
                            return result;
                        }
                        result = CommonValidate.RegionWildValid(value);
                        if (result != null && result.IsError)
                        {
                            return result;
                        }
                        int num2;
                        // The transforms run in the same order as in the whole overload, so both
                        // paths measure the same length for the same title.
                        value = value.GetStringExcludeRegion();
                        value = value.GetStringExcludeBrackets();
                        value = value.GetPunctuationString();
                        num2 = CommonValidate.GetLength(value);
                        if (num2 < 16 || num2 > 32)
                        {
                            return ErrorManager.GetValidationResult(Err.C909250);
                        }
                        break;

                    //描述文本
                    case "DescText":
                        var desc = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(desc))
                        {
                            return ErrorManager.GetValidationResult(Err.D2022012);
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

                        int num;
                        desc = desc.GetStringExcludeRegion();
                        desc = desc.GetStringExcludeBrackets();
                        desc = desc.GetPunctuationString();
                        num = CommonValidate.GetLength(desc);
                        if (num < 16 || num > 136)
                        {
                            return ErrorManager.GetValidationResult(Err.C909251);
                        }
                        break;

                    //展示URL
                    case "ShowUrl":
                        var showUrl = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(showUrl))
                        {
                            return ErrorManager.GetValidationResult(Err.D2022008);
                        }
                        if (CommonValidate.GetLength(showUrl) > 36)
                        {
                            return ErrorManager.GetValidationResult(Err.C1005048);
                        }
                        if (showUrl.ToLower().StartsWith("http:") || showUrl.ToLower().StartsWith("https:"))
                        {
                            return ErrorManager.GetValidationResult(Err.C901877);
                        }
                        if (!CommonValidate.DomainValid(aKey, showUrl, true))
                        {
                            return ErrorManager.GetValidationResult(Err.C1005049);
                        }
                        break;

                    //目标URL
                    case "TargetUrl":
                        var visitUrl = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(visitUrl))
                        {
                            return ErrorManager.GetValidationResult(Err.D2022009);
                        }
                        if (CommonValidate.GetLength(visitUrl) > 1024)
                        {
                            return ErrorManager.GetValidationResult(Err.C1005054);
                        }
                        if (!CommonValidate.CheckURLHttpHeader(visitUrl))
                        {
                            return ErrorManager.GetValidationResult(Err.C2022009);
                        }
                        if (!CommonValidate.DomainValid(aKey, visitUrl))
                        {
                            return ErrorManager.GetValidationResult(Err.C1005055);
                        }
                        break;
                    //标题1
                    case "Text1":
                        // Each TextN case checks only its own value, so a field-level call reports
                        // the shared C909256 or C909255 codes for that one field alone.
                        var text1 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(text1))
                        {
                            return ErrorManager.GetValidationResult(Err.C909256);
                        }
                        var num1 = CommonValidate.GetLength(text1);
                        if (num1 < 4 || num1 > 12)
                        {
                            return ErrorManager.GetValidationResult(Err.C909255);
                        }
                        break;

                    //标题2
                    case "Text2":
                        var text2 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(text2))
                        {
                            return ErrorManager.GetValidationResult(Err.C909256);
                        }
                        var len2 = CommonValidate.GetLength(text2);
                        if (len2 < 4 || len2 > 12)
                        {
                            return ErrorManager.GetValidationResult(Err.C909255);
                        }

                        break;
                    //标题3
                    case "Text3":
                        var text3 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(text3))
                        {
                            return ErrorManager.GetValidationResult(Err.C909256);
                        }
                        var num3 = CommonValidate.GetLength(text3);
                        if (num3 < 4 || num3 > 12)
                        {
                            return ErrorManager.GetValidationResult(Err.C909255);
                        }
                        break;
                    //图片1
                    case "PicImg1":
                        var PicImg1 = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(PicImg1))
                        {
                            return ErrorManager.GetValidationResult(Err.C909257);
                        }

                        break;
                    //图片2
                    case "PicImg2":
                        var PicImg2 = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(PicImg2))
                        {
                            return ErrorManager.GetValidationResult(Err.C909257);
                        }

                        break;
                    //图片3
                    case "PicImg3":
                        var PicImg3 = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(PicImg3))
                        {
                            return ErrorManager.GetValidationResult(Err.C909257);
                        }

                        break;
                    // Any aField not listed, including null or a differently cased name, falls
                    // through to here, and the method returns Err.None as if the field were valid.
                    default:
                        break;
                }
            }
            catch (Exception exp)
            {
                // The field name prefix in this log message identifies the template. The exception
                // is rethrown.
                LogContext.GetLogger().Print.Error("SeniorHeaderAtlas字段级数据校验异常," + exp);
                // Rethrowing with a bare throw keeps the original stack trace for callers after
                // the message is logged.
                throw;
            }

            return ErrorManager.GetValidationResult(Err.None);
        }


        #endregion
    }
}
