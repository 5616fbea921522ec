/*
 * Validates a senior article detail template record, either as a whole object or one named field
 * at a time, and returns a ValidResult that carries an error code from ErrorManager. The
 * whole-object overload checks the fields in a fixed order and stops at the first broken rule:
 * title, description, show URL, target URL, then each article's title, text, URL and picture. The
 * field overload runs the checks for a single field chosen by its name. Both overloads return the
 * no-argument ErrorManager.GetValidationResult() when EditorConfig.IgnoreValidate is 1 or when no
 * rule fails. The rules themselves come from CommonValidate and from string extension methods.
 */
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using Pro.Common;
using System.Reflection;
using log4net;

namespace Editor.BLL.Validate.Template
{
    /// <summary>
    /// Holds no state, only two static overloads, so results depend on the arguments, EditorConfig
    /// and the CommonValidate helpers.
    /// </summary>
    public class SeniorArticleDetailValidate
    {
        /// <summary>
        /// Checks stop at the first failure, so the order of the blocks decides which error a
        /// caller sees when several fields are bad. aData is dereferenced with no null check; the
        /// resulting exception would be logged and rethrown by the catch. aKey is used only by the
        /// DomainValid calls.
        /// </summary>
        public static ValidResult Validate(DBKey aKey, MSeniorArticleDetail aData)
        {
            // Everything runs inside the try, so an exception from any helper is logged before it
            // leaves the method, and it is never turned into a validation result.
            try
            {
                //忽略校验
                if (EditorConfig.IgnoreValidate == 1)
                {
                    // This is the same value that a fully passing record gets at the end, so a
                    // caller cannot tell a skipped validation from a passed one.
                    return ErrorManager.GetValidationResult();
                }
                // These two locals are reused: first for the title and then for the description.
                // Each pass reassigns them before reading them.
                string lStr = "";
                int lNum = 0;
                //中文标题
                if (CommonValidate.IsNullOrEmpty(aData.Title))
                {
                    // Emptiness is rejected first, so the wildcard and region checks below never
                    // see an empty title.
                    return ErrorManager.GetValidationResult(909047L);
                }
                lStr = aData.Title;
                ValidResult lResult = CommonValidate.TitleWildValid(lStr);
                // A null result from a helper counts as a pass; only a non-null result with
                // IsError set stops validation, and that helper's own result is returned
                // unchanged.
                if (lResult != null && lResult.IsError)
                {
                    return lResult;
                }

                // The region check runs on the raw title, before the region text is stripped out
                // on the following lines.
                lResult = CommonValidate.RegionWildValid(lStr);
                if (lResult != null && lResult.IsError)
                {
                    return lResult;
                }
                // The length is measured on a reduced copy: region markup is removed, then
                // brackets, then GetPunctuationString is applied. Raw text longer than the limit
                // can therefore still pass.
                lStr = lStr.GetStringExcludeRegion();
                lStr = lStr.GetStringExcludeBrackets();
                lStr = lStr.GetPunctuationString();
                lNum = CommonValidate.GetLength(lStr);

                // The accepted range is 16 to 32 inclusive on the reduced title: a measured 15 or
                // 33 returns 909048, while 16 and 32 pass.
                if (lNum > 32 || lNum < 16)
                {
                    return ErrorManager.GetValidationResult(909048L);
                }

                //描述
                if (CommonValidate.IsNullOrEmpty(aData.DescText))
                {
                    return ErrorManager.GetValidationResult(909050L);
                }
                // The description follows the same pipeline as the title, except that it uses
                // DescWildValid and has its own error codes.
                lStr = aData.DescText;
                lResult = CommonValidate.DescWildValid(lStr);
                if (lResult != null && lResult.IsError)
                {
                    return lResult;
                }

                lResult = CommonValidate.RegionWildValid(lStr);
                if (lResult != null && lResult.IsError)
                {
                    return lResult;
                }
                lStr = lStr.GetStringExcludeRegion();
                lStr = lStr.GetStringExcludeBrackets();
                lStr = lStr.GetPunctuationString();
                lNum = CommonValidate.GetLength(lStr);

                // The limits are 16 to 136 inclusive and are measured after the same stripping as
                // the title, so 136 passes and 137 fails.
                if (lNum > 136 || lNum < 16)
                {
                    return ErrorManager.GetValidationResult(909049L);//描述长度为8-68长度
                }


                //展示url
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(909056L);
                }
                // The show URL is measured raw, with no stripping. Any length from 1 to 36 passes;
                // 37 returns 909057.
                if (CommonValidate.GetLength(aData.ShowUrl) > 36 || CommonValidate.GetLength(aData.ShowUrl) < 1)
                {
                    return ErrorManager.GetValidationResult(909057L);
                }
                // Lowercasing first makes the prefix test ignore case, so for example
                // "NiHao.com/x" is rejected just like "nihao.com/x".
                if (aData.ShowUrl.ToLower().StartsWith("nihao.com") || aData.ShowUrl.ToLower().StartsWith("//國-际.com"))
                {
                    return ErrorManager.GetValidationResult(901877L);
                }
                // Passing true here and false for the other URLs is the only difference between
                // these DomainValid calls. A show URL failure returns 9012002, and the other URLs
                // return 9012003.
                if (CommonValidate.DomainValid(aKey, aData.ShowUrl, true) == false)
                {
                    return ErrorManager.GetValidationResult(9012002L);
                }
                //目标url
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(909055L);
                }
                // The length is checked before the header and domain checks. A URL over 1024 that
                // also has a bad header therefore reports 909059, not 9011510.
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(909059L);
                }
                // Target and article URLs share the codes 9011510 and 9012003, so the code alone
                // does not say which URL failed.
                if (CommonValidate.CheckURLHttpHeader(aData.TargetUrl) == false)
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                if (CommonValidate.DomainValid(aKey, aData.TargetUrl, false) == false)
                {
                    return ErrorManager.GetValidationResult(9012003L);
                }

