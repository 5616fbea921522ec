/*
 * Validates an MSeniorSupremeGoods record, either whole or one field at a time, and returns a
 * ValidResult from ErrorManager. That result is either the no-argument one or one carrying a
 * numeric error code. Both overloads apply the same rules to each field: a non-empty check first,
 * then length bounds measured by CommonValidate.GetLength, and for link fields a scheme check and
 * a DomainValid check against aKey. The whole-record overload stops at the first failing field in
 * a fixed order, so each call reports at most one error. Setting EditorConfig.IgnoreValidate to 1
 * skips every check in both overloads, and any exception is logged and rethrown rather than turned
 * into a result.
 */
using App.Logging;
using System;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.Validate.Template
{
    /// <summary>
    /// Holds no state. The two static overloads repeat the same per-field bounds and error codes,
    /// so a limit changed in one must also be changed in the other, or whole-record and
    /// single-field validation will disagree on the same value.
    /// </summary>
    public class SeniorSupremeGoodsValidate
    {
        ///<summary>
        /// 整体对象合法性检测
        ///</summary>
        public static ValidResult Validate(DBKey aKey, MSeniorSupremeGoods aData)
        {
            // The catch only logs and then rethrows. An exception from a helper call, or the
            // NullReferenceException a null aData causes at the first property read, therefore
            // reaches the caller instead of coming back as a result.
            try
            {
                //超级严选是否忽略校验
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    // Only the exact value 1 disables the checks, and any other value runs the
                    // full sequence below. The value returned here is the same no-argument result
                    // that a record passing every check gets at the end.
                    return ErrorManager.GetValidationResult();
                }

                //标题1
                if (string.IsNullOrEmpty(aData.Title)) { return ErrorManager.GetValidationResult(9012011); }
                // The raw title goes through the two wildcard validators first. A null result from
                // either is treated as passing, and only a result with IsError set stops
                // validation and is returned as is.
                string tempStr = aData.Title;
                ValidResult tempResult = CommonValidate.DescWildValid(tempStr);
                if (tempResult != null && tempResult.IsError)
                    return tempResult;
                tempResult = CommonValidate.RegionWildValid(tempStr);
                if (tempResult != null && tempResult.IsError)
                    return tempResult;
                // Length is measured after three MyTools transforms, so the raw title may be
                // longer than 32 and still pass. The wildcard checks above run before these
                // transforms and see the untouched text.
                tempStr = Pro.Common.MyTools.GetStringExcludeRegion(tempStr);
                tempStr = Pro.Common.MyTools.GetStringExcludeBrackets(tempStr);
                tempStr = Pro.Common.MyTools.GetPunctuationString(tempStr);
                int tempLen = CommonValidate.GetLength(tempStr);
                // Both bounds are inclusive: a measured length of 16 or 32 passes, while 15 or 33
                // returns 909288.
                if (tempLen < 16 || tempLen > 32) { return ErrorManager.GetValidationResult(909288); }//Title 16~32个字符~

                //标题2
                if (string.IsNullOrEmpty(aData.DescText)) { return ErrorManager.GetValidationResult(9012012); }
                // DescText repeats the Title sequence with its own codes and a wider upper bound:
                // a measured length of 136 passes, while 137 returns 909318.
                tempStr = aData.DescText;
                tempResult = CommonValidate.DescWildValid(tempStr);
                if (tempResult != null && tempResult.IsError)
                    return tempResult;
                tempResult = CommonValidate.RegionWildValid(tempStr);
                if (tempResult != null && tempResult.IsError)
                    return tempResult;
                tempStr = Pro.Common.MyTools.GetStringExcludeRegion(tempStr);
                tempStr = Pro.Common.MyTools.GetStringExcludeBrackets(tempStr);
                tempStr = Pro.Common.MyTools.GetPunctuationString(tempStr);
                tempLen = CommonValidate.GetLength(tempStr);
                if (tempLen < 16 || tempLen > 136) { return ErrorManager.GetValidationResult(909318); }//DescText 16~136个字符

                //ShowUrl 展示链接
                if (string.IsNullOrEmpty(aData.ShowUrl)) { return ErrorManager.GetValidationResult(9012008); }
                // ShowUrl is measured raw, with no transforms, against a cap of 36 before the
                // scheme and domain checks. An over-long value therefore reports 1410 even if it
                // also starts with a scheme.
                if (CommonValidate.GetLength(aData.ShowUrl) > 36) { return ErrorManager.GetValidationResult(1410); }
                if (aData.ShowUrl.ToLower().StartsWith("http://") || aData.ShowUrl.ToLower().StartsWith("https://")) { return ErrorManager.GetValidationResult(901877); }
                // DomainValid receives true for ShowUrl and false for TargetUrl and both product
                // links. That flag is the only argument that differs between these domain calls.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true)) { return ErrorManager.GetValidationResult(1411); }

                // TargetUrl 具体链接
                if (string.IsNullOrEmpty(aData.TargetUrl)) { return ErrorManager.GetValidationResult(9012009); }
                // TargetUrl checks run in the order length, scheme, domain, so the first one that
                // fails decides which of 1415, 9011510 or 1416 is returned.
                if (CommonValidate.GetLength(aData.TargetUrl) > 1024) { return ErrorManager.GetValidationResult(1415); }
                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl)) { return ErrorManager.GetValidationResult(9011510); }
                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl, false)) { return ErrorManager.GetValidationResult(1416); }

                //商品信息，目前为3个，不能为空，且字数在4-12之间
                if (string.IsNullOrEmpty(aData.PicTitle1)) { return ErrorManager.GetValidationResult(909290); }//  名称不能为空
                // The three picture titles share codes 909290 and 909291, so the returned result
                // alone does not say which title failed. The first failing one in the order 1, 2,
                // 3 is reported.
                tempLen = CommonValidate.GetLength(aData.PicTitle1);
                if (tempLen < 4 || tempLen > 12) { return ErrorManager.GetValidationResult(909291); }//名称不能小于4个字符或大于12个字符

                if (string.IsNullOrEmpty(aData.PicTitle2)) { return ErrorManager.GetValidationResult(909290); }//  名称不能为空
                tempLen = CommonValidate.GetLength(aData.PicTitle2);
                if (tempLen < 4 || tempLen > 12) { return ErrorManager.GetValidationResult(909291); }//名称不能小于4个字符或大于12个字符

                if (string.IsNullOrEmpty(aData.PicTitle3)) { return ErrorManager.GetValidationResult(909290); }//  名称不能为空
                tempLen = CommonValidate.GetLength(aData.PicTitle3);
                if (tempLen < 4 || tempLen > 12) { return ErrorManager.GetValidationResult(909291); }//名称不能小于4个字符或大于12个字符

                // Each product block is checked as title, then price, then link, and block 1 is
                // finished before block 2 starts. A bad ProUrl1 is therefore reported before a bad
                // ProTitle2.
                if (string.IsNullOrEmpty(aData.ProTitle1)) { return ErrorManager.GetValidationResult(909292); }//产品模块标题不能为空
                tempLen = CommonValidate.GetLength(aData.ProTitle1);
                if (tempLen < 4 || tempLen > 12) { return ErrorManager.GetValidationResult(909293); }//产品模块名称不能小于4个字符或大于12个字符

                if (string.IsNullOrEmpty(aData.ProPrice1)) { return ErrorManager.GetValidationResult(909294); }//产品价格不能为空
                tempLen = CommonValidate.GetLength(aData.ProPrice1);
                // The price is checked only as a string whose measured length is 4 to 32. Nothing
                // here parses it as a number, so a price measuring 3 is rejected with 909295
                // whatever its content.
                if (tempLen < 4 || tempLen > 32 ) { return ErrorManager.GetValidationResult(909295); }//产品价格不能小于4个字符或大于32个字符

                if (string.IsNullOrEmpty(aData.ProUrl1)) { return ErrorManager.GetValidationResult(909297); }//产品链接不能为空
                tempLen = CommonValidate.GetLength(aData.ProUrl1);
                if (tempLen < 0 || tempLen > 1024) { return ErrorManager.GetValidationResult(909298); }//产品链接不能小于0个字符或大于1024个字符
                // Product links use the same scheme and domain calls as TargetUrl but report their
                // own codes, 909299 and 909300. A caller can therefore tell a product-link failure
                // from a TargetUrl failure.
                if (!CommonValidate.CheckURLHttpHeader(aData.ProUrl1)) { return ErrorManager.GetValidationResult(909299); }//产品链接不符合规范,要以http或https开头
                if (!CommonValidate.DomainValid(aKey, aData.ProUrl1, false)) { return ErrorManager.GetValidationResult(909300); }//与推广URL域名不一致~请修改~

                if (string.IsNullOrEmpty(aData.ProTitle2)) { return ErrorManager.GetValidationResult(909292); }//产品模块标题不能为空
                tempLen = CommonValidate.GetLength(aData.ProTitle2);
                if (tempLen < 4 || tempLen > 12) { return ErrorManager.GetValidationResult(909293); }//产品模块名称不能小于4个字符或大于12个字符

                if (string.IsNullOrEmpty(aData.ProPrice2)) { return ErrorManager.GetValidationResult(909294); }//产品价格不能为空
                tempLen = CommonValidate.GetLength(aData.ProPrice2);
                if (tempLen < 4 || tempLen > 32 ) { return ErrorManager.GetValidationResult(909295); }//产品价格不能小于4个字符或大于32个字符

                if (string.IsNullOrEmpty(aData.ProUrl2)) { return ErrorManager.GetValidationResult(909297); }//产品链接不能为空
                tempLen = CommonValidate.GetLength(aData.ProUrl2);
                if (tempLen < 0 || tempLen > 1024) { return ErrorManager.GetValidationResult(909298); }//产品链接不能小于0个字符或大于1024个字符
                if (!CommonValidate.CheckURLHttpHeader(aData.ProUrl2)) { return ErrorManager.GetValidationResult(909299); }//产品链接不符合规范,要以http或https开头
                if (!CommonValidate.DomainValid(aKey, aData.ProUrl2, false)) { return ErrorManager.GetValidationResult(909300); }//与推广URL域名不一致~请修改~
 
                // CheckMore has the tightest range, 4 to 8 inclusive: a measured length of 8
                // passes, while 9 returns 909302.
                if (string.IsNullOrEmpty(aData.CheckMore)) { return ErrorManager.GetValidationResult(909301); }//查看更多不能为空
                tempLen = CommonValidate.GetLength(aData.CheckMore);
                if (tempLen < 4 || tempLen > 8) { return ErrorManager.GetValidationResult(909302); }//查看更多名称不能小于4个字符或大于8个字符

                //图片不为空
                if (string.IsNullOrEmpty(aData.PicImg1)) { return ErrorManager.GetValidationResult(909303); } 
                // All four images report the same code, 909303, and are checked only for presence.
                // The first empty one in the order 1 to 4 stops validation.
                if (string.IsNullOrEmpty(aData.PicImg2)) { return ErrorManager.GetValidationResult(909303); }
                if (string.IsNullOrEmpty(aData.PicImg3)) { return ErrorManager.GetValidationResult(909303); }
                if (string.IsNullOrEmpty(aData.PicImg4)) { return ErrorManager.GetValidationResult(909303); }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                throw;
            }

            // Reached only when no check above has returned, which means every field passed in
            // order.
            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// Validates a single field. aField must equal one of the MSeniorSupremeGoods.FIELD_
        /// constants, and aData holds that field's value as an object. NoInlining keeps this
        /// overload a separate method at run time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                //超级严选是否忽略校验
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }

                // A null field name returns the no-argument result without looking at aData, the
                // same outcome as a name that matches no case below.
                if (aField == null) return ErrorManager.GetValidationResult();
                switch (aField)
                {
                    case MSeniorSupremeGoods.FIELD_Title:
                        {
                            // Every case converts aData with MyConvert.ToString and validates the
                            // resulting string. An empty converted value returns the field's
                            // empty-value code, the same code the whole-record overload uses for
                            // that field.
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(9012011); }
                            // Same order as the whole-record Title check: wildcard validators on
                            // the raw text, then the three transforms, then the inclusive 16 to 32
                            // length test on the transformed string.
                            ValidResult tempResult = CommonValidate.DescWildValid(tempStr);
                            if (tempResult != null && tempResult.IsError)
                                return tempResult;
                            tempResult = CommonValidate.RegionWildValid(tempStr);
                            if (tempResult != null && tempResult.IsError)
                                return tempResult;
                            tempStr = Pro.Common.MyTools.GetStringExcludeRegion(tempStr);
                            tempStr = Pro.Common.MyTools.GetStringExcludeBrackets(tempStr);
                            tempStr = Pro.Common.MyTools.GetPunctuationString(tempStr);
                            int tempLen = CommonValidate.GetLength(tempStr);
                            if (tempLen < 16 || tempLen > 32) { return ErrorManager.GetValidationResult(909288); }//Title 16~32个字符~
                        }
                        break;
                    case MSeniorSupremeGoods.FIELD_DescText:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(9012012); }
                            // Mirrors the whole-record DescText rules, so a value accepted here is
                            // accepted there as well, with the 136 upper bound measured after the
                            // transforms.
                            ValidResult tempResult = CommonValidate.DescWildValid(tempStr);
                            if (tempResult != null && tempResult.IsError)
                                return tempResult;
                            tempResult = CommonValidate.RegionWildValid(tempStr);
                            if (tempResult != null && tempResult.IsError)
                                return tempResult;
                            tempStr = Pro.Common.MyTools.GetStringExcludeRegion(tempStr);
                            tempStr = Pro.Common.MyTools.GetStringExcludeBrackets(tempStr);
                            tempStr = Pro.Common.MyTools.GetPunctuationString(tempStr);
                            int tempLen = CommonValidate.GetLength(tempStr);
                            if (tempLen < 16 || tempLen > 136) { return ErrorManager.GetValidationResult(909318); }//DescText 16~136个字符
                        }
                        break;
                    case MSeniorSupremeGoods.FIELD_ShowUrl:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(9012008); }
                            if (CommonValidate.GetLength(tempStr) > 36) { return ErrorManager.GetValidationResult(1410); }
                            // The scheme check comes after the 36 cap, in the same order as the
                            // whole-record overload, so both overloads report the same code for
                            // the same ShowUrl.
                            if (tempStr.ToLower().StartsWith("http://") || tempStr.ToLower().StartsWith("https://")) { return ErrorManager.GetValidationResult(901877); }//根域名展示不能以http(s)://开头
                            if (!CommonValidate.DomainValid(aKey, tempStr, true)) { return ErrorManager.GetValidationResult(1411); }
                        }
                        break;
                    case MSeniorSupremeGoods.FIELD_TargetUrl:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(9012009); }
                            if (CommonValidate.GetLength(tempStr) > 1024) { return ErrorManager.GetValidationResult(1415); }
                            // TargetUrl keeps the whole-record order of length, then
                            // CheckURLHttpHeader, then DomainValid with false.
                            if (!CommonValidate.CheckURLHttpHeader(tempStr)) { return ErrorManager.GetValidationResult(9011510); }
                            if (!CommonValidate.DomainValid(aKey, tempStr, false)) { return ErrorManager.GetValidationResult(1416); }
                        }    
                        break;
                    case MSeniorSupremeGoods.FIELD_PicTitle1:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(909290); }//  名称不能为空
                            int tempLen = CommonValidate.GetLength(tempStr);
                            // The three picture-title cases share codes as in the whole-record
                            // overload. Here, though, the caller already knows which title failed
                            // from the aField it passed.
                            if (tempLen < 4 || tempLen > 12) { return ErrorManager.GetValidationResult(909291); }//名称不能小于4个字符或大于12个字符
                        }
                        break;
                    case MSeniorSupremeGoods.FIELD_PicTitle2:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(909290); }//  名称不能为空
                            int tempLen = CommonValidate.GetLength(tempStr);
                            if (tempLen < 4 || tempLen > 12) { return ErrorManager.GetValidationResult(909291); }//名称不能小于4个字符或大于12个字符
                        }    
                        break;
                    case MSeniorSupremeGoods.FIELD_PicTitle3:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(909290); }//  名称不能为空
                            int tempLen = CommonValidate.GetLength(tempStr);
                            if (tempLen < 4 || tempLen > 12) { return ErrorManager.GetValidationResult(909291); }//名称不能小于4个字符或大于12个字符
                        }
                        break;
                    case MSeniorSupremeGoods.FIELD_ProTitle1:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(909292); }//产品模块标题不能为空
                            int tempLen = CommonValidate.GetLength(tempStr);
                            if (tempLen < 4 || tempLen > 12) { return ErrorManager.GetValidationResult(909293); }//产品模块名称不能小于4个字符或大于12个字符

                        }
                        break;
                    case MSeniorSupremeGoods.FIELD_ProPrice1:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(909294); }//产品价格不能为空
                            int tempLen = CommonValidate.GetLength(tempStr);
                            // As in the whole-record overload, the price is validated only by
                            // measured length, with 4 and 32 both accepted.
                            if (tempLen < 4 || tempLen > 32 ) { return ErrorManager.GetValidationResult(909295); }//产品价格不能小于4个字符或大于32个字符
                        }    
                        break;
                    case MSeniorSupremeGoods.FIELD_ProUrl1:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(909297); }//产品链接不能为空
                            int tempLen = CommonValidate.GetLength(tempStr);
                            if (tempLen < 0 || tempLen > 1024) { return ErrorManager.GetValidationResult(909298); }//产品链接不能小于0个字符或大于1024个字符
                            // Product links keep their own codes here too, so single-field and
                            // whole-record checks of ProUrl1 return identical results.
                            if (!CommonValidate.CheckURLHttpHeader(tempStr)) { return ErrorManager.GetValidationResult(909299); }//产品链接不符合规范,要以http或https开头
                            if (!CommonValidate.DomainValid(aKey, tempStr, false)) { return ErrorManager.GetValidationResult(909300); }//与推广URL域名不一致~请修改~
                        }    
                        break;
                    case MSeniorSupremeGoods.FIELD_ProTitle2:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(909292); }//产品模块标题不能为空
                            int tempLen = CommonValidate.GetLength(tempStr);
                            if (tempLen < 4 || tempLen > 12) { return ErrorManager.GetValidationResult(909293); }//产品模块名称不能小于4个字符或大于12个字符
                        }
                        break;
                    case MSeniorSupremeGoods.FIELD_ProPrice2:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(909294); }//产品价格不能为空
                            int tempLen = CommonValidate.GetLength(tempStr);
                            if (tempLen < 4 || tempLen > 32 ) { return ErrorManager.GetValidationResult(909295); }//产品价格不能小于4个字符或大于32个字符
                        }
                        break;
                    case MSeniorSupremeGoods.FIELD_ProUrl2:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(909297); }//产品链接不能为空
                            int tempLen = CommonValidate.GetLength(tempStr);
                            if (tempLen < 0 || tempLen > 1024) { return ErrorManager.GetValidationResult(909298); }//产品链接不能小于0个字符或大于1024个字符
                            if (!CommonValidate.CheckURLHttpHeader(tempStr)) { return ErrorManager.GetValidationResult(909299); }//产品链接不符合规范,要以http或https开头
                            if (!CommonValidate.DomainValid(aKey, tempStr, false)) { return ErrorManager.GetValidationResult(909300); }//与推广URL域名不一致~请修改~
                        }
                        break;
                    case MSeniorSupremeGoods.FIELD_CheckMore:
                        {
                            string tempStr = Pro.Common.MyConvert.ToString(aData);
                            if (string.IsNullOrEmpty(tempStr)) { return ErrorManager.GetValidationResult(909301); }//查看更多不能为空
                            int tempLen = CommonValidate.GetLength(tempStr);
                            // Inclusive 4 to 8 range, identical to the whole-record CheckMore
                            // check.
                            if (tempLen < 4 || tempLen > 8) { return ErrorManager.GetValidationResult(909302); }//查看更多名称不能小于4个字符或大于8个字符
                        }
                        break;
                    case MSeniorSupremeGoods.FIELD_PicImg1:
                        // Image cases test only that the converted value is non-empty, and each
                        // one reports 909303.
                        if (string.IsNullOrEmpty(Pro.Common.MyConvert.ToString(aData))) { return ErrorManager.GetValidationResult(909303); } //图片为空
                        break;
                    case MSeniorSupremeGoods.FIELD_PicImg2:
                        if (string.IsNullOrEmpty(Pro.Common.MyConvert.ToString(aData))) { return ErrorManager.GetValidationResult(909303); } //图片为空
                        break;
                    case MSeniorSupremeGoods.FIELD_PicImg3:
                        if (string.IsNullOrEmpty(Pro.Common.MyConvert.ToString(aData))) { return ErrorManager.GetValidationResult(909303); } //图片为空
                        break;
                    case MSeniorSupremeGoods.FIELD_PicImg4:
                        if (string.IsNullOrEmpty(Pro.Common.MyConvert.ToString(aData))) { return ErrorManager.GetValidationResult(909303); } //图片为空
                        break;
                    // Any other field name falls through to the shared return below without any
                    // check.
                    default: break;
                }
            }
            catch (Exception ex)
            {
                // Unlike the whole-record overload, this one logs a string built from "Exception:"
                // and the exception. Both overloads then rethrow.
                LogContext.GetLogger().Print.Error("Exception:" + ex);
                throw;
            }

            // Reached when the field matched no case or passed its checks, and returns the same
            // no-argument result as the whole-record overload.
            return ErrorManager.GetValidationResult();
        }
    }
}
