/*
 * Resets a goods record to the state of a newly added item. It assigns a key-based UUID, zeroes
 * the ID and status fields, marks the tags as Add and enables the pause flags. It also clears the
 * text fields and stamps the current time.
 */
using Editor.Domain;
using System;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSupremeGoods
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorSupremeGoods aSource)
        {
            try
            {
                // A null record is skipped silently, with nothing logged.
                if (aSource != null)
                {
                    aSource.UUID = Factory.GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = Editor.Domain.CommEnum.EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    aSource.Tag = ETagType.Add;
                    aSource.TagBak = ETagType.Add;
                    aSource.Pause = EPause.enable;
                    aSource.PauseBak = EPause.enable;
                    aSource.Reason = string.Empty;
                    // DateTime.Now gives local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers never see a failure and the
                // record may be left only partly reset.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
