/*
 * Validates a JW_Highlight record whose only rule is that LogoImg must be present, returning code
 * 904000 when it is missing. The record overload treats a null record the same as an empty logo,
 * while the field overload applies the rule only when the field name is LogoImg. Both skip checks
 * when EditorConfig.IgnoreValidate is 1, and both log and rethrow any exception.
 */
using App.Logging;
using System;

using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.Error;

namespace Editor.Bll.Validate.Template
{
    public class HighlightValidate
    {
        /// <summary>
        /// 校验方法
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aData">JW_Highlight数据</param>
        /// <returns>校验结果</returns>
        public static ValidResult Validate(DBKey aKey, Domain.EditorDB.MHighlight aData)
        {
            try
            {
                if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // The null check runs before LogoImg is read, so a null record returns 904000
                // instead of throwing.
                if (aData == null || BLL.Validate.CommonValidate.IsNullOrEmpty(aData.LogoImg))
                {
                    return ErrorManager.GetValidationResult(904000);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("发生异常:" + ex);
                throw;
            }
            return ErrorManager.GetValidationResult();
        }

        /// <summary>
        /// 校验方法
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aData">JW_Highlight数据</param>
        /// <param name="aField">映射属性值</param>
        /// <returns>校验结果</returns>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                if (aField != null)
                {
                    // A null field name or any field other than LogoImg falls through to the
                    // passing result.
                    if (aField == "LogoImg" && BLL.Validate.CommonValidate.IsNullOrEmpty(MyConvert.ToString(aData)))
                    {
                        return ErrorManager.GetValidationResult(904000);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("发生异常:" + ex);
                throw;
            }
            return ErrorManager.GetValidationResult();
        }
    }
}
