/*
 * Rewrites tracking parameters inside the URL fields of a short-guide record. The private
 * UpdateUrlFields maps each requested column name to one of twelve URL properties (Url11–Url14,
 * Url21–Url24, Url31–Url34), runs UrlParameterEditor.ReplaceUrlParameter on it, and writes the new
 * value back only when the editor reports success. UpdateTrackPara is the public entry point: it
 * first calls ReplaceUrlFields, then, only when EditorConfig.IsConv is set, calls the
 * UpdateUrlFields overload that takes separate PC and mobile parameters. Both methods log and
 * swallow exceptions, so callers never see a throw.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using App.Logging;
using UrlParameterEditing;
namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 多地跳转组
    /// </summary>
    public partial class BShortGuides
    {
        /// <summary>
        /// 校验URL是否有改变，并返回处理后的结果
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="aPara">转换参数</param>
        /// <param name="aColumns">需处理的字段</param>
        /// <returns>为true时已修改，反之为false</returns>
        private static bool UpdateUrlFields(MShortGuides aModel, string aPara, List<string> aColumns) {
            // Everything is in one try block, so a null aColumns, or a null aModel once a column
            // matches, ends in the catch and returns false.
            try {
                // Becomes true as soon as any one field is rewritten; it is never reset, so one
                // success among several columns is enough.
                bool	isChanged =false;
                // Columns are matched by exact, case-sensitive string equality against localized
                // names from StringTable. A name that matches none is skipped. A duplicate name
                // runs the replacement again on the value already rewritten.
                foreach(string	column in	aColumns) {
                    // Each branch ends in continue, so at most one field is handled per column and
                    // the checks below are skipped once a name matches.
                    if(column==StringTable.StringTable.GetString(65992)) {
                        URLEditResult	url11Result=UrlParameterEditor.ReplaceUrlParameter(aModel.Url11, aPara);
                        // A failed replacement leaves the property unchanged and does not set
                        // isChanged.
                        if(!url11Result.Result) {
                                    continue;
                                    	}
                        // NewValue is written back only on success. For example, columns naming
                        // Url11 and Url12 where only Url12 succeeds change Url12 alone and still
                        // return true.
                        aModel.Url11 = url11Result.NewValue;
                        isChanged = true;
                        continue;
                        	}
                if(column==StringTable.StringTable.GetString(66006)) {
                        URLEditResult	url12Result=UrlParameterEditor.ReplaceUrlParameter(aModel.Url12, aPara);
                        if(!url12Result.Result) {
                                    continue;
                                    	}
                        aModel.Url12 = url12Result.NewValue;
                        isChanged = true;
                        continue;
                        	}
                if(column==StringTable.StringTable.GetString(66020)) {
                        URLEditResult	url13Result=UrlParameterEditor.ReplaceUrlParameter(aModel.Url13, aPara);
                        if(!url13Result.Result) {
                                    continue;
                                    	}
                        aModel.Url13 = url13Result.NewValue;
                        isChanged = true;
                        continue;
                        	}
                if(column==StringTable.StringTable.GetString(66034)) {
                        URLEditResult	url14Result=UrlParameterEditor.ReplaceUrlParameter(aModel.Url14, aPara);
                        if(!url14Result.Result) {
                                    continue;
                                    	}
                        aModel.Url14 = url14Result.NewValue;
                        isChanged = true;
                        continue;
                        	}
                // The Url21–Url24 group follows the same pattern with its own column names.
                if(column==StringTable.StringTable.GetString(66134)) {
                        URLEditResult	url21Result=UrlParameterEditor.ReplaceUrlParameter(aModel.Url21, aPara);
                        if(!url21Result.Result) {
                                    continue;
                                    	}
                        aModel.Url21 = url21Result.NewValue;
                        isChanged = true;
                        continue;
                        	}
                if(column==StringTable.StringTable.GetString(66148)) {
                        URLEditResult	url22Result=UrlParameterEditor.ReplaceUrlParameter(aModel.Url22, aPara);
                        if(!url22Result.Result) {
                                    continue;
                                    	}
                        aModel.Url22 = url22Result.NewValue;
                        isChanged = true;
                        continue;
                        	}
                if(column==StringTable.StringTable.GetString(66162)) {
                        URLEditResult	url23Result=UrlParameterEditor.ReplaceUrlParameter(aModel.Url23, aPara);
                        if(!url23Result.Result) {
                                    continue;
                                    	}
                        aModel.Url23 = url23Result.NewValue;
                        isChanged = true;
                        continue;
                        	}
                if(column==StringTable.StringTable.GetString(66176)) {
                        URLEditResult	url24Result=UrlParameterEditor.ReplaceUrlParameter(aModel.Url24, aPara);
                        if(!url24Result.Result) {
                                    continue;
                                    	}
                        aModel.Url24 = url24Result.NewValue;
                        isChanged = true;
                        continue;
                        	}
                // The Url31–Url34 group follows the same pattern.
                if(column==StringTable.StringTable.GetString(66276)) {
                        URLEditResult	url31Result=UrlParameterEditor.ReplaceUrlParameter(aModel.Url31, aPara);
                        if(!url31Result.Result) {
                                    continue;
                                    	}
                        aModel.Url31 = url31Result.NewValue;
                        isChanged = true;
                        continue;
                        	}
                if(column==StringTable.StringTable.GetString(66290)) {
                        URLEditResult	url32Result=UrlParameterEditor.ReplaceUrlParameter(aModel.Url32, aPara);
                        if(!url32Result.Result) {
                                    continue;
                                    	}
                        aModel.Url32 = url32Result.NewValue;
                        isChanged = true;
                        continue;
                        	}
                if(column==StringTable.StringTable.GetString(66304)) {
                        URLEditResult	url33Result=UrlParameterEditor.ReplaceUrlParameter(aModel.Url33, aPara);
                        if(!url33Result.Result) {
                                    continue;
                                    	}
                        aModel.Url33 = url33Result.NewValue;
                        isChanged = true;
                        continue;
                        	}
                // The last case is written as an inverted test: any name that is not the Url34
                // column ends here.
                if(column != StringTable.StringTable.GetString(66318)) {
                    continue;
                }
                URLEditResult	url34Result=UrlParameterEditor.ReplaceUrlParameter(aModel.Url34, aPara);
                // Same success-only write-back as the other branches, without a continue because
                // this is the end of the loop body.
                if(url34Result.Result) {
                            aModel.Url34 = url34Result.NewValue;
                            isChanged = true;
                            	}
                    }
                // Reports whether at least one field changed. The changes themselves are made
                // directly on aModel.
                return isChanged;
            } catch(Exception	ex) {
                // Returning false here does not undo fields already rewritten earlier in the loop,
                // so aModel may be partly updated.
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(160378), ex);
                return false;
            }
        }


        #region Tracking


        /// <summary>
        /// 更新确认相关的值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aModel"></param>
        /// <param name="aColumns">转换的列</param>
        /// <param name="aPCPara">转换参数</param>
        /// <param name="aMPara">转换参数</param>
        public static void UpdateTrackPara(DBKey aKey, MShortGuides aModel, List<string> aColumns, string aPCPara, string aMPara)
        {
            try
            {
                // A null model is a silent no-op. Neither step runs and nothing is logged.
                if (aModel == null)
                {
                    return;
                }
                // This runs whatever EditorConfig.IsConv is set to, and always before the
                // parameter conversion below.
                ReplaceUrlFields(aModel, aColumns);
                // When conversion is turned off in the configuration, only the ReplaceUrlFields
                // step above applies.
                if (!EditorConfig.IsConv)
                {
                    return;
                }
                // Calls the four-argument overload, which receives both aPCPara and aMPara, not
                // the three-argument method above. Its return value is discarded, so callers
                // cannot tell whether anything changed.
                UpdateUrlFields(aModel, aColumns, aPCPara, aMPara);
            }
            catch (Exception ex)
            {
                // Exceptions from either step are logged under a fixed label and swallowed. aModel
                // may already hold changes made before the failure.
                LogContext.GetLogger().Print.Error("UpdateTrackPara", ex);
            }
        }
        #endregion
    }
}
