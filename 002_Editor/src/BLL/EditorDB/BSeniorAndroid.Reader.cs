using System;
using System.Data.Common;

using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroid
    {
        /// <summary>
        /// DataReader转化实体 (the model's own columns, JW_SeniorAndroid's SqlSetX; BSeniorAndroid.ColumnEdits's ReaderToModel reads another product's columns and stays out)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorAndroid aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null) { return; }
                // A null or empty column list copies every column of the table.
                if (aColumns == null ||
                    aColumns.Length == 0
                    )
                {
                    (aTargetModel as JW_SeniorAndroid).SqlSetUUID(aReader["UUID"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetID(aReader["ID"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetPlanUUID(aReader["PlanUUID"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetPlanID(aReader["PlanID"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetGroupUUID(aReader["GroupUUID"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetGroupID(aReader["GroupID"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetConflictsStatus(aReader["ConflictsStatus"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetRepeatStatus(aReader["RepeatStatus"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetOnlineStatus(aReader["OnlineStatus"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetLocalStatus(aReader["LocalStatus"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetTag(aReader["Tag"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetTagBak(aReader["TagBak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetTitle(aReader["Title"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetTitleBak(aReader["TitleBak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetAppnameH1(aReader["AppnameH1"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetAppnameH1Bak(aReader["AppnameH1Bak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetAppdescText(aReader["AppdescText"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetAppdescTextBak(aReader["AppdescTextBak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetShowUrl(aReader["ShowUrl"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetShowUrlBak(aReader["ShowUrlBak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetTargetUrl(aReader["TargetUrl"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetPicImg(aReader["PicImg"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetPicImgBak(aReader["PicImgBak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetAndroiddownloadUrl(aReader["AndroiddownloadUrl"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetAndroiddownloadUrlBak(aReader["AndroiddownloadUrlBak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetPackageNameH1(aReader["PackageNameH1"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetPackageNameH1Bak(aReader["PackageNameH1Bak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetPackageVersionH1(aReader["PackageVersionH1"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetPackageVersionH1Bak(aReader["PackageVersionH1Bak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetPause(aReader["Pause"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetPauseBak(aReader["PauseBak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetRepeat(aReader["Repeat"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetRepeatBak(aReader["RepeatBak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetReason(aReader["Reason"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetAppLibRelations(aReader["AppLibRelations"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetImageLibRelations(aReader["ImageLibRelations"]);
                    (aTargetModel as JW_SeniorAndroid).SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    foreach (SqlColumn sqlColumn in aColumns)
                    {
                        object dynamic = null;
                        {
                            dynamic = aReader[sqlColumn.ColumnName];
                        }
                        switch (sqlColumn.ColumnName)
                        {
                            case "UUID":
                                (aTargetModel as JW_SeniorAndroid).SqlSetUUID(dynamic);
                                break;
                            case "ID":
                                (aTargetModel as JW_SeniorAndroid).SqlSetID(dynamic);
                                break;
                            case "PlanUUID":
                                (aTargetModel as JW_SeniorAndroid).SqlSetPlanUUID(dynamic);
                                break;
                            case "PlanID":
                                (aTargetModel as JW_SeniorAndroid).SqlSetPlanID(dynamic);
                                break;
                            case "GroupUUID":
                                (aTargetModel as JW_SeniorAndroid).SqlSetGroupUUID(dynamic);
                                break;
                            case "GroupID":
                                (aTargetModel as JW_SeniorAndroid).SqlSetGroupID(dynamic);
                                break;
                            case "ConflictsStatus":
                                (aTargetModel as JW_SeniorAndroid).SqlSetConflictsStatus(dynamic);
                                break;
                            case "RepeatStatus":
                                (aTargetModel as JW_SeniorAndroid).SqlSetRepeatStatus(dynamic);
                                break;
                            case "OnlineStatus":
                                (aTargetModel as JW_SeniorAndroid).SqlSetOnlineStatus(dynamic);
                                break;
                            case "LocalStatus":
                                (aTargetModel as JW_SeniorAndroid).SqlSetLocalStatus(dynamic);
                                break;
                            case "Tag":
                                (aTargetModel as JW_SeniorAndroid).SqlSetTag(dynamic);
                                break;
                            case "TagBak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetTagBak(dynamic);
                                break;
                            case "Title":
                                (aTargetModel as JW_SeniorAndroid).SqlSetTitle(dynamic);
                                break;
                            case "TitleBak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetTitleBak(dynamic);
                                break;
                            case "AppnameH1":
                                (aTargetModel as JW_SeniorAndroid).SqlSetAppnameH1(dynamic);
                                break;
                            case "AppnameH1Bak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetAppnameH1Bak(dynamic);
                                break;
                            case "AppdescText":
                                (aTargetModel as JW_SeniorAndroid).SqlSetAppdescText(dynamic);
                                break;
                            case "AppdescTextBak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetAppdescTextBak(dynamic);
                                break;
                            case "ShowUrl":
                                (aTargetModel as JW_SeniorAndroid).SqlSetShowUrl(dynamic);
                                break;
                            case "ShowUrlBak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetShowUrlBak(dynamic);
                                break;
                            case "TargetUrl":
                                (aTargetModel as JW_SeniorAndroid).SqlSetTargetUrl(dynamic);
                                break;
                            case "TargetUrlBak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetTargetUrlBak(dynamic);
                                break;
                            case "PicImg":
                                (aTargetModel as JW_SeniorAndroid).SqlSetPicImg(dynamic);
                                break;
                            case "PicImgBak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetPicImgBak(dynamic);
                                break;
                            case "AndroiddownloadUrl":
                                (aTargetModel as JW_SeniorAndroid).SqlSetAndroiddownloadUrl(dynamic);
                                break;
                            case "AndroiddownloadUrlBak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetAndroiddownloadUrlBak(dynamic);
                                break;
                            case "PackageNameH1":
                                (aTargetModel as JW_SeniorAndroid).SqlSetPackageNameH1(dynamic);
                                break;
                            case "PackageNameH1Bak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetPackageNameH1Bak(dynamic);
                                break;
                            case "PackageVersionH1":
                                (aTargetModel as JW_SeniorAndroid).SqlSetPackageVersionH1(dynamic);
                                break;
                            case "PackageVersionH1Bak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetPackageVersionH1Bak(dynamic);
                                break;
                            case "Pause":
                                (aTargetModel as JW_SeniorAndroid).SqlSetPause(dynamic);
                                break;
                            case "PauseBak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetPauseBak(dynamic);
                                break;
                            case "Repeat":
                                (aTargetModel as JW_SeniorAndroid).SqlSetRepeat(dynamic);
                                break;
                            case "RepeatBak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetRepeatBak(dynamic);
                                break;
                            case "Reason":
                                (aTargetModel as JW_SeniorAndroid).SqlSetReason(dynamic);
                                break;
                            case "PhoneLibRelationsBak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetPhoneLibRelationsBak(dynamic);
                                break;
                            case "PhoneLibRelations":
                                (aTargetModel as JW_SeniorAndroid).SqlSetPhoneLibRelations(dynamic);
                                break;
                            case "AppLibRelationsBak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetAppLibRelationsBak(dynamic);
                                break;
                            case "AppLibRelations":
                                (aTargetModel as JW_SeniorAndroid).SqlSetAppLibRelations(dynamic);
                                break;
                            case "ImageLibRelationsBak":
                                (aTargetModel as JW_SeniorAndroid).SqlSetImageLibRelationsBak(dynamic);
                                break;
                            case "ImageLibRelations":
                                (aTargetModel as JW_SeniorAndroid).SqlSetImageLibRelations(dynamic);
                                break;
                            case "LastUpdateTime":
                                (aTargetModel as JW_SeniorAndroid).SqlSetLastUpdateTime(dynamic);
                                break;
                        }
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
