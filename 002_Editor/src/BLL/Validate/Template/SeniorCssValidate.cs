/*
 * Checks a senior-css record's title, picture, three descriptions, display URL and landing URL for
 * emptiness, wildcard and region rules, length windows, rejected prefixes and domain rules, and
 * returns the first failing ValidResult. The first Validate walks every field of a whole record in
 * a fixed order. The second checks only the field named by aField, repeating that field's rule so
 * a single input can be validated on its own. Both overloads return a no-argument ErrorManager
 * result at once when EditorConfig.IgnoreValidate is 1, and both log and rethrow any exception
 * instead of turning it into a validation result. Text fields are screened in raw form, then
 * stripped of region markers, bracketed content and punctuation before their length is measured.
 */
using App.Logging;
using System;
using Pro.Common;
using System.Web;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.BLL;
using Editor.BLL.Validate;

namespace Editor.Bll.Validate.Template
{
  /// <summary>
  /// Stateless holder of two static overloads with no fields, so calls share nothing except the
  /// global IgnoreValidate setting and the CommonValidate and MyTools helpers.
  /// </summary>
  public  class SeniorCssValidate
    {

      /// <summary>
      /// Whole-record check that tests fields in a fixed order (title, picture, descriptions 1 to
      /// 3, display URL, landing URL) and returns the first failure, so a record with several
      /// problems reports only the earliest one.
      /// </summary>
      public static ValidResult Validate(DBKey aKey,MSeniorCss aData)
      {
          //全域跳过所有校验
          if (Domain.Config.EditorConfig.IgnoreValidate == 1)
          {
              // The same no-argument result is returned at the end when every check passes, so
              // skipping validation looks to callers exactly like a pass.
              return ErrorManager.GetValidationResult();
          }
          try
          {
              // Reused for each text field in turn; every field reassigns it from the record
              // before checking, so no value carries over from the previous field.
              string tStr;
              int tLength;

              // A null aData passes this cast but fails on the first property read, and an object
              // of another type throws InvalidCastException; either way the catch below logs and
              // rethrows.
              JW_SeniorCss seniorcss = (JW_SeniorCss)aData;

              if (CommonValidate.IsNullOrEmpty(seniorcss.Title))
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_TITLE_NOTEMPTY);
              tStr = seniorcss.Title;

              // Wildcard and region checks run on the raw title before any stripping, so they
              // still see region markers and brackets; a null result, or one whose IsError is
              // false, counts as a pass.
              ValidResult vr = CommonValidate.TitleWildValid(tStr);
              if (vr != null && vr.IsError)
              {
                  return vr;
              }
              vr=CommonValidate.RegionWildValid(tStr);
              if (vr != null && vr.IsError)
              {
                  return vr;
              }
              // Stripping runs in this order: region markers, then bracketed content, then
              // punctuation. The length below counts only what survives all three.
              tStr = MyTools.GetStringExcludeRegion(tStr);
              //删除括号内的内容
              tStr = MyTools.GetStringExcludeBrackets(tStr);
              tStr = MyTools.GetPunctuationString(tStr);
              tLength = CommonValidate.GetLength(tStr);
              // The stripped title must measure 16 to 32 inclusive by CommonValidate.GetLength: 15
              // or 33 fails, while 16 and 32 pass.
              if (tLength>32||tLength<16)
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_TITLE_LENGTH2);
               
              //图片;
              if (CommonValidate.IsNullOrEmpty(seniorcss.PicImg))
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_PICIMG_NOTEMPTY);
                           
