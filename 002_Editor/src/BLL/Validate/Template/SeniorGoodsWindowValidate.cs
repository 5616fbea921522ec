/*
 * Checks an ad template made of a title, a display URL, a landing URL and four goods entries, each
 * with a title, text, link and picture, and returns a ValidResult built by ErrorManager. The first
 * Validate checks a whole MSeniorGoodsWindow in a fixed order and returns the first failure it
 * finds. The second Validate checks one value, picking its rules by field name with a switch. Both
 * return at once when EditorConfig.IgnoreValidate is 1, and both log any exception and rethrow it.
 * Each rule is written out separately in both methods, so a change to a limit or an error code
 * must be made in both to keep them the same.
 */
using System;
using System.Runtime.CompilerServices;

using Editor.BLL.Validate;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Config;

using Pro.Common;

namespace Editor.Bll.Validate.Template
{
    ///<summary>
    ///SeniorGoodsWindowValidate
    ///高级商品橱窗验证
    ///</summary>
    public class SeniorGoodsWindowValidate
    {
        /// <summary>
        /// 数据全验
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static ValidResult Validate(DBKey aKey , MSeniorGoodsWindow aData)
        {
            // Any exception inside is logged and rethrown by the catch below. A null aData, for
            // example, throws as soon as aData.Title is read.
            try
            {
                // When IgnoreValidate equals 1, no field is checked. The method returns the same
                // parameterless GetValidationResult call it returns on success at the end, so
                // callers cannot tell a skipped check from a passed one.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // An empty title fails first with 909037. The string.Empty start value is
                // overwritten on the next line and never read.
                String vTitle = string.Empty; if (CommonValidate.IsNullOrEmpty(aData.Title)) { return ErrorManager.GetValidationResult(909037); }
                vTitle = aData.Title;
                // Result holds the outcome of the two wildcard checks. A null result counts as a
                // pass, and only a result with IsError set ends the method.
                ValidResult Result;
                //替换判断
                Result = CommonValidate.DescWildValid(vTitle); if (Result != null && Result.IsError) { return Result; }
                // Both wildcard checks look at the title exactly as entered. The three steps below
                // reassign vTitle, so these checks must stay above them or they would see altered
                // text.
                Result = CommonValidate.RegionWildValid(vTitle); if (Result != null && Result.IsError) { return Result; }
                // The title is cut down in three steps before it is measured, so the length limit
                // applies to the cleaned text and not to the raw input.
                vTitle = MyTools.GetStringExcludeRegion(vTitle);
                vTitle = MyTools.GetStringExcludeBrackets(vTitle);
                vTitle = MyTools.GetPunctuationString(vTitle);//去标点字符串
                // The cleaned title length must be between 16 and 32 inclusive, as counted by
                // CommonValidate.GetLength. For example, 15 or 33 returns 909032, while 16 and 32
                // both pass.
                int vTitleLength = CommonValidate.GetLength(vTitle); if (vTitleLength > 32 || vTitleLength < 16) { return ErrorManager.GetValidationResult(909032); }
                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl)) { return ErrorManager.GetValidationResult(909039); }
                // The display URL may be at most 36 long, far shorter than the 1024 allowed for
                // TargetUrl and the goods links.
                if (CommonValidate.GetLength(aData.ShowUrl) > 36) { return ErrorManager.GetValidationResult(909064); }
                if (aData.ShowUrl.ToLower().StartsWith("http://") || aData.ShowUrl.ToLower().StartsWith("https://")) { return ErrorManager.GetValidationResult(901877); }
                // DomainValid is passed true only for the display URL and false for TargetUrl and
                // every goods link. A failure here gives 9012002, while the others give 9012003.
                if (CommonValidate.DomainValid(aKey, aData.ShowUrl, true) == false) { return ErrorManager.GetValidationResult(9012002); }
                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl)) { return ErrorManager.GetValidationResult(909039); }
                // TargetUrl is limited to 1024 and reports 909035, unlike the goods links, which
                // report 909046 for the same limit.
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024) { return ErrorManager.GetValidationResult(909035); }
                // The landing URL must pass CheckURLHttpHeader. The goods links reuse the same
                // error code, 9011510.
                if (CommonValidate.CheckURLHttpHeader(aData.TargetUrl) == false) { return ErrorManager.GetValidationResult(9011510); }
                if (CommonValidate.DomainValid(aKey, aData.TargetUrl, false) == false) { return ErrorManager.GetValidationResult(9012003); }
                // Goods 1 through 4 each follow the same block: title 4 to 12, text 4 to 14, link
                // non-empty up to 1024 that passes the header and domain checks, and picture
                // non-empty. The error codes do not include the goods number, so the code alone
                // does not show which entry failed.
                if (CommonValidate.IsNullOrEmpty(aData.Goods1Title)){ return ErrorManager.GetValidationResult(909040); }
				if (CommonValidate.GetLength(aData.Goods1Title)>12){ return ErrorManager.GetValidationResult(909041); }
				// Too short and too long share 909041. A title of length 3 and one of length 13
				// both return it.
				if (CommonValidate.GetLength(aData.Goods1Title) < 4){ return ErrorManager.GetValidationResult(909041); }
                if (CommonValidate.IsNullOrEmpty(aData.Goods1Text)){ return ErrorManager.GetValidationResult(909042); }
				// Goods text must be between 4 and 14 inclusive. For example, length 15 returns
				// 909043.
				var vGoodsText1Length = CommonValidate.GetLength(aData.Goods1Text); if (vGoodsText1Length > 14 || vGoodsText1Length < 4) { return ErrorManager.GetValidationResult(909043); }
                if (CommonValidate.IsNullOrEmpty(aData.Goods1Url)){ return ErrorManager.GetValidationResult(909044); }
				if (CommonValidate.GetLength(aData.Goods1Url) < 1){ return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.GetLength(aData.Goods1Url) > 1024) { return ErrorManager.GetValidationResult(909046); }
				// A goods link gets the same header check as TargetUrl.
				if (CommonValidate.CheckURLHttpHeader(aData.Goods1Url) == false) { return ErrorManager.GetValidationResult(9011510); }//判断Urlheader头
                // Goods links use the false DomainValid mode, the same as TargetUrl.
                if (CommonValidate.DomainValid(aKey, aData.Goods1Url, false) == false) { return ErrorManager.GetValidationResult(9012003); }
                // Only presence is checked for the picture. No length, format or domain rule
                // applies to it.
                if (CommonValidate.IsNullOrEmpty(aData.Goods1Pic)){ return ErrorManager.GetValidationResult(909045); }
                // Goods 2 repeats the goods 1 rules and codes exactly, so change every block
                // together.
                if (CommonValidate.IsNullOrEmpty(aData.Goods2Title)){ return ErrorManager.GetValidationResult(909040); }
				if (CommonValidate.GetLength(aData.Goods2Title)>12){ return ErrorManager.GetValidationResult(909041); }
				if (CommonValidate.GetLength(aData.Goods2Title) < 4){ return ErrorManager.GetValidationResult(909041); }
                if (CommonValidate.IsNullOrEmpty(aData.Goods2Text)){ return ErrorManager.GetValidationResult(909042); }
				var vGoodsText2Length = CommonValidate.GetLength(aData.Goods2Text); if (vGoodsText2Length > 14 || vGoodsText2Length < 4) { return ErrorManager.GetValidationResult(909043); }
                if (CommonValidate.IsNullOrEmpty(aData.Goods2Url)){ return ErrorManager.GetValidationResult(909044); }
				if (CommonValidate.GetLength(aData.Goods2Url) < 1){ return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.GetLength(aData.Goods2Url) > 1024) { return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.CheckURLHttpHeader(aData.Goods2Url) == false) { return ErrorManager.GetValidationResult(9011510); }//判断Urlheader头
                if (CommonValidate.DomainValid(aKey, aData.Goods2Url, false) == false) { return ErrorManager.GetValidationResult(9012003); }
                if (CommonValidate.IsNullOrEmpty(aData.Goods2Pic)){ return ErrorManager.GetValidationResult(909045); }
                // Goods 3 repeats the same rules as goods 1.
                if (CommonValidate.IsNullOrEmpty(aData.Goods3Title)){ return ErrorManager.GetValidationResult(909040); }
				if (CommonValidate.GetLength(aData.Goods3Title)>12){ return ErrorManager.GetValidationResult(909041); }
				if (CommonValidate.GetLength(aData.Goods3Title) < 4){ return ErrorManager.GetValidationResult(909041); }
                if (CommonValidate.IsNullOrEmpty(aData.Goods3Text)){ return ErrorManager.GetValidationResult(909042); }
				var vGoodsText3Length = CommonValidate.GetLength(aData.Goods3Text); if (vGoodsText3Length > 14 || vGoodsText3Length < 4) { return ErrorManager.GetValidationResult(909043); }
                if (CommonValidate.IsNullOrEmpty(aData.Goods3Url)){ return ErrorManager.GetValidationResult(909044); }
				if (CommonValidate.GetLength(aData.Goods3Url) < 1){ return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.GetLength(aData.Goods3Url) > 1024) { return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.CheckURLHttpHeader(aData.Goods3Url) == false) { return ErrorManager.GetValidationResult(9011510); }//判断Urlheader头
                if (CommonValidate.DomainValid(aKey, aData.Goods3Url, false) == false) { return ErrorManager.GetValidationResult(9012003); }
                if (CommonValidate.IsNullOrEmpty(aData.Goods3Pic)){ return ErrorManager.GetValidationResult(909045); }
                // Goods 4 repeats the same rules. Its picture check is the last one before
                // success.
                if (CommonValidate.IsNullOrEmpty(aData.Goods4Title)){ return ErrorManager.GetValidationResult(909040); }
				if (CommonValidate.GetLength(aData.Goods4Title)>12){ return ErrorManager.GetValidationResult(909041); }
				if (CommonValidate.GetLength(aData.Goods4Title) < 4){ return ErrorManager.GetValidationResult(909041); }
                if (CommonValidate.IsNullOrEmpty(aData.Goods4Text)){ return ErrorManager.GetValidationResult(909042); }
				var vGoodsText4Length = CommonValidate.GetLength(aData.Goods4Text); if (vGoodsText4Length > 14 || vGoodsText4Length < 4) { return ErrorManager.GetValidationResult(909043); }
                if (CommonValidate.IsNullOrEmpty(aData.Goods4Url)){ return ErrorManager.GetValidationResult(909044); }
				if (CommonValidate.GetLength(aData.Goods4Url) < 1){ return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.GetLength(aData.Goods4Url) > 1024) { return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.CheckURLHttpHeader(aData.Goods4Url) == false) { return ErrorManager.GetValidationResult(9011510); }//判断Urlheader头
                if (CommonValidate.DomainValid(aKey, aData.Goods4Url, false) == false) { return ErrorManager.GetValidationResult(9012003); }
                if (CommonValidate.IsNullOrEmpty(aData.Goods4Pic)){ return ErrorManager.GetValidationResult(909045); }
                // Reached only when every check above passed.
                return ErrorManager.GetValidationResult();
            }
            catch (Exception lxE)
            {
                // The overload is identified by a fixed signature text in the log. A bare throw
                // then rethrows the original exception with its stack trace intact.
                App.Logging.LogContext.GetLogger().Print.Error("Validate(DBKey ?,MSeniorGoodsWindow ?)" + lxE);
                throw;
            }
        }
        
        /// <summary>
        /// 单个属性验证
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static ValidResult Validate(DBKey aKey , Object aData,String aField)
        {
            // Exceptions from the conversions or checks are logged below with this overload's
            // signature and rethrown.
            try
            {
                // The same bypass as the full check: with IgnoreValidate at 1, any field and any
                // value pass.
                if (EditorConfig.IgnoreValidate == 1){ return ErrorManager.GetValidationResult(); }
                // A null aField skips the switch and falls through to the success result. So does
                // any name not listed, because the string switch is case-sensitive: "title" or
                // "Goods5Title" both pass without a check.
                if (aField != null)
                {
                    switch (aField)
                    {
                        case "Title" :
                        // The raw object is turned into a string with MyConvert.ToString before
                        // any rule runs, so aData need not already be a string.
                        String vTitle = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(vTitle)) { return ErrorManager.GetValidationResult(909037); }
                        vTitle = MyConvert.ToString(aData);
                        ValidResult Result;
                        //替换判断
                        Result = CommonValidate.DescWildValid(vTitle); if (Result != null && Result.IsError) { return Result; }
                        // This keeps the full check's order: both wildcard checks run on the
                        // unaltered text before it is stripped.
                        Result = CommonValidate.RegionWildValid(vTitle); if (Result != null && Result.IsError) { return Result; }
                        vTitle = MyTools.GetStringExcludeRegion(vTitle);
                        vTitle = MyTools.GetStringExcludeBrackets(vTitle);
                        vTitle = MyTools.GetPunctuationString(vTitle);//去标点字符串
                        // The same 16 to 32 limit on the cleaned title as in the full check, also
                        // returning 909032.
                        int vTitleLength = CommonValidate.GetLength(vTitle); if (vTitleLength > 32 || vTitleLength < 16) { return ErrorManager.GetValidationResult(909032); }
						// Each break leads to the shared success return at the end of the method.
						break;
                        case "ShowUrl" :
                        String vShowUrl = MyConvert.ToString(aData); if (CommonValidate.IsNullOrEmpty(vShowUrl)) { return ErrorManager.GetValidationResult(909039); }
                if (CommonValidate.GetLength(vShowUrl) > 36) { return ErrorManager.GetValidationResult(909064); }
                // The lowercase comparison rejects scheme prefixes in any letter case, returning
                // 901877.
                if (vShowUrl.ToLower().StartsWith("http://") || vShowUrl.ToLower().StartsWith("https://")) { return ErrorManager.GetValidationResult(901877); }
                if (CommonValidate.DomainValid(aKey, vShowUrl, true) == false) { return ErrorManager.GetValidationResult(9012002); }
						break;
                        case "TargetUrl" :
                        String vTargetUrl = MyConvert.ToString(aData); if (CommonValidate.IsNullOrEmpty(vTargetUrl)) { return ErrorManager.GetValidationResult(909039); }
                if (CommonValidate.GetLength(vTargetUrl) > 1024) { return ErrorManager.GetValidationResult(909035); }
                if (CommonValidate.CheckURLHttpHeader(vTargetUrl) == false) { return ErrorManager.GetValidationResult(9011510); }
                if (CommonValidate.DomainValid(aKey, vTargetUrl, false) == false) { return ErrorManager.GetValidationResult(9012003); }
						break;
                        case "Goods1Title" :
                        // The goods 1 title needs length 4 to 12, and both bounds share 909041.
                        var vGoods1Title = MyConvert.ToString(aData);if(CommonValidate.IsNullOrEmpty(vGoods1Title)){ return ErrorManager.GetValidationResult(909040);}
				if (CommonValidate.GetLength(vGoods1Title)>12){ return ErrorManager.GetValidationResult(909041); }
				if (CommonValidate.GetLength(vGoods1Title) < 4){ return ErrorManager.GetValidationResult(909041); }
						break;
                        case "Goods1Text" :
                        // The goods 1 text needs length 4 to 14, otherwise 909043.
                        String vGoodsText1 = MyConvert.ToString(aData); if (CommonValidate.IsNullOrEmpty(vGoodsText1)) { return ErrorManager.GetValidationResult(909042); }
				var vGoodsText1Length = CommonValidate.GetLength(vGoodsText1); if (vGoodsText1Length > 14 || vGoodsText1Length < 4) { return ErrorManager.GetValidationResult(909043); }
						break;
                        case "Goods1Url" :
                        // The goods 1 link uses the same sequence as in the full check: presence
                        // 909044, length 909046, header 9011510, domain 9012003.
                        String vGoodsUrl1 = MyConvert.ToString(aData); if (CommonValidate.IsNullOrEmpty(vGoodsUrl1)) { return ErrorManager.GetValidationResult(909044); }
				if (CommonValidate.GetLength(vGoodsUrl1) < 1) { return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.GetLength(vGoodsUrl1) > 1024) { return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.CheckURLHttpHeader(vGoodsUrl1) == false) { return ErrorManager.GetValidationResult(9011510); }//判断Urlheader头
                if (CommonValidate.DomainValid(aKey, vGoodsUrl1, false) == false) { return ErrorManager.GetValidationResult(9012003); }
						break;
                        case "Goods1Pic" :
                        // The picture is checked only for being non-empty after conversion.
                        var vGoodsPic1 = MyConvert.ToString(aData);if(CommonValidate.IsNullOrEmpty(vGoodsPic1)){ return ErrorManager.GetValidationResult(909045);}
						break;
                        case "Goods2Title" :
                        // Goods 2 title: the same 4 to 12 rule and codes as goods 1.
                        var vGoods2Title = MyConvert.ToString(aData);if(CommonValidate.IsNullOrEmpty(vGoods2Title)){ return ErrorManager.GetValidationResult(909040);}
				if (CommonValidate.GetLength(vGoods2Title)>12){ return ErrorManager.GetValidationResult(909041); }
				if (CommonValidate.GetLength(vGoods2Title) < 4){ return ErrorManager.GetValidationResult(909041); }
						break;
                        case "Goods2Text" :
                        // Goods 2 text: the same 4 to 14 rule.
                        String vGoodsText2 = MyConvert.ToString(aData); if (CommonValidate.IsNullOrEmpty(vGoodsText2)) { return ErrorManager.GetValidationResult(909042); }
				var vGoodsText2Length = CommonValidate.GetLength(vGoodsText2); if (vGoodsText2Length > 14 || vGoodsText2Length < 4) { return ErrorManager.GetValidationResult(909043); }
						break;
                        case "Goods2Url" :
                        // Goods 2 link: the same four-step sequence as goods 1.
                        String vGoodsUrl2 = MyConvert.ToString(aData); if (CommonValidate.IsNullOrEmpty(vGoodsUrl2)) { return ErrorManager.GetValidationResult(909044); }
				if (CommonValidate.GetLength(vGoodsUrl2) < 1) { return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.GetLength(vGoodsUrl2) > 1024) { return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.CheckURLHttpHeader(vGoodsUrl2) == false) { return ErrorManager.GetValidationResult(9011510); }//判断Urlheader头
                if (CommonValidate.DomainValid(aKey, vGoodsUrl2, false) == false) { return ErrorManager.GetValidationResult(9012003); }
						break;
                        case "Goods2Pic" :
                        var vGoodsPic2 = MyConvert.ToString(aData);if(CommonValidate.IsNullOrEmpty(vGoodsPic2)){ return ErrorManager.GetValidationResult(909045);}
						break;
                        case "Goods3Title" :
                        var vGoods3Title = MyConvert.ToString(aData);if(CommonValidate.IsNullOrEmpty(vGoods3Title)){ return ErrorManager.GetValidationResult(909040);}
				if (CommonValidate.GetLength(vGoods3Title)>12){ return ErrorManager.GetValidationResult(909041); }
				if (CommonValidate.GetLength(vGoods3Title) < 4){ return ErrorManager.GetValidationResult(909041); }
						break;
                        case "Goods3Text" :
                        String vGoodsText3 = MyConvert.ToString(aData); if (CommonValidate.IsNullOrEmpty(vGoodsText3)) { return ErrorManager.GetValidationResult(909042); }
				var vGoodsText3Length = CommonValidate.GetLength(vGoodsText3); if (vGoodsText3Length > 14 || vGoodsText3Length < 4) { return ErrorManager.GetValidationResult(909043); }
						break;
                        case "Goods3Url" :
                        // Goods 3 link: the same sequence, ending with the false DomainValid mode.
                        String vGoodsUrl3 = MyConvert.ToString(aData); if (CommonValidate.IsNullOrEmpty(vGoodsUrl3)) { return ErrorManager.GetValidationResult(909044); }
				if (CommonValidate.GetLength(vGoodsUrl3) < 1) { return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.GetLength(vGoodsUrl3) > 1024) { return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.CheckURLHttpHeader(vGoodsUrl3) == false) { return ErrorManager.GetValidationResult(9011510); }//判断Urlheader头
                if (CommonValidate.DomainValid(aKey, vGoodsUrl3, false) == false) { return ErrorManager.GetValidationResult(9012003); }
						break;
                        case "Goods3Pic" :
                        var vGoodsPic3 = MyConvert.ToString(aData);if(CommonValidate.IsNullOrEmpty(vGoodsPic3)){ return ErrorManager.GetValidationResult(909045);}
						break;
                        case "Goods4Title" :
                        var vGoods4Title = MyConvert.ToString(aData);if(CommonValidate.IsNullOrEmpty(vGoods4Title)){ return ErrorManager.GetValidationResult(909040);}
				if (CommonValidate.GetLength(vGoods4Title)>12){ return ErrorManager.GetValidationResult(909041); }
				if (CommonValidate.GetLength(vGoods4Title) < 4){ return ErrorManager.GetValidationResult(909041); }
						break;
                        case "Goods4Text" :
                        String vGoodsText4 = MyConvert.ToString(aData); if (CommonValidate.IsNullOrEmpty(vGoodsText4)) { return ErrorManager.GetValidationResult(909042); }
				var vGoodsText4Length = CommonValidate.GetLength(vGoodsText4); if (vGoodsText4Length > 14 || vGoodsText4Length < 4) { return ErrorManager.GetValidationResult(909043); }
						break;
                        case "Goods4Url" :
                        // Goods 4 link: the same sequence as the other goods links.
                        String vGoodsUrl4 = MyConvert.ToString(aData); if (CommonValidate.IsNullOrEmpty(vGoodsUrl4)) { return ErrorManager.GetValidationResult(909044); }
				if (CommonValidate.GetLength(vGoodsUrl4) < 1) { return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.GetLength(vGoodsUrl4) > 1024) { return ErrorManager.GetValidationResult(909046); }
				if (CommonValidate.CheckURLHttpHeader(vGoodsUrl4) == false) { return ErrorManager.GetValidationResult(9011510); }//判断Urlheader头
                if (CommonValidate.DomainValid(aKey, vGoodsUrl4, false) == false) { return ErrorManager.GetValidationResult(9012003); }
						break;
                        case "Goods4Pic" :
                        // The last case: the goods 4 picture is checked only for presence.
                        var vGoodsPic4 = MyConvert.ToString(aData);if(CommonValidate.IsNullOrEmpty(vGoodsPic4)){ return ErrorManager.GetValidationResult(909045);}
						break;
                    }
                }
                // Returned when the chosen rule passed, when the field name matched no case, or
                // when aField was null.
                return ErrorManager.GetValidationResult();
            }
            catch (Exception lxE)
            {
                // The signature text differs from the full-object overload, so log entries show
                // which entry point failed.
                App.Logging.LogContext.GetLogger().Print.Error("Validate(DBKey ?,Object ?,String ?)" + lxE);
                throw;
            }
        }
    }
}
