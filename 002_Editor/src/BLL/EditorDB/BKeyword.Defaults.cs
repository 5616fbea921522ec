using System;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 关键词的新增默认值、备份、重复标识和校验: the steps the import, download, copy and edit
    /// tasks run on a keyword model before writing it.
    /// </summary>
    public partial class BKeyword
    {
        /// <summary>
        /// 新增默认值: a new local keyword of aKey's account (new UUID, no online ID, no online
        /// status, tagged Add, no local status), as the other entities' SetAddDefault.
        /// </summary>
        public static void SetAddDefault(DBKey aKey, MKeyword aModel)
        {
            aModel.UUID = GuidFactory.GetGuid(aKey);
            aModel.ID = 0;
            aModel.ConflictsStatus = 0;
            aModel.RepeatStatus = 0;
            aModel.OnlineStatus = EOnlineStatus.None;
            aModel.MobileOnlineStatus = EOnlineStatus.None;
            aModel.LocalStatus = string.Empty;
            aModel.Tag = ETagType.Add;
            aModel.TagBak = ETagType.Add;
            aModel.LastUpdateTime = DateTime.Now;
        }

        /// <summary>
        /// 备份: the online values (the Bak columns) take the model's current values.
        /// </summary>
        public static void UpdateBak(MKeyword aModel)
        {
            aModel.TagBak = aModel.Tag;
            aModel.PauseBak = aModel.Pause;
            aModel.RepeatBak = aModel.Repeat;
            aModel.WordBak = aModel.Word;
            aModel.WordLengthBak = aModel.WordLength;
            aModel.PinYinBak = aModel.PinYin;
            aModel.PriceBak = aModel.Price;
            aModel.VisitUrlBak = aModel.VisitUrl;
            aModel.MatchTypeBak = aModel.MatchType;
            aModel.MobileVisitUrlBak = aModel.MobileVisitUrl;
            aModel.OnlineTabsBak = aModel.OnlineTabs;
        }

        /// <summary>
        /// 转化: the word's length (CommonValidate.GetLength) and its repeat key, equal for two
        /// words that differ only in case or surrounding spaces (RepeatValid compares these).
        /// </summary>
        public static void UpdateRepeat(MKeyword aModel)
        {
            aModel.WordLength = CommonValidate.GetLength(aModel.Word);
            aModel.Repeat = GetRepeatKey(aModel.Word);
        }

        /// <summary>
        /// 64-bit FNV-1a of the trimmed, lower-cased text: stable across runs, unlike string.GetHashCode.
        /// </summary>
        internal static long GetRepeatKey(string aValue)
        {
            string text = (aValue ?? string.Empty).Trim().ToLowerInvariant();
            ulong hash = 14695981039346656037UL;
            foreach (char c in text)
            {
                hash ^= c;
                hash *= 1099511628211UL;
            }
            return (long)hash;
        }

        /// <summary>
        /// 校验: the validation of each column in aColumns (all when null). With imp (import: errors only) only
        /// the failing columns are returned; otherwise the passing ones too, so a caller can clear
        /// their status.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MKeyword aModel, IEnumerable<string> aColumns = null, bool imp = false)
        {
            var results = new List<ValidResult>();
            Func<string, bool> isChecked = c => aColumns == null || aColumns.Contains(c);
            if (isChecked(nameof(MKeyword.Word)))
            {
                Add(results, aModel, nameof(MKeyword.Word), KeywordWordValidate.Validate(aModel.Word), imp);
            }
            if (isChecked(nameof(MKeyword.MatchType)))
            {
                Add(results, aModel, nameof(MKeyword.MatchType), KeywordMatchTypeValidate.Validate(aModel.MatchType), imp);
            }
            return results;
        }

        private static void Add(List<ValidResult> aResults, MKeyword aModel, string aColumn, ValidResult aValid, bool aOnlyError)
        {
            if (!aValid.IsError && aOnlyError)
            {
                return;
            }
            // a new result each time: the passing result of ErrorManager is one shared instance
            aResults.Add(new ValidResult { UUID = aModel.UUID, ColumnName = aColumn, IsError = aValid.IsError, ErrorCode = aValid.ErrorCode, Message = aValid.Message });
        }
    }
}
