/*
 * Validates a record with a title, a description, a display URL, a target URL and two
 * sub-headings, each with its own text and URL, and returns the first failing ValidResult. There
 * are two static entry points that apply the same rules. One checks a whole MSeniorTagAbstract in
 * a fixed order. The other checks a single value chosen by field name. Both first read the shared
 * static EditorConfig.IgnoreValidate setting. Text fields are screened by
 * CommonValidate.DescWildValid and RegionWildValid, then passed through
 * MyTools.GetStringExcludeRegion, GetStringExcludeBrackets and GetPunctuationString before their
 * length is measured, while URL fields are checked for length, scheme prefix and domain through
 * CommonValidate.DomainValid with the caller's DBKey.
 */
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Reflection;
using Editor.Domain;
using Editor.Domain.Config;
// ReSharper disable InconsistentNaming
// ReSharper disable RedundantIfElseBlock
namespace Editor.BLL.Validate.Template
{
    /// <summary>
    /// 验证类
    /// </summary>
    public class SeniorTagAbstractValidate
    {

        /// <summary>公共验证字段</summary>
        /// <history> 2017/8/30 创建 </history>
        public static ValidResult Validate(DBKey aKey, MSeniorTagAbstract aData)
        {
            // Checks run strictly from top to bottom and each one returns at its first failure, so
            // a record with several problems reports only one. The order is Title, DescText,
            // ShowUrl, TargetUrl, Tag1H1, Text1, TargetUrl1, Tag2H1, Text2, TargetUrl2. A caller
            // that needs each field's result on its own can use the per-field overload below for
            // each field.
            try
            {
                // When the shared IgnoreValidate setting equals PermissionStatus.Disable, every
                // check below is skipped and the caller gets the same no-argument result that a
                // passing record gets.
                if (EditorConfig.IgnoreValidate == EditorConfig.PermissionStatus.Disable)
                {
                    return ErrorManager.GetValidationResult();
                }
                
                #region Title
                // An empty title returns here, before the keyword, region and length checks see
                // it.
                if (CommonValidate.IsNullOrEmpty(aData.Title)) 
                {
                    return ErrorManager.GetValidationResult(909228); //标题描述不能为空
                }
                string titleStr = aData.Title; 
                //匹配描述中的关键字
                ValidResult titleResult = CommonValidate.DescWildValid(titleStr);
                // A null result from DescWildValid counts as a pass. Only a non-null result with
                // IsError set is returned, unchanged, so its error code comes from CommonValidate
                // and not from this class.
                if (titleResult != null && titleResult.IsError)
                {
                    return titleResult;//关键字
                }
                // The region check gets the raw title, before any text is removed, so bracketed
                // content is still part of what it receives.
                ValidResult titleResult2 = CommonValidate.RegionWildValid(titleStr);
                if (titleResult2 != null && titleResult2.IsError)
                {
                    return titleResult2;//地区词
                }
                //除去括号内容验证
                titleStr = MyTools.GetStringExcludeRegion(titleStr);
                titleStr = MyTools.GetStringExcludeBrackets(titleStr);
                titleStr = MyTools.GetPunctuationString(titleStr);
                // The length is taken only after the three MyTools passes, so text they remove
                // does not count toward the limit. Both bounds are inclusive: a measured length of
                // 16 or 70 passes, while 15 or 71 returns 909230.
                int titleLen = CommonValidate.GetLength(titleStr);
                if (titleLen > 70 || titleLen < 16)
                {
                    return ErrorManager.GetValidationResult(909230);//[标题字数]必须在15-35之间
                }
                #endregion
                #region Desc
                // The description follows the title's steps in the same order: empty check,
                // DescWildValid, RegionWildValid on the raw text, the three MyTools passes, then a
                // length window.
                if (CommonValidate.IsNullOrEmpty(aData.DescText))
                {
                    return ErrorManager.GetValidationResult(909229);//描述不能为空
                }
                string descStr = aData.DescText;
                ValidResult descResult = CommonValidate.DescWildValid(descStr);
                if (descResult != null && descResult.IsError)
                {
                    return descResult;//关键字
                }
                ValidResult descResult2 = CommonValidate.RegionWildValid(descStr);
                if (descResult2 != null && descResult2.IsError)
                {
                    return descResult2;//关键字
                }
                descStr = MyTools.GetStringExcludeRegion(descStr);
                descStr = MyTools.GetStringExcludeBrackets(descStr);
                descStr = MyTools.GetPunctuationString(descStr);
                // The window is inclusive and is measured on the stripped text: 16 through 136
                // passes, so 15 or 137 returns 909231.
                int descLen = CommonValidate.GetLength(descStr);
                if (descLen > 136 || descLen < 16)
                {
                    return ErrorManager.GetValidationResult(909231);//[描述字数]必须在15-68之间
                }
                #endregion

                #region ShowUrl
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl))
                {
                    return ErrorManager.GetValidationResult(909232);//展示网址不能为空
                }
                // Unlike the text fields, the display URL is measured as given, with no stripping.
                // A GetLength of 36 passes and 37 fails.
                if (CommonValidate.GetLength(aData.ShowUrl) > 36)
                {
                    return ErrorManager.GetValidationResult(909234);//[展示网址]字数大于36
                }
                if (aData.ShowUrl.ToLower().StartsWith("http://") || aData.ShowUrl.ToLower().StartsWith("https://"))
                {
                    return ErrorManager.GetValidationResult(901877);//展示网址不能以http：//开头
                }
                // DomainValid gets true for the display URL and false for every target URL, and it
                // needs the caller's aKey. Here its boolean result chooses only between passing on
                // and error 9012002.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true))
                {
                    return ErrorManager.GetValidationResult(9012002);//添加的网址域名未gooled
                }
                #endregion

