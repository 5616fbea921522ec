/*
 * Checks a senior-navigation-supremacy record field by field and reports the first rule it breaks
 * as a ValidResult built by ErrorManager from a numeric code. The whole-object Validate casts the
 * record to JW_SeniorNavigationSupremacy and checks every field in a fixed order, stopping at the
 * first failure. The per-field Validate applies the rule for one named property to a single value.
 * Both read the shared EditorConfig.IgnoreValidate switch first and, when it equals 1, return the
 * same no-argument result as a full pass. Any exception raised inside either method is logged and
 * rethrown unchanged.
 */
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.DalInterface;
using Editor.BLL.Validate;
using System;
using Pro.Common;
using Prilarix.Common;

namespace Editor.BLL.Validate.Template
{
    /// <summary>
    /// 二级分类对应导航主权
    /// </summary>
    public class SeniorNavigationSupremacyValidate
    {
        /// <summary>
        /// 验证整个数据对象
        /// </summary>
        /// <param name="aKey">数据键</param>
        /// <param name="aData">数据对象</param>
        /// <returns></returns>
        public static ValidResult Validate(DBKey aKey, MSeniorNavigationSupremacy aData)
        {
            // Every check sits inside this try, so an invalid cast, a null record or an exception
            // thrown by a helper reaches the catch below and is logged before it propagates. The
            // success return stays outside the try.
            try
            {
                // IgnoreValidate is a global switch. When it is exactly 1, no field is read, so
                // even a null aData returns success. Any other value, including 0, runs the full
                // sequence.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
            // validate is reused for each string field in turn; its empty initial value is always
            // overwritten before it is read.
            string validate = "";
            // The cast is repeated at every field access. If aData is not a
            // JW_SeniorNavigationSupremacy it throws InvalidCastException. If aData is null, the
            // cast succeeds and reading Title throws NullReferenceException. Both end up in the
            // catch block.
            validate = ((JW_SeniorNavigationSupremacy)aData).Title;
            // An empty Title gets its own code before any wildcard or length check runs, so the
            // later steps only see values that passed this test.
            if (CommonValidate.IsNullOrEmpty(validate))
            {
                return ErrorManager.GetValidationResult(909319);
            }
            // The wildcard helpers return a ValidResult rather than a code. A null result, or one
            // whose IsError is false, lets the flow continue. The first error is returned as it
            // came back.
            ValidResult validResultTitle = CommonValidate.DescWildValid(validate);
            if (validResultTitle != null && validResultTitle.IsError)
            {
                return validResultTitle;
            }
            // RegionWildValid runs only after DescWildValid passed, so when both would fail the
            // caller sees the DescWildValid result.
            ValidResult validResultTitle2 = CommonValidate.RegionWildValid(validate);
            if (validResultTitle2 != null && validResultTitle2.IsError)
            {
                return validResultTitle2;
            }
            // The three MyTools calls run in this order on the local copy used for measuring only.
            // The wildcard checks above saw the raw text, and the record's property is not
            // changed.
            validate = MyTools.GetStringExcludeRegion(validate);
            validate = MyTools.GetStringExcludeBrackets(validate);
            validate = MyTools.GetPunctuationString(validate);
            // Bounds are inclusive: a cleaned length of 16 or 32 passes, while 15 or 33 returns
            // 909320. The unit of length is whatever CommonValidate.GetLength counts.
            int validateLength = CommonValidate.GetLength(validate);
            if (validateLength > 32 || validateLength < 16)
            {
                return ErrorManager.GetValidationResult(909320);
            }
            // DescText goes through the same sequence as Title, with its own codes and a wider
            // upper bound.
            validate = ((JW_SeniorNavigationSupremacy)aData).DescText;
            if (CommonValidate.IsNullOrEmpty(validate))
            {
                // An empty DescText is reported before its wildcard checks, mirroring Title.
                return ErrorManager.GetValidationResult(909321);
            }
            ValidResult validResultDescText = CommonValidate.DescWildValid(validate);
            if (validResultDescText != null && validResultDescText.IsError)
            {
                return validResultDescText;
            }
            ValidResult validResultDescText2 = CommonValidate.RegionWildValid(validate);
            if (validResultDescText2 != null && validResultDescText2.IsError)
            {
                return validResultDescText2;
            }
            validate = MyTools.GetStringExcludeRegion(validate);
            validate = MyTools.GetStringExcludeBrackets(validate);
            validate = MyTools.GetPunctuationString(validate);
            validateLength = CommonValidate.GetLength(validate);
            // The cleaned length must be 16 to 136 inclusive; for example, 136 passes and 137
            // returns 909322. The minimum matches Title's and only the maximum differs.
            if (validateLength > 136 || validateLength < 16)
            {
                return ErrorManager.GetValidationResult(909322);
            }
            // ShowUrl is measured on the raw string, with none of the MyTools cleanup used for
            // Title and DescText.
            validate = ((JW_SeniorNavigationSupremacy)aData).ShowUrl;
            if (CommonValidate.IsNullOrEmpty(validate))
            {
                return ErrorManager.GetValidationResult(909323);
            }
            // Length is tested before the scheme and domain checks, so a 40-unit value returns
            // 909324 whatever it contains.
            if (CommonValidate.GetLength(validate) > 36)
            {
                return ErrorManager.GetValidationResult(909324);
            }
            if (validate.ToLower().StartsWith("http://") || validate.ToLower().StartsWith("https://"))
            {
                return ErrorManager.GetValidationResult(901877);
            }
            // DomainValid receives true for ShowUrl and false for every target URL. The flag and
            // aKey are passed through to CommonValidate, which decides what they mean.
            if (!CommonValidate.DomainValid(aKey, validate, true))
            {
                return ErrorManager.GetValidationResult(9012002);
            }
            // TargetUrl allows up to 1024 length units, far more than ShowUrl's 36, and like
            // ShowUrl it is not cleaned before measuring.
            validate = ((JW_SeniorNavigationSupremacy)aData).TargetUrl;
            if (CommonValidate.IsNullOrEmpty(validate))
            {
                return ErrorManager.GetValidationResult(909325);
            }
            if (CommonValidate.GetLength(validate) > 1024)
            {
                return ErrorManager.GetValidationResult(909326);
            }
            // Unlike ShowUrl, the target must pass CheckURLHttpHeader. Its failure code 9011510 is
            // shared with TargetUrl1 and TargetUrl2, so the code alone does not say which URL
            // failed.
            if (!CommonValidate.CheckURLHttpHeader(validate))
            {
                return ErrorManager.GetValidationResult(9011510);
            }
            // 9012003 is likewise shared by all three target URLs.
            if (!CommonValidate.DomainValid(aKey, validate, false))
            {
                return ErrorManager.GetValidationResult(9012003);
            }
            // All three picture titles are tested for emptiness before any of their lengths, so an
            // empty PicImg3Title returns 909327 even when PicImg1Title is too long.
            if (CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).PicImg1Title)
                || CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).PicImg2Title)
                || CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).PicImg3Title))
            {
                return ErrorManager.GetValidationResult(909327);
            }
            // The upper bound is tested for all three titles before the lower bound, and both use
            // 909328. Titles must be 4 to 12 long inclusive, and the result does not say which
            // title or which bound failed.
            if (CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).PicImg1Title) > 12
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).PicImg2Title) > 12
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).PicImg3Title) > 12)
            {
                return ErrorManager.GetValidationResult(909328);
            }
            // Reached only when no title exceeds 12, so a 3-unit title fails here only if every
            // title is at most 12.
            if (CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).PicImg1Title) < 4
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).PicImg2Title) < 4
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).PicImg3Title) < 4)
            {
                return ErrorManager.GetValidationResult(909328);
            }
            // All eight fields, H11 to H14 and H21 to H24, are required. Any empty one returns
            // 909329 before any of their lengths is checked.
            if (CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).H11)
                || CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).H12)
                || CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).H13)
                || CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).H14)
                || CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).H21)
                || CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).H22)
                || CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).H23)
                || CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).H24))
            {
                return ErrorManager.GetValidationResult(909329);
            }
            // Each H field must be 6 to 12 long inclusive. The || chain stops at the first true
            // operand, so an H11 of length 5 returns 909330 without GetLength being called on the
            // other fields.
            if (CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H11) > 12
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H11) < 6
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H12) > 12
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H12) < 6
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H13) > 12
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H13) < 6
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H14) > 12
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H14) < 6
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H21) > 12
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H21) < 6
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H22) > 12
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H22) < 6
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H23) > 12
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H23) < 6
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H24) > 12
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).H24) < 6)
            {
                return ErrorManager.GetValidationResult(909330);
            }
            // TargetUrl1 and TargetUrl2 run through the same stages as TargetUrl: empty, length,
            // header, domain. Each stage tests both URLs before the next stage starts.
            if (CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).TargetUrl1)
                || CommonValidate.IsNullOrEmpty(((JW_SeniorNavigationSupremacy)aData).TargetUrl2))
            {
                return ErrorManager.GetValidationResult(909331);
            }
            // The upper limit matches TargetUrl's 1024, and a failure on either URL returns
            // 909332.
            if (CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).TargetUrl1) < 1
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).TargetUrl1) > 1024
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).TargetUrl2) < 1
                || CommonValidate.GetLength(((JW_SeniorNavigationSupremacy)aData).TargetUrl2) > 1024)
            {
                return ErrorManager.GetValidationResult(909332);
            }
            // A header failure on either URL returns the same 9011510 used for TargetUrl.
            if (!CommonValidate.CheckURLHttpHeader(((JW_SeniorNavigationSupremacy)aData).TargetUrl1)
                || !CommonValidate.CheckURLHttpHeader(((JW_SeniorNavigationSupremacy)aData).TargetUrl2))
            {
                return ErrorManager.GetValidationResult(9011510);
            }
            // Both extra URLs use the domain flag false, like TargetUrl.
            if (!CommonValidate.DomainValid(aKey, ((JW_SeniorNavigationSupremacy)aData).TargetUrl1, false)
                || !CommonValidate.DomainValid(aKey, ((JW_SeniorNavigationSupremacy)aData).TargetUrl2, false))
            {
                return ErrorManager.GetValidationResult(9012003);
            }
            // More is required and must be 4 to 8 long inclusive.
            validate = ((JW_SeniorNavigationSupremacy)aData).More;
            if (CommonValidate.IsNullOrEmpty(validate))
            {
                return ErrorManager.GetValidationResult(909333);
            }
            // The upper and lower bounds are separate ifs with the same code 909334, so lengths 3
            // and 9 give identical results.
            if (CommonValidate.GetLength(validate) > 8)
            {
                return ErrorManager.GetValidationResult(909334);
            }
            if (CommonValidate.GetLength(validate) < 4)
            {
                return ErrorManager.GetValidationResult(909334);
            }
            // The four picture fields only have to be non-empty. No length, format or domain check
            // applies to them, and all four share 909335.
            validate = ((JW_SeniorNavigationSupremacy)aData).Pic1Img;
            if (CommonValidate.IsNullOrEmpty(validate))
            {
                return ErrorManager.GetValidationResult(909335);
            }
            validate = ((JW_SeniorNavigationSupremacy)aData).Pic2Img;
            if (CommonValidate.IsNullOrEmpty(validate))
            {
                return ErrorManager.GetValidationResult(909335);
            }
            validate = ((JW_SeniorNavigationSupremacy)aData).Pic3Img;
            if (CommonValidate.IsNullOrEmpty(validate))
            {
                return ErrorManager.GetValidationResult(909335);
            }
            // Pic4Img has no paired title: only PicImg1Title to PicImg3Title are checked above.
            validate = ((JW_SeniorNavigationSupremacy)aData).Pic4Img;
            if (CommonValidate.IsNullOrEmpty(validate))
            {
                return ErrorManager.GetValidationResult(909335);
            }
            }
            catch (Exception ex)
            {
                // Concatenating with an empty string logs ex.ToString(), which includes the
                // exception type, message and stack trace. throw; then rethrows the same exception
                // with its original stack trace, so errors are never swallowed here.
                LogContext.GetLogger().Print.Error("" + ex);
                throw;
            }
            // Reached only when every check passed. It is the same no-argument result returned by
            // the IgnoreValidate bypass.
            return ErrorManager.GetValidationResult();
        }
        /// <summary>
        /// 根据指定字段获取验证提示
        /// </summary>
        /// <param name="aData">数据对象</param>
        /// <param name="aField">属性名</param>
        /// <returns></returns>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            // Same try, bypass and logging structure as the whole-object overload. Here aData is
            // the value of a single property and aField names that property.
            try
            {
                // With IgnoreValidate set to 1, any field name and any value return success.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
            string validate = "";
            // aField is matched case-sensitively against the exact property names, so "title" does
            // not select the Title case.
            switch(aField)
            {
                case "Title":
                {
                    // MyConvert.ToString produces the string used by every check in this case. How
                    // it handles null or non-string values is decided inside MyConvert.
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909319);
                    }
                    // The rules and codes in each case mirror the matching step of the
                    // whole-object Validate. A rule changed in one method has to change in the
                    // other too, or single-field results drift from whole-record results.
                    string validateString = validate;
                    ValidResult validResultTitle = CommonValidate.DescWildValid(validateString);
                    if (validResultTitle != null && validResultTitle.IsError)
                    {
                        return validResultTitle;
                    }
                    ValidResult validResultTitle2 = CommonValidate.RegionWildValid(validateString);
                    if (validResultTitle2 != null && validResultTitle2.IsError)
                    {
                        return validResultTitle2;
                    }
                    // As in the whole-object check, cleanup follows the wildcard checks and only
                    // affects the measured copy.
                    validateString = MyTools.GetStringExcludeRegion(validateString);
                    validateString = MyTools.GetStringExcludeBrackets(validateString);
                    validateString = MyTools.GetPunctuationString(validateString);
                    int validateLength = CommonValidate.GetLength(validateString);
                    // Same inclusive 16 to 32 window as the whole-record Title check.
                    if (validateLength > 32 || validateLength < 16)
                    {
                        return ErrorManager.GetValidationResult(909320);
                    }
                    // break leads to the success return after the try.
                    break;
                }
                case "DescText":
                {
                    // DescText repeats the Title sequence with its own codes.
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909321);
                    }
                    string validateString = validate;
                    ValidResult validResultDescText = CommonValidate.DescWildValid(validateString);
                    if (validResultDescText != null && validResultDescText.IsError)
                    {
                        return validResultDescText;
                    }
                    ValidResult validResultDescText2 = CommonValidate.RegionWildValid(validateString);
                    if (validResultDescText2 != null && validResultDescText2.IsError)
                    {
                        return validResultDescText2;
                    }
                    validateString = MyTools.GetStringExcludeRegion(validateString);
                    validateString = MyTools.GetStringExcludeBrackets(validateString);
                    validateString = MyTools.GetPunctuationString(validateString);
                    int validateLength = CommonValidate.GetLength(validateString);
                    // Same inclusive 16 to 136 window as DescText in the whole-object check.
                    if (validateLength > 136 || validateLength < 16)
                    {
                        return ErrorManager.GetValidationResult(909322);
                    }
                    break;
                }
                case "ShowUrl":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909323);
                    }
                    // Checked on the raw value, up to 36 units inclusive.
                    if (CommonValidate.GetLength(validate) > 36)
                    {
                        return ErrorManager.GetValidationResult(909324);
                    }
                    // Lowercasing keeps the scheme test case-insensitive, as in the whole-object
                    // rule.
                    if (validate.ToLower().StartsWith("http://") || validate.ToLower().StartsWith("https://"))
                    {
                        return ErrorManager.GetValidationResult(901877);
                    }
                    // true here and false for the target URLs, exactly as in the whole-object
                    // overload.
                    if (!CommonValidate.DomainValid(aKey, validate, true))
                    {
                        return ErrorManager.GetValidationResult(9012002);
                    }
                    break;
                }
                case "TargetUrl":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909325);
                    }
                    if (CommonValidate.GetLength(validate) > 1024)
                    {
                        return ErrorManager.GetValidationResult(909326);
                    }
                    // TargetUrl must pass CheckURLHttpHeader, which the ShowUrl case never calls.
                    if (!CommonValidate.CheckURLHttpHeader(validate))
                    {
                        return ErrorManager.GetValidationResult(9011510);
                    }
                    if (!CommonValidate.DomainValid(aKey, validate, false))
                    {
                        return ErrorManager.GetValidationResult(9012003);
                    }
                    break;
                }
                // Each picture title is judged alone here, so only its own emptiness and 4 to 12
                // window apply. The whole-object method instead reports the first empty title
                // across all three before checking any length.
                case "PicImg1Title":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909327);
                    }
                    // Upper and lower bounds share 909328, so a length of 3 and a length of 13
                    // produce the same result.
                    if (CommonValidate.GetLength(validate) > 12)
                    {
                        return ErrorManager.GetValidationResult(909328);
                    }
                    if (CommonValidate.GetLength(validate) < 4)
                    {
                        return ErrorManager.GetValidationResult(909328);
                    }
                    break;
                }
                case "PicImg2Title":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909327);
                    }
                    if (CommonValidate.GetLength(validate) > 12)
                    {
                        return ErrorManager.GetValidationResult(909328);
                    }
                    if (CommonValidate.GetLength(validate) < 4)
                    {
                        return ErrorManager.GetValidationResult(909328);
                    }
                    break;
                }
                case "PicImg3Title":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909327);
                    }
                    if (CommonValidate.GetLength(validate) > 12)
                    {
                        return ErrorManager.GetValidationResult(909328);
                    }
                    if (CommonValidate.GetLength(validate) < 4)
                    {
                        return ErrorManager.GetValidationResult(909328);
                    }
                    break;
                }
                // Each H case is identical apart from its label: required, then 6 to 12 inclusive,
                // with 909329 and 909330 shared by all eight.
                case "H11":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909329);
                    }
                    // The length is read once into a local and compared against both bounds.
                    int validateLength = CommonValidate.GetLength(validate);
                    if (validateLength > 12 || validateLength < 6)
                    {
                        return ErrorManager.GetValidationResult(909330);
                    }
                    break;
                }
                case "H12":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909329);
                    }
                    int validateLength = CommonValidate.GetLength(validate);
                    if (validateLength > 12 || validateLength < 6)
                    {
                        return ErrorManager.GetValidationResult(909330);
                    }
                    break;
                }
                case "H13":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909329);
                    }
                    int validateLength = CommonValidate.GetLength(validate);
                    if (validateLength > 12 || validateLength < 6)
                    {
                        return ErrorManager.GetValidationResult(909330);
                    }
                    break;
                }
                case "H14":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909329);
                    }
                    int validateLength = CommonValidate.GetLength(validate);
                    if (validateLength > 12 || validateLength < 6)
                    {
                        return ErrorManager.GetValidationResult(909330);
                    }
                    break;
                }
                case "H21":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909329);
                    }
                    int validateLength = CommonValidate.GetLength(validate);
                    if (validateLength > 12 || validateLength < 6)
                    {
                        return ErrorManager.GetValidationResult(909330);
                    }
                    break;
                }
                case "H22":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909329);
                    }
                    int validateLength = CommonValidate.GetLength(validate);
                    if (validateLength > 12 || validateLength < 6)
                    {
                        return ErrorManager.GetValidationResult(909330);
                    }
                    break;
                }
                case "H23":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909329);
                    }
                    int validateLength = CommonValidate.GetLength(validate);
                    if (validateLength > 12 || validateLength < 6)
                    {
                        return ErrorManager.GetValidationResult(909330);
                    }
                    break;
                }
                case "H24":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909329);
                    }
                    int validateLength = CommonValidate.GetLength(validate);
                    if (validateLength > 12 || validateLength < 6)
                    {
                        return ErrorManager.GetValidationResult(909330);
                    }
                    break;
                }
                // TargetUrl1 and TargetUrl2 use their own empty and length codes. Their header and
                // domain codes are shared with TargetUrl.
                case "TargetUrl1":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909331);
                    }
                    // The upper limit is 1024, the same as TargetUrl.
                    if (CommonValidate.GetLength(validate) < 1 || CommonValidate.GetLength(validate) > 1024)
                    {
                        return ErrorManager.GetValidationResult(909332);
                    }
                    if (!CommonValidate.CheckURLHttpHeader(validate))
                    {
                        return ErrorManager.GetValidationResult(9011510);
                    }
                    // false matches the domain flag used for every target URL.
                    if (!CommonValidate.DomainValid(aKey, validate, false))
                    {
                        return ErrorManager.GetValidationResult(9012003);
                    }
                    break;
                }
                case "TargetUrl2":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909331);
                    }
                    if (CommonValidate.GetLength(validate) < 1 || CommonValidate.GetLength(validate) > 1024)
                    {
                        return ErrorManager.GetValidationResult(909332);
                    }
                    if (!CommonValidate.CheckURLHttpHeader(validate))
                    {
                        return ErrorManager.GetValidationResult(9011510);
                    }
                    if (!CommonValidate.DomainValid(aKey, validate, false))
                    {
                        return ErrorManager.GetValidationResult(9012003);
                    }
                    break;
                }
                // More accepts 4 to 8 inclusive, and both bounds report 909334.
                case "More":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909333);
                    }
                    if (CommonValidate.GetLength(validate) > 8)
                    {
                        return ErrorManager.GetValidationResult(909334);
                    }
                    if (CommonValidate.GetLength(validate) < 4)
                    {
                        return ErrorManager.GetValidationResult(909334);
                    }
                    break;
                }
                // Picture image values are only tested for emptiness, with 909335 shared by all
                // four.
                case "Pic1Img":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909335);
                    }
                    break;
                }
                case "Pic2Img":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909335);
                    }
                    break;
                }
                case "Pic3Img":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909335);
                    }
                    break;
                }
                case "Pic4Img":
                {
                    validate = MyConvert.ToString(aData);
                    if (CommonValidate.IsNullOrEmpty(validate))
                    {
                        return ErrorManager.GetValidationResult(909335);
                    }
                    break;
                }
                // Any aField not listed above falls through here and ends in the success return,
                // so an unrecognised name always passes without aData being read.
                default: break;
            }
            }
            catch (Exception ex)
            {
                // Logged and rethrown in the same way as in the whole-object overload.
                LogContext.GetLogger().Print.Error("" + ex);
                throw;
            }
            // Reached after any case breaks or through default. It is the same success result as
            // the bypass above.
            return ErrorManager.GetValidationResult();
        }
    }
}
