/*
 * Copies the current row of a DbDataReader into an MSeniorTagText model by passing each column
 * value to the model's matching SqlSet method. When the caller names no columns, all 52 known
 * columns are read. Otherwise only the listed names are read and dispatched through a switch on
 * the column name. The reader must already be on a row, and each value is fetched by name, so the
 * order of columns in the SELECT does not matter. Any exception is logged and swallowed, so the
 * model can be left partly filled and the caller gets no signal.
 */
using System;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagText
    {
        #region 基本功能


        /// <summary>
        /// 读取器数据填充到数据模型
        /// </summary>
        /// <param name="aReader">查询语句读取器</param>
        /// <param name="aTargetModel">数据模型</param>
        /// <param name="aColumns">列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]//不要内联化方法
        public static void ReaderToModel(DbDataReader aReader, MSeniorTagText aTargetModel, params SqlColumn[] aColumns)
        {
            // The single try wraps both paths, so an exception from the reader or from any setter
            // ends the whole copy at that point. Setters that already ran keep their values, and
            // control goes straight to the logging handler.
            try
            {
                // A null model returns before the reader is touched, so nothing is read and
                // nothing is logged.
                if (aTargetModel == null)
                    return;
                // A null array and an empty one are treated the same. Because of params, a call
                // with no extra arguments arrives here as an empty array, and only an explicit
                // null gives null. Either way the full-row path runs, so the query must have
                // selected every one of the 52 names below.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Each value is read by name and handed to the setter unchanged, including
                    // DBNull for SQL NULL; how that is stored depends on the setter. If a name is
                    // missing from the result set, the indexer throws at that line. For example, a
                    // query without Title fills UUID through TagBak and leaves Title and every
                    // later field untouched.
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
                    aTargetModel.SqlSetTag1H1(aReader["Tag1H1"]);
                    aTargetModel.SqlSetTag1H1Bak(aReader["Tag1H1Bak"]);
                    aTargetModel.SqlSetText1(aReader["Text1"]);
                    aTargetModel.SqlSetText1Bak(aReader["Text1Bak"]);
                    aTargetModel.SqlSetProUrl1(aReader["ProUrl1"]);
                    aTargetModel.SqlSetProUrl1Bak(aReader["ProUrl1Bak"]);
                    aTargetModel.SqlSetTag2H1(aReader["Tag2H1"]);
                    aTargetModel.SqlSetTag2H1Bak(aReader["Tag2H1Bak"]);
                    aTargetModel.SqlSetText2(aReader["Text2"]);
                    aTargetModel.SqlSetText2Bak(aReader["Text2Bak"]);
                    aTargetModel.SqlSetProUrl2(aReader["ProUrl2"]);
                    aTargetModel.SqlSetProUrl2Bak(aReader["ProUrl2Bak"]);
                    aTargetModel.SqlSetTag3H1(aReader["Tag3H1"]);
                    aTargetModel.SqlSetTag3H1Bak(aReader["Tag3H1Bak"]);
                    aTargetModel.SqlSetText3(aReader["Text3"]);
                    aTargetModel.SqlSetText3Bak(aReader["Text3Bak"]);
                    aTargetModel.SqlSetProUrl3(aReader["ProUrl3"]);
                    aTargetModel.SqlSetProUrl3Bak(aReader["ProUrl3Bak"]);
                    aTargetModel.SqlSetPause(aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
                    aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
                    aTargetModel.SqlSetReason(aReader["Reason"]);
                    // For the three *LibRelations pairs the Bak column is read before the live
                    // one, unlike the other pairs. Reads go by name, so this order does not change
                    // which column reaches which setter. It does matter only when a column is
                    // missing: an earlier read in the sequence may already have been applied
                    // before the throw.
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
                    aTargetModel.SqlSetAppLibRelations(aReader["AppLibRelations"]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
                    aTargetModel.SqlSetImageLibRelations(aReader["ImageLibRelations"]);
                    // LastUpdateTime is the last column copied on the full-row path. A missing
                    // LastUpdateTime therefore still leaves every other field set.
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);

                }
                else
                {

                    // Columns are processed in the order the caller passed them. A failure on one
                    // item skips every later item in the array.
                    foreach (var columns in aColumns)
                    {

                        object columnValue = null;
                        // The value is read before the switch decides whether the name is known. A
                        // name absent from the result set throws even if it would have reached the
                        // default branch. For example, ("UUID", "Foo", "Title") against a result
                        // without Foo sets UUID, then fails on Foo and never sets Title.
                        columnValue = aReader[columns.ColumnName];
                        // The string switch is an exact, case-sensitive match, so "uuid" or
                        // "title" falls through to default and is ignored. A name listed twice is
                        // read and set twice with the same value.
                        switch (columns.ColumnName)
                        {

                            // Each case routes exactly one column name to the setter of the same
                            // name. Adding a column to the model therefore needs a new case here
                            // and a new line in the full-row list above.
                            case "UUID":
                                aTargetModel.SqlSetUUID(columnValue);
                                break;
                            case "ID":
                                aTargetModel.SqlSetID(columnValue);
                                break;
                            case "PlanUUID":
                                aTargetModel.SqlSetPlanUUID(columnValue);
                                break;
                            case "PlanID":
                                aTargetModel.SqlSetPlanID(columnValue);
                                break;
                            case "GroupUUID":
                                aTargetModel.SqlSetGroupUUID(columnValue);
                                break;
                            case "GroupID":
                                aTargetModel.SqlSetGroupID(columnValue);
                                break;
                            case "ConflictsStatus":
                                aTargetModel.SqlSetConflictsStatus(columnValue);
                                break;
                            case "RepeatStatus":
                                aTargetModel.SqlSetRepeatStatus(columnValue);
                                break;
                            case "OnlineStatus":
                                aTargetModel.SqlSetOnlineStatus(columnValue);
                                break;
                            case "LocalStatus":
                                aTargetModel.SqlSetLocalStatus(columnValue);
                                break;
                            case "Tag":
                                aTargetModel.SqlSetTag(columnValue);
                                break;
                            case "TagBak":
                                aTargetModel.SqlSetTagBak(columnValue);
                                break;
                            case "Title":
                                aTargetModel.SqlSetTitle(columnValue);
                                break;
                            case "TitleBak":
                                aTargetModel.SqlSetTitleBak(columnValue);
                                break;
                            case "PicImg":
                                aTargetModel.SqlSetPicImg(columnValue);
                                break;
                            case "PicImgBak":
                                aTargetModel.SqlSetPicImgBak(columnValue);
                                break;
                            case "DescText":
                                aTargetModel.SqlSetDescText(columnValue);
                                break;
                            case "DescTextBak":
                                aTargetModel.SqlSetDescTextBak(columnValue);
                                break;
                            case "ShowUrl":
                                aTargetModel.SqlSetShowUrl(columnValue);
                                break;
                            case "ShowUrlBak":
                                aTargetModel.SqlSetShowUrlBak(columnValue);
                                break;
                            case "TargetUrl":
                                aTargetModel.SqlSetTargetUrl(columnValue);
                                break;
                            case "TargetUrlBak":
                                aTargetModel.SqlSetTargetUrlBak(columnValue);
                                break;
                            case "Tag1H1":
                                aTargetModel.SqlSetTag1H1(columnValue);
                                break;
                            case "Tag1H1Bak":
                                aTargetModel.SqlSetTag1H1Bak(columnValue);
                                break;
                            case "Text1":
                                aTargetModel.SqlSetText1(columnValue);
                                break;
                            case "Text1Bak":
                                aTargetModel.SqlSetText1Bak(columnValue);
                                break;
                            case "ProUrl1":
                                aTargetModel.SqlSetProUrl1(columnValue);
                                break;
                            case "ProUrl1Bak":
                                aTargetModel.SqlSetProUrl1Bak(columnValue);
                                break;
                            case "Tag2H1":
                                aTargetModel.SqlSetTag2H1(columnValue);
                                break;
                            case "Tag2H1Bak":
                                aTargetModel.SqlSetTag2H1Bak(columnValue);
                                break;
                            case "Text2":
                                aTargetModel.SqlSetText2(columnValue);
                                break;
                            case "Text2Bak":
                                aTargetModel.SqlSetText2Bak(columnValue);
                                break;
                            case "ProUrl2":
                                aTargetModel.SqlSetProUrl2(columnValue);
                                break;
                            case "ProUrl2Bak":
                                aTargetModel.SqlSetProUrl2Bak(columnValue);
                                break;
                            case "Tag3H1":
                                aTargetModel.SqlSetTag3H1(columnValue);
                                break;
                            case "Tag3H1Bak":
                                aTargetModel.SqlSetTag3H1Bak(columnValue);
                                break;
                            case "Text3":
                                aTargetModel.SqlSetText3(columnValue);
                                break;
                            case "Text3Bak":
                                aTargetModel.SqlSetText3Bak(columnValue);
                                break;
                            case "ProUrl3":
                                aTargetModel.SqlSetProUrl3(columnValue);
                                break;
                            case "ProUrl3Bak":
                                aTargetModel.SqlSetProUrl3Bak(columnValue);
                                break;
                            case "Pause":
                                aTargetModel.SqlSetPause(columnValue);
                                break;
                            case "PauseBak":
                                aTargetModel.SqlSetPauseBak(columnValue);
                                break;
                            case "Repeat":
                                aTargetModel.SqlSetRepeat(columnValue);
                                break;
                            case "RepeatBak":
                                aTargetModel.SqlSetRepeatBak(columnValue);
                                break;
                            case "Reason":
                                aTargetModel.SqlSetReason(columnValue);
                                break;
                            case "PhoneLibRelationsBak":
                                aTargetModel.SqlSetPhoneLibRelationsBak(columnValue);
                                break;
                            case "PhoneLibRelations":
                                aTargetModel.SqlSetPhoneLibRelations(columnValue);
                                break;
                            case "AppLibRelationsBak":
                                aTargetModel.SqlSetAppLibRelationsBak(columnValue);
                                break;
                            case "AppLibRelations":
                                aTargetModel.SqlSetAppLibRelations(columnValue);
                                break;
                            case "ImageLibRelationsBak":
                                aTargetModel.SqlSetImageLibRelationsBak(columnValue);
                                break;
                            case "ImageLibRelations":
                                aTargetModel.SqlSetImageLibRelations(columnValue);
                                break;
                            // This case mirrors the final line of the full-row list. The two paths
                            // cover the same 52 names, so a column supported by one is supported
                            // by the other.
                            case "LastUpdateTime":
                                aTargetModel.SqlSetLastUpdateTime(columnValue);
                                break;

                            // Names that match no model field are silently ignored here, but only
                            // after the value was read successfully, so the column must still
                            // exist in the result set.
                            default:
                                break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {

                // The exception is logged and not rethrown, so a caller that built the model
                // cannot tell whether it is complete. A missing column, a bad column name or a
                // setter failing on a value all end here. Later columns keep whatever values the
                // model held before the call.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

        }

        #endregion
    }
}
