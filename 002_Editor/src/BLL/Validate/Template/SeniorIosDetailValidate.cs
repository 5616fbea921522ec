/*
 * Validates a senior iOS detail template record, either whole or one field at a time, and returns
 * a ValidResult built by ErrorManager. The whole-record overload checks the fields in a fixed
 * order and returns the result of the first check that fails, so each call reports at most one
 * error. The field-level overload picks a rule set by field name and applies it to one untyped
 * value, using its own error codes. Both overloads skip every check when
 * EditorConfig.IgnoreValidate is 1, and both log and then rethrow any exception.
 */
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Error;
using System;
using Pro.Common;
using Editor.Domain.Config;

namespace Editor.BLL.Validate.Template
{
	public class SeniorIosDetailValidate
	{
		/// <summary>
		/// 对象層級的驗證
		/// </summary>
		public static ValidResult Validate(DBKey aKey, MSeniorIosDetail aData)
		{
			// Every check sits inside the try, so a null aData throws a NullReferenceException on
			// its first property access; the catch logs and rethrows it instead of returning a
			// validation error.
			try
			{
				// A setting of 1 returns the empty-argument result, which is the same success
				// result returned at the end.
				if (EditorConfig.IgnoreValidate == 1)
				{
					return ErrorManager.GetValidationResult();
				}
				if (CommonValidate.IsNullOrEmpty(aData.Title))
				{
					return ErrorManager.GetValidationResult(909084);
				}

				// DescWildValid and RegionWildValid run on the raw title before anything is
				// stripped. A null result from either counts as a pass.
				string mystr = aData.Title;
				ValidResult result = CommonValidate.DescWildValid(mystr);
				if (result != null && result.IsError)
				{
					return result;
				}
				result = CommonValidate.RegionWildValid(mystr);
				if (result != null && result.IsError)
				{
					return result;
				}
				// The length limit applies to what remains after these three MyTools calls, so the
				// raw title may be longer than 32 as long as the remainder fits.
				mystr = MyTools.GetStringExcludeRegion(mystr);
				mystr = MyTools.GetStringExcludeBrackets(mystr);
				mystr = MyTools.GetPunctuationString(mystr);

				//全半形處理
				int rtitle_len = CommonValidate.GetLength(mystr);

				// Both bounds are inclusive: a remainder measured at 16 or 32 passes, while 15 or
				// 33 returns 909085.
				if (rtitle_len > 32 || rtitle_len < 16)
				{
					return ErrorManager.GetValidationResult(909085);
				}
				if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
				{
					return ErrorManager.GetValidationResult(909086);
				}
				if (CommonValidate.GetLength(aData.ShowUrl) > 36)
				{
					return ErrorManager.GetValidationResult(909087);
				}

				if (aData.ShowUrl.ToLower().StartsWith("http://") || aData.ShowUrl.ToLower().StartsWith("https://"))
				{
					return ErrorManager.GetValidationResult(901877);
				}
				// DomainValid receives true here and false for TargetUrl; aKey is passed through
				// unchanged.
				if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
				{
					return ErrorManager.GetValidationResult(9012002);
				}
				if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
				{
					return ErrorManager.GetValidationResult(909089);
				}
				if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
				{
					return ErrorManager.GetValidationResult(909090);
				}

				if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
				{
					return ErrorManager.GetValidationResult(9011510);
				}
				if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))
				{
					return ErrorManager.GetValidationResult(9012003);
				}
				if (CommonValidate.IsNullOrEmpty(aData.AppnameH1))
				{
					return ErrorManager.GetValidationResult(909094);
				}
				if (CommonValidate.GetLength(aData.AppnameH1) > 24 || CommonValidate.GetLength(aData.AppnameH1) < 1)
				{
					return ErrorManager.GetValidationResult(909095);
				}

