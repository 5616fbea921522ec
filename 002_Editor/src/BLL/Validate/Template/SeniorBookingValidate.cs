/*
 * Validates a record made of a title, a description, a display URL, a target URL, a preview image
 * and three sub-links, each with a title, price and URL. It returns the first failure as a
 * ValidResult that ErrorManager builds from an error code, or an argument-less success result. One
 * overload walks every field of an MSeniorBooking in a fixed order. The other checks a single
 * named field passed as an object, using the same rules and codes, so the two overloads must be
 * changed together. Both return success at once when EditorConfig.IgnoreValidate is 1, and both
 * log and rethrow any exception raised by the helpers.
 */
using App.Logging;
using System;
using Editor.Domain.EditorDB;
using Pro.Common;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.BLL.Validate;


namespace Editor.Bll.Validate.Template
{
	/// <summary>
	/// Stateless holder of two static Validate overloads. Nothing is cached between calls, and each
	/// call reads its rules directly from the code below.
	/// </summary>
	public class SeniorBookingValidate
	{
		/// <summary>
		/// Checks fields in this order: title, description, display URL, target URL, image, then
		/// sub-link 1, 2 and 3, each as title, price and URL. It stops at the first failure, so a
		/// record with several bad fields reports only the earliest one in this order.
		/// </summary>
		public static ValidResult Validate(DBKey aKey, MSeniorBooking aData)
		{
			// tmpValue and tmpLength are reused from one field to the next. Each block reassigns
			// them before reading them.
			string tmpValue;
			int tmpLength;
			
		    try
			{
				// The switch is tested before aData is touched. With validation off, even a null
				// aData returns success instead of throwing.
				if (EditorConfig.IgnoreValidate == 1)
					return ErrorManager.GetValidationResult();
				
				/*
					@ 精品推广验证
					** 相关字段：
						Title:			标题:
						DescText:		描述:
						ShowUrl:		显示URL:
						TargetUrl:		目标URL:
						PicImg:			预览图片:
						SubpathH11:		子链标题1:
						SubpathPrice1:	子链价格1:
						SubpathUrl1:	子链目标URL1:
						SubpathH12:		子链标题2:
						SubpathPrice2:	子链价格2:
						SubpathUrl2:	子链目标URL2:
						SubpathH13:		子链标题3:
						SubpathPrice3:	子链价格3:
						SubpathUrl3:	子链目标URL3:
				*/

				// 标题 ==========
				if(CommonValidate.IsNullOrEmpty(aData.Title))
				{
					return ErrorManager.GetValidationResult(9012011);
				}

				// A separate copy is stripped below, so aData.Title itself is never changed by
				// this method.
				tmpValue = aData.Title;

				// Both wildcard checks run on the raw title, before stripping, so bracketed or
				// region text is still screened. A null result or one with IsError false counts as
				// a pass.
				ValidResult result1 = CommonValidate.TitleWildValid(tmpValue);
				if (result1 != null && result1.IsError) return result1;
				
				ValidResult result2 = CommonValidate.RegionWildValid(tmpValue);
				if (result2 != null && result2.IsError) return result2;

				// The three strips must run in this order, matching the single-field overload.
				// Changing the order in one place only would make the two overloads measure
				// different lengths.
				tmpValue = MyTools.GetStringExcludeRegion(tmpValue);                //去掉区域敏感字符
				tmpValue = MyTools.GetStringExcludeBrackets(tmpValue);              //去掉圆括号和引用符中的内容(“”、【】、《》、（）、<>)
				tmpValue = MyTools.GetPunctuationString(tmpValue);                  //去掉标红内的标点和空格

				// The length is taken from the stripped text, so bracketed text, region text and
				// punctuation don't count toward the limit. If GetLength returns 15 the title
				// fails with 907000, 16 or 32 pass, and 33 fails. Both bounds are inclusive.
				tmpLength = CommonValidate.GetLength(tmpValue);
				if(tmpLength < 16 || tmpLength > 32)
				{
					return ErrorManager.GetValidationResult(907000);
				}
				// 描述 ==========
				if(CommonValidate.IsNullOrEmpty(aData.DescText))
				{
					return ErrorManager.GetValidationResult(9012012);
				}

				// The description follows the same screen-then-strip pattern as the title, but
				// with DescWildValid and an upper bound of 136 instead of 32.
				tmpValue = aData.DescText;

				ValidResult result3 = CommonValidate.DescWildValid(tmpValue);
				if (result3 != null && result3.IsError) return result3;
				
				ValidResult result4 = CommonValidate.RegionWildValid(tmpValue);
				if (result4 != null && result4.IsError) return result4;

				tmpValue = MyTools.GetStringExcludeRegion(tmpValue);                //去掉区域敏感字符
				tmpValue = MyTools.GetStringExcludeBrackets(tmpValue);              //去掉圆括号和引用符中的内容(“”、【】、《》、（）、<>)
				tmpValue = MyTools.GetPunctuationString(tmpValue);                  //去掉标红内的标点和空格

				tmpLength = CommonValidate.GetLength(tmpValue);
				// Bounds are inclusive. A stripped length of 16 up to 136 passes, and anything
				// outside that range returns 907001.
				if(tmpLength < 16 || tmpLength > 136)
				{
					return ErrorManager.GetValidationResult(907001);
				}
				
				// 显示URL
				if(CommonValidate.IsNullOrEmpty(aData.ShowUrl))
				{
					return ErrorManager.GetValidationResult(9012008);
				}
				
				// The display URL is measured as given, with no stripping, and must fall between 1
				// and 36.
				tmpLength = CommonValidate.GetLength(aData.ShowUrl);
				if(tmpLength < 1 || tmpLength > 36)
				{
					return ErrorManager.GetValidationResult(907002);
				}
				
				// The prefix test is case-insensitive because both forms are lowered before
				// comparing. A value starting with either fixed prefix is rejected with 901877
				// before any domain lookup happens.
				if (aData.ShowUrl.ToLower().StartsWith("www.36661.com") ||
				    aData.ShowUrl.ToLower().StartsWith("https://www.36661.com"))
				{
					return ErrorManager.GetValidationResult(901877);
				}
				
				// The display URL is the only call here that passes true as the third argument to
				// DomainValid. The target and sub-link URLs all pass false.
				if(CommonValidate.DomainValid(aKey, aData.ShowUrl, true) == false)
				{
					return ErrorManager.GetValidationResult(907003);
				}
				// 目标URL
				if(CommonValidate.IsNullOrEmpty(aData.TargetUrl))
				{
					return ErrorManager.GetValidationResult(9012009);
				}
				
				tmpLength = CommonValidate.GetLength(aData.TargetUrl);
				if(tmpLength < 1 || tmpLength > 1024)
				{
					return ErrorManager.GetValidationResult(907004);
				}

				// Unlike the display URL, the target URL must pass CheckURLHttpHeader, and this
				// runs before the domain check. A value that fails both reports 9011510, not
				// 907005.
				if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
				{
					return ErrorManager.GetValidationResult(9011510);
				}

				// aKey is used only here and in the other DomainValid calls. It is passed through
				// unchanged.
				if (CommonValidate.DomainValid(aKey, aData.TargetUrl, false) == false)
				{
					return ErrorManager.GetValidationResult(907005);
				}
				
				// 预览图片
				if(CommonValidate.IsNullOrEmpty(aData.PicImg))
				{
					// The preview image is only required to be non-empty. Its content and length
					// are not examined.
					return ErrorManager.GetValidationResult(902000);
				}
				
				// 子链标题1
				if(CommonValidate.IsNullOrEmpty(aData.SubpathH11))
				{
					// The three sub-links share error codes. A failure in sub-link 2 or 3 returns
					// the same code as the same failure in sub-link 1, so the result doesn't say
					// which sub-link failed.
					return ErrorManager.GetValidationResult(907006);
				}
				
				tmpLength = CommonValidate.GetLength(aData.SubpathH11);
				// Sub-link titles are measured without stripping and must have a length from 4 to
				// 20 inclusive.
				if(tmpLength < 4 || tmpLength > 20)
				{
					return ErrorManager.GetValidationResult(9070061);
				}
				// 子链价格1
				if(CommonValidate.IsNullOrEmpty(aData.SubpathPrice1))
				{
					return ErrorManager.GetValidationResult(907007);
				}
				
				tmpLength = CommonValidate.GetLength(aData.SubpathPrice1);
				// The price is checked as text by length only, from 4 to 8 inclusive. Its numeric
				// value is never parsed.
				if(tmpLength < 4 || tmpLength > 8)
				{
					return ErrorManager.GetValidationResult(9070071);
				}
				
				// 子链目标URL1
				if(CommonValidate.IsNullOrEmpty(aData.SubpathUrl1))
				{
					return ErrorManager.GetValidationResult(907008);
				}
				
				tmpLength = CommonValidate.GetLength(aData.SubpathUrl1);
				if(tmpLength < 1 || tmpLength > 1024)
				{
					return ErrorManager.GetValidationResult(9070081);
				}
				
				// Sub-link URLs pass the same header and domain checks as the target URL. Only the
				// length and domain failures have their own codes; a header failure shares 9011510
				// with the target URL.
				if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl1))
				{
					return ErrorManager.GetValidationResult(9011510);
				}

