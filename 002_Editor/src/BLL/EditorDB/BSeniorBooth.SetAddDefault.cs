using System;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBooth
    {
        /// <summary>
        /// 新增默认值: a new local row of aKey's account (as the other components' SetAddDefaultBase).
        /// </summary>
        public static void SetAddDefaultBase(DBKey aKey, MSeniorBooth aSource)
        {
            if (aSource != null)
            {
                aSource.UUID = GuidFactory.GetGuid(aKey);
                aSource.ID = 0L;
                aSource.ConflictsStatus = 0;
                aSource.RepeatStatus = 0;
                aSource.OnlineStatus = EOnlineStatus.None;
                aSource.LocalStatus = string.Empty;
                aSource.Tag = ETagType.Default;
                aSource.TagBak = ETagType.Default;
                aSource.Reason = string.Empty;
                aSource.LastUpdateTime = DateTime.Now;
            }
        }
    }
}