              // The picture only has to be non-empty; no format or length rule is applied to it
              // here.
              if (CommonValidate.IsNullOrEmpty(seniorcss.Desc1Text))
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_DESC1TEXT_NOTEMPTY);
              //描述
              tStr = seniorcss.Desc1Text;
              // Descriptions use DescWildValid instead of the title's TitleWildValid, followed by
              // the same region check on the unstripped text.
              vr=CommonValidate.DescWildValid(tStr);
              if (vr != null && vr.IsError)
              {
                  return vr;
              }
              vr=CommonValidate.RegionWildValid(tStr);
              if (vr != null && vr.IsError)
              {
                  return vr;
              }
              //删除括号内的内容
              tStr = MyTools.GetStringExcludeRegion(tStr);
              tStr = MyTools.GetStringExcludeBrackets(tStr);
              //去标点
              tStr = MyTools.GetPunctuationString(tStr);
              //描述1
              tLength = CommonValidate.GetLength(tStr);
              // Descriptions allow 16 to 36 inclusive after stripping, four more than the title.
              // All three descriptions share this window and return the same length error code, so
              // the code alone does not tell which one failed.
              if (tLength > 36 || tLength < 16)
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_DESC_LENGTH2);
              // Descriptions 2 and 3 repeat description 1's sequence step for step: non-empty,
              // wildcard, region, strip, length.
              if (CommonValidate.IsNullOrEmpty(seniorcss.Desc2Text))
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_DESC1TEXT_NOTEMPTY);
              tStr = seniorcss.Desc2Text;
              vr=CommonValidate.DescWildValid(tStr);
              if (vr != null && vr.IsError)
              {
                  return vr;
              }
              vr=CommonValidate.RegionWildValid(tStr);
              if (vr != null && vr.IsError)
              {
                  return vr;
              }
              tStr = MyTools.GetStringExcludeRegion(tStr);
              tStr = MyTools.GetStringExcludeBrackets(tStr);
              tStr = MyTools.GetPunctuationString(tStr);
              //描述2
              tLength = CommonValidate.GetLength(tStr);
              if (tLength > 36 || tLength < 16)
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_DESC_LENGTH2);


              if (CommonValidate.IsNullOrEmpty(seniorcss.Desc3Text))
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_DESC1TEXT_NOTEMPTY);
              tStr = seniorcss.Desc3Text;
              vr=CommonValidate.DescWildValid(tStr);
              if (vr != null && vr.IsError)
              {
                  return vr;
              }
              vr=CommonValidate.RegionWildValid(tStr);
              if (vr != null && vr.IsError)
              {
                  return vr;
              }
              tStr = MyTools.GetStringExcludeRegion(tStr);
              tStr = MyTools.GetStringExcludeBrackets(tStr);
              tStr = MyTools.GetPunctuationString(tStr);
              //描述3
              tLength = CommonValidate.GetLength(tStr);
              if (tLength > 36 || tLength < 16)
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_DESC_LENGTH2);
              //显示URL
              if (CommonValidate.IsNullOrEmpty(seniorcss.ShowUrl))
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_SHOWURL_NOTEMPTY);
              // The display URL's length is measured on the raw value with no stripping and capped
              // at 36; beyond being non-empty it has no lower bound.
              if (CommonValidate.GetLength(seniorcss.ShowUrl)>36)
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_SHOWURL_LENGTH);
              // The comparison uses a lowercased copy, so the listed prefixes are rejected in any
              // letter case; the stored value itself is not changed.
              if ((seniorcss.ShowUrl.ToLower().StartsWith("os.cn")) || (seniorcss.ShowUrl.ToLower().StartsWith("os.c")))
              {
                  return ErrorManager.GetValidationResult(Domain.Error.ShowMessage.REC_UNSUPPORT_OSCN_DEMAIN_FOR_DATA);
              }

          

              // The third argument is true for the display URL and false for the landing URL, so
              // DomainValid is called in a different mode for each of the two fields.
              if (!CommonValidate.DomainValid(aKey, seniorcss.ShowUrl,true))
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_SHOWURL_DOMAIN);
              //落地页URL
              if (CommonValidate.IsNullOrEmpty(seniorcss.TargetUrl))
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_TARGETURL_NOTEMPTY);
              //1024 byte
              if (CommonValidate.GetLength(seniorcss.TargetUrl) > 1024)
                  return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_TARGETURL_LENGTH);

              // The landing URL must pass the HTTP header check before its domain is checked. This
              // failure returns a ShowMessage value rather than an ErrorCode, as the prefix
              // rejection above does.
              if (!CommonValidate.CheckURLHttpHeader(seniorcss.TargetUrl))
              {
                  return ErrorManager.GetValidationResult(Domain.Error.ShowMessage.SENIORCSS_UI_TARGETURL);
              }
              if (!CommonValidate.DomainValid(aKey, seniorcss.TargetUrl,false))
                      return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_TARGETURL_DOMAIN);
              
          }
          catch (Exception error)
          {
              // The full exception text is appended to the log message, then `throw;` rethrows the
              // same exception with its original stack trace, so callers see the real failure and
              // never a validation result.
              LogContext.GetLogger().Print.Error("UI自定义通投放位置编辑内容有效性检查错误："+error);
              throw;
          }
          // Reached only when every field has passed; the no-argument result is the pass value.
          return Domain.Error.ErrorManager.GetValidationResult();

      }


      /// <summary>
      /// 检查某一字段的有效性
      /// </summary>
      public static ValidResult Validate(DBKey aKey,object aData, string aField)
      {
          //全域跳过所有校验
          if (Domain.Config.EditorConfig.IgnoreValidate == 1)
          {
              // Same global skip as the whole-record overload.
              return ErrorManager.GetValidationResult();
          }
          try
          {
              string tStr;
              int tLength;
              // aField is matched against the DataForSeniorCss field-name constants. A name that
              // matches no case falls out of the switch and returns the pass result, so unknown
              // fields are never rejected.
              switch (aField)
              {
                  case DataForSeniorCss.DB_F_TITLE:
                      // MyConvert.ToString turns the untyped value into text before any check.
                      // Each case repeats its field's rule from the whole-record overload, and the
                      // two should be changed together so both paths accept and reject the same
                      // values.
                      tStr = MyConvert.ToString(aData);
                      if (CommonValidate.IsNullOrEmpty(tStr))
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_TITLE_NOTEMPTY);
                      ValidResult vr = CommonValidate.TitleWildValid(tStr);
                      if (vr != null && vr.IsError)
                      {
                          return vr;
                      }
                      vr = CommonValidate.RegionWildValid(tStr);
                      if (vr != null && vr.IsError)
                      {
                          return vr;
                      }
                      //删除括号内的内容
                      tStr = MyTools.GetStringExcludeRegion(tStr);
                      tStr = MyTools.GetStringExcludeBrackets(tStr);
                      tStr = MyTools.GetPunctuationString(tStr);
                      tLength = CommonValidate.GetLength(tStr);
                      // Same 16-to-32 stripped-length window as the whole-record title check,
                      // measured after the same three stripping steps in the same order.
                      if (tLength>32||tLength<16)
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_TITLE_LENGTH2);

                      // Every break leads to the pass result at the end of the method, so a case
                      // fails only through one of its explicit returns.
                      break;

                  // As in the whole-record check, the picture only has to be non-empty.
                  case DataForSeniorCss.DB_F_PICIMG:
                      //图片;
                      tStr = MyConvert.ToString(aData);
                      if (CommonValidate.IsNullOrEmpty(tStr))
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_PICIMG_NOTEMPTY);

                      break;
                  case DataForSeniorCss.DB_F_DESC_1TXT:
                      tStr = MyConvert.ToString(aData);
                      if (CommonValidate.IsNullOrEmpty(tStr))
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_DESC1TEXT_NOTEMPTY);
                      vr = CommonValidate.DescWildValid(tStr);
                      if (vr != null && vr.IsError)
                      {
                          return vr;
                      }
                      vr = CommonValidate.RegionWildValid(tStr);
                      if (vr != null && vr.IsError)
                      {
                          return vr;
                      }
                      //删除括号内的内容
                      tStr = MyTools.GetStringExcludeRegion(tStr);
                      tStr = MyTools.GetStringExcludeBrackets(tStr);
                      //去标点
                      tStr = MyTools.GetPunctuationString(tStr);
                      //描述1
                      tLength = CommonValidate.GetLength(tStr);
                      // Same 16-to-36 window as every description check; the raw text has already
                      // passed the wildcard and region checks before being stripped.
                      if (tLength > 36 || tLength < 16)
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_DESC_LENGTH2);

                      break;
                  case DataForSeniorCss.DB_F_DESC_2TXT:
                      tStr = MyConvert.ToString(aData);
                      if (CommonValidate.IsNullOrEmpty(tStr))
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_DESC1TEXT_NOTEMPTY);
                      tStr = MyConvert.ToString(aData);
                      vr = CommonValidate.DescWildValid(tStr);
                      if (vr != null && vr.IsError)
                      {
                          return vr;
                      }
                      vr = CommonValidate.RegionWildValid(tStr);
                      if (vr != null && vr.IsError)
                      {
                          return vr;
                      }
                      tStr = MyTools.GetStringExcludeRegion(tStr);
                      tStr = MyTools.GetStringExcludeBrackets(tStr);
                      tStr = MyTools.GetPunctuationString(tStr);
                      //描述2
                      tLength = CommonValidate.GetLength(tStr);
                      if (tLength > 36 || tLength < 16)
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_DESC_LENGTH2);
                      break;
                  case DataForSeniorCss.DB_F_DESC_3TXT:
                      tStr = MyConvert.ToString(aData);
                      if (CommonValidate.IsNullOrEmpty(tStr))
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_DESC1TEXT_NOTEMPTY);
                      tStr = MyConvert.ToString(aData);
                      vr = CommonValidate.DescWildValid(tStr);
                      if (vr != null && vr.IsError)
                      {
                          return vr;
                      }
                      vr = CommonValidate.RegionWildValid(tStr);
                      if (vr != null && vr.IsError)
                      {
                          return vr;
                      }
                      tStr = MyTools.GetStringExcludeRegion(tStr);
                      tStr = MyTools.GetStringExcludeBrackets(tStr);
                      tStr = MyTools.GetPunctuationString(tStr);
                      //描述3
                      tLength = CommonValidate.GetLength(tStr);
                      if (tLength > 36 || tLength < 16)
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_DESC_LENGTH2);
                      break;
                  case DataForSeniorCss.DB_F_SHOW_URL:
                      tStr = MyConvert.ToString(aData);
                      if (CommonValidate.IsNullOrEmpty(tStr))
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_SHOWURL_NOTEMPTY);
                      tStr = MyConvert.ToString(aData);
                      if (CommonValidate.GetLength(tStr)>36)
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_SHOWURL_LENGTH);

                      // The same case-insensitive prefix rejection as the whole-record overload,
                      // applied to the converted string before the domain check.
                      if ((tStr.ToLower().StartsWith("os.cn")) || (tStr.ToLower().StartsWith("os.c")))
                      {
                          return ErrorManager.GetValidationResult(Domain.Error.ShowMessage.REC_UNSUPPORT_OSCN_DEMAIN_FOR_DATA);
                      }


                      //这里专门检查域名
                      if (!CommonValidate.DomainValid(aKey, tStr, true))
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_SHOWURL_DOMAIN);
                      break;
                  case DataForSeniorCss.DB_F_TARGET_URL:
                      tStr = MyConvert.ToString(aData);
                      if (CommonValidate.IsNullOrEmpty(tStr))
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_TARGETURL_NOTEMPTY);
                      //1024 byte
                      if (CommonValidate.GetLength(tStr) > 1024)
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_TARGETURL_LENGTH);

                      // Landing URL order matches the whole-record path: non-empty, length at most
                      // 1024 by GetLength, HTTP header check, then DomainValid with false.
                      if (!CommonValidate.CheckURLHttpHeader(tStr))
                      {
                          return ErrorManager.GetValidationResult(Domain.Error.ShowMessage.SENIORCSS_UI_TARGETURL);
                      }
                      if (!CommonValidate.DomainValid(aKey, tStr, false))
                          return ErrorManager.GetValidationResult(ErrorCode.VALID_SENIORCSS_TARGETURL_DOMAIN);
                      break;

              }
          }
          catch (Exception ex)
          {
              // Same logging and rethrow as the whole-record overload, so a failing helper
              // surfaces as an exception and never as a validation error.
              LogContext.GetLogger().Print.Error("UI自定义通投放位置编辑内容有效性检查错误：" + ex);
              throw;
          }
           // Reached after a passing case or an unmatched field name; both return the pass result.
           return Domain.Error.ErrorManager.GetValidationResult();
      }
    }
}