				if (CommonValidate.IsNullOrEmpty(aData.AppdescText))
				{
					return ErrorManager.GetValidationResult(909096);
				}
				int AppDesc_len = CommonValidate.GetLength(aData.AppdescText);
				// Accepted range is 16 to 50 inclusive, so 50 passes and 51 returns 909097.
				if (AppDesc_len > 50 || AppDesc_len < 16)
				{
					return ErrorManager.GetValidationResult(909097);
				}
				// Both tags are required and share codes 909092 and 909093, so the result does not
				// say which tag failed.
				if (CommonValidate.IsNullOrEmpty(aData.AppTag1))
				{
					return ErrorManager.GetValidationResult(909092);
				}
				if (CommonValidate.GetLength(aData.AppTag1) > 10 || CommonValidate.GetLength(aData.AppTag1) < 1)
				{
					return ErrorManager.GetValidationResult(909093);
				}
				if (CommonValidate.IsNullOrEmpty(aData.AppTag2))
				{
					return ErrorManager.GetValidationResult(909092);
				}
				if (CommonValidate.GetLength(aData.AppTag2) > 10 || CommonValidate.GetLength(aData.AppTag2) < 1)
				{
					return ErrorManager.GetValidationResult(909093);
				}
				if (CommonValidate.IsNullOrEmpty(aData.AppLongDescText))
				{
					return ErrorManager.GetValidationResult(909098);
				}
				int AppLongDesc_len = CommonValidate.GetLength(aData.AppLongDescText);
				if (AppLongDesc_len > 96 || AppLongDesc_len < 16)
				{
					return ErrorManager.GetValidationResult(909099);
				}
				// All seven images, PicImg and Pic1Img to Pic6Img, must be present and each uses
				// 909100; only presence is checked.
				if (CommonValidate.IsNullOrEmpty(aData.PicImg))
				{
					return ErrorManager.GetValidationResult(909100);
				}
				if (CommonValidate.IsNullOrEmpty(aData.Pic1Img))
				{
					return ErrorManager.GetValidationResult(909100);
				}
				if (CommonValidate.IsNullOrEmpty(aData.Pic2Img))
				{
					return ErrorManager.GetValidationResult(909100);
				}
				if (CommonValidate.IsNullOrEmpty(aData.Pic3Img))
				{
					return ErrorManager.GetValidationResult(909100);
				}
				if (CommonValidate.IsNullOrEmpty(aData.Pic4Img))
				{
					return ErrorManager.GetValidationResult(909100);
				}
				if (CommonValidate.IsNullOrEmpty(aData.Pic5Img))
				{
					return ErrorManager.GetValidationResult(909100);
				}
				if (CommonValidate.IsNullOrEmpty(aData.Pic6Img))
				{
					return ErrorManager.GetValidationResult(909100);
				}
				if (CommonValidate.IsNullOrEmpty(aData.IosdownloadUrl))
				{
					return ErrorManager.GetValidationResult(909101);
				}
				// Accepted lengths are 1 to 1024 inclusive. The header check below runs only once
				// the length is in range.
				int url_len = CommonValidate.GetLength(aData.IosdownloadUrl);
				if (url_len < 1 || url_len > 1024)
				{
					return ErrorManager.GetValidationResult(909102);
				}

				if (!CommonValidate.CheckURLHttpHeader(aData.IosdownloadUrl))
				{
					return ErrorManager.GetValidationResult(9011510);
				}
			}
			catch (Exception ex)
			{
				// The logger is fetched only on failure. A bare throw rethrows the original
				// exception with its stack trace, so callers still receive it after it is logged.
				var iLog_ = App.Logging.LogContext.GetLogger().Print;
				iLog_.Error("SeniorIosDetailValidate驗證出錯 | " + ex);
				throw;
			}

