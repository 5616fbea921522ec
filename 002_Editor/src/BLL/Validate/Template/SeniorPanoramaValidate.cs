/*
 * Checks a panorama-dialogue creative's title, description, target URL, display URL and picture
 * number against required-field, sensitive-word, length and domain rules. The first overload
 * checks a whole model in a fixed order. The second checks one field, chosen by a field-name
 * constant, with the same rules and bounds, so a rule changed in one overload usually has to
 * change in the other. Each check returns the first failing ValidResult and stops; when all checks
 * pass, the no-argument ErrorManager result is returned. When EditorConfig.IgnoreValidate is 1,
 * every check is skipped, and any exception is logged and rethrown.
 */
using System;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.Common;
using log4net;
using Editor.Domain.Config;
using Editor.BLL.Validate;
using Pro.Common;

namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// 全景对话数据校验
    /// </summary>
    public class SeniorPanoramaValidate
    {
        
        /// <summary>
        /// 对象方法校验
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, MSeniorPanorama model)
        {
            // The try covers every helper call, so an exception from any of them is logged before
            // it reaches the caller.
            try
            {
                //有些特别控件不需要检验时直接返回OK
                if (EditorConfig.IgnoreValidate == 1)
                    return ErrorManager.GetValidationResult();

                //素材标题内容验证:必填、保证字符 
                if (CommonValidate.IsNullOrEmpty(model.Title))
                    return ErrorManager.GetValidationResult(9012011);
                // The title checks run in this order: required (9012011), special sensitive words,
                // region words, then length. An empty title is rejected before the word checks
                // ever see it.
                string str = model.Title;
                ValidResult val = CommonValidate.TitleWildValid(str);     //特殊敏感词
                // A null result from a word check counts as a pass; only a result whose IsError is
                // true stops validation and is returned as is.
                if (val != null && val.IsError == true)
                    return val;
                ValidResult valR = CommonValidate.RegionWildValid(str); //区域中文、英文敏感
                if (valR != null && valR.IsError == true)
                    return valR;
                // Length is measured on the title after three transforms: region text removed,
                // bracketed text removed, then GetPunctuationString. The raw title can therefore
                // be longer than the limit and still pass.
                str = MyTools.GetStringExcludeRegion(str);
                str = MyTools.GetStringExcludeBrackets(str);
                str = MyTools.GetPunctuationString(str);
                int len = CommonValidate.GetLength(str);
                // Both bounds are inclusive: a processed length of 16 or 70 passes, while 15 or 71
                // returns 909147.
                if (len < 16 || len > 70)
                    return ErrorManager.GetValidationResult(909147);

                //素材描述内容验证:必填、保证字符 
                if (CommonValidate.IsNullOrEmpty(model.DescText))
                    return ErrorManager.GetValidationResult(9012012);
                // str is reused here. The description follows the title pattern, but uses
                // DescWildValid, error 9012012 for empty input and a wider upper bound.
                str = model.DescText;
                ValidResult valI = CommonValidate.DescWildValid(str);     //特殊敏感词
                if (valI != null && valI.IsError == true)
                    return valI;
                ValidResult valD = CommonValidate.RegionWildValid(str); //区域中文、英文敏感
                if (valD != null && valD.IsError == true)
                    return valD;
                str = MyTools.GetStringExcludeRegion(str);
                str = MyTools.GetStringExcludeBrackets(str);
                str = MyTools.GetPunctuationString(str);
                int len2 = CommonValidate.GetLength(str);
                // For example, a processed description length of 97 returns 909148, and 96 passes.
                if (len2 < 16 || len2 > 96)
                    return ErrorManager.GetValidationResult(909148);


                //链接地址验证:全景链接地址
                if (string.IsNullOrEmpty(model.TargetUrl))
                    return ErrorManager.GetValidationResult(909206);
                // The target URL length is taken from the raw string with no stripping; the upper
                // bound of 1024 is inclusive.
                int len3 = CommonValidate.GetLength(model.TargetUrl);
                if (len3 < 1 || len3 > 1024)
                    return ErrorManager.GetValidationResult(1415);//链接地址不能超过1024个字符
                // The header check runs before the domain check, so a URL without an accepted
                // protocol header returns 9011510 without reaching DomainValid.
                if (!CommonValidate.CheckURLHttpHeader(model.TargetUrl))
                    return ErrorManager.GetValidationResult(9011510);
                // This call passes false as the third argument; the display URL check below passes
                // true for the same helper.
                if (!CommonValidate.DomainValid(aKey, model.TargetUrl, false))
                    return ErrorManager.GetValidationResult(1416);//跳转URL不支持
                //链接显示验证:不能超36个字符、不支内链接
                if (string.IsNullOrEmpty(model.ShowUrl))
                    return ErrorManager.GetValidationResult(909202);
                int len4 = CommonValidate.GetLength(model.ShowUrl);
                // For example, a display URL that GetLength counts as 37 returns 1410.
                if (len4 < 1 || len4 > 36)
                    return ErrorManager.GetValidationResult(1410);//长度要求
                if (model.ShowUrl.ToLower().StartsWith("http://") || (model.ShowUrl.ToLower().StartsWith("https://")))
                    return ErrorManager.GetValidationResult(901877);//CPD0240260 不能包含HTTP协议头
                if (!CommonValidate.DomainValid(aKey, model.ShowUrl, true))
                    return ErrorManager.GetValidationResult(1411);

                //素材图片号验证:必填 
                if (CommonValidate.IsNullOrEmpty(model.PicImg))
                    return ErrorManager.GetValidationResult(902000);
            }
            catch (Exception ex)
            {
                // The logger is named after the type that declares frame 0 of the current stack,
                // which is this method's class. The bare throw keeps the original stack trace.
                ILog log = LogManager.GetLogger(new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().DeclaringType);
                log.Error("" + ex);
                throw;
            }
            // Reached only when every check above has passed or validation is switched off.
            return ErrorManager.GetValidationResult();
        }
        /// <summary>
        /// 对象属性校验
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <param name="aField"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                //有些特别控件不需要检验时直接返回OK
                if (EditorConfig.IgnoreValidate == 1)
                    return ErrorManager.GetValidationResult();

                // aField is matched against the JW_SeniorPanorama name constants. A field with no
                // matching case runs no check and falls through to the success result.
                switch (aField)
                {
                    case JW_SeniorPanorama.JW_SeniorPanorama_Title:
                        //素材标题内容验证:必填、保证字符 
                        string str = MyConvert.ToString(aData);
                        // MyConvert.ToString turns aData into a string first; an empty value
                        // returns 9012011, the same code the model overload uses.
                        if (CommonValidate.IsNullOrEmpty(str))
                            return ErrorManager.GetValidationResult(9012011);
                        ValidResult val = CommonValidate.TitleWildValid(str);
                        if (val != null && val.IsError == true)   //特殊敏感词
                            return val;
                        ValidResult valR = CommonValidate.RegionWildValid(str);//区域中文、英文敏感
                        if (valR != null && valR.IsError == true)
                            return valR;
                        // The nested calls apply the transforms innermost first (region, then
                        // brackets, then punctuation), which is the same order as the separate
                        // steps in the model overload.
                        int len = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(str))));
                        if (len < 16 || len > 70)
                            return ErrorManager.GetValidationResult(909147);
                        break;
                    case JW_SeniorPanorama.JW_SeniorPanorama_DescText:
                        //素材描述内容验证:必填、保证字符 
                        string str2 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(str2))
                            return ErrorManager.GetValidationResult(9012012);
                        ValidResult val22 = CommonValidate.DescWildValid(str2);
                        if (val22 != null && val22.IsError == true)   //特殊敏感词
                            return val22;
                        ValidResult valR2 = CommonValidate.RegionWildValid(str2);//区域中文、英文敏感
                        if (valR2 != null && valR2.IsError == true)
                            return valR2;
                        // This uses the same transform chain as the title, with the description
                        // bound of 16 to 96.
                        int len2 = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(str2))));
                        if (len2 < 16 || len2 > 96)
                            return ErrorManager.GetValidationResult(909148);

                        break;
                    case JW_SeniorPanorama.JW_SeniorPanorama_ShowUrl:
                        //链接显示验证:不能超36个字符、不支内链接 
                        string str3 = MyConvert.ToString(aData);
                        // Unlike the title and description, this uses string.IsNullOrEmpty rather
                        // than CommonValidate.IsNullOrEmpty, matching the URL checks in the model
                        // overload.
                        if (string.IsNullOrEmpty(str3))
                            return ErrorManager.GetValidationResult(909202);
                        int len3 = CommonValidate.GetLength(str3);
                        if (len3 < 1 || len3 > 36)
                            return ErrorManager.GetValidationResult(1410);
                        // The same case-insensitive scheme rejection as in the model overload; it
                        // runs before DomainValid, so a scheme-prefixed value never reaches the
                        // domain check.
                        if (str3.ToLower().StartsWith("http://") || (str3.ToLower().StartsWith("https://")))
                            return ErrorManager.GetValidationResult(901877);//CPD0240260 不能包含HTTP协议头
                        if (!CommonValidate.DomainValid(aKey, str3, true))
                            return ErrorManager.GetValidationResult(1411);
                        break;
                    case JW_SeniorPanorama.JW_SeniorPanorama_TargetUrl:
                        //链接地址验证:全景链接地址 
                        string str4 = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(str4))
                            return ErrorManager.GetValidationResult(909206);
                        int len4 = CommonValidate.GetLength(str4);
                        if (len4 < 1 || len4 > 1024)
                            return ErrorManager.GetValidationResult(1415);//链接地址不能超过1024个字符
                        // The header check comes before DomainValid with false, as in the model
                        // overload.
                        if (!CommonValidate.CheckURLHttpHeader(str4))
                            return ErrorManager.GetValidationResult(9011510);
                        if (!CommonValidate.DomainValid(aKey, str4, false))
                            return ErrorManager.GetValidationResult(1416);//跳转URL不支持
                        break;
                    // The picture number is only checked for presence; any non-empty value passes.
                    case JW_SeniorPanorama.JW_SeniorPanorama_PicImg:
                        //素材图片号验证:必填 
                        if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData)))
                            return ErrorManager.GetValidationResult(902000);
                        break;
                }

            }
            catch (Exception ex)
            {
                // This logs the same way as the model overload, then rethrows the exception
                // unchanged.
                ILog log = LogManager.GetLogger(new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().DeclaringType);
                log.Error("" + ex);
                throw;
            }
            // Success is returned both after a case that passes and for field names that have no
            // case.
            return ErrorManager.GetValidationResult();
        }

    }
}
