using App.Logging;
using Editor.Domain.Error;
using Editor.Domain.Config;

namespace Editor.BLL.Validate
{
    /// <summary>
    /// 校验关键词字面
    /// </summary>
    public class KeywordWordValidate
    {
        /// <summary>
        /// 关键词最大长度：一个中文字符算2 (CommonValidate.GetLength)，即40个汉字或80个英文字符。
        /// </summary>
        public const int MaxLength = 80;

        /// <summary>
        /// 校验关键词字面: not empty, at most MaxLength long.
        /// </summary>
        public static ValidResult Validate(string aValue)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                if (string.IsNullOrWhiteSpace(aValue))
                {
                    return ErrorManager.GetValidationResult(ErrorCode.SEMKeyEditWordNotEmpty);
                }
                if (CommonValidate.GetLength(aValue) > MaxLength)
                {
                    return ErrorManager.GetValidationResult(ErrorCode.SEMKeyEditWordLength);
                }
                return ErrorManager.GetValidationResult();
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return ErrorManager.GetValidationResult();
        }
    }
}
