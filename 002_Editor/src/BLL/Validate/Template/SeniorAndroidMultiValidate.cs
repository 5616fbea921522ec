/*
 * Checks a record with a title, a display URL, a target URL and three app slots (each with a name,
 * an image, a download URL and an optional package name and version), and reports the first rule
 * broken as a ValidResult that ErrorManager builds from a numeric code. The first Validate runs
 * every rule over a whole record in a fixed order and stops at the first failure. The second runs
 * only the rules for one named field on a loose value. Both use the same limits and codes, both
 * skip all checks when EditorConfig.IgnoreValidate is 1, and both send domain checks through
 * IsDomainValid, which turns any error from CommonValidate.DomainValid into false.
 */
using App.Logging;
namespace Editor.BLL.Validate.Template
{
    /// <summary>
    /// Holds no fields; every member is static and keeps no state between calls.
    /// </summary>
    public class SeniorAndroidMultiValidate
    {
        /// <summary>
        /// Validates a full record and returns the first failure's result, or the no-argument
        /// ErrorManager result when every check passes. aData is cast to JW_SeniorAndroidMulti on
        /// each access. If it is some other MSeniorAndroidMulti, the cast throws
        /// InvalidCastException. A null aData passes the cast but throws on the first property
        /// read. Either way the catch below logs and rethrows. The order of the checks decides
        /// which code comes back when several fields are bad, so reordering them changes the
        /// reported error.
        /// </summary>
        public static Editor.Domain.Error.ValidResult Validate(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MSeniorAndroidMulti aData)
        {
            try
            {
                // A setting of 1 turns all validation off: the pass result is returned before
                // aData is touched, so even a null record passes.
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult();
                }
                // Title is checked before anything else; an empty title returns 9012011 without
                // running the wildcard checks.
                if (CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).Title))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(9012011);
                }
                System.String tmpTitle = ((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).Title;
                // Both wildcard checks run on the raw title, before any text is removed, so
                // anything they look for is still in the string. A null result from either counts
                // as no error; only a non-null result with IsError set stops validation, and it is
                // returned unchanged.
                Editor.Domain.Error.ValidResult wildTitle = CommonValidate.TitleWildValid(tmpTitle);
                if (wildTitle != null && wildTitle.IsError)
                {
                    return wildTitle;
                }
                Editor.Domain.Error.ValidResult wildRegion = CommonValidate.RegionWildValid(tmpTitle);
                if (wildRegion != null && wildRegion.IsError)
                {
                    return wildRegion;
                }
                // The length rule applies to the title after these three MyTools transforms, in
                // this order, not to the text as typed; changing the order or dropping one changes
                // which titles fit the window below.
                tmpTitle = Pro.Common.MyTools.GetStringExcludeRegion(tmpTitle);
                tmpTitle = Pro.Common.MyTools.GetStringExcludeBrackets(tmpTitle);
                tmpTitle = Pro.Common.MyTools.GetPunctuationString(tmpTitle);
                System.Int32 tmpTitleLength = CommonValidate.GetLength(tmpTitle);
                // Inclusive bounds measured by CommonValidate.GetLength: a transformed length of
                // 15 or 33 returns 905000, while 16 and 32 both pass.
                if (tmpTitleLength < 16 || tmpTitleLength > 32)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905000);
                }
                // The display URL is required; an empty value returns 9012008 before its length or
                // scheme is looked at.
                if (CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).ShowUrl))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(9012008);
                }
                // The display URL is capped at 36 by GetLength, far below the 1024 allowed for the
                // target and download URLs.
                if (CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).ShowUrl) > 36)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905001);
                }
                if (((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).ShowUrl.ToLower().StartsWith("http://") || ((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).ShowUrl.ToLower().StartsWith("https://"))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(901877);
                }
                // The empty true branch means a valid domain falls through to the TargetUrl
                // checks. Only false returns 9050011, including a false that IsDomainValid
                // produced by absorbing an exception. The true flag marks this as the display URL
                // for DomainValid.
                if (IsDomainValid(aKey, ((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).ShowUrl, true))
                {
                }
                else
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(9050011);
                }
                // TargetUrl is required, capped at 1024, and, unlike the display URL, must pass
                // CheckURLHttpHeader.
                if (CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).TargetUrl))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(9012009);
                }
                // The length cap runs before the header check, so an over-long target URL reports
                // 905002 even if its header is also rejected.
                if (CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).TargetUrl) > 1024)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905002);
                }
                if (!CommonValidate.CheckURLHttpHeader(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).TargetUrl))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(9011510);
                }
                // Same fall-through pattern as the display URL, but with aIsShowUrl false and
                // failure code 9050021.
                if (IsDomainValid(aKey, ((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).TargetUrl, false))
                {
                }
                else
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(9050021);
                }
                // First of three app slots, each checked completely before the next begins. The
                // slots reuse the same codes from 905003 to 9050071, so a returned code does not
                // say which slot failed.
                if (CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).Appname1H1))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905003);
                }
                System.Int32 appname1h1Length = CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).Appname1H1);
                // Inclusive range 1 to 12 by GetLength: a 12-long name passes, a 13-long name
                // returns 905004.
                if (appname1h1Length < 1 || appname1h1Length > 12)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905004);
                }
                // Only the presence of the image is checked; its content or format is not examined
                // here.
                if (CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).Pic1Img))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905005);
                }
                if (CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).AndroiddownloadUrl1))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905006);
                }
                // For slots 1 and 2 the header check runs before the 1024 cap, so an over-long URL
                // without an accepted header returns 905007, not 9050071.
                if (!CommonValidate.CheckURLHttpHeader(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).AndroiddownloadUrl1))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905007);
                }
                if (CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).AndroiddownloadUrl1) > 1024)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(9050071);
                }
                // Package name and version are optional: an empty value skips the check, and only
                // a non-empty value longer than 255 returns 905008 (905009 for the version).
                if (!CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).PackageName1H1) && CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).PackageName1H1) > 255)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905008);
                }
                if (!CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).PackageVersion1H1) && CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).PackageVersion1H1) > 255)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905009);
                }
                // Slot 2 repeats slot 1's rules, order and codes exactly.
                if (CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).Appname2H1))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905003);
                }
                System.Int32 appname2h1Length = CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).Appname2H1);
                if (appname2h1Length < 1 || appname2h1Length > 12)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905004);
                }
                if (CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).Pic2Img))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905005);
                }
                if (CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).AndroiddownloadUrl2))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905006);
                }
                if (!CommonValidate.CheckURLHttpHeader(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).AndroiddownloadUrl2))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905007);
                }
                if (CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).AndroiddownloadUrl2) > 1024)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(9050071);
                }
                if (!CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).PackageName2H1) && CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).PackageName2H1) > 255)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905008);
                }
                if (!CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).PackageVersion2H1) && CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).PackageVersion2H1) > 255)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905009);
                }
                // Slot 3 uses the same name, image and package rules and codes as the first two
                // slots.
                if (CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).Appname3H1))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905003);
                }
                System.Int32 appname3h1Length = CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).Appname3H1);
                if (appname3h1Length < 1 || appname3h1Length > 12)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905004);
                }
                if (CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).Pic3Img))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905005);
                }
                if (CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).AndroiddownloadUrl3))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905006);
                }
                // Here the 1024 cap runs before the header check, the reverse of slots 1 and 2. A
                // 2000-long URL without an accepted header returns 9050071 in slot 3 but 905007 in
                // slot 1 or 2.
                if (CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).AndroiddownloadUrl3) > 1024)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(9050071);
                }
                if (!CommonValidate.CheckURLHttpHeader(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).AndroiddownloadUrl3))
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905007);
                }
                if (!CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).PackageName3H1) && CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).PackageName3H1) > 255)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905008);
                }
                if (!CommonValidate.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).PackageVersion3H1) && CommonValidate.GetLength(((Editor.Domain.EditorDB.JW_SeniorAndroidMulti)aData).PackageVersion3H1) > 255)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult(905009);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, such as a failed cast or a failure inside CommonValidate or
                // MyTools, is logged with the method tag and rethrown with throw, keeping the
                // original exception and stack trace. Errors from DomainValid never reach here,
                // because IsDomainValid absorbs them.
                LogContext.GetLogger().Print.Error("Template.MSeniorAndroidMultiValidate.Validate => " + ex);
                throw;
            }
            // Reached only when every check above passed without returning.
            return Editor.Domain.Error.ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// Validates one field, named by aField, and returns as soon as that field's rules settle;
        /// no other field is looked at. Each case first converts aData with MyConvert.ToString,
        /// then applies the same string rules and codes as the full-record method.
        /// </summary>
        public static Editor.Domain.Error.ValidResult Validate(Editor.Domain.Common.DBKey aKey, System.Object aData, System.String aField)
        {
            try
            {
                // As in the full-record method, a setting of 1 returns the pass result without
                // reading aField or aData.
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return Editor.Domain.Error.ErrorManager.GetValidationResult();
                }
                // The switch compares strings exactly, so letter case matters. "PackageVersion1H1"
                // has a capital V, while "Packageversion2H1" and "Packageversion3H1" do not, and
                // all three package-name labels are spelled "Packagename". A name that matches no
                // label leaves the switch and gets the pass result from the final return.
                switch (aField)
                {
                    case "Title":
                        {
                            // Same sequence as the record title: presence, both wildcard checks on
                            // the raw text, then the transformed length within 16 to 32.
                            System.String tmpTitle = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(tmpTitle))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(9012011);
                            }
                            Editor.Domain.Error.ValidResult wildTitle = CommonValidate.TitleWildValid(tmpTitle);
                            if (wildTitle != null && wildTitle.IsError)
                            {
                                return wildTitle;
                            }
                            Editor.Domain.Error.ValidResult wildRegion = CommonValidate.RegionWildValid(tmpTitle);
                            if (wildRegion != null && wildRegion.IsError)
                            {
                                return wildRegion;
                            }
                            tmpTitle = Pro.Common.MyTools.GetStringExcludeRegion(tmpTitle);
                            tmpTitle = Pro.Common.MyTools.GetStringExcludeBrackets(tmpTitle);
                            tmpTitle = Pro.Common.MyTools.GetPunctuationString(tmpTitle);
                            System.Int32 tmpTitleLength = CommonValidate.GetLength(tmpTitle);
                            if (tmpTitleLength < 16 || tmpTitleLength > 32)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905000);
                            }
                            // Every case ends in a return, so none falls through to the next case
                            // or reaches the final return.
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                    case "ShowUrl":
                        {
                            // The display URL case applies the required, 36-cap and no-scheme
                            // rules in the same order as the full-record method.
                            System.String tmpShowUrl = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(tmpShowUrl))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(9012008);
                            }
                            if (CommonValidate.GetLength(tmpShowUrl) > 36)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905001);
                            }
                            if (tmpShowUrl.ToLower().StartsWith("http://") || tmpShowUrl.ToLower().StartsWith("https://"))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(901877);
                            }

                            // Here the domain check is the last step, so its answer is the result:
                            // true gives the pass result, false gives 9050011.
                            if (IsDomainValid(aKey, tmpShowUrl, true))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult();
                            }
                            else
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(9050011);
                            }
                        }
                    case "TargetUrl":
                        {
                            System.String tmpTargetUrl = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(tmpTargetUrl))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(9012009);
                            }
                            if (CommonValidate.GetLength(tmpTargetUrl) > 1024)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905002);
                            }
                            // The header check follows the length cap, as in the full-record
                            // method, so an over-long value reports 905002 even if its header is
                            // also bad.
                            if (!CommonValidate.CheckURLHttpHeader(tmpTargetUrl))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(9011510);
                            }
                            // aIsShowUrl is false here, so DomainValid treats the value as the
                            // target URL; false returns 9050021.
                            if (IsDomainValid(aKey, tmpTargetUrl, false))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult();
                            }
                            else
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(9050021);
                            }

                        }
                    case "Appname1H1":
                        {
                            System.String tmpAppname1h1 = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(tmpAppname1h1))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905003);
                            }
                            // Inclusive range 1 to 12 by GetLength; for example, a 13-long name
                            // returns 905004.
                            System.Int32 tmpLength = CommonValidate.GetLength(tmpAppname1h1);
                            if (tmpLength < 1 || tmpLength > 12)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905004);
                            }
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                    case "Pic1Img":
                        {
                            System.String tmpPic1Img = Pro.Common.MyConvert.ToString(aData);
                            // Inverted test: a non-empty image passes at once, an empty one
                            // returns 905005.
                            if (!CommonValidate.IsNullOrEmpty(tmpPic1Img))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult();
                            }
                            else
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905005);
                            }
                        }
                    case "AndroiddownloadUrl1":
                        {
                            System.String tmpAndroidDownloadUrl = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(tmpAndroidDownloadUrl))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905006);
                            }
                            // Header before length, as for slot 1 in the full-record method, so
                            // both methods report the same code for the same bad URL.
                            if (!CommonValidate.CheckURLHttpHeader(tmpAndroidDownloadUrl))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905007);
                            }
                            if (CommonValidate.GetLength(tmpAndroidDownloadUrl) > 1024)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(9050071);
                            }
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                    case "Packagename1H1":
                        {
                            System.String tmpPackageName1h1 = Pro.Common.MyConvert.ToString(aData);
                            // Optional field: an empty value passes, and only non-empty text
                            // longer than 255 returns 905008.
                            if (!CommonValidate.IsNullOrEmpty(tmpPackageName1h1) && CommonValidate.GetLength(tmpPackageName1h1) > 255)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905008);
                            }
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                    case "PackageVersion1H1":
                        {
                            System.String tmpPackageVersion1h1 = Pro.Common.MyConvert.ToString(aData);
                            // Same optional rule for the version, with 905009 for text longer than
                            // 255.
                            if (!CommonValidate.IsNullOrEmpty(tmpPackageVersion1h1) && CommonValidate.GetLength(tmpPackageVersion1h1) > 255)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905009);
                            }
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                    case "Appname2H1":
                        {
                            System.String tmpAppname2h1 = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(tmpAppname2h1))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905003);
                            }
                            System.Int32 tmpLength = CommonValidate.GetLength(tmpAppname2h1);
                            // Slot 2's name uses the same 1-to-12 window and codes as slot 1.
                            if (tmpLength < 1 || tmpLength > 12)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905004);
                            }
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                    case "Pic2Img":
                        {
                            System.String tmpPic2Img = Pro.Common.MyConvert.ToString(aData);
                            if (!CommonValidate.IsNullOrEmpty(tmpPic2Img))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult();
                            }
                            else
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905005);
                            }
                        }
                    case "AndroiddownloadUrl2":
                        {
                            System.String tmpAndroidDownloadUrl2 = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(tmpAndroidDownloadUrl2))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905006);
                            }
                            // Header before length, matching slot 2 in the full-record method.
                            if (!CommonValidate.CheckURLHttpHeader(tmpAndroidDownloadUrl2))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905007);
                            }
                            if (CommonValidate.GetLength(tmpAndroidDownloadUrl2) > 1024)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(9050071);
                            }
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                    case "Packagename2H1":
                        {
                            System.String tmpPackageName2h1 = Pro.Common.MyConvert.ToString(aData);
                            if (!CommonValidate.IsNullOrEmpty(tmpPackageName2h1) && CommonValidate.GetLength(tmpPackageName2h1) > 255)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905008);
                            }
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                    case "Packageversion2H1":
                        {
                            System.String tmpPackageVersion2h1 = Pro.Common.MyConvert.ToString(aData);
                            if (!CommonValidate.IsNullOrEmpty(tmpPackageVersion2h1) && CommonValidate.GetLength(tmpPackageVersion2h1) > 255)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905009);
                            }
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                    case "Appname3H1":
                        {
                            System.String tmpAppname3h1 = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(tmpAppname3h1))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905003);
                            }
                            System.Int32 tmpLength = CommonValidate.GetLength(tmpAppname3h1);
                            // Slot 3's name uses the same 1-to-12 window and codes as the other
                            // slots.
                            if (tmpLength < 1 || tmpLength > 12)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905004);
                            }
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                    case "Pic3Img":
                        {
                            System.String tmpPic3Img = Pro.Common.MyConvert.ToString(aData);
                            if (!CommonValidate.IsNullOrEmpty(tmpPic3Img))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult();
                            }
                            else
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905005);
                            }
                        }
                    case "AndroiddownloadUrl3":
                        {
                            System.String tmpAndroidDownloadUrl3 = Pro.Common.MyConvert.ToString(aData);
                            if (CommonValidate.IsNullOrEmpty(tmpAndroidDownloadUrl3))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905006);
                            }
                            // Length before header, matching slot 3 in the full-record method
                            // rather than slots 1 and 2.
                            if (CommonValidate.GetLength(tmpAndroidDownloadUrl3) > 1024)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(9050071);
                            }
                            if (!CommonValidate.CheckURLHttpHeader(tmpAndroidDownloadUrl3))
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905007);
                            }
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                    case "Packagename3H1":
                        {
                            System.String tmpPackageName3h1 = Pro.Common.MyConvert.ToString(aData);
                            if (!CommonValidate.IsNullOrEmpty(tmpPackageName3h1) && CommonValidate.GetLength(tmpPackageName3h1) > 255)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905008);
                            }
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                    case "Packageversion3H1":
                        {
                            System.String tmpPackageVersion3h1 = Pro.Common.MyConvert.ToString(aData);
                            // Optional like the other package fields: only non-empty text longer
                            // than 255 returns 905009.
                            if (!CommonValidate.IsNullOrEmpty(tmpPackageVersion3h1) && CommonValidate.GetLength(tmpPackageVersion3h1) > 255)
                            {
                                return Editor.Domain.Error.ErrorManager.GetValidationResult(905009);
                            }
                            return Editor.Domain.Error.ErrorManager.GetValidationResult();
                        }
                }
            }
            catch (System.Exception ex)
            {
                // Logged with the same tag as the full-record overload, so the log line alone does
                // not show which overload threw; the exception is rethrown unchanged.
                LogContext.GetLogger().Print.Error("Template.MSeniorAndroidMultiValidate.Validate => " + ex);
                throw;
            }
            // Reached only when aField matched no case label, because every case returns; the
            // caller then gets the pass result, not an error.
            return Editor.Domain.Error.ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// Wraps CommonValidate.DomainValid so that any exception it throws is logged and becomes
        /// false. Callers therefore return the same code for a failed lookup as for an invalid
        /// domain (9050011 for the display URL, 9050021 for the target URL) and never see the
        /// exception. aIsShowUrl is passed through unchanged.
        /// </summary>
        private static System.Boolean IsDomainValid(Editor.Domain.Common.DBKey aKey, System.String aUrl, System.Boolean aIsShowUrl)
        {
            try
            {
                return CommonValidate.DomainValid(aKey, aUrl, aIsShowUrl);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error("Template.MSeniorAndroidMultiValidate.IsDomainValid => " + ex);
                // Returning false instead of rethrowing keeps domain errors out of the Validate
                // methods' own catch blocks.
                return false;
            }
        }

    }
}
