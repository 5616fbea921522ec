/*
 * Resets an MLists record for a new addition: a key-derived UUID, zeroed ID and statuses, Add
 * tags, empty text fields and the current local time.
 */
using System.Diagnostics.CodeAnalysis;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
        #region SetAddDefaultBase 设置添加初始化基础数据
        /// <summary>
        /// 设置添加初始化基础数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MLists aSource)
        {
            try
            {
                // A null record returns at once with nothing logged.
                if (aSource == null)
                    return;
                aSource.UUID = GuidFactory.GetGuid(aKey);
                aSource.ID = 0;
                aSource.ConflictsStatus = 0;
                aSource.RepeatStatus = 0;
                aSource.OnlineStatus = Domain.CommEnum.EOnlineStatus.None;
                aSource.LocalStatus = string.Empty;
                aSource.Tag = Domain.CommEnum.ETagType.Add;
                // TagBak starts equal to Tag.
                aSource.TagBak = Domain.CommEnum.ETagType.Add;
                aSource.Cause = string.Empty;
                aSource.LastUpdateTime = System.DateTime.Now;
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and swallowed, so fields set before the failure keep their
                // new values and the caller sees no error.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
