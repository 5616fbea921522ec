using System;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 计划的新增默认值、备份和重复标识: the steps the import, download and copy tasks run on a
    /// plan model before writing it, as BKeyword's.
    /// </summary>
    public partial class BPlan
    {
        /// <summary>
        /// 新增默认值: a new local plan of aKey's account (new UUID, no online ID, no online
        /// status, tagged Add, no local status).
        /// </summary>
        public static void SetAddDefault(DBKey aKey, MPlan aModel)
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
        public static void UpdateBak(MPlan aModel)
        {
            aModel.TagBak = aModel.Tag;
            aModel.NameBak = aModel.Name;
            aModel.PinYinBak = aModel.PinYin;
            aModel.BudgetBak = aModel.Budget;
            aModel.RegionsBak = aModel.Regions;
            aModel.SearchIntentionBak = aModel.SearchIntention;
            aModel.PreciseBak = aModel.Precise;
            aModel.ScheduleBak = aModel.Schedule;
            aModel.StartDateBak = aModel.StartDate;
            aModel.EndDateBak = aModel.EndDate;
            aModel.ExtendAdTypeBak = aModel.ExtendAdType;
            aModel.RepeatBak = aModel.Repeat;
            aModel.PauseBak = aModel.Pause;
            aModel.PriceRatioBak = aModel.PriceRatio;
            aModel.NegativeBak = aModel.Negative;
            aModel.ExactNegativeBak = aModel.ExactNegative;
            aModel.DeviceTypeBak = aModel.DeviceType;
        }

        /// <summary>
        /// 转化: the plan name's repeat key, equal for two names that differ only in case or
        /// surrounding spaces.
        /// </summary>
        public static void UpdateRepeat(MPlan aModel)
        {
            aModel.Repeat = BKeyword.GetRepeatKey(aModel.Name);
        }
    }
}
