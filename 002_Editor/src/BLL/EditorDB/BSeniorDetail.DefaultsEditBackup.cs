/*
 * Three static helpers keep MSeniorDetail records consistent: one fills defaults on a new record,
 * one copies chosen properties from one record to another by property name, and one copies working
 * values into their Bak twins. Most content properties come in pairs, a working value and a Bak
 * value. Only UpdateBak brings every pair back into agreement. SetAddDefaultBase aligns only the
 * Tag pair, so a caller that wants a fresh record's other Bak values to match must call UpdateBak
 * after setting the working values. All three methods return nothing, do nothing for null records,
 * and log rather than rethrow any exception.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorDetail
    {
        /// <summary>
        /// 设置base的默认属性（添加方法调用）
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorDetail aSource)
        {
            // Any exception is logged and swallowed, so a caller cannot tell whether the defaults
            // were fully applied; assignments made before the failure stay on the record.
            try
            {
                // A null record is silently ignored rather than reported.
                if (aSource != null)
                {
                    // The UUID comes from GuidFactory using the caller's DBKey, so the key passed
                    // in decides which identifier source is used.
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    // ID is reset to 0 even if the object was reused, so any ID it carried before
                    // is discarded.
                    aSource.ID = 0L;
                    // Both status counters start at zero; Edit can later overwrite them only if
                    // their names are passed explicitly.
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    // A new record starts in the None online state with no local status, no
                    // conflict or repeat flags, and no reason text.
                    aSource.OnlineStatus = Domain.CommEnum.EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    // Tag and TagBak both start as Default, so a new record's tag does not read as
                    // changed when the two are compared.
                    aSource.Tag = Domain.CommEnum.ETagType.Default;
                    aSource.TagBak = Domain.CommEnum.ETagType.Default;
                    // Reason is cleared here but is not one of the paired properties, so UpdateBak
                    // never touches it.
                    aSource.Reason = string.Empty;
                    // DateTime.Now is local machine time, not UTC; any comparison against this
                    // stamp must use the same clock.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // Logged through the shared logger; the method then returns normally with no
                // signal of failure.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorDetail aSource, MSeniorDetail aValue, params string[] aValueColumns)
        {
            // Failures, including a null aValueColumns array, end up in the catch below and are
            // only logged.
            try
            {
                // If either record is null nothing is copied, even when column names were given.
                if (aSource != null && aValue != null)
                {
                    // Each name is handled on its own, so the order of names does not matter. A
                    // name given twice just copies the same value twice, and an empty list copies
                    // nothing.
                    foreach (string tmpValueColumnName in aValueColumns)
                    {
                        // Names are matched with ordinal, case-sensitive string equality against
                        // nameof, so "title" or an unknown name matches no branch and is skipped
                        // without error. Using nameof keeps the strings tied to the real property
                        // names if they are renamed.
                        if (tmpValueColumnName == nameof(MSeniorDetail.UUID))
                        {
                            // Identifier properties can be overwritten here too, so passing UUID
                            // or ID replaces the record's identity; SetAddDefaultBase is the only
                            // shown method that generates a UUID.
                            aSource.UUID = aValue.UUID;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.ID))
                        {
                            aSource.ID = aValue.ID;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.PlanUUID))
                        {
                            // Plan and Group each have a UUID and an ID property, and they are
                            // copied independently, so passing only one can leave them referring
                            // to different rows.
                            aSource.PlanUUID = aValue.PlanUUID;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.PlanID))
                        {
                            aSource.PlanID = aValue.PlanID;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.GroupUUID))
                        {
                            aSource.GroupUUID = aValue.GroupUUID;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.GroupID))
                        {
                            aSource.GroupID = aValue.GroupID;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.ConflictsStatus))
                        {
                            // Status properties have no Bak twin, so they change only through Edit
                            // or SetAddDefaultBase, never through UpdateBak.
                            aSource.ConflictsStatus = aValue.ConflictsStatus;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.RepeatStatus))
                        {
                            aSource.RepeatStatus = aValue.RepeatStatus;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.OnlineStatus))
                        {
                            aSource.OnlineStatus = aValue.OnlineStatus;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.LocalStatus))
                        {
                            aSource.LocalStatus = aValue.LocalStatus;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.Tag))
                        {
                            // A working value and its Bak twin are separate column names. For
                            // example, Edit(src, val, "Tag") changes Tag but leaves TagBak as it
                            // was, so the pair then differs; passing "Tag", "TagBak" moves both.
                            aSource.Tag = aValue.Tag;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.TagBak))
                        {
                            aSource.TagBak = aValue.TagBak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.Title))
                        {
                            // Title, DescText, ShowUrl, TargetUrl and PicImg each follow the same
                            // working/Bak pattern as Tag.
                            aSource.Title = aValue.Title;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.TitleBak))
                        {
                            aSource.TitleBak = aValue.TitleBak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.DescText))
                        {
                            aSource.DescText = aValue.DescText;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.DescTextBak))
                        {
                            aSource.DescTextBak = aValue.DescTextBak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.ShowUrl))
                        {
                            aSource.ShowUrl = aValue.ShowUrl;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.ShowUrlBak))
                        {
                            aSource.ShowUrlBak = aValue.ShowUrlBak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.TargetUrl))
                        {
                            aSource.TargetUrl = aValue.TargetUrl;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.TargetUrlBak))
                        {
                            aSource.TargetUrlBak = aValue.TargetUrlBak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.PicImg))
                        {
                            aSource.PicImg = aValue.PicImg;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.PicImgBak))
                        {
                            aSource.PicImgBak = aValue.PicImgBak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathH11))
                        {
                            // The six Subpath heading and description properties and SubpathUrl
                            // each pair with a Bak property of the same name plus "Bak".
                            aSource.SubpathH11 = aValue.SubpathH11;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathH11Bak))
                        {
                            aSource.SubpathH11Bak = aValue.SubpathH11Bak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathH1Des1))
                        {
                            aSource.SubpathH1Des1 = aValue.SubpathH1Des1;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathH1Des1Bak))
                        {
                            aSource.SubpathH1Des1Bak = aValue.SubpathH1Des1Bak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathH12))
                        {
                            aSource.SubpathH12 = aValue.SubpathH12;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathH12Bak))
                        {
                            aSource.SubpathH12Bak = aValue.SubpathH12Bak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathH1Des2))
                        {
                            aSource.SubpathH1Des2 = aValue.SubpathH1Des2;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathH1Des2Bak))
                        {
                            aSource.SubpathH1Des2Bak = aValue.SubpathH1Des2Bak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathH13))
                        {
                            aSource.SubpathH13 = aValue.SubpathH13;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathH13Bak))
                        {
                            aSource.SubpathH13Bak = aValue.SubpathH13Bak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathH1Des3))
                        {
                            aSource.SubpathH1Des3 = aValue.SubpathH1Des3;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathH1Des3Bak))
                        {
                            aSource.SubpathH1Des3Bak = aValue.SubpathH1Des3Bak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathUrl))
                        {
                            aSource.SubpathUrl = aValue.SubpathUrl;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.SubpathUrlBak))
                        {
                            aSource.SubpathUrlBak = aValue.SubpathUrlBak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.Pause))
                        {
                            // Pause and Repeat are paired like the text fields; RepeatStatus above
                            // is a separate property with no Bak.
                            aSource.Pause = aValue.Pause;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.PauseBak))
                        {
                            aSource.PauseBak = aValue.PauseBak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.Repeat))
                        {
                            aSource.Repeat = aValue.Repeat;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.RepeatBak))
                        {
                            aSource.RepeatBak = aValue.RepeatBak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.Reason))
                        {
                            // Reason has no Bak twin and is copied only when named.
                            aSource.Reason = aValue.Reason;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.PhoneLibRelationsBak))
                        {
                            // For the three relation properties the Bak name is checked before the
                            // working name; since each branch tests a different exact name, the
                            // order has no effect on the result.
                            aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.PhoneLibRelations))
                        {
                            aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.AppLibRelationsBak))
                        {
                            aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.AppLibRelations))
                        {
                            aSource.AppLibRelations = aValue.AppLibRelations;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.ImageLibRelationsBak))
                        {
                            aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.ImageLibRelations))
                        {
                            aSource.ImageLibRelations = aValue.ImageLibRelations;
                        }
                        else if (tmpValueColumnName == nameof(MSeniorDetail.LastUpdateTime))
                        {
                            // LastUpdateTime is not refreshed automatically; it changes only when
                            // "LastUpdateTime" is among the names, and then takes aValue's time
                            // rather than the current time.
                            aSource.LastUpdateTime = aValue.LastUpdateTime;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the other helpers, an exception partway through the loop leaves the
                // properties copied so far on aSource.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 把所有的属性值复制到备份属性
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorDetail aSource)
        {
            // The method never throws; errors are only logged.
            try
            {
                // A null record is ignored.
                if (aSource != null)
                {
                    // Every assignment goes from a working property to its Bak twin on the same
                    // record, so afterwards each of the 18 pairs holds equal values. Identifiers,
                    // status properties, Reason and LastUpdateTime are left alone.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.DescTextBak = aSource.DescText;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.PicImgBak = aSource.PicImg;
                    aSource.SubpathH11Bak = aSource.SubpathH11;
                    aSource.SubpathH1Des1Bak = aSource.SubpathH1Des1;
                    aSource.SubpathH12Bak = aSource.SubpathH12;
                    aSource.SubpathH1Des2Bak = aSource.SubpathH1Des2;
                    aSource.SubpathH13Bak = aSource.SubpathH13;
                    aSource.SubpathH1Des3Bak = aSource.SubpathH1Des3;
                    aSource.SubpathUrlBak = aSource.SubpathUrl;
                    // Pause and Repeat are saved along with the text fields, so their Bak values
                    // also match after this call.
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    // The three relation properties are assigned, not rebuilt; what the Bak side
                    // holds afterwards is the same value the working side held at this moment.
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    // This is the last pair; a new paired property added to the model must also
                    // get its own line here and a branch in Edit, or it will never be saved or
                    // copied.
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception ex)
            {
                // Logged only; callers receive no indication that some Bak properties may not have
                // been updated.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
