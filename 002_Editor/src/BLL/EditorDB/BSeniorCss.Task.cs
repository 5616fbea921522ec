using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorCss: the task state that BSeniorCss.UpdateAndUrlTasks's edit workers (TaskUpdateData, TaskURLData) read through the
    /// instance, declared once here as their uses read it, the TrackURL entry that the batch tracking command calls
    /// around TaskURLData, and the members those workers call that no piece holds: ReaderToModel (the columns of
    /// JW_SeniorCss through the model's SqlSet methods, in the form of the other components' readers), URLEditFun,
    /// CanEdit, and the command reader and lookup by connection that BSeniorCss.cs's readers call.
    /// </summary>
    public partial class BSeniorCss
    {
        private TaskCommand aComm;
        private DBKey aKey;
        private WordCommonEditModel aData;
        private MConditionTemplate aTemplate;
        private DBHelper _DBHelper;
        private GridIndexFactory _GridAgent;
        private TreeEditStatusFactory _TreeStatus;
        private AdvEditResult _EditResult;
        private string[] _UpdateColumns;
        private DateTime _UpdateTime;
        private bool _TaskResult;
        private int _TaskCurrentCount;
        private int _TaskTotalCount;

        /// <summary>
        /// 设置Url追踪: the entry BatchTrackPara calls, around BSeniorCss.UpdateAndUrlTasks's TaskURLData: batches of
        /// EditorConfig.TaskCount side by side in one transaction, the tree status committed after it; a cancel or a
        /// failed batch keeps none.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            List<string> _Columns = new List<string>(aTemplate.URLModel.Coloums) { nameof(MSeniorCss.LocalStatus), nameof(MSeniorCss.Tag), nameof(MSeniorCss.LastUpdateTime) };
            BSeniorCss _Task = new BSeniorCss()
            {
                aComm = aComm,
                aKey = aKey,
                aTemplate = aTemplate,
                _DBHelper = new DBHelper(aKey),
                _TreeStatus = new TreeEditStatusFactory(aKey),
                _EditResult = new AdvEditResult() { TotalCount = UUIDs.Count },
                _UpdateColumns = _Columns.ToArray(),
                _UpdateTime = DateTime.Now,
                _TaskResult = true,
                _TaskTotalCount = UUIDs.Count
            };
            _Task._DBHelper.BeginTransaction();
            try
            {
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), _Uuids => _Task.TaskURLData(_Uuids));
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

        public static void ReaderToModel(DbDataReader aReader, MSeniorCss aTargetModel, params SqlColumn[] aColumns)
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
                    aTargetModel.SqlSetPicImg(aReader["PicImg"]);
                    aTargetModel.SqlSetPicImgBak(aReader["PicImgBak"]);
                    aTargetModel.SqlSetDesc1Text(aReader["Desc1Text"]);
                    aTargetModel.SqlSetDesc1TextBak(aReader["Desc1TextBak"]);
                    aTargetModel.SqlSetDesc2Text(aReader["Desc2Text"]);
                    aTargetModel.SqlSetDesc2TextBak(aReader["Desc2TextBak"]);
                    aTargetModel.SqlSetDesc3Text(aReader["Desc3Text"]);
                    aTargetModel.SqlSetDesc3TextBak(aReader["Desc3TextBak"]);
                    aTargetModel.SqlSetShowUrl(aReader["ShowUrl"]);
                    aTargetModel.SqlSetShowUrlBak(aReader["ShowUrlBak"]);
                    aTargetModel.SqlSetTargetUrl(aReader["TargetUrl"]);
                    aTargetModel.SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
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
                        case "PicImg": aTargetModel.SqlSetPicImg(aReader[_Column.ColumnName]); break;
                        case "PicImgBak": aTargetModel.SqlSetPicImgBak(aReader[_Column.ColumnName]); break;
                        case "Desc1Text": aTargetModel.SqlSetDesc1Text(aReader[_Column.ColumnName]); break;
                        case "Desc1TextBak": aTargetModel.SqlSetDesc1TextBak(aReader[_Column.ColumnName]); break;
                        case "Desc2Text": aTargetModel.SqlSetDesc2Text(aReader[_Column.ColumnName]); break;
                        case "Desc2TextBak": aTargetModel.SqlSetDesc2TextBak(aReader[_Column.ColumnName]); break;
                        case "Desc3Text": aTargetModel.SqlSetDesc3Text(aReader[_Column.ColumnName]); break;
                        case "Desc3TextBak": aTargetModel.SqlSetDesc3TextBak(aReader[_Column.ColumnName]); break;
                        case "ShowUrl": aTargetModel.SqlSetShowUrl(aReader[_Column.ColumnName]); break;
                        case "ShowUrlBak": aTargetModel.SqlSetShowUrlBak(aReader[_Column.ColumnName]); break;
                        case "TargetUrl": aTargetModel.SqlSetTargetUrl(aReader[_Column.ColumnName]); break;
                        case "TargetUrlBak": aTargetModel.SqlSetTargetUrlBak(aReader[_Column.ColumnName]); break;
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
        /// The template's URL edit on each listed address column (TargetUrl, ShowUrl); true when one changed.
        /// </summary>
        public static bool URLEditFun(MSeniorCss aSource, MConditionTemplate aModel)
        {
            bool _Result = false;
            foreach (string _Column in aModel.URLModel.Coloums)
            {
                URLEditResult _Edit;
                switch (_Column)
                {
                    case nameof(MSeniorCss.TargetUrl): _Edit = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel); if (_Edit.Result) { aSource.TargetUrl = _Edit.NewValue; _Result = true; } break;
                    case nameof(MSeniorCss.ShowUrl): _Edit = URLEditHelper.URLEditHttp(aSource.ShowUrl, aModel); if (_Edit.Result) { aSource.ShowUrl = _Edit.NewValue; _Result = true; } break;
                }
            }
            return _Result;
        }

        /// <summary>
        /// 统一文字编辑: each selected text column takes the edit's text (an empty one is passed over when
        /// IsSkipNull); false when no column was set (as BGroup.CheckMatchAdv).
        /// </summary>
        private static bool CanEdit(MSeniorCss aModel, WordCommonEditModel aData)
        {
            bool _Matched = false;
            foreach (string _Column in aData.Coloums)
            {
                PropertyInfo _Property = typeof(MSeniorCss).GetProperty(_Column);
                if (_Property == null || _Property.PropertyType != typeof(string))
                {
                    continue;
                }
                if (aData.IsSkipNull && string.IsNullOrEmpty((string)_Property.GetValue(aModel)))
                {
                    continue;
                }
                _Property.SetValue(aModel, aData.CommonString);
                _Matched = true;
            }
            return _Matched;
        }

        /// <summary>
        /// GetDataReader over a built command and GetByIndex on an open connection, which BSeniorCss.cs's readers call
        /// and no piece holds for CSS; in the form of BSeniorCard's.
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader vReader = _SeniorCss.ExecuteReader(_Comm))
                {
                    if (vReader != null)
                    {
                        aCallback(vReader);
                    }
                }
            }
            catch (Exception vE)
            {
                LogContext.GetLogger().Print.Error(vE);
            }
        }

        public static MSeniorCss GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> vWheres = new List<SqlWhere>() { _SeniorCss.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aUUID) };
                using (DbCommand vComm = _SeniorCss.GetSelectCommand(aConn, vWheres, null, null, aColumns))
                using (DbDataReader vReader = _SeniorCss.ExecuteReader(vComm))
                {
                    if (vReader != null && vReader.Read())
                    {
                        MSeniorCss vModel = new MSeniorCss();
                        ReaderToModel(vReader, vModel, aColumns);
                        return vModel;
                    }
                }
                return null;
            }
            catch (Exception vE)
            {
                LogContext.GetLogger().Print.Error(vE);
                return null;
            }
        }

        /// <summary>
        /// The state that BSeniorCss.StatusAndRestoreTasks's LocalErrorStatusResetTask reads and no piece declares, declared once as its
        /// uses read it (the other task classes of .StatusAndRestoreTasks declare theirs).
        /// </summary>
        private sealed partial class LocalErrorStatusResetTask
        {
            public TaskCommand aCommand;
            public DBKey aKey;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumn;
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public string _DefaultUrl;
            public string _Para;
            public DateTime _UpdateTime;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// ExistCheck, which .StatusAndRestoreTasks's check tasks call and no piece holds: a row is in the check's range when it is not
        /// deleted and at least one of the columns named is one that ToValid checks (all, when none are named), as
        /// BSeniorCard.IsInRange. The task parameter narrows nothing here.
        /// </summary>
        private static bool ExistCheck(MSeniorCss aItem, List<string> aColumns, string aPara = null)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Exists(ValidColumns.Contains));
        }
    }
}
