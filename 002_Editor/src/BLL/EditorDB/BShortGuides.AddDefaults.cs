/*
 * Resets a short-guide record to the defaults for a newly added entry: it gives it a fresh UUID
 * derived from the key, zeroes the ID and status fields, tags it as added and stamps the local
 * time. Null input is ignored, and any exception is logged instead of thrown.
 */
using System;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using System.Runtime.CompilerServices;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        #region 设置默认基本信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MShortGuides aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = Domain.CommEnum.EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    aSource.Tag = ETagType.Add;
                    // Tag and TagBak both start as Add.
                    aSource.TagBak = ETagType.Add;
                    aSource.Cause = string.Empty;
                    // Local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

    }
}
