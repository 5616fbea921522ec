/*
 * Copies a caller-chosen set of properties from one MSeniorIosMultiSupremacy object onto another,
 * changing the target in place. Each requested name is matched against the property names of
 * JW_SeniorIosMultiSupremacy, and the property with that name is assigned from the value object to
 * the target. Names that match no case are ignored. Any exception is logged and not rethrown, so
 * the caller gets no signal and keeps whatever assignments ran before the failure.
 */
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {
        /// <summary>
        /// aSource is the object that gets changed, aValue only supplies values, and aValueColumns
        /// names which properties to copy. For example, Edit(row, edited, "Title", "TitleBak") sets
        /// row.Title and row.TitleBak from edited and leaves every other property of row as it was.
        /// An empty column list changes nothing. If the array itself is passed as null, the foreach
        /// throws, and the catch below logs that exception.
        /// </summary>
        public static void Edit(MSeniorIosMultiSupremacy aSource, MSeniorIosMultiSupremacy aValue, params string[] aValueColumns)
        {
            // The try covers the whole body, so errors here never reach the caller and are only
            // written to the log.
            try
            {
                // If either object is null, the method returns with nothing changed and nothing
                // logged.
                if (aSource == null || aValue == null) return;

                // Columns are applied in the order given. A name repeated in the list copies the
                // same value again, which has no further effect.
                foreach (var aColumn in aValueColumns)
                {
                    // Null entries in the list are skipped, and the remaining names are still
                    // processed.
                    if (null == aColumn) continue;

                    // Matching is an exact, case-sensitive string comparison, so "title" or "Title
                    // " matches nothing. There is no default branch, so unknown or misspelled
                    // names are dropped without any error or log entry.
                    switch (aColumn)
                    {
                        // The identity fields UUID and ID are copied like any other property when
                        // named, so listing them rewrites the target's keys.
                        case nameof(JW_SeniorIosMultiSupremacy.UUID):
                        aSource.UUID = aValue.UUID;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.ID):
                        aSource.ID = aValue.ID;
                        break;
                        // Plan and group references are copied as UUID and ID separately, so
                        // naming only one of a pair can leave the two keys pointing at different
                        // records.
                        case nameof(JW_SeniorIosMultiSupremacy.PlanUUID):
                        aSource.PlanUUID = aValue.PlanUUID;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.PlanID):
                        aSource.PlanID = aValue.PlanID;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.GroupUUID):
                        aSource.GroupUUID = aValue.GroupUUID;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.GroupID):
                        aSource.GroupID = aValue.GroupID;
                        break;
                        // The four status fields are independent cases, so each status must be
                        // named on its own to be copied.
                        case nameof(JW_SeniorIosMultiSupremacy.ConflictsStatus):
                        aSource.ConflictsStatus = aValue.ConflictsStatus;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.RepeatStatus):
                        aSource.RepeatStatus = aValue.RepeatStatus;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.OnlineStatus):
                        aSource.OnlineStatus = aValue.OnlineStatus;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.LocalStatus):
                        aSource.LocalStatus = aValue.LocalStatus;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.Tag):
                        aSource.Tag = aValue.Tag;
                        break;
                        // Most properties have a separate Bak counterpart with its own case.
                        // Copying a value never touches its Bak partner, so both names must be
                        // listed to update both.
                        case nameof(JW_SeniorIosMultiSupremacy.TagBak):
                        aSource.TagBak = aValue.TagBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.Title):
                        aSource.Title = aValue.Title;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.TitleBak):
                        aSource.TitleBak = aValue.TitleBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.DescText):
                        aSource.DescText = aValue.DescText;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.DescTextBak):
                        aSource.DescTextBak = aValue.DescTextBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.ShowUrl):
                        aSource.ShowUrl = aValue.ShowUrl;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.ShowUrlBak):
                        aSource.ShowUrlBak = aValue.ShowUrlBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.TargetUrl):
                        aSource.TargetUrl = aValue.TargetUrl;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.TargetUrlBak):
                        aSource.TargetUrlBak = aValue.TargetUrlBak;
                        break;
                        // App1, App2 and App3 form three parallel slot groups of description,
                        // name, picture, download URL and their Bak fields. Naming a field of one
                        // slot affects only that slot.
                        case nameof(JW_SeniorIosMultiSupremacy.App1Desc):
                        aSource.App1Desc = aValue.App1Desc;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App1DescBak):
                        aSource.App1DescBak = aValue.App1DescBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App2Desc):
                        aSource.App2Desc = aValue.App2Desc;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App2DescBak):
                        aSource.App2DescBak = aValue.App2DescBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App3Desc):
                        aSource.App3Desc = aValue.App3Desc;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App3DescBak):
                        aSource.App3DescBak = aValue.App3DescBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.More):
                        aSource.More = aValue.More;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.MoreBak):
                        aSource.MoreBak = aValue.MoreBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.PicImg):
                        aSource.PicImg = aValue.PicImg;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.PicImgBak):
                        aSource.PicImgBak = aValue.PicImgBak;
                        break;
                        // The name, picture and download URL of slot 1 are separate cases, so
                        // updating one app slot fully means listing every field of that slot, plus
                        // the Bak fields if they should follow.
                        case nameof(JW_SeniorIosMultiSupremacy.App1Name):
                        aSource.App1Name = aValue.App1Name;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App1NameBak):
                        aSource.App1NameBak = aValue.App1NameBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.Pic1Img):
                        aSource.Pic1Img = aValue.Pic1Img;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.Pic1ImgBak):
                        aSource.Pic1ImgBak = aValue.Pic1ImgBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App1DownloadUrl):
                        aSource.App1DownloadUrl = aValue.App1DownloadUrl;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App1DownloadUrlBak):
                        aSource.App1DownloadUrlBak = aValue.App1DownloadUrlBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App2Name):
                        aSource.App2Name = aValue.App2Name;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App2NameBak):
                        aSource.App2NameBak = aValue.App2NameBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.Pic2Img):
                        aSource.Pic2Img = aValue.Pic2Img;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.Pic2ImgBak):
                        aSource.Pic2ImgBak = aValue.Pic2ImgBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App2DownloadUrl):
                        aSource.App2DownloadUrl = aValue.App2DownloadUrl;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App2DownloadUrlBak):
                        aSource.App2DownloadUrlBak = aValue.App2DownloadUrlBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App3Name):
                        aSource.App3Name = aValue.App3Name;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App3NameBak):
                        aSource.App3NameBak = aValue.App3NameBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.Pic3Img):
                        aSource.Pic3Img = aValue.Pic3Img;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.Pic3ImgBak):
                        aSource.Pic3ImgBak = aValue.Pic3ImgBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App3DownloadUrl):
                        aSource.App3DownloadUrl = aValue.App3DownloadUrl;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.App3DownloadUrlBak):
                        aSource.App3DownloadUrlBak = aValue.App3DownloadUrlBak;
                        break;
                        // Pause and Repeat are copied the same way as the text fields, each with
                        // its own Bak case.
                        case nameof(JW_SeniorIosMultiSupremacy.Pause):
                        aSource.Pause = aValue.Pause;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.PauseBak):
                        aSource.PauseBak = aValue.PauseBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.Repeat):
                        aSource.Repeat = aValue.Repeat;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.RepeatBak):
                        aSource.RepeatBak = aValue.RepeatBak;
                        break;
                        // Reason has no Bak counterpart among these cases, so only the single
                        // value can be copied.
                        case nameof(JW_SeniorIosMultiSupremacy.Reason):
                        aSource.Reason = aValue.Reason;
                        break;
                        // The three library relation fields list Bak before the value. The order
                        // of the cases has no effect; only the order of aValueColumns decides the
                        // order of assignment.
                        case nameof(JW_SeniorIosMultiSupremacy.PhoneLibRelationsBak):
                        aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.PhoneLibRelations):
                        aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.AppLibRelationsBak):
                        aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.AppLibRelations):
                        aSource.AppLibRelations = aValue.AppLibRelations;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.ImageLibRelationsBak):
                        aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                        break;
                        case nameof(JW_SeniorIosMultiSupremacy.ImageLibRelations):
                        aSource.ImageLibRelations = aValue.ImageLibRelations;
                        break;
                        // LastUpdateTime is copied only when it is named. Edit does not stamp the
                        // current time, so callers that need a fresh timestamp must set it on
                        // aValue and list this column.
                        case nameof(JW_SeniorIosMultiSupremacy.LastUpdateTime):
                        aSource.LastUpdateTime = aValue.LastUpdateTime;
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception is written to the error log and swallowed. Properties assigned
                // before the failing one stay changed on aSource.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