                //文章1标题
                if (CommonValidate.IsNullOrEmpty(aData.Article1Title))
                {
                    // The two articles share every error code (909053, 909051, 909054, 909052,
                    // 909061, 909062, 909063), so a failure does not say whether article 1 or
                    // article 2 caused it.
                    return ErrorManager.GetValidationResult(909053L);
                }
                // Article titles are measured raw, with no region or bracket stripping, unlike the
                // main title. The inclusive range is 8 to 32.
                if (CommonValidate.GetLength(aData.Article1Title) > 32 || CommonValidate.GetLength(aData.Article1Title) < 8)
                {
                    return ErrorManager.GetValidationResult(909051L);
                }

                //文章1描述
                if (CommonValidate.IsNullOrEmpty(aData.Article1Text))
                {
                    return ErrorManager.GetValidationResult(909054L);
                }
                // The article text uses the same raw 8 to 32 inclusive range as the article title:
                // 7 or 33 fails with 909052.
                lNum = CommonValidate.GetLength(aData.Article1Text);
                if (lNum > 32 || lNum < 8)
                {
                    return ErrorManager.GetValidationResult(909052L);
                }
                //文章1 url
                if (CommonValidate.IsNullOrEmpty(aData.Article1Url))
                {
                    return ErrorManager.GetValidationResult(909061L);
                }
                if (CommonValidate.GetLength(aData.Article1Url) > 1024)
                {
                    return ErrorManager.GetValidationResult(909062L);
                }
                // The article 1 URL goes through the same three steps, in the same order, as the
                // target URL: length, header, then domain with false.
                if (CommonValidate.CheckURLHttpHeader(aData.Article1Url) == false)
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                if (CommonValidate.DomainValid(aKey, aData.Article1Url, false) == false)
                {
                    return ErrorManager.GetValidationResult(9012003L);
                }
                //文章1 图片
                if (CommonValidate.IsNullOrEmpty(aData.Article1Pic))
                {
                    return ErrorManager.GetValidationResult(909063L);
                }

