/*
 * Checks a senior-detail record's text, URL and image fields and returns the first failing rule as
 * a ValidResult built by ErrorManager from a numeric code, or the no-argument result when
 * everything passes. One Validate checks the whole object in a fixed order; the other checks one
 * value named by a column constant, with the same limits. Both return success at once when
 * EditorConfig.IgnoreValidate equals 1. Title and description lengths are counted after MyTools
 * strips parts of the text. Both methods log any exception and rethrow it.
 */
using System;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using Editor.BLL;
using Editor.Domain.Error;
using Editor.BLL.Validate;

/*
1、分二步完成：1、本类完成关联到的控件，直接在本类中返回提示对象  2、本类未完成的在数据层处理
2、有关联控件的请在本类注释内列出
3、如果方法流程太麻烦，请写在一个方法，在本类中调用，保持验证方法的精简性
4、本类自动生成，采用覆盖方式，不可在类里编码

*/

namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// Has no fields; both methods read only their arguments and the global IgnoreValidate flag, so
    /// calls do not depend on each other or on call order.
    /// </summary>
    public  class SeniorDetailValidate
    {
		/// <summary>
        /// 对象验证
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static ValidResult Validate(DBKey aKey, MSeniorDetail aData)
        {
        	// Every check sits inside the try, so an exception from any helper is logged and
        	// rethrown rather than turned into a validation result.
        	try
            {
				// When the flag is 1 the same result as a full pass is returned without reading
				// aData at all.
				if(Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)return ErrorManager.GetValidationResult();
            	// Holds results from helpers that return a ValidResult instead of a bool; a null
            	// result or one whose IsError is false lets checking continue.
            	ValidResult _vr = null;

                // Checks run in a fixed order and the first failure returns, so the caller only
                // ever sees one code; a null aData throws here, and the catch logs and rethrows
                // it.
                if (CommonValidate.IsNullOrEmpty(aData.Title)) return ErrorManager.GetValidationResult(9012011);

                // _str is a working copy that is overwritten step by step, first for the title and
                // later for the description.
                string _str = aData.Title;
                // The wildcard and region checks run on the raw title, before any stripping, so
                // they see the full text the user entered.
                _vr = CommonValidate.TitleWildValid(_str); if (_vr != null && _vr.IsError) return _vr;
                _vr = CommonValidate.RegionWildValid(_str); if (_vr != null && _vr.IsError) return _vr;
                // Region text, then brackets, are removed and GetPunctuationString is applied, so
                // the length tested below counts only what is left after these three steps.
                _str = MyTools.GetStringExcludeRegion(_str);
                _str = MyTools.GetStringExcludeBrackets(_str);
                _str = MyTools.GetPunctuationString(_str);
                var _int = CommonValidate.GetLength(_str);
                // Bounds are inclusive: if GetLength returns 15 for the stripped title, 15 < 16
                // fails with 908000, while 16 and 32 both pass and 33 fails.
                if (_int < 16 || _int > 32) return ErrorManager.GetValidationResult(908000);

                if (CommonValidate.IsNullOrEmpty(aData.DescText)) return ErrorManager.GetValidationResult(9012012);

                // The description goes through the same pattern with DescWildValid in place of
                // TitleWildValid.
                _str = aData.DescText;
                _vr = CommonValidate.DescWildValid(_str); if (_vr != null && _vr.IsError) return _vr;
                _vr = CommonValidate.RegionWildValid(_str); if (_vr != null && _vr.IsError) return _vr;
                // Here only brackets are stripped before GetPunctuationString, and the counted
                // length must lie from 16 to 136 inclusive.
                _str = MyTools.GetStringExcludeBrackets(_str);
                _str = MyTools.GetPunctuationString(_str);
                _int = CommonValidate.GetLength(_str);
                if (_int < 16 || _int > 136) return ErrorManager.GetValidationResult(908001);

                if (CommonValidate.IsNullOrEmpty(aData.ShowUrl)) return ErrorManager.GetValidationResult(9012008);

                // The display URL's length is measured on the raw value, with nothing stripped,
                // and must be 1 to 36.
                _int = CommonValidate.GetLength(aData.ShowUrl);
                if (_int < 1 || _int > 36) return ErrorManager.GetValidationResult(908002);

                if (aData.ShowUrl.ToLower().StartsWith("https://") || aData.ShowUrl.ToLower().StartsWith("http://")) return ErrorManager.GetValidationResult(901877);

                // The third argument is true only for the display URL and false for the target and
                // subpath URLs; its effect is decided inside DomainValid.
                if (!CommonValidate.DomainValid(aKey, aData.ShowUrl, true)) return ErrorManager.GetValidationResult(908003);

                if (CommonValidate.IsNullOrEmpty(aData.TargetUrl)) return ErrorManager.GetValidationResult(9012009);

                _int = CommonValidate.GetLength(aData.TargetUrl);
                // Length is tested before the header and domain checks, so an over-long target URL
                // reports 908004 even if it would also fail them.
                if (_int < 1 || _int > 1024) return ErrorManager.GetValidationResult(908004);

                if (!CommonValidate.CheckURLHttpHeader(aData.TargetUrl)) return ErrorManager.GetValidationResult(9011510);

                if (!CommonValidate.DomainValid(aKey, aData.TargetUrl,false)) return ErrorManager.GetValidationResult(908005);

                // The image field is only required to be present; its length and format are not
                // checked.
                if (CommonValidate.IsNullOrEmpty(aData.PicImg)) return ErrorManager.GetValidationResult(902000);

                // The three name/description pairs share the codes 908006/9080061 and
                // 908007/9080071, so the returned result does not say which pair failed.
                if (CommonValidate.IsNullOrEmpty(aData.SubpathH11)) return ErrorManager.GetValidationResult(908006);

                _int = CommonValidate.GetLength(aData.SubpathH11);
                // Each name must be 4 to 8 long by GetLength, measured on the raw value.
                if (_int < 4 || _int > 8) return ErrorManager.GetValidationResult(9080061);

                if (CommonValidate.IsNullOrEmpty(aData.SubpathH1Des1)) return ErrorManager.GetValidationResult(908007);

                _int = CommonValidate.GetLength(aData.SubpathH1Des1);
                // Each description in the pairs must be 4 to 20 long, again measured without
                // stripping.
                if (_int < 4 || _int > 20) return ErrorManager.GetValidationResult(9080071);

                if (CommonValidate.IsNullOrEmpty(aData.SubpathH12)) return ErrorManager.GetValidationResult(908006);

                _int = CommonValidate.GetLength(aData.SubpathH12);
                if (_int < 4 || _int > 8) return ErrorManager.GetValidationResult(9080061);

                if (CommonValidate.IsNullOrEmpty(aData.SubpathH1Des2)) return ErrorManager.GetValidationResult(908007);

                _int = CommonValidate.GetLength(aData.SubpathH1Des2);
                if (_int < 4 || _int > 20) return ErrorManager.GetValidationResult(9080071);

                if (CommonValidate.IsNullOrEmpty(aData.SubpathH13)) return ErrorManager.GetValidationResult(908006);

                _int = CommonValidate.GetLength(aData.SubpathH13);
                if (_int < 4 || _int > 8) return ErrorManager.GetValidationResult(9080061);

                if (CommonValidate.IsNullOrEmpty(aData.SubpathH1Des3)) return ErrorManager.GetValidationResult(908007);

                _int = CommonValidate.GetLength(aData.SubpathH1Des3);
                if (_int < 4 || _int > 20) return ErrorManager.GetValidationResult(9080071);

                // The subpath URL follows the same rules as the target URL with its own codes,
                // except that a failed header check returns the same 9011510.
                if (CommonValidate.IsNullOrEmpty(aData.SubpathUrl)) return ErrorManager.GetValidationResult(908008);

                _int = CommonValidate.GetLength(aData.SubpathUrl);
                if (_int < 1 || _int > 1024) return ErrorManager.GetValidationResult(9080081);

                if (!CommonValidate.CheckURLHttpHeader(aData.SubpathUrl)) return ErrorManager.GetValidationResult(9011510);

                // This is the last rule; passing it falls out of the try to the success return.
                if (!CommonValidate.DomainValid(aKey, aData.SubpathUrl,false)) return ErrorManager.GetValidationResult(9080082);
            }
            catch (Exception ex)
            {
                // The full exception text is appended to the message, and the bare throw keeps the
                // exception's original stack trace for the caller.
                App.Logging.LogContext.GetLogger().Print.Error("验证文件出错：" + ex);
                throw;
            }
            // Reached only after every check passed, since each failure returns earlier.
            return ErrorManager.GetValidationResult();
        }


		/// <summary>
        /// 字段验证
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <param name="aField"></param>
        /// <returns></returns>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
        	// Wraps the single-field checks so helper exceptions are logged and rethrown the same
        	// way as in the object check.
        	try
            {
				// The same global bypass applies here, whatever field name is passed.
				if(Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)return ErrorManager.GetValidationResult();
            	// Shared by the sections that call the wildcard and region helpers; other sections
            	// leave it null.
            	ValidResult _vr = null;

            	// aField is compared with the column-name constants; a name matching no case skips
            	// the switch and reaches the success return, so unknown fields are never rejected.
            	switch (aField)
                {
                    case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Title:
                        // aData is untyped here, so each section first turns it into a string with
                        // MyConvert.ToString.
                        string _str1 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_str1)) return ErrorManager.GetValidationResult(9012011);

                        _vr = CommonValidate.TitleWildValid(_str1); if (_vr != null && _vr.IsError) return _vr;
                        _vr = CommonValidate.RegionWildValid(_str1); if (_vr != null && _vr.IsError) return _vr;
                        // _str and _int are declared in this section, but the whole switch block
                        // is one scope, so later sections assign and reuse them.
                        var _str = MyTools.GetStringExcludeRegion(_str1);
                        _str = MyTools.GetStringExcludeBrackets(_str);
                        _str = MyTools.GetPunctuationString(_str);
                        // Same inclusive 16 to 32 bounds on the stripped title as in the object
                        // check.
                        var _int = CommonValidate.GetLength(_str);
                        if (_int < 16 || _int > 32) return ErrorManager.GetValidationResult(908000);
                        
                        break;
                    case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.DescText:
                        string _str2 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_str2)) return ErrorManager.GetValidationResult(9012012);

                        _vr = CommonValidate.DescWildValid(_str2); if (_vr != null && _vr.IsError) return _vr;
                        _vr = CommonValidate.RegionWildValid(_str2); if (_vr != null && _vr.IsError) return _vr;
                        // For a single description value, region text is stripped as well as
                        // brackets before counting, and the bounds are 16 to 136.
                        _str = MyTools.GetStringExcludeRegion(_str2);
                        _str = MyTools.GetStringExcludeBrackets(_str);
                        _str = MyTools.GetPunctuationString(_str);
                        _int = CommonValidate.GetLength(_str);
                        if (_int < 16 || _int > 136) return ErrorManager.GetValidationResult(908001);
                        
                        break;
                    case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ShowUrl:
                        string _str3 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_str3)) return ErrorManager.GetValidationResult(9012008);

                        // The display URL must be 1 to 36 long, counted on the raw string.
                        _int = CommonValidate.GetLength(_str3);
                        if (_int < 1 || _int > 36) return ErrorManager.GetValidationResult(908002);

                        if (_str3.ToLower().StartsWith("https://") || _str3.ToLower().StartsWith("http://")) return ErrorManager.GetValidationResult(901877);

                        // Only the display URL passes true to DomainValid; the target and subpath
                        // cases below pass false.
                        if (!CommonValidate.DomainValid(aKey, _str3, true)) return ErrorManager.GetValidationResult(908003);

                        break;
                    case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TargetUrl:
                        string _str4 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_str4)) return ErrorManager.GetValidationResult(9012009);

                        _int = CommonValidate.GetLength(_str4);
                        // Length, then header, then domain are checked, and the first failure
                        // returns.
                        if (_int < 1 || _int > 1024) return ErrorManager.GetValidationResult(908004);

                        if (!CommonValidate.CheckURLHttpHeader(_str4)) return ErrorManager.GetValidationResult(9011510);

                        if (!CommonValidate.DomainValid(aKey, _str4,false)) return ErrorManager.GetValidationResult(908005);
                        
                        break;
                    case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PicImg:
                        // The image value only has to be non-empty after conversion.
                        if (CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData))) return ErrorManager.GetValidationResult(902000);
                        
                        break;
                    case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH11:
                        string _str6 = MyConvert.ToString(aData);
                        // Each of the three name sections uses 908006 and 9080061, so a result
                        // from any of them carries the same codes.
                        if (CommonValidate.IsNullOrEmpty(_str6)) return ErrorManager.GetValidationResult(908006);

                        _int = CommonValidate.GetLength(_str6);
                        if (_int < 4 || _int > 8) return ErrorManager.GetValidationResult(9080061);
                        
                        break;
                    case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des1:
                        string _str7 = MyConvert.ToString(aData);
                        // Each of the three description sections uses 908007 and 9080071 with the
                        // inclusive 4 to 20 bound.
                        if (CommonValidate.IsNullOrEmpty(_str7)) return ErrorManager.GetValidationResult(908007);

                        _int = CommonValidate.GetLength(_str7);
                        if (_int < 4 || _int > 20) return ErrorManager.GetValidationResult(9080071);
                        
                        break;
                    case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH12:
                        string _str8 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_str8)) return ErrorManager.GetValidationResult(908006);

                        _int = CommonValidate.GetLength(_str8);
                        if (_int < 4 || _int > 8) return ErrorManager.GetValidationResult(9080061);
                        
                        break;
                    case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des2:
                        string _str9 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_str9)) return ErrorManager.GetValidationResult(908007);

                        _int = CommonValidate.GetLength(_str9);
                        if (_int < 4 || _int > 20) return ErrorManager.GetValidationResult(9080071);
                        
                        break;
                    case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH13:
                        string _str10 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_str10)) return ErrorManager.GetValidationResult(908006);

                        _int = CommonValidate.GetLength(_str10);
                        if (_int < 4 || _int > 8) return ErrorManager.GetValidationResult(9080061);
                        
                        break;
                    case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des3:
                        string _str11 = MyConvert.ToString(aData);
                        if (CommonValidate.IsNullOrEmpty(_str11)) return ErrorManager.GetValidationResult(908007);

                        _int = CommonValidate.GetLength(_str11);
                        if (_int < 4 || _int > 20) return ErrorManager.GetValidationResult(9080071);
                        
                        break;
                    case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathUrl:
                        string _str13 = MyConvert.ToString(aData);
                        // The subpath URL needs a value 1 to 1024 long, a header accepted by
                        // CheckURLHttpHeader, then a domain that DomainValid accepts.
                        if (CommonValidate.IsNullOrEmpty(_str13)) return ErrorManager.GetValidationResult(908008);

                        _int = CommonValidate.GetLength(_str13);
                        if (_int < 1 || _int > 1024) return ErrorManager.GetValidationResult(9080081);

                        if (!CommonValidate.CheckURLHttpHeader(_str13)) return ErrorManager.GetValidationResult(9011510);

                        if (!CommonValidate.DomainValid(aKey, _str13,false)) return ErrorManager.GetValidationResult(9080082);
                        
                        break;
                }
            }
            catch (Exception ex)
            {
                // Uses a different log prefix from the object check, so the log shows which entry
                // point failed.
                App.Logging.LogContext.GetLogger().Print.Error("字段验证出错：" + ex);
                throw;
            }
            // Reached when the value passed its section's checks or when aField matched no
            // section.
            return ErrorManager.GetValidationResult();
        }
    }


}
