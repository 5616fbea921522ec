/*
 * Resets a SeniorAndroidDetail record to the defaults of a new local addition: a fresh UUID from
 * the key, a zero source ID and statuses, Add tags, enabled pause, empty text and the current
 * time. A null record is skipped, and any exception is logged instead of thrown.
 */
using System;
using System.Web;

using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorAndroidDetail业务实例类
    /// </summary>
    public partial class BSeniorAndroidDetail
    {
        #region 默认记录填充方法
        /// <summary>
        /// 新增记录填充默认值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorAndroidDetail aSource)
        {
            // The caller gets no error signal; if GetGuid throws, no field below is set.
            try
            {
                if (aSource != null)
                {
                    // The UUID depends on aKey.
                    aSource.UUID = GuidFactory.GetGuid(aKey);                  
                    aSource.ID = 0;                                           //源ID
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;        //本地重复状态
                    aSource.OnlineStatus = EOnlineStatus.None;               //在线状态
                    aSource.LocalStatus = string.Empty;                         //数据来源状态
                    // Tag and TagBak both start as Add, so the backup mark matches the current
                    // one.
                    aSource.Tag = ETagType.Add;                             //标记
                    aSource.TagBak = ETagType.Add;                          //备用标记
                    aSource.Pause = EPause.enable;                              //暂停
                    aSource.PauseBak = EPause.enable;                           //备用暂停，用于保存备用下载状态
                    aSource.Reason = string.Empty;
                    // This is local clock time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
