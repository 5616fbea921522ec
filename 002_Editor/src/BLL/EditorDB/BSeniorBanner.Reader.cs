/*
 * Fills a senior-banner model from the current row of a data reader by passing each raw column
 * value to the matching SqlSet setter of JW_SeniorBanner. With no column list, every column named
 * in the method is read by name. With a list, only the listed columns are read, in the list's
 * order, and each name is routed to its setter through a string switch. The reader must already be
 * positioned on a row, since the method neither advances it nor checks it. Any exception during
 * reading or setting is logged and swallowed, so the caller gets no signal and the model may be
 * only partly filled.
 */
using System;
using System.Data.Common;

using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBanner
    {
        /// <summary>
        /// DataReader转化实体
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorBanner aTargetModel, params SqlColumn[] aColumns)
        {
            // Everything below sits inside one try, so a failure at any column stops the remaining
            // columns from being set, while setters that already ran keep the values they stored.
            try
            {
                // A null target returns at once without touching the reader, so nothing is logged
                // for it.
                if (aTargetModel == null) { return; }
                // A null or empty column list selects the full mapping, so every column name below
                // must exist in the reader's result set, because a missing name makes the indexer
                // throw and ends the fill at that column. Each step casts the model with as, so a
                // model that is not a JW_SeniorBanner yields null and the first setter call
                // throws, which the catch then logs.
                if (aColumns == null ||
                    aColumns.Length == 0
                    )
                {
                    (aTargetModel as JW_SeniorBanner).SqlSetUUID(aReader["UUID"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetID(aReader["ID"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetPlanUUID(aReader["PlanUUID"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetPlanID(aReader["PlanID"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetGroupUUID(aReader["GroupUUID"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetGroupID(aReader["GroupID"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetConflictsStatus(aReader["ConflictsStatus"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetRepeatStatus(aReader["RepeatStatus"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetOnlineStatus(aReader["OnlineStatus"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetLocalStatus(aReader["LocalStatus"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetTag(aReader["Tag"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetTagBak(aReader["TagBak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetTitle(aReader["Title"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetTitleBak(aReader["TitleBak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetShowUrl(aReader["ShowUrl"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetShowUrlBak(aReader["ShowUrlBak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetTargetUrl(aReader["TargetUrl"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetPicImg(aReader["PicImg"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetPicImgBak(aReader["PicImgBak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetDescText(aReader["DescText"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetDescTextBak(aReader["DescTextBak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetSubpathH11(aReader["SubpathH11"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetSubpathH11Bak(aReader["SubpathH11Bak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetSubpathUrl1(aReader["SubpathUrl1"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetSubpathUrl1Bak(aReader["SubpathUrl1Bak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetSubpathH12(aReader["SubpathH12"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetSubpathH12Bak(aReader["SubpathH12Bak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetSubpathUrl2(aReader["SubpathUrl2"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetSubpathUrl2Bak(aReader["SubpathUrl2Bak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetSubpathH13(aReader["SubpathH13"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetSubpathH13Bak(aReader["SubpathH13Bak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetSubpathUrl3(aReader["SubpathUrl3"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetSubpathUrl3Bak(aReader["SubpathUrl3Bak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetPause(aReader["Pause"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetPauseBak(aReader["PauseBak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetRepeat(aReader["Repeat"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetRepeatBak(aReader["RepeatBak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetReason(aReader["Reason"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetAppLibRelations(aReader["AppLibRelations"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetImageLibRelations(aReader["ImageLibRelations"]);
                    (aTargetModel as JW_SeniorBanner).SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    // Columns are applied in the caller's order, and listing a name twice calls
                    // its setter twice with the same row value. Example: the columns {Title, ID}
                    // read Title first, then ID, and leave every other property of the model as it
                    // was.
                    foreach (SqlColumn sqlColumn in aColumns)
                    {
                        // This is an ordinary object local despite its name; it holds the raw
                        // reader value, which is DBNull.Value for a SQL NULL, and no conversion
                        // happens in this method.
                        object dynamic = null;
                        {
                            // The value is read before the switch, so a listed name that the
                            // switch does not know is still looked up in the reader: it throws if
                            // the result set lacks it, and otherwise is read and dropped.
                            dynamic = aReader[sqlColumn.ColumnName];
                        }
                        // C# string switch matching is exact and case-sensitive, so a listed name
                        // whose case differs from these labels reaches no setter, even when the
                        // reader lookup above succeeded.
                        switch (sqlColumn.ColumnName)
                        {
                            // Identity columns: the UUID and ID of the row, of its plan and of its
                            // group each go to their own setter.
                            case "UUID":
                                (aTargetModel as JW_SeniorBanner).SqlSetUUID(dynamic);
                                break;
                            case "ID":
                                (aTargetModel as JW_SeniorBanner).SqlSetID(dynamic);
                                break;
                            case "PlanUUID":
                                (aTargetModel as JW_SeniorBanner).SqlSetPlanUUID(dynamic);
                                break;
                            case "PlanID":
                                (aTargetModel as JW_SeniorBanner).SqlSetPlanID(dynamic);
                                break;
                            case "GroupUUID":
                                (aTargetModel as JW_SeniorBanner).SqlSetGroupUUID(dynamic);
                                break;
                            case "GroupID":
                                (aTargetModel as JW_SeniorBanner).SqlSetGroupID(dynamic);
                                break;
                            // The four status columns are passed on as raw objects; any parsing
                            // into status values is left to the setters.
                            case "ConflictsStatus":
                                (aTargetModel as JW_SeniorBanner).SqlSetConflictsStatus(dynamic);
                                break;
                            case "RepeatStatus":
                                (aTargetModel as JW_SeniorBanner).SqlSetRepeatStatus(dynamic);
                                break;
                            case "OnlineStatus":
                                (aTargetModel as JW_SeniorBanner).SqlSetOnlineStatus(dynamic);
                                break;
                            case "LocalStatus":
                                (aTargetModel as JW_SeniorBanner).SqlSetLocalStatus(dynamic);
                                break;
                            // From here most fields come in pairs, a value column and its Bak
                            // column, each with its own case. Listing only one column of a pair
                            // sets only that one and leaves its partner unchanged.
                            case "Tag":
                                (aTargetModel as JW_SeniorBanner).SqlSetTag(dynamic);
                                break;
                            case "TagBak":
                                (aTargetModel as JW_SeniorBanner).SqlSetTagBak(dynamic);
                                break;
                            case "Title":
                                (aTargetModel as JW_SeniorBanner).SqlSetTitle(dynamic);
                                break;
                            case "TitleBak":
                                (aTargetModel as JW_SeniorBanner).SqlSetTitleBak(dynamic);
                                break;
                            case "ShowUrl":
                                (aTargetModel as JW_SeniorBanner).SqlSetShowUrl(dynamic);
                                break;
                            case "ShowUrlBak":
                                (aTargetModel as JW_SeniorBanner).SqlSetShowUrlBak(dynamic);
                                break;
                            case "TargetUrl":
                                (aTargetModel as JW_SeniorBanner).SqlSetTargetUrl(dynamic);
                                break;
                            case "TargetUrlBak":
                                (aTargetModel as JW_SeniorBanner).SqlSetTargetUrlBak(dynamic);
                                break;
                            case "PicImg":
                                (aTargetModel as JW_SeniorBanner).SqlSetPicImg(dynamic);
                                break;
                            case "PicImgBak":
                                (aTargetModel as JW_SeniorBanner).SqlSetPicImgBak(dynamic);
                                break;
                            case "DescText":
                                (aTargetModel as JW_SeniorBanner).SqlSetDescText(dynamic);
                                break;
                            case "DescTextBak":
                                (aTargetModel as JW_SeniorBanner).SqlSetDescTextBak(dynamic);
                                break;
                            // The three Subpath groups, H1n and Urln with n from 1 to 3, follow
                            // the same value and Bak pattern, one case per column.
                            case "SubpathH11":
                                (aTargetModel as JW_SeniorBanner).SqlSetSubpathH11(dynamic);
                                break;
                            case "SubpathH11Bak":
                                (aTargetModel as JW_SeniorBanner).SqlSetSubpathH11Bak(dynamic);
                                break;
                            case "SubpathUrl1":
                                (aTargetModel as JW_SeniorBanner).SqlSetSubpathUrl1(dynamic);
                                break;
                            case "SubpathUrl1Bak":
                                (aTargetModel as JW_SeniorBanner).SqlSetSubpathUrl1Bak(dynamic);
                                break;
                            case "SubpathH12":
                                (aTargetModel as JW_SeniorBanner).SqlSetSubpathH12(dynamic);
                                break;
                            case "SubpathH12Bak":
                                (aTargetModel as JW_SeniorBanner).SqlSetSubpathH12Bak(dynamic);
                                break;
                            case "SubpathUrl2":
                                (aTargetModel as JW_SeniorBanner).SqlSetSubpathUrl2(dynamic);
                                break;
                            case "SubpathUrl2Bak":
                                (aTargetModel as JW_SeniorBanner).SqlSetSubpathUrl2Bak(dynamic);
                                break;
                            case "SubpathH13":
                                (aTargetModel as JW_SeniorBanner).SqlSetSubpathH13(dynamic);
                                break;
                            case "SubpathH13Bak":
                                (aTargetModel as JW_SeniorBanner).SqlSetSubpathH13Bak(dynamic);
                                break;
                            case "SubpathUrl3":
                                (aTargetModel as JW_SeniorBanner).SqlSetSubpathUrl3(dynamic);
                                break;
                            case "SubpathUrl3Bak":
                                (aTargetModel as JW_SeniorBanner).SqlSetSubpathUrl3Bak(dynamic);
                                break;
                            // Pause and Repeat, each with its Bak column, are separate columns
                            // from RepeatStatus above; each name reaches only the setter of the
                            // same name.
                            case "Pause":
                                (aTargetModel as JW_SeniorBanner).SqlSetPause(dynamic);
                                break;
                            case "PauseBak":
                                (aTargetModel as JW_SeniorBanner).SqlSetPauseBak(dynamic);
                                break;
                            case "Repeat":
                                (aTargetModel as JW_SeniorBanner).SqlSetRepeat(dynamic);
                                break;
                            case "RepeatBak":
                                (aTargetModel as JW_SeniorBanner).SqlSetRepeatBak(dynamic);
                                break;
                            // Reason has no Bak counterpart in either branch, unlike the fields
                            // around it.
                            case "Reason":
                                (aTargetModel as JW_SeniorBanner).SqlSetReason(dynamic);
                                break;
                            // For the three LibRelations fields the Bak case comes before the
                            // value case, as in the full mapping. Case order has no effect on
                            // which setter runs; only the full mapping's order decides what is
                            // already set when a read fails.
                            case "PhoneLibRelationsBak":
                                (aTargetModel as JW_SeniorBanner).SqlSetPhoneLibRelationsBak(dynamic);
                                break;
                            case "PhoneLibRelations":
                                (aTargetModel as JW_SeniorBanner).SqlSetPhoneLibRelations(dynamic);
                                break;
                            case "AppLibRelationsBak":
                                (aTargetModel as JW_SeniorBanner).SqlSetAppLibRelationsBak(dynamic);
                                break;
                            case "AppLibRelations":
                                (aTargetModel as JW_SeniorBanner).SqlSetAppLibRelations(dynamic);
                                break;
                            case "ImageLibRelationsBak":
                                (aTargetModel as JW_SeniorBanner).SqlSetImageLibRelationsBak(dynamic);
                                break;
                            case "ImageLibRelations":
                                (aTargetModel as JW_SeniorBanner).SqlSetImageLibRelations(dynamic);
                                break;
                            // LastUpdateTime is the last column in both branches. In the full
                            // mapping it is set only if every earlier column was read and set
                            // without throwing.
                            case "LastUpdateTime":
                                (aTargetModel as JW_SeniorBanner).SqlSetLastUpdateTime(dynamic);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception goes to the application logger and is not rethrown, so callers see
                // a normal return even when the model is incomplete or untouched.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
