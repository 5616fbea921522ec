/*
 * Resets an MLinks record's bookkeeping fields to the values a newly added link starts with: a
 * UUID from GuidFactory for the given key, a zero ID and statuses, empty text fields, Add tags and
 * the current time.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using System;
using System.Runtime.CompilerServices;
using Editor.Domain.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BLinks
    {
        #region 添加默认内容
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MLinks aSource)
        {
            // Any exception is logged and swallowed, so the caller gets no signal that the reset
            // failed.
            try 
            {
                // A null source is skipped without error.
                if (null != aSource)
                {
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.ConflictsStatus = (int)YesOrNoEnum.R0;
                    aSource.RepeatStatus = (int)YesOrNoEnum.R0;
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.LocalStatus = "";
                    // Tag and its backup copy both start as Add.
                    aSource.Tag = ETagType.Add;
                    aSource.TagBak = ETagType.Add;
                    aSource.Cause ="";
                    // DateTime.Now gives local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                } 
            }
            catch (Exception aex) { LogContext.GetLogger().Print.Error(aex); }
        }
        #endregion
    }
}
