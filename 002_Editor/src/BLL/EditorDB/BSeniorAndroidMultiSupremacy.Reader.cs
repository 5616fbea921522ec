/*
 * Copies the current row of a DbDataReader into an MSeniorAndroidMultiSupremacy model, one column
 * per SqlSet method on the model. With no column list it maps every column it knows in a fixed
 * order. With a list it maps only the named columns, in the caller's order. The reader is only
 * indexed and never advanced, so the caller must have moved it onto a row first. Any exception is
 * logged and swallowed, so a failure part-way leaves the model partly filled, and the caller gets
 * no error.
 */
using Editor.Domain.EditorDB;
using System;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using System.Dynamic;

namespace Editor.BLL.EditorDB
{
    // SeniorAndroidMultiSupremacy
    /// <summary>
    /// 表【_JW_SeniorAndroidMultiSupremacy】数据操作功能
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        /// <summary>
        /// The attribute stops the JIT from inlining this large method into its callers, so it
        /// always runs in its own stack frame, and that frame shows up by name in the stack traces
        /// the catch block logs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReaderToModel(System.Data.Common.DbDataReader aReader, MSeniorAndroidMultiSupremacy aTargetModel, params SqlColumn[] aColumns)
        {
            // One try block covers both branches, so the first failing column ends the whole copy.
            // Setters already called keep their values and later columns are skipped. Failures
            // include a name missing from the result set, a reader with no current row, or an
            // exception thrown inside a setter.
            try
            {
                // A null model makes the call a silent no-op. The reader is never touched, so its
                // position and state stay exactly as the caller left them.
                if (aTargetModel == null)
                {
                    return;
                }

                // A null or empty column list selects the full mapping. The result set must then
                // contain every column named below, because a query that selects only some of them
                // fails at the first missing name, and later fields are left unset.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Each value goes to its setter as the raw object from the reader indexer, so
                    // a database NULL arrives as DBNull.Value. Turning it into the model's field
                    // type is left entirely to the SqlSet methods.
                    aTargetModel.SqlSetUUID(aReader["UUID"]);
                    aTargetModel.SqlSetID(aReader["ID"]);
                    aTargetModel.SqlSetPlanUUID(aReader["PlanUUID"]);
                    aTargetModel.SqlSetPlanID(aReader["PlanID"]);
                    aTargetModel.SqlSetGroupUUID(aReader["GroupUUID"]);
                    aTargetModel.SqlSetGroupID(aReader["GroupID"]);
                    aTargetModel.SqlSetConflictsStatus(aReader["ConflictsStatus"]);
                    aTargetModel.SqlSetRepeatStatus(aReader["RepeatStatus"]);
                    aTargetModel.SqlSetOnlineStatus(aReader["OnlineStatus"]);
                    aTargetModel.SqlSetLocalStatus(aReader["LocalStatus"]);
                    // From here most columns come in pairs, a name and the same name ending in
                    // Bak. This method reads and passes each one separately, so neither value in a
                    // pair is derived from the other here.
                    aTargetModel.SqlSetTag(aReader["Tag"]);
                    aTargetModel.SqlSetTagBak(aReader["TagBak"]);
                    aTargetModel.SqlSetTitle(aReader["Title"]);
                    aTargetModel.SqlSetTitleBak(aReader["TitleBak"]);
                    aTargetModel.SqlSetDescText(aReader["DescText"]);
                    aTargetModel.SqlSetDescTextBak(aReader["DescTextBak"]);
                    aTargetModel.SqlSetShowUrl(aReader["ShowUrl"]);
                    aTargetModel.SqlSetShowUrlBak(aReader["ShowUrlBak"]);
                    aTargetModel.SqlSetTargetUrl(aReader["TargetUrl"]);
                    aTargetModel.SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
                    aTargetModel.SqlSetApp1Desc(aReader["App1Desc"]);
                    aTargetModel.SqlSetApp1DescBak(aReader["App1DescBak"]);
                    aTargetModel.SqlSetApp2Desc(aReader["App2Desc"]);
                    aTargetModel.SqlSetApp2DescBak(aReader["App2DescBak"]);
                    aTargetModel.SqlSetApp3Desc(aReader["App3Desc"]);
                    aTargetModel.SqlSetApp3DescBak(aReader["App3DescBak"]);
                    aTargetModel.SqlSetMore(aReader["More"]);
                    aTargetModel.SqlSetMoreBak(aReader["MoreBak"]);
                    aTargetModel.SqlSetPicImg(aReader["PicImg"]);
                    aTargetModel.SqlSetPicImgBak(aReader["PicImgBak"]);
                    aTargetModel.SqlSetApp1Name(aReader["App1Name"]);
                    aTargetModel.SqlSetApp1NameBak(aReader["App1NameBak"]);
                    aTargetModel.SqlSetPic1Img(aReader["Pic1Img"]);
                    aTargetModel.SqlSetPic1ImgBak(aReader["Pic1ImgBak"]);
                    aTargetModel.SqlSetApp1DownloadUrl(aReader["App1DownloadUrl"]);
                    aTargetModel.SqlSetApp1DownloadUrlBak(aReader["App1DownloadUrlBak"]);
                    aTargetModel.SqlSetApp2Name(aReader["App2Name"]);
                    aTargetModel.SqlSetApp2NameBak(aReader["App2NameBak"]);
                    aTargetModel.SqlSetPic2Img(aReader["Pic2Img"]);
                    aTargetModel.SqlSetPic2ImgBak(aReader["Pic2ImgBak"]);
                    aTargetModel.SqlSetApp2DownloadUrl(aReader["App2DownloadUrl"]);
                    aTargetModel.SqlSetApp2DownloadUrlBak(aReader["App2DownloadUrlBak"]);
                    aTargetModel.SqlSetApp3Name(aReader["App3Name"]);
                    aTargetModel.SqlSetApp3NameBak(aReader["App3NameBak"]);
                    aTargetModel.SqlSetPic3Img(aReader["Pic3Img"]);
                    aTargetModel.SqlSetPic3ImgBak(aReader["Pic3ImgBak"]);
                    aTargetModel.SqlSetApp3DownloadUrl(aReader["App3DownloadUrl"]);
                    aTargetModel.SqlSetApp3DownloadUrlBak(aReader["App3DownloadUrlBak"]);
                    aTargetModel.SqlSetPause(aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
                    aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
                    // Reason has no Bak twin in either branch, unlike the columns around it.
                    aTargetModel.SqlSetReason(aReader["Reason"]);
                    // For the three relation columns, the Bak value is read before the plain one,
                    // the reverse of the earlier pairs. Each setter still gets its own column, so
                    // the order changes only the sequence of reads and setter calls.
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
                    aTargetModel.SqlSetAppLibRelations(aReader["AppLibRelations"]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
                    aTargetModel.SqlSetImageLibRelations(aReader["ImageLibRelations"]);
                    // LastUpdateTime ends the full mapping. A column added to the table is not
                    // copied unless it is added here and also as a case in the switch below.
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    // Columns are handled in array order. Example: passing ID then Title calls
                    // SqlSetID and then SqlSetTitle, and every other field keeps whatever the
                    // model held before. A name listed twice is read and set twice from the same
                    // row.
                    foreach (SqlColumn aColumn in aColumns)
                    {
                        object aValue = null;
                        // The value is read before the switch, so a listed name that is absent
                        // from the result set throws even if no case would use it. The copy then
                        // stops at that column.
                        aValue = aReader[aColumn.ColumnName];

                        // String switch cases match exactly and are case-sensitive. A name present
                        // in the reader but matching no case, such as a different spelling or
                        // case, is read and then dropped without any setter being called.
                        switch (aColumn.ColumnName)
                        {
                            // Each case has the same shape, one column name passed to the setter
                            // of the same name. Keep this list in step with the full mapping above
                            // so both branches copy the same set of columns.
                            case "UUID":
                                aTargetModel.SqlSetUUID(aValue);
                                break;
                            case "ID":
                                aTargetModel.SqlSetID(aValue);
                                break;
                            case "PlanUUID":
                                aTargetModel.SqlSetPlanUUID(aValue);
                                break;
                            case "PlanID":
                                aTargetModel.SqlSetPlanID(aValue);
                                break;
                            case "GroupUUID":
                                aTargetModel.SqlSetGroupUUID(aValue);
                                break;
                            case "GroupID":
                                aTargetModel.SqlSetGroupID(aValue);
                                break;
                            case "ConflictsStatus":
                                aTargetModel.SqlSetConflictsStatus(aValue);
                                break;
                            case "RepeatStatus":
                                aTargetModel.SqlSetRepeatStatus(aValue);
                                break;
                            case "OnlineStatus":
                                aTargetModel.SqlSetOnlineStatus(aValue);
                                break;
                            case "LocalStatus":
                                aTargetModel.SqlSetLocalStatus(aValue);
                                break;
                            case "Tag":
                                aTargetModel.SqlSetTag(aValue);
                                break;
                            case "TagBak":
                                aTargetModel.SqlSetTagBak(aValue);
                                break;
                            // Title and TitleBak are separate cases, so a caller can load one
                            // without the other. The unrequested field keeps its previous value in
                            // the model.
                            case "Title":
                                aTargetModel.SqlSetTitle(aValue);
                                break;
                            case "TitleBak":
                                aTargetModel.SqlSetTitleBak(aValue);
                                break;
                            case "DescText":
                                aTargetModel.SqlSetDescText(aValue);
                                break;
                            case "DescTextBak":
                                aTargetModel.SqlSetDescTextBak(aValue);
                                break;
                            case "ShowUrl":
                                aTargetModel.SqlSetShowUrl(aValue);
                                break;
                            case "ShowUrlBak":
                                aTargetModel.SqlSetShowUrlBak(aValue);
                                break;
                            case "TargetUrl":
                                aTargetModel.SqlSetTargetUrl(aValue);
                                break;
                            case "TargetUrlBak":
                                aTargetModel.SqlSetTargetUrlBak(aValue);
                                break;
                            case "App1Desc":
                                aTargetModel.SqlSetApp1Desc(aValue);
                                break;
                            case "App1DescBak":
                                aTargetModel.SqlSetApp1DescBak(aValue);
                                break;
                            case "App2Desc":
                                aTargetModel.SqlSetApp2Desc(aValue);
                                break;
                            case "App2DescBak":
                                aTargetModel.SqlSetApp2DescBak(aValue);
                                break;
                            case "App3Desc":
                                aTargetModel.SqlSetApp3Desc(aValue);
                                break;
                            case "App3DescBak":
                                aTargetModel.SqlSetApp3DescBak(aValue);
                                break;
                            case "More":
                                aTargetModel.SqlSetMore(aValue);
                                break;
                            case "MoreBak":
                                aTargetModel.SqlSetMoreBak(aValue);
                                break;
                            case "PicImg":
                                aTargetModel.SqlSetPicImg(aValue);
                                break;
                            case "PicImgBak":
                                aTargetModel.SqlSetPicImgBak(aValue);
                                break;
                            case "App1Name":
                                aTargetModel.SqlSetApp1Name(aValue);
                                break;
                            case "App1NameBak":
                                aTargetModel.SqlSetApp1NameBak(aValue);
                                break;
                            case "Pic1Img":
                                aTargetModel.SqlSetPic1Img(aValue);
                                break;
                            case "Pic1ImgBak":
                                aTargetModel.SqlSetPic1ImgBak(aValue);
                                break;
                            // The three App blocks repeat the same set of columns for the numbers
                            // 1, 2 and 3. Each is mapped on its own with no index arithmetic, so a
                            // fourth would need its own cases.
                            case "App1DownloadUrl":
                                aTargetModel.SqlSetApp1DownloadUrl(aValue);
                                break;
                            case "App1DownloadUrlBak":
                                aTargetModel.SqlSetApp1DownloadUrlBak(aValue);
                                break;
                            case "App2Name":
                                aTargetModel.SqlSetApp2Name(aValue);
                                break;
                            case "App2NameBak":
                                aTargetModel.SqlSetApp2NameBak(aValue);
                                break;
                            case "Pic2Img":
                                aTargetModel.SqlSetPic2Img(aValue);
                                break;
                            case "Pic2ImgBak":
                                aTargetModel.SqlSetPic2ImgBak(aValue);
                                break;
                            case "App2DownloadUrl":
                                aTargetModel.SqlSetApp2DownloadUrl(aValue);
                                break;
                            case "App2DownloadUrlBak":
                                aTargetModel.SqlSetApp2DownloadUrlBak(aValue);
                                break;
                            case "App3Name":
                                aTargetModel.SqlSetApp3Name(aValue);
                                break;
                            case "App3NameBak":
                                aTargetModel.SqlSetApp3NameBak(aValue);
                                break;
                            case "Pic3Img":
                                aTargetModel.SqlSetPic3Img(aValue);
                                break;
                            case "Pic3ImgBak":
                                aTargetModel.SqlSetPic3ImgBak(aValue);
                                break;
                            case "App3DownloadUrl":
                                aTargetModel.SqlSetApp3DownloadUrl(aValue);
                                break;
                            case "App3DownloadUrlBak":
                                aTargetModel.SqlSetApp3DownloadUrlBak(aValue);
                                break;
                            // Pause, Repeat and their Bak twins are separate columns from the
                            // RepeatStatus column handled near the top. Each goes to its own
                            // setter.
                            case "Pause":
                                aTargetModel.SqlSetPause(aValue);
                                break;
                            case "PauseBak":
                                aTargetModel.SqlSetPauseBak(aValue);
                                break;
                            case "Repeat":
                                aTargetModel.SqlSetRepeat(aValue);
                                break;
                            case "RepeatBak":
                                aTargetModel.SqlSetRepeatBak(aValue);
                                break;
                            case "Reason":
                                aTargetModel.SqlSetReason(aValue);
                                break;
                            // These relation cases keep the same Bak-first order as the full
                            // mapping. Because columns are processed in the caller's order, the
                            // case order here never changes which setter runs first.
                            case "PhoneLibRelationsBak":
                                aTargetModel.SqlSetPhoneLibRelationsBak(aValue);
                                break;
                            case "PhoneLibRelations":
                                aTargetModel.SqlSetPhoneLibRelations(aValue);
                                break;
                            case "AppLibRelationsBak":
                                aTargetModel.SqlSetAppLibRelationsBak(aValue);
                                break;
                            case "AppLibRelations":
                                aTargetModel.SqlSetAppLibRelations(aValue);
                                break;
                            case "ImageLibRelationsBak":
                                aTargetModel.SqlSetImageLibRelationsBak(aValue);
                                break;
                            case "ImageLibRelations":
                                aTargetModel.SqlSetImageLibRelations(aValue);
                                break;
                            // Last recognised name. Names after it in the caller's array are still
                            // read from the reader, but they reach no setter unless they match a
                            // case above.
                            case "LastUpdateTime":
                                aTargetModel.SqlSetLastUpdateTime(aValue);
                                break;
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // The exception goes to the application logger and is not rethrown. The caller
                // cannot tell a complete copy from a partial one, so it may need to check the
                // model's fields itself if it depends on them.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                // ignore
            }
        }
    }
}
