/*
 * Resets an MSeniorAndroidMultiSupremacy object to the state of a newly added record. It gets a
 * UUID derived from aKey, a zero ID and zero status counts, Add tags, enabled pause flags, empty
 * text fields and the current time.
 */
using System;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;

using Editor.DalSQLite;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// MSeniorAndroidMultiSupremacy业务类
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        /// <summary>
        /// 对象添加初始化
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorAndroidMultiSupremacy aSource)
        {
            // Any exception from these steps is logged and swallowed, so the caller is not told if
            // setup failed.
            try
            {
                // A null source is skipped with no error.
                if (aSource != null)
                {
                    // Any UUID already on the object is replaced with one from Factory.GuidFactory
                    // for aKey.
                    aSource.UUID = Factory.GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    // Each field and its Bak copy get the same value, so current and backup start
                    // equal.
                    aSource.Tag = ETagType.Add;
                    aSource.TagBak = ETagType.Add;
                    aSource.Pause = EPause.enable;
                    aSource.PauseBak = EPause.enable;
                    aSource.Reason = string.Empty;
                    // DateTime.Now gives local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
