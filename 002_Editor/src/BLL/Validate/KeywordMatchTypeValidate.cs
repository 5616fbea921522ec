/*
 * Checks a keyword match type. Only the unknown value fails, with the match-type error code. Every
 * other enum value passes, as does any value when the global bypass flag is 1. An exception is
 * logged and then treated as a pass.
 */
using App.Logging;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.Config;

namespace Editor.BLL.Validate
{
    /// <summary>
    /// 校验关键词匹配方式
    /// </summary>
    public class KeywordMatchTypeValidate
    {
        /// <summary>
        /// 校验关键词匹配方式
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        public static ValidResult Validate(EMatchType aValue)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
             
                // The unknown member is the only value rejected here.
                if (aValue == EMatchType.EMPT_Unknown)
                {
                    return ErrorManager.GetValidationResult(ErrorCode.SEMKeyEditMatchTypeDesc);
                }
                return ErrorManager.GetValidationResult();
            }
            catch(System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            // Reached only after an exception is logged, and it returns the passing result.
            return ErrorManager.GetValidationResult();
        }
    }
}
