using System;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 推广组的新增默认值、备份和重复标识: the steps the copy, paste and backup tasks run on a
    /// group model before writing it as a new row, as BPlan's and BKeyword's.
    /// </summary>
    public partial class BGroup
    {
        /// <summary>
        /// 新增默认值: a new local group of aKey's account (new UUID, no online ID, no online
        /// status, tagged Add, no local status).
        /// </summary>
        public static void SetAddDefault(DBKey aKey, MGroup aModel)
        {
            aModel.UUID = GuidFactory.GetGuid(aKey);
            aModel.ID = 0;
            aModel.ConflictsStatus = 0;
            aModel.RepeatStatus = 0;
            aModel.ChildStatus = 0;
            aModel.OnlineStatus = EOnlineStatus.None;
            aModel.LocalStatus = string.Empty;
            aModel.Tag = ETagType.Add;
            aModel.TagBak = ETagType.Add;
            aModel.LastUpdateTime = DateTime.Now;
        }

        /// <summary>
        /// 备份: the online values (the Bak columns) take the model's current values.
        /// </summary>
        public static void UpdateBak(MGroup aModel)
        {
            aModel.TagBak = aModel.Tag;
            aModel.NameBak = aModel.Name;
            aModel.PinYinBak = aModel.PinYin;
            aModel.PriceBak = aModel.Price;
            aModel.NegativeBak = aModel.Negative;
            aModel.ExactNegativeBak = aModel.ExactNegative;
            aModel.PauseBak = aModel.Pause;
            aModel.RepeatBak = aModel.Repeat;
        }

        /// <summary>
        /// 转化: the group name's repeat key, equal for two names that differ only in case or
        /// surrounding spaces.
        /// </summary>
        public static void UpdateRepeat(MGroup aModel)
        {
            aModel.Repeat = BKeyword.GetRepeatKey(aModel.Name);
        }
    }
}
