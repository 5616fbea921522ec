using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.EditorDB;
using CsvHelper;
using CsvHelper.Configuration;
using System.IO;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.DalInterface;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using App.Logging;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
     #region test

        // Written for another product's lists (EditStatus, State/EnState, UpdateTime, InfoDelete, PV1Title, PCType, MobileType,
        // PageType, Editor, LinkTitle columns, DBHelper.JWLists, group TextKey/AreaID/ParentID, GridIndex, SeoOptimization): no part
        // holds these. 001 TrackParaTasks' AddTrackPara/DelTrackPara calls reach BLists.TrackEntry's (the first commit's AddTrackParaState worker, TrackParaEdit); the URL helpers below stay in the build.
#if BLISTS_OTHER_PRODUCT_EDITS
        /// <summary>
        /// Sets one user-chosen column on every selected row and stamps the shared update time.
        /// Returns true only when the transaction commits; returns false on cancellation or on any
        /// exception.
        /// </summary>
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            // The transaction opens before the try block, so the finally block releases the writer
            // on every exit path, including the early cancellation return.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Only the LinkTitle, Editor and UpdateTime columns have a case in the switch
                // below. Any other column in this list, including aColumn itself when it is none
                // of those, falls to the default branch and leaves the model unchanged.
                var _UpdateColumns = new List<string> { aColumn, Editor.Domain.EditorDB.JW_Lists.FieldEditStatus, Editor.Domain.EditorDB.JW_Lists.FieldUpdateTime, Editor.Domain.EditorDB.JW_Lists.FieldState };
                // One timestamp is taken before the loop so every row in the batch gets the same
                // UpdateTime, whichever thread handles it.
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The selection is split into chunks by EditorConfig.TaskCount. Each chunk runs as
                // one parallel body and its rows are handled one after another inside it, so the
                // rows of a single chunk never run concurrently.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (_UUIDsSplit) =>
                {
                    // A chunk that starts after cancellation, or after _TaskResult has been
                    // cleared, does no work. Chunks already running finish their current loop.
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    foreach (long _UUID in _UUIDsSplit)
                    {
                        Editor.Domain.EditorDB.MLists model = _DBHelper.JWLists.GetModel(_UUID);
                        // A UUID with no stored row is skipped and does not fail the batch.
                        if (model == null)
                        {
                            continue;
                        }

                        _UpdateColumns.ForEach(c =>
                        {
                            switch (c)
                            {
                                case Editor.Domain.EditorDB.MLists.FieldLinkTitle:
                                    model.LinkTitle = aData;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldEditor:
                                    model.Editor = aData;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldUpdateTime:
                                    model.UpdateTime = _UpdateTime;
                                    break;

                                default:
                                    break;
                            }
                        });
                        _DBHelper.JWLists.Update(model);
                    }
                });

                // Cancellation is checked again after all chunks finish. A cancel that arrives
                // during the parallel phase therefore rolls back the whole batch instead of
                // committing part of it.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database transaction commits first and the tree edit status second, so the
                // tree status is only committed after the row changes are durable.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown from inside a parallel body (surfaced as an
                // AggregateException), rolls the whole batch back and is logged, not rethrown.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        #endregion

        #region 删除列表

        // Written for another product's lists (EditStatus, State/EnState, UpdateTime, InfoDelete, PV1Title, PCType, MobileType,
        // PageType, Editor, LinkTitle columns, DBHelper.JWLists, group TextKey/AreaID/ParentID, GridIndex, SeoOptimization): no part
        // holds these. 001 TrackParaTasks' AddTrackPara/DelTrackPara calls reach BLists.TrackEntry's (the first commit's AddTrackParaState worker, TrackParaEdit); the URL helpers below stay in the build.
