/*
 * Checks a group's PC bid ratio, accepting -1, -2 or any value from 0 to 10 inclusive, and
 * otherwise returns error 90113721.
 */
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;

namespace Editor.BLL.Validate
{
    /// <summary>
    /// pc出价比例 编辑校验
    /// </summary>
    public class GroupPCPriceRatioValidate
    {
        /// <summary>
        /// pc出价比例 编辑校验
        /// </summary>
        /// <param name="aPCPriceRatio">PC出价比例</param>
        /// <returns></returns>
        public static ValidResult Validate(double aPCPriceRatio)
        {
            try
            {
                // When the global ignore setting is on, every value passes.
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == (int)EIgnoreValidate.IsIgnore)
                    return ErrorManager.GetValidationResult();

                // The values -1 and -2 skip the range check entirely.
                if (aPCPriceRatio != -1d
                    && aPCPriceRatio != -2d)
                {
                    // Both ends are inclusive: 0 and 10 pass, while 10.01 or -0.5 fail.
                    if (aPCPriceRatio < 0d || aPCPriceRatio > 10d)
                    {
                        return ErrorManager.GetValidationResult(90113721L);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception is only logged, and the value is then reported as valid.
                LogContext.GetLogger().Print.Error(ex);
            }
            return ErrorManager.GetValidationResult();
        }
    }
}
