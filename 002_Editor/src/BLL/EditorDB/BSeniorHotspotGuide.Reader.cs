/*
 * Copies the current row of a database reader into an MSeniorHotspotGuide model by passing each
 * raw column value to the model's matching SqlSet method. With no column list, every known column
 * is read by its fixed name. With a column list, only the listed columns are read and copied, each
 * going to its matching setter. Any exception raised while reading or setting is logged and
 * swallowed, so the caller gets no signal that the model may be only partly filled.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB;

public partial class BSeniorHotspotGuide
{
    /// <summary>
    /// NoInlining stops the JIT from inlining this method, so it keeps its own frame in stack
    /// traces. The params array lets callers pass columns inline or leave them out, which selects
    /// the full-row branch. The reader must already sit on a row, meaning Read has been called and
    /// returned true. Otherwise the DbDataReader indexer throws, and the exception is logged by the
    /// catch below.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReaderToModel(DbDataReader aReader, MSeniorHotspotGuide aTargetModel, params SqlColumn[] aColumns)
    {
        // Everything is inside one try, so a failure on any column ends the copy at that point.
        // Setters that already ran keep their values, and the method still returns normally.
        try
        {
            // A null target is treated as nothing to do, so the reader is never touched and no
            // error is logged. A null reader is not checked here. Its first indexer access throws
            // a NullReferenceException, which the catch logs.
            if (aTargetModel == null)
            {
                return;
            }
            // A null array and an empty array both mean "all columns". So calling
            // ReaderToModel(reader, model) with no column arguments reads the whole fixed set
            // below.
            if (aColumns == null || aColumns.Length == 0)
            {
                // Each value is fetched by column name and handed to its setter as a raw object.
                // For a SQL NULL the reader returns DBNull.Value rather than null, so the setters
                // receive that object. If the result set lacks any of these names, the indexer
                // throws at that column. All setters called before it have already run, and the
                // rest are skipped.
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
                aTargetModel.SqlSetTag(aReader["Tag"]);
                aTargetModel.SqlSetTagBak(aReader["TagBak"]);
                aTargetModel.SqlSetTitle(aReader["Title"]);
                aTargetModel.SqlSetTitleBak(aReader["TitleBak"]);
                aTargetModel.SqlSetPicImg(aReader["PicImg"]);
                aTargetModel.SqlSetPicImgBak(aReader["PicImgBak"]);
                aTargetModel.SqlSetDescText(aReader["DescText"]);
                aTargetModel.SqlSetDescTextBak(aReader["DescTextBak"]);
                aTargetModel.SqlSetShowUrl(aReader["ShowUrl"]);
                aTargetModel.SqlSetShowUrlBak(aReader["ShowUrlBak"]);
                aTargetModel.SqlSetTargetUrl(aReader["TargetUrl"]);
                aTargetModel.SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
                aTargetModel.SqlSetH11(aReader["H11"]);
                aTargetModel.SqlSetH11Bak(aReader["H11Bak"]);
                aTargetModel.SqlSetSubpathText11(aReader["SubpathText11"]);
                aTargetModel.SqlSetSubpathText11Bak(aReader["SubpathText11Bak"]);
                aTargetModel.SqlSetSubpathText12(aReader["SubpathText12"]);
                aTargetModel.SqlSetSubpathText12Bak(aReader["SubpathText12Bak"]);
                aTargetModel.SqlSetSubpathText13(aReader["SubpathText13"]);
                aTargetModel.SqlSetSubpathText13Bak(aReader["SubpathText13Bak"]);
                aTargetModel.SqlSetTargetUrl1(aReader["TargetUrl1"]);
                aTargetModel.SqlSetTargetUrl1Bak(aReader["TargetUrl1Bak"]);
                aTargetModel.SqlSetH21(aReader["H21"]);
                aTargetModel.SqlSetH21Bak(aReader["H21Bak"]);
                aTargetModel.SqlSetSubpathText21(aReader["SubpathText21"]);
                aTargetModel.SqlSetSubpathText21Bak(aReader["SubpathText21Bak"]);
                aTargetModel.SqlSetSubpathText22(aReader["SubpathText22"]);
                aTargetModel.SqlSetSubpathText22Bak(aReader["SubpathText22Bak"]);
                aTargetModel.SqlSetSubpathText23(aReader["SubpathText23"]);
                aTargetModel.SqlSetSubpathText23Bak(aReader["SubpathText23Bak"]);
                aTargetModel.SqlSetTargetUrl2(aReader["TargetUrl2"]);
                aTargetModel.SqlSetTargetUrl2Bak(aReader["TargetUrl2Bak"]);
                aTargetModel.SqlSetH31(aReader["H31"]);
                aTargetModel.SqlSetH31Bak(aReader["H31Bak"]);
                aTargetModel.SqlSetSubpathText31(aReader["SubpathText31"]);
                aTargetModel.SqlSetSubpathText31Bak(aReader["SubpathText31Bak"]);
                aTargetModel.SqlSetSubpathText32(aReader["SubpathText32"]);
                aTargetModel.SqlSetSubpathText32Bak(aReader["SubpathText32Bak"]);
                aTargetModel.SqlSetSubpathText33(aReader["SubpathText33"]);
                aTargetModel.SqlSetSubpathText33Bak(aReader["SubpathText33Bak"]);
                aTargetModel.SqlSetTargetUrl3(aReader["TargetUrl3"]);
                aTargetModel.SqlSetTargetUrl3Bak(aReader["TargetUrl3Bak"]);
                aTargetModel.SqlSetPause(aReader["Pause"]);
                aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
                aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
                aTargetModel.SqlSetReason(aReader["Reason"]);
                // In the three relation pairs the backup column is read before the main column,
                // while the other pairs read the main column first. The two reads in a pair still
                // feed two different setters.
                aTargetModel.SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
                aTargetModel.SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
                aTargetModel.SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
                aTargetModel.SqlSetAppLibRelations(aReader["AppLibRelations"]);
                aTargetModel.SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
                aTargetModel.SqlSetImageLibRelations(aReader["ImageLibRelations"]);
                // LastUpdateTime is the last column of the fixed set. A query that feeds this
                // branch must select every name listed above, not only a subset.
                aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                // The return keeps the full-row branch from falling through into the column loop
                // below. Without it, every column would be read and set a second time.
                return;
            }
            // Columns are handled in array order, and each one calls its setter once. A column
            // listed twice is read and set twice. Model fields whose columns are not listed are
            // left unchanged.
            SqlColumn[] array = aColumns;
            foreach (SqlColumn aSqlColumn in array)
            {
                object value = null;
                // The value is read before the switch checks the name. So a listed name that
                // matches no case below is still looked up in the reader. It throws if the result
                // set lacks that name, and otherwise the value is simply dropped.
                value = aReader[aSqlColumn.ColumnName];
                // A C# switch on a string compares ordinally and is case-sensitive. A column named
                // "uuid" therefore matches no case and sets nothing, even if the reader lookup
                // itself succeeded.
                switch (aSqlColumn.ColumnName)
                {
                    // For example, with aColumns holding UUID and Title, the loop reads
                    // aReader["UUID"] and calls SqlSetUUID, then reads aReader["Title"] and calls
                    // SqlSetTitle. No other setter is called.
                    case "UUID":
                        aTargetModel.SqlSetUUID(value);
                        break;
                    case "ID":
                        aTargetModel.SqlSetID(value);
                        break;
                    case "PlanUUID":
                        aTargetModel.SqlSetPlanUUID(value);
                        break;
                    case "PlanID":
                        aTargetModel.SqlSetPlanID(value);
                        break;
                    case "GroupUUID":
                        aTargetModel.SqlSetGroupUUID(value);
                        break;
                    case "GroupID":
                        aTargetModel.SqlSetGroupID(value);
                        break;
                    case "ConflictsStatus":
                        aTargetModel.SqlSetConflictsStatus(value);
                        break;
                    case "RepeatStatus":
                        aTargetModel.SqlSetRepeatStatus(value);
                        break;
                    case "OnlineStatus":
                        aTargetModel.SqlSetOnlineStatus(value);
                        break;
                    case "LocalStatus":
                        aTargetModel.SqlSetLocalStatus(value);
                        break;
                    case "Tag":
                        aTargetModel.SqlSetTag(value);
                        break;
                    case "TagBak":
                        aTargetModel.SqlSetTagBak(value);
                        break;
                    case "Title":
                        aTargetModel.SqlSetTitle(value);
                        break;
                    case "TitleBak":
                        aTargetModel.SqlSetTitleBak(value);
                        break;
                    case "PicImg":
                        aTargetModel.SqlSetPicImg(value);
                        break;
                    case "PicImgBak":
                        aTargetModel.SqlSetPicImgBak(value);
                        break;
                    case "DescText":
                        aTargetModel.SqlSetDescText(value);
                        break;
                    case "DescTextBak":
                        aTargetModel.SqlSetDescTextBak(value);
                        break;
                    case "ShowUrl":
                        aTargetModel.SqlSetShowUrl(value);
                        break;
                    case "ShowUrlBak":
                        aTargetModel.SqlSetShowUrlBak(value);
                        break;
                    case "TargetUrl":
                        aTargetModel.SqlSetTargetUrl(value);
                        break;
                    case "TargetUrlBak":
                        aTargetModel.SqlSetTargetUrlBak(value);
                        break;
                    // The H, SubpathText and TargetUrl columns come in three numbered groups. Each
                    // group's cases follow the same order as in the full-row branch, and every
                    // column has a backup counterpart with its own setter.
                    case "H11":
                        aTargetModel.SqlSetH11(value);
                        break;
                    case "H11Bak":
                        aTargetModel.SqlSetH11Bak(value);
                        break;
                    case "SubpathText11":
                        aTargetModel.SqlSetSubpathText11(value);
                        break;
                    case "SubpathText11Bak":
                        aTargetModel.SqlSetSubpathText11Bak(value);
                        break;
                    case "SubpathText12":
                        aTargetModel.SqlSetSubpathText12(value);
                        break;
                    case "SubpathText12Bak":
                        aTargetModel.SqlSetSubpathText12Bak(value);
                        break;
                    case "SubpathText13":
                        aTargetModel.SqlSetSubpathText13(value);
                        break;
                    case "SubpathText13Bak":
                        aTargetModel.SqlSetSubpathText13Bak(value);
                        break;
                    case "TargetUrl1":
                        aTargetModel.SqlSetTargetUrl1(value);
                        break;
                    case "TargetUrl1Bak":
                        aTargetModel.SqlSetTargetUrl1Bak(value);
                        break;
                    case "H21":
                        aTargetModel.SqlSetH21(value);
                        break;
                    case "H21Bak":
                        aTargetModel.SqlSetH21Bak(value);
                        break;
                    case "SubpathText21":
                        aTargetModel.SqlSetSubpathText21(value);
                        break;
                    case "SubpathText21Bak":
                        aTargetModel.SqlSetSubpathText21Bak(value);
                        break;
                    case "SubpathText22":
                        aTargetModel.SqlSetSubpathText22(value);
                        break;
                    case "SubpathText22Bak":
                        aTargetModel.SqlSetSubpathText22Bak(value);
                        break;
                    case "SubpathText23":
                        aTargetModel.SqlSetSubpathText23(value);
                        break;
                    case "SubpathText23Bak":
                        aTargetModel.SqlSetSubpathText23Bak(value);
                        break;
                    case "TargetUrl2":
                        aTargetModel.SqlSetTargetUrl2(value);
                        break;
                    case "TargetUrl2Bak":
                        aTargetModel.SqlSetTargetUrl2Bak(value);
                        break;
                    case "H31":
                        aTargetModel.SqlSetH31(value);
                        break;
                    case "H31Bak":
                        aTargetModel.SqlSetH31Bak(value);
                        break;
                    case "SubpathText31":
                        aTargetModel.SqlSetSubpathText31(value);
                        break;
                    case "SubpathText31Bak":
                        aTargetModel.SqlSetSubpathText31Bak(value);
                        break;
                    case "SubpathText32":
                        aTargetModel.SqlSetSubpathText32(value);
                        break;
                    case "SubpathText32Bak":
                        aTargetModel.SqlSetSubpathText32Bak(value);
                        break;
                    case "SubpathText33":
                        aTargetModel.SqlSetSubpathText33(value);
                        break;
                    case "SubpathText33Bak":
                        aTargetModel.SqlSetSubpathText33Bak(value);
                        break;
                    case "TargetUrl3":
                        aTargetModel.SqlSetTargetUrl3(value);
                        break;
                    case "TargetUrl3Bak":
                        aTargetModel.SqlSetTargetUrl3Bak(value);
                        break;
                    case "Pause":
                        aTargetModel.SqlSetPause(value);
                        break;
                    case "PauseBak":
                        aTargetModel.SqlSetPauseBak(value);
                        break;
                    case "Repeat":
                        aTargetModel.SqlSetRepeat(value);
                        break;
                    case "RepeatBak":
                        aTargetModel.SqlSetRepeatBak(value);
                        break;
                    case "Reason":
                        aTargetModel.SqlSetReason(value);
                        break;
                    // As in the full-row branch, the backup case comes before the main case for
                    // each relation pair. Order here does not matter, because the loop follows the
                    // caller's array order, not the case order.
                    case "PhoneLibRelationsBak":
                        aTargetModel.SqlSetPhoneLibRelationsBak(value);
                        break;
                    case "PhoneLibRelations":
                        aTargetModel.SqlSetPhoneLibRelations(value);
                        break;
                    case "AppLibRelationsBak":
                        aTargetModel.SqlSetAppLibRelationsBak(value);
                        break;
                    case "AppLibRelations":
                        aTargetModel.SqlSetAppLibRelations(value);
                        break;
                    case "ImageLibRelationsBak":
                        aTargetModel.SqlSetImageLibRelationsBak(value);
                        break;
                    case "ImageLibRelations":
                        aTargetModel.SqlSetImageLibRelations(value);
                        break;
                    // This is the last recognised name. Any name after it in the caller's array
                    // that matches none of these cases is read from the reader and then ignored.
                    case "LastUpdateTime":
                        aTargetModel.SqlSetLastUpdateTime(value);
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            // The exception is logged through the application logger and not rethrown, and the
            // method returns void. A caller therefore cannot tell a complete copy from a partial
            // one.
            App.Logging.LogContext.GetLogger().Print.Error(ex);
        }
    }
}
