using System;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BHighlight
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
                "LogoImg",
                "LogoImgBak",
                "Pause",
                "PauseBak",
                "Repeat",
                "RepeatBak",
                "Reason",
                "PhoneLibRelationsBak",
                "PhoneLibRelations",
                "AppLibRelationsBak",
                "AppLibRelations",
                "ImageLibRelationsBak",
                "ImageLibRelations",
                "LastUpdateTime"
        };

        /// <summary>
        /// 读取当前行到实体 (highlight): the named columns, or every column when none are named, as
        /// BIdea's. A failure is logged, and the setters that ran before it keep their values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MHighlight aTargetModel, params SqlColumn[] aColumns)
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
                        case "LogoImg":
                            aTargetModel.SqlSetLogoImg(value);
                            break;
                        case "LogoImgBak":
                            aTargetModel.SqlSetLogoImgBak(value);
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