                #region TargetUrl
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(909233);//访问网址不能为空
                }
                // A GetLength of exactly 1024 passes and 1025 returns 909235. The length is
                // checked before the scheme, so an overlong URL reports its length first.
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(909235);//[访问网址]字数不能大于1024
                }
                // CheckURLHttpHeader must return true for checking to continue. The domain test
                // only runs on a URL that passed this scheme check.
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl))
                {
                    return ErrorManager.GetValidationResult(9011510);//访问网址必须以http://或https://开头
                }
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false))//URL对应QA问答里所有答案里的URL   输入的域名必须在要推广的URL中 
                {
                    return ErrorManager.GetValidationResult(9012003);//添加的关键字域名未添加到产品站
                }
                #endregion

                #region ShortTitle
                // Each sub-heading block checks its heading, then its text, then its URL. The
                // first block finishes completely before the second starts.
                if (CommonValidate.IsNullOrEmpty(aData.Tag1H1))
                {
                    return ErrorManager.GetValidationResult(909238);//第一小标题不能为空
                }
                // The heading must measure 4 to 8 inclusive. Too long and too short both return
                // code 909236, and the upper bound is tested first.
                if (CommonValidate.GetLength(aData.Tag1H1) > 8)
                {
                    return ErrorManager.GetValidationResult(909236);//[第一小标题标题]字数需在4-8字之间 
                }
                if (CommonValidate.GetLength(aData.Tag1H1) < 4)
                {
                    return ErrorManager.GetValidationResult(909236);//[第一小标题标题]字数需在4-8字之间
                }
                
                if (CommonValidate.IsNullOrEmpty(aData.Text1))
                {
                    return ErrorManager.GetValidationResult(909239);//[第一小标题描述不能为空
                }
                // Sub-heading text is measured as given, without the MyTools stripping that the
                // title and description get. A length of 8 or 24 passes, while 7 or 25 returns
                // 909237.
                int titleLen1 = CommonValidate.GetLength(aData.Text1);
                if (titleLen1 > 24 || titleLen1 < 8)
                {
                    return ErrorManager.GetValidationResult(909237);//[第一小标题描述]字数需在8-24字之间
                }
                #endregion
                #region ShortTitleUrl

                // The sub-heading URL returns code 909240 for the empty check and for both length
                // checks. Scheme and domain failures reuse the main target URL's codes 9011510 and
                // 9012003.
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl1))
                {
                    return ErrorManager.GetValidationResult(909240);//[小标题访问网址]不能为空
                }
                if (CommonValidate.GetLength(aData.TargetUrl1) < 1)
                {
                    return ErrorManager.GetValidationResult(909240);//[小标题访问网址]不能为空
                }
                if (CommonValidate.GetLength(aData.TargetUrl1) > 1024)
                {
                    return ErrorManager.GetValidationResult(909240);//[小标题访问网址]不能为空
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl1))
                {
                    return ErrorManager.GetValidationResult(9011510);//访问网址必须以http://或https://开头
                }
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl1, false))//URL对应QA问答里所有答案里的URL   输入的域名必须在要推广的URL中 
                {
                    return ErrorManager.GetValidationResult(9012003);//添加的关键字域名未添加到产品站
                }
                #endregion
                #region ShortTitle2
                // The second sub-heading repeats the first block's checks and codes exactly. A
                // failure here returns the same code as the matching failure in the first block,
                // and this block is reached only when the first passed.
                if (CommonValidate.IsNullOrEmpty(aData.Tag2H1))
                {
                    return ErrorManager.GetValidationResult(909238);//第二小标题不能为空
                }
                if (CommonValidate.GetLength(aData.Tag2H1) > 8)
                {
                    return ErrorManager.GetValidationResult(909236);//[第二小标题标题]字数需在4-8字之间 
                }
                if (CommonValidate.GetLength(aData.Tag2H1) < 4)
                {
                    return ErrorManager.GetValidationResult(909236);//[第二小标题标题]字数需在4-8字之间
                }
              
                if (CommonValidate.IsNullOrEmpty(aData.Text2))
                {
                    return ErrorManager.GetValidationResult(909239);//[第二小标题描述不能为空]
                }
                int titleLen2 = CommonValidate.GetLength(aData.Text2);
                if (titleLen2 > 24 || titleLen2 < 8)
                {
                    return ErrorManager.GetValidationResult(909237);//[第二小标题描述]字数需在8-24字之间 
                }
                #endregion

                #region ShortTitleUrl2

                // The second sub-heading URL is checked in the same way as TargetUrl1, including
                // the domain check with false and aKey.
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl2))
                {
                    return ErrorManager.GetValidationResult(909240);//[小标题访问网址]不能为空
                }
                if (CommonValidate.GetLength(aData.TargetUrl2) < 1)
                {
                    return ErrorManager.GetValidationResult(909240);//[小标题访问网址]不能为空
                }
                if (CommonValidate.GetLength(aData.TargetUrl2) > 1024)
                {
                    return ErrorManager.GetValidationResult(909240);//[小标题访问网址]不能为空
                }
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl2))
                {
                    return ErrorManager.GetValidationResult(9011510);//访问网址必须以http://或https://开头
                }
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl2, false))//URL对应QA问答里所有答案里的URL   输入的域名必须在要推广的URL中 
                {
                    return ErrorManager.GetValidationResult(9012003);//添加的关键字域名未添加到产品站
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception is logged and rethrown, so it never gets the default result that
                // a passing creative gets.
                App.Logging.LogContext.GetLogger().Print.Error(MethodBase.GetCurrentMethod() + ex.ToString());
                throw;
            }

            // This is reached only when every check above passed. It is the same no-argument
            // result that the Disable branch returns early.
            return ErrorManager.GetValidationResult();
        }

        /// <summary>检查字段</summary>
        /// <history> 2017/8/30 创建 </history>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            // Checks one value chosen by aField, so a single input can be checked without building
            // a whole record. The rules and error codes for each field match the whole-record
            // overload, and the same IgnoreValidate setting is read first.
            try
            {
                if (EditorConfig.IgnoreValidate == EditorConfig.PermissionStatus.Disable)
                {
                    return ErrorManager.GetValidationResult();
                }
                // aField must match one of the case labels exactly, including case. The labels are
                // the MSeniorTagAbstract property names used by the other overload.
                switch (aField)
                {
                    case "Title":
                        #region Title
                        // aData arrives as object and each branch turns it into text with
                        // MyConvert.ToString after the field is chosen, so every check in the
                        // branch works on that string.
                        string titleStr = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(titleStr))
                        {
                            return ErrorManager.GetValidationResult(909228);//标题描述不能为空
                        }
                        //匹配描述中的关键字
                        ValidResult titleResult = CommonValidate.DescWildValid(titleStr);
                        if (titleResult != null && titleResult.IsError)
                        {
                            return titleResult;//关键字
                        }
                        ValidResult titleResult2 = CommonValidate.RegionWildValid(titleStr);
                        if (titleResult2 != null && titleResult2.IsError)
                        {
                            return titleResult2;//地区词
                        }
                        //除去括号内容验证
                        titleStr = MyTools.GetStringExcludeRegion(titleStr);
                        titleStr = MyTools.GetStringExcludeBrackets(titleStr);
                        titleStr = MyTools.GetPunctuationString(titleStr);
                        int titleLen = CommonValidate.GetLength(titleStr);
                        // This is the same inclusive 16 to 70 window, measured on the stripped
                        // title, as in the whole-record check.
                        if (titleLen > 70 || titleLen < 16)
                        {
                            return ErrorManager.GetValidationResult(909230);//[标题字数]必须在14-35之间
                        }
                        #endregion
                        break;

                    case "DescText":
                        #region Desc
                        string descStr = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(descStr))
                        {
                            return ErrorManager.GetValidationResult(909229);//描述不能为空
                        }
                        ValidResult descResult = CommonValidate.DescWildValid(descStr);
                        if (descResult != null && descResult.IsError)
                        {
                            return descResult;//关键字
                        }
                        ValidResult descResult2 = CommonValidate.RegionWildValid(descStr);
                        if (descResult2 != null && descResult2.IsError)
                        {
                            return descResult2;//关键字
                        }
                        descStr = MyTools.GetStringExcludeRegion(descStr);
                        descStr = MyTools.GetStringExcludeBrackets(descStr);
                        descStr = MyTools.GetPunctuationString(descStr);
                        int descLen = CommonValidate.GetLength(descStr);
                        // This is the same inclusive 16 to 136 window, measured on the stripped
                        // description, as in the whole-record check.
                        if (descLen > 136 || descLen < 16)
                        {
                            return ErrorManager.GetValidationResult(909231);//[描述字数]必须在15-68之间
                        }
                        #endregion
                        break;
                    case "ShowUrl":
                        #region ShowUrl
                        string showurlStr = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(showurlStr))
                        {
                            return ErrorManager.GetValidationResult(909232);//展示网址不能为空
                        }
                        if (CommonValidate.GetLength(showurlStr) > 36)
                        {
                            return ErrorManager.GetValidationResult(909234);//[展示网址]字数大于36
                        }
                        // The prefix test ignores case, as in the other overload, so a display URL
                        // with either scheme in any letter case is rejected.
                        if (showurlStr.ToLower().StartsWith("http://") || showurlStr.ToLower().StartsWith("https://"))
                        {
                            return ErrorManager.GetValidationResult(901877);//展示网址不能以http：//开头
                        }
                        if (!CommonValidate.DomainValid(aKey, showurlStr, true))
                        {
                            return ErrorManager.GetValidationResult(9012002);//添加的网址域名未gooled
                        }
                        #endregion
                        break;

                    case "TargetUrl":
                        #region TargetUrl
                        string targetUrlStr = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(targetUrlStr))
                        {
                            return ErrorManager.GetValidationResult(909233);//访问网址不能为空
                        }
                        if (CommonValidate.GetLength(targetUrlStr) > 1024)
                        {
                            return ErrorManager.GetValidationResult(909235);//[访问网址]字数不能大于1024
                        }
                        if (!CommonValidate.CheckURLHttpHeader(targetUrlStr))
                        {
                            return ErrorManager.GetValidationResult(9011510);//访问网址必须以http://或https://开头
                        }
                        if (!CommonValidate.DomainValid(aKey, targetUrlStr, false))//URL对应QA问答里所有答案里的URL   输入的域名必须在要推广的URL中 
                        {
                            return ErrorManager.GetValidationResult(9012003);//添加的关键字域名未添加到产品站
                        }
                        #endregion
                        break;

                    // Tag1H1 and Tag2H1 share one branch, so both sub-headings are held to the
                    // same 4 to 8 window and the same codes. The value alone decides the result,
                    // not which of the two names was passed.
                    case "Tag1H1":
                    case "Tag2H1":
                        #region ShortTitle
                        string shortTitleStr = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(shortTitleStr))
                        {
                            return ErrorManager.GetValidationResult(909238);//小标题标题不能为空
                        }
                        if (CommonValidate.GetLength(shortTitleStr) > 8)
                        {
                            return ErrorManager.GetValidationResult(909236);//[小标题标题]字数需在4-8字之间 
                        }
                        if (CommonValidate.GetLength(shortTitleStr) < 4)
                        {
                            return ErrorManager.GetValidationResult(909236);//[小标题标题]字数需在4-8字之间
                        }
                        break;
                        #endregion
                    // Text1 and Text2 share this rule: 8 to 24 inclusive, measured on the value
                    // without stripping.
                    case "Text1":
                    case "Text2":
                        #region ShortTitle
                        string shortTitleStr1 = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(shortTitleStr1))
                        {
                            return ErrorManager.GetValidationResult(909239);//小标题描述不能为空
                        }
                        int titleLen1 = CommonValidate.GetLength(shortTitleStr1);
                        if (titleLen1 > 24 || titleLen1 < 8)
                        {
                            return ErrorManager.GetValidationResult(909237);//[小标题描述]字数需在8-24字之间
                        }
                        break;
                        #endregion
                    // Both sub-heading URLs share this branch, with the same aKey-based domain
                    // check and the same false argument that the main TargetUrl uses.
                    case "TargetUrl1":
                    case "TargetUrl2":
                        #region ShortTitleUrl
                        string shortTitleurlStr = Pro.Common.MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(shortTitleurlStr))
                        {
                            return ErrorManager.GetValidationResult(909240);//[小标题访问网址]不能为空
                        }
                        if (CommonValidate.GetLength(shortTitleurlStr) < 1)
                        {
                            return ErrorManager.GetValidationResult(909240);//[小标题访问网址]不能为空
                        }
                        if (CommonValidate.GetLength(shortTitleurlStr) > 1024)
                        {
                            return ErrorManager.GetValidationResult(909240);//[小标题访问网址]不能为空
                        }
                        if (!CommonValidate.CheckURLHttpHeader(shortTitleurlStr))
                        {
                            return ErrorManager.GetValidationResult(9011510);//访问网址必须以http://或https://开头
                        }
                        if (!CommonValidate.DomainValid(aKey, shortTitleurlStr, false))//URL对应QA问答里所有答案里的URL   输入的域名必须在要推广的URL中 
                        {
                            return ErrorManager.GetValidationResult(9012003);//添加的关键字域名未添加到产品站
                        }
                        break;
                        #endregion
                }
            }
            catch (Exception ex)
            {
                // The logged message is the current method's signature followed by the exception
                // text. The bare throw that follows keeps the original stack trace for the caller.
                App.Logging.LogContext.GetLogger().Print.Error(MethodBase.GetCurrentMethod() + ex.ToString());
                throw;
            }
            // Reached after a passing check or an unlisted field name. Both return the same
            // default result.
            return ErrorManager.GetValidationResult();
        }
    }
}
