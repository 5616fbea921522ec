/*
 * Prepares, edits and snapshots MSeniorCss records in memory, with no database calls of its own.
 * SetAddDefaultBase resets a record's identity and status fields before it is added. Edit copies
 * only the properties whose names the caller lists. UpdateBak and RestoreBak mirror each other
 * over the same thirteen pairs of current and Bak fields: one commits the current values, and the
 * other discards edits back to the last commit. Each public method does nothing when given null
 * and logs any exception instead of rethrowing it, so callers never see a failure.
 */
namespace Editor.BLL.EditorDB
{
    using System;
    using System.Runtime.CompilerServices;
    using Editor.BLL.Factory;
    using Editor.Domain.Common;
    using Editor.Domain.CommEnum;
    using Editor.Domain.EditorDB;
    using Editor.DalInterface.EditorDB;

    public partial class BSeniorCss
    {
        /// <summary>
        /// Readies a record for insertion by giving it a fresh identity and default statuses.
        /// PlanUUID, GroupUUID, the content fields and every Bak field except TagBak keep whatever
        /// the caller put there, so a later RestoreBak brings back those Bak values, not the
        /// current ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorCss aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // The UUID comes from GuidFactory keyed by aKey, so a record copied from an
                    // existing one does not keep the old UUID.
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    // ID is forced to 0, which drops any ID carried over when the record was
                    // cloned from a stored one.
                    aSource.ID = 0L;
                    aSource.ConflictsStatus = (int)EConflictsStatus.Default;
                    aSource.RepeatStatus = (int)ERepeatStatus.Default;
                    aSource.OnlineStatus = EOnlineStatus.None;
                    // LocalStatus becomes an empty string rather than null.
                    aSource.LocalStatus = string.Empty;
                    // Tag and TagBak are set together so that a RestoreBak on a new creative keeps
                    // the Default tag.
                    aSource.Tag = ETagType.Default;
                    aSource.TagBak = ETagType.Default;
                    aSource.Reason = string.Empty;
                    // This is local time from DateTime.Now, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception exception)
            {
                // The error is logged and swallowed, so any fields assigned before the failure
                // stay set and the caller cannot tell that the reset stopped partway.
                App.Logging.LogContext.GetLogger().Print.Error(exception);
            }
        }

