/*
 * Manages new-record defaults and a shadow copy of MSeniorArticleDetail, whose working fields each
 * have a matching "Bak" field. SetAddDefaultBase prepares a record as a fresh addition, Edit
 * copies chosen properties by name from one record to another, UpdateBak copies the working fields
 * into their Bak twins, and RestoreBak copies them back. UpdateBak and RestoreBak cover the same
 * fifteen field pairs in opposite directions, so a RestoreBak right after an UpdateBak changes
 * nothing. All four methods change the passed object in place, return at once on null input, and
 * log any exception instead of throwing, so callers get no error signal.
 */
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Prilarix.Common;
using System;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using System.Web;

namespace Editor.BLL.EditorDB;

public partial class BSeniorArticleDetail
    {
        /// <summary>
        /// Marks a record as newly added. It gives the record a UUID from GuidFactory for aKey,
        /// zeroes ID and the conflict and repeat statuses, and clears the online and local status
        /// and Reason. Content fields such as Title and the article fields keep whatever the caller
        /// set, and Repeat and RepeatBak are not touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorArticleDetail aSource)
        {
            try
            {
                if (aSource == null)
                {
                    return;
                }
                // The UUID comes from GuidFactory, selected by aKey; no other part of the record
                // affects it.
                aSource.UUID = GuidFactory.GetGuid(aKey);
                aSource.ID = 0L;
                aSource.ConflictsStatus = 0;
                aSource.RepeatStatus = 0;
                aSource.OnlineStatus = EOnlineStatus.None;
                aSource.LocalStatus = string.Empty;
                // Tag and TagBak are both set to Add, so a later RestoreBak on a fresh record
                // leaves Tag as Add rather than reverting it to some earlier value.
                aSource.Tag = ETagType.Add;
                aSource.TagBak = ETagType.Add;
                // Pause and PauseBak are set as a pair for the same reason: the shadow copy must
                // start equal to the working value.
                aSource.Pause = EPause.enable;
                aSource.PauseBak = EPause.enable;
                aSource.Reason = string.Empty;
                // DateTime.Now is local machine time, not UTC.
                aSource.LastUpdateTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                // A setter that throws partway through leaves the earlier assignments in place,
                // and the caller cannot tell that this happened.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies only the named properties from aValue to aSource. For example, Edit(a, b,
        /// "Title", "Pause") sets a.Title = b.Title and a.Pause = b.Pause, and leaves a.TitleBak
        /// and everything else unchanged. An empty list copies nothing. A name listed twice is
        /// simply copied twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorArticleDetail aSource, MSeniorArticleDetail aValue, params string[] aValueColumns)
        {
            try
            {
                // Either record being null ends the call before any field is read.
                if (aSource == null || aValue == null)
                {
                    return;
                }
                // If the caller passes null as the params array itself, the foreach throws
                // NullReferenceException, which the catch below logs.
                foreach (string text in aValueColumns)
                {
                    // Matching is an exact, case-sensitive string comparison, so "title" or a
                    // misspelled name falls through with no effect and no error.
                    switch (text)
                    {
                        // Each label matches a property name exactly. A Bak field is copied only
                        // when its own name, such as "TitleBak", is listed; listing "Title" alone
                        // does not copy TitleBak.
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
                        case "DescText":
                            aSource.DescText = aValue.DescText;
                            break;
                        case "DescTextBak":
                            aSource.DescTextBak = aValue.DescTextBak;
                            break;
                        case "Article1Title":
                            aSource.Article1Title = aValue.Article1Title;
                            break;
                        case "Article1TitleBak":
                            aSource.Article1TitleBak = aValue.Article1TitleBak;
                            break;
                        case "Article1Text":
                            aSource.Article1Text = aValue.Article1Text;
                            break;
                        case "Article1TextBak":
                            aSource.Article1TextBak = aValue.Article1TextBak;
                            break;
                        case "Article1Url":
                            aSource.Article1Url = aValue.Article1Url;
                            break;
                        case "Article1UrlBak":
                            aSource.Article1UrlBak = aValue.Article1UrlBak;
                            break;
                        case "Article1Pic":
                            aSource.Article1Pic = aValue.Article1Pic;
                            break;
                        case "Article1PicBak":
                            aSource.Article1PicBak = aValue.Article1PicBak;
                            break;
                        case "Article2Title":
                            aSource.Article2Title = aValue.Article2Title;
                            break;
                        case "Article2TitleBak":
                            aSource.Article2TitleBak = aValue.Article2TitleBak;
                            break;
                        case "Article2Text":
                            aSource.Article2Text = aValue.Article2Text;
                            break;
                        case "Article2TextBak":
                            aSource.Article2TextBak = aValue.Article2TextBak;
                            break;
                        case "Article2Url":
                            aSource.Article2Url = aValue.Article2Url;
                            break;
                        case "Article2UrlBak":
                            aSource.Article2UrlBak = aValue.Article2UrlBak;
                            break;
                        case "Article2Pic":
                            aSource.Article2Pic = aValue.Article2Pic;
                            break;
                        case "Article2PicBak":
                            aSource.Article2PicBak = aValue.Article2PicBak;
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
                            // RepeatBak can be set here by name, even though SetAddDefaultBase
                            // never sets it.
                            aSource.RepeatBak = aValue.RepeatBak;
                            break;
                        case "Reason":
                            aSource.Reason = aValue.Reason;
                            break;
                        case "LastUpdateTime":
                            aSource.LastUpdateTime = aValue.LastUpdateTime;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Columns listed before the failing one have already been copied, so aSource may
                // be left partly updated.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies the current working values into their Bak twins, replacing the previous snapshot.
        /// Identity, plan and group keys, conflict, repeat, online and local status, Reason and
        /// LastUpdateTime have no Bak field and are not touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorArticleDetail aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Each assignment overwrites the Bak value outright. For example, with Title
                    // "New" and TitleBak "Old", both become "New", and the old value can no longer
                    // be recovered through RestoreBak.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.DescTextBak = aSource.DescText;
                    aSource.Article1TitleBak = aSource.Article1Title;
                    aSource.Article1TextBak = aSource.Article1Text;
                    aSource.Article1UrlBak = aSource.Article1Url;
                    aSource.Article1PicBak = aSource.Article1Pic;
                    aSource.Article2TitleBak = aSource.Article2Title;
                    aSource.Article2TextBak = aSource.Article2Text;
                    aSource.Article2UrlBak = aSource.Article2Url;
                    aSource.Article2PicBak = aSource.Article2Pic;
                    // Pause and Repeat are snapshotted along with the text fields, so a later
                    // RestoreBak also brings back the paused and repeat state.
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Replaces the working values with their Bak twins, undoing any change made since the last
        /// UpdateBak or since values were set directly on the Bak fields. The Bak fields themselves
        /// are left as they are, so calling RestoreBak twice gives the same result as calling it
        /// once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorArticleDetail aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // For example, with Tag Delete and TagBak Add, Tag becomes Add again while
                    // TagBak stays Add.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.DescText = aSource.DescTextBak;
                    aSource.Article1Title = aSource.Article1TitleBak;
                    aSource.Article1Text = aSource.Article1TextBak;
                    aSource.Article1Url = aSource.Article1UrlBak;
                    aSource.Article1Pic = aSource.Article1PicBak;
                    aSource.Article2Title = aSource.Article2TitleBak;
                    aSource.Article2Text = aSource.Article2TextBak;
                    aSource.Article2Url = aSource.Article2UrlBak;
                    aSource.Article2Pic = aSource.Article2PicBak;
                    aSource.Pause = aSource.PauseBak;
                    // Fields without a Bak twin, such as LastUpdateTime and Reason, keep their
                    // current values after the restore.
                    aSource.Repeat = aSource.RepeatBak;
                }
            }
            catch (Exception ex)
            {
                // A failure partway through leaves the fields already assigned restored and the
                // rest still holding their working values.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
