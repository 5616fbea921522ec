using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Pro.Common;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Editor.Domain;
using StringTable;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Clears the chosen fields of multi-app Android creatives in parallel inside one transaction,
    /// keeping values that come from the app library.
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ClearColumns(MSeniorAndroidMultiSupremacy t, WordDeleteEditModel aData)
        {
            //如果有修改,则返回 True
            bool IsSave = false;
            try
            {
                // A null result leaves the library-protected cases free to clear; any exception
                // here or in the loop is logged and ends the method with whatever IsSave had
                // reached.
                List<Privonex.shenmaapi.Model.AppLibRelation> _AppLibRelations = MyJson.Deserialize<List<Privonex.shenmaapi.Model.AppLibRelation>>(t.AppLibRelations);
                // Each entry is compared with localized column names from Strings.Get, so an entry
                // that matches no case is ignored without error.
                foreach (string aC in aData.Coloums)
                {
                    switch (aC)
                    {
                        case string _ when aC == Strings.Get(178):
                            // An empty value is left alone so IsSave stays false and no change is
                            // recorded.
                            if (!string.IsNullOrEmpty(t.Title))
                            {
                                t.Title = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(426):
                            if (!string.IsNullOrEmpty(t.DescText))
                            {
                                t.DescText = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(240):
                            if (!string.IsNullOrEmpty(t.ShowUrl))
                            {
                                t.ShowUrl = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(258):
                            if (!string.IsNullOrEmpty(t.TargetUrl))
                            {
                                t.TargetUrl = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(6192):
                            if (!string.IsNullOrEmpty(t.App1Desc))
                            {
                                t.App1Desc = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(6212):
                            if (!string.IsNullOrEmpty(t.App2Desc))
                            {
                                t.App2Desc = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(6232):
                            if (!string.IsNullOrEmpty(t.App3Desc))
                            {
                                t.App3Desc = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(6252):
                            if (!string.IsNullOrEmpty(t.More))
                            {
                                t.More = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(6264):
                            // An app name that matches a library entry's name is kept; the break
                            // only ends this switch case, and the loop goes on to the next column.
                            if (_AppLibRelations != null && _AppLibRelations.Find(_AppRelations => _AppRelations.name == t.App1Name) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(t.App1Name))
                            {
                                t.App1Name = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(6284):
                            if (_AppLibRelations != null && _AppLibRelations.Find(_AppRelations => _AppRelations.name == t.App2Name) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(t.App2Name))
                            {
                                t.App2Name = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(6304):
                            if (_AppLibRelations != null && _AppLibRelations.Find(_AppRelations => _AppRelations.name == t.App3Name) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(t.App3Name))
                            {
                                t.App3Name = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(6324):
                            // Download links are protected by matching the app name, not the URL,
                            // so a library app keeps its link even when the link differs from the
                            // library's.
                            if (_AppLibRelations != null && _AppLibRelations.Find(_AppRelations => _AppRelations.name == t.App1Name) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(t.App1DownloadUrl))
                            {
                                t.App1DownloadUrl = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(6358):
                            if (_AppLibRelations != null && _AppLibRelations.Find(_AppRelations => _AppRelations.name == t.App2Name) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(t.App2DownloadUrl))
                            {
                                t.App2DownloadUrl = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(6392):
                            if (_AppLibRelations != null && _AppLibRelations.Find(_AppRelations => _AppRelations.name == t.App3Name) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(t.App3DownloadUrl))
                            {
                                t.App3DownloadUrl = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(280):
                            if (!string.IsNullOrEmpty(t.PicImg))
                            {
                                t.PicImg = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(1764):
                            // Icons are protected by matching the icon value itself against the
                            // library entries' icon.
                            if (_AppLibRelations != null && _AppLibRelations.Find(_AppRelations => _AppRelations.icon == t.Pic1Img) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(t.Pic1Img))
                            {
                                t.Pic1Img = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(1810):
                            if (_AppLibRelations != null && _AppLibRelations.Find(_AppRelations => _AppRelations.icon == t.Pic2Img) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(t.Pic2Img))
                            {
                                t.Pic2Img = "";
                                IsSave = true;
                            }
                            break;
                        case string _ when aC == Strings.Get(1856):
                            if (_AppLibRelations != null && _AppLibRelations.Find(_AppRelations => _AppRelations.icon == t.Pic3Img) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(t.Pic3Img))
                            {
                                t.Pic3Img = "";
                                IsSave = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            // True only when at least one field went from non-empty to empty.
            return IsSave;
        }

        // Written for columns no android multi-supremacy table holds (EditorStatus, Status, SuccessStatus, TreeView,
        // TreeViewUuid) through another data layer (DALSeniorAndroidMultiSupremacy.FindByUuid/CommonUpdate, WordBackup,
        // TruckDBHelper, GridTag); nothing in the first commit calls it.
#if BSENIORANDROIDMULTISUPREMACY_EDITORSTATUS
        /// <summary>
        /// Returns Result false on cancel, on any failed update or tree status save, or on an
        /// exception; in each of those cases after the transaction is opened, the database work is
        /// rolled back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction is opened before the try block so that the finally block always
            // releases the writer, including on an early cancel return.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The three status columns are always written along with the cleared columns, so a
                // record whose fields were already empty still gets its status saved.
                List<string> _UpdateColumns = new List<string> { nameof(MSeniorAndroidMultiSupremacy.EditorStatus), nameof(MSeniorAndroidMultiSupremacy.Status), nameof(MSeniorAndroidMultiSupremacy.SuccessStatus) };
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Chunks are processed in parallel and share one transaction; _TaskResult is a
                // shared flag that lets other chunks stop before they start once any chunk fails.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), uuids =>
                {
                    // Already running chunks keep going until their own checks; this check only
                    // skips chunks that start after a failure.
                    if (!_TaskResult)
                        return;

                    // Each chunk gets its own DAL instance instead of sharing one across threads.
                    DALSeniorAndroidMultiSupremacy _dalDefault = new DALSeniorAndroidMultiSupremacy(aKey.EditorDBHelper);

                    foreach (long uuid in uuids)
                    {
                        // Returning here ends only this chunk's loop; the cancel check after the
                        // parallel loop does the rollback.
                        if (aComm.IsCancel)
                            return;

                        MSeniorAndroidMultiSupremacy _model = (MSeniorAndroidMultiSupremacy)_dalDefault.FindByUuid(uuid);

                        WordBackup _Backup = new WordBackup(_model);
                        // ClearColumns runs inside this call, so _model is changed before the
                        // backup is saved; the flag tells the backup whether anything changed.
                        _Backup.Save(TruckDBHelper.GetCacheInstance(aKey.ProjectName).cacheDBHelper, ClearColumns(_model, aData));

                        // Every selected record is written, even when ClearColumns changed
                        // nothing.
                        if (!_dalDefault.CommonUpdate(_model, _UpdateColumns))
                        {
                            _TaskResult = false;
                            return;
                        }

                        if (!_TreeStatus.EditSave(_model.TreeView.Id.Value, _UpdateTime))
                        {
                            _TaskResult = false;
                            return;
                        }

                        // Only the title has a grid index entry, and it is updated with the
                        // backup's grid uuid for the title tag.
                        if (aData.Coloums.Contains(Strings.Get(178)))
                        {
                            _GridAgent.Update(GridTag.Title, _model.Title, _Backup.BackupGridUuid[GridTag.Title], _model.TreeViewUuid);
                        }

                        // This increments the total, not _TaskCurrentCount, and is not thread-safe
                        // across chunks; neither counter is read after the loop.
                        _TaskTotalCount++;
                    }
                });

                // Cancel is checked again here because chunks return silently on cancel without
                // setting _TaskResult.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database commit comes first; grid and tree status changes are committed only
                // after it succeeds.
                _DBHelper.Commit();

                // Grid index changes are committed only when a backup was requested.
                if (aData.NeedBackup)
                    _GridAgent.Commit();

                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Any exception, including one collected from the parallel loop, rolls back the
                // whole transaction.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