#if BLISTS_OTHER_PRODUCT_EDITS
        /// <summary>
        /// Soft-deletes the selected rows. It sets InfoDelete, records the fixed reason text,
        /// resets the type columns to the key's default type, zeroes PageType, marks the row edited
        /// and adds the IsInfoDelete state flag.
        /// </summary>
        public static bool EditDelete5(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // The order of this list is the order the fields are assigned for each row. Url5,
                // Url6 and Editor are listed, but Url5 and Url6 have no case and Editor's case
                // assigns nothing, so those fields keep their values.
                var _UpdateColumns = new List<string> { Editor.Domain.EditorDB.JW_Lists.FieldInfoDelete, Editor.Domain.EditorDB.JW_Lists.FieldInfoDeleteReason, Editor.Domain.EditorDB.JW_Lists.FieldPv1Title, Editor.Domain.EditorDB.JW_Lists.FieldPCType, Editor.Domain.EditorDB.JW_Lists.FieldUrl5, Editor.Domain.EditorDB.JW_Lists.FieldMobileType, Editor.Domain.EditorDB.JW_Lists.FieldMhLinkTitle, Editor.Domain.EditorDB.JW_Lists.FieldEditor, Editor.Domain.EditorDB.JW_Lists.FieldPageType, Editor.Domain.EditorDB.JW_Lists.FieldUrl6, Editor.Domain.EditorDB.JW_Lists.FieldEditStatus, Editor.Domain.EditorDB.JW_Lists.FieldUpdateTime, Editor.Domain.EditorDB.JW_Lists.FieldState };
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (_UUIDsSplit) =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    foreach (long _UUID in _UUIDsSplit)
                    {
                        Editor.Domain.EditorDB.MLists model = _DBHelper.JWLists.GetModel(_UUID);
                        if (model == null)
                        {
                            continue;
                        }

                        _UpdateColumns.ForEach(c =>
                        {
                            switch (c)
                            {
                                case Editor.Domain.EditorDB.MLists.FieldInfoDelete:
                                    model.InfoDelete = true;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldInfoDeleteReason:
                                    model.InfoDeleteReason = "删除列表";
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldPv1Title:
                                // These three labels share one branch, so whichever of them
                                // appears in the column list clears PV1Title and nothing else.
                                case Editor.Domain.EditorDB.MLists.FieldLinkTitle:
                                case Editor.Domain.EditorDB.MLists.FieldMhLinkTitle:
                                    model.PV1Title = "";
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldPMhLinkTitle:
                                case Editor.Domain.EditorDB.MLists.FieldEditor:
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldPCType:
                                    model.PCType = aKey.DefaultTypeID;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldMobileType:
                                    model.MobileType = aKey.DefaultTypeID;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldPageType:
                                    model.PageType = 0;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldUpdateTime:
                                    model.UpdateTime = _UpdateTime;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldEditStatus:
                                    model.EditStatus = EditStatus.IsEdited;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldState:
                                    // OR adds IsInfoDelete and keeps every other state bit. For
                                    // example, with IsAppURLChanged already set, both flags are
                                    // set afterwards, and a row that is already deleted keeps the
                                    // same value.
                                    model.State = model.State | Editor.Domain.EditorDB.JW_Lists.EnState.IsInfoDelete;
                                    break;

                                default:
                                    break;
                            }
                        });
                        _DBHelper.JWLists.Update(model);
                    }
                });

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Restores rows that were soft-deleted. It clears MhLinkTitle, resets MobileType to the
        /// key's default type, zeroes PageType, marks the row edited and removes only the
        /// IsInfoDelete state bit.
        /// </summary>
        public static bool EditDelete6(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // PCType is absent from this list, so its case below never runs here. Only the
                // fields listed are touched, in list order.
                var _UpdateColumns = new List<string> { Editor.Domain.EditorDB.JW_Lists.FieldMobileType, Editor.Domain.EditorDB.JW_Lists.FieldMhLinkTitle, Editor.Domain.EditorDB.JW_Lists.FieldEditor, Editor.Domain.EditorDB.JW_Lists.FieldPageType, Editor.Domain.EditorDB.JW_Lists.FieldUrl6, Editor.Domain.EditorDB.JW_Lists.FieldEditStatus, Editor.Domain.EditorDB.JW_Lists.FieldUpdateTime, Editor.Domain.EditorDB.JW_Lists.FieldState };
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (_UUIDsSplit) =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    foreach (long _UUID in _UUIDsSplit)
                    {
                        Editor.Domain.EditorDB.MLists model = _DBHelper.JWLists.GetModel(_UUID);
                        if (model == null)
                        {
                            continue;
                        }

                        _UpdateColumns.ForEach(c =>
                        {
                            switch (c)
                            {
                                case Editor.Domain.EditorDB.MLists.FieldMhLinkTitle:
                                    model.MhLinkTitle = "";
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldPMhLinkTitle:
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldPCType:
                                    model.PCType = aKey.DefaultTypeID;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldMobileType:
                                    model.MobileType = aKey.DefaultTypeID;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldPageType:
                                    model.PageType = 0;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldUpdateTime:
                                    model.UpdateTime = _UpdateTime;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldEditStatus:
                                    model.EditStatus = EditStatus.IsEdited;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldState:
                                    // AND with the complement clears IsInfoDelete and leaves the
                                    // other bits as they are. A row that never had the flag is
                                    // unchanged by this line.
                                    model.State = model.State & ~Editor.Domain.EditorDB.JW_Lists.EnState.IsInfoDelete;
                                    break;

                                default:
                                    break;
                            }
                        });
                        _DBHelper.JWLists.Update(model);
                    }
                });

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// Adds the tracking parameter aNewValue to each Url column named in aColumns. Returns true
        /// if at least one column was rewritten. Returns false for a null row, when no edit
        /// reported success, or on an exception, which is logged and not rethrown.
        /// </summary>
        private static bool ReplaceUrlsInColumns(MLists aData, List<string> aColumns, string aNewValue, string aNewValue1)
        {
            try
            {
                bool _Result = false;
                if (aData == null)
                {
                    return false;
                }


                foreach (var c in aColumns)
                {
                    switch (c)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CLists.Url1:

                            URLEditResult _ReplaceResult1 = UrlParameterEditor.AddUrlParameter(aData.Url1, aNewValue);

                            // A column whose edit reports failure keeps its old URL and does not
                            // set the result. The loop then moves on to the next column.
                            if (!_ReplaceResult1.Result)
                            {
                                break;
                            }

                            aData.Url1 = _ReplaceResult1.NewValue;

                            _Result = true;

                            break;

                        case Editor.Domain.EditorDB.TableColumn.CLists.Url2:

                            URLEditResult _ReplaceResult2 = UrlParameterEditor.AddUrlParameter(aData.Url2, aNewValue);

                            if (!_ReplaceResult2.Result)
                            {
                                break;
                            }

                            aData.Url2 = _ReplaceResult2.NewValue;

                            _Result = true;

                            break;

                        case Editor.Domain.EditorDB.TableColumn.CLists.Url3:

                            URLEditResult _ReplaceResult3 = UrlParameterEditor.AddUrlParameter(aData.Url3, aNewValue);

                            if (!_ReplaceResult3.Result)
                            {
                                break;
                            }

                            aData.Url3 = _ReplaceResult3.NewValue;

                            _Result = true;

                            break;

                        case Editor.Domain.EditorDB.TableColumn.CLists.Url4:

                            URLEditResult _ReplaceResult4 = UrlParameterEditor.AddUrlParameter(aData.Url4, aNewValue);

                            if (!_ReplaceResult4.Result)
                            {
                                break;
                            }

                            aData.Url4 = _ReplaceResult4.NewValue;

                            _Result = true;

                            break;

                        case Editor.Domain.EditorDB.TableColumn.CLists.Url5:

                            URLEditResult _ReplaceResult5 = UrlParameterEditor.AddUrlParameter(aData.Url5, aNewValue);

                            if (!_ReplaceResult5.Result)
                            {
                                break;
                            }

                            aData.Url5 = _ReplaceResult5.NewValue;

                            _Result = true;

                            break;

                        case Editor.Domain.EditorDB.TableColumn.CLists.Url6:

                            URLEditResult _ReplaceResult6 = UrlParameterEditor.AddUrlParameter(aData.Url6, aNewValue);

                            if (!_ReplaceResult6.Result)
                            {
                                break;
                            }

                            aData.Url6 = _ReplaceResult6.NewValue;

                            _Result = true;

                            break;

                        default:
                            break;
                    }
                }

                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("加参列表错误！", ex);
                return false;
            }
        }

        // Written for another product's lists (EditStatus, State/EnState, UpdateTime, InfoDelete, PV1Title, PCType, MobileType,
        // PageType, Editor, LinkTitle columns, DBHelper.JWLists, group TextKey/AreaID/ParentID, GridIndex, SeoOptimization): no part
        // holds these. 001 TrackParaTasks' AddTrackPara/DelTrackPara calls reach BLists.TrackEntry's (the first commit's AddTrackParaState worker, TrackParaEdit); the URL helpers below stay in the build.
