/*
 * Validates a senior card template, either as a whole model or one field at a time, and returns a
 * ValidResult from ErrorManager. When a check fails, the result is built from that check's error
 * code. When nothing fails, it is built with no code. Both static methods return that no-code
 * result at once when EditorConfig.IgnoreValidate equals 1. Otherwise they run checks in a fixed
 * order and stop at the first failure. Text fields get emptiness and length checks, with title and
 * description also going through CommonValidate wildcard checks and MyTools transforms before
 * measuring. URL fields are checked for length, header and domain using the DBKey. Any exception
 * is logged and rethrown rather than turned into a result. The per-field method repeats the
 * whole-model rules and error codes case by case, so a rule change must be made in both places.
 */
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using log4net;
using Pro.Common;
using System;
using Editor.DalInterface;
using Editor.Domain.Config;
using Editor.BLL.Validate;

namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// Holds no fields; every rule lives in the two static Validate overloads below.
    /// </summary>
    public class SeniorCardValidate
    {

        /// <summary>
        /// Checks the model in the order title, description, target URL, show URL, then product 1
        /// and product 2, so when several fields are bad the caller sees only the earliest one's
        /// code. A null model throws as soon as Title is read, and that exception passes through
        /// the catch below to the log before being rethrown.
        /// </summary>
        public static ValidResult Validate(DBKey aKey, MSeniorCard model)
        {
            try
            {
                // When the switch equals 1, the method returns the same no-code result as a fully
                // passing card, so no field, URL or domain is checked at all; any other value runs
                // every check.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // str, length and result are reused for each field in turn, so each section
                // assigns them before reading them.
                string str;
                int length;
                // Text fields use CommonValidate.IsNullOrEmpty, while TargetUrl and ShowUrl below
                // use string.IsNullOrEmpty, so the two groups of fields use different emptiness
                // tests.
                if (CommonValidate.IsNullOrEmpty(model.Title))
                {
                    return ErrorManager.GetValidationResult(9012011);
                }
                str = model.Title;
                ValidResult result;
                // A wildcard result is returned only when it is non-null and flagged IsError; a
                // null or non-error result lets checking go on to the region check. Both wildcard
                // checks see the raw title, not the transformed text measured later.
                result = CommonValidate.TitleWildValid(str);
                if (result != null && result.IsError)
                {
                    return result;
                }
                result = CommonValidate.RegionWildValid(str);
                if (result != null && result.IsError)
                {
                    return result;
                }
                // The three transforms run in this order and each takes the previous output, so
                // the length measured below is of the transformed text, not the title as typed.
                str = MyTools.GetStringExcludeRegion(str);
                str = MyTools.GetStringExcludeBrackets(str);
                str = MyTools.GetPunctuationString(str);
                length = CommonValidate.GetLength(str);
                // Bounds are inclusive and apply to the transformed text: a length of 16 or 70
                // passes, while 15 or 71 returns 909168.
                if (length < 16 || length > 70)
                {
                    return ErrorManager.GetValidationResult(909168);
                }


                if (CommonValidate.IsNullOrEmpty(model.DescText))
                {
                    return ErrorManager.GetValidationResult(9012012);
                }
                // The description follows the title's pattern, but with DescWildValid in place of
                // TitleWildValid and a wider upper bound.
                str = model.DescText;
                result = CommonValidate.DescWildValid(str);
                if (result != null && result.IsError)
                {
                    return result;
                }
                result = CommonValidate.RegionWildValid(str);
                if (result != null && result.IsError)
                {
                    return result;
                }
                str = MyTools.GetStringExcludeRegion(str);
                str = MyTools.GetStringExcludeBrackets(str);
                str = MyTools.GetPunctuationString(str);
                length = CommonValidate.GetLength(str);
                // Inclusive range 16 to 136 on the transformed text, so 136 passes and 137 returns
                // 909169.
                if (length < 16 || length > 136)
                {
                    return ErrorManager.GetValidationResult(909169);
                }


                // URLs are measured raw, without the MyTools transforms used for title and
                // description.
                if (string.IsNullOrEmpty(model.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(909208);
                }
                length = CommonValidate.GetLength(model.TargetUrl);
                if (length < 1 || length > 1024)
                {
                    return ErrorManager.GetValidationResult(903004);
                }
                // The header check runs before the domain check, so a URL that fails the header
                // test is reported with 9011510 without reaching DomainValid.
                if (!CommonValidate.CheckURLHttpHeader(model.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9011510);
                }
                // aKey is handed to DomainValid along with the URL; target and product URLs pass
                // false as the third argument, while the show URL passes true.
                if (!CommonValidate.DomainValid(aKey, model.TargetUrl, false))
                {
                    return ErrorManager.GetValidationResult(903005);
                }


                if (string.IsNullOrEmpty(model.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(909204);
                }
                // The show URL allows 1 to 36 as measured by GetLength, far shorter than the 1024
                // allowed for target and product URLs.
                length = CommonValidate.GetLength(model.ShowUrl);
                if (length < 1 || length > 36)
                {
                    return ErrorManager.GetValidationResult(903002);
                }
                if (model.ShowUrl.ToLower().StartsWith("http://") || model.ShowUrl.ToLower().StartsWith("https://"))
                {
                    return ErrorManager.GetValidationResult(901877);
                }
                // DomainValid gets true as its third argument only here in this method; every
                // other URL check passes false.
                if (!CommonValidate.DomainValid(aKey, model.ShowUrl, true))
                {
                    return ErrorManager.GetValidationResult(903003);
                }


                // Product 1 fields are checked in the order title, description, price, URL, image,
                // each with its own codes for empty and out-of-range.
                if (CommonValidate.IsNullOrEmpty(model.ProTitle1))
                {
                    return ErrorManager.GetValidationResult(909161);
                }
                // Product titles are measured raw, with no wildcard check or transforms; lengths 4
                // to 12 inclusive pass, so 3 or 13 returns 909162.
                length = CommonValidate.GetLength(model.ProTitle1);
                if (length < 4 || length > 12)
                {
                    return ErrorManager.GetValidationResult(909162);
                }


                if (CommonValidate.IsNullOrEmpty(model.ProDesc1))
                {
                    return ErrorManager.GetValidationResult(909163);
                }
                length = CommonValidate.GetLength(model.ProDesc1);
                if (length < 16 || length > 32)
                {
                    return ErrorManager.GetValidationResult(909164);
                }


                // The price is a string checked only for presence and a length of 4 to 32; nothing
                // here parses it as a number.
                if (CommonValidate.IsNullOrEmpty(model.ProPrice1))
                {
                    return ErrorManager.GetValidationResult(909165);
                }
                length = CommonValidate.GetLength(model.ProPrice1);
                if (length < 4 || length > 32)
                {
                    return ErrorManager.GetValidationResult(909166);
                }


                if (CommonValidate.IsNullOrEmpty(model.ProUrl1))
                {
                    return ErrorManager.GetValidationResult(909170);
                }
                length = CommonValidate.GetLength(model.ProUrl1);
                // Product URLs follow the target URL's sequence of length, header and domain
                // checks, but report their own codes.
                if (length < 1 || length > 1024)
                {
                    return ErrorManager.GetValidationResult(909184);
                }
                if (!CommonValidate.CheckURLHttpHeader(model.ProUrl1))
                {
                    return ErrorManager.GetValidationResult(909172);
                }
                if (!CommonValidate.DomainValid(aKey, model.ProUrl1, false))
                {
                    return ErrorManager.GetValidationResult(909171);
                }


                // The image field is only tested for emptiness; no length, format or URL check is
                // made on it.
                if (CommonValidate.IsNullOrEmpty(model.ProPicImg1))
                {
                    return ErrorManager.GetValidationResult(909173);
                }



                // Product 2 repeats product 1's rules with the same bounds but distinct codes, so
                // changing a bound for one product leaves the other unchanged.
                if (CommonValidate.IsNullOrEmpty(model.ProTitle2))
                {
                    return ErrorManager.GetValidationResult(909174);
                }
                length = CommonValidate.GetLength(model.ProTitle2);
                if (length < 4 || length > 12)
                {
                    return ErrorManager.GetValidationResult(909175);
                }


                if (CommonValidate.IsNullOrEmpty(model.ProDesc2))
                {
                    return ErrorManager.GetValidationResult(909176);
                }
                length = CommonValidate.GetLength(model.ProDesc2);
                if (length < 16 || length > 32)
                {
                    return ErrorManager.GetValidationResult(909177);
                }


                if (CommonValidate.IsNullOrEmpty(model.ProPrice2))
                {
                    return ErrorManager.GetValidationResult(909178);
                }
                length = CommonValidate.GetLength(model.ProPrice2);
                if (length < 4 || length > 32)
                {
                    return ErrorManager.GetValidationResult(909179);
                }


                if (CommonValidate.IsNullOrEmpty(model.ProUrl2))
                {
                    return ErrorManager.GetValidationResult(909181);
                }
                length = CommonValidate.GetLength(model.ProUrl2);
                if (length < 1 || length > 1024)
                {
                    return ErrorManager.GetValidationResult(909185);
                }
                if (!CommonValidate.CheckURLHttpHeader(model.ProUrl2))
                {
                    return ErrorManager.GetValidationResult(909182);
                }
                if (!CommonValidate.DomainValid(aKey, model.ProUrl2, false))
                {
                    return ErrorManager.GetValidationResult(909183);
                }


                // This is the last check; passing it leaves the try block and reaches the success
                // return below.
                if (CommonValidate.IsNullOrEmpty(model.ProPicImg2))
                {
                    return ErrorManager.GetValidationResult(9091731);
                }
            }
            catch (Exception e)
            {
                // The exception is written to the platform log and rethrown.
                var iLog = App.Logging.LogContext.GetLogger().Print;
                // Concatenating the exception calls its ToString, so the logged text carries the
                // fixed message followed by the exception type, message and stack trace.
                iLog.Error("错误:表单验证未知错误,请联系官方客服。" + e);
                // A bare throw keeps the original stack trace, so when a helper throws, callers
                // get the exception and never a ValidResult.
                throw;
            }
            // Reached when every check passes.
            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// Validates the single field named by aField, converting aData with MyConvert.ToString and
        /// then applying the same rules and error codes as the whole-model method for that field.
        /// Only the named field is checked, so other fields of the card play no part in the result.
        /// </summary>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                // Same bypass as the whole-model method: a value of 1 returns the no-code result
                // before aField is even looked at.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // A null aField skips the switch and falls through to the no-code result.
                if (aField != null)
                {
                    // Case labels are matched exactly and case-sensitively, so a name spelled with
                    // different letter case matches no case. Names without a case, ProPicImg2
                    // among them, reach the success return unchecked.
                    switch (aField)
                    {
                        case "Title":
                            {
                                string str;
                                str = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(str))
                                {
                                    return ErrorManager.GetValidationResult(9012011);
                                }
                                ValidResult result;
                                result = CommonValidate.TitleWildValid(str);
                                if (result != null && result.IsError)
                                {
                                    return result;
                                }
                                result = CommonValidate.RegionWildValid(str);
                                if (result != null && result.IsError)
                                {
                                    return result;
                                }
                                // The transforms are nested, so the innermost
                                // GetStringExcludeRegion runs first, then brackets, then
                                // punctuation, matching the order used by the whole-model method
                                // before measuring 16 to 70.
                                int length = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(str))));
                                if (!(length >= 16 && length <= 70))
                                {
                                    return ErrorManager.GetValidationResult(909168);
                                }
                                break;
                            }
                        case "DescText":
                            {
                                string str;
                                str = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(str))
                                {
                                    return ErrorManager.GetValidationResult(9012012);
                                }
                                ValidResult result;
                                result = CommonValidate.DescWildValid(str);
                                if (result != null && result.IsError)
                                {
                                    return result;
                                }
                                result = CommonValidate.RegionWildValid(str);
                                if (result != null && result.IsError)
                                {
                                    return result;
                                }
                                // Same nesting order and inclusive 16 to 136 bound as the
                                // whole-model description check.
                                int length = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(str))));
                                if (!(length >= 16 && length <= 136))
                                {
                                    return ErrorManager.GetValidationResult(909169);
                                }
                                break;
                            }
                        // ShowUrl is listed before TargetUrl here, but each case is independent,
                        // so case order has no effect on results.
                        case "ShowUrl":
                            {
                                string str;
                                str = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(str))
                                {
                                    return ErrorManager.GetValidationResult(909204);
                                }
                                int length = CommonValidate.GetLength(str);
                                if (length < 1 || length > 36)
                                {
                                    return ErrorManager.GetValidationResult(903002);
                                }
                                if (str.ToLower().StartsWith("http://") || str.ToLower().StartsWith("https://"))
                                {
                                    return ErrorManager.GetValidationResult(901877);
                                }
                                if (!CommonValidate.DomainValid(aKey, str, true))
                                {
                                    return ErrorManager.GetValidationResult(903003);
                                }
                                break;
                            }
                        // Same sequence and codes as the whole-model target URL check: empty
                        // 909208, length 903004, header 9011510, domain 903005.
                        case "TargetUrl":
                            {
                                string str;
                                str = MyConvert.ToString(aData);
                                if (string.IsNullOrEmpty(str))
                                {
                                    return ErrorManager.GetValidationResult(909208);
                                }
                                int length = CommonValidate.GetLength(str);
                                if (length < 1 || length > 1024)
                                {
                                    return ErrorManager.GetValidationResult(903004);
                                }
                                if (!CommonValidate.CheckURLHttpHeader(str))
                                {
                                    return ErrorManager.GetValidationResult(9011510);
                                }
                                if (!CommonValidate.DomainValid(aKey, str, false))
                                {
                                    return ErrorManager.GetValidationResult(903005);
                                }
                                break;
                            }
                        // Product text fields are measured raw here too; the negated range test
                        // accepts exactly the lengths the whole-model method accepts, 4 through 12
                        // for titles.
                        case "ProTitle1":
                            {
                                string str;
                                str = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(str))
                                {
                                    return ErrorManager.GetValidationResult(909161);
                                }
                                int length = CommonValidate.GetLength(str);
                                if (!(length >= 4 && length <= 12))
                                {
                                    return ErrorManager.GetValidationResult(909162);
                                }
                                break;
                            }
                        // Inclusive 16 to 32 as in the whole-model method, so a 33-character
                        // description returns 909164.
                        case "ProDesc1":
                            {
                                string str;
                                str = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(str))
                                {
                                    return ErrorManager.GetValidationResult(909163);
                                }
                                int length = CommonValidate.GetLength(str);
                                if (!(length >= 16 && length <= 32))
                                {
                                    return ErrorManager.GetValidationResult(909164);
                                }
                                break;
                            }
                        // Presence plus an inclusive 4 to 32 length check, with no numeric parsing
                        // of the price.
                        case "ProPrice1":
                            {
                                string str;
                                str = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(str))
                                {
                                    return ErrorManager.GetValidationResult(909165);
                                }
                                int length = CommonValidate.GetLength(str);
                                if (!(length >= 4 && length <= 32))
                                {
                                    return ErrorManager.GetValidationResult(909166);
                                }
                                break;
                            }
                        // Same length, header and domain order as the whole-model ProUrl1 check,
                        // passing false to DomainValid.
                        case "ProUrl1":
                            {
                                string str;
                                str = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(str))
                                {
                                    return ErrorManager.GetValidationResult(909170);
                                }
                                int length = CommonValidate.GetLength(str);
                                if (length < 1 || length > 1024)
                                {
                                    return ErrorManager.GetValidationResult(909184);
                                }
                                if (!CommonValidate.CheckURLHttpHeader(str))
                                {
                                    return ErrorManager.GetValidationResult(909172);
                                }
                                if (!CommonValidate.DomainValid(aKey, str, false))
                                {
                                    return ErrorManager.GetValidationResult(909171);
                                }
                                break;
                            }
                        // Only emptiness is tested, on the converted string passed straight to the
                        // check.
                        case "ProPicImg1":
                            {
                                if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData)))
                                {
                                    return ErrorManager.GetValidationResult(909173);
                                }
                                break;
                            }
                        // Product 2 cases mirror product 1 with the same bounds, but each returns
                        // its own product 2 code.
                        case "ProTitle2":
                            {
                                string str;
                                str = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(str))
                                {
                                    return ErrorManager.GetValidationResult(909174);
                                }
                                int length = CommonValidate.GetLength(str);
                                if (!(length >= 4 && length <= 12))
                                {
                                    return ErrorManager.GetValidationResult(909175);
                                }
                                break;
                            }
                        case "ProDesc2":
                            {
                                string str;
                                str = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(str))
                                {
                                    return ErrorManager.GetValidationResult(909176);
                                }
                                int length = CommonValidate.GetLength(str);
                                if (!(length >= 16 && length <= 32))
                                {
                                    return ErrorManager.GetValidationResult(909177);
                                }
                                break;
                            }
                        case "ProPrice2":
                            {
                                string str;
                                str = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(str))
                                {
                                    return ErrorManager.GetValidationResult(909178);
                                }
                                int length = CommonValidate.GetLength(str);
                                if (!(length >= 4 && length <= 32))
                                {
                                    return ErrorManager.GetValidationResult(909179);
                                }
                                break;
                            }
                        // The last case; like ProUrl1 it checks length, then header, then domain,
                        // stopping at the first failure.
                        case "ProUrl2":
                            {
                                string str;
                                str = MyConvert.ToString(aData);
                                if (CommonValidate.IsNullOrEmpty(str))
                                {
                                    return ErrorManager.GetValidationResult(909181);
                                }
                                int length = CommonValidate.GetLength(str);
                                if (length < 1 || length > 1024)
                                {
                                    return ErrorManager.GetValidationResult(909185);
                                }
                                if (!CommonValidate.CheckURLHttpHeader(str))
                                {
                                    return ErrorManager.GetValidationResult(909182);
                                }
                                if (!CommonValidate.DomainValid(aKey, str, false))
                                {
                                    return ErrorManager.GetValidationResult(909183);
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                // As in the whole-card method, the error is logged and rethrown.
                var iLog = App.Logging.LogContext.GetLogger().Print;
                // Logs the same fixed message as the whole-model catch before rethrowing.
                iLog.Error("错误:表单验证未知错误,请联系官方客服。" + e);
                throw;
            }
            // Reached after a matched case passes, when aField is null, or when aField names no
            // case.
            return ErrorManager.GetValidationResult();
        }
    }
}
