/*
 * Validates a JW_SeniorIos creative (title, show and target links, app name, app description,
 * image and iOS download link). It returns the ErrorManager result for the first broken rule, or
 * the argument-less result when all rules pass. The record overload checks fields in a fixed
 * order; the field overload runs the same rules and codes for one property chosen by name, so a
 * single edit and a full save agree. Title checks may hand back a ValidResult produced by
 * CommonValidate's wildcard checks, and link checks call DomainValid with the DBKey.
 * IgnoreValidate equal to 1 skips everything, and exceptions are logged and rethrown.
 */
using App.Logging;
using System;

using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.Error;


namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// JW_SeniorIos 
    /// </summary>
    public class SeniorIosValidate
    {
        /// <summary>
        /// 校验方法
        /// </summary>
        /// <param name="aKey">数据连接</param>
        /// <param name="aData">JW_SeniorIos数据</param>
        /// <returns>验证结果</returns>
        public static ValidResult Validate(DBKey aKey, Domain.EditorDB.MSeniorIos aData)
        {
            // aData is read without a null check, so a null record throws inside the try and is
            // logged and rethrown.
            try
            {
                if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                //js标题校验
                if (BLL.Validate.CommonValidate.IsNullOrEmpty(aData.Title))
                {
                    return ErrorManager.GetValidationResult(9012011);
                }
                string tempStr = aData.Title;

                //校验标题外接
                var errDesc = BLL.Validate.CommonValidate.TitleWildValid(tempStr);
                // TitleWildValid may return null or a non-error result. Only a non-null result
                // with IsError set stops validation, and it is returned unchanged, so its error
                // code comes from CommonValidate rather than from this class.
                if (errDesc != null && errDesc.IsError)
                {
                    return errDesc;
                }

                //校验标题通配符
                var errRegion = BLL.Validate.CommonValidate.RegionWildValid(tempStr);
                // RegionWildValid runs only after TitleWildValid passes, and its result is handled
                // the same way.
                if (errRegion != null && errRegion.IsError)
                {
                    return errRegion;
                }
                // Length is measured on the original title passed through the three MyTools
                // helpers in this order, so whatever those helpers remove is not counted against
                // the range.
                tempStr = aData.Title;
                tempStr = MyTools.GetStringExcludeRegion(tempStr);
                tempStr = MyTools.GetStringExcludeBrackets(tempStr);
                tempStr = MyTools.GetPunctuationString(tempStr);

                // The range is inclusive at both ends: a processed length of 16 or 32 passes,
                // while 15 or 33 returns 9012033.
                int len = BLL.Validate.CommonValidate.GetLength(tempStr);
                //16字符<=字符长度<=32字符
                if (len < 16 || len > 32)
                {
                    return ErrorManager.GetValidationResult(9012033);
                }
                //跳转链接
                if (BLL.Validate.CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(9012008);
                }
                len = BLL.Validate.CommonValidate.GetLength(aData.ShowUrl);
                // ShowUrl is capped at 36 by GetLength, far below the 1024 allowed for the target
                // and download links.
                if (len < 1|| len > 36)
                {
                    return ErrorManager.GetValidationResult(9012034);
                }
                if (aData.ShowUrl.ToLower().StartsWith("http://") || aData.ShowUrl.ToLower().StartsWith("https://"))
                {
                    return ErrorManager.GetValidationResult(901877);
                }
                // The domain check runs after the cheaper format checks and passes true for
                // ShowUrl; the target link below passes false to the same method.
                if (!BLL.Validate.CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                {
                    return ErrorManager.GetValidationResult(9012002);
                }

                //广告链接
                if (BLL.Validate.CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9012009);
                }
                len = BLL.Validate.CommonValidate.GetLength(aData.TargetUrl);
                if (len < 1 || len > 1024)
                {
                    return ErrorManager.GetValidationResult(9012035);
                }
                // Unlike ShowUrl, the target link must pass CheckURLHttpHeader; its failure code
                // 9011510 is shared with the download link.
                if (!BLL.Validate.CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                if (!BLL.Validate.CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
                {
                    return ErrorManager.GetValidationResult(9012003);
                }

                
                //app名称
                if (BLL.Validate.CommonValidate.IsNullOrEmpty(aData.AppnameH1))
                {
                    return ErrorManager.GetValidationResult(9012030);
                }
                // App name is required and limited to 24 by GetLength; the empty check runs first,
                // so it gets its own code 9012030.
                len = BLL.Validate.CommonValidate.GetLength(aData.AppnameH1);
                if (len < 1 || len > 24)
                {
                    return ErrorManager.GetValidationResult(9012031);
                }
                //App游戏简介
                len = BLL.Validate.CommonValidate.GetLength(aData.AppdescText);
                // The description has no required check of its own; only the inclusive 16 to 50
                // range applies, and it is reported as 9012032.
                if (len < 16 || len > 50)
                {
                    return ErrorManager.GetValidationResult(9012032);
                }
                //创意图片
                if (BLL.Validate.CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    return ErrorManager.GetValidationResult(9012016);
                }

                //下载地址
                if (BLL.Validate.CommonValidate.IsNullOrEmpty(aData.IosdownloadUrl))
                {
                    return ErrorManager.GetValidationResult(90120372);
                }
                // The download link gets the same 1024 cap and CheckURLHttpHeader step as the
                // target link, but no domain check.
                len = BLL.Validate.CommonValidate.GetLength(aData.IosdownloadUrl);
                if (len < 1 || len > 1024)
                {
                    return ErrorManager.GetValidationResult(90120362);
                }
                if (!BLL.Validate.CommonValidate.CheckURLHttpHeader(aData.IosdownloadUrl))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }

            }
            catch (Exception ex)
            {
                // Logs the full exception and rethrows it with its original stack trace instead of
                // turning it into a ValidResult.
                LogContext.GetLogger().Print.Error("发生异常:" + ex);
                throw;
            }
            return ErrorManager.GetValidationResult();
        }
        /// <summary>
        /// 校验方法
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aData">JW_SeniorIos数据</param>
        /// <param name="aField">映射属性值</param>
        /// <returns>校验结果</returns>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // tempStr is declared outside the switch because only the Title case uses it; the
                // other cases declare their own locals in block scope.
                string tempStr;
                // A null or unlisted field name returns the passing result.
                if (aField != null)
                {
                    switch (aField)
                    {

                        case "Title"://校验标题名称
                            {
                                // The Title case mirrors the record overload: required check,
                                // TitleWildValid, RegionWildValid, then the 16 to 32 range on the
                                // processed text.
                                tempStr = MyConvert.ToString(aData);
                                if (BLL.Validate.CommonValidate.IsNullOrEmpty(tempStr))
                                {
                                    return ErrorManager.GetValidationResult(9012011);
                                }
                                //校验标题外接
                                var errDesc = BLL.Validate.CommonValidate.TitleWildValid(tempStr);
                                if (errDesc != null && errDesc.IsError)
                                {
                                    return errDesc;
                                }

                                //校验标题通配符
                                var errRegion = BLL.Validate.CommonValidate.RegionWildValid(tempStr);
                                if (errRegion != null && errRegion.IsError)
                                {
                                    return errRegion;
                                }

                                // aData is converted again so that the helper chain starts from
                                // the original value.
                                tempStr = MyConvert.ToString(aData);
                                tempStr = MyTools.GetStringExcludeRegion(tempStr);
                                tempStr = MyTools.GetStringExcludeBrackets(tempStr);
                                tempStr = MyTools.GetPunctuationString(tempStr);

                                int len = BLL.Validate.CommonValidate.GetLength(tempStr);
                                //16字符<=字符长度<=32字符
                                if (len < 16 || len > 32)
                                {
                                    return ErrorManager.GetValidationResult(9012033);
                                }
                                break;
                            }
                        // Same 36 cap, scheme rejection and DomainValid with true as the record
                        // overload, with the same codes.
                        case "ShowUrl": //编辑器跳转链接
                                {
                                string sUrl = MyConvert.ToString(aData);
                                if (BLL.Validate.CommonValidate.IsNullOrEmpty(sUrl))
                                {
                                    return ErrorManager.GetValidationResult(9012008);
                                }
                                int len = BLL.Validate.CommonValidate.GetLength(sUrl);
                                if (len < 1 || len > 36)
                                {
                                    return ErrorManager.GetValidationResult(9012034);
                                }
                                if (sUrl.ToLower().StartsWith("http://") || sUrl.ToLower().StartsWith("https://"))
                                {
                                    return ErrorManager.GetValidationResult(901877);
                                }
                                if (!BLL.Validate.CommonValidate.DomainValid(aKey, sUrl, true))
                                {
                                    return ErrorManager.GetValidationResult(9012002);
                                }
                                break;
                            }
                        // The target link must pass CheckURLHttpHeader and is checked with
                        // DomainValid passing false, matching the record overload.
                        case "TargetUrl": //广告链接
                            {
                                string sUrl = MyConvert.ToString(aData);
                                if (BLL.Validate.CommonValidate.IsNullOrEmpty(sUrl))
                                {
                                    return ErrorManager.GetValidationResult(9012009);
                                }
                                int len = BLL.Validate.CommonValidate.GetLength(sUrl);
                                if (len < 1 || len > 1024)
                                {
                                    return ErrorManager.GetValidationResult(9012035);
                                }
                                if (!BLL.Validate.CommonValidate.CheckURLHttpHeader(sUrl))
                                {
                                    return ErrorManager.GetValidationResult(9011510);
                                }
                                if (!BLL.Validate.CommonValidate.DomainValid(aKey, sUrl, false))
                                {
                                    return ErrorManager.GetValidationResult(9012003);
                                }
                                break;
                            }
                        case "AppnameH1"://App名称校验
                            {
                                string strTemp = MyConvert.ToString(aData);
                                if (BLL.Validate.CommonValidate.IsNullOrEmpty(strTemp))
                                {
                                    return ErrorManager.GetValidationResult(9012030);
                                }
                                     int len = BLL.Validate.CommonValidate.GetLength(strTemp);
                                    if (len < 1 || len > 24)
                                    {
                                        return ErrorManager.GetValidationResult(9012031);
                                    }
                            }
                            break;
                        case "AppdescText"://App游戏简介
                            {
                                // There is no required check here either, so only the 16 to 50
                                // range applies, as in the record overload.
                                string strTemp = MyConvert.ToString(aData);
                                int len = BLL.Validate.CommonValidate.GetLength(strTemp);
                                    if (len < 16 || len > 50)
                                    {
                                        return ErrorManager.GetValidationResult(9012032);
                                    }
                            }
                            break;
                        case "PicImg": //创意图片
                            {
                                string strTemp = MyConvert.ToString(aData);
                                if (BLL.Validate.CommonValidate.IsNullOrEmpty(strTemp))
                                {
                                    return ErrorManager.GetValidationResult(9012016);
                                }
                            }
                            break;

                        // Same required, 1024 and CheckURLHttpHeader steps as the record overload,
                        // sharing 9011510 with the target link.
                        case "IosdownloadUrl": //下载地址
                            {
                                string strTemp = MyConvert.ToString(aData);
                                if (BLL.Validate.CommonValidate.IsNullOrEmpty(strTemp))
                                {
                                    return ErrorManager.GetValidationResult(90120372);
                                }
                                int len = BLL.Validate.CommonValidate.GetLength(strTemp);
                                if (len < 1 || len > 1024)
                                {
                                    return ErrorManager.GetValidationResult(90120362);
                                }
                                if (!BLL.Validate.CommonValidate.CheckURLHttpHeader(strTemp))
                                {
                                    return ErrorManager.GetValidationResult(9011510);
                                }
                                break;
                            }


                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception and rethrows it, so the caller never gets a ValidResult
                // for an unexpected error.
                LogContext.GetLogger().Print.Error("发生异常:" + ex);
                throw;
            }
            return ErrorManager.GetValidationResult();
        }       
    }
} 
