using System;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSublink
    {
        /// <summary>
        /// Every column of the table, read when no columns are named.
        /// </summary>
        private static readonly string[] AllColumns = new string[]
        {
                "UUID",
                "ID",
                "PlanUUID",
                "PlanID",
                "GroupUUID",
                "GroupID",
                "ConflictsStatus",
                "RepeatStatus",
                "OnlineStatus",
                "LocalStatus",
                "Tag",
                "TagBak",
                "DescUrl",
                "DescUrlBak",
                "Desc",
                "DescBak",
                "Position",
                "PositionBak",
                "DeviceType",
                "DeviceTypeBak",
                "Pause",
                "PauseBak",
                "Repeat",
                "RepeatBak",
                "SublinkCreateTime",
                "LastUpdateTime"
        };

        /// <summary>
        /// 读取当前行到实体 (sublink): the named columns, or every column when none are named, as
        /// BIdea's. A failure is logged, and the setters that ran before it keep their values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSublink aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null)
                {
                    return;
                }
                string[] tNames = (aColumns == null || aColumns.Length == 0) ? AllColumns : aColumns.Select(c => c.ColumnName).ToArray();
                foreach (string tName in tNames)
                {
                    object value = aReader[tName];
                    switch (tName)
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
                        case "DescUrl":
                            aTargetModel.SqlSetDescUrl(value);
                            break;
                        case "DescUrlBak":
                            aTargetModel.SqlSetDescUrlBak(value);
                            break;
                        case "Desc":
                            aTargetModel.SqlSetDesc(value);
                            break;
                        case "DescBak":
                            aTargetModel.SqlSetDescBak(value);
                            break;
                        case "Position":
                            aTargetModel.SqlSetPosition(value);
                            break;
                        case "PositionBak":
                            aTargetModel.SqlSetPositionBak(value);
                            break;
                        case "DeviceType":
                            aTargetModel.SqlSetDeviceType(value);
                            break;
                        case "DeviceTypeBak":
                            aTargetModel.SqlSetDeviceTypeBak(value);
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
                        case "SublinkCreateTime":
                            aTargetModel.SqlSetSublinkCreateTime(value);
                            break;
                        case "LastUpdateTime":
                            aTargetModel.SqlSetLastUpdateTime(value);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
    }
}
