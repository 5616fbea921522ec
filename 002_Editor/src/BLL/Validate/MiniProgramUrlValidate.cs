/*
 * Validates a mini program path, checking that the trimmed value is at most 1024 bytes and starts
 * with a configured prefix.
 */
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using System.Text;

namespace Editor.BLL.Validate
{
    public class MiniProgramUrlValidate
    {
        /// <summary>
        /// 小程序path
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aValue"></param>
        /// <returns></returns>
        public static ValidResult Validate(DBKey aKey, string aValue)
        {
            try
            {
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == (int)EIgnoreValidate.IsIgnore)
                    return ErrorManager.GetValidationResult();
                // Null, empty or whitespace-only values count as valid.
                if (aValue == null || string.IsNullOrEmpty(aValue.Trim()))
                {
                    return ErrorManager.GetValidationResult();
                }
                var str = aValue.Trim();
                // The size is counted in Encoding.Default bytes of the trimmed text, so multi-byte
                // characters count more than once. Because this check runs first, an over-long
                // value reports 925123 even if its prefix is also wrong.
                if (Encoding.Default.GetByteCount(str) > 1024)
                {
                    return ErrorManager.GetValidationResult(925123L);
                }
                // The prefix is tested on the trimmed value, so leading spaces do not cause a
                // failure.
                if (!str.StartsWith(Domain.Constants.KeyWord.CoMiniProgramPathStartStr))
                {
                    return ErrorManager.GetValidationResult(925122L);
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Unlike the bid ratio validators, this one rethrows after logging instead of
                // reporting the value as valid.
                throw;
            }
            return ErrorManager.GetValidationResult();
        }
    }
}
