/*
 * Static helpers that set up and move field values on an MSeniorAndroid record. SetAddDefaultBase
 * puts a record into new-record state: it draws a UUID from Factory.GuidFactory using aKey and
 * clears identity, status and package fields. Edit copies only the named columns from one record
 * onto another. UpdateBak and RestoreBak work as a pair over the same fifteen field pairs:
 * UpdateBak copies each working field into its Bak twin, and RestoreBak copies it back. Every
 * method returns quietly when given a null record, and logs any exception instead of throwing it,
 * so callers get no failure signal.
 */
using System;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    #region 定义.
    /// <summary>业务实体:高级安卓 </summary>
    public partial class BSeniorAndroid
    {
        #region 基础

        ///<summary>被动初始。界面或BLL逻辑。内部初始，或添加默认，添加必要字段。</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorAndroid aSource)
        {
            // An exception from any assignment below is logged and swallowed, so the record can be
            // left with only the earlier fields reset.
            try
            {
                // A null record is ignored without logging anything.
                if (aSource == null)
                    return;

                // The UUID comes from GuidFactory based on aKey, and ID goes back to 0. A record
                // copied from an existing one therefore loses its old identity here.
                aSource.UUID = Factory.GuidFactory.GetGuid(aKey);
                aSource.ID = 0;
                aSource.ConflictsStatus = 0;
                aSource.RepeatStatus = 0;
                // A new record starts with no online status (None), with conflict and repeat
                // status cleared and no local status.
                aSource.OnlineStatus = EOnlineStatus.None;
                aSource.LocalStatus = string.Empty;

                // The record starts untagged at Default, and the Reason text is cleared with it.
                aSource.Tag = ETagType.Default;
                // Tag and TagBak are set to the same value, so RestoreBak on a fresh record keeps
                // Tag as Default.
                aSource.TagBak = ETagType.Default;
                aSource.Reason = string.Empty;

                // Uses local clock time (DateTime.Now), not UTC.
                aSource.LastUpdateTime = DateTime.Now;
                // The package name and version are cleared together with their Bak twins, so a
                // later RestoreBak also gives empty strings. Fields such as Title, AppnameH1 or
                // the relation fields are not touched here and keep whatever value the caller set.
                aSource.PackageNameH1 = string.Empty;
                aSource.PackageNameH1Bak = string.Empty;
                aSource.PackageVersionH1 = string.Empty;
                aSource.PackageVersionH1Bak = string.Empty;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        ///<summary>更新某个字段.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorAndroid aSource, MSeniorAndroid aValue, params string[] aValueColumns)
        {
            // If an exception stops the loop, the columns handled before it stay copied and the
            // later ones do not.
            try
            {
                // Either record being null leaves aSource unchanged.
                if (aSource == null || aValue == null)
                    return;

                // An empty column list changes nothing. A null array passed explicitly makes the
                // foreach throw, and the catch below logs it.
                foreach (string item in aValueColumns)
                {
                    // Null column names are skipped so that one bad entry does not end the loop.
                    if (item == null) continue;

                // Names are matched exactly against JW_SeniorAndroid property names, so matching
                // is case-sensitive. A name with no case, such as "title" or "Type", copies
                // nothing and raises no error. Each case uses continue to move on to the next
                // column. For example, Edit(target, source, "Title", "TitleBak") copies both
                // fields, but Edit(target, source, "Title") leaves target.TitleBak as it was.
                switch (item)
                {
                    // UUID and ID can be overwritten here, which gives aSource another record's
                    // identity.
                    case nameof(JW_SeniorAndroid.UUID): //"UUID":
                        aSource.UUID = aValue.UUID;
                        continue;
                    case nameof(JW_SeniorAndroid.ID): //"ID":
                        aSource.ID = aValue.ID;
                        continue;
                    case nameof(JW_SeniorAndroid.PlanUUID): //"PlanUUID":
                        aSource.PlanUUID = aValue.PlanUUID;
                        continue;
                    case nameof(JW_SeniorAndroid.PlanID): //"PlanID":
                        aSource.PlanID = aValue.PlanID;
                        continue;
                    case nameof(JW_SeniorAndroid.GroupUUID): //"GroupUUID":
                        aSource.GroupUUID = aValue.GroupUUID;
                        continue;
                    case nameof(JW_SeniorAndroid.GroupID): //"GroupID":
                        aSource.GroupID = aValue.GroupID;
                        continue;
                    // The status fields are copied only when named, and no backup of them exists,
                    // so RestoreBak cannot undo these changes.
                    case nameof(JW_SeniorAndroid.ConflictsStatus): //"ConflictsStatus":
                        aSource.ConflictsStatus = aValue.ConflictsStatus;
                        continue;
                    case nameof(JW_SeniorAndroid.RepeatStatus): //"RepeatStatus":
                        aSource.RepeatStatus = aValue.RepeatStatus;
                        continue;
                    case nameof(JW_SeniorAndroid.OnlineStatus): //"OnlineStatus":
                        aSource.OnlineStatus = aValue.OnlineStatus;
                        continue;
                    case nameof(JW_SeniorAndroid.LocalStatus): //"LocalStatus":
                        aSource.LocalStatus = aValue.LocalStatus;
                        continue;
                    case nameof(JW_SeniorAndroid.Tag): //"Tag":
                        aSource.Tag = aValue.Tag;
                        continue;
                    case nameof(JW_SeniorAndroid.TagBak): //"TagBak":
                        aSource.TagBak = aValue.TagBak;
                        continue;
                    // Each working field and its Bak twin are separate columns, so copying one
                    // never updates the other.
                    case nameof(JW_SeniorAndroid.Title): //"Title":
                        aSource.Title = aValue.Title;
                        continue;
                    case nameof(JW_SeniorAndroid.TitleBak): //"TitleBak":
                        aSource.TitleBak = aValue.TitleBak;
                        continue;
                    case nameof(JW_SeniorAndroid.AppnameH1): //"AppnameH1":
                        aSource.AppnameH1 = aValue.AppnameH1;
                        continue;
                    case nameof(JW_SeniorAndroid.AppnameH1Bak): //"AppnameH1Bak":
                        aSource.AppnameH1Bak = aValue.AppnameH1Bak;
                        continue;
                    case nameof(JW_SeniorAndroid.AppdescText): //"AppdescText":
                        aSource.AppdescText = aValue.AppdescText;
                        continue;
                    case nameof(JW_SeniorAndroid.AppdescTextBak): //"AppdescTextBak":
                        aSource.AppdescTextBak = aValue.AppdescTextBak;
                        continue;
                    case nameof(JW_SeniorAndroid.ShowUrl): //"ShowUrl":
                        aSource.ShowUrl = aValue.ShowUrl;
                        continue;
                    case nameof(JW_SeniorAndroid.ShowUrlBak): //"ShowUrlBak":
                        aSource.ShowUrlBak = aValue.ShowUrlBak;
                        continue;
                    case nameof(JW_SeniorAndroid.TargetUrl): //"TargetUrl":
                        aSource.TargetUrl = aValue.TargetUrl;
                        continue;
                    case nameof(JW_SeniorAndroid.TargetUrlBak): //"TargetUrlBak":
                        aSource.TargetUrlBak = aValue.TargetUrlBak;
                        continue;
                    case nameof(JW_SeniorAndroid.PicImg): //"PicImg":
                        aSource.PicImg = aValue.PicImg;
                        continue;
                    case nameof(JW_SeniorAndroid.PicImgBak): //"PicImgBak":
                        aSource.PicImgBak = aValue.PicImgBak;
                        continue;
                    case nameof(JW_SeniorAndroid.AndroiddownloadUrl): //"AndroiddownloadUrl":
                        aSource.AndroiddownloadUrl = aValue.AndroiddownloadUrl;
                        continue;
                    case nameof(JW_SeniorAndroid.AndroiddownloadUrlBak): //"AndroiddownloadUrlBak":
                        aSource.AndroiddownloadUrlBak = aValue.AndroiddownloadUrlBak;
                        continue;
                    case nameof(JW_SeniorAndroid.PackageNameH1): //"PackageNameH1":
                        aSource.PackageNameH1 = aValue.PackageNameH1;
                        continue;
                    case nameof(JW_SeniorAndroid.PackageNameH1Bak): //"PackageNameH1Bak":
                        aSource.PackageNameH1Bak = aValue.PackageNameH1Bak;
                        continue;
                    case nameof(JW_SeniorAndroid.PackageVersionH1): //"PackageVersionH1":
                        aSource.PackageVersionH1 = aValue.PackageVersionH1;
                        continue;
                    case nameof(JW_SeniorAndroid.PackageVersionH1Bak): //"PackageVersionH1Bak":
                        aSource.PackageVersionH1Bak = aValue.PackageVersionH1Bak;
                        continue;
                    case nameof(JW_SeniorAndroid.Pause): //"Pause":
                        aSource.Pause = aValue.Pause;
                        continue;
                    case nameof(JW_SeniorAndroid.PauseBak): //"PauseBak":
                        aSource.PauseBak = aValue.PauseBak;
                        continue;
                    case nameof(JW_SeniorAndroid.Repeat): //"Repeat":
                        aSource.Repeat = aValue.Repeat;
                        continue;
                    case nameof(JW_SeniorAndroid.RepeatBak): //"RepeatBak":
                        aSource.RepeatBak = aValue.RepeatBak;
                        continue;
                    // Reason has no Bak twin, so UpdateBak and RestoreBak never touch it.
                    case nameof(JW_SeniorAndroid.Reason): //"Reason":
                        aSource.Reason = aValue.Reason;
                        continue;
                    case nameof(JW_SeniorAndroid.PhoneLibRelationsBak): //"PhoneLibRelationsBak":
                        aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                        continue;
                    case nameof(JW_SeniorAndroid.PhoneLibRelations): //"PhoneLibRelations":
                        aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                        continue;
                    case nameof(JW_SeniorAndroid.AppLibRelationsBak): //"AppLibRelationsBak":
                        aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                        continue;
                    case nameof(JW_SeniorAndroid.AppLibRelations): //"AppLibRelations":
                        aSource.AppLibRelations = aValue.AppLibRelations;
                        continue;
                    case nameof(JW_SeniorAndroid.ImageLibRelationsBak): //"ImageLibRelationsBak":
                        aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                        continue;
                    case nameof(JW_SeniorAndroid.ImageLibRelations): //"ImageLibRelations":
                        aSource.ImageLibRelations = aValue.ImageLibRelations;
                        continue;
                    // LastUpdateTime is copied as given; Edit does not refresh it to the current
                    // time.
                    case nameof(JW_SeniorAndroid.LastUpdateTime): //"LastUpdateTime":
                        aSource.LastUpdateTime = aValue.LastUpdateTime;
                        continue;
					}
                }
            }
            catch (Exception ex)
            {
                // Logging here is the only trace of a failed edit.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        ///<summary>备份，备份，与运行时才有的关联，唯独Type不用备份：用最后的【类型】和【URL】和【UUID】来查找分类。</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorAndroid aSource)
        {
            // Failures are logged and swallowed, so a backup may stop partway through.
            try
            {
                // A null record is ignored.
                if (aSource == null)
                    return;

                // Each Bak field is overwritten with the current value, so the previous backup is
                // lost. UUID, ID, the plan and group fields, status, Reason and LastUpdateTime are
                // not backed up.
                aSource.TagBak = aSource.Tag;
                aSource.TitleBak = aSource.Title;
                aSource.AppnameH1Bak = aSource.AppnameH1;
                aSource.AppdescTextBak = aSource.AppdescText;
                aSource.ShowUrlBak = aSource.ShowUrl;
                aSource.TargetUrlBak = aSource.TargetUrl;
                aSource.PicImgBak = aSource.PicImg;
                aSource.AndroiddownloadUrlBak = aSource.AndroiddownloadUrl;
                aSource.PackageNameH1Bak = aSource.PackageNameH1;
                aSource.PackageVersionH1Bak = aSource.PackageVersionH1;
                aSource.PauseBak = aSource.Pause;
                aSource.RepeatBak = aSource.Repeat;
                // The three relation fields come last. They are backed up the same way as the
                // scalar fields, by plain assignment.
                aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                aSource.AppLibRelationsBak = aSource.AppLibRelations;
                aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        ///<summary>恢复。运行时的关联值，没有备份的，不用恢复。Type要求恢复吗？不用。</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorAndroid aSource)
        {
            // Failures are logged and swallowed, so a restore may stop partway through.
            try
            {
                // A null record is ignored.
                if (aSource == null)
                    return;

                // This copies the same fifteen pairs as UpdateBak, in reverse. For example, after
                // UpdateBak with Title "A" and a later edit to "B", this sets Title back to "A".
                // If Title was edited and UpdateBak never ran, the result depends on what Bak
                // held, such as Default for Tag after SetAddDefaultBase.
                aSource.Tag = aSource.TagBak;
                aSource.Title = aSource.TitleBak;
                aSource.AppnameH1 = aSource.AppnameH1Bak;
                aSource.AppdescText = aSource.AppdescTextBak;
                aSource.ShowUrl = aSource.ShowUrlBak;
                aSource.TargetUrl = aSource.TargetUrlBak;
                aSource.PicImg = aSource.PicImgBak;
                aSource.AndroiddownloadUrl = aSource.AndroiddownloadUrlBak;
                aSource.PackageNameH1 = aSource.PackageNameH1Bak;
                aSource.PackageVersionH1 = aSource.PackageVersionH1Bak;
                aSource.Pause = aSource.PauseBak;
                aSource.Repeat = aSource.RepeatBak;
                // The relation fields are restored last, from whatever their Bak twins hold at the
                // time of the call.
                aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                aSource.AppLibRelations = aSource.AppLibRelationsBak;
                aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
            }
            catch (Exception ex)
            {
                // Logging here is the only trace of a failed restore.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion 基础
    }
    #endregion 定义.
}