			return ErrorManager.GetValidationResult();
		}

		/// <summary>
		/// 欄位層級的驗證
		/// </summary>
		public static ValidResult Validate(DBKey aKey, object aData, string aField)
		{
			try
			{
				if (EditorConfig.IgnoreValidate == 1)
				{
					return ErrorManager.GetValidationResult();
				}
				
				// A null field name, or one that matches no case, skips every check and reaches
				// the success result at the end. Matching is exact and case-sensitive.
				if (aField != null)
				{
					switch (aField)
					{
						case "Title":
						{
							// MyConvert.ToString turns the untyped value into a string, and then
							// the same title steps as the whole-record check run, with codes
							// 909037 and 909032.
							string str = MyConvert.ToString(aData);
							if (CommonValidate.IsNullOrEmpty(str))
							{
								return ErrorManager.GetValidationResult(909037);
							}
							string result2 = str;
							ValidResult result = CommonValidate.DescWildValid(result2);
							if (result != null && result.IsError)
							{
								return result;
							}
							result = CommonValidate.RegionWildValid(result2);
							if (result != null && result.IsError)
							{
								return result;
							}
							result2 = MyTools.GetStringExcludeRegion(result2);
							result2 = MyTools.GetStringExcludeBrackets(result2);
							result2 = MyTools.GetPunctuationString(result2);

							int mylen = CommonValidate.GetLength(result2);
							if (mylen > 32 || mylen < 16)
							{
								return ErrorManager.GetValidationResult(909032);
							}
							break;
						}
						// Checks run in the whole-record order: empty, longer than 36, scheme
						// prefix, then domain. Empty and overlong values report 909039 and 909064
						// here.
						case "ShowUrl":
						{
							string str3 = MyConvert.ToString(aData);
							if (CommonValidate.IsNullOrEmpty(str3))
							{
								return ErrorManager.GetValidationResult(909039);
							}
							if (CommonValidate.GetLength(str3) > 36)
							{
								return ErrorManager.GetValidationResult(909064);
							}
							if (str3.ToLower().StartsWith("http://") || str3.ToLower().StartsWith("https://"))
							{
								return ErrorManager.GetValidationResult(901877);
							}
							if (!CommonValidate.DomainValid(aKey, str3, true))
							{
								return ErrorManager.GetValidationResult(9012002);
							}
							break;
						}
						case "TargetUrl":
						{
							// An empty TargetUrl also reports 909039, the same code as an empty
							// ShowUrl. The header check runs before the domain check.
							string str5 = MyConvert.ToString(aData);
							if (CommonValidate.IsNullOrEmpty(str5))
							{
								return ErrorManager.GetValidationResult(909039);
							}
							if (!CommonValidate.CheckURLHttpHeader(str5))
							{
								return ErrorManager.GetValidationResult(9011510);
							}
							if (!CommonValidate.DomainValid(aKey, str5, false))
							{
								return ErrorManager.GetValidationResult(9012003);
							}
							break;
						}
						// The name and both tags share codes 909040 and 909041, so the code alone
						// does not show which of the three failed. The name allows 1 to 24, and
						// each tag allows 1 to 10.
						case "AppnameH1":
							{
								string str7 = MyConvert.ToString(aData);
								if (CommonValidate.IsNullOrEmpty(str7))
								{
									return ErrorManager.GetValidationResult(909040);
								}
								if (CommonValidate.GetLength(str7) > 24 || CommonValidate.GetLength(str7) < 1)
								{
									return ErrorManager.GetValidationResult(909041);
								}
								break;
							}

						// Both description fields share 909042 and 909043. The short one allows 16
						// to 50 and the long one allows 16 to 96.
						case "AppdescText":
						{
							string str9 = MyConvert.ToString(aData);
							if (CommonValidate.IsNullOrEmpty(str9))
							{
								return ErrorManager.GetValidationResult(909042);
							}
							int length = CommonValidate.GetLength(str9);
							if (length > 50 || length < 16)
							{
								return ErrorManager.GetValidationResult(909043);
							}
							break;
						}
						case "AppTag1":
							{
								string str12 = MyConvert.ToString(aData);
								if (CommonValidate.IsNullOrEmpty(str12))
								{
									return ErrorManager.GetValidationResult(909040);
								}
								if (CommonValidate.GetLength(str12) > 10 || CommonValidate.GetLength(str12) < 1)
								{
									return ErrorManager.GetValidationResult(909041);
								}
								break;
							}
						case "AppTag2":
							{
								string str13 = MyConvert.ToString(aData);
								if (CommonValidate.IsNullOrEmpty(str13))
								{
									return ErrorManager.GetValidationResult(909040);
								}
								if (CommonValidate.GetLength(str13) > 10 || CommonValidate.GetLength(str13) < 1)
								{
									return ErrorManager.GetValidationResult(909041);
								}
								break;
							}
						case "AppLongDescText":
						{
							string str13 = MyConvert.ToString(aData);
							if (CommonValidate.IsNullOrEmpty(str13))
							{
								return ErrorManager.GetValidationResult(909042);
							}
							int length = CommonValidate.GetLength(str13);
							if (length > 96 || length < 16)
							{
								return ErrorManager.GetValidationResult(909043);
							}
							break;
						}
						// Each picture field only has to be non-empty, and reports 9012016 when it
						// is empty.
						case "PicImg":
							{
								string str14 = MyConvert.ToString(aData);
								if (CommonValidate.IsNullOrEmpty(str14))
								{
									return ErrorManager.GetValidationResult(9012016);
								}
								break;
							}
						case "Pic1Img":
							 {
								string str14 = MyConvert.ToString(aData);
								if (CommonValidate.IsNullOrEmpty(str14))
								{
									return ErrorManager.GetValidationResult(9012016);
								}
								break;
							}
						case "Pic2Img":
							{
								string str14 = MyConvert.ToString(aData);
								if (CommonValidate.IsNullOrEmpty(str14))
								{
									return ErrorManager.GetValidationResult(9012016);
								}
								break;
							}
						case "Pic3Img":
							{
								string str14 = MyConvert.ToString(aData);
								if (CommonValidate.IsNullOrEmpty(str14))
								{
									return ErrorManager.GetValidationResult(9012016);
								}
								break;
							}
						case "Pic4Img":
							 {
								string str14 = MyConvert.ToString(aData);
								if (CommonValidate.IsNullOrEmpty(str14))
								{
									return ErrorManager.GetValidationResult(9012016);
								}
								break;
							}
						case "Pic5Img":
							{
								string str14 = MyConvert.ToString(aData);
								if (CommonValidate.IsNullOrEmpty(str14))
								{
									return ErrorManager.GetValidationResult(9012016);
								}
								break;
							}
						case "Pic6Img":
							{
								string str14 = MyConvert.ToString(aData);
								if (CommonValidate.IsNullOrEmpty(str14))
								{
									return ErrorManager.GetValidationResult(9012016);
								}
								break;
							}
						// The download URL is checked for presence, then a length of 1 to 1024
						// inclusive, then the HTTP header, with codes of its own for the first two
						// checks.
						case "IosdownloadUrl":
							{
								string str14 = MyConvert.ToString(aData);
								if (CommonValidate.IsNullOrEmpty(str14))
								{
									return ErrorManager.GetValidationResult(90120372);
								}
								int vlen = CommonValidate.GetLength(str14);
								if (vlen < 1 || vlen > 1024)
								{
									return ErrorManager.GetValidationResult(90120362);
								}
								if (!CommonValidate.CheckURLHttpHeader(str14))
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
				// The log message matches the other overload's, so the log line alone does not
				// show which overload failed.
				var iLog_ = App.Logging.LogContext.GetLogger().Print;
				iLog_.Error("SeniorIosDetailValidate驗證出錯 | " + ex);
				throw;
			}

			return ErrorManager.GetValidationResult();
		}
	}
}
