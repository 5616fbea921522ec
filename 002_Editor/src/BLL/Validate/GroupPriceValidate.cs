using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;

namespace Editor.BLL.Validate
{
    /// <summary>
    /// 推广组出价 编辑校验, as GroupPCPriceRatioValidate: the price a group's price edit writes.
    /// </summary>
    public class GroupPriceValidate
    {
        /// <summary>
        /// 推广组出价 编辑校验: 0.01 to 999.99 inclusive.
        /// </summary>
        /// <param name="aPrice">出价</param>
        public static ValidResult Validate(double aPrice)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == (int)EIgnoreValidate.IsIgnore)
                    return ErrorManager.GetValidationResult();

                if (aPrice < 0.01d || aPrice > 999.99d)
                {
                    return ErrorManager.GetValidationResult(ErrorCode.GroupPriceError);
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
