/*
 * Keeps twenty properties of an MSeniorBooking in step with their matching ...Bak properties.
 * UpdateBak copies the live values into the Bak properties, and RestoreBak copies the Bak values
 * back over the live ones. All shared state lives on the entity that is passed in; the class
 * itself holds none. RestoreBak just copies whatever the Bak properties hold, so to undo edits,
 * UpdateBak must have run on the same instance first.
 */
#region

using System;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;
using Pro.Common;
#endregion

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBooking
    {
        #region

        /// <summary>
        ///     备份数据方法，易导致内存爆满
        /// </summary>
        /// <param name="aSource">源实体</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorBooking aSource)
        {
            // Any exception from a property is logged and swallowed, so the caller gets no signal,
            // and assignments made before the failing one stay in place.
            try
            {
                // A null entity is a quiet no-op, not an error.
                if (aSource == null)
                {
                    return;
                }

                // Each line reads one live property and writes a different Bak property, so their
                // order does not change the result.
                aSource.TagBak = aSource.Tag;
                aSource.TitleBak = aSource.Title;
                aSource.ShowUrlBak = aSource.ShowUrl;
                aSource.TargetUrlBak = aSource.TargetUrl;
                aSource.PicImgBak = aSource.PicImg;
                aSource.DescTextBak = aSource.DescText;
                aSource.SubpathH11Bak = aSource.SubpathH11;
                aSource.SubpathPrice1Bak = aSource.SubpathPrice1;
                aSource.SubpathUrl1Bak = aSource.SubpathUrl1;
                aSource.SubpathH12Bak = aSource.SubpathH12;
                aSource.SubpathPrice2Bak = aSource.SubpathPrice2;
                aSource.SubpathUrl2Bak = aSource.SubpathUrl2;
                aSource.SubpathH13Bak = aSource.SubpathH13;
                aSource.SubpathPrice3Bak = aSource.SubpathPrice3;
                aSource.SubpathUrl3Bak = aSource.SubpathUrl3;
                aSource.PauseBak = aSource.Pause;
                aSource.RepeatBak = aSource.Repeat;
                aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                aSource.AppLibRelationsBak = aSource.AppLibRelations;
                aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
            }
            catch (Exception ex)
            {
                // Logging here is the only trace of a failed snapshot.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        ///     特殊使用，请理解后使用
        /// </summary>
        /// <param name="aSource">源实体</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorBooking aSource)
        {
            // Same null and exception handling as UpdateBak, so a failure can leave some fields
            // restored and others not.
            try
            {
                if (aSource == null)
                {
                    return;
                }

                // Mirrors UpdateBak field for field: a property added to only one of the two
                // methods will not round-trip. For example, if Title was "A" at UpdateBak and
                // later set to "B", this sequence sets it back to "A".
                aSource.Tag = aSource.TagBak;
                aSource.Title = aSource.TitleBak;
                aSource.ShowUrl = aSource.ShowUrlBak;
                aSource.TargetUrl = aSource.TargetUrlBak;
                aSource.PicImg = aSource.PicImgBak;
                aSource.DescText = aSource.DescTextBak;
                aSource.SubpathH11 = aSource.SubpathH11Bak;
                aSource.SubpathPrice1 = aSource.SubpathPrice1Bak;
                aSource.SubpathUrl1 = aSource.SubpathUrl1Bak;
                aSource.SubpathH12 = aSource.SubpathH12Bak;
                aSource.SubpathPrice2 = aSource.SubpathPrice2Bak;
                aSource.SubpathUrl2 = aSource.SubpathUrl2Bak;
                aSource.SubpathH13 = aSource.SubpathH13Bak;
                aSource.SubpathPrice3 = aSource.SubpathPrice3Bak;
                aSource.SubpathUrl3 = aSource.SubpathUrl3Bak;
                aSource.Pause = aSource.PauseBak;
                aSource.Repeat = aSource.RepeatBak;
                aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                aSource.AppLibRelations = aSource.AppLibRelationsBak;
                aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
            }
            catch (Exception ex)
            {
                // The caller cannot tell a failed restore from a successful one.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion
    }
}
