/*
 * Validates a full float layer's settings before they are saved: the title, target URL, display
 * URL, price, time text and hint, countdown unit and prompt, product link and product image. One
 * Validate overload checks a whole MSeniorHolography model in a fixed order and returns the first
 * failure. The other checks one field, chosen by name, with the same rules. Both return a plain
 * success result at once when EditorConfig.IgnoreValidate is 1, report each failure as an
 * ErrorManager error code, and log and rethrow any exception. The limits are written out in both
 * overloads, so a changed rule must be changed in both.
 */
using System;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.BLL.Validate;
using Pro.Common;
using Editor.Domain.Config;

namespace Editor.Bll.Validate.Template
{
    /// <summary>
    ///  网页浮层/全フロートレイヤー設定/Full float settings
    /// </summary>
    public class SeniorHolographyValidate
    {

        #region  网页浮层/全フロートレイヤー設定/全フロレイヤー 基本信息保存验证
        /// <summary>
        /// 网页浮层/全フロートレイヤー設定/全フロレイヤー 基本信息保存验证
        /// </summary>
        /// <param name="aKey">会话存储Key(现正在操作的UserId+CampaignId)/セッション記憶のキー（現在、操作のユーザーID+キャンペーンID）</param>
        /// <param name="model">相关实体/関連実体</param>
        /// <returns>运行结果模型（是否错误、错误消息、处理结果处理后的数据）/動作結果モデル（エラーしたかどうか、エラーメッセージ、処理結果データの処理）</returns>
        public static ValidResult Validate(DBKey aKey, MSeniorHolography model)
        {
            // Every check below sits inside this try, so an exception from any helper is logged
            // with the exception text and then rethrown to the caller.
            try
            {
                // Setting IgnoreValidate to 1 skips every check and returns the same no-code
                // result that the method returns when all checks pass.
                if (EditorConfig.IgnoreValidate == 1) { return ErrorManager.GetValidationResult(); }

                //タイトル
                if (CommonValidate.IsNullOrEmpty(model.Title) == true) return ErrorManager.GetValidationResult(9012011);
                // Title checks work on this local copy, so the stripping below only affects the
                // measured length and does not change model.Title.
                string tValue = model.Title;
                // The wildcard checks run on the raw title, before anything is stripped; a null
                // result counts as a pass, and an error result is returned unchanged.
                ValidResult aResult = CommonValidate.TitleWildValid(tValue);
                if (aResult != null && aResult.IsError == true) return aResult;
                ValidResult rResult = CommonValidate.RegionWildValid(tValue);
                if (rResult != null && rResult.IsError == true) return rResult;
                // Region markup is removed first, then brackets, and then the text goes through
                // GetPunctuationString, so only what is left after all three steps is measured.
                tValue = MyTools.GetStringExcludeRegion(tValue);
                tValue = MyTools.GetStringExcludeBrackets(tValue);
                tValue = MyTools.GetPunctuationString(tValue);
                int tLength = CommonValidate.GetLength(tValue);
                // The measured title must be 16 to 70 inclusive; for example, a length of 15 or 71
                // returns 909149, while 16 and 70 both pass.
                if ((tLength < 16) || (tLength > 70))return ErrorManager.GetValidationResult(909149);
                //广告主调用广告时传递的URL和广告主自己策略的URL/広告主は、広告を呼び出すときに渡すURLと広告主自身の戦略のURL
                if (string.IsNullOrEmpty(model.TargetUrl)) return ErrorManager.GetValidationResult(909207);
                // The target URL must be 1 to 1024 long, must pass the HTTP header check, and must
                // pass the domain check with the flag false; each failure has its own code.
                tLength = CommonValidate.GetLength(model.TargetUrl);
                if ((tLength < 1) || (tLength > 1024)) return ErrorManager.GetValidationResult(1415);
                if (!CommonValidate.CheckURLHttpHeader(model.TargetUrl)) return ErrorManager.GetValidationResult(9011510);
                // A domain failure here returns 1416, which tells it apart from the product link's
                // domain failure, even though both URLs share the length code 1415.
                if (!CommonValidate.DomainValid(aKey, model.TargetUrl, false)) return ErrorManager.GetValidationResult(1416);
                //倒计时展示URL/倒計時の表示URL
                if (string.IsNullOrEmpty(model.ShowUrl)) return ErrorManager.GetValidationResult(909203);
                // The display URL allows at most 36, which is much shorter than the 1024 allowed
                // for the target and product URLs.
                tLength = CommonValidate.GetLength(model.ShowUrl);
                if ((tLength < 1) || (tLength > 36)) return ErrorManager.GetValidationResult(1410);
                if (model.ShowUrl.ToLower().StartsWith("www.") || model.ShowUrl.ToLower().StartsWith("m.")) return ErrorManager.GetValidationResult(901877);
                // This domain check is the only one that passes true as its flag; the target and
                // product URLs pass false.
                if (!CommonValidate.DomainValid(aKey, model.ShowUrl, true)) return ErrorManager.GetValidationResult(1411);
                //金额，格式为: ¥0,000/金額、形式：¥0,000
                if (CommonValidate.IsNullOrEmpty(model.Price)) return ErrorManager.GetValidationResult(909150);
                // The price length must be 4 to 32; a four-character minimum allows a value such
                // as a currency sign followed by three digits.
                tLength = CommonValidate.GetLength(model.Price);
                if ((tLength < 4) || (tLength > 32)) return ErrorManager.GetValidationResult(909151);
                //时间/時間,time
                if (CommonValidate.IsNullOrEmpty(model.Attribute2)) return ErrorManager.GetValidationResult(909153);
                // Attribute2 (the time) and Attribute3 (the countdown unit) are limited to 4 to 8,
                // while both prompt texts allow 4 to 32.
                tLength = CommonValidate.GetLength(model.Attribute2);
                if ((tLength < 4) || (tLength > 8)) return ErrorManager.GetValidationResult(909154);
                //时间提示语/時間のヒント/time hint
                if (CommonValidate.IsNullOrEmpty(model.Text2)) return ErrorManager.GetValidationResult(909155);
                tLength = CommonValidate.GetLength(model.Text2);
                if ((tLength < 4) || (tLength > 32)) return ErrorManager.GetValidationResult(909156);
                //倒计时单位/カウントダウンユニット
                if (CommonValidate.IsNullOrEmpty(model.Attribute3)) return ErrorManager.GetValidationResult(909157);
                tLength = CommonValidate.GetLength(model.Attribute3);
                if ((tLength < 4) || (tLength > 8)) return ErrorManager.GetValidationResult(909158);
                //倒计时的提示语/カウントダウンプロンプト
                if (CommonValidate.IsNullOrEmpty(model.Text3)) return ErrorManager.GetValidationResult(909159);
                tLength = CommonValidate.GetLength(model.Text3);
                if ((tLength < 4) || (tLength > 32)) return ErrorManager.GetValidationResult(909160);
                //产品调用链接(*)/プロジェクト・リンク（*）
                if (string.IsNullOrEmpty(model.ProUrl)) return ErrorManager.GetValidationResult(909212);
                tLength = CommonValidate.GetLength(model.ProUrl);
                // Product link failures on length and HTTP header reuse the target URL's codes
                // 1415 and 9011510, so those codes alone do not say which URL failed.
                if ((tLength < 1) || (tLength > 1024)) return ErrorManager.GetValidationResult(1415);
                if (!CommonValidate.CheckURLHttpHeader(model.ProUrl)) return ErrorManager.GetValidationResult(9011510);
                if (!CommonValidate.DomainValid(aKey, model.ProUrl, false)) return ErrorManager.GetValidationResult(909213);
                //产品图片(*)/製品の画像
                if (CommonValidate.IsNullOrEmpty(model.PicImg)) return ErrorManager.GetValidationResult(902000);
            }
            catch (Exception ex)
            {
                // The log line names this whole-model check, which tells it apart in the log from
                // the single-field overload's entry.
                App.Logging.LogContext.GetLogger().Print.Error("网页浮层/全フロレイヤー  基本信息保存验证 ：" + ex);
                // Rethrowing keeps the original stack trace, and the caller gets the exception
                // rather than a ValidResult.
                throw;
            }
            // Reached only when every check above has passed, so the caller gets a result with no
            // error code.
            return ErrorManager.GetValidationResult();
        }
        #endregion
        #region 广告主业务 企业/业务/广告/导航 图表信息 及 构成项 中 相关信息的验证
        /// <summary>
        /// Checks the single field named by aField, converting aData to a string with
        /// MyConvert.ToString; the names are matched case-sensitively against the model's property
        /// names.
        /// </summary>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1) { return ErrorManager.GetValidationResult(); }
                // A null field name returns success without looking at aData.
                if (aField == null) { return ErrorManager.GetValidationResult(); }
                switch (aField)
                {
                    //タイトル
                    case "Title":
                        string tValue = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(tValue) == true) return ErrorManager.GetValidationResult(9012011);
                        ValidResult aResult = CommonValidate.TitleWildValid(tValue);
                        if (aResult != null && aResult.IsError == true) return aResult;
                        ValidResult rResult = CommonValidate.RegionWildValid(tValue);
                        if (rResult != null && rResult.IsError == true) return rResult;
                        // The nested calls run from the inside out, so region markup, brackets and
                        // punctuation are handled in the same order as in the whole-model overload
                        // before the 16 to 70 limit is applied.
                        int tLength = CommonValidate.GetLength(MyTools.GetPunctuationString(MyTools.GetStringExcludeBrackets(MyTools.GetStringExcludeRegion(tValue))));
                        if ((tLength < 16) || (tLength > 70)) return ErrorManager.GetValidationResult(909149);
                        break;
                    //倒计时展示URL/倒計時の表示URL
                    case "ShowUrl":
                        string sUrl = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(sUrl)) return ErrorManager.GetValidationResult(909203);
                        int sLength = CommonValidate.GetLength(sUrl);
                        // The same 36-character limit and the same error codes as in the
                        // whole-model check of ShowUrl.
                        if ((sLength < 1) || (sLength > 36)) return ErrorManager.GetValidationResult(1410); 
                        if (sUrl.ToLower().StartsWith("www.") || sUrl.ToLower().StartsWith("m.")) return ErrorManager.GetValidationResult(901877);
                        if (!CommonValidate.DomainValid(aKey, sUrl, true)) return ErrorManager.GetValidationResult(1411);
                        break;
                    //广告主调用广告时传递的URL和广告主自己策略的URL/広告主は、広告を呼び出すときに渡すURLと広告主自身の戦略のURL
                    case "TargetUrl":
                        string turl = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(turl)) return ErrorManager.GetValidationResult(909207);
                        int tLength6 = CommonValidate.GetLength(turl);
                        if ((tLength6 < 1) || (tLength6 > 1024)) return ErrorManager.GetValidationResult(1415);
                        if (!CommonValidate.CheckURLHttpHeader(turl)) return ErrorManager.GetValidationResult(9011510);
                        // The codes and limits match the whole-model TargetUrl check, so one field
                        // checked alone gives the same code as the full save would.
                        if (!CommonValidate.DomainValid(aKey, turl, false)) return ErrorManager.GetValidationResult(1416);
                        break;
                    //价格/価格/price
                    case "Price":
                        string v3 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(v3)) return ErrorManager.GetValidationResult(909150);
                        int tLength2 = CommonValidate.GetLength(v3);
                        // The price rules here match the whole-model check: 909150 when empty and
                        // 909151 when the length falls outside 4 to 32.
                        if ((tLength2 < 4) || (tLength2 > 32)) return ErrorManager.GetValidationResult(909151);
                        break;
                    //时间/時間,time
                    case "Attribute2":
                        string v4 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(v4)) return ErrorManager.GetValidationResult(909153);
                        int tLength3 = CommonValidate.GetLength(v4);
                        if ((tLength3 < 4) || (tLength3 > 8)) return ErrorManager.GetValidationResult(909154);
                        break;
                    //时间提示语/時間のヒント/time hint
                    case "Text2":
                        string v5 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(v5)) return ErrorManager.GetValidationResult(909155);
                        int tLength4 = CommonValidate.GetLength(v5);
                        if ((tLength4 < 4) || (tLength4 > 32)) return ErrorManager.GetValidationResult(909156);
                        break;
                    //倒计时单位/カウントダウンユニット
                    case "Attribute3":
                        string v6 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(v6)) return ErrorManager.GetValidationResult(909157);
                        int tLength5 = CommonValidate.GetLength(v6);
                        // A countdown unit of 3 or 9 characters returns 909158, the same as in the
                        // whole-model check.
                        if ((tLength5 < 4) || (tLength5 > 8)) return ErrorManager.GetValidationResult(909158);
                        break;
                    //倒计时的提示语/カウントダウンプロンプト
                    case "Text3":
                        string v7 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(v7)) return ErrorManager.GetValidationResult(909159);
                        int tLength7 = CommonValidate.GetLength(v7);
                        if ((tLength7 < 4) || (tLength7 > 32)) return ErrorManager.GetValidationResult(909160);
                        break;
                    //产品调用链接(*)/プロジェクト・リンク（*）
                    case "ProUrl":
                        string burl = MyConvert.ToString(aData);
                        if (string.IsNullOrEmpty(burl)) return ErrorManager.GetValidationResult(909212);
                        int bLength = CommonValidate.GetLength(burl);
                        if ((bLength < 1) || (bLength > 1024)) return ErrorManager.GetValidationResult(1415);
                        if (!CommonValidate.CheckURLHttpHeader(burl)) return ErrorManager.GetValidationResult(9011510);
                        // The domain check here uses the flag false and code 909213, as the
                        // whole-model ProUrl check does.
                        if (!CommonValidate.DomainValid(aKey, burl, false)) return ErrorManager.GetValidationResult(909213);
                        break;
                    //产品图片(*)/製品の画像
                    case "PicImg":
                        string v9 = MyConvert.ToString(aData);
                        // Presence is the only requirement for the image, as in the whole-model
                        // check.
                        if (CommonValidate.IsNullOrEmpty(v9)) return ErrorManager.GetValidationResult(902000);
                        break;
                    // Any other name, including a known name in a different case such as "title",
                    // matches no case and falls through to success.
                    default: break;
                }

            }
            catch (Exception ex)
            {
                // The log line names this single-field check, which tells it apart from the
                // whole-model overload's entry.
                App.Logging.LogContext.GetLogger().Print.Error("网页浮层/全フロレイヤー/上辺フロレイヤー 业务/企业/广告/导航 及 构成项 中 相关信息的验证 ：" + ex);
                throw;
            }
            // Reached after a matching case passes or when no case matched.
            return ErrorManager.GetValidationResult();
        }
        #endregion
    }
}
