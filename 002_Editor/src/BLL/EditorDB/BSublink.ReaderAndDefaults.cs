/*
 * Fills an MSublink from the current row of a database reader, and seeds a new MSublink with
 * starting values before it is added. ReaderToModel copies every known column when no column list
 * is given, or else only the listed columns, choosing each setter by column name.
 * SetAddDefaultBase gives the record a UUID built from the key, zeroes its counters, marks both
 * tags as Add and stamps both times with the local clock. Both methods catch and log any exception
 * instead of throwing, so a caller can get back a model that is only partly filled.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSublink
    {
        /// <summary>
        /// 读取游标里的首位
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(System.Data.Common.DbDataReader aReader, MSublink aTargetModel, params SqlColumn[] aColumns)
        {
            // If any reader lookup or setter throws, the error is logged and the method returns;
            // fields set before the failure keep their new values.
            try
            {
                // Casting to object makes this a plain reference check that ignores any ==
                // operator on MSublink; a null target returns before the reader is touched.
                if ((object)aTargetModel == null) return;
                else if (aColumns == null || aColumns.Length == 0)
                {
                    // With no column list, the current row must hold every one of these columns,
                    // read here in a fixed order; a lookup that fails stops the remaining
                    // assignments.
                    aTargetModel.SqlSetUUID(aReader[MSublink.JW_SublinkC.UUID]);
                    aTargetModel.SqlSetID(aReader[MSublink.JW_SublinkC.ID]);
                    aTargetModel.SqlSetPlanUUID(aReader[MSublink.JW_SublinkC.PlanUUID]);
                    aTargetModel.SqlSetPlanID(aReader[MSublink.JW_SublinkC.PlanID]);
                    aTargetModel.SqlSetGroupUUID(aReader[MSublink.JW_SublinkC.GroupUUID]);
                    aTargetModel.SqlSetGroupID(aReader[MSublink.JW_SublinkC.GroupID]);
                    aTargetModel.SqlSetConflictsStatus(aReader[MSublink.JW_SublinkC.ConflictsStatus]);
                    aTargetModel.SqlSetRepeatStatus(aReader[MSublink.JW_SublinkC.RepeatStatus]);
                    aTargetModel.SqlSetOnlineStatus(aReader[MSublink.JW_SublinkC.OnlineStatus]);
                    aTargetModel.SqlSetLocalStatus(aReader[MSublink.JW_SublinkC.LocalStatus]);
                    aTargetModel.SqlSetTag(aReader[MSublink.JW_SublinkC.Tag]);
                    aTargetModel.SqlSetTagBak(aReader[MSublink.JW_SublinkC.TagBak]);
                    aTargetModel.SqlSetDescUrl(aReader[MSublink.JW_SublinkC.DescUrl]);
                    aTargetModel.SqlSetDescUrlBak(aReader[MSublink.JW_SublinkC.DescUrlBak]);
                    aTargetModel.SqlSetDesc(aReader[MSublink.JW_SublinkC.Desc]);
                    aTargetModel.SqlSetDescBak(aReader[MSublink.JW_SublinkC.DescBak]);
                    aTargetModel.SqlSetPosition(aReader[MSublink.JW_SublinkC.Position]);
                    aTargetModel.SqlSetPositionBak(aReader[MSublink.JW_SublinkC.PositionBak]);
                    aTargetModel.SqlSetDeviceType(aReader[MSublink.JW_SublinkC.DeviceType]);
                    aTargetModel.SqlSetDeviceTypeBak(aReader[MSublink.JW_SublinkC.DeviceTypeBak]);
                    aTargetModel.SqlSetPause(aReader[MSublink.JW_SublinkC.Pause]);
                    aTargetModel.SqlSetPauseBak(aReader[MSublink.JW_SublinkC.PauseBak]);
                    aTargetModel.SqlSetRepeat(aReader[MSublink.JW_SublinkC.Repeat]);
                    aTargetModel.SqlSetRepeatBak(aReader[MSublink.JW_SublinkC.RepeatBak]);
                    aTargetModel.SqlSetSublinkCreateTime(aReader[MSublink.JW_SublinkC.SublinkCreateTime]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[MSublink.JW_SublinkC.LastUpdateTime]);
                }
                else
                {
                    // Columns are handled in the order given, and a column listed twice is read
                    // and set twice.
                    foreach (SqlColumn bReadColumn in aColumns)
                    {
                        object v = null;
                        // The value is read by name before the switch, so a listed name with no
                        // matching case is still looked up in the reader and can fail there.
                        v = aReader[bReadColumn.ColumnName];

                        // Matching is an exact, case-sensitive string comparison against the
                        // column-name constants.
                        switch (bReadColumn.ColumnName)
                        {
                            case MSublink.JW_SublinkC.UUID: aTargetModel.SqlSetUUID(v); break;
                            case MSublink.JW_SublinkC.ID: aTargetModel.SqlSetID(v); break;
                            case MSublink.JW_SublinkC.PlanUUID: aTargetModel.SqlSetPlanUUID(v); break;
                            case MSublink.JW_SublinkC.PlanID: aTargetModel.SqlSetPlanID(v); break;
                            case MSublink.JW_SublinkC.GroupUUID: aTargetModel.SqlSetGroupUUID(v); break;
                            case MSublink.JW_SublinkC.GroupID: aTargetModel.SqlSetGroupID(v); break;
                            case MSublink.JW_SublinkC.ConflictsStatus: aTargetModel.SqlSetConflictsStatus(v); break;
                            case MSublink.JW_SublinkC.RepeatStatus: aTargetModel.SqlSetRepeatStatus(v); break;
                            case MSublink.JW_SublinkC.OnlineStatus: aTargetModel.SqlSetOnlineStatus(v); break;
                            case MSublink.JW_SublinkC.LocalStatus: aTargetModel.SqlSetLocalStatus(v); break;
                            case MSublink.JW_SublinkC.Tag: aTargetModel.SqlSetTag(v); break;
                            case MSublink.JW_SublinkC.TagBak: aTargetModel.SqlSetTagBak(v); break;
                            case MSublink.JW_SublinkC.DescUrl: aTargetModel.SqlSetDescUrl(v); break;
                            case MSublink.JW_SublinkC.DescUrlBak: aTargetModel.SqlSetDescUrlBak(v); break;
                            case MSublink.JW_SublinkC.Desc: aTargetModel.SqlSetDesc(v); break;
                            case MSublink.JW_SublinkC.DescBak: aTargetModel.SqlSetDescBak(v); break;
                            case MSublink.JW_SublinkC.Position: aTargetModel.SqlSetPosition(v); break;
                            case MSublink.JW_SublinkC.PositionBak: aTargetModel.SqlSetPositionBak(v); break;
                            case MSublink.JW_SublinkC.DeviceType: aTargetModel.SqlSetDeviceType(v); break;
                            case MSublink.JW_SublinkC.DeviceTypeBak: aTargetModel.SqlSetDeviceTypeBak(v); break;
                            case MSublink.JW_SublinkC.Pause: aTargetModel.SqlSetPause(v); break;
                            case MSublink.JW_SublinkC.PauseBak: aTargetModel.SqlSetPauseBak(v); break;
                            case MSublink.JW_SublinkC.Repeat: aTargetModel.SqlSetRepeat(v); break;
                            case MSublink.JW_SublinkC.RepeatBak: aTargetModel.SqlSetRepeatBak(v); break;
                            case MSublink.JW_SublinkC.SublinkCreateTime: aTargetModel.SqlSetSublinkCreateTime(v); break;
                            case MSublink.JW_SublinkC.LastUpdateTime: aTargetModel.SqlSetLastUpdateTime(v); break;
                            // Names with no setter are ignored once read, so extra columns in the
                            // list do not change the model.
                            default: break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors end up only in the log, so the caller is not told that the read stopped
                // early.
                LogContext.GetLogger().Print.Error(e);
            }
        }
        /// <summary>
        /// 用主键新增添加数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSublink aSource)
        {
            // Any failure while filling the defaults is logged and not rethrown, leaving the
            // fields that were set before it.
            try
            {
                // A null source is skipped without any error being logged.
                if ((object)aSource != null)
                {
                    // The UUID comes from the key passed in, so the key decides the new record's
                    // identity.
                    aSource.UUID = Factory.GuidFactory.GetGuid(aKey);
                    // ID is reset to 0 no matter what the caller set earlier.
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    // A new sublink starts with no online status, until a later step changes it.
                    aSource.OnlineStatus = EOnlineStatus.None;
                    // LocalStatus starts as an empty string, not null.
                    aSource.LocalStatus = string.Empty;
                    // Tag and TagBak are both set to Add, so right after this call they hold the
                    // same value.
                    aSource.Tag = ETagType.Add;
                    aSource.TagBak = ETagType.Add;
                    // DateTime.Now is read separately for each field, so the create time and
                    // update time can differ slightly; both are local time, not UTC.
                    aSource.SublinkCreateTime = DateTime.Now;
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception e)
            {
                // A failure here leaves the source with only some of its defaults applied.
                LogContext.GetLogger().Print.Error(e);
            }
        }
    }
}
