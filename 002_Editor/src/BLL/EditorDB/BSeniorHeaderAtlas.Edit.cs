/*
 * Manages the editable fields of an MSeniorHeaderAtlas record through three static helpers. The
 * helpers keep no state of their own and act only on the instances passed in. SetAddDefaultBase
 * puts a record into a starting state for adding: a new UUID, a zero ID, cleared status fields,
 * and tag and pause fields equal to their Bak fields. Edit copies a chosen set of properties from
 * one instance onto another, chosen by column names, so a caller can apply a partial change.
 * UpdateBak makes each Bak field equal to its live field. Each helper catches any exception, logs
 * it and returns normally, so callers get no error signal.
 */
namespace Editor.BLL.EditorDB
{
    using Editor.BLL.Factory;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Common;
    using Editor.Domain.EditorDB;
    using System;
    using System.Runtime.CompilerServices;

    public partial class BSeniorHeaderAtlas
    {
        /// <summary>
        /// Overwrites only identity and status fields. PlanUUID, GroupUUID, Title and the text,
        /// URL, picture and relation fields keep whatever the caller set. A null aSource is ignored
        /// without logging.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorHeaderAtlas aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // The UUID comes from GuidFactory for the given key and ID is reset to 0, so a
                    // record filled from an existing one does not keep that record's identity.
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    aSource.ID = 0L;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    // OnlineStatus, LocalStatus and, further down, Reason are cleared to None or
                    // the empty string, alongside the two numeric statuses set to 0.
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    // Tag and TagBak, and on the next lines Pause and PauseBak, get the same
                    // value, so each of these live fields starts equal to its Bak field, the same
                    // state UpdateBak would leave for them.
                    aSource.Tag = ETagType.Default;
                    aSource.TagBak = ETagType.Default;
                    aSource.Pause = EPause.enable;
                    aSource.PauseBak = EPause.enable;
                    aSource.Reason = string.Empty;
                    // DateTime.Now is local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception exception)
            {
                // A failure leaves aSource partly reset, because assignments made before the
                // exception stay in place.
                App.Logging.LogContext.GetLogger().Print.Error(exception);
            }
        }

