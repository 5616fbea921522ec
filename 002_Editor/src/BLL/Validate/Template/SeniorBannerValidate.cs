/*
 * Checks the fields of a senior banner template and returns a ValidResult from ErrorManager that
 * holds either success or a numeric error code. One overload walks a whole MSeniorBanner model in
 * a fixed order and stops at the first field that fails. The other checks a single field, named by
 * aField, with the same rules. Both skip every check when EditorConfig.IgnoreValidate is 1, pass
 * the DBKey only to DomainValid, and log and rethrow any exception. The limits and error codes are
 * written out in both overloads, so a change to one must be made in the other as well.
 */
using App.Logging;
using System;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Pro.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.BLL.Validate;

namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// 高级Banner 模版专用数据验证代码
    /// </summary>
    public class SeniorBannerValidate
    {
        /// <summary>
        /// 验证数据的合法性
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, MSeniorBanner model)
        {
            // Any exception thrown by the checks is logged in the catch block and rethrown, not
            // turned into a ValidResult.
            try
            {
                string strValue;
                // 跳过验证
                if (EditorConfig.IgnoreValidate == 1)
                {
                    // 认为数据验证成功
                    return ErrorManager.GetValidationResult();
                }

                // 验证 标题
                if (CommonValidate.IsNullOrEmpty(model.Title))
                {
                    // An empty title stops validation here, so the wildcard, region and length
                    // checks below only run on non-empty text.
                    return ErrorManager.GetValidationResult(9012011);
                }
                strValue = model.Title;

                // The wildcard and region checks run on the raw title, before anything is
                // stripped. A null result from either check counts as a pass; only a result with
                // IsError set is returned.
                ValidResult vr1 = CommonValidate.TitleWildValid(strValue);
                if (vr1 != null && vr1.IsError) return vr1;

                ValidResult vr2 = CommonValidate.RegionWildValid(strValue);
                if (vr2 != null && vr2.IsError) return vr2;

                strValue = strValue.GetStringExcludeRegion();   // 去除文字中的指定区域
                strValue = strValue.GetStringExcludeBrackets(); // 折扣信息生成 句式中有【】也要计算在内
                strValue = Pro.Common.MyTools.GetPunctuationString(strValue);  // 过滤掉不该计算在内的字符

                // The length is measured only after the three filtering steps above, so it counts
                // the text that remains, as GetLength measures it.
                int length = CommonValidate.GetLength(strValue);
                // Both bounds are inclusive: a filtered length of 16 or 32 passes, while 15 or 33
                // returns 903001.
                if (length < 16 || length > 32)
                {
                    return ErrorManager.GetValidationResult(903001);
                }

                // 验证 描述
                if (CommonValidate.IsNullOrEmpty(model.DescText))
                {
                    return ErrorManager.GetValidationResult(9012012);
                }
                strValue = model.DescText;
                // The description goes through the same steps as the title, but it uses
                // DescWildValid instead of TitleWildValid and allows a wider length.
                ValidResult vr3 = CommonValidate.DescWildValid(strValue);
                if (vr3 != null && vr3.IsError) return vr3;

                ValidResult vr4 = CommonValidate.RegionWildValid(strValue);
                if (vr4 != null && vr4.IsError) return vr4;

                strValue = strValue.GetStringExcludeRegion();   // 去除文字中的指定区域
                strValue = strValue.GetStringExcludeBrackets(); // 折扣信息生成 句式中有【】也要计算在内
                strValue = Pro.Common.MyTools.GetPunctuationString(strValue);  // 过滤掉不该计算在内的字符

                length = CommonValidate.GetLength(strValue);
                // The accepted description length is 16 to 72 inclusive, so 72 passes and 73
                // returns 903006.
                if (length < 16 || length > 72)
                {
                    return ErrorManager.GetValidationResult(903006);
                }

                // 验证 显示网址
                length = CommonValidate.GetLength(model.ShowUrl);
                // The display URL is measured without filtering, so every character counts toward
                // the limit of 36. An empty value fails with 903002 before the prefix check runs.
                if (length < 1 || length > 36)
                {
                    return ErrorManager.GetValidationResult(903002);
                }

                // 显示网址不能以[http://]或[https://]开头
                if (model.ShowUrl.ToLower().StartsWith(EditorConst.HsURL)
                    || model.ShowUrl.ToLower().StartsWith(EditorConst.HsUrl1))
                {
                    return ErrorManager.GetValidationResult(901877);
                }

                // The display URL reaches DomainValid only after the length and prefix tests pass.
                // It passes true as the third argument, while the target and sub-picture links
                // pass false.
                if (!CommonValidate.DomainValid(aKey, model.ShowUrl, true))
                {
                    return ErrorManager.GetValidationResult(903003);
                }

                // 验证 链接网址
                length = CommonValidate.GetLength(model.TargetUrl);
                // The target link may be up to 1024 long as measured by GetLength. It must then
                // pass the header check and, after that, the domain check against aKey.
                if (length < 1 || length > 1024)
                {
                    return ErrorManager.GetValidationResult(903004);
                }
                // Error 9011510 is shared by the target link and all three sub-picture links, so
                // this code alone does not tell the caller which link failed the header check.
                if (!CommonValidate.CheckURLHttpHeader(model.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, model.TargetUrl, false))
                {
                    return ErrorManager.GetValidationResult(903005);
                }

                // 验证 主图
                if (CommonValidate.IsNullOrEmpty(model.PicImg))
                {
                    // The main picture is checked only for presence; nothing else about it is
                    // tested here.
                    return ErrorManager.GetValidationResult(902000);
                }

                // 验证 子图文字1
                length = CommonValidate.GetLength(model.SubpathH11);
                // The checks alternate caption and link for each sub-picture: caption 1, link 1,
                // caption 2, and so on. A bad caption 2 is therefore not reported while link 1
                // still fails. Each caption must be 6 to 8 long, inclusive.
                if (length < 6 || length > 8)
                {
                    return ErrorManager.GetValidationResult(903007);
                }

                // 验证 子图链接1
                length = CommonValidate.GetLength(model.SubpathUrl1);
                // Sub-picture links are checked in the same order as the target link, but they
                // report 903008 and 903009 instead of 903004 and 903005.
                if (length < 1 || length > 1024)
                {
                    return ErrorManager.GetValidationResult(903008);
                }
                if (!CommonValidate.CheckURLHttpHeader(model.SubpathUrl1))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                // All three sub-picture links share 903009, so the error result does not show
                // which one failed the domain check.
                if (!CommonValidate.DomainValid(aKey, model.SubpathUrl1, false))
                {
                    return ErrorManager.GetValidationResult(903009);
                }

                // 验证 子图文字2
                length = CommonValidate.GetLength(model.SubpathH12);
                // The second caption uses the same 6 to 8 range and error code as the first.
                if (length < 6 || length > 8)
                {
                    return ErrorManager.GetValidationResult(903007);
                }

                // 验证 子图链接2
                length = CommonValidate.GetLength(model.SubpathUrl2);
                if (length < 1 || length > 1024)
                {
                    return ErrorManager.GetValidationResult(903008);
                }
                if (!CommonValidate.CheckURLHttpHeader(model.SubpathUrl2))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, model.SubpathUrl2, false))
                {
                    return ErrorManager.GetValidationResult(903009);
                }

                // 验证 子图文字3
                length = CommonValidate.GetLength(model.SubpathH13);
                // The third caption repeats the same rule, so changing the range means editing all
                // three captions and the single-field overload.
                if (length < 6 || length > 8)
                {
                    return ErrorManager.GetValidationResult(903007);
                }

                // 验证 子图链接3
                length = CommonValidate.GetLength(model.SubpathUrl3);
                if (length < 1 || length > 1024)
                {
                    return ErrorManager.GetValidationResult(903008);
                }
                if (!CommonValidate.CheckURLHttpHeader(model.SubpathUrl3))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, model.SubpathUrl3, false))
                {
                    return ErrorManager.GetValidationResult(903009);
                }
            }
            catch (Exception e)
            {
                // Concatenating the exception with an empty string logs its ToString output, which
                // includes the exception type, message and stack trace.
                LogContext.GetLogger().Print.Error("" + e);
                // A bare throw rethrows the original exception with its stack trace intact, so
                // callers still see the failure after it has been logged.
                throw;
            }

            // 认为数据验证成功
            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 验证数据的合法性
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            // This overload checks one field value, so a caller can validate a single edited
            // property without building a whole model. It uses the same limits and codes as the
            // model overload.
            try
            {
                // 跳过验证
                if (EditorConfig.IgnoreValidate == 1)
                {
                    // 认为数据验证成功
                    return ErrorManager.GetValidationResult();
                }

                // 验证
                string strValue;
                ValidResult vr;

                // A field name that matches no case leaves the switch and reaches the success
                // result at the end, so an unknown or misspelled aField is always accepted.
                switch (aField)
                {
                    case EditorFields.MSeniorBanner_Title:
                        // aData arrives as object and is converted with MyConvert.ToString before
                        // any check, so every case works on a string.
                        strValue = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(strValue))
                        {
                            return ErrorManager.GetValidationResult(9012011);
                        }
                        ValidResult vr1 = CommonValidate.TitleWildValid(strValue);
                        if (vr1 != null && vr1.IsError) return vr1;

                        ValidResult vr2 = CommonValidate.RegionWildValid(strValue);
                        if (vr2 != null && vr2.IsError) return vr2;

                        strValue = strValue.GetStringExcludeRegion();   // 去除文字中的指定区域
                        strValue = strValue.GetStringExcludeBrackets(); // 折扣信息生成 句式中有【】也要计算在内
                        strValue = Pro.Common.MyTools.GetPunctuationString(strValue);  // 过滤掉不该计算在内的字符

                        int titleLength = CommonValidate.GetLength(strValue);
                        if (titleLength < 16 || titleLength > 32)
                        {
                            return ErrorManager.GetValidationResult(903001);
                        }
                        // Break leads to the shared success result after the try block; only a
                        // failing check returns early.
                        break;

                    case EditorFields.MSeniorBanner_DescText:
                        strValue = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(strValue))
                        {
                            return ErrorManager.GetValidationResult(9012012);
                        }
                        ValidResult vr3 = CommonValidate.DescWildValid(strValue);
                        if (vr3 != null && vr3.IsError) return vr3;

                        ValidResult vr4 = CommonValidate.RegionWildValid(strValue);
                        if (vr4 != null && vr4.IsError) return vr4;

                        strValue = strValue.GetStringExcludeRegion();   // 去除文字中的指定区域
                        strValue = strValue.GetStringExcludeBrackets(); // 折扣信息生成 句式中有【】也要计算在内
                        strValue = Pro.Common.MyTools.GetPunctuationString(strValue);  // 过滤掉不该计算在内的字符


                        int descLength = CommonValidate.GetLength(strValue);
                        if (descLength < 16 || descLength > 72)
                        {
                            return ErrorManager.GetValidationResult(903006);
                        }
                        break;

                    // This case works on the converted string, not on a model property, but it
                    // keeps the same 1 to 36 bounds, prefix test and error codes.
                    case EditorFields.MSeniorBanner_ShowUrl:
                        strValue = Pro.Common.MyConvert.ToString(aData);
                        int length = CommonValidate.GetLength(strValue);
                        if (length < 1 || length > 36)
                        {
                            return ErrorManager.GetValidationResult(903002);
                        }

                        // 显示网址不能以[http://]或[https://]开头
                        if (strValue.ToLower().StartsWith(EditorConst.HsURL)
                            || strValue.ToLower().StartsWith(EditorConst.HsUrl1))
                        {
                            return ErrorManager.GetValidationResult(901877);
                        }

                        if (!CommonValidate.DomainValid(aKey, strValue, true))
                        {
                            return ErrorManager.GetValidationResult(903003);
                        }
                        break;

                    case EditorFields.MSeniorBanner_TargetUrl:
                        strValue = Pro.Common.MyConvert.ToString(aData);
                        // length is declared in the ShowUrl case and assigned again here and in
                        // later cases. C# switch sections share one scope, so it must not be
                        // declared a second time.
                        length = CommonValidate.GetLength(strValue);
                        if (length < 1 || length > 1024)
                        {
                            return ErrorManager.GetValidationResult(903004);
                        }

                        if (!CommonValidate.CheckURLHttpHeader(strValue))
                        {
                            return ErrorManager.GetValidationResult(9011510);
                        }

                        if (!CommonValidate.DomainValid(aKey, strValue, false))
                        {
                            return ErrorManager.GetValidationResult(903005);
                        }
                        break;

                    case EditorFields.MSeniorBanner_PicImg:
                        // As in the model overload, the main picture is checked only for presence.
                        if (CommonValidate.IsNullOrEmpty(Pro.Common.MyConvert.ToString(aData)))
                        {
                            return ErrorManager.GetValidationResult(902000);
                        }
                        break;

                    // The three caption fields share one body, so they all use the 6 to 8 range
                    // and error 903007, matching SubpathH11 to SubpathH13 in the model overload.
                    case EditorFields.MSeniorBanner_MiniOneText:
                    case EditorFields.MSeniorBanner_MiniTwoText:
                    case EditorFields.MSeniorBanner_MiniThreeText:
                        // 验证 子图文字
                        length = CommonValidate.GetLength(Pro.Common.MyConvert.ToString(aData));
                        if (length < 6 || length > 8)
                        {
                            return ErrorManager.GetValidationResult(903007);
                        }
                        break;

                    // The three sub-picture link fields also share one body: length 1 to 1024,
                    // then the header check, then DomainValid with false.
                    case EditorFields.MSeniorBanner_MiniOneUrl:
                    case EditorFields.MSeniorBanner_MiniTwoUrl:
                    case EditorFields.MSeniorBanner_MiniThreeUrl:

                        // 验证 子图链接
                        strValue = Pro.Common.MyConvert.ToString(aData);
                        length = CommonValidate.GetLength(strValue);
                        if (length < 1 || length > 1024)
                        {
                            return ErrorManager.GetValidationResult(903008);
                        }
                        if (!CommonValidate.CheckURLHttpHeader(strValue))
                        {
                            return ErrorManager.GetValidationResult(9011510);
                        }
                        // The link fields share 903009, so the field name passed in is the only
                        // way to know which link failed.
                        if (!CommonValidate.DomainValid(aKey, strValue, false))
                        {
                            return ErrorManager.GetValidationResult(903009);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Logging and rethrowing here work the same way as in the model overload.
                LogContext.GetLogger().Print.Error("" + e);
                throw;
            }

            // 认为数据验证成功
            return ErrorManager.GetValidationResult();
        }
    }
}