        /// <summary>
        /// Copies from aValue into aSource only the properties named in aValueColumns, in the order
        /// given. For example, Edit(a, b, "Title", "TitleBak") sets a.Title = b.Title and
        /// a.TitleBak = b.TitleBak and touches nothing else. An empty list changes nothing, a
        /// repeated name just copies the same value twice, and a name with no matching case is
        /// ignored without any error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorCss aSource, MSeniorCss aValue, params string[] aValueColumns)
        {
            try
            {
                // If either record is null the call does nothing, and the caller gets no signal
                // that nothing was copied.
                if ((aSource != null) && (aValue != null))
                {
                    // A null aValueColumns array makes this foreach throw NullReferenceException,
                    // which the catch below logs.
                    foreach (string str in aValueColumns)
                    {
                        // The names are matched as exact, case-sensitive string literals, so
                        // "title" copies nothing. If a property is renamed, its case label here
                        // must be changed by hand.
                        switch (str)
                        {
                            case "UUID":
                                aSource.UUID = aValue.UUID;
                                break;
                            case "ID":
                                aSource.ID = aValue.ID;
                                break;
                            case "PlanUUID":
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case "PlanID":
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case "GroupUUID":
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case "GroupID":
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case "ConflictsStatus":
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case "RepeatStatus":
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case "OnlineStatus":
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case "LocalStatus":
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            case "Tag":
                                aSource.Tag = aValue.Tag;
                                break;
                            case "TagBak":
                                aSource.TagBak = aValue.TagBak;
                                break;
                            case "Title":
                                aSource.Title = aValue.Title;
                                break;
                            case "TitleBak":
                                aSource.TitleBak = aValue.TitleBak;
                                break;
                            case "PicImg":
                                aSource.PicImg = aValue.PicImg;
                                break;
                            case "PicImgBak":
                                aSource.PicImgBak = aValue.PicImgBak;
                                break;
                            case "Desc1Text":
                                aSource.Desc1Text = aValue.Desc1Text;
                                break;
                            case "Desc1TextBak":
                                aSource.Desc1TextBak = aValue.Desc1TextBak;
                                break;
                            case "Desc2Text":
                                aSource.Desc2Text = aValue.Desc2Text;
                                break;
                            case "Desc2TextBak":
                                aSource.Desc2TextBak = aValue.Desc2TextBak;
                                break;
                            case "Desc3Text":
                                aSource.Desc3Text = aValue.Desc3Text;
                                break;
                            case "Desc3TextBak":
                                aSource.Desc3TextBak = aValue.Desc3TextBak;
                                break;
                            case "ShowUrl":
                                aSource.ShowUrl = aValue.ShowUrl;
                                break;
                            case "ShowUrlBak":
                                aSource.ShowUrlBak = aValue.ShowUrlBak;
                                break;
                            case "TargetUrl":
                                aSource.TargetUrl = aValue.TargetUrl;
                                break;
                            case "TargetUrlBak":
                                aSource.TargetUrlBak = aValue.TargetUrlBak;
                                break;
                            case "Pause":
                                aSource.Pause = aValue.Pause;
                                break;
                            case "PauseBak":
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case "Repeat":
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case "RepeatBak":
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            case "Reason":
                                aSource.Reason = aValue.Reason;
                                break;
                            // Each case is independent, so the order of the labels has no effect.
                            // Only the order of the names in aValueColumns decides the order of
                            // assignment.
                            case "PhoneLibRelationsBak":
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            case "PhoneLibRelations":
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            case "AppLibRelationsBak":
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            case "AppLibRelations":
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            case "ImageLibRelationsBak":
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            case "ImageLibRelations":
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            // LastUpdateTime changes only when the caller lists it, because Edit
                            // does not stamp the time itself.
                            case "LastUpdateTime":
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The names processed before the failure stay copied, so an exception can leave
                // aSource partly updated.
                App.Logging.LogContext.GetLogger().Print.Error(exception);
            }
        }

        /// <summary>
        /// Commits the current content by copying each of the thirteen content fields into its Bak
        /// twin. Once it runs, RestoreBak changes nothing until a current field is edited again.
        /// Identity, status, Reason and LastUpdateTime are outside this snapshot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorCss aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // The thirteen assignments here must stay in step with the ones in RestoreBak,
                    // or a field will be saved without being restored, or restored without being
                    // saved.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.PicImgBak = aSource.PicImg;
                    aSource.Desc1TextBak = aSource.Desc1Text;
                    aSource.Desc2TextBak = aSource.Desc2Text;
                    aSource.Desc3TextBak = aSource.Desc3Text;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception exception)
            {
                // If this fails partway, only some fields are committed, and the log entry is the
                // only trace of it.
                App.Logging.LogContext.GetLogger().Print.Error(exception);
            }
        }

        /// <summary>
        /// Discards edits by copying each Bak field back into its current field. For example, if
        /// Title was "A" at the last UpdateBak and has since been edited to "B", this sets it back
        /// to "A". Fields outside the thirteen pairs keep their edited values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorCss aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Tag goes back to TagBak. On a record that has only been through
                    // SetAddDefaultBase, that is the Default tag.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.PicImg = aSource.PicImgBak;
                    aSource.Desc1Text = aSource.Desc1TextBak;
                    aSource.Desc2Text = aSource.Desc2TextBak;
                    aSource.Desc3Text = aSource.Desc3TextBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception exception)
            {
                // As in UpdateBak, a failure here can leave the record half restored.
                App.Logging.LogContext.GetLogger().Print.Error(exception);
            }
        }

        /// <summary>
        /// Runs once, before the first use of any static member, so _SeniorCss holds the EditorDB
        /// SeniorCss data-access object from DalFactory before anything can use it. If DalFactory
        /// throws here, every later use of BSeniorCss fails with a TypeInitializationException.
        /// </summary>
        static BSeniorCss()
        {
            _SeniorCss = DalFactory.EditorDB.SeniorCss;
        }
    }
}
