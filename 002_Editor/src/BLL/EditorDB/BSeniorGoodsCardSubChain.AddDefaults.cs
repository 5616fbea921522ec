/*
 * Stamps an MSeniorGoodsCardSubChain with the baseline values of a newly added record: a UUID from
 * GuidFactory for the given key, ID zero, default status, tag and pause values, and empty text
 * fields. A null source is left alone.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using System.Data;
using Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorGoodsCardSubChain aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.ConflictsStatus = (int)EConflictsStatus.Default;
                    aSource.RepeatStatus = (int)ERepeatStatus.Default;
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    aSource.Tag = ETagType.Default;
                    // The backup fields get the same values as Tag and Pause, so each pair starts
                    // out equal.
                    aSource.TagBak = ETagType.Default;
                    aSource.Pause = EPause.enable;
                    aSource.PauseBak = EPause.enable;
                    aSource.Reason = string.Empty;
                    // DateTime.Now gives local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception value)
            {
                // The exception is logged and not rethrown, so the caller is not told of a
                // failure, and fields set before it stay changed.
                App.Logging.LogContext.GetLogger().Print.Error(value);
            }
        }
    }
}
