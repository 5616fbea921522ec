using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorBooth: the members that BSeniorBooth.AudioModifyUrlTask's URL worker (AudioModifyURLTask) calls and no piece that builds
    /// holds (its data access bl is BSeniorBooth.Generated's): ReaderToModel (the columns of JW_SeniorBooth through
    /// the model's SqlSet methods, in the form of the other components' readers), URLEditFun, and the TrackURL entry
    /// that the batch tracking command calls around the worker.
    /// </summary>
    public partial class BSeniorBooth
    {

        /// <summary>
        /// 设置Url追踪: the entry BatchTrackPara calls, around BSeniorBooth.AudioModifyUrlTask's AudioModifyURL: batches of
        /// EditorConfig.TaskCount side by side in one transaction, the tree status committed after it; a cancel or a
        /// failed batch keeps none.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            AudioModifyURLTask _Task = new AudioModifyURLTask()
            {
                aComm = aComm,
                aKey = aKey,
                aTemplate = aTemplate,
                _DBHelper = new DBHelper(aKey),
                _TreeStatus = new TreeEditStatusFactory(aKey),
                _EditResult = new AdvEditResult() { TotalCount = UUIDs.Count },
                _UpdateColumns = new List<string>(aTemplate.URLModel.Coloums) { nameof(MSeniorBooth.LocalStatus), nameof(MSeniorBooth.Tag), nameof(MSeniorBooth.LastUpdateTime) },
                _UpdateTime = DateTime.Now,
                _TaskResult = true,
                _TaskTotalCount = UUIDs.Count
            };
            _Task._DBHelper.BeginTransaction();
            try
            {
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), _Uuids => _Task.AudioModifyURL(_Uuids));
                _Task._EditResult.Result = _Task._TaskResult && !aComm.IsCancel;
                if (!_Task._EditResult.Result)
                {
                    _Task._DBHelper.Rollback();
                    return _Task._EditResult;
                }
                _Task._DBHelper.Commit();
                _Task._TreeStatus.Commit();
                return _Task._EditResult;
            }
            finally
            {
                _Task._DBHelper.ReleaseWriter();
            }
        }

        public static void ReaderToModel(DbDataReader aReader, MSeniorBooth aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null)
                {
                    return;
                }
                if (aColumns == null || aColumns.Length == 0)
                {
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
                    aTargetModel.SqlSetShowUrl(aReader["ShowUrl"]);
                    aTargetModel.SqlSetShowUrlBak(aReader["ShowUrlBak"]);
                    aTargetModel.SqlSetTargetUrl(aReader["TargetUrl"]);
                    aTargetModel.SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
                    aTargetModel.SqlSetSubpathH11(aReader["SubpathH11"]);
                    aTargetModel.SqlSetSubpathH11Bak(aReader["SubpathH11Bak"]);
                    aTargetModel.SqlSetSubpathText1(aReader["SubpathText1"]);
                    aTargetModel.SqlSetSubpathText1Bak(aReader["SubpathText1Bak"]);
                    aTargetModel.SqlSetPic1Img(aReader["Pic1Img"]);
                    aTargetModel.SqlSetPic1ImgBak(aReader["Pic1ImgBak"]);
                    aTargetModel.SqlSetSubpathUrl1(aReader["SubpathUrl1"]);
                    aTargetModel.SqlSetSubpathUrl1Bak(aReader["SubpathUrl1Bak"]);
                    aTargetModel.SqlSetSubpathH12(aReader["SubpathH12"]);
                    aTargetModel.SqlSetSubpathH12Bak(aReader["SubpathH12Bak"]);
                    aTargetModel.SqlSetSubpathText2(aReader["SubpathText2"]);
                    aTargetModel.SqlSetSubpathText2Bak(aReader["SubpathText2Bak"]);
                    aTargetModel.SqlSetPic2Img(aReader["Pic2Img"]);
                    aTargetModel.SqlSetPic2ImgBak(aReader["Pic2ImgBak"]);
                    aTargetModel.SqlSetSubpathUrl2(aReader["SubpathUrl2"]);
                    aTargetModel.SqlSetSubpathUrl2Bak(aReader["SubpathUrl2Bak"]);
                    aTargetModel.SqlSetSubpathH13(aReader["SubpathH13"]);
                    aTargetModel.SqlSetSubpathH13Bak(aReader["SubpathH13Bak"]);
                    aTargetModel.SqlSetSubpathText3(aReader["SubpathText3"]);
                    aTargetModel.SqlSetSubpathText3Bak(aReader["SubpathText3Bak"]);
                    aTargetModel.SqlSetPic3Img(aReader["Pic3Img"]);
                    aTargetModel.SqlSetPic3ImgBak(aReader["Pic3ImgBak"]);
                    aTargetModel.SqlSetSubpathUrl3(aReader["SubpathUrl3"]);
                    aTargetModel.SqlSetSubpathUrl3Bak(aReader["SubpathUrl3Bak"]);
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
                    return;
                }
                foreach (SqlColumn _Column in aColumns)
                {
                    switch (_Column.ColumnName)
                    {
                        case "UUID": aTargetModel.SqlSetUUID(aReader[_Column.ColumnName]); break;
                        case "ID": aTargetModel.SqlSetID(aReader[_Column.ColumnName]); break;
                        case "PlanUUID": aTargetModel.SqlSetPlanUUID(aReader[_Column.ColumnName]); break;
                        case "PlanID": aTargetModel.SqlSetPlanID(aReader[_Column.ColumnName]); break;
                        case "GroupUUID": aTargetModel.SqlSetGroupUUID(aReader[_Column.ColumnName]); break;
                        case "GroupID": aTargetModel.SqlSetGroupID(aReader[_Column.ColumnName]); break;
                        case "ConflictsStatus": aTargetModel.SqlSetConflictsStatus(aReader[_Column.ColumnName]); break;
                        case "RepeatStatus": aTargetModel.SqlSetRepeatStatus(aReader[_Column.ColumnName]); break;
                        case "OnlineStatus": aTargetModel.SqlSetOnlineStatus(aReader[_Column.ColumnName]); break;
                        case "LocalStatus": aTargetModel.SqlSetLocalStatus(aReader[_Column.ColumnName]); break;
                        case "Tag": aTargetModel.SqlSetTag(aReader[_Column.ColumnName]); break;
                        case "TagBak": aTargetModel.SqlSetTagBak(aReader[_Column.ColumnName]); break;
                        case "Title": aTargetModel.SqlSetTitle(aReader[_Column.ColumnName]); break;
                        case "TitleBak": aTargetModel.SqlSetTitleBak(aReader[_Column.ColumnName]); break;
                        case "ShowUrl": aTargetModel.SqlSetShowUrl(aReader[_Column.ColumnName]); break;
                        case "ShowUrlBak": aTargetModel.SqlSetShowUrlBak(aReader[_Column.ColumnName]); break;
                        case "TargetUrl": aTargetModel.SqlSetTargetUrl(aReader[_Column.ColumnName]); break;
                        case "TargetUrlBak": aTargetModel.SqlSetTargetUrlBak(aReader[_Column.ColumnName]); break;
                        case "SubpathH11": aTargetModel.SqlSetSubpathH11(aReader[_Column.ColumnName]); break;
                        case "SubpathH11Bak": aTargetModel.SqlSetSubpathH11Bak(aReader[_Column.ColumnName]); break;
                        case "SubpathText1": aTargetModel.SqlSetSubpathText1(aReader[_Column.ColumnName]); break;
                        case "SubpathText1Bak": aTargetModel.SqlSetSubpathText1Bak(aReader[_Column.ColumnName]); break;
                        case "Pic1Img": aTargetModel.SqlSetPic1Img(aReader[_Column.ColumnName]); break;
                        case "Pic1ImgBak": aTargetModel.SqlSetPic1ImgBak(aReader[_Column.ColumnName]); break;
                        case "SubpathUrl1": aTargetModel.SqlSetSubpathUrl1(aReader[_Column.ColumnName]); break;
                        case "SubpathUrl1Bak": aTargetModel.SqlSetSubpathUrl1Bak(aReader[_Column.ColumnName]); break;
                        case "SubpathH12": aTargetModel.SqlSetSubpathH12(aReader[_Column.ColumnName]); break;
                        case "SubpathH12Bak": aTargetModel.SqlSetSubpathH12Bak(aReader[_Column.ColumnName]); break;
                        case "SubpathText2": aTargetModel.SqlSetSubpathText2(aReader[_Column.ColumnName]); break;
                        case "SubpathText2Bak": aTargetModel.SqlSetSubpathText2Bak(aReader[_Column.ColumnName]); break;
                        case "Pic2Img": aTargetModel.SqlSetPic2Img(aReader[_Column.ColumnName]); break;
                        case "Pic2ImgBak": aTargetModel.SqlSetPic2ImgBak(aReader[_Column.ColumnName]); break;
                        case "SubpathUrl2": aTargetModel.SqlSetSubpathUrl2(aReader[_Column.ColumnName]); break;
                        case "SubpathUrl2Bak": aTargetModel.SqlSetSubpathUrl2Bak(aReader[_Column.ColumnName]); break;
                        case "SubpathH13": aTargetModel.SqlSetSubpathH13(aReader[_Column.ColumnName]); break;
                        case "SubpathH13Bak": aTargetModel.SqlSetSubpathH13Bak(aReader[_Column.ColumnName]); break;
                        case "SubpathText3": aTargetModel.SqlSetSubpathText3(aReader[_Column.ColumnName]); break;
                        case "SubpathText3Bak": aTargetModel.SqlSetSubpathText3Bak(aReader[_Column.ColumnName]); break;
                        case "Pic3Img": aTargetModel.SqlSetPic3Img(aReader[_Column.ColumnName]); break;
                        case "Pic3ImgBak": aTargetModel.SqlSetPic3ImgBak(aReader[_Column.ColumnName]); break;
                        case "SubpathUrl3": aTargetModel.SqlSetSubpathUrl3(aReader[_Column.ColumnName]); break;
                        case "SubpathUrl3Bak": aTargetModel.SqlSetSubpathUrl3Bak(aReader[_Column.ColumnName]); break;
                        case "Pause": aTargetModel.SqlSetPause(aReader[_Column.ColumnName]); break;
                        case "PauseBak": aTargetModel.SqlSetPauseBak(aReader[_Column.ColumnName]); break;
                        case "Repeat": aTargetModel.SqlSetRepeat(aReader[_Column.ColumnName]); break;
                        case "RepeatBak": aTargetModel.SqlSetRepeatBak(aReader[_Column.ColumnName]); break;
                        case "Reason": aTargetModel.SqlSetReason(aReader[_Column.ColumnName]); break;
                        case "PhoneLibRelationsBak": aTargetModel.SqlSetPhoneLibRelationsBak(aReader[_Column.ColumnName]); break;
                        case "PhoneLibRelations": aTargetModel.SqlSetPhoneLibRelations(aReader[_Column.ColumnName]); break;
                        case "AppLibRelationsBak": aTargetModel.SqlSetAppLibRelationsBak(aReader[_Column.ColumnName]); break;
                        case "AppLibRelations": aTargetModel.SqlSetAppLibRelations(aReader[_Column.ColumnName]); break;
                        case "ImageLibRelationsBak": aTargetModel.SqlSetImageLibRelationsBak(aReader[_Column.ColumnName]); break;
                        case "ImageLibRelations": aTargetModel.SqlSetImageLibRelations(aReader[_Column.ColumnName]); break;
                        case "LastUpdateTime": aTargetModel.SqlSetLastUpdateTime(aReader[_Column.ColumnName]); break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// The template's URL edit on each listed address column (TargetUrl, SubpathUrl1..3); true when one changed.
        /// </summary>
        public static bool URLEditFun(MSeniorBooth aSource, MConditionTemplate aModel)
        {
            bool _Result = false;
            foreach (string _Column in aModel.URLModel.Coloums)
            {
                URLEditResult _Edit;
                switch (_Column)
                {
                    case nameof(MSeniorBooth.TargetUrl): _Edit = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel); if (_Edit.Result) { aSource.TargetUrl = _Edit.NewValue; _Result = true; } break;
                    case nameof(MSeniorBooth.SubpathUrl1): _Edit = URLEditHelper.URLEditHttp(aSource.SubpathUrl1, aModel); if (_Edit.Result) { aSource.SubpathUrl1 = _Edit.NewValue; _Result = true; } break;
                    case nameof(MSeniorBooth.SubpathUrl2): _Edit = URLEditHelper.URLEditHttp(aSource.SubpathUrl2, aModel); if (_Edit.Result) { aSource.SubpathUrl2 = _Edit.NewValue; _Result = true; } break;
                    case nameof(MSeniorBooth.SubpathUrl3): _Edit = URLEditHelper.URLEditHttp(aSource.SubpathUrl3, aModel); if (_Edit.Result) { aSource.SubpathUrl3 = _Edit.NewValue; _Result = true; } break;
                }
            }
            return _Result;
        }
    }
}