#if BLISTS_OTHER_PRODUCT_EDITS
        /// <summary>
        /// Appends the device-specific tracking parameter to all six Url columns of each selected
        /// row, marks the row edited and adds the IsAppURLChanged state bit.
        /// </summary>
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }

                var _UpdateColumn = new String[] { Editor.Domain.EditorDB.JW_Lists.FieldUrl1, Editor.Domain.EditorDB.JW_Lists.FieldUrl2, Editor.Domain.EditorDB.JW_Lists.FieldUrl3, Editor.Domain.EditorDB.JW_Lists.FieldUrl4, Editor.Domain.EditorDB.JW_Lists.FieldUrl5, Editor.Domain.EditorDB.JW_Lists.FieldUrl6, Editor.Domain.EditorDB.JW_Lists.FieldEditStatus, Editor.Domain.EditorDB.JW_Lists.FieldUpdateTime, Editor.Domain.EditorDB.JW_Lists.FieldState };
                var _ValidColumns = new List<string> { Editor.Domain.EditorDB.JW_Lists.FieldUrl1, Editor.Domain.EditorDB.JW_Lists.FieldUrl2, Editor.Domain.EditorDB.JW_Lists.FieldUrl3, Editor.Domain.EditorDB.JW_Lists.FieldUrl4, Editor.Domain.EditorDB.JW_Lists.FieldUrl5, Editor.Domain.EditorDB.JW_Lists.FieldUrl6 };

                // Only the first allowed domain of each kind is used. An empty list throws here,
                // and the catch block then rolls back and returns false.
                JW_AllowDomain _PCAllowDomain = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                JW_AllowDomain _MobileAllowDomain = AllowDomainFactory.GetMobileAllowDomain(aKey)[0];

                // Both strings come from the same format template and differ only in the device
                // type value passed as the second argument, next to the key.
                string _PCPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, (int)DeviceType.PC);
                string _MPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, (int)DeviceType.Mobile);

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // At most eight chunks are processed at once, whatever the number of chunks.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, (_UUIDsSplit) =>
                    {
                        if (aCommand.IsCancel || !_TaskResult)
                        {
                            return;
                        }

                        foreach (var _UUID in _UUIDsSplit)
                        {
                            Editor.Domain.EditorDB.MLists model = _DBHelper.JWLists.GetModel(_UUID);
                            if (model == null)
                            {
                                continue;
                            }

                            _UpdateColumn.ToList().ForEach(c =>
                            {
                                switch (c)
                                {
                                    case Editor.Domain.EditorDB.TableColumn.CLists.Url1:
                                    case Editor.Domain.EditorDB.TableColumn.CLists.Url2:
                                    case Editor.Domain.EditorDB.TableColumn.CLists.Url3:
                                    case Editor.Domain.EditorDB.TableColumn.CLists.Url4:
                                    case Editor.Domain.EditorDB.TableColumn.CLists.Url5:
                                    case Editor.Domain.EditorDB.TableColumn.CLists.Url6:
                                        // Every Url entry in _UpdateColumn reaches this call, and
                                        // each call edits all six columns. So ReplaceUrlsInColumns
                                        // runs six times per row over the full column set.
                                        ReplaceUrlsInColumns(model, _ValidColumns, _PCPara, _MPara);
                                        break;

                                    case Editor.Domain.EditorDB.MLists.FieldEditStatus:
                                        model.EditStatus = EditStatus.IsEdited;
                                        break;

                                    case Editor.Domain.EditorDB.MLists.FieldUpdateTime:
                                        model.UpdateTime = _UpdateTime;
                                        break;

                                    case Editor.Domain.EditorDB.MLists.FieldState:
                                        // IsAppURLChanged is set even when no URL edit succeeded,
                                        // because this case does not look at the URL results.
                                        model.State = model.State | Editor.Domain.EditorDB.JW_Lists.EnState.IsAppURLChanged;
                                        break;

                                    default:
                                        break;
                                }
                            }
                            );
                            _DBHelper.JWLists.Update(model);
                        }

                    });

                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error("列表参数追踪增加错误！", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// Removes the tracking parameter from each Url column named in aColumns. It follows the
        /// same rules as ReplaceUrlsInColumns: true if any column changed, false for a null row,
        /// false when nothing changed, and false with a log entry on an exception.
        /// </summary>
        private static bool CleanUrlsInColumns(MLists aData, List<string> aColumns)
        {
            try
            {
                bool _Result = false;
                if (aData == null)
                {
                    return false;
                }


                foreach (var c in aColumns)
                {
                    switch (c)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CLists.Url1:

                            URLEditResult _ReplaceResult1 = UrlParameterEditor.RemoveUrlParameter(aData.Url1);

                            if (!_ReplaceResult1.Result)
                            {
                                break;
                            }

                            aData.Url1 = _ReplaceResult1.NewValue;

                            _Result = true;

                            break;

                        case Editor.Domain.EditorDB.TableColumn.CLists.Url2:

                            URLEditResult _ReplaceResult2 = UrlParameterEditor.RemoveUrlParameter(aData.Url2);

                            if (!_ReplaceResult2.Result)
                            {
                                break;
                            }

                            aData.Url2 = _ReplaceResult2.NewValue;

                            _Result = true;

                            break;

                        case Editor.Domain.EditorDB.TableColumn.CLists.Url3:

                            URLEditResult _ReplaceResult3 = UrlParameterEditor.RemoveUrlParameter(aData.Url3);

                            if (!_ReplaceResult3.Result)
                            {
                                break;
                            }

                            aData.Url3 = _ReplaceResult3.NewValue;

                            _Result = true;

                            break;

                        case Editor.Domain.EditorDB.TableColumn.CLists.Url4:

                            URLEditResult _ReplaceResult4 = UrlParameterEditor.RemoveUrlParameter(aData.Url4);

                            if (!_ReplaceResult4.Result)
                            {
                                break;
                            }

                            aData.Url4 = _ReplaceResult4.NewValue;

                            _Result = true;

                            break;

                        case Editor.Domain.EditorDB.TableColumn.CLists.Url5:

                            URLEditResult _ReplaceResult5 = UrlParameterEditor.RemoveUrlParameter(aData.Url5);

                            if (!_ReplaceResult5.Result)
                            {
                                break;
                            }

                            aData.Url5 = _ReplaceResult5.NewValue;

                            _Result = true;

                            break;

                        case Editor.Domain.EditorDB.TableColumn.CLists.Url6:

                            URLEditResult _ReplaceResult6 = UrlParameterEditor.RemoveUrlParameter(aData.Url6);

                            if (!_ReplaceResult6.Result)
                            {
                                break;
                            }

                            aData.Url6 = _ReplaceResult6.NewValue;

                            _Result = true;

                            break;

                        default:
                            break;
                    }
                }

                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("加参列表错误！", ex);
                return false;
            }

        }

        // Written for another product's lists (EditStatus, State/EnState, UpdateTime, InfoDelete, PV1Title, PCType, MobileType,
        // PageType, Editor, LinkTitle columns, DBHelper.JWLists, group TextKey/AreaID/ParentID, GridIndex, SeoOptimization): no part
        // holds these. 001 TrackParaTasks' AddTrackPara/DelTrackPara calls reach BLists.TrackEntry's (the first commit's AddTrackParaState worker, TrackParaEdit); the URL helpers below stay in the build.
