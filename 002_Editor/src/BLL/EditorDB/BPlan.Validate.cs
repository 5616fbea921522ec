using System;
using System.Collections.Generic;
using App.Logging;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 推广计划的校验与否定词映射: the steps BPlan.PasteTasks's cross-account paste runs on each plan.
    /// </summary>
    public partial class BPlan
    {
        /// <summary>
        /// 单条数据验证: the price ratio (GroupMobilePriceRatioValidate, as the price-ratio edit),
        /// checked when aColumns names it or, with none given, when aValidAll; errors only.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MPlan aItem, List<string> aColumns, bool aValidAll)
        {
            var results = new List<ValidResult>();
            bool check = (aColumns == null || aColumns.Count == 0) ? aValidAll : aColumns.Contains(nameof(MPlan.PriceRatio));
            if (aItem != null && check)
            {
                ValidResult valid = GroupMobilePriceRatioValidate.Validate(aItem.PriceRatio);
                if (valid != null && valid.IsError)
                {
                    results.Add(new ValidResult { UUID = aItem.UUID, ColumnName = nameof(MPlan.PriceRatio), IsError = true, ErrorCode = valid.ErrorCode, Message = valid.Message });
                }
            }
            return results;
        }

        /// <summary>
        /// 否定词映射: a JSON list of aSourceKey's negative-word UUIDs as the same words' UUIDs in
        /// aTargetKey (sorted); "" when none is left.
        /// </summary>
        public static string GetNegativeWord(DBKey aSourceKey, string aSourceNegative, DBKey aTargetKey)
        {
            try
            {
                List<long> source = string.IsNullOrEmpty(aSourceNegative) ? null : JsonHelper.Deserialize<List<long>>(aSourceNegative);
                var target = new List<long>();
                if (source != null)
                {
                    foreach (long uuid in source)
                    {
                        string word;
                        if (NegativeWordFactory.GetNegativeWord(aSourceKey, uuid, out word) && !string.IsNullOrEmpty(word))
                        {
                            target.Add(NegativeWordFactory.GetNegativeUUID(aTargetKey, word));
                        }
                    }
                }
                target.Sort();
                return target.Count == 0 ? "" : JsonHelper.SerializeObject(target);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return "";
            }
        }

        /// <summary>
        /// 否定词个数: the number of UUIDs in a JSON list (0 for none or unreadable).
        /// </summary>
        public static long GetNegativeCount(string aNegative)
        {
            try
            {
                List<long> list = string.IsNullOrEmpty(aNegative) ? null : JsonHelper.Deserialize<List<long>>(aNegative);
                return list == null ? 0 : list.Count;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return 0;
            }
        }
    }
}