				if (CommonValidate.DomainValid(aKey, aData.SubpathUrl1, false) == false)
				{
					return ErrorManager.GetValidationResult(9070082);
				}
				
				// 子链标题2
				if(CommonValidate.IsNullOrEmpty(aData.SubpathH12))
				{
					// Sub-link 2 repeats the sub-link 1 rules field for field. A rule change must
					// be made in all three copies here and in the matching switch cases.
					return ErrorManager.GetValidationResult(907006);
				}
				
				tmpLength = CommonValidate.GetLength(aData.SubpathH12);
				if(tmpLength < 4 || tmpLength > 20)
				{
					return ErrorManager.GetValidationResult(9070061);
				}
				// 子链价格2
				if(CommonValidate.IsNullOrEmpty(aData.SubpathPrice2))
				{
					return ErrorManager.GetValidationResult(907007);
				}
				
				tmpLength = CommonValidate.GetLength(aData.SubpathPrice2);
				if(tmpLength < 4 || tmpLength > 8)
				{
					return ErrorManager.GetValidationResult(9070071);
				}
				
				// 子链目标URL2
				if(CommonValidate.IsNullOrEmpty(aData.SubpathUrl2))
				{
					return ErrorManager.GetValidationResult(907008);
				}
				
				tmpLength = CommonValidate.GetLength(aData.SubpathUrl2);
				if(tmpLength < 1 || tmpLength > 1024)
				{
					return ErrorManager.GetValidationResult(9070081);
				}
				
