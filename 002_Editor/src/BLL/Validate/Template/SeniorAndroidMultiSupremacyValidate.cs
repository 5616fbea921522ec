/*
 * Validates a multi-app Android ad template record and returns a ValidResult that carries either
 * no error or the first error code that applies. One overload checks a whole
 * MSeniorAndroidMultiSupremacy record in a fixed order and stops at the first failure. The other
 * checks a single named field passed as an untyped value. Both skip every check when
 * EditorConfig.IgnoreValidate is 1, and both share the same CommonValidate, MyTools and
 * ErrorManager helpers. Any exception is logged and rethrown, while rule failures are returned as
 * results rather than thrown.
 */
using System;

using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Pro.Common;
using Editor.Domain.Config;
using log4net;
using Editor.BLL.Validate;

namespace Editor.BLL.Validate.Template
{
    /// <summary>
    /// Holds only static methods and no fields, so neither overload depends on anything left behind
    /// by an earlier call.
    /// </summary>
    public class SeniorAndroidMultiSupremacyValidate
    {       
        /// <summary>
        /// Checks run in this order: title, description, display URL, target URL, app descriptions,
        /// the download button text, the main picture, app names, app pictures and download URLs.
        /// Only the first failing rule is reported. aData must be non-null, because its properties
        /// are read directly; a null record ends in the catch block.
        /// </summary>
        public static ValidResult Validate(DBKey aKey,MSeniorAndroidMultiSupremacy aData)
        {
			try
			{
				//测试环境下，忽略验证
				if (EditorConfig.IgnoreValidate == 1)
				{
					// This return comes before any property of aData is read, so with the bypass
					// on, even a null record passes.
					return ErrorManager.GetValidationResult();
				}
				
				//自定义标题必填
				if (CommonValidate.IsNullOrEmpty(aData.Title))
				{
                    // The required check comes first so that the wildcard and length helpers below
                    // only ever see a non-empty title.
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909371);
				}
				// A null result, or one whose IsError is false, means the check passed. An error
				// result is returned unchanged, so the caller gets the helper's own error code
				// rather than a code from this class.
				Domain.Error.ValidResult ar = CommonValidate.DescWildValid(aData.Title);
				if (ar != null && ar.IsError)
				{
					return ar;
				}

				//包含单引号的地区限制
				Domain.Error.ValidResult itemDescRegionValid = CommonValidate.RegionWildValid(aData.Title);
				if (itemDescRegionValid != null && itemDescRegionValid.IsError)
				{
					return itemDescRegionValid;
				}

				//标题16-70个字符
				string itemDesc = aData.Title;                          
                // The stripped copy is used only for the length rule; the wildcard and region
                // checks above ran on the raw title. For example, a title that counts 20 with 6 of
                // those in brackets may count 14 after stripping and then fail with M909354.
                itemDesc = MyTools.GetStringExcludeRegion(itemDesc);	//排除地域词
                itemDesc = MyTools.GetStringExcludeBrackets(itemDesc);	//排除括号
                itemDesc = MyTools.GetPunctuationString(itemDesc);      //过滤特殊符号
				int length = CommonValidate.GetLength(itemDesc);                
				// Both bounds are inclusive: counts of 16 and 70 pass, while 15 and 71 fail.
				if (length > 70 || length < 16)
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909354);
				}

