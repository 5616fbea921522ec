using System;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BPlan
    {
        /// <summary>
        /// Every column of the table, read when no columns are named.
        /// </summary>
        private static readonly string[] AllColumns = new string[]
        {
                "UUID",
                "ID",
                "LocalStatus",
                "OnlineStatus",
                "RepeatStatus",
                "ConflictsStatus",
                "ChildStatus",
                "Tag",
                "TagBak",
                "Name",
                "NameBak",
                "PinYin",
                "PinYinBak",
                "Budget",
                "BudgetBak",
                "Regions",
                "RegionsBak",
                "SearchIntention",
                "SearchIntentionBak",
                "Precise",
                "PreciseBak",
                "Schedule",
                "ScheduleBak",
                "StartDate",
                "StartDateBak",
                "EndDate",
                "EndDateBak",
                "ExtendAdType",
                "ExtendAdTypeBak",
                "Repeat",
                "RepeatBak",
                "Pause",
                "PauseBak",
                "PriceRatio",
                "PriceRatioBak",
                "Negative",
                "NegativeBak",
                "ExactNegative",
                "ExactNegativeBak",
                "NegativeCount",
                "ExactNegativeCount",
                "DeviceType",
                "DeviceTypeBak",
                "LastUpdateTime"
        };

        /// <summary>
        /// 读取当前行到实体：the named columns, or every column when none are named. A failure
        /// is logged, and the setters that ran before it keep their values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MPlan aTargetModel, params SqlColumn[] aColumns)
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
                        case "LocalStatus":
                            aTargetModel.SqlSetLocalStatus(value);
                            break;
                        case "OnlineStatus":
                            aTargetModel.SqlSetOnlineStatus(value);
                            break;
                        case "RepeatStatus":
                            aTargetModel.SqlSetRepeatStatus(value);
                            break;
                        case "ConflictsStatus":
                            aTargetModel.SqlSetConflictsStatus(value);
                            break;
                        case "ChildStatus":
                            aTargetModel.SqlSetChildStatus(value);
                            break;
                        case "Tag":
                            aTargetModel.SqlSetTag(value);
                            break;
                        case "TagBak":
                            aTargetModel.SqlSetTagBak(value);
                            break;
                        case "Name":
                            aTargetModel.SqlSetName(value);
                            break;
                        case "NameBak":
                            aTargetModel.SqlSetNameBak(value);
                            break;
                        case "PinYin":
                            aTargetModel.SqlSetPinYin(value);
                            break;
                        case "PinYinBak":
                            aTargetModel.SqlSetPinYinBak(value);
                            break;
                        case "Budget":
                            aTargetModel.SqlSetBudget(value);
                            break;
                        case "BudgetBak":
                            aTargetModel.SqlSetBudgetBak(value);
                            break;
                        case "Regions":
                            aTargetModel.SqlSetRegions(value);
                            break;
                        case "RegionsBak":
                            aTargetModel.SqlSetRegionsBak(value);
                            break;
                        case "SearchIntention":
                            aTargetModel.SqlSetSearchIntention(value);
                            break;
                        case "SearchIntentionBak":
                            aTargetModel.SqlSetSearchIntentionBak(value);
                            break;
                        case "Precise":
                            aTargetModel.SqlSetPrecise(value);
                            break;
                        case "PreciseBak":
                            aTargetModel.SqlSetPreciseBak(value);
                            break;
                        case "Schedule":
                            aTargetModel.SqlSetSchedule(value);
                            break;
                        case "ScheduleBak":
                            aTargetModel.SqlSetScheduleBak(value);
                            break;
                        case "StartDate":
                            aTargetModel.SqlSetStartDate(value);
                            break;
                        case "StartDateBak":
                            aTargetModel.SqlSetStartDateBak(value);
                            break;
                        case "EndDate":
                            aTargetModel.SqlSetEndDate(value);
                            break;
                        case "EndDateBak":
                            aTargetModel.SqlSetEndDateBak(value);
                            break;
                        case "ExtendAdType":
                            aTargetModel.SqlSetExtendAdType(value);
                            break;
                        case "ExtendAdTypeBak":
                            aTargetModel.SqlSetExtendAdTypeBak(value);
                            break;
                        case "Repeat":
                            aTargetModel.SqlSetRepeat(value);
                            break;
                        case "RepeatBak":
                            aTargetModel.SqlSetRepeatBak(value);
                            break;
                        case "Pause":
                            aTargetModel.SqlSetPause(value);
                            break;
                        case "PauseBak":
                            aTargetModel.SqlSetPauseBak(value);
                            break;
                        case "PriceRatio":
                            aTargetModel.SqlSetPriceRatio(value);
                            break;
                        case "PriceRatioBak":
                            aTargetModel.SqlSetPriceRatioBak(value);
                            break;
                        case "Negative":
                            aTargetModel.SqlSetNegative(value);
                            break;
                        case "NegativeBak":
                            aTargetModel.SqlSetNegativeBak(value);
                            break;
                        case "ExactNegative":
                            aTargetModel.SqlSetExactNegative(value);
                            break;
                        case "ExactNegativeBak":
                            aTargetModel.SqlSetExactNegativeBak(value);
                            break;
                        case "NegativeCount":
                            aTargetModel.SqlSetNegativeCount(value);
                            break;
                        case "ExactNegativeCount":
                            aTargetModel.SqlSetExactNegativeCount(value);
                            break;
                        case "DeviceType":
                            aTargetModel.SqlSetDeviceType(value);
                            break;
                        case "DeviceTypeBak":
                            aTargetModel.SqlSetDeviceTypeBak(value);
                            break;
                        case "LastUpdateTime":
                            aTargetModel.SqlSetLastUpdateTime(value);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
