/*
 * Checks an MSeniorImgLink record before use, either as a whole or one field at a time, and
 * returns a ValidResult that is either the argument-less success result or the first failure
 * found. The whole-record overload checks nine fields in a fixed order and stops at the first rule
 * that fails, so a record with several problems reports only the earliest one. The per-field
 * overload applies the same rules to a single value selected by aField, so a caller can check one
 * edited value without building a full record. Both overloads honour the
 * EditorConfig.IgnoreValidate switch, and both log any exception and rethrow it.
 */
using App.Logging;
using System;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.BLL.Validate;
using Pro.Common;

namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// 优质图片链接的数据验证
    /// </summary>
    public class SeniorImgLinkValidate
    {
        /// <summary>
        /// 结构整体验证
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static ValidResult Validate(DBKey aKey, MSeniorImgLink aData)
        {
            // A null aData makes the first property read throw NullReferenceException, which the
            // catch below logs and rethrows, so callers get the exception rather than a
            // ValidResult.
            try
            {
                // Only the exact value 1 turns validation off; any other value, such as 0 or 2,
                // runs every check below. Returning here means the record passes with no field
                // inspected.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }

                #region 图片标题
                if (CommonValidate.IsNullOrEmpty(aData.Title))
                {
                    return ErrorManager.GetValidationResult(9012011);
                }
                string str = aData.Title;

                //描述词验证
                ValidResult result  = CommonValidate.TitleWildValid(str);
                // A null result from the wildcard checks counts as a pass. Only a non-null result
                // with IsError set stops validation, and that result is returned unchanged so its
                // own error code reaches the caller.
                if (result != null && result.IsError)
                {
                    return result;
                }

                // RegionWildValid runs on the untouched title, before any text is stripped, so it
                // sees the same string TitleWildValid saw.
                result = CommonValidate.RegionWildValid(str);
                if (result != null && result.IsError)
                {
                    return result;
                }

                // The length rule applies to the title after GetStringExcludeRegion,
                // GetStringExcludeBrackets and GetPunctuationString have run in this order, not to
                // the raw title. Reordering these calls can change the measured length.
                str = str.GetStringExcludeRegion();
                str = str.GetStringExcludeBrackets();
                str = str.GetPunctuationString();
                int len = CommonValidate.GetLength(str);
                // Both bounds are inclusive: a measured length of 16 or 32 passes, while 15 or 33
                // returns 9012060. The length comes from CommonValidate.GetLength rather than
                // string.Length, so it counts in whatever unit that helper uses.
                if (!(len <= 32 && len >= 16))
                {
                    return ErrorManager.GetValidationResult(9012060);
                }
                #endregion

                #region 描述1
                // The description follows the title's pattern, but it uses DescWildValid instead
                // of TitleWildValid and allows a wider length range.
                if (CommonValidate.IsNullOrEmpty(aData.DescText))
                {
                    return ErrorManager.GetValidationResult(9012012);
                }
                str = aData.DescText;

                //描述验证
                result = CommonValidate.DescWildValid(str);
                if (result != null && result.IsError)
                {
                    return result;
                }

                //地区验证
                result = CommonValidate.RegionWildValid(str);
                if (result != null && result.IsError)
                {
                    return result;
                }

                str = str.GetStringExcludeRegion();
                str = str.GetStringExcludeBrackets();
                str = str.GetPunctuationString();
                len = CommonValidate.GetLength(str);
                // The range 16 to 136 is inclusive and is measured on the transformed text. For
                // example, a description measuring 137 after the three transformations returns
                // 9012061, even though both wildcard checks passed.
                if (!(len <= 136 && len >= 16))
                {
                    return ErrorManager.GetValidationResult(9012061);
                }
                #endregion

                #region 图片地址
                // The image address only has to be non-empty; no length or format rule applies to
                // it here.
                if (CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    return ErrorManager.GetValidationResult(9012016);
                }
                #endregion

                #region 展示URL
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(9012008);
                }
                if (CommonValidate.GetLength(aData.ShowUrl) > 36)
                {
                    return ErrorManager.GetValidationResult(9012062);
                }
                if (aData.ShowUrl.ToLower().StartsWith("http://") || aData.ShowUrl.ToLower().StartsWith("https://"))
                {
                    return ErrorManager.GetValidationResult(901877);
                }
                // DomainValid gets aKey and true for the display URL, while the target and
                // sub-link URLs pass false. Keep that flag as it is when copying these blocks.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                {
                    return ErrorManager.GetValidationResult(9012002);
                }
                #endregion

                #region 目标URL
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9012009);
                }
                // Unlike the display URL, the target URL is not tested for a scheme prefix here,
                // and it may be up to 1024 units long.
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012063);
                }
                // The header check runs before the domain check, so a URL that fails both reports
                // 9011510.
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))//检查URL Http头信息
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
                {
                    return ErrorManager.GetValidationResult(9012003);
                }
                #endregion

                #region 链接1文字
                // Both link texts share the codes 9012066 and 9012064, so the result alone does
                // not say which text failed. The block order means text 1 is reported first when
                // both are bad.
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText1))
                {
                    return ErrorManager.GetValidationResult(9012066);
                }
                // The limit is inclusive: a length of 16 passes and 17 fails.
                if (CommonValidate.GetLength(aData.SubpathText1) > 16)
                {
                    return ErrorManager.GetValidationResult(9012064);
                }
                #endregion

                #region 链接2文字
                if (CommonValidate.IsNullOrEmpty(aData.SubpathText2))
                {
                    return ErrorManager.GetValidationResult(9012066);
                }
                // Same limit of 16 and the same code as link text 1.
                if (CommonValidate.GetLength(aData.SubpathText2) > 16)
                {
                    return ErrorManager.GetValidationResult(9012064);
                }
                #endregion

                #region 子链接1
                // The sub-link URLs follow the target URL's rules but have their own codes for
                // empty and too-long values. Header and domain failures reuse 9011510 and 9012003,
                // the codes the target URL returns.
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl1))
                {
                    return ErrorManager.GetValidationResult(9012068);
                }
                if (CommonValidate.GetLength(aData.SubpathUrl1) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012065);
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl1))//检查URL Http头信息
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl1, false))
                {
                    return ErrorManager.GetValidationResult(9012003);
                }
                #endregion

                #region 子链接2
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl2))
                {
                    return ErrorManager.GetValidationResult(9012068);
                }
                if (CommonValidate.GetLength(aData.SubpathUrl2) > 1024)
                {
                    return ErrorManager.GetValidationResult(9012065);
                }
                // As with sub-link 1, the header check comes before the domain check.
                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl2))//检查URL Http头信息
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl2, false))
                {
                    return ErrorManager.GetValidationResult(9012003);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Concatenating with an empty string turns the exception into its ToString text,
                // which includes the message and stack trace.
                LogContext.GetLogger().Print.Error("" + ex);
                // A bare throw keeps the original stack trace, so logging here does not hide the
                // failure from the caller.
                throw;
            }

            // Reached only when every block above has passed. It is the same success result that
            // the IgnoreValidate shortcut returns.
            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 属性验证
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            // Each block below runs only when aField equals its FIELD_ constant. A name that
            // matches none of them skips every check and falls through to the success result at
            // the end.
            try
            {
                // The same switch applies here, so per-field and whole-record validation are
                // turned off together.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }

                #region 图片标题
                if (aField == JW_SeniorImgLink.FIELD_Title)
                {
                    // aData is converted with MyConvert.ToString before any check, so non-string
                    // values are validated by their converted text.
                    string str = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(str))
                    {
                        return ErrorManager.GetValidationResult(9012011);
                    }

                    //描述词验证
                    ValidResult result  = CommonValidate.TitleWildValid(str);
                    // As in the whole-record overload, only a non-null result with IsError set
                    // stops validation.
                    if (result != null && result.IsError)
                    {
                        return result;
                    }

                    //地区验证
                    result = CommonValidate.RegionWildValid(str);
                    if (result != null && result.IsError)
                    {
                        return result;
                    }

                    // These steps and bounds copy the whole-record title rules. A change in one
                    // overload must be repeated in the other, or the two entry points will
                    // disagree on the same title.
                    str = str.GetStringExcludeRegion();
                    str = str.GetStringExcludeBrackets();
                    str = str.GetPunctuationString();
                    int len = CommonValidate.GetLength(str);
                    if (!(len <= 32 && len >= 16))
                    {
                        return ErrorManager.GetValidationResult(9012060);
                    }
                }
                #endregion

                #region 描述1
                if (aField == JW_SeniorImgLink.FIELD_DescText)
                {
                    string str = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(str))
                    {
                        return ErrorManager.GetValidationResult(9012012);
                    }

                    //描述验证
                    ValidResult result = CommonValidate.DescWildValid(str);
                    if (result != null && result.IsError)
                    {
                        return result;
                    }

                    //地区验证
                    result = CommonValidate.RegionWildValid(str);
                    if (result != null && result.IsError)
                    {
                        return result;
                    }

                    str = str.GetStringExcludeRegion();
                    str = str.GetStringExcludeBrackets();
                    str = str.GetPunctuationString();
                    int len = CommonValidate.GetLength(str);
                    // Same inclusive range of 16 to 136 as the whole-record check, measured after
                    // the same three transformations.
                    if (!(len <= 136 && len >= 16))
                    {
                        return ErrorManager.GetValidationResult(9012061);
                    }
                }
                #endregion

                #region 图片地址
                if (aField == JW_SeniorImgLink.FIELD_PicImg)
                {
                    string str = MyConvert.ToString(aData);
                    // As in the whole-record check, an empty image address is the only failure for
                    // this field.
                    if (CommonValidate.IsNullOrEmpty(str))
                    {
                        return ErrorManager.GetValidationResult(9012016);
                    }
                }
                #endregion

                #region 展示URL
                if (aField == JW_SeniorImgLink.FIELD_ShowUrl)
                {
                    string str = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(str))
                    {
                        return ErrorManager.GetValidationResult(9012008);
                    }
                    // As in the whole-record overload, the limit of 36 comes first and the
                    // case-insensitive scheme test second.
                    if (CommonValidate.GetLength(str) > 36)
                    {
                        return ErrorManager.GetValidationResult(9012062);
                    }
                    if (str.ToLower().StartsWith("http://") || str.ToLower().StartsWith("https://"))
                    {
                        return ErrorManager.GetValidationResult(901877);
                    }
                    // The true flag matches the whole-record display-URL check.
                    if (!CommonValidate.DomainValid(aKey, str, true))
                    {
                        return ErrorManager.GetValidationResult(9012002);
                    }
                }
                #endregion

                #region 目标URL
                if (aField == JW_SeniorImgLink.FIELD_TargetUrl)
                {
                    string str = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(str))
                    {
                        return ErrorManager.GetValidationResult(9012009);
                    }
                    if (CommonValidate.GetLength(str) > 1024)
                    {
                        return ErrorManager.GetValidationResult(9012063);
                    }
                    // The header check comes before the domain check here too, so the order in
                    // which errors are reported matches the whole-record overload.
                    if (!CommonValidate.CheckURLHttpHeader(str))//检查URL Http头信息
                    {
                        return ErrorManager.GetValidationResult(9011510);
                    }
                    if (!CommonValidate.DomainValid(aKey, str, false))
                    {
                        return ErrorManager.GetValidationResult(9012003);
                    }
                }
                #endregion

                #region 链接1文字
                if (aField == JW_SeniorImgLink.FIELD_SubpathText1)
                {
                    string str = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(str))
                    {
                        return ErrorManager.GetValidationResult(9012066);
                    }
                    // Both link texts reuse one pair of codes, matching the whole-record overload.
                    if (CommonValidate.GetLength(str) > 16)
                    {
                        return ErrorManager.GetValidationResult(9012064);
                    }
                }
                #endregion

                #region 链接2文字
                if (aField == JW_SeniorImgLink.FIELD_SubpathText2)
                {
                    string str = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(str))
                    {
                        return ErrorManager.GetValidationResult(9012066);
                    }
                    if (CommonValidate.GetLength(str) > 16)
                    {
                        return ErrorManager.GetValidationResult(9012064);
                    }
                }
                #endregion

                #region 子链接1
                if (aField == JW_SeniorImgLink.FIELD_SubpathUrl1)
                {
                    string str = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(str))
                    {
                        return ErrorManager.GetValidationResult(9012068);
                    }
                    // Sub-link URLs allow up to 1024 units, the same as the target URL, but report
                    // 9012065 when too long.
                    if (CommonValidate.GetLength(str) > 1024)
                    {
                        return ErrorManager.GetValidationResult(9012065);
                    }
                    if (!CommonValidate.CheckURLHttpHeader(str))//检查URL Http头信息
                    {
                        return ErrorManager.GetValidationResult(9011510);
                    }
                    if (!CommonValidate.DomainValid(aKey, str, false))
                    {
                        return ErrorManager.GetValidationResult(9012003);
                    }
                }
                #endregion

                #region 子链接2
                if (aField == JW_SeniorImgLink.FIELD_SubpathUrl2)
                {
                    string str = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(str))
                    {
                        return ErrorManager.GetValidationResult(9012068);
                    }
                    if (CommonValidate.GetLength(str) > 1024)
                    {
                        return ErrorManager.GetValidationResult(9012065);
                    }
                    if (!CommonValidate.CheckURLHttpHeader(str))//检查URL Http头信息
                    {
                        return ErrorManager.GetValidationResult(9011510);
                    }
                    // The false flag matches the target URL and the other sub-link.
                    if (!CommonValidate.DomainValid(aKey, str, false))
                    {
                        return ErrorManager.GetValidationResult(9012003);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Same logging and rethrow as the whole-record overload.
                LogContext.GetLogger().Print.Error("" + ex);
                throw;
            }

            // Success is returned both when the matched field passes and when aField matched
            // nothing.
            return ErrorManager.GetValidationResult();
        }
    }
}
