/*
 * Copies database row values into an MSeniorHunter model and seeds a new model with default
 * values. ReaderToModel reads the reader's current row, either for a fixed full set of columns or
 * only for the columns named in aColumns, and hands each raw value to the model's matching SqlSet
 * setter. SetAddDefaultBase gives the model a fresh UUID from GuidFactory keyed by aKey and resets
 * its IDs, statuses, tags, reason and timestamp. Both methods catch every exception and only log
 * it, so callers get no error signal and the model may be left partly filled.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHunter
    {
        #region 数据库和模型转换 和 数据转换
        // 数据库读取方法1
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorHunter aTargetModel, params SqlColumn[] aColumns)
        {
            // The whole read sits in one try, so an exception at any column stops the copy there
            // and leaves the values already set on the model.
            try
            {
                // A null target returns at once without reading anything from the reader.
                if (null == aTargetModel)
                {
                    return;
                }

                // A null or empty column list means a full-row read, so every column named below
                // must exist in the result set; a missing one throws from the indexer, and the
                // catch logs it.
                if (null == aColumns || aColumns.Length == 0)
                {
                    // Each value goes to its setter as a raw object, DBNull included, with no
                    // conversion in this method.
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
                    // The column "Desc" feeds the DescText setter, so the model's field name
                    // differs from the column name here and in DescBak.
                    aTargetModel.SqlSetDescText(aReader["Desc"]);
                    aTargetModel.SqlSetDescTextBak(aReader["DescBak"]);
                    aTargetModel.SqlSetShowUrl(aReader["ShowUrl"]);
                    aTargetModel.SqlSetShowUrlBak(aReader["ShowUrlBak"]);
                    aTargetModel.SqlSetTargetUrl(aReader["TargetUrl"]);
                    aTargetModel.SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
                    aTargetModel.SqlSetH11(aReader["H11"]);
                    aTargetModel.SqlSetH11Bak(aReader["H11Bak"]);
                    aTargetModel.SqlSetPause(aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
                    aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
                    aTargetModel.SqlSetReason(aReader["Reason"]);
                    // For the three relation pairs the Bak column is read before the current one,
                    // the reverse of the order used for the earlier pairs.
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
                    aTargetModel.SqlSetAppLibRelations(aReader["AppLibRelations"]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
                    aTargetModel.SqlSetImageLibRelations(aReader["ImageLibRelations"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    // Columns are handled in the order given by aColumns; a name listed twice
                    // reads the same row value again and sets the same field twice.
                    foreach (var tempColumn in aColumns)
                    {
                        object tempValue = null;
                        // The value is read before the switch, so a name the result set lacks
                        // throws even when no case would handle it, while a name that exists but
                        // has no case is read and then ignored.
                        tempValue = aReader[tempColumn.ColumnName];
                        // A string switch compares exactly and case-sensitively, so the ColumnName
                        // must match one of these spellings to reach a setter.
                        switch (tempColumn.ColumnName)
                        {
                            case "UUID":
                                aTargetModel.SqlSetUUID(tempValue);
                                break;
                            case "ID":
                                aTargetModel.SqlSetID(tempValue);
                                break;
                            case "PlanUUID":
                                aTargetModel.SqlSetPlanUUID(tempValue);
                                break;
                            case "PlanID":
                                aTargetModel.SqlSetPlanID(tempValue);
                                break;
                            case "GroupUUID":
                                aTargetModel.SqlSetGroupUUID(tempValue);
                                break;
                            case "GroupID":
                                aTargetModel.SqlSetGroupID(tempValue);
                                break;
                            case "ConflictsStatus":
                                aTargetModel.SqlSetConflictsStatus(tempValue);
                                break;
                            case "RepeatStatus":
                                aTargetModel.SqlSetRepeatStatus(tempValue);
                                break;
                            case "OnlineStatus":
                                aTargetModel.SqlSetOnlineStatus(tempValue);
                                break;
                            case "LocalStatus":
                                aTargetModel.SqlSetLocalStatus(tempValue);
                                break;
                            case "Tag":
                                aTargetModel.SqlSetTag(tempValue);
                                break;
                            case "TagBak":
                                aTargetModel.SqlSetTagBak(tempValue);
                                break;
                            case "Title":
                                aTargetModel.SqlSetTitle(tempValue);
                                break;
                            case "TitleBak":
                                aTargetModel.SqlSetTitleBak(tempValue);
                                break;
                            // Same name mapping as the full-row path: column "Desc" to DescText,
                            // and "DescBak" below to DescTextBak.
                            case "Desc":
                                aTargetModel.SqlSetDescText(tempValue);
                                break;
                            case "DescBak":
                                aTargetModel.SqlSetDescTextBak(tempValue);
                                break;
                            case "ShowUrl":
                                aTargetModel.SqlSetShowUrl(tempValue);
                                break;
                            case "ShowUrlBak":
                                aTargetModel.SqlSetShowUrlBak(tempValue);
                                break;
                            case "TargetUrl":
                                aTargetModel.SqlSetTargetUrl(tempValue);
                                break;
                            case "TargetUrlBak":
                                aTargetModel.SqlSetTargetUrlBak(tempValue);
                                break;
                            case "H11":
                                aTargetModel.SqlSetH11(tempValue);
                                break;
                            case "H11Bak":
                                aTargetModel.SqlSetH11Bak(tempValue);
                                break;
                            case "Pause":
                                aTargetModel.SqlSetPause(tempValue);
                                break;
                            case "PauseBak":
                                aTargetModel.SqlSetPauseBak(tempValue);
                                break;
                            case "Repeat":
                                aTargetModel.SqlSetRepeat(tempValue);
                                break;
                            case "RepeatBak":
                                aTargetModel.SqlSetRepeatBak(tempValue);
                                break;
                            case "Reason":
                                aTargetModel.SqlSetReason(tempValue);
                                break;
                            case "PhoneLibRelationsBak":
                                aTargetModel.SqlSetPhoneLibRelationsBak(tempValue);
                                break;
                            case "PhoneLibRelations":
                                aTargetModel.SqlSetPhoneLibRelations(tempValue);
                                break;
                            case "AppLibRelationsBak":
                                aTargetModel.SqlSetAppLibRelationsBak(tempValue);
                                break;
                            case "AppLibRelations":
                                aTargetModel.SqlSetAppLibRelations(tempValue);
                                break;
                            case "ImageLibRelationsBak":
                                aTargetModel.SqlSetImageLibRelationsBak(tempValue);
                                break;
                            case "ImageLibRelations":
                                aTargetModel.SqlSetImageLibRelations(tempValue);
                                break;
                            case "LastUpdateTime":
                                aTargetModel.SqlSetLastUpdateTime(tempValue);
                                break;
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller cannot tell a failed
                // read from a complete one.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 添加默认值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorHunter aSource)
        {
            // Any exception from the GUID factory or a setter is logged by the catch below,
            // leaving the fields assigned before it in place.
            try
            {
                // A null source is ignored silently.
                if (null != aSource)
                {
                    // The UUID comes from GuidFactory using aKey, so each call replaces any UUID
                    // the model already had.
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    // ID, ConflictsStatus and RepeatStatus are reset to 0, and OnlineStatus to
                    // None.
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = EOnlineStatus.None;
                    // LocalStatus is set to an empty string rather than null.
                    aSource.LocalStatus = string.Empty;
                   
                    // Tag and its Bak copy both start at Default, so the pair begins equal.
                    aSource.Tag = ETagType.Default;
                    aSource.TagBak = ETagType.Default;
                 
                    // Only these fields are defaulted; Title, the URLs, H11, Pause, Repeat, the
                    // relation fields, the Plan and Group IDs and all their Bak copies keep
                    // whatever values aSource already held.
                    aSource.Reason = string.Empty;

                    // DateTime.Now gives local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // As in ReaderToModel, the error is only logged and the caller receives no
                // indication of failure.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