#if BLISTS_OTHER_PRODUCT_EDITS
        /// <summary>
        /// Strips the tracking parameter from all six Url columns of each selected row, marks the
        /// row edited and adds the IsAppURLChanged bit.
        /// </summary>
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }

                var _UpdateColumn = new String[] { Editor.Domain.EditorDB.JW_Lists.FieldUrl1, Editor.Domain.EditorDB.JW_Lists.FieldUrl2, Editor.Domain.EditorDB.JW_Lists.FieldUrl3, Editor.Domain.EditorDB.JW_Lists.FieldUrl4, Editor.Domain.EditorDB.JW_Lists.FieldUrl5, Editor.Domain.EditorDB.JW_Lists.FieldUrl6, Editor.Domain.EditorDB.JW_Lists.FieldEditStatus, Editor.Domain.EditorDB.JW_Lists.FieldUpdateTime, Editor.Domain.EditorDB.JW_Lists.FieldState };
                var _ValidColumns = new List<string> { Editor.Domain.EditorDB.JW_Lists.FieldUrl1, Editor.Domain.EditorDB.JW_Lists.FieldUrl2, Editor.Domain.EditorDB.JW_Lists.FieldUrl3, Editor.Domain.EditorDB.JW_Lists.FieldUrl4, Editor.Domain.EditorDB.JW_Lists.FieldUrl5, Editor.Domain.EditorDB.JW_Lists.FieldUrl6 };

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, (_UUIDsSplit) =>
                {
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    foreach (var _UUID in _UUIDsSplit)
                    {
                        // Progress is counted before the row is fetched, so UUIDs with no stored
                        // row still advance the count toward _TaskTotalCount.
                        _TaskCurrentCount = _TaskCurrentCount + 1;
                        aCommand.UpdateProgress(_TaskTotalCount, 0, _TaskCurrentCount);
                        Editor.Domain.EditorDB.MLists model = _DBHelper.JWLists.GetModel(_UUID);
                        if (model == null)
                        {
                            continue;
                        }

                        _UpdateColumn.ToList().ForEach(c =>
                        {
                            switch (c)
                            {
                                case Editor.Domain.EditorDB.TableColumn.CLists.Url1:
                                case Editor.Domain.EditorDB.TableColumn.CLists.Url2:
                                case Editor.Domain.EditorDB.TableColumn.CLists.Url3:
                                case Editor.Domain.EditorDB.TableColumn.CLists.Url4:
                                case Editor.Domain.EditorDB.TableColumn.CLists.Url5:
                                case Editor.Domain.EditorDB.TableColumn.CLists.Url6:
                                    // As with adding, each of the six Url entries triggers a pass
                                    // over all six columns.
                                    CleanUrlsInColumns(model, _ValidColumns);
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldEditStatus:
                                    model.EditStatus = EditStatus.IsEdited;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldUpdateTime:
                                    model.UpdateTime = _UpdateTime;
                                    break;

                                case Editor.Domain.EditorDB.MLists.FieldState:
                                    model.State = model.State | Editor.Domain.EditorDB.JW_Lists.EnState.IsAppURLChanged;
                                    break;

                                default:
                                    break;
                            }
                        }
                        );
                        _DBHelper.JWLists.Update(model);
                    }
                });

                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error("列表参数追踪删除错误！", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif


        #endregion

        #region 新增 列表

        // Written for another product's lists (EditStatus, State/EnState, UpdateTime, InfoDelete, PV1Title, PCType, MobileType,
        // PageType, Editor, LinkTitle columns, DBHelper.JWLists, group TextKey/AreaID/ParentID, GridIndex, SeoOptimization): no part
        // holds these. 001 TrackParaTasks' AddTrackPara/DelTrackPara calls reach BLists.TrackEntry's (the first commit's AddTrackParaState worker, TrackParaEdit); the URL helpers below stay in the build.
#if BLISTS_OTHER_PRODUCT_EDITS
        /// <summary>
        /// Inserts one copy of aData under each parent in aParents. Each copy gets a fresh UUID,
        /// the parent's path, area and reference, and grid and click positions taken from the
        /// parent.
        /// </summary>
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, Editor.Domain.EditorDB.MLists aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // A parent that cannot be found is skipped, and nothing is inserted for it.
                if (aComm.IsCancel)
                {
                    return false;
                }

                var _ParentSelectColumns = new SqlColumn[]{
                     new SqlColumn { ColumnName = Editor.Domain.EditorDB.JW_Group.FieldTextKey ,TableName = JW_Group.TableName},
                   new SqlColumn { ColumnName = Editor.Domain.EditorDB.JW_Group.FieldKey ,TableName = JW_Group.TableName},
                 new SqlColumn { ColumnName = Editor.Domain.EditorDB.JW_Group.FieldAreaID ,TableName = JW_Group.TableName},
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.JW_Group.FieldParentID ,TableName = JW_Group.TableName}
                                    };

                int _TaskTotalCount = aParents.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #region 营销单

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), (_ParentUuids) =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    foreach (var _UUID in _ParentUuids)
                    {
                        // Cancellation is also checked per parent, so a running chunk stops
                        // between inserts rather than only between chunks.
                        if (aComm.IsCancel)
                        {
                            return;
                        }

                        Editor.Domain.EditorDB.MLists model = _DBHelper.JWLists.GetModel(_UUID);
                        if (model == null)
                        {
                            continue;
                        }

                        // Copy is followed by an explicit State assignment, so the new row's State
                        // always equals aData.State whatever Copy does with it.
                        Editor.Domain.EditorDB.MLists _NModel = aData.Copy();
                        _NModel.State = aData.State;
                        _NModel.UUID = _DBHelper.JWLists.GenerateUuid();
                        // The grid index is fetched and advanced on the parent in one call. A
                        // value outside the int range throws, and the batch is rolled back.
                        _NModel.GridIndex = Convert.ToInt32(_GridAgent.GetAndUpdateGridIndex(model, GirdGeneratType.GridData));
                        _NModel.ParentID = model.UUID;
                        // Path is the parent's path with the new UUID and a trailing comma
                        // appended. For example, parent path "1,5," and new UUID 9 give "1,5,9,".
                        _NModel.Path = model.Path + _NModel.UUID + ",";
                        _NModel.UpdateTime = DateTime.Now;
                        _NModel.CompilationTime = DateTime.Now;
                        _NModel.AreaID = model.AreaID;
                        _NModel.RefUuid = model.RefUuid;
                        _NModel.UserName = SeoOptimization.Util.GeneralUtil.CutForSeoItem(SeoOptimization.GetSourceCache.GetUserName());
                        _NModel.TextKey = "0";
                        _NModel.CacheNum = _GridAgent.GetAndUpdateClickPos(model);

                        // Every occurrence of "go.shtml" in the copied ID is removed, not only a
                        // trailing one.
                        _NModel.ID = _NModel.ID.Replace("go.shtml", "");

                        _DBHelper.JWLists.Add(_NModel);

                        // A new row is handed back to the caller only when its chunk contains a
                        // single parent.
                        if (_ParentUuids.Count == 1)
                        {
                            aComm.AddData(_NModel);
                        }

                        // Progress advances only after a successful insert, so skipped parents are
                        // not counted.
                        _TaskCurrentCount = _TaskCurrentCount + 1;
                        aComm.UpdateProgress(_TaskTotalCount, 0, _TaskCurrentCount);
                    }
                });

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // Rows commit first, then the grid counters, then the tree status, so the grid and
                // tree state are only committed once the inserted rows are.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion
    }
}
