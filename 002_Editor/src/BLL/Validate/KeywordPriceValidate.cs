using App.Logging;
using Editor.Domain.Config;
using Editor.Domain.Error;

namespace Editor.BLL.Validate
{
    /// <summary>
    /// 关键词出价 编辑校验 (BKeyword.PriceEditTask), as GroupPriceValidate.
    /// </summary>
    public class KeywordPriceValidate
    {
        /// <summary>
        /// 关键词出价 编辑校验: 0 (no own bid: the group's price is used) or 0.01 to 999.99 inclusive.
        /// </summary>
        /// <param name="aPrice">出价</param>
        public static ValidResult Validate(double aPrice)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == (int)EIgnoreValidate.IsIgnore)
                    return ErrorManager.GetValidationResult();

                if (aPrice != 0 && (aPrice < 0.01d || aPrice > 999.99d))
                {
                    return ErrorManager.GetValidationResult(ErrorCode.KeywordPriceError);
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return ErrorManager.GetValidationResult();
        }
    }
}
