using System.Collections.Generic;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.Validate
{
    /// <summary>
    /// 关键词整行校验 (BKeyword.UpdateFixValidTaskInPlan): every check of the keyword (BKeyword.ToValid,
    /// passing columns too, so that their stored errors can be cleared) into aResults.
    /// </summary>
    public static class Validate1Factory
    {
        /// <summary>
        /// true when the row's stored status has to be written again: a check fails, or the row holds a status.
        /// </summary>
        public static bool Validate(DBKey aKey, MKeyword aData, List<ValidResult> aResults)
        {
            aResults.Clear();
            aResults.AddRange(BKeyword.ToValid(aKey, aData, null, false));
            return aResults.Any(p => p.IsError) || !string.IsNullOrEmpty(aData.LocalStatus);
        }
    }

    /// <summary>
    /// 校验结果写回: the stored status list, the status text and the tag from the check results.
    /// </summary>
    public static class ValidateInfo
    {
        /// <summary>
        /// Each checked column's earlier entry goes; a failing column's error is added.
        /// </summary>
        public static void SetLocalStatus(List<ValidResult> aResults, List<LocalStatusModel> aModels)
        {
            if (aModels == null)
            {
                return;
            }
            foreach (ValidResult tResult in aResults)
            {
                aModels.RemoveAll(p => p.ColumnName == tResult.ColumnName);
                if (tResult.IsError)
                {
                    aModels.Add(new LocalStatusModel(tResult.ColumnName, tResult.ErrorCode, tResult.Message));
                }
            }
        }

        /// <summary>
        /// The failing checks' messages, ";" between them.
        /// </summary>
        public static string GetStatusDesc(List<ValidResult> aResults)
        {
            return string.Join(";", aResults.Where(p => p.IsError).Select(p => p.Message));
        }

        /// <summary>
        /// An unchanged row with a failing check becomes Update (as the edits mark a row); any other tag stays.
        /// </summary>
        public static ETagType GetTag(List<ValidResult> aResults, ETagType aTag)
        {
            return aTag == ETagType.Default && aResults.Any(p => p.IsError) ? ETagType.Update : aTag;
        }
    }
}