				if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl2))
				{
					return ErrorManager.GetValidationResult(9011510);
				}

				if (CommonValidate.DomainValid(aKey, aData.SubpathUrl2, false) == false)
				{
					return ErrorManager.GetValidationResult(9070082);
				}
				
				// 子链标题3
				if(CommonValidate.IsNullOrEmpty(aData.SubpathH13))
				{
					// Sub-link 3 is the last block. Passing it falls out of the try to the shared
					// success return below.
					return ErrorManager.GetValidationResult(907006);
				}
				
				tmpLength = CommonValidate.GetLength(aData.SubpathH13);
				if(tmpLength < 4 || tmpLength > 20)
				{
					return ErrorManager.GetValidationResult(9070061);
				}
				// 子链价格3
				if(CommonValidate.IsNullOrEmpty(aData.SubpathPrice3))
				{
					return ErrorManager.GetValidationResult(907007);
				}
				
				tmpLength = CommonValidate.GetLength(aData.SubpathPrice3);
				if(tmpLength < 4 || tmpLength > 8)
				{
					return ErrorManager.GetValidationResult(9070071);
				}
				
				// 子链目标URL3
				if(CommonValidate.IsNullOrEmpty(aData.SubpathUrl3))
				{
					return ErrorManager.GetValidationResult(907008);
				}
				
				tmpLength = CommonValidate.GetLength(aData.SubpathUrl3);
				if(tmpLength < 1 || tmpLength > 1024)
				{
					return ErrorManager.GetValidationResult(9070081);
				}
				
				if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl3))
				{
					return ErrorManager.GetValidationResult(9011510);
				}

				if (CommonValidate.DomainValid(aKey, aData.SubpathUrl3, false) == false)
				{
					return ErrorManager.GetValidationResult(9070082);
				}
			}
			catch (Exception ex)
			{
				// Any exception thrown by a helper call is logged here and rethrown.
				LogContext.GetLogger().Print.Error("SeniorBookingValidate.Validate" + ex);
				// A bare throw keeps the original stack trace, so callers see the helper's
				// exception rather than a new one raised here.
				throw;
			}

            // Reached when every check passes and when validation is switched off.
            return ErrorManager.GetValidationResult();
		}
		
		/// <summary>
		/// Validates one field, named by aField, with the value passed in aData. The case labels
		/// must match the MSeniorBooking property names exactly, because the comparison is ordinal
		/// and case-sensitive.
		/// </summary>
		public static ValidResult Validate(DBKey aKey, object aData, string aField)
		{
			// These locals are shared across the switch cases. Each case that uses them assigns
			// them first.
			string tmpValue;
			int tmpLength;
			
		    try
			{
				// As in the full overload, disabled validation returns success before aField or
				// aData is examined.
				if (EditorConfig.IgnoreValidate == 1)
					return ErrorManager.GetValidationResult();

				// A null aField skips every check. There is also no default case, so an unknown
				// field name also falls through to success.
				if (aField != null)
				{
					switch (aField)
					{
						// 标题
						case "Title":
							// The value arrives as object and is turned into a string before
							// running the same checks the full overload applies to aData.Title.
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(9012011);
							}
							
							ValidResult result1 = CommonValidate.TitleWildValid(tmpValue);
							if (result1 != null && result1.IsError) return result1;
				
							ValidResult result2 = CommonValidate.RegionWildValid(tmpValue);
							if (result2 != null && result2.IsError) return result2;
							
							// The nested calls apply the strips inside-out: region first, then
							// brackets, then punctuation. This matches the sequential steps in the
							// full overload.
							var tmpResult = MyTools.GetPunctuationString(
									MyTools.GetStringExcludeBrackets(
										MyTools.GetStringExcludeRegion(tmpValue)
									)
								);
							
							// Uses the same inclusive 16 to 32 bounds and code 907000 as the full
							// check. For example, a stripped title that GetLength measures at 40
							// returns 907000.
							tmpLength = CommonValidate.GetLength(tmpResult);
							if(tmpLength < 16 || tmpLength > 32)
							{
								return ErrorManager.GetValidationResult(907000);
							}
							break;
						// 描述
						case "DescText":
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(9012012);
							}
							
							// The description uses DescWildValid here, as in the full check at
							// the top.
							ValidResult result3 = CommonValidate.DescWildValid(tmpValue);
							if (result3 != null && result3.IsError) return result3;
				
							ValidResult result4 = CommonValidate.RegionWildValid(tmpValue);
							if (result4 != null && result4.IsError) return result4;
							
							// The same inside-out strip as the title case. Only the stripped copy
							// is measured; tmpValue stays as received.
							var tmpResult2 = MyTools.GetPunctuationString(
									MyTools.GetStringExcludeBrackets(
										MyTools.GetStringExcludeRegion(tmpValue)
									)
								);

							tmpLength = CommonValidate.GetLength(tmpResult2);
							if(tmpLength < 16 || tmpLength > 136)
							{
								return ErrorManager.GetValidationResult(907001);
							}
							break;
						// 显示URL
						case "ShowUrl":
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(9012008);
							}
							
							tmpLength = CommonValidate.GetLength(tmpValue);
							if(tmpLength < 1 || tmpLength > 36)
							{
								return ErrorManager.GetValidationResult(907002);
							}
							
							// The case-insensitive prefix rejection is repeated from the full
							// overload and must stay identical to it.
							if (tmpValue.ToLower().StartsWith("www.36661.com") ||
							    tmpValue.ToLower().StartsWith("https://www.36661.com"))
							{
								return ErrorManager.GetValidationResult(901877);
							}
							
							// true is passed here as in the full overload. Passing false would
							// apply the rule used for target URLs instead.
							if(CommonValidate.DomainValid(aKey, tmpValue, true) == false)
							{
								return ErrorManager.GetValidationResult(907003);
							}
							break;
						// 目标URL
						case "TargetUrl":
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(9012009);
							}
							
							tmpLength = CommonValidate.GetLength(tmpValue);
							if(tmpLength < 1 || tmpLength > 1024)
							{
								return ErrorManager.GetValidationResult(907004);
							}

							// The header check comes before the domain check, so the failure code
							// takes the same precedence as in the full check.
							if (!CommonValidate.CheckURLHttpHeader(tmpValue))
							{
								return ErrorManager.GetValidationResult(9011510);
							}

							if (CommonValidate.DomainValid(aKey, tmpValue, false) == false)
							{
								return ErrorManager.GetValidationResult(907005);
							}
							break;
						// 预览图片
						case "PicImg":
							// Only emptiness is checked, matching the full overload's image rule.
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(902000);
							}
							break;
						// 子链标题1
						case "SubpathH11":
							// Each sub-link case repeats the rules and shared codes used in the
							// full overload's sub-link blocks.
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(907006);
							}
							
							tmpLength = CommonValidate.GetLength(tmpValue);
							if(tmpLength < 4 || tmpLength > 20)
							{
								return ErrorManager.GetValidationResult(9070061);
							}
							break;
						// 子链价格1
						case "SubpathPrice1":
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(907007);
							}
							
							tmpLength = CommonValidate.GetLength(tmpValue);
							// Bounds are inclusive. A price text of length 3 or 9 returns 9070071,
							// while lengths 4 through 8 pass.
							if(tmpLength < 4 || tmpLength > 8)
							{
								return ErrorManager.GetValidationResult(9070071);
							}
							break;
						// 子链目标URL1
						case "SubpathUrl1":
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(907008);
							}
							
							tmpLength = CommonValidate.GetLength(tmpValue);
							if(tmpLength < 1 || tmpLength > 1024)
							{
								return ErrorManager.GetValidationResult(9070081);
							}
							
							if (!CommonValidate.CheckURLHttpHeader(tmpValue))
							{
								return ErrorManager.GetValidationResult(9011510);
							}

							// false is passed as for the target URL, but a failure returns 9070082
							// instead of 907005.
							if (CommonValidate.DomainValid(aKey, tmpValue, false) == false)
							{
								return ErrorManager.GetValidationResult(9070082);
							}
							break;
						// 子链标题2
						case "SubpathH12":
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(907006);
							}
							
							tmpLength = CommonValidate.GetLength(tmpValue);
							if(tmpLength < 4 || tmpLength > 20)
							{
								return ErrorManager.GetValidationResult(9070061);
							}
							break;
						// 子链价格2
						case "SubpathPrice2":
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(907007);
							}
							
							tmpLength = CommonValidate.GetLength(tmpValue);
							if(tmpLength < 4 || tmpLength > 8)
							{
								return ErrorManager.GetValidationResult(9070071);
							}
							break;
						// 子链目标URL2
						case "SubpathUrl2":
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(907008);
							}
							
							tmpLength = CommonValidate.GetLength(tmpValue);
							if(tmpLength < 1 || tmpLength > 1024)
							{
								return ErrorManager.GetValidationResult(9070081);
							}
							
							if (!CommonValidate.CheckURLHttpHeader(tmpValue))
							{
								return ErrorManager.GetValidationResult(9011510);
							}

							if (CommonValidate.DomainValid(aKey, tmpValue, false) == false)
							{
								return ErrorManager.GetValidationResult(9070082);
							}
							break;
						// 子链标题3
						case "SubpathH13":
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(907006);
							}
							
							tmpLength = CommonValidate.GetLength(tmpValue);
							if(tmpLength < 4 || tmpLength > 20)
							{
								return ErrorManager.GetValidationResult(9070061);
							}
							break;
						// 子链价格3
						case "SubpathPrice3":
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(907007);
							}
							
							tmpLength = CommonValidate.GetLength(tmpValue);
							if(tmpLength < 4 || tmpLength > 8)
							{
								return ErrorManager.GetValidationResult(9070071);
							}
							break;
						// 子链目标URL3
						case "SubpathUrl3":
							tmpValue = MyConvert.ToString(aData);
							if(CommonValidate.IsNullOrEmpty(tmpValue))
							{
								return ErrorManager.GetValidationResult(907008);
							}
							
							tmpLength = CommonValidate.GetLength(tmpValue);
							if(tmpLength < 1 || tmpLength > 1024)
							{
								return ErrorManager.GetValidationResult(9070081);
							}
							
							if (!CommonValidate.CheckURLHttpHeader(tmpValue))
							{
								return ErrorManager.GetValidationResult(9011510);
							}

							if (CommonValidate.DomainValid(aKey, tmpValue, false) == false)
							{
								return ErrorManager.GetValidationResult(9070082);
							}
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// Uses the same log prefix as the full overload, so the log line alone doesn't
				// show which overload failed.
				LogContext.GetLogger().Print.Error("SeniorBookingValidate.Validate" + ex);
				throw;
			}

            // Reached on a passing check, on a null or unrecognised aField, and never after a case
            // has returned an error.
            return ErrorManager.GetValidationResult();
		}
	}
}
