/*
 * Resets a new MSeniorHotspotGuide record in place to its add-time defaults before it is saved,
 * giving it a UUID from GuidFactory for the given key and resetting its status, tag, pause and
 * reason fields.
 */
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using Editor.Domain.CommEnum;
using Editor.Domain;
using Editor.BLL.Factory;
using Editor.DalInterface;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
        #region 设置默认值

        /// <summary>
        /// 设置新添加时的默认值,SaveAdd调用即可
        /// </summary>
        /// <param name="aKey">数据库对象</param>
        /// <param name="aSource">数据对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorHotspotGuide aSource)
        {
            // Any exception from these assignments is logged and swallowed, so the caller gets no
            // signal and the object may be left only partly reset.
            try
            {
                // A null source is silently ignored.
                if (aSource == null)
                {
                    return;
                }
                //新添加：
                aSource.UUID = GuidFactory.GetGuid(aKey);
                aSource.ID = CAddDefaultValue.C_Long_Zero;
                aSource.ConflictsStatus = CAddDefaultValue.C_Enum_Zero_int;
                aSource.RepeatStatus = CAddDefaultValue.C_Enum_Zero_int;
                aSource.OnlineStatus = EOnlineStatus.None;
                aSource.LocalStatus = CAddDefaultValue.C_Str_Empty;
                aSource.Tag = ETagType.Default;
                // TagBak copies the Tag set just above, so the backup starts equal to the current
                // value; copying before that assignment would keep a stale tag.
                aSource.TagBak = aSource.Tag;
                aSource.Pause = EPause.enable;
                // Same ordering rule as TagBak: Pause must be set first.
                aSource.PauseBak = aSource.Pause;
                aSource.Reason = CAddDefaultValue.C_Str_Empty;
                // Uses the machine's local time, not UTC.
                aSource.LastUpdateTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
