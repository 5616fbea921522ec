/*
 * Checks an MSeniorTagText record against length, wildcard and URL rules and returns a
 * ValidResult, either for the whole record or for one named field. Both Validate overloads return
 * success at once when EditorConfig.IgnoreValidate is 1; otherwise they run their checks in a
 * fixed order and return the first failure found. The same rules appear in both: Title and
 * DescText are measured only after region-wrapped wildcards, bracketed text and punctuation
 * handling are applied, the URL fields get length, prefix or header, and DomainValid checks with
 * aKey, and tag headings and texts have fixed length ranges. Exceptions are logged and rethrown,
 * and a rule changed in one overload has to be changed in the other for the two to agree.
 */
using System;
using System.Runtime.CompilerServices;
using log4net;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Pro.Common;

namespace Editor.BLL.Validate.Template
{
	/// <summary>
	/// SeniorTagText验证通用类
	/// </summary>
	public class SeniorTagTextValidate
	{
        #region 属性判断是否不为空

        /// <summary>
        /// 业务验证
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, MSeniorTagText aData) 
        {
            // Any exception raised by a check is logged and rethrown, so a failing check is not
            // reported as a pass.
            try
            {
                // When the switch is 1 nothing in aData is read, so the record passes without a
                // single field check, even one that would fail every rule below.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // s and len are reused for each field in turn, so each block must assign them
                // before reading them.
                string s; int len;

                // Presence is checked first, so an empty Title yields 909214 and never reaches the
                // wildcard checks.
                if (CommonValidate.IsNullOrEmpty(aData.Title))
                {
                    return ErrorManager.GetValidationResult(909214);
                }
                s = aData.Title;
                // 不允许含有描述性通配符
                ValidResult result1 = CommonValidate.DescWildValid(s);
                // A null result from DescWildValid counts as a pass; only a result whose IsError
                // is set stops validation and is returned to the caller unchanged.
                if (result1 != null && result1.IsError)
                {
                    return result1;
                }
                // 不允许某些区域下描述性通配符
                ValidResult result2 = CommonValidate.RegionWildValid(s);
                // RegionWildValid runs on the raw title, before any stripping, so wildcards inside
                // regions are still visible to it.
                if (result2 != null && result2.IsError)
                {
                    return result2;
                }
                // 从原始字符串中，剔除掉已被区域名包围了的通配符，即区域名以外的文本
                s = MyTools.GetStringExcludeRegion(s);
                // 从原始字符串中，剔除掉带括号的英文字符串，即区域名、符号句段或带括号短语以外的文本
                s = MyTools.GetStringExcludeBrackets(s);
                // The length limit applies to the string left after GetStringExcludeRegion,
                // GetStringExcludeBrackets and GetPunctuationString, not to the raw title, so
                // parts removed by those steps do not count toward the limit.
                s = MyTools.GetPunctuationString(s);
                len = CommonValidate.GetLength(s);
                // The accepted range is 16 to 70 inclusive: a measured length of 16 or 70 passes,
                // while 15 or 71 returns 909215.
                if (len > 70 || len < 16)
                {
                    return ErrorManager.GetValidationResult(909215);
                }

                // DescText runs through the same presence, wildcard and stripping steps as Title,
                // with its own error codes and a wider upper bound.
                if (CommonValidate.IsNullOrEmpty(aData.DescText))
                {
                    return ErrorManager.GetValidationResult(909216);
                }
                s = aData.DescText;
                // 不允许含有描述性通配符
                result1 = CommonValidate.DescWildValid(s);
                if (result1 != null && result1.IsError)
                {
                    return result1;
                }
                // 不允许某些区域下描述性通配符
                result2 = CommonValidate.RegionWildValid(s);
                if (result2 != null && result2.IsError)
                {
                    return result2;
                }
                // 从原始字符串中，剔除掉已被区域名包围了的通配符，即区域名以外的文本
                s = MyTools.GetStringExcludeRegion(s);
                // 从原始字符串中，剔除掉带括号的英文字符串，即区域名、符号句段或带括号短语以外的文本
                s = MyTools.GetStringExcludeBrackets(s);
                s = MyTools.GetPunctuationString(s);
                len = CommonValidate.GetLength(s);
                // The accepted range is 16 to 136 inclusive: 136 passes and 137 returns 909217,
                // and the lower bound is the same as for Title.
                if (len > 136 || len < 16)
                {
                    return ErrorManager.GetValidationResult(909217);
                }

                // ShowUrl is the displayed address; unlike the texts above, its length is measured
                // on the raw value with no stripping.
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(909218);
                }
                // 36 is the inclusive maximum: a 36-length value continues and 37 returns 909220.
                if (CommonValidate.GetLength(aData.ShowUrl) > 36)
                {
                    return ErrorManager.GetValidationResult(909220);
                }
                if (aData.ShowUrl.ToLower().StartsWith("http")
                    || aData.ShowUrl.ToLower().StartsWith("www"))
                {
                    return ErrorManager.GetValidationResult(901877);
                }
                // ShowUrl is the only field that passes true to DomainValid; TargetUrl and the
                // three ProUrl fields pass false, and aKey is handed through unchanged.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                {
                    return ErrorManager.GetValidationResult(9012002);
                }

