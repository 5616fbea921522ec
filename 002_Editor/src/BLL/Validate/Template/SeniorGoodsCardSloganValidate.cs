/*
 * Checks the fields of a senior goods card slogan against presence, length and URL rules, and
 * returns a ValidResult from ErrorManager that carries the numeric code of the first rule broken.
 * One static Validate checks a whole record in a fixed order. The other checks one named field's
 * value, and each field's rules and error codes are the same in both, so a rule changed in one
 * method has to be changed in the other. Both first read the shared EditorConfig.IgnoreValidate
 * setting and skip every check when it is 1. Any exception is logged and rethrown rather than
 * turned into a result.
 */
using App.Logging;
using Editor.Domain.Error;
using Pro.Common;
using System;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
namespace Editor.BLL.Validate.Template
{
    /// <summary>
    /// Validate的作用是连接具体修改的实体类属性与修改的值
    /// </summary>
    public class SeniorGoodsCardSloganValidate
    {
        /// <summary>
        /// 实体类校验
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, MSeniorGoodsCardSlogan aData)
        {
            // Each check returns as soon as its rule fails, so only the first broken rule in this
            // order is reported; for example, a record with an empty ShowUrl and an empty
            // ProTitle1 yields 9012008 and never 909274.
            try
            {
                // When the setting is 1 the record is accepted without reading aData at all, even
                // if it is null; the result is the same call that is returned at the end when
                // every check passes.
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                    return ErrorManager.GetValidationResult();
                // Holds the title while it passes through the wildcard checks and the MyTools
                // cleaning steps.
                string temp_string;
                // Reused for every length check below, and overwritten each time before it is
                // compared.
                int temp_len;
                // aData is cast to JW_SeniorGoodsCardSlogan at every field access. Another
                // MSeniorGoodsCardSlogan type makes the cast throw InvalidCastException, and a
                // null aData throws NullReferenceException here; both reach the catch block. An
                // empty title is rejected first, so the wildcard checks never receive null.
                if (((JW_SeniorGoodsCardSlogan)aData).Title == null || ((JW_SeniorGoodsCardSlogan)aData).Title.Length == 0)
                    return ErrorManager.GetValidationResult(9012011);
                // The raw title goes to both wildcard checks before any stripping, so wildcards
                // are still seen even when they sit inside region marks or brackets that the later
                // steps remove.
                temp_string = ((JW_SeniorGoodsCardSlogan)aData).Title;
                //1、替换描述中的通配符，禁止使用%d等通配符
                ValidResult valid = CommonValidate.DescWildValid(temp_string);
                // A null result from the wildcard check counts as a pass; only a non-null result
                // flagged IsError is returned, and it is returned as it is, with its own error.
                if (valid != null && valid.IsError)
                    return valid;
                //1.1、替换描述中的地域通配符
                valid = CommonValidate.RegionWildValid(temp_string);
                // The three MyTools calls that follow each replace the previous value, so the
                // length is taken after all three passes. The cleaned length must be from 16 to 32
                // inclusive: a cleaned length of 15 or 33 returns 909273, while 16 and 32 pass.
                if (valid != null && valid.IsError)
                    return valid;
                //2、替换描述中的地域标记，诸如：*地区名*
                temp_string = MyTools.GetStringExcludeRegion(temp_string);
                //3、替换描述中的符号，诸如：[一二三]
                temp_string = MyTools.GetStringExcludeBrackets(temp_string);
                //4、替换描述中的符号
                temp_string = MyTools.GetPunctuationString(temp_string);
                //5、取描述字符串长度
                temp_len = CommonValidate.GetLength(temp_string);
                //6、描述标准校验
                if (16 > temp_len || 32 < temp_len)
                    return ErrorManager.GetValidationResult(909273);
                // ShowUrl is checked only after the title has passed, and its checks run on the
                // raw string with no MyTools cleaning.
                if (((JW_SeniorGoodsCardSlogan)aData).ShowUrl == null || ((JW_SeniorGoodsCardSlogan)aData).ShowUrl.Length == 0)
                    return ErrorManager.GetValidationResult(9012008);
                // A length up to 36 passes and 37 returns 1410, measured with the same GetLength
                // used for the title.
                if (CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ShowUrl) > 36)
                    return ErrorManager.GetValidationResult(1410);
                if (((JW_SeniorGoodsCardSlogan)aData).ShowUrl.ToLower().StartsWith("http") || ((JW_SeniorGoodsCardSlogan)aData).ShowUrl.ToLower().StartsWith("https"))
                    return ErrorManager.GetValidationResult(901877);
                // ShowUrl is the only URL given to DomainValid with the third argument true; every
                // other URL passes false. A 1411 therefore means the value already passed the
                // empty, length and scheme checks.
                if (!CommonValidate.DomainValid(aKey, ((JW_SeniorGoodsCardSlogan)aData).ShowUrl, true))
                    return ErrorManager.GetValidationResult(1411);
                // TargetUrl follows the same order as the product URLs below: presence, then
                // length, then header, then domain.
                if (((JW_SeniorGoodsCardSlogan)aData).TargetUrl == null || ((JW_SeniorGoodsCardSlogan)aData).TargetUrl.Length == 0)
                    return ErrorManager.GetValidationResult(9012009);
                // Up to 1024 passes; a length of 1025 returns 1415.
                if (CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).TargetUrl) > 1024)
                    return ErrorManager.GetValidationResult(1415);
                // Unlike ShowUrl, the target must pass the header check, and failing it returns
                // 9011510 before the domain is looked at.
                if (!CommonValidate.CheckURLHttpHeader(((JW_SeniorGoodsCardSlogan)aData).TargetUrl))
                    return ErrorManager.GetValidationResult(9011510);
                // DomainValid gets aKey and the flag false here, the same call the per-field
                // TargetUrl case makes.
                if (CommonValidate.DomainValid(aKey, ((JW_SeniorGoodsCardSlogan)aData).TargetUrl, false) == false)
                    return ErrorManager.GetValidationResult(1416);
                // Product 1 is checked in full before product 2, and the two products use the same
                // error codes for matching fields, so a 909274 does not by itself tell which
                // product's title is missing.
                if (((JW_SeniorGoodsCardSlogan)aData).ProTitle1 == null || ((JW_SeniorGoodsCardSlogan)aData).ProTitle1.Length == 0)
                    return ErrorManager.GetValidationResult(909274);
                // Product text fields are measured raw with GetLength; unlike the title, they skip
                // the wildcard checks and MyTools cleaning.
                temp_len = CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ProTitle1);
                // Allowed range is 4 to 36 inclusive; for example a length of 3 or 37 returns
                // 909275.
                if (4 > temp_len || 36 < temp_len)
                    return ErrorManager.GetValidationResult(909275);
                if (((JW_SeniorGoodsCardSlogan)aData).ProDesc1 == null || ((JW_SeniorGoodsCardSlogan)aData).ProDesc1.Length == 0)
                    return ErrorManager.GetValidationResult(909276);
                // Description length is taken the same way as the title length above.
                temp_len = CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ProDesc1);
                // Allowed range is 8 to 32 inclusive; a length of 7 returns 909277.
                if (8 > temp_len || 32 < temp_len)
                    return ErrorManager.GetValidationResult(909277);
                // ProH11 and ProH12 share both the missing code 909278 and the range code 909279,
                // as do ProH21 and ProH22 below.
                if (((JW_SeniorGoodsCardSlogan)aData).ProH11 == null || ((JW_SeniorGoodsCardSlogan)aData).ProH11.Length == 0)
                    return ErrorManager.GetValidationResult(909278);
                temp_len = CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ProH11);
                // Allowed range is 4 to 8 inclusive; a length of 9 returns 909279.
                if (4 > temp_len || 8 < temp_len)
                    return ErrorManager.GetValidationResult(909279);
                if (((JW_SeniorGoodsCardSlogan)aData).ProH12 == null || ((JW_SeniorGoodsCardSlogan)aData).ProH12.Length == 0)
                    return ErrorManager.GetValidationResult(909278);
                temp_len = CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ProH12);
                if (4 > temp_len || 8 < temp_len)
                    return ErrorManager.GetValidationResult(909279);
                // The price is checked only as text, for presence and length, and is never parsed
                // as a number here.
                if (((JW_SeniorGoodsCardSlogan)aData).ProPrice1 == null || ((JW_SeniorGoodsCardSlogan)aData).ProPrice1.Length == 0)
                    return ErrorManager.GetValidationResult(909280);
                temp_len = CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ProPrice1);
                // Allowed range is 4 to 32 inclusive; a length of 3 returns 909281.
                if (4 > temp_len || 32 < temp_len)
                    return ErrorManager.GetValidationResult(909281);
                // An empty product URL returns 909283 before its length is measured.
                if (((JW_SeniorGoodsCardSlogan)aData).ProUrl1 == null || ((JW_SeniorGoodsCardSlogan)aData).ProUrl1.Length == 0)
                    return ErrorManager.GetValidationResult(909283);
                temp_len = CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ProUrl1);
                // The upper bound of 1024 matches TargetUrl; a length of 1025 returns 909284.
                if (0 > temp_len || 1024 < temp_len)
                    return ErrorManager.GetValidationResult(909284);
                // The header check runs before the domain check, so a value that fails both
                // reports 909286.
                if (!CommonValidate.CheckURLHttpHeader(((JW_SeniorGoodsCardSlogan)aData).ProUrl1))
                    return ErrorManager.GetValidationResult(909286);
                if (!CommonValidate.DomainValid(aKey, ((JW_SeniorGoodsCardSlogan)aData).ProUrl1, false))
                    return ErrorManager.GetValidationResult(909285);

                // The product 2 block mirrors product 1 with identical ranges and codes, so a
                // limit changed for one product has to be changed in both blocks here and in both
                // sets of per-field cases below.
                if (((JW_SeniorGoodsCardSlogan)aData).ProTitle2 == null || ((JW_SeniorGoodsCardSlogan)aData).ProTitle2.Length == 0)
                    return ErrorManager.GetValidationResult(909274);
                temp_len = CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ProTitle2);
                if (4 > temp_len || 36 < temp_len)
                    return ErrorManager.GetValidationResult(909275);
                if (((JW_SeniorGoodsCardSlogan)aData).ProDesc2 == null || ((JW_SeniorGoodsCardSlogan)aData).ProDesc2.Length == 0)
                    return ErrorManager.GetValidationResult(909276);
                temp_len = CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ProDesc2);
                if (8 > temp_len || 32 < temp_len)
                    return ErrorManager.GetValidationResult(909277);
                if (((JW_SeniorGoodsCardSlogan)aData).ProH21 == null || ((JW_SeniorGoodsCardSlogan)aData).ProH21.Length == 0)
                    return ErrorManager.GetValidationResult(909278);
                temp_len = CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ProH21);
                if (4 > temp_len || 8 < temp_len)
                    return ErrorManager.GetValidationResult(909279);
                if (((JW_SeniorGoodsCardSlogan)aData).ProH22 == null || ((JW_SeniorGoodsCardSlogan)aData).ProH22.Length == 0)
                    return ErrorManager.GetValidationResult(909278);
                temp_len = CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ProH22);
                if (4 > temp_len || 8 < temp_len)
                    return ErrorManager.GetValidationResult(909279);
                if (((JW_SeniorGoodsCardSlogan)aData).ProPrice2 == null || ((JW_SeniorGoodsCardSlogan)aData).ProPrice2.Length == 0)
                    return ErrorManager.GetValidationResult(909280);
                temp_len = CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ProPrice2);
                if (4 > temp_len || 32 < temp_len)
                    return ErrorManager.GetValidationResult(909281);
                if (((JW_SeniorGoodsCardSlogan)aData).ProUrl2 == null || ((JW_SeniorGoodsCardSlogan)aData).ProUrl2.Length == 0)
                    return ErrorManager.GetValidationResult(909283);
                temp_len = CommonValidate.GetLength(((JW_SeniorGoodsCardSlogan)aData).ProUrl2);
                if (0 > temp_len || 1024 < temp_len)
                    return ErrorManager.GetValidationResult(909284);
                if (!CommonValidate.CheckURLHttpHeader(((JW_SeniorGoodsCardSlogan)aData).ProUrl2))
                    return ErrorManager.GetValidationResult(909286);
                if (!CommonValidate.DomainValid(aKey, ((JW_SeniorGoodsCardSlogan)aData).ProUrl2, false))
                    return ErrorManager.GetValidationResult(909285);

                // The picture fields only have to be non-empty, with no length or format rule, and
                // both share 909287. They come last, so a record missing only its pictures passes
                // every other check first.
                if (((JW_SeniorGoodsCardSlogan)aData).ProPicImg1 == null || ((JW_SeniorGoodsCardSlogan)aData).ProPicImg1.Length == 0)
                    return ErrorManager.GetValidationResult(909287);
                if (((JW_SeniorGoodsCardSlogan)aData).ProPicImg2 == null || ((JW_SeniorGoodsCardSlogan)aData).ProPicImg2.Length == 0)
                    return ErrorManager.GetValidationResult(909287);
            }
            catch (Exception exp)
            {
                // Logs the exception object itself, while the per-field method logs a formatted
                // string prefixed with the file name.
                LogContext.GetLogger().Print.Error(exp);
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller gets the failure instead of a ValidResult.
                throw;
            }
            // Reached only when every check above has passed, and it makes the same call as the
            // IgnoreValidate shortcut.
            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 属性传值校验
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            // Here aData is one raw value and aField names the property it belongs to. Only the
            // names listed in the switch are checked.
            try
            {
                // The same configuration shortcut as in the whole-record method; it returns before
                // aField is read.
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                    return ErrorManager.GetValidationResult();
                // A null aField skips the switch and falls through to the success result at the
                // end.
                if (aField != null)
                {
                    // The C# string switch matches names exactly and case-sensitively, so "title"
                    // is not checked and is accepted.
                    switch (aField)
                    {
                        // The steps here match the whole-record title check one for one: empty
                        // test, both wildcard checks, the three MyTools passes in the same order,
                        // then the 16 to 32 range.
                        case "Title":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                // The value comes from MyConvert.ToString; a null or empty string
                                // returns 9012011, the same code as the whole-record check.
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(9012011);
                                //2、替换描述中的通配符，禁止使用%d等通配符
                                ValidResult valid = CommonValidate.DescWildValid(val);
                                // As in the whole-record method, a null result from the wildcard
                                // check is a pass.
                                if (valid != null && valid.IsError)
                                    return valid;
                                //2.1、替换描述中的地域通配符，禁止使用%zone等通配符
                                valid = CommonValidate.RegionWildValid(val);
                                // This region wildcard check also sees the raw value, before the
                                // MyTools calls that follow.
                                if (valid != null && valid.IsError)
                                    return valid;
                                //3、替换描述中的地域标记，诸如：*地区名*
                                val = MyTools.GetStringExcludeRegion(val);
                                //4、替换描述中的符号，诸如：[一二三]
                                val = MyTools.GetStringExcludeBrackets(val);
                                //5、替换描述中的符号
                                val = MyTools.GetPunctuationString(val);
                                //5、取描述字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                //5、描述标准校验
                                if (16 > vlen || 32 < vlen)
                                    return ErrorManager.GetValidationResult(909273);
                                // Break leaves the switch and reaches the success result at the
                                // end of the method.
                                break;
                            }
                        case "ShowUrl":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                // ShowUrl uses the same codes and the same order as in the
                                // whole-record method.
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(9012008);
                                //2、取字符串长度
                                if (CommonValidate.GetLength(val) > 36)
                                    return ErrorManager.GetValidationResult(1410);
                                if (val.ToLower().StartsWith("http") || val.ToLower().StartsWith("https"))
                                    return ErrorManager.GetValidationResult(901877);
                                // Only the ShowUrl case passes true to DomainValid.
                                if (!CommonValidate.DomainValid(aKey, val, true))
                                    return ErrorManager.GetValidationResult(1411);
                                break;
                            }
                        // This case ends the other way round from the rest: it breaks when the
                        // domain is valid and otherwise returns 1416, so neither path runs on into
                        // the next case.
                        case "TargetUrl":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                // The value is treated as missing when conversion gives null or an
                                // empty string.
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(9012009);
                                //2、取字符串长度
                                if (CommonValidate.GetLength(val) > 1024)
                                    return ErrorManager.GetValidationResult(1415);
                                // A value that fails the header check stops here with 9011510,
                                // before DomainValid is called.
                                if (!CommonValidate.CheckURLHttpHeader(val))
                                    return ErrorManager.GetValidationResult(9011510);
                                if (CommonValidate.DomainValid(aKey, val, false))
                                    break;
                                return ErrorManager.GetValidationResult(1416);
                            }
                        // Each product text case writes its bounds as vlen < min || vlen > max,
                        // which accepts the same inclusive ranges as the whole-record method.
                        case "ProTitle1":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(909274);
                                //2、取字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                if (vlen < 4 || vlen > 36)
                                    return ErrorManager.GetValidationResult(909275);
                                break;
                            }
                        case "ProDesc1":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(909276);
                                //2、取字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                if (vlen < 8 || vlen > 32)
                                    return ErrorManager.GetValidationResult(909277);
                                break;
                            }
                        // ProH11 and ProH12 have identical rules and codes, so a per-field error
                        // does not name which one failed.
                        case "ProH11":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(909278);
                                //2、取字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                if (vlen < 4 || vlen > 8)
                                    return ErrorManager.GetValidationResult(909279);
                                break;
                            }
                        case "ProH12":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(909278);
                                //2、取字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                if (vlen < 4 || vlen > 8)
                                    return ErrorManager.GetValidationResult(909279);
                                break;
                            }
                        // The price case only measures the text; a numeric value passed in is
                        // checked after conversion to a string.
                        case "ProPrice1":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(909280);
                                //2、取字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                if (vlen < 4 || vlen > 32)
                                    return ErrorManager.GetValidationResult(909281);
                                break;
                            }
                        // Like TargetUrl, this case ends by breaking on a valid domain or
                        // returning 909285.
                        case "ProUrl1":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(909283);
                                //2、取字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                if (vlen < 0 || vlen > 1024)
                                    return ErrorManager.GetValidationResult(909284);
                                // The header check again comes before the domain check, so a value
                                // failing both reports 909286.
                                if (!CommonValidate.CheckURLHttpHeader(val))
                                    return ErrorManager.GetValidationResult(909286);
                                if (CommonValidate.DomainValid(aKey, val, false))
                                    break;
                                return ErrorManager.GetValidationResult(909285);
                            }
                        // The product 2 cases repeat the product 1 cases with the same bounds and
                        // error codes.
                        case "ProTitle2":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(909274);
                                //2、取字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                if (vlen < 4 || vlen > 36)
                                    return ErrorManager.GetValidationResult(909275);
                                break;
                            }
                        case "ProDesc2":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(909276);
                                //2、取字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                if (vlen < 8 || vlen > 32)
                                    return ErrorManager.GetValidationResult(909277);
                                break;
                            }
                        case "ProH21":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(909278);
                                //2、取字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                if (vlen < 4 || vlen > 8)
                                    return ErrorManager.GetValidationResult(909279);
                                break;
                            }
                        case "ProH22":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(909278);
                                //2、取字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                if (vlen < 4 || vlen > 8)
                                    return ErrorManager.GetValidationResult(909279);
                                break;
                            }
                        case "ProPrice2":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(909280);
                                //2、取字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                if (vlen < 4 || vlen > 32)
                                    return ErrorManager.GetValidationResult(909281);
                                break;
                            }
                        // Same order as ProUrl1: empty test, length of at most 1024, header, then
                        // domain.
                        case "ProUrl2":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (val == null || val.Length == 0)
                                    return ErrorManager.GetValidationResult(909283);
                                //2、取字符串长度
                                int vlen = CommonValidate.GetLength(val);
                                if (vlen < 0 || vlen > 1024)
                                    return ErrorManager.GetValidationResult(909284);
                                if (!CommonValidate.CheckURLHttpHeader(val))
                                    return ErrorManager.GetValidationResult(909286);
                                if (CommonValidate.DomainValid(aKey, val, false))
                                    break;
                                return ErrorManager.GetValidationResult(909285);
                            }
                        // string.IsNullOrEmpty accepts and rejects the same values as the
                        // null-or-zero-length test in the whole-record method.
                        case "ProPicImg1":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(val))
                                    return ErrorManager.GetValidationResult(909287);
                                break;
                            }
                        case "ProPicImg2":
                            {
                                //1、获取当前值
                                string val = MyConvert.ToString(aData);
                                // Both picture cases share 909287.
                                if (string.IsNullOrEmpty(val))
                                    return ErrorManager.GetValidationResult(909287);
                                break;
                            }
                        // Unrecognised names are accepted, so a property with no case here passes
                        // per-field validation whatever its value.
                        default:
                            break;
                    }
                }
            }
            catch (Exception exp)
            {
                // string.Format places the exception's text after the file name prefix in a single
                // log line.
                LogContext.GetLogger().Print.Error(string.Format("SeniorGoodsCardSloganValidate.cs {0}",exp));
                // Rethrows the original exception so the caller sees it, as in the whole-record
                // method.
                throw;
            }
            // Returned when no case rejected the value, when aField is null, or when aField
            // matched no case.
            return ErrorManager.GetValidationResult();
        }
    }
}
