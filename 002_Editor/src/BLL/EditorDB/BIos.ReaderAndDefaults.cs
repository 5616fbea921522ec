/*
 * Fills MIos models from a DbDataReader row and stamps default values on an MIos that is about to
 * be added. ReaderToModel copies either every known column or only the requested columns into the
 * model through its SqlSet setters. SetAddDefaultBase gives the model a new UUID from GuidFactory
 * for the given DBKey and resets its identity, status, tag, reason and timestamp fields. Both
 * methods catch every exception and log it instead of rethrowing, so on failure the caller gets
 * the model back partly filled or unchanged, with no error signalled.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BIos
    {
        #region === JW_Ios数据转数据模型 ===

        /// <summary>
        /// Drder数据转数据模型
        /// </summary>
        /// <param name="aReader">数据库读取对象</param>
        /// <param name="aTargetModel">目标数据模型对象：传入null，则直接返回</param>
        /// <param name="aColumns">取列数组</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MIos aTargetModel, params SqlColumn[] aColumns)
        {
            // Any exception raised inside this block is logged by the catch below and swallowed.
            // This includes a column missing from the reader or a setter rejecting a value. Fields
            // assigned before the failure keep their new values, so the model can be left half
            // populated.
            try
            {
                //数据模型对象为空，则返回
                if (aTargetModel == null)
                    return;
                //未指定取哪些列，则取表的所有列
                if (aColumns == null || aColumns.Length == 0)
                {
                    // This is the full-row path. It indexes all thirty columns by name, so the
                    // query must have selected every one of them. If one is absent, the indexer
                    // fails at that column, the later setters are skipped, and only a log entry
                    // remains. The reader's raw objects are passed straight to the SqlSet methods,
                    // so any conversion (including of DBNull values) happens in those setters.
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
                    aTargetModel.SqlSetAppnameH1(aReader["AppnameH1"]);
                    aTargetModel.SqlSetAppnameH1Bak(aReader["AppnameH1Bak"]);
                    aTargetModel.SqlSetPicImg(aReader["PicImg"]);
                    aTargetModel.SqlSetPicImgBak(aReader["PicImgBak"]);
                    aTargetModel.SqlSetIosdownloadUrl(aReader["IosdownloadUrl"]);
                    aTargetModel.SqlSetIosdownloadUrlBak(aReader["IosdownloadUrlBak"]);
                    aTargetModel.SqlSetPause(aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
                    aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
                    aTargetModel.SqlSetReason(aReader["Reason"]);
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
                    aTargetModel.SqlSetAppLibRelations(aReader["AppLibRelations"]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
                    aTargetModel.SqlSetImageLibRelations(aReader["ImageLibRelations"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                    // Returning here keeps the full-row path from also running the column-list
                    // loop below.
                    return;
                }
                //取指定要取的列
                foreach (var item in aColumns)
                {
                    // The value is read from the reader before the name is matched. A requested
                    // name that the result set lacks therefore fails at the indexer even if the
                    // switch would have ignored it. That failure ends the whole loop: for columns
                    // ["Tag", "Foo"], Tag is set and then reading Foo aborts with only a log
                    // entry.
                    object value = null;
                    value = aReader[item.ColumnName];
                    // Names are matched exactly and case-sensitively against the physical column
                    // names (as DIos writes them). A differently cased name falls through to
                    // default.
                    switch (item.ColumnName)
                    {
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
                        case "AppnameH1":
                            aTargetModel.SqlSetAppnameH1(value);
                            break;
                        case "AppnameH1Bak":
                            aTargetModel.SqlSetAppnameH1Bak(value);
                            break;
                        case "PicImg":
                            aTargetModel.SqlSetPicImg(value);
                            break;
                        case "PicImgBak":
                            aTargetModel.SqlSetPicImgBak(value);
                            break;
                        case "IosdownloadUrl":
                            aTargetModel.SqlSetIosdownloadUrl(value);
                            break;
                        case "IosdownloadUrlBak":
                            aTargetModel.SqlSetIosdownloadUrlBak(value);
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
                        case "LastUpdateTime":
                            aTargetModel.SqlSetLastUpdateTime(value);
                            break;
                        // A name that matches no case is skipped after its value has been read,
                        // leaving the model unchanged for it. A name listed twice simply sets the
                        // same field twice, and the last read wins.
                        default:
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                // The error is only logged; the caller cannot tell a failed read from a successful
                // one.
                App.Logging.LogContext.GetLogger().Print.Error(err);
            }
        }

        /// <summary>
        /// 新建时,默认的值赋值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MIos aSource)
        {
            // Failures are handled as in ReaderToModel: logged, not rethrown, and any defaults
            // already assigned stay in place.
            try
            {
                // A null model is a silent no-op: nothing is assigned and nothing is logged.
                if (aSource != null)
                {
                    // Each call asks GuidFactory for a new UUID tied to aKey, replacing any UUID
                    // the model already carried. ID is reset to 0 and both the conflict and repeat
                    // flags are cleared, whatever values the caller set earlier.
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    // A new entry starts with no online status, tagged Add in both the current and
                    // backup slots, and with no conflict or repeat flag.
                    aSource.OnlineStatus = EOnlineStatus.None;
                    // LocalStatus and Reason are set to empty strings rather than left null, so
                    // the new row starts with both text fields blank.
                    aSource.LocalStatus = string.Empty;
                    aSource.Tag = ETagType.Add;
                    aSource.TagBak = ETagType.Add;
                    aSource.Reason = string.Empty;
                    // The timestamp uses local time from DateTime.Now, not UTC, so it depends on
                    // the machine's time zone setting.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception err)
            {
                App.Logging.LogContext.GetLogger().Print.Error(err);
            }
        }
        #endregion

    }
}