                // Unlike ShowUrl, TargetUrl may be up to 1024 long and must pass
                // CheckURLHttpHeader rather than being barred from starting with http.
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(909219);
                }
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(909221);
                }
                // The header check runs before DomainValid, so a value that fails both reports
                // 9011510, not 9012003.
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
                {
                    return ErrorManager.GetValidationResult(9012003);
                }

                // The three tag groups are checked in order, heading, text and then URL for group
                // 1 before anything in group 2, so the first failing group decides the result.
                if (CommonValidate.IsNullOrEmpty(aData.Tag1H1))
                {
                    return ErrorManager.GetValidationResult(909222);
                }
                // The heading must measure 4 to 8 inclusive; a length of 3 and a length of 9 both
                // return 909224, so the code does not tell too short from too long.
                if (CommonValidate.GetLength(aData.Tag1H1) > 8)
                {
                    return ErrorManager.GetValidationResult(909224);
                }
                if (CommonValidate.GetLength(aData.Tag1H1) < 4)
                {
                    return ErrorManager.GetValidationResult(909224);
                }
                if (CommonValidate.IsNullOrEmpty(aData.Text1))
                {
                    return ErrorManager.GetValidationResult(909223);
                }
                len = CommonValidate.GetLength(aData.Text1);
                // The text range is 24 to 48 inclusive, measured on the raw value without the
                // stripping used for Title and DescText; 23 or 49 returns 909225.
                if (len > 48 || len < 24)
                {
                    return ErrorManager.GetValidationResult(909225);
                }
                // Every size failure of ProUrl1, whether empty, shorter than 1 or over 1024, maps
                // to the same code 909226.
                if (CommonValidate.IsNullOrEmpty(aData.ProUrl1))
                {
                    return ErrorManager.GetValidationResult(909226);
                }
                if (CommonValidate.GetLength(aData.ProUrl1) < 1)
                {
                    return ErrorManager.GetValidationResult(909226);
                }
                if (CommonValidate.GetLength(aData.ProUrl1) > 1024)
                {
                    return ErrorManager.GetValidationResult(909226);
                }
                // Header and domain checks reuse the TargetUrl codes 9011510 and 9012003, so a
                // failure here cannot be told apart from a TargetUrl failure by code alone.
                if (!CommonValidate.CheckURLHttpHeader(aData.ProUrl1))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.ProUrl1, false))
                {
                    return ErrorManager.GetValidationResult(9012003);
                }
                // Group 2 repeats the group 1 rules with the same error codes, so 909222 to 909226
                // do not identify which group failed.
                if (CommonValidate.IsNullOrEmpty(aData.Tag2H1))
                {
                    return ErrorManager.GetValidationResult(909222);
                }
                if (CommonValidate.GetLength(aData.Tag2H1) > 8)
                {
                    return ErrorManager.GetValidationResult(909224);
                }
                if (CommonValidate.GetLength(aData.Tag2H1) < 4)
                {
                    return ErrorManager.GetValidationResult(909224);
                }
                if (CommonValidate.IsNullOrEmpty(aData.Text2))
                {
                    return ErrorManager.GetValidationResult(909223);
                }
                len = CommonValidate.GetLength(aData.Text2);
                if (len > 48 || len < 24)
                {
                    return ErrorManager.GetValidationResult(909225);
                }
                if (CommonValidate.IsNullOrEmpty(aData.ProUrl2))
                {
                    return ErrorManager.GetValidationResult(909226);
                }
                if (CommonValidate.GetLength(aData.ProUrl2) < 1)
                {
                    return ErrorManager.GetValidationResult(909226);
                }
                if (CommonValidate.GetLength(aData.ProUrl2) > 1024)
                {
                    return ErrorManager.GetValidationResult(909226);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.ProUrl2))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.ProUrl2, false))
                {
                    return ErrorManager.GetValidationResult(9012003);
                }
                // Group 3 follows the same rules again; all three groups are required, not
                // optional.
                if (CommonValidate.IsNullOrEmpty(aData.Tag3H1))
                {
                    return ErrorManager.GetValidationResult(909222);
                }
                if (CommonValidate.GetLength(aData.Tag3H1) > 8)
                {
                    return ErrorManager.GetValidationResult(909224);
                }
                if (CommonValidate.GetLength(aData.Tag3H1) < 4)
                {
                    return ErrorManager.GetValidationResult(909224);
                }
                if (CommonValidate.IsNullOrEmpty(aData.Text3))
                {
                    return ErrorManager.GetValidationResult(909223);
                }
                len = CommonValidate.GetLength(aData.Text3);
                if (len > 48 || len < 24)
                {
                    return ErrorManager.GetValidationResult(909225);
                }
                if (CommonValidate.IsNullOrEmpty(aData.ProUrl3))
                {
                    return ErrorManager.GetValidationResult(909226);
                }
                if (CommonValidate.GetLength(aData.ProUrl3) < 1)
                {
                    return ErrorManager.GetValidationResult(909226);
                }
                if (CommonValidate.GetLength(aData.ProUrl3) > 1024)
                {
                    return ErrorManager.GetValidationResult(909226);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.ProUrl3))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.ProUrl3, false))
                {
                    return ErrorManager.GetValidationResult(9012003);
                }

                // PicImg is only checked for presence; its content is not inspected.
                if (CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    return ErrorManager.GetValidationResult(909227);
                }

            }
            catch (Exception e)
            {
                // The logger is fetched only on the failure path, and the msg38158 prefix
                // distinguishes this overload's log entries from the field overload's msg38159.
                var log = App.Logging.LogContext.GetLogger().Print;
                log.Error(msg.msg38158 + e);
                // A bare throw rethrows the original exception with its stack trace, so callers
                // see the real failure after it has been logged.
                throw;
            }

            // Success is returned only when every check passes.
            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 属性验证
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, object aData, string aField) 
        {
            // As in the whole-object check, an exception is logged and then rethrown.
            try
            {
                // The same global switch as the whole-record overload: when it is 1 the field name
                // and value are never examined.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                ValidResult validResult;
                string str; int num; string s2;
                // A null aField becomes the empty string so the Equals calls in the case guards
                // have a non-null target; the empty string matches no case and ends in success.
                switch (aField ?? string.Empty) 
                {
                    // Field names are matched with string.Equals against nameof, which is ordinal
                    // and case-sensitive, so "title" matches no case and is reported as valid.
                    case var value when value.Equals(nameof(MSeniorTagText.Title)):
                        // aData is the raw field value, not the record, and is converted with
                        // MyConvert.ToString before every check.
                        s2 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(s2))
                        {
                            return ErrorManager.GetValidationResult(909214);
                        }
                        str = s2;
                        // 不允许含有描述性通配符
                        validResult = CommonValidate.DescWildValid(str);
                        if (validResult != null && validResult.IsError)
                        {
                            return validResult;
                        }
                        // 不允许某些区域下描述性通配符
                        ValidResult result2 = CommonValidate.RegionWildValid(str);
                        if (result2 != null && result2.IsError)
                        {
                            return result2;
                        }
                        // 从原始字符串中，剔除掉已被区域名包围了的通配符，即区域名以外的文本
                        str = MyTools.GetStringExcludeRegion(str);
                        // 从原始字符串中，剔除掉带括号的英文字符串，即区域名、符号句段或带括号短语以外的文本
                        str = MyTools.GetStringExcludeBrackets(str);
                        str = MyTools.GetPunctuationString(str);
                        num = CommonValidate.GetLength(str);
                        // The same inclusive 16 to 70 range as in the whole-record overload,
                        // applied after the same stripping steps.
                        if (num > 70 || num < 16)
                        {
                            return ErrorManager.GetValidationResult(909215);
                        }
                        break;
                    // DescText mirrors the record overload's rules, with 16 to 136 measured after
                    // stripping.
                    case var value when value.Equals(nameof(MSeniorTagText.DescText)):
                        string s9 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(s9))
                        {
                            return ErrorManager.GetValidationResult(909216);
                        }
                        string str9;
                        str9 = s9;
                        // 不允许含有描述性通配符
                        ValidResult result9 = CommonValidate.DescWildValid(str9);
                        if (result9 != null && result9.IsError)
                        {
                            return result9;
                        }
                        // 不允许某些区域下描述性通配符
                        ValidResult result9b = CommonValidate.RegionWildValid(str9);
                        if (result9b != null && result9b.IsError)
                        {
                            return result9b;
                        }
                        // 从原始字符串中，剔除掉已被区域名包围了的通配符，即区域名以外的文本
                        str9 = MyTools.GetStringExcludeRegion(str9);
                        // 从原始字符串中，剔除掉带括号的英文字符串，即区域名、符号句段或带括号短语以外的文本
                        str9 = MyTools.GetStringExcludeBrackets(str9);
                        str9 = MyTools.GetPunctuationString(str9);
                        num = CommonValidate.GetLength(str9);
                        if (num > 136 || num < 16)
                        {
                            return ErrorManager.GetValidationResult(909217);
                        }
                        break;
                    // ShowUrl keeps the 36 limit, the rejection of an http or www prefix, and
                    // DomainValid with true.
                    case var value when value.Equals(nameof(MSeniorTagText.ShowUrl)):
                        string s2i = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(s2i))
                        {
                            return ErrorManager.GetValidationResult(909218);
                        }
                        if (CommonValidate.GetLength(s2i) > 36)
                        {
                            return ErrorManager.GetValidationResult(909220);
                        }
                        if (s2i.ToLower().StartsWith("http")
                            || s2i.ToLower().StartsWith("www"))
                        {
                            return ErrorManager.GetValidationResult(901877);
                        }
                        if (!CommonValidate.DomainValid(aKey, s2i, true))
                        {
                            return ErrorManager.GetValidationResult(9012002);
                        }
                        break;
                    // TargetUrl keeps the 1024 limit, the header check and DomainValid with false,
                    // in the same order as the whole-record overload.
                    case var value when value.Equals(nameof(MSeniorTagText.TargetUrl)):
                        string s3 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(s3))
                        {
                            return ErrorManager.GetValidationResult(909219);
                        }
                        if (CommonValidate.GetLength(s3) > 1024)
                        {
                            return ErrorManager.GetValidationResult(909221);
                        }
                        if (!CommonValidate.CheckURLHttpHeader(s3))
                        {
                            return ErrorManager.GetValidationResult(9011510);
                        }
                        if (!CommonValidate.DomainValid(aKey, s3, false))
                        {
                            return ErrorManager.GetValidationResult(9012003);
                        }
                        break;
                    // The three heading names share one body through stacked case labels, so a
                    // rule changed here applies to all three headings at once.
                    case var value when value.Equals(nameof(MSeniorTagText.Tag1H1)):
                    case var value1 when value1.Equals(nameof(MSeniorTagText.Tag2H1)):
                    case var value2 when value2.Equals(nameof(MSeniorTagText.Tag3H1)):
                        string s4 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(s4))
                        {
                            return ErrorManager.GetValidationResult(909222);
                        }
                        // As in the record overload, a heading of length 3 or 9 returns 909224,
                        // while 4 to 8 passes.
                        if (CommonValidate.GetLength(s4) > 8)
                        {
                            return ErrorManager.GetValidationResult(909224);
                        }
                        if (CommonValidate.GetLength(s4) < 4)
                        {
                            return ErrorManager.GetValidationResult(909224);
                        }
                        break;
                    // Text1, Text2 and Text3 share the inclusive 24 to 48 range, measured on the
                    // unstripped value.
                    case var value when value.Equals(nameof(MSeniorTagText.Text1)):
                    case var value3 when value3.Equals(nameof(MSeniorTagText.Text2)):
                    case var value4 when value4.Equals(nameof(MSeniorTagText.Text3)):
                        string s5 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(s5))
                        {
                            return ErrorManager.GetValidationResult(909223);
                        }
                        int len = CommonValidate.GetLength(s5);
                        if (len > 48 || len < 24)
                        {
                            return ErrorManager.GetValidationResult(909225);
                        }
                        break;
                    // The three promotion URLs share one body; size failures give 909226, header
                    // failures 9011510 and domain failures 9012003.
                    case var value when value.Equals(nameof(MSeniorTagText.ProUrl1)):
                    case var value5 when value5.Equals(nameof(MSeniorTagText.ProUrl2)):
                    case var value6 when value6.Equals(nameof(MSeniorTagText.ProUrl3)):
                        string s6 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(s6))
                        {
                            return ErrorManager.GetValidationResult(909226);
                        }
                        if (CommonValidate.GetLength(s6) < 1)
                        {
                            return ErrorManager.GetValidationResult(909226);
                        }
                        if (CommonValidate.GetLength(s6) > 1024)
                        {
                            return ErrorManager.GetValidationResult(909226);
                        }
                        if (!CommonValidate.CheckURLHttpHeader(s6))
                        {
                            return ErrorManager.GetValidationResult(9011510);
                        }
                        if (!CommonValidate.DomainValid(aKey, s6, false))
                        {
                            return ErrorManager.GetValidationResult(9012003);
                        }
                        break;
                    // PicImg is only required to be non-empty, matching the final check of the
                    // record overload.
                    case var value when value.Equals(nameof(MSeniorTagText.PicImg)):
                        string s7 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(s7))
                        {
                            return ErrorManager.GetValidationResult(909227);
                        }
                        break;

                }
            }
            catch (Exception e)
            {
                // The msg38159 prefix marks this entry as coming from the field overload before
                // the exception is rethrown.
                var log = App.Logging.LogContext.GetLogger().Print;
                log.Error(msg.msg38159 + e);
                throw;
            }

            // A field that passes and an unknown field name both end here with a success result.
            return ErrorManager.GetValidationResult();
        }

        #endregion
    }
}