                //文章2标题
                if (CommonValidate.IsNullOrEmpty(aData.Article2Title))
                {
                    return ErrorManager.GetValidationResult(909053L);
                }
                // The article 2 checks repeat the article 1 rules and codes exactly, in the same
                // order.
                if (CommonValidate.GetLength(aData.Article2Title) > 32 || CommonValidate.GetLength(aData.Article2Title) < 8)
                {
                    return ErrorManager.GetValidationResult(909051L);
                }
                //文章2描述
                if (CommonValidate.IsNullOrEmpty(aData.Article2Text))
                {
                    return ErrorManager.GetValidationResult(909054L);
                }
                lNum = CommonValidate.GetLength(aData.Article2Text);
                if (lNum > 32 || lNum < 8)
                {
                    return ErrorManager.GetValidationResult(909052L);
                }
                //文章2 url
                if (CommonValidate.IsNullOrEmpty(aData.Article2Url))
                {
                    return ErrorManager.GetValidationResult(909061L);
                }
                if (CommonValidate.GetLength(aData.Article2Url) > 1024)
                {
                    return ErrorManager.GetValidationResult(909062L);
                }
                if (CommonValidate.CheckURLHttpHeader(aData.Article2Url) == false)
                {
                    return ErrorManager.GetValidationResult(9011510L);
                }
                if (CommonValidate.DomainValid(aKey, aData.Article2Url, false) == false)
                {
                    return ErrorManager.GetValidationResult(9012003L);
                }
                //文章2 图片
                if (CommonValidate.IsNullOrEmpty(aData.Article2Pic))
                {
                    return ErrorManager.GetValidationResult(909063L);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the exception text and then rethrown; a bare throw
                // keeps the original stack trace.
                App.Logging.LogContext.GetLogger().Print.Error("LuaValidate Validate异常" + ex);
                throw;
            }
            // Reached only when validation is not ignored and no check returned early.
            return ErrorManager.GetValidationResult();
        }
        /// <summary>
        /// Validates one field: aData is converted with MyConvert.ToString, and aField picks the
        /// rule set through a case-sensitive string switch. A null aField, or a name that matches
        /// no case, falls through to the success result. A different spelling such as "title" is
        /// therefore not checked at all.
        /// </summary>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                //忽略校验
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // With a null field name, the switch is skipped and the method returns success.
                if (aField != null)
                {
                    switch (aField)
                    {
                        case "Title":
                            {
                                // Each case declares its own lStr and lNum inside braces, so the
                                // names can be reused across cases without clashing.
                                string lStr = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(lStr))
                                {
                                    return ErrorManager.GetValidationResult(909047L);
                                }
                                ValidResult lResult = CommonValidate.TitleWildValid(lStr);
                                if (lResult != null && lResult.IsError)
                                {
                                    return lResult;
                                }
                                lResult = CommonValidate.RegionWildValid(lStr);
                                if (lResult != null && lResult.IsError)
                                {
                                    return lResult;
                                }
                                // The same reduction as the whole-object path runs here as one
                                // chain: region removal, then brackets, then GetPunctuationString.
                                int lNum = CommonValidate.GetLength(lStr.GetStringExcludeRegion().GetStringExcludeBrackets().GetPunctuationString());

                                // In this overload the title range is 16 to 34 inclusive, so a
                                // reduced length of 33 or 34 passes here.
                                if (lNum > 34 || lNum < 16)
                                {
                                    return ErrorManager.GetValidationResult(909048L);
                                }
                                break;
                            }
                        case "DescText":
                            {
                                string lStr = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(lStr))
                                {
                                    return ErrorManager.GetValidationResult(909050L);
                                }
                                ValidResult lResult = CommonValidate.DescWildValid(lStr);
                                if (lResult != null && lResult.IsError)
                                {
                                    return lResult;
                                }
                                lResult = CommonValidate.RegionWildValid(lStr);
                                if (lResult != null && lResult.IsError)
                                {
                                    return lResult;
                                }
                                int lNum = CommonValidate.GetLength(lStr.GetStringExcludeRegion().GetStringExcludeBrackets().GetPunctuationString());
                                // The range is 16 to 136 inclusive on the reduced description, the
                                // same limits as the whole-object path.
                                if (lNum > 136 || lNum < 16)
                                {
                                    return ErrorManager.GetValidationResult(909049L);//描述长度为8-68长度
                                }
                                break;
                            }
                        case "ShowUrl":
                            {
                                string lStr = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(lStr))
                                {
                                    return ErrorManager.GetValidationResult(909056L);
                                }
                                // Only the upper bound of 36 is checked here, and emptiness has
                                // already been rejected above.
                                if (CommonValidate.GetLength(lStr) > 36)
                                {
                                    return ErrorManager.GetValidationResult(909057L);
                                }
                                // The prefix test ignores case because of ToLower, and it returns
                                // 901877 just as the whole-object path does.
                                if (lStr.ToLower().StartsWith("nihao.com") || lStr.ToLower().StartsWith("//國-际.com"))
                                {
                                    return ErrorManager.GetValidationResult(901877L);
                                }
                                // The true flag marks this as the show-URL form of the domain
                                // check; it returns 9012002 on failure.
                                if (CommonValidate.DomainValid(aKey, lStr, true) == false)
                                {
                                    return ErrorManager.GetValidationResult(9012002L);
                                }
                                break;
                            }
                        case "TargetUrl":
                            {
                                string lStr = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(lStr))
                                {
                                    return ErrorManager.GetValidationResult(909055L);
                                }
                                // Checked in the same order as the whole-object path: length up to
                                // 1024, then header, then domain with false.
                                if (CommonValidate.GetLength(lStr) > 1024)
                                {
                                    return ErrorManager.GetValidationResult(909059L);
                                }
                                if (CommonValidate.CheckURLHttpHeader(lStr) == false)
                                {
                                    return ErrorManager.GetValidationResult(9011510L);
                                }
                                if (CommonValidate.DomainValid(aKey, lStr, false) == false)
                                {
                                    return ErrorManager.GetValidationResult(9012003L);
                                }
                                break;
                            }
                        case "Article1Title":
                            {
                                string lStr = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(lStr))
                                {
                                    return ErrorManager.GetValidationResult(909053L);
                                }
                                // The raw length must be between 8 and 32 inclusive; no stripping
                                // is applied to article titles.
                                if (CommonValidate.GetLength(lStr) > 32 || CommonValidate.GetLength(lStr) < 8)
                                {
                                    return ErrorManager.GetValidationResult(909051L);
                                }
                                break;
                            }
                        // Case order has no effect on a string switch; only the exact name
                        // matters.
                        case "Article1Pic":
                            {
                                if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData)))
                                {
                                    return ErrorManager.GetValidationResult(909063L);
                                }
                                break;
                            }

                        case "Article1Text":
                            {
                                string lStr = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(lStr))
                                {
                                    return ErrorManager.GetValidationResult(909054L);
                                }
                                // The article text uses a raw length range of 8 to 32 inclusive,
                                // so 8 passes and 7 fails with 909052.
                                int lNum = CommonValidate.GetLength(lStr);
                                if (lNum > 32 || lNum < 8)
                                {
                                    return ErrorManager.GetValidationResult(909052L);
                                }
                                break;
                            }
                        case "Article1Url":
                            {
                                string lStr = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(lStr))
                                {
                                    return ErrorManager.GetValidationResult(909061L);
                                }
                                // The article 1 URL uses the target URL's header and domain codes,
                                // but its own codes for empty and over-long values.
                                if (CommonValidate.GetLength(lStr) > 1024)
                                {
                                    return ErrorManager.GetValidationResult(909062L);
                                }
                                if (CommonValidate.CheckURLHttpHeader(lStr) == false)
                                {
                                    return ErrorManager.GetValidationResult(9011510L);
                                }
                                if (CommonValidate.DomainValid(aKey, lStr, false) == false)
                                {
                                    return ErrorManager.GetValidationResult(9012003L);
                                }
                                break;
                            }
                        case "Article2Title":
                            {
                                string lStr = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(lStr))
                                {
                                    return ErrorManager.GetValidationResult(909053L);
                                }
                                // Article 2 uses the same range and codes as Article1Title.
                                if (CommonValidate.GetLength(lStr) > 32 || CommonValidate.GetLength(lStr) < 8)
                                {
                                    return ErrorManager.GetValidationResult(909051L);
                                }
                                break;
                            }
                        case "Article2Pic":
                            {
                                // Like Article1Pic, this only rejects an empty value; the content
                                // is not inspected.
                                if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData)))
                                {
                                    return ErrorManager.GetValidationResult(909063L);
                                }
                                break;
                            }

                        case "Article2Text":
                            {
                                string lStr = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(lStr))
                                {
                                    return ErrorManager.GetValidationResult(909054L);
                                }
                                // Same range and codes as Article1Text.
                                int lNum = CommonValidate.GetLength(lStr);
                                if (lNum > 32 || lNum < 8)
                                {
                                    return ErrorManager.GetValidationResult(909052L);
                                }
                                break;
                            }
                        case "Article2Url":
                            {
                                // Same steps and codes as Article1Url.
                                string lStr = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(lStr))
                                {
                                    return ErrorManager.GetValidationResult(909061L);
                                }
                                if (CommonValidate.GetLength(lStr) > 1024)
                                {
                                    return ErrorManager.GetValidationResult(909062L);
                                }
                                if (CommonValidate.CheckURLHttpHeader(lStr) == false)
                                {
                                    return ErrorManager.GetValidationResult(9011510L);
                                }
                                if (CommonValidate.DomainValid(aKey, lStr, false) == false)
                                {
                                    return ErrorManager.GetValidationResult(9012003L);
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs with the same message text as the whole-object overload, so log entries do
                // not show which overload failed.
                App.Logging.LogContext.GetLogger().Print.Error("LuaValidate Validate异常" + ex);
                throw;
            }
            // Reached after any case that breaks, and also for a null or unmatched field name.
            return ErrorManager.GetValidationResult();
        }
    }
}
