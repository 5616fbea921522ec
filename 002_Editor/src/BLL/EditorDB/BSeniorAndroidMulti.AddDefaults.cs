/*
 * Puts an MSeniorAndroidMulti into a blank new-record state in place: it gets a fresh UUID for the
 * given key, zeroed ID and status fields, default tags, a current timestamp and empty package
 * fields. A null source is ignored, and any exception is logged rather than thrown.
 */
using System;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMulti
    {
        /// <summary>
        /// 生成新数据对象
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorAndroidMulti aSource)
        {

            try
            {
                // A null source does nothing, so the caller gets no error and no object.
                if (aSource != null)
                {
                    aSource.UUID = Factory.GuidFactory.GetGuid(aKey);
                    // The ID is reset to 0 while the UUID above comes from the key.
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.LocalStatus = "";
                    // Tag and its Bak copy are both set to Default, so they start out equal.
                    aSource.Tag = ETagType.Default;
                    aSource.TagBak = ETagType.Default;
                    aSource.Reason = "";
                    // This is local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                    // Each of the three package name and version slots has a Bak copy, and all
                    // twelve start empty.
                    aSource.PackageName1H1 = string.Empty;
                    aSource.PackageName1H1Bak = string.Empty;
                    aSource.PackageName2H1 = string.Empty;
                    aSource.PackageName2H1Bak = string.Empty;
                    aSource.PackageName3H1 = string.Empty;
                    aSource.PackageName3H1Bak = string.Empty;
                    aSource.PackageVersion1H1 = string.Empty;
                    aSource.PackageVersion1H1Bak = string.Empty;
                    aSource.PackageVersion2H1 = string.Empty;
                    aSource.PackageVersion2H1Bak = string.Empty;
                    aSource.PackageVersion3H1 = string.Empty;
                    aSource.PackageVersion3H1Bak = string.Empty;

                }
            }
            catch (Exception ex)
            {
                // The exception is logged but not rethrown, so the fields set before the failure
                // keep their new values.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
