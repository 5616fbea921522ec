/*
 * Checks a budget value and returns an empty result when it passes, or a result carrying a budget
 * error code. Zero, the global bypass flag and a caught exception all count as passing.
 */
using App.Logging;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.Config;

namespace Editor.BLL.Validate
{
    public class AccountBudgetValidate
    {
        /// <summary>
        /// 单元出价设置需在1元～1000000元之间，并且必须为10的倍数，请调整
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        public static ValidResult Validate(double aValue)
        {
            try
            {
                // When the config flag equals 1, every check is skipped and the value passes.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }

                // Zero is accepted without the range or multiple-of-ten checks.
                if ((aValue == 0))
                {
                    return ErrorManager.GetValidationResult();
                }
                else
                {
                    if (aValue < 0 || aValue > 1000000)
                    {
                        return ErrorManager.GetValidationResult(ErrorCode.SEMKeyEditBudgetLimitError);

                    }
                    // The remainder is taken on a double, so 35 gives 5 and 12.5 gives 2.5, and
                    // both get the type error.
                    if (aValue % 10 != 0)
                    {
                        return ErrorManager.GetValidationResult(ErrorCode.SEMKeyEditBudgetTypeError);

                    }
                    // With the earlier checks, only multiples of 10 from 30 to 1000000 pass: 20
                    // gets the limit error, while 30 passes.
                    if (aValue < 30 && aValue != 0)
                    {
                        return ErrorManager.GetValidationResult(ErrorCode.SEMKeyEditBudgetLimitError);
                    }
                    return ErrorManager.GetValidationResult();
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            // Reached only after an exception is logged, so the value is treated as valid.
            return ErrorManager.GetValidationResult();
        }
    }
}
