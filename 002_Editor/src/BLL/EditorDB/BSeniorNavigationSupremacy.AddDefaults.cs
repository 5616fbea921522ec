/*
 * Resets a MSeniorNavigationSupremacy record to the state of a newly added item, with a new UUID,
 * zeroed ID and status counters, Add tags, enabled pause flags, empty text and the current time. A
 * null source is ignored.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using System;
using System.Runtime.CompilerServices;
using Editor.Domain.Common;
//---------USING--END---------

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorNavigationSupremacy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorNavigationSupremacy aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    // The ID is zeroed even though a UUID is set.
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = EOnlineStatus.None;

                    aSource.LocalStatus = String.Empty;
                    aSource.Tag = ETagType.Add;
                    // The backup fields get the same values as the current ones.
                    aSource.TagBak = ETagType.Add;
                    aSource.Pause = EPause.enable;
                    aSource.PauseBak = EPause.enable;
                    aSource.Reason = String.Empty;
                    // DateTime.Now gives local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so fields assigned before the failure
                // keep their new values.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