        /// <summary>
        /// Copies from aValue onto aSource only the properties whose column names appear in
        /// aValueColumns. Each name is compared with == against decoded strings, an ordinal and
        /// case-sensitive match. The first matching branch copies one property and moves on to the
        /// next name. A name that matches no branch is skipped silently, and a repeated name just
        /// copies the same value again. Passing no names does nothing. For example, two names
        /// matching the Title branch and the Pause branch change only Title and Pause on aSource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorHeaderAtlas aSource, MSeniorHeaderAtlas aValue, params string[] aValueColumns)
        {
            try
            {
                // If either instance is null, nothing is copied and nothing is logged. If
                // aValueColumns is itself null, the foreach throws and the catch below logs it.
                if ((aSource != null) && (aValue != null))
                {
                    foreach (string str in aValueColumns)
                    {
                        // Decode is called anew for every comparison, so a name handled near the
                        // end of the chain is compared against each earlier decoded string before
                        // it matches.
                        if (str == StringDecoder.Decode(42344))
                        {
                            aSource.UUID = aValue.UUID;
                            continue;
                        }

                        if (str == StringDecoder.Decode(117902))
                        {
                            aSource.ID = aValue.ID;
                            continue;
                        }

                        if (str == StringDecoder.Decode(122762))
                        {
                            aSource.PlanUUID = aValue.PlanUUID;
                            continue;
                        }

                        if (str == StringDecoder.Decode(117928))
                        {
                            aSource.PlanID = aValue.PlanID;
                            continue;
                        }

                        if (str == StringDecoder.Decode(122782))
                        {
                            aSource.GroupUUID = aValue.GroupUUID;
                            continue;
                        }

                        if (str == StringDecoder.Decode(117910))
                        {
                            aSource.GroupID = aValue.GroupID;
                            continue;
                        }

                        if (str == StringDecoder.Decode(168470))
                        {
                            aSource.ConflictsStatus = aValue.ConflictsStatus;
                            continue;
                        }

                        if (str == StringDecoder.Decode(168442))
                        {
                            aSource.RepeatStatus = aValue.RepeatStatus;
                            continue;
                        }

                        if (str == StringDecoder.Decode(136808))
                        {
                            aSource.OnlineStatus = aValue.OnlineStatus;
                            continue;
                        }

                        if (str == StringDecoder.Decode(142736))
                        {
                            aSource.LocalStatus = aValue.LocalStatus;
                            continue;
                        }

                        if (str == StringDecoder.Decode(122804))
                        {
                            aSource.Tag = aValue.Tag;
                            continue;
                        }

                        if (str == StringDecoder.Decode(168530))
                        {
                            aSource.TagBak = aValue.TagBak;
                            continue;
                        }

                        // Live fields and their Bak fields are separate branches, so copying a
                        // live field never changes its Bak field. A caller who wants both to
                        // change has to name both, or call UpdateBak afterwards.
                        if (str == StringDecoder.Decode(178))
                        {
                            aSource.Title = aValue.Title;
                            continue;
                        }

                        if (str == StringDecoder.Decode(168884))
                        {
                            aSource.TitleBak = aValue.TitleBak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(426))
                        {
                            aSource.DescText = aValue.DescText;
                            continue;
                        }

                        if (str == StringDecoder.Decode(191148))
                        {
                            aSource.DescTextBak = aValue.DescTextBak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(240))
                        {
                            aSource.ShowUrl = aValue.ShowUrl;
                            continue;
                        }

                        if (str == StringDecoder.Decode(168924))
                        {
                            aSource.ShowUrlBak = aValue.ShowUrlBak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(258))
                        {
                            aSource.TargetUrl = aValue.TargetUrl;
                            continue;
                        }

                        if (str == StringDecoder.Decode(190224))
                        {
                            aSource.TargetUrlBak = aValue.TargetUrlBak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(7772))
                        {
                            aSource.Text1 = aValue.Text1;
                            continue;
                        }

                        if (str == StringDecoder.Decode(192564))
                        {
                            aSource.Text1Bak = aValue.Text1Bak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(1184))
                        {
                            aSource.Text2 = aValue.Text2;
                            continue;
                        }

                        if (str == StringDecoder.Decode(192584))
                        {
                            aSource.Text2Bak = aValue.Text2Bak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(1222))
                        {
                            aSource.Text3 = aValue.Text3;
                            continue;
                        }

                        if (str == StringDecoder.Decode(192604))
                        {
                            aSource.Text3Bak = aValue.Text3Bak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(7186))
                        {
                            aSource.PicImg1 = aValue.PicImg1;
                            continue;
                        }

                        if (str == StringDecoder.Decode(191632))
                        {
                            aSource.PicImg1Bak = aValue.PicImg1Bak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(7204))
                        {
                            aSource.PicImg2 = aValue.PicImg2;
                            continue;
                        }

                        if (str == StringDecoder.Decode(191656))
                        {
                            aSource.PicImg2Bak = aValue.PicImg2Bak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(7222))
                        {
                            aSource.PicImg3 = aValue.PicImg3;
                            continue;
                        }

                        if (str == StringDecoder.Decode(191680))
                        {
                            aSource.PicImg3Bak = aValue.PicImg3Bak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(141328))
                        {
                            aSource.Pause = aValue.Pause;
                            continue;
                        }

                        if (str == StringDecoder.Decode(168680))
                        {
                            aSource.PauseBak = aValue.PauseBak;
                            continue;
                        }

                        // Repeat and RepeatBak are distinct from RepeatStatus, which has its own
                        // branch earlier. SetAddDefaultBase resets only RepeatStatus and leaves
                        // Repeat as it was.
                        if (str == StringDecoder.Decode(168402))
                        {
                            aSource.Repeat = aValue.Repeat;
                            continue;
                        }

                        if (str == StringDecoder.Decode(168658))
                        {
                            aSource.RepeatBak = aValue.RepeatBak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(136948))
                        {
                            aSource.Reason = aValue.Reason;
                            continue;
                        }

                        if (str == StringDecoder.Decode(190690))
                        {
                            aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(141934))
                        {
                            aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                            continue;
                        }

                        if (str == StringDecoder.Decode(190734))
                        {
                            aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(141862))
                        {
                            aSource.AppLibRelations = aValue.AppLibRelations;
                            continue;
                        }

                        if (str == StringDecoder.Decode(190774))
                        {
                            aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                            continue;
                        }

                        if (str == StringDecoder.Decode(141790))
                        {
                            aSource.ImageLibRelations = aValue.ImageLibRelations;
                            continue;
                        }

                        // The last branch needs no continue because the loop moves to the next
                        // name anyway. LastUpdateTime changes only when its name is passed; Edit
                        // never stamps the current time itself.
                        if (str == StringDecoder.Decode(142762))
                        {
                            aSource.LastUpdateTime = aValue.LastUpdateTime;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception stops the copy midway. Properties for names already processed keep
                // their new values, and the remaining names are not applied.
                App.Logging.LogContext.GetLogger().Print.Error(exception);
            }
        }

        /// <summary>
        /// Makes each Bak field equal to its live field for the sixteen pairs below.
        /// ConflictsStatus, RepeatStatus, OnlineStatus, LocalStatus, the UUID and ID fields, Reason
        /// and LastUpdateTime have no Bak pair here and are not touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorHeaderAtlas aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Live fields are only read and Bak fields only written, so calling UpdateBak
                    // twice in a row leaves the same state as calling it once.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.DescTextBak = aSource.DescText;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.Text1Bak = aSource.Text1;
                    aSource.Text2Bak = aSource.Text2;
                    aSource.Text3Bak = aSource.Text3;
                    aSource.PicImg1Bak = aSource.PicImg1;
                    aSource.PicImg2Bak = aSource.PicImg2;
                    aSource.PicImg3Bak = aSource.PicImg3;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception exception)
            {
                // A null aSource returns without logging. Only exceptions raised while reading or
                // writing the properties reach this logger, and pairs assigned before such an
                // exception keep their new Bak values.
                App.Logging.LogContext.GetLogger().Print.Error(exception);
            }
        }
    }
}
