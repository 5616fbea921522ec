using System;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public static partial class BIdea
    {
        /// <summary>
        /// 创意数据访问
        /// </summary>
        internal static readonly Editor.DalInterface.EditorDB.IIdea IdeaDal = Editor.BLL.Factory.DalFactory.EditorDB.Idea;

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
                "Title",
                "TitleBak",
                "Desc1",
                "Desc1Bak",
                "Desc2",
                "Desc2Bak",
                "MobileVisitUrl",
                "MobileVisitUrlBak",
                "VisitUrl",
                "VisitUrlBak",
                "MobileShowUrl",
                "MobileShowUrlBak",
                "ShowUrl",
                "ShowUrlBak",
                "Pause",
                "PauseBak",
                "Repeat",
                "RepeatBak",
                "LastUpdateTime",
                "IsMedical",
                "IsMedicalBak"
        };

        /// <summary>
        /// 读取当前行到实体：the named columns, or every column when none are named. A failure
        /// is logged, and the setters that ran before it keep their values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MIdea aTargetModel, params SqlColumn[] aColumns)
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
                        case "Title":
                            aTargetModel.SqlSetTitle(value);
                            break;
                        case "TitleBak":
                            aTargetModel.SqlSetTitleBak(value);
                            break;
                        case "Desc1":
                            aTargetModel.SqlSetDesc1(value);
                            break;
                        case "Desc1Bak":
                            aTargetModel.SqlSetDesc1Bak(value);
                            break;
                        case "Desc2":
                            aTargetModel.SqlSetDesc2(value);
                            break;
                        case "Desc2Bak":
                            aTargetModel.SqlSetDesc2Bak(value);
                            break;
                        case "MobileVisitUrl":
                            aTargetModel.SqlSetMobileVisitUrl(value);
                            break;
                        case "MobileVisitUrlBak":
                            aTargetModel.SqlSetMobileVisitUrlBak(value);
                            break;
                        case "VisitUrl":
                            aTargetModel.SqlSetVisitUrl(value);
                            break;
                        case "VisitUrlBak":
                            aTargetModel.SqlSetVisitUrlBak(value);
                            break;
                        case "MobileShowUrl":
                            aTargetModel.SqlSetMobileShowUrl(value);
                            break;
                        case "MobileShowUrlBak":
                            aTargetModel.SqlSetMobileShowUrlBak(value);
                            break;
                        case "ShowUrl":
                            aTargetModel.SqlSetShowUrl(value);
                            break;
                        case "ShowUrlBak":
                            aTargetModel.SqlSetShowUrlBak(value);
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
                        case "LastUpdateTime":
                            aTargetModel.SqlSetLastUpdateTime(value);
                            break;
                        case "IsMedical":
                            aTargetModel.SqlSetIsMedical(value);
                            break;
                        case "IsMedicalBak":
                            aTargetModel.SqlSetIsMedicalBak(value);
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