				//描述1必填
				if (CommonValidate.IsNullOrEmpty(aData.DescText))
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909355);
				}
				// Reuses ar from the title check; it is reassigned before it is read, so no title
				// result can leak into this test.
				ar = CommonValidate.DescWildValid(aData.DescText);
				if (ar != null && ar.IsError)
				{
					return ar;
				}

				//包含单引号的地区限制
				itemDescRegionValid = CommonValidate.RegionWildValid(aData.DescText);
				if (itemDescRegionValid != null && itemDescRegionValid.IsError)
				{
					return itemDescRegionValid;
				}

				//描述1字符长度16-96个字符
				itemDesc = aData.DescText;                          
                itemDesc = MyTools.GetStringExcludeRegion(itemDesc);	//排除地域词            
                itemDesc = MyTools.GetStringExcludeBrackets(itemDesc);	//排除括号
                itemDesc = MyTools.GetPunctuationString(itemDesc);      //过滤特殊符号
				length = CommonValidate.GetLength(itemDesc);
				// The description goes through the same three stripping passes as the title, but
				// its upper bound is 96 instead of 70.
				if (length > 96 || length < 16)
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909356);
				}

				//显示URL必填
				if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909357);
				}

				//显示URL长度不超过36英文或18中文
				if (CommonValidate.GetLength(aData.ShowUrl) > 36)
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909358);
				}
				//检查是否以http或https开头
                if (aData.ShowUrl.ToLower().StartsWith("http") || aData.ShowUrl.ToLower().StartsWith("https"))
				{
					// "显示网址（例：www.360.com）不能以\"http\"或者\"https\"开头"
                    return ErrorManager.GetValidationResult(ErrorConstV3.M901877);
				}

				// 检查域名是否合法
				if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M9012002);
				}

				//目标URL必填
				if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909359);
				}
				//目标URL长度不超过1024英文或512中文
				if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909360);
				}
				//检查URL是否以http://https:///ftp://开头
				if(!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M9011510);
				}
				// 检查域名是否合法
				if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M9012003);
				}

				//应用描述必填
				if (CommonValidate.IsNullOrEmpty(aData.App1Desc) || CommonValidate.IsNullOrEmpty(aData.App2Desc) || CommonValidate.IsNullOrEmpty(aData.App3Desc))
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909361);
				}
				//描述长度16-50个字符
				if (CommonValidate.GetLength(aData.App1Desc) < 16 || CommonValidate.GetLength(aData.App2Desc) < 16 || CommonValidate.GetLength(aData.App3Desc) < 16)
				{
					// “应用描述至少16个字符”
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909362);
				}
				//描述长度16-50个字符
				if (CommonValidate.GetLength(aData.App1Desc) > 50 || CommonValidate.GetLength(aData.App2Desc) > 50 || CommonValidate.GetLength(aData.App3Desc) > 50)
				{
					// “应用描述最多50个字符”
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909362);
				}

				//【立即下载】必填
				if (CommonValidate.IsNullOrEmpty(aData.More))
				{
					// "【立即下载】为必填项"
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909363);
				}
				//【立即下载】长度4-8个字符
				if (CommonValidate.GetLength(aData.More) > 8 || CommonValidate.GetLength(aData.More) < 4)
				{
					// "【立即下载】长度为4~8个字符"
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909364);
				}

				//图片2必填
				if (CommonValidate.IsNullOrEmpty(aData.PicImg))
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909365);
				}

				//应用名称必填
				if (CommonValidate.IsNullOrEmpty(aData.App1Name) || CommonValidate.IsNullOrEmpty(aData.App2Name) || CommonValidate.IsNullOrEmpty(aData.App3Name))
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909366);
				}
				//应用名称12个字符以内
				if (CommonValidate.GetLength(aData.App1Name) > 12 || CommonValidate.GetLength(aData.App2Name) > 12 || CommonValidate.GetLength(aData.App3Name) > 12)
				{
					return ErrorManager.GetValidationResult(ErrorConstV3.M909367);
				}

				//应用图片必填
				if (CommonValidate.IsNullOrEmpty(aData.Pic1Img) || CommonValidate.IsNullOrEmpty(aData.Pic2Img) || CommonValidate.IsNullOrEmpty(aData.Pic3Img))
				{
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909368);
				}

				//app下载地址必填
				if (CommonValidate.IsNullOrEmpty(aData.App1DownloadUrl) || CommonValidate.IsNullOrEmpty(aData.App2DownloadUrl) || CommonValidate.IsNullOrEmpty(aData.App3DownloadUrl))
				{
					// "app下载地址为必填项"
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909369);
				}
                //app下载地址长度1-1024
                if (CommonValidate.GetLength(aData.App1DownloadUrl) > 1024 || CommonValidate.GetLength(aData.App2DownloadUrl) > 1024 || CommonValidate.GetLength(aData.App3DownloadUrl) > 1024)
                {
                    //"app下载地址长度为1~1024"
                    return ErrorManager.GetValidationResult(ErrorConstV3.M909370);
                }			
				
			}
			catch (Exception ex)
			{
				// The logger is fetched only on failure. The bare throw keeps the original
				// exception and stack trace for the caller after the log entry is written.
				var log = App.Logging.LogContext.GetLogger().Print;
				log.Error("SeniorAndroidMultiSupremacy数据合法性验证失败:" + ex);
				throw;
			}

            // Reached only after every rule has passed. It is the same no-argument result as the
            // bypass path, meaning no error.
            return ErrorManager.GetValidationResult();
		}

        /// <summary>
        /// aData is the raw value of one field, and aField picks the rules by exact, case-sensitive
        /// name. A name that matches no case skips the switch and returns the success result at the
        /// end.
        /// </summary>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
			try
			{
				//测试环境下，忽略验证
				if (EditorConfig.IgnoreValidate == 1)
				{
					return ErrorManager.GetValidationResult();
				}
				string fieldValue = "";
				switch (aField)
				{
					case "Title":
						fieldValue = MyConvert.ToString(aData);
						if (CommonValidate.IsNullOrEmpty(fieldValue))
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909371);
						}
						// Variables declared in one switch section are in scope across the whole
						// switch block, which is why the DescText section assigns ar and
						// itemDescRegionValid without declaring them.
						Domain.Error.ValidResult ar = CommonValidate.DescWildValid(fieldValue);
						if (ar != null && ar.IsError)
						{
							return ar;
						}

						//包含单引号的地区限制
						Domain.Error.ValidResult itemDescRegionValid = CommonValidate.RegionWildValid(fieldValue);
						if (itemDescRegionValid != null && itemDescRegionValid.IsError)
						{
							return itemDescRegionValid;
						}

						//16-70个字符
						string itemDesc = fieldValue;                                              
                        itemDesc = MyTools.GetStringExcludeRegion(itemDesc);	    //排除地域词
                        itemDesc = MyTools.GetStringExcludeBrackets(itemDesc);	    //排除括号
                        itemDesc = MyTools.GetPunctuationString(itemDesc);          //过滤特殊符号
						int length = CommonValidate.GetLength(itemDesc);
						if (length > 70 || length < 16)
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909354);
						}
						break;

					case "DescText":
						fieldValue = MyConvert.ToString(aData);
						if (CommonValidate.IsNullOrEmpty(fieldValue))
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909355);
						}
						ar = CommonValidate.DescWildValid(fieldValue);
						if (ar != null && ar.IsError)
						{
							return ar;
						}

						//包含单引号的地区限制
						itemDescRegionValid = CommonValidate.RegionWildValid(fieldValue);
						if (itemDescRegionValid != null && itemDescRegionValid.IsError)
						{
							return itemDescRegionValid;
						}

						//16-96个字符
						itemDesc = fieldValue;                                                  
						itemDesc = MyTools.GetStringExcludeRegion(itemDesc);	    //排除地域词
                        itemDesc = MyTools.GetStringExcludeBrackets(itemDesc);	    //排除括号
                        itemDesc = MyTools.GetPunctuationString(itemDesc);          //过滤特殊符号
						length = CommonValidate.GetLength(itemDesc);
						if (length > 96 || length < 16)
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909356);
						}
						break;

					case "ShowUrl":
						fieldValue = MyConvert.ToString(aData);
						if (CommonValidate.IsNullOrEmpty(fieldValue))
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909357);
						}
						// Uses the same limits and order as the whole-record overload: required,
						// then length of at most 36, then the http prefix, then the domain.
						if (CommonValidate.GetLength(fieldValue) > 36)
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909358);
						}
						//检查是否以http或https开头
						if (fieldValue.ToLower().StartsWith("http") || fieldValue.ToLower().StartsWith("https"))
						{
							// "显示网址（例：www.360.com）不能以\"http\"或者\"https\"开头"
                            return ErrorManager.GetValidationResult(ErrorConstV3.M901877);
						}

						// 检查域名是否合法
						if (!CommonValidate.DomainValid(aKey, fieldValue, true))
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M9012002);
						}
						break;

					case "TargetUrl":
						fieldValue = MyConvert.ToString(aData);
						if (CommonValidate.IsNullOrEmpty(fieldValue))
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909359);
						}
						//目标URL长度不超过1024英文或512中文
						if (CommonValidate.GetLength(fieldValue) > 1024)
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909360);
						}
						//检查URL是否以http://https:///ftp://开头
						if(!CommonValidate.CheckURLHttpHeader(fieldValue))
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M9011510);
						}
						// 检查域名是否合法
						if (!CommonValidate.DomainValid(aKey, fieldValue, false))
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M9012003);
						}
						break;

					// Three field names share one section, so each app's description is checked on
					// its own against the same rules and codes.
					case "App3Desc":
					case "App2Desc":
					case "App1Desc":
						fieldValue = MyConvert.ToString(aData);
						if (CommonValidate.IsNullOrEmpty(fieldValue))
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909361);
						}
						// “应用描述最多50个字符”
						if (CommonValidate.GetLength(fieldValue) > 50)
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909362);
						}
						// “应用描述至少16个字符”
						if (CommonValidate.GetLength(fieldValue) < 16)
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909362);
						}
						break;

					case "More":
						fieldValue = MyConvert.ToString(aData);
						if (CommonValidate.IsNullOrEmpty(fieldValue))
						{
							// "【立即下载】为必填项"
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909363);
						}
						if (CommonValidate.GetLength(fieldValue) > 8)
						{
							// "【立即下载】长度为4~8个字符"
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909364);
						}
						// Together with the check above, this accepts counts 4 to 8 inclusive, the
						// same as the whole-record overload.
						if (CommonValidate.GetLength(fieldValue) < 4)
						{
							// "【立即下载】长度为4~8个字符"
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909364);
						}
						break;

					case "PicImg":
						fieldValue = MyConvert.ToString(aData);
						if (CommonValidate.IsNullOrEmpty(fieldValue))
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909365);
						}
						break;

					case "App3Name":
					case "App2Name":
					case "App1Name":
						fieldValue = MyConvert.ToString(aData);
						if (CommonValidate.IsNullOrEmpty(fieldValue))
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909366);
						}
						if (CommonValidate.GetLength(fieldValue) > 12)
						{
							return ErrorManager.GetValidationResult(ErrorConstV3.M909367);
						}
						break;

					case "Pic3Img":
					case "Pic2Img":
					case "Pic1Img":
						fieldValue = MyConvert.ToString(aData);
						if (CommonValidate.IsNullOrEmpty(fieldValue))
						{
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909368);
						}
						break;

					case "App3DownloadUrl":
					case "App2DownloadUrl":
					case "App1DownloadUrl":
						fieldValue = MyConvert.ToString(aData);
						if (CommonValidate.IsNullOrEmpty(fieldValue))
						{
							// "app下载地址为必填项"
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909369);
						}
                        // The length is computed once and reused for both bounds; an empty value
                        // has already been rejected by the required check.
                        int urlLength = CommonValidate.GetLength(fieldValue);
                        if (urlLength < 1 || urlLength > 1024)
                        {
                            //"app下载地址长度为1~1024"
                            return ErrorManager.GetValidationResult(ErrorConstV3.M909370);
                        }
                        // In this overload a download URL must also pass the same scheme check
                        // used for the target URL.
                        if (!CommonValidate.CheckURLHttpHeader(fieldValue))
                        {
                            return ErrorManager.GetValidationResult(ErrorConstV3.M9011510);
                        }
						break;
				}
				
			}
			catch (Exception ex)
			{
				var log = App.Logging.LogContext.GetLogger().Print;
				log.Error("SeniorAndroidMultiSupremacy数据合法性验证失败:" + ex);
				throw;
			}

            // Reached when the named field passes every rule or when aField matches no case.
            return ErrorManager.GetValidationResult();
        }
    }
}
