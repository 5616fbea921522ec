/*
 * Copies chosen properties from one MSeniorNavigationSupremacy onto another, where the caller
 * names the properties to copy as strings. Edit walks the given column names in order and compares
 * each one with the member names of JW_SeniorNavigationSupremacy taken through nameof. On a match
 * it assigns that single property from aValue to aSource. Names that match nothing are skipped,
 * and properties that are not named keep their old values on aSource. Any exception is logged, not
 * rethrown, so callers get no signal that a copy failed.
 */
using System;
using Editor.Domain.EditorDB;
using Pro.Common;
using System.Windows.Forms;
using Editor.DalSQLite;
using System.Runtime.CompilerServices;
using Prilarix.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorNavigationSupremacy
    {
        /// <summary>
        /// NoInlining makes the JIT keep Edit as its own method, so it shows up as a separate frame
        /// in the stack traces of exceptions it logs. aSource is changed in place and is also the
        /// return channel, since the method returns void. For example, Edit(row, edited, "Title",
        /// "TitleBak", "Foo") copies Title and TitleBak, ignores "Foo", and leaves every other
        /// property of row as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorNavigationSupremacy aSource, MSeniorNavigationSupremacy aValue, params string[] aValueColumns)
        {
            // Everything, including the loop over aValueColumns, sits inside this try. If a caller
            // passes null explicitly for the params array, the foreach throws
            // NullReferenceException, which is caught and logged, and aSource is not touched. If
            // an exception is raised partway through, assignments already made for earlier columns
            // stay in place, so aSource can end up only partly updated.
            try
            {
                // A null on either side is a silent no-op with nothing logged. With no column
                // arguments the params array is empty, so the loop does not run and aSource stays
                // unchanged.
                if (aSource == null || aValue == null)
                    return;
                // Columns are handled in the order given. A repeated name assigns the same
                // property again from the same aValue, so duplicates do no harm. Because aValue is
                // not changed during the loop, the order of the names does not change the result.
                foreach (string column in aValueColumns)
                {
                    // The match uses string ==, which is ordinal and case-sensitive, so "uuid"
                    // would not match UUID and would be skipped. nameof gives only the bare member
                    // name from JW_SeniorNavigationSupremacy, so callers must pass names that are
                    // spelled exactly like those members. The chain is if/else-if, so each name
                    // runs at most one branch.
                    if (column == nameof(JW_SeniorNavigationSupremacy.UUID))
                    {
                        // Identifier columns come first: UUID and ID of the record, then the
                        // PlanUUID/PlanID and GroupUUID/GroupID pairs. Each is copied as given,
                        // with no check that the values on aSource stay consistent with each
                        // other.
                        aSource.UUID = aValue.UUID;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.ID))
                    {
                        aSource.ID = aValue.ID;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.PlanUUID))
                    {
                        aSource.PlanUUID = aValue.PlanUUID;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.PlanID))
                    {
                        aSource.PlanID = aValue.PlanID;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.GroupUUID))
                    {
                        aSource.GroupUUID = aValue.GroupUUID;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.GroupID))
                    {
                        aSource.GroupID = aValue.GroupID;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.ConflictsStatus))
                    {
                        // The four status columns below are plain assignments; their values are
                        // not checked or converted here.
                        aSource.ConflictsStatus = aValue.ConflictsStatus;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.RepeatStatus))
                    {
                        aSource.RepeatStatus = aValue.RepeatStatus;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.OnlineStatus))
                    {
                        aSource.OnlineStatus = aValue.OnlineStatus;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.LocalStatus))
                    {
                        aSource.LocalStatus = aValue.LocalStatus;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Tag))
                    {
                        // From here on most properties come in pairs, X and XBak, and each half is
                        // its own branch. Naming only Tag copies Tag and leaves TagBak unchanged,
                        // so a caller that wants both must pass both names.
                        aSource.Tag = aValue.Tag;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.TagBak))
                    {
                        aSource.TagBak = aValue.TagBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Title))
                    {
                        aSource.Title = aValue.Title;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.TitleBak))
                    {
                        aSource.TitleBak = aValue.TitleBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.DescText))
                    {
                        aSource.DescText = aValue.DescText;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.DescTextBak))
                    {
                        aSource.DescTextBak = aValue.DescTextBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.ShowUrl))
                    {
                        // The URL columns follow the same paired pattern; the strings are copied
                        // as they are, with no trimming or format checks.
                        aSource.ShowUrl = aValue.ShowUrl;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.ShowUrlBak))
                    {
                        aSource.ShowUrlBak = aValue.ShowUrlBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.TargetUrl))
                    {
                        aSource.TargetUrl = aValue.TargetUrl;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.TargetUrlBak))
                    {
                        aSource.TargetUrlBak = aValue.TargetUrlBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.PicImg1Title))
                    {
                        // Each of the three PicImgNTitle columns and its Bak partner is matched on
                        // its own. Adding a further slot means adding a matching branch, or its
                        // name will be ignored here.
                        aSource.PicImg1Title = aValue.PicImg1Title;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.PicImg1TitleBak))
                    {
                        aSource.PicImg1TitleBak = aValue.PicImg1TitleBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.PicImg2Title))
                    {
                        aSource.PicImg2Title = aValue.PicImg2Title;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.PicImg2TitleBak))
                    {
                        aSource.PicImg2TitleBak = aValue.PicImg2TitleBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.PicImg3Title))
                    {
                        aSource.PicImg3Title = aValue.PicImg3Title;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.PicImg3TitleBak))
                    {
                        aSource.PicImg3TitleBak = aValue.PicImg3TitleBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H11))
                    {
                        // The H1x group (H11 to H14 with their Bak partners) and TargetUrl1 form
                        // one set of columns; the H2x group and TargetUrl2 that follow mirror it
                        // branch for branch.
                        aSource.H11 = aValue.H11;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H11Bak))
                    {
                        aSource.H11Bak = aValue.H11Bak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H12))
                    {
                        aSource.H12 = aValue.H12;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H12Bak))
                    {
                        aSource.H12Bak = aValue.H12Bak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H13))
                    {
                        aSource.H13 = aValue.H13;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H13Bak))
                    {
                        aSource.H13Bak = aValue.H13Bak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H14))
                    {
                        aSource.H14 = aValue.H14;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H14Bak))
                    {
                        aSource.H14Bak = aValue.H14Bak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.TargetUrl1))
                    {
                        aSource.TargetUrl1 = aValue.TargetUrl1;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.TargetUrl1Bak))
                    {
                        aSource.TargetUrl1Bak = aValue.TargetUrl1Bak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H21))
                    {
                        aSource.H21 = aValue.H21;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H21Bak))
                    {
                        aSource.H21Bak = aValue.H21Bak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H22))
                    {
                        aSource.H22 = aValue.H22;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H22Bak))
                    {
                        aSource.H22Bak = aValue.H22Bak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H23))
                    {
                        aSource.H23 = aValue.H23;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H23Bak))
                    {
                        aSource.H23Bak = aValue.H23Bak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H24))
                    {
                        aSource.H24 = aValue.H24;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.H24Bak))
                    {
                        aSource.H24Bak = aValue.H24Bak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.TargetUrl2))
                    {
                        aSource.TargetUrl2 = aValue.TargetUrl2;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.TargetUrl2Bak))
                    {
                        aSource.TargetUrl2Bak = aValue.TargetUrl2Bak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.More))
                    {
                        aSource.More = aValue.More;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.MoreBak))
                    {
                        aSource.MoreBak = aValue.MoreBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Pic1Img))
                    {
                        // The Pic1Img to Pic4Img columns are distinct from the PicImgNTitle
                        // columns above, so the two sets are named separately by callers.
                        aSource.Pic1Img = aValue.Pic1Img;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Pic1ImgBak))
                    {
                        aSource.Pic1ImgBak = aValue.Pic1ImgBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Pic2Img))
                    {
                        aSource.Pic2Img = aValue.Pic2Img;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Pic2ImgBak))
                    {
                        aSource.Pic2ImgBak = aValue.Pic2ImgBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Pic3Img))
                    {
                        aSource.Pic3Img = aValue.Pic3Img;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Pic3ImgBak))
                    {
                        aSource.Pic3ImgBak = aValue.Pic3ImgBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Pic4Img))
                    {
                        aSource.Pic4Img = aValue.Pic4Img;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Pic4ImgBak))
                    {
                        aSource.Pic4ImgBak = aValue.Pic4ImgBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Pause))
                    {
                        // Pause and Repeat are copied like the other paired columns. RepeatStatus,
                        // matched earlier, is a separate column and is not touched when only
                        // Repeat is named.
                        aSource.Pause = aValue.Pause;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.PauseBak))
                    {
                        aSource.PauseBak = aValue.PauseBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Repeat))
                    {
                        aSource.Repeat = aValue.Repeat;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.RepeatBak))
                    {
                        aSource.RepeatBak = aValue.RepeatBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.Reason))
                    {
                        // Reason has no Bak partner in this chain, so only the one property is
                        // ever copied for it.
                        aSource.Reason = aValue.Reason;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.PhoneLibRelationsBak))
                    {
                        // In the three relation pairs the Bak name is tested before the plain
                        // name. Since matching needs the whole name to be equal, this order has no
                        // effect on which branch runs.
                        aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.PhoneLibRelations))
                    {
                        aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.AppLibRelationsBak))
                    {
                        aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.AppLibRelations))
                    {
                        aSource.AppLibRelations = aValue.AppLibRelations;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.ImageLibRelationsBak))
                    {
                        aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.ImageLibRelations))
                    {
                        aSource.ImageLibRelations = aValue.ImageLibRelations;
                    }
                    else if (column == nameof(JW_SeniorNavigationSupremacy.LastUpdateTime))
                    {
                        // LastUpdateTime is copied only when it is named; Edit never sets it on
                        // its own, so a caller that wants the timestamp carried over must include
                        // it.
                        aSource.LastUpdateTime = aValue.LastUpdateTime;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to the logger and then swallowed. Edit returns normally
                // whether or not every assignment ran, so a caller cannot tell a full copy from
                // one cut short by an error.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
