/*
 * Static helpers that manage the field values of an MSeniorTagAbstract record. They prepare a
 * record for insertion, copy chosen properties from one instance onto another by name, and
 * snapshot current values into their "Bak" twins. SetAddDefaultBase gives a record a fresh UUID
 * and resets its status fields. Edit copies only the properties named by the caller. UpdateBak
 * makes each editable Bak field equal to its current value. Every method does nothing when given
 * null, and logs any exception instead of rethrowing it, so a failure partway leaves the target
 * partly updated.
 */
using System;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagAbstract
    {
        /// <summary>
        /// Resets identity and status fields on aSource in place. Properties not listed here keep
        /// whatever values aSource already had, including Title, the URLs, PlanUUID and GroupUUID.
        /// A null aSource is ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorTagAbstract aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // The UUID is produced by GuidFactory from aKey, and ID is cleared to 0
                    // alongside the status counters.
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = Domain.CommEnum.EOnlineStatus.None;
                    aSource.LocalStatus = "";
                    // Tag and TagBak are both set to Add, and Pause and PauseBak are both set to
                    // enable, so each of these current/Bak pairs starts out equal.
                    aSource.Tag = Domain.CommEnum.ETagType.Add;
                    aSource.TagBak = Domain.CommEnum.ETagType.Add;
                    aSource.Pause = Domain.CommEnum.EPause.enable;
                    aSource.PauseBak = Domain.CommEnum.EPause.enable;
                    aSource.Reason = "";
                    // DateTime.Now stamps local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller cannot tell that the
                // defaults were only partly applied.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies from aValue to aSource only the properties whose names appear in aValueColumns.
        /// Each name must match a property name exactly, because case labels use nameof, for
        /// example "Title". A name with no matching case is skipped silently. A repeated name
        /// copies the same value again, and an empty list changes nothing. For example, Edit(a, b,
        /// "Title", "Pause") sets a.Title to b.Title and a.Pause to b.Pause and leaves a.TitleBak
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorTagAbstract aSource, MSeniorTagAbstract aValue,params string[] aValueColumns)
        {
            try
            {
                // If either record is null, the whole copy is skipped and no properties change.
                if (aSource != null && aValue != null)
                {
                    // Passing an explicit null array makes this loop throw. The catch below logs
                    // the exception, and no property is copied.
                    foreach (var tempItem in aValueColumns)
                    {
                        // Each current value and its Bak twin are separate cases, so copying one
                        // never updates the other. To copy both, list both names.
                        switch (tempItem)
                        {
                            case nameof(aValue.UUID):
                                aSource.UUID = aValue.UUID;
                                break;
                            case nameof(aValue.ID):
                                aSource.ID = aValue.ID;
                                break;
                            // PlanUUID, PlanID, GroupUUID and GroupID can only be changed through
                            // Edit. SetAddDefaultBase and UpdateBak never set them.
                            case nameof(aValue.PlanUUID):
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case nameof(aValue.PlanID):
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case nameof(aValue.GroupUUID):
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case nameof(aValue.GroupID):
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case nameof(aValue.ConflictsStatus):
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case nameof(aValue.RepeatStatus):
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case nameof(aValue.OnlineStatus):
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case nameof(aValue.LocalStatus):
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            case nameof(aValue.Tag):
                                aSource.Tag = aValue.Tag;
                                break;
                            case nameof(aValue.TagBak):
                                aSource.TagBak = aValue.TagBak;
                                break;
                            case nameof(aValue.Title):
                                aSource.Title = aValue.Title;
                                break;
                            case nameof(aValue.TitleBak):
                                aSource.TitleBak = aValue.TitleBak;
                                break;
                            case nameof(aValue.DescText):
                                aSource.DescText = aValue.DescText;
                                break;
                            case nameof(aValue.DescTextBak):
                                aSource.DescTextBak = aValue.DescTextBak;
                                break;
                            case nameof(aValue.ShowUrl):
                                aSource.ShowUrl = aValue.ShowUrl;
                                break;
                            case nameof(aValue.ShowUrlBak):
                                aSource.ShowUrlBak = aValue.ShowUrlBak;
                                break;
                            case nameof(aValue.TargetUrl):
                                aSource.TargetUrl = aValue.TargetUrl;
                                break;
                            case nameof(aValue.TargetUrlBak):
                                aSource.TargetUrlBak = aValue.TargetUrlBak;
                                break;
                            case nameof(aValue.Tag1H1):
                                aSource.Tag1H1 = aValue.Tag1H1;
                                break;
                            case nameof(aValue.Tag1H1Bak):
                                aSource.Tag1H1Bak = aValue.Tag1H1Bak;
                                break;
                            case nameof(aValue.Text1):
                                aSource.Text1 = aValue.Text1;
                                break;
                            case nameof(aValue.Text1Bak):
                                aSource.Text1Bak = aValue.Text1Bak;
                                break;
                            case nameof(aValue.TargetUrl1):
                                aSource.TargetUrl1 = aValue.TargetUrl1;
                                break;
                            case nameof(aValue.TargetUrl1Bak):
                                aSource.TargetUrl1Bak = aValue.TargetUrl1Bak;
                                break;
                            case nameof(aValue.Tag2H1):
                                aSource.Tag2H1 = aValue.Tag2H1;
                                break;
                            case nameof(aValue.Tag2H1Bak):
                                aSource.Tag2H1Bak = aValue.Tag2H1Bak;
                                break;
                            case nameof(aValue.Text2):
                                aSource.Text2 = aValue.Text2;
                                break;
                            case nameof(aValue.Text2Bak):
                                aSource.Text2Bak = aValue.Text2Bak;
                                break;
                            case nameof(aValue.TargetUrl2):
                                aSource.TargetUrl2 = aValue.TargetUrl2;
                                break;
                            case nameof(aValue.TargetUrl2Bak):
                                aSource.TargetUrl2Bak = aValue.TargetUrl2Bak;
                                break;
                            case nameof(aValue.Pause):
                                aSource.Pause = aValue.Pause;
                                break;
                            case nameof(aValue.PauseBak):
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case nameof(aValue.Repeat):
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case nameof(aValue.RepeatBak):
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            case nameof(aValue.Reason):
                                aSource.Reason = aValue.Reason;
                                break;
                            // The three relation properties and their Bak twins are copied in the
                            // same way as the scalar fields, only when their names are listed.
                            case nameof(aValue.PhoneLibRelationsBak):
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            case nameof(aValue.PhoneLibRelations):
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            case nameof(aValue.AppLibRelationsBak):
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            case nameof(aValue.AppLibRelations):
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            case nameof(aValue.ImageLibRelationsBak):
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            case nameof(aValue.ImageLibRelations):
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            // Edit does not stamp LastUpdateTime on its own. The time changes only
                            // when "LastUpdateTime" is named and is then taken from aValue.
                            case nameof(aValue.LastUpdateTime):
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Columns processed before an exception stay copied. The ones after it are not
                // applied.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Snapshots sixteen current values into their Bak counterparts, so each pair matches
        /// afterwards. Fields with no Bak twin are left untouched, namely UUID, ID, Plan and Group
        /// keys, the status fields, Reason and LastUpdateTime. A null aSource is ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorTagAbstract aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // TagBak is overwritten with the current Tag, so the Add value that
                    // SetAddDefaultBase placed in TagBak is replaced by whatever Tag holds now.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.DescTextBak = aSource.DescText;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.Tag1H1Bak = aSource.Tag1H1;
                    aSource.Text1Bak = aSource.Text1;
                    aSource.TargetUrl1Bak = aSource.TargetUrl1;
                    aSource.Tag2H1Bak = aSource.Tag2H1;
                    aSource.Text2Bak = aSource.Text2;
                    aSource.TargetUrl2Bak = aSource.TargetUrl2;
                    // Pause and Repeat are snapshotted together with the text and URL fields. A
                    // later Edit that names only "Pause" makes Pause differ from PauseBak again
                    // until the next UpdateBak.
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    // The relation Bak properties receive the values currently held by the
                    // relation properties, in the same pass as the scalar fields.
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception ex)
            {
                // Because the assignments run in order, an exception here leaves the earlier Bak
                // fields updated and the later ones unchanged.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
