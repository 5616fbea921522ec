using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Documents;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        // WordInsert is written for another product's access-point table (AccessPointTable/AccessPoint with
        // UPDATETIME, COLLECTTIME, PARENT columns, EnumTrueFalse, TaskCommand.SetProgress): no part holds these,
        // and nothing in the first commit calls BGuides.WordInsert.
#if GUIDES_ACCESSPOINT_WORDINSERT
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens before the cancel check, so even the early return passes
            // through finally and releases the writer.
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

                List<string> _UpdateColumns = getCols();

                bool _NeedRepeat = NeedRepeat(aData.Coloums);
                if (_NeedRepeat || aData.NeedBackup)
                {
                    // PARENT joins the written columns so the value set below reaches the table.
                    _UpdateColumns.Add("PARENT");
                }
                _UpdateColumns.AddRange(aData.Coloums);

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                // One timestamp is taken for the whole run, so every updated row carries the same
                // UPDATETIME and COLLECTTIME.
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                    aUuids =>
                    {
                        try
                        {
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                return;
                            }
                            var verts = _DBHelper.AccessPointTable.LoadByIds(aUuids, null, null, AccessPointTable.FI_UPDATE);
                            var _NewVerts = new List<AccessPoint>();
                            // With no columns selected the list stays empty and Update receives no
                            // rows.
                            if (aData.Coloums.Count > 0)
                            {
                                foreach (var vert in verts.Values)
                                {
                                    if (aComm.IsCancel || !_TaskResult)
                                    {
                                        return;
                                    }
                                    // Changes are made on a clone, so the loaded point is left
                                    // untouched.
                                    AccessPoint _New = vert.Clone() as AccessPoint;
                                    _New.UPDATETIME = _UpdateTime;
                                    if (_NeedRepeat || aData.NeedBackup)
                                    {
                                        if (aData.NeedBackup)
                                        {
                                            // With backup the copy's PARENT holds its own UUID,
                                            // which serves as the backup link.
                                            _New.PARENT = _New.UUID;
                                        }
                                        // The UUID is recorded with and without backup, so the
                                        // duplicate check covers these points; the dictionary
                                        // serves as a thread-safe set and its values are ignored.
                                        _ParentDic[_New.UUID] = 1;
                                    }

                                    if (aData.Coloums.Any(o => o.Equals("COLLECTTIME")))
                                    {
                                        _New.COLLECTTIME = _UpdateTime;
                                    }
                                    _NewVerts.Add(_New);
                                }
                            }
                            _DBHelper.AccessPointTable.Update(_NewVerts, _UpdateColumns);
                        }
                        catch (Exception ex)
                        {
                            LogContext.GetLogger().Print.Error(ex);
                            // Clearing the shared flag makes the remaining batches return early,
                            // and the whole change is rolled back after the loop.
                            _TaskResult = false;
                        }
                        finally
                        {
                            // This runs in finally, so skipped and failed batches still count and
                            // progress reaches the total; Interlocked is needed because batches
                            // run in parallel.
                            Interlocked.Add(ref _TaskCurrentCount, aUuids.Count);
                            // For example, 250 of 1000 points done gives a progress of 0.25.
                            aComm.SetProgress(((decimal)_TaskCurrentCount).Div(_TaskTotalCount));
                        }
                    }
                );

                if (_NeedRepeat || aData.NeedBackup)
                {
                    if (EditorConfig.IgnoreRepeatCheck == (int)EnumTrueFalse.False
                        && _ParentDic.Count > 0)
                    {
                        // The check runs inside the open transaction before commit; if it throws,
                        // the outer catch rolls everything back.
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }
                // Cancellation or any failed batch discards all batches together rather than
                // keeping part of the change.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                _DBHelper.Commit();
                // The grid index is committed only after the database commit succeeds, and only
                // when backup links were written.
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path: success, rollback, cancel and exception.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
