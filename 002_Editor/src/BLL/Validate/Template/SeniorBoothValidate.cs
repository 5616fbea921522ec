/*
 * Checks an MSeniorBooth record against length, prefix, domain and presence rules, and returns a
 * ValidResult from ErrorManager. A failure returns the code of the first rule broken; when all
 * rules pass, the parameterless result is returned. The record has a title, a show URL, a target
 * URL and three numbered slots, each with a heading, decorative text, a link and an image. One
 * overload checks the whole object, and the other checks a single field named by a JW_SeniorBooth
 * constant. Both use the same bounds and error codes, so a rule changed in one must be changed in
 * the other. Both skip every check when EditorConfig.IgnoreValidate is 1, and both log and rethrow
 * any exception.
 */
using App.Logging;
using System;
using System.Runtime.CompilerServices;
using Pro.Common;
using Editor.BLL.Validate;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Editor.Domain.Config;

namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// 高级橱窗验证接口
    /// </summary>
    public class SeniorBoothValidate
    {
        /// <summary>
        /// 对象数据验证
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, MSeniorBooth aData)
        {
            // A null aData throws on the first property read, and that exception is logged below
            // and passed on to the caller.
            try
            {
                // When IgnoreValidate is 1, every rule is skipped and the same result as a full
                // pass is returned.
                if (EditorConfig.IgnoreValidate == 1) return ErrorManager.GetValidationResult();

                // 验证对象必要字段
                if (CommonValidate.IsNullOrEmpty(aData.Title)) return ErrorManager.GetValidationResult(9012011);

                // The wildcard checks run on the raw title, and only the local copy is stripped
                // before its length is measured, so aData.Title itself is not changed.
                string data = aData.Title;
                //验证标题通配
                ValidResult validResult = CommonValidate.TitleWildValid(data);
                // A null result from a helper counts as a pass; only a result with IsError set
                // stops validation, and it is returned unchanged.
                if (validResult != null && validResult.IsError) return validResult;
                //验证区域通配产品
                validResult = CommonValidate.RegionWildValid(data);
                if (validResult != null && validResult.IsError) return validResult;
                //数据处理
                data = MyTools.GetStringExcludeRegion(data);//去除区域
                // The order matters: region text is removed, then brackets, and then only the part
                // after punctuation is kept, so the length is measured on what remains after all
                // three steps.
                data = MyTools.GetStringExcludeBrackets(data);//去括号()（） <>《》
                data = MyTools.GetPunctuationString(data);//取标点符号之后的值
                //产品名长度限制
                int length = CommonValidate.GetLength(data);
                // Both bounds are inclusive: a GetLength of 16 or 32 passes, while 15 or 33
                // returns 902001.
                if (length > 32 || length < 16) return ErrorManager.GetValidationResult(902001);

                //验证产品编码
                length = CommonValidate.GetLength(aData.ShowUrl);
                if (length > 36 || length < 1) return ErrorManager.GetValidationResult(902002);
                // The prefix test is case-insensitive because of ToLower, so "TM-100" becomes
                // "tm-100" and fails with 901877; it runs after the length check.
                if (aData.ShowUrl.ToLower().StartsWith("huocheyang") || aData.ShowUrl.ToLower().StartsWith("tm-")) return ErrorManager.GetValidationResult(901877);
                // The show URL passes true as the third argument to DomainValid, while every other
                // URL passes false.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true)) return ErrorManager.GetValidationResult(902003);

                //目标链接限制
                length = CommonValidate.GetLength(aData.TargetUrl);
                // The target URL must measure 1 to 1024 inclusive, so an empty value fails here
                // with 902004 before the domain check runs.
                if (length > 1024 || length < 1) return ErrorManager.GetValidationResult(902004);
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false)) return ErrorManager.GetValidationResult(902005);
                //高级橱窗标题
                length = CommonValidate.GetLength(aData.SubpathH11);
                // Slot 1 heading must be 4 to 12 inclusive; its decorative text below allows 4 to
                // 14.
                if (length < 4 || length > 12) return ErrorManager.GetValidationResult(902006);
                //高级橱窗装饰文案
                length = CommonValidate.GetLength(aData.SubpathText1);
                if (length < 4 || length > 14) return ErrorManager.GetValidationResult(902007);
                //高级橱窗链接
                length = CommonValidate.GetLength(aData.SubpathUrl1);
                if (length > 1024 || length < 1) return ErrorManager.GetValidationResult(902008);
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl1, false)) return ErrorManager.GetValidationResult(902009);
                //验证图片
                if (CommonValidate.IsNullOrEmpty(aData.Pic1Img)) return ErrorManager.GetValidationResult(902000);



                //高级橱窗标题
                length = CommonValidate.GetLength(aData.SubpathH12);
                // Slot 2 repeats the slot 1 rules with the same codes, so a code such as 902006
                // does not say which slot failed.
                if (length < 4 || length > 12) return ErrorManager.GetValidationResult(902006);
                //高级橱窗装饰文案
                length = CommonValidate.GetLength(aData.SubpathText2);
                if (length < 4 || length > 14) return ErrorManager.GetValidationResult(902007);
                //高级橱窗链接
                length = CommonValidate.GetLength(aData.SubpathUrl2);
                if (length > 1024 || length < 1) return ErrorManager.GetValidationResult(902008);
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl2, false)) return ErrorManager.GetValidationResult(902009);
                //验证图片
                if (CommonValidate.IsNullOrEmpty(aData.Pic2Img)) return ErrorManager.GetValidationResult(902000);




                //高级橱窗标题
                length = CommonValidate.GetLength(aData.SubpathH13);
                // Slot 3 uses the same rules and codes as slots 1 and 2, and its image is checked
                // last, after all other fields.
                if (length < 4 || length > 12) return ErrorManager.GetValidationResult(902006);
                //高级橱窗装饰文案
                length = CommonValidate.GetLength(aData.SubpathText3);
                if (length < 4 || length > 14) return ErrorManager.GetValidationResult(902007);
                //高级橱窗链接
                length = CommonValidate.GetLength(aData.SubpathUrl3);
                if (length > 1024 || length < 1) return ErrorManager.GetValidationResult(902008);
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl3, false)) return ErrorManager.GetValidationResult(902009);
                //验证图片
                if (CommonValidate.IsNullOrEmpty(aData.Pic3Img)) return ErrorManager.GetValidationResult(902000);
            }
            catch (System.Exception ex)
            {
                // The bare throw rethrows the same exception with its stack trace after it has
                // been logged.
                LogContext.GetLogger().Print.Error("model验证出错:" + ex);
                throw;
            }

            // This is reached only when every check above has passed.
            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 对象单属性数据验证
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <param name="aField"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                // This is the same bypass as in the whole-object overload, so a single-field check
                // also always passes while IgnoreValidate is 1.
                if (EditorConfig.IgnoreValidate == 1) return ErrorManager.GetValidationResult();

                // aField is compared with JW_SeniorBooth field name constants; a name that matches
                // no case runs no checks and falls through to the success result.
                switch (aField)
                {
                    // The value arrives as an object and is converted with MyConvert.ToString; the
                    // title rules and the strip-then-measure order are the same as in the
                    // whole-object overload.
                    case JW_SeniorBooth.FIELD_Title: { string data = MyConvert.ToString(aData);
                            // 验证对象必要字段
                            if (CommonValidate.IsNullOrEmpty(data)) return ErrorManager.GetValidationResult(9012011);
                            //验证标题通配
                            ValidResult validResult = CommonValidate.TitleWildValid(data);
                            if (validResult != null && validResult.IsError) return validResult;
                            //验证区域通配产品
                            validResult = CommonValidate.RegionWildValid(data);
                            if (validResult != null && validResult.IsError) return validResult;
                            //数据处理
                            data = MyTools.GetStringExcludeRegion(data);//去除区域
                            data = MyTools.GetStringExcludeBrackets(data);//去括号()（） <>《》
                            data = MyTools.GetPunctuationString(data);//取标点符号之后的值
                            //产品名长度限制
                            int length = CommonValidate.GetLength(data);
                            // The range is 16 to 32 inclusive on the stripped text, giving the
                            // same code 902001 as the whole-object path.
                            if (length > 32 || length < 16) return ErrorManager.GetValidationResult(902001);
                        }
                        break;
                    case JW_SeniorBooth.FIELD_ShowUrl: { string data = MyConvert.ToString(aData);
                            //验证产品编码
                            int length = CommonValidate.GetLength(data);
                            if (length > 36 || length < 1) return ErrorManager.GetValidationResult(902002);
                            // This is the same case-insensitive prefix rejection as the
                            // whole-object path, applied to the converted value.
                            if (data.ToLower().StartsWith("huocheyang") || data.ToLower().StartsWith("tm-")) return ErrorManager.GetValidationResult(901877);
                            // true is passed here to match the whole-object ShowUrl check.
                            if (!CommonValidate.DomainValid(aKey, data, true)) return ErrorManager.GetValidationResult(902003);
                        }
                        break;
                    case JW_SeniorBooth.FIELD_TargetUrl: { string data = MyConvert.ToString(aData);
                            //目标链接限制
                            int length = CommonValidate.GetLength(data);
                            // The bounds of 1 to 1024 and code 902004 match the whole-object
                            // target URL check.
                            if (length > 1024 || length < 1) return ErrorManager.GetValidationResult(902004);
                            if (!CommonValidate.DomainValid(aKey, data, false)) return ErrorManager.GetValidationResult(902005);
                        }
                        break;
                    case JW_SeniorBooth.FIELD_SubpathH11:
                        {
                            // The heading length is measured directly on the converted value, with
                            // no stripping, unlike the title.
                            int length = CommonValidate.GetLength(MyConvert.ToString(aData));
                            if (length < 4 || length > 12) return ErrorManager.GetValidationResult(902006);
                        }
                        break;
                    case JW_SeniorBooth.FIELD_SubpathText1:
                        {
                            int length = CommonValidate.GetLength(MyConvert.ToString(aData));
                            // Decorative text allows up to 14, two more than the heading's 12.
                            if (length < 4 || length > 14) return ErrorManager.GetValidationResult(902007);
                        }
                        break;
                    case JW_SeniorBooth.FIELD_SubpathUrl1: { string data = MyConvert.ToString(aData);
                            int length = CommonValidate.GetLength(data);
                            // Slot links share code 902008 for length and 902009 for domain across
                            // all three slots.
                            if (length > 1024 || length < 1) return ErrorManager.GetValidationResult(902008);
                            if (!CommonValidate.DomainValid(aKey, data, false)) return ErrorManager.GetValidationResult(902009);
                        }
                        break;
                    case JW_SeniorBooth.FIELD_Pic1Img:
                        // Image fields fail only when the converted value is empty, with code
                        // 902000.
                        if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData))) return ErrorManager.GetValidationResult(902000);
                        break;
                    case JW_SeniorBooth.FIELD_SubpathH12:
                        {
                            int length = CommonValidate.GetLength(MyConvert.ToString(aData));
                            // Slot 2 heading uses the same 4 to 12 bound and code as slot 1.
                            if (length < 4 || length > 12) return ErrorManager.GetValidationResult(902006);
                        }
                        break;
                    case JW_SeniorBooth.FIELD_SubpathText2:
                        {
                            int length = CommonValidate.GetLength(MyConvert.ToString(aData));
                            // Slot 2 text uses the same 4 to 14 bound as slot 1.
                            if (length < 4 || length > 14) return ErrorManager.GetValidationResult(902007);
                        }
                        break;
                    case JW_SeniorBooth.FIELD_SubpathUrl2: { string data = MyConvert.ToString(aData);
                            int length = CommonValidate.GetLength(data);
                            // Slot 2 link must be 1 to 1024 inclusive before its domain is
                            // checked.
                            if (length > 1024 || length < 1) return ErrorManager.GetValidationResult(902008);
                            if (!CommonValidate.DomainValid(aKey, data, false)) return ErrorManager.GetValidationResult(902009);
                        }
                        break;
                    case JW_SeniorBooth.FIELD_Pic2Img:
                        // Slot 2 image is checked for presence only.
                        if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData))) return ErrorManager.GetValidationResult(902000);
                        break;
                    case JW_SeniorBooth.FIELD_SubpathH13:
                        {
                            int length = CommonValidate.GetLength(MyConvert.ToString(aData));
                            // Slot 3 heading uses the same 4 to 12 bound and code as slots 1 and
                            // 2.
                            if (length < 4 || length > 12) return ErrorManager.GetValidationResult(902006);
                        }
                        break;
                    case JW_SeniorBooth.FIELD_SubpathText3:
                        {
                            int length = CommonValidate.GetLength(MyConvert.ToString(aData));
                            // Slot 3 text uses the same 4 to 14 bound as the other slots.
                            if (length < 4 || length > 14) return ErrorManager.GetValidationResult(902007);
                        }
                        break;
                    case JW_SeniorBooth.FIELD_SubpathUrl3: { string data = MyConvert.ToString(aData);
                            int length = CommonValidate.GetLength(data);
                            if (length > 1024 || length < 1) return ErrorManager.GetValidationResult(902008);
                            // The domain check runs only after the length test passes, so an empty
                            // link reports 902008 rather than 902009.
                            if (!CommonValidate.DomainValid(aKey, data, false)) return ErrorManager.GetValidationResult(902009);
                        }
                        break;
                    case JW_SeniorBooth.FIELD_Pic3Img:
                        // Slot 3 image is checked for presence only, like the other two slots.
                        if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData))) return ErrorManager.GetValidationResult(902000);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // The log message differs from the whole-object overload so the two paths can be
                // told apart; the bare throw keeps the original stack trace.
                LogContext.GetLogger().Print.Error("model单属性验证出错:" + ex);
                throw;
            }

            // This is reached both when the named field passes and when aField matched no case.
            return ErrorManager.GetValidationResult();
        }
    }
}
