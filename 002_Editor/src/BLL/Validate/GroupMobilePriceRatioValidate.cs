/*
 * Checks a group's mobile bid ratio, accepting -1, -2 or any value from 0 to 10 inclusive, and
 * otherwise returns error 90113722.
 */
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.Config;
namespace Editor.BLL.Validate
{
    /// <summary>
    /// 无线出价比例 编辑校验
    /// </summary>
    public class GroupMobilePriceRatioValidate
    {
        /// <summary>
        /// 无线出价比例 编辑校验
        /// </summary>
        /// <param name="aPriceRatio">无线出价比例</param>
        /// <returns></returns>
        public static ValidResult Validate(double aPriceRatio)
        {
            try
            {
                // When the global ignore setting is on, every value passes.
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == (int)EIgnoreValidate.IsIgnore)
                    return ErrorManager.GetValidationResult();

                // The values -1 and -2 skip the range check entirely.
                if (aPriceRatio != -1d
                    && aPriceRatio != -2d)
                {
                    // Both ends are inclusive: 0 and 10 pass, while 10.01 or -0.5 fail.
                    if (aPriceRatio < 0d || aPriceRatio > 10d)
                    {
                        return ErrorManager.GetValidationResult(90113722L);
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
