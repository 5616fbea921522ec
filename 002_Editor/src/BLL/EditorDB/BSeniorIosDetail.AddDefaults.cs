/*
 * Puts an MSeniorIosDetail record into its default state for adding: a new UUID from the key, zero
 * ID, default statuses, Add tags and the current time.
 */
using System;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosDetail
    {
        /// <summary>
        /// 初始化要增加的大本对象
        /// </summary>
        public static void SetAddDefaultBase(DBKey aKey, MSeniorIosDetail aSource)
        {
            try
            {
                // A null source returns with no change and nothing logged.
                if (aSource == null)
                    return;

                aSource.UUID = GuidFactory.GetGuid(aKey);
                aSource.ID = 0;
                aSource.ConflictsStatus = (int)(EConflictsStatus.Default);
                aSource.RepeatStatus = (int)(ERepeatStatus.Default);
                aSource.OnlineStatus = EOnlineStatus.None;
                aSource.LocalStatus = string.Empty;
                // Tag and TagBak, like Pause and PauseBak, get the same value, so each backup
                // starts equal to its current field.
                aSource.Tag = ETagType.Add;
                aSource.TagBak = ETagType.Add;
                aSource.Pause = EPause.enable;
                aSource.PauseBak = EPause.enable;
                aSource.Reason = string.Empty;
                aSource.LastUpdateTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller gets no signal, and fields
                // set before the failure keep their new values.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
