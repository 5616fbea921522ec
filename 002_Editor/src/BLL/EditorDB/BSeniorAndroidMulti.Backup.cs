/*
 * Snapshots the editable fields of an MSeniorAndroidMulti object into its matching Bak properties,
 * and copies them back later so a caller can undo edits on the same object. UpdateBak writes the
 * current values into the backups, and RestoreBak writes the backups back into the current fields.
 * Both work in place and return nothing. The snapshot lives only on the object, so RestoreBak
 * brings back whatever the last UpdateBak stored.
 */
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using Editor.Domain.SQL;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.Error;
using Editor.Domain.CommEnum;
using Editor.BLL.Factory;
using Editor.BLL.Validate.Template;
using Editor.DalInterface.EditorDB;
using App.Logging;
namespace Editor.BLL.EditorDB
{
    ///<summary>
    ///BSeniorAndroidMulti
    ///</summary>
    public partial class BSeniorAndroidMulti
    {
        ///<summary>
        ///更新备份
        ///</summary>
        ///<param name="aSource">数据对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(Domain.EditorDB.MSeniorAndroidMulti aSource)
        {
            // Any exception is logged and swallowed, so the caller gets no signal that the
            // snapshot is incomplete.
            try
            {
                // A null argument is skipped silently rather than raising an error.
                if (aSource != null)
                {
                    // Each current value overwrites its backup, so a second call replaces the
                    // earlier snapshot. For example, Title "A" gives TitleBak "A". If Title is
                    // later edited to "B", RestoreBak puts "A" back.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.Appname1H1Bak = aSource.Appname1H1;
                    aSource.Pic1ImgBak = aSource.Pic1Img;
                    aSource.AndroiddownloadUrl1Bak = aSource.AndroiddownloadUrl1;
                    aSource.PackageName1H1Bak = aSource.PackageName1H1;
                    aSource.PackageVersion1H1Bak = aSource.PackageVersion1H1;
                    aSource.Appname2H1Bak = aSource.Appname2H1;
                    aSource.Pic2ImgBak = aSource.Pic2Img;
                    aSource.AndroiddownloadUrl2Bak = aSource.AndroiddownloadUrl2;
                    aSource.PackageName2H1Bak = aSource.PackageName2H1;
                    aSource.PackageVersion2H1Bak = aSource.PackageVersion2H1;
                    aSource.Appname3H1Bak = aSource.Appname3H1;
                    aSource.Pic3ImgBak = aSource.Pic3Img;
                    aSource.AndroiddownloadUrl3Bak = aSource.AndroiddownloadUrl3;
                    aSource.PackageName3H1Bak = aSource.PackageName3H1;
                    aSource.PackageVersion3H1Bak = aSource.PackageVersion3H1;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    // The relation values are assigned as they are, with no clone step here.
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception ex01)
            {
                // If a setter throws partway through, the fields assigned before it keep their new
                // backup values.
                LogContext.GetLogger().Print.Error(ex01);
            }
        }
        ///<summary>
        ///还原数据
        ///</summary>
        ///<param name="aSource">数据对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(Domain.EditorDB.MSeniorAndroidMulti aSource)
        {
            // RestoreBak only undoes edits correctly after an UpdateBak call on this same object.
            // Otherwise the fields get whatever the Bak properties already held.
            try
            {
                // A null argument is skipped silently, the same as in UpdateBak.
                if (aSource != null)
                {
                    // This mirrors UpdateBak field for field. A field added to one list but not
                    // the other would be backed up but never restored, or restored from a stale
                    // value.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.Appname1H1 = aSource.Appname1H1Bak;
                    aSource.Pic1Img = aSource.Pic1ImgBak;
                    aSource.AndroiddownloadUrl1 = aSource.AndroiddownloadUrl1Bak;
                    aSource.PackageName1H1 = aSource.PackageName1H1Bak;
                    aSource.PackageVersion1H1 = aSource.PackageVersion1H1Bak;
                    aSource.Appname2H1 = aSource.Appname2H1Bak;
                    aSource.Pic2Img = aSource.Pic2ImgBak;
                    aSource.AndroiddownloadUrl2 = aSource.AndroiddownloadUrl2Bak;
                    aSource.PackageName2H1 = aSource.PackageName2H1Bak;
                    aSource.PackageVersion2H1 = aSource.PackageVersion2H1Bak;
                    aSource.Appname3H1 = aSource.Appname3H1Bak;
                    aSource.Pic3Img = aSource.Pic3ImgBak;
                    aSource.AndroiddownloadUrl3 = aSource.AndroiddownloadUrl3Bak;
                    aSource.PackageName3H1 = aSource.PackageName3H1Bak;
                    aSource.PackageVersion3H1 = aSource.PackageVersion3H1Bak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    // The relation backups are assigned back as they are, with no clone step here.
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex01)
            {
                // Errors are logged only, so a failed restore can leave some fields reverted and
                // others still edited.
                LogContext.GetLogger().Print.Error(ex01);
            }
        }
    }
}
