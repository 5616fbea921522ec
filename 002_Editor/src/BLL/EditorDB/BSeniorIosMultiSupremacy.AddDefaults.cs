/*
 * Prepares a MSeniorIosMultiSupremacy record as a new addition: it gets a fresh UUID for the given
 * key, clears ID and status fields, marks it as added and enabled, and stamps the time.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using System;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高端IOS多元至尊
    /// </summary>
    public partial class BSeniorIosMultiSupremacy
    {
        #region 公用

        /// <summary>
        /// 设置新增默认值
        /// </summary>
        /// <param name="aKey">键</param>
        /// <param name="aSource">资源</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorIosMultiSupremacy aSource)
        {
            try
            {
                // A null source is skipped silently, with no exception.
                if (aSource != null)
                {
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    // Tag and its backup both start as Add, so they match.
                    aSource.Tag = ETagType.Add;
                    aSource.TagBak = ETagType.Add;
                    aSource.Pause = EPause.enable;
                    aSource.PauseBak = EPause.enable;
                    aSource.Reason = string.Empty;
                    // DateTime.Now is local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception error)
            {
                // Errors are logged and swallowed, so the caller gets no signal, and fields
                // assigned before the failure keep their new values.
                App.Logging.LogContext.GetLogger().Print.Error(error);
            }
        }

        #endregion 公用
    }
}
