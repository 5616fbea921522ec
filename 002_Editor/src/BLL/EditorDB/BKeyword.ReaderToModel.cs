using System;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BKeyword
    {
        /// <summary>
        /// 关键词索引列
        /// </summary>
        private const string UUID_DESC_EDITOR_PROJ = "UUID";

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
                "MobileOnlineStatus",
                "LocalStatus",
                "Tag",
                "TagBak",
                "Pause",
                "PauseBak",
                "Repeat",
                "RepeatBak",
                "Word",
                "WordBak",
                "WordLength",
                "WordLengthBak",
                "PinYin",
                "PinYinBak",
                "Price",
                "PriceBak",
                "VisitUrl",
                "VisitUrlBak",
                "MatchType",
                "MatchTypeBak",
                "MobileVisitUrl",
                "MobileVisitUrlBak",
                "Quality",
                "MobileQuality",
                "PCLowestPrice",
                "MobileLowestPrice",
                "LeftLowestPrice",
                "LastUpdateTime",
                "RankMobile",
                "RankPC",
                "PCLeftThreePrice",
                "PCLeftPrice",
                "RankTime",
                "RankRegion",
                "Tab",
                "Tabs",
                "OnlineTabs",
                "OnlineTabsBak"
        };

        /// <summary>
        /// 读取当前行到实体：the named columns, or every column when none are named. A failure
        /// is logged, and the setters that ran before it keep their values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MKeyword aTargetModel, params SqlColumn[] aColumns)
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
                        case "MobileOnlineStatus":
                            aTargetModel.SqlSetMobileOnlineStatus(value);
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
                        case "Word":
                            aTargetModel.SqlSetWord(value);
                            break;
                        case "WordBak":
                            aTargetModel.SqlSetWordBak(value);
                            break;
                        case "WordLength":
                            aTargetModel.SqlSetWordLength(value);
                            break;
                        case "WordLengthBak":
                            aTargetModel.SqlSetWordLengthBak(value);
                            break;
                        case "PinYin":
                            aTargetModel.SqlSetPinYin(value);
                            break;
                        case "PinYinBak":
                            aTargetModel.SqlSetPinYinBak(value);
                            break;
                        case "Price":
                            aTargetModel.SqlSetPrice(value);
                            break;
                        case "PriceBak":
                            aTargetModel.SqlSetPriceBak(value);
                            break;
                        case "VisitUrl":
                            aTargetModel.SqlSetVisitUrl(value);
                            break;
                        case "VisitUrlBak":
                            aTargetModel.SqlSetVisitUrlBak(value);
                            break;
                        case "MatchType":
                            aTargetModel.SqlSetMatchType(value);
                            break;
                        case "MatchTypeBak":
                            aTargetModel.SqlSetMatchTypeBak(value);
                            break;
                        case "MobileVisitUrl":
                            aTargetModel.SqlSetMobileVisitUrl(value);
                            break;
                        case "MobileVisitUrlBak":
                            aTargetModel.SqlSetMobileVisitUrlBak(value);
                            break;
                        case "Quality":
                            aTargetModel.SqlSetQuality(value);
                            break;
                        case "MobileQuality":
                            aTargetModel.SqlSetMobileQuality(value);
                            break;
                        case "PCLowestPrice":
                            aTargetModel.SqlSetPCLowestPrice(value);
                            break;
                        case "MobileLowestPrice":
                            aTargetModel.SqlSetMobileLowestPrice(value);
                            break;
                        case "LeftLowestPrice":
                            aTargetModel.SqlSetLeftLowestPrice(value);
                            break;
                        case "LastUpdateTime":
                            aTargetModel.SqlSetLastUpdateTime(value);
                            break;
                        case "RankMobile":
                            aTargetModel.SqlSetRankMobile(value);
                            break;
                        case "RankPC":
                            aTargetModel.SqlSetRankPC(value);
                            break;
                        case "PCLeftThreePrice":
                            aTargetModel.SqlSetPCLeftThreePrice(value);
                            break;
                        case "PCLeftPrice":
                            aTargetModel.SqlSetPCLeftPrice(value);
                            break;
                        case "RankTime":
                            aTargetModel.SqlSetRankTime(value);
                            break;
                        case "RankRegion":
                            aTargetModel.SqlSetRankRegion(value);
                            break;
                        case "Tab":
                            aTargetModel.SqlSetTab(value);
                            break;
                        case "Tabs":
                            aTargetModel.SqlSetTabs(value);
                            break;
                        case "OnlineTabs":
                            aTargetModel.SqlSetOnlineTabs(value);
                            break;
                        case "OnlineTabsBak":
                            aTargetModel.SqlSetOnlineTabsBak(value);
                            break;
                        case "GPrice":
                            aTargetModel.GPrice = value == DBNull.Value ? 0 : Convert.ToDouble(value);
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
