using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// B高级标签
    /// </summary>
    public partial class BSeniorTagAbstract
    {
        #region 信息复制
        #region 同库
        /// <summary>
        /// 信息复制同库
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aTargetKey">目的Key</param>
        /// <param name="aGridAgent">表格辅助</param>
        /// <param name="aTreeStatus">结构树辅助</param>
        /// <param name="aOldGroupUUID">现有GroupUUID</param>
        /// <param name="aNewPlanUUID">新PlanUUID</param>
        /// <param name="aNewPlanID">新PlanID</param>
        /// <param name="aNewGroupUUID">新GroupUUID</param>
        /// <param name="aNewGroupID">新GroupID</param>
        /// <returns>成功失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Copy_SameKey(TaskCommand aComm, DbConnection aConn, DBKey aTargetKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID,
            long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) { return false; }

                SqlColumn[] cols = new SqlColumn[1]
                {
                    new SqlColumn(){ ColumnName = nameof(JW_SeniorTagAbstract.UUID),TableName = JW_SeniorTagAbstract.TableName }
                };

                // Keyed by the new group UUID, so however many rows are copied the set holds at
                // most that one group; it only records that at least one row was pasted.
                ConcurrentDictionary<long, long> Passed = new ConcurrentDictionary<long, long>();

                List<SqlWhere> wheres = new List<SqlWhere>();

                SqlWhere w = _access.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorTagAbstract.GroupUUID), aOldGroupUUID);
                wheres.Add(w);

                using (DbCommand cmd = _access.GetSelectCommand(aConn, wheres, null, null, cols))
                {
                    using (DbDataReader reader = _access.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // Cancelling mid-loop returns false, but rows already copied by
                                // the loop are not removed here.
                                if (aComm.IsCancel) { return false; }

                                MSeniorTagAbstract tmpModel = new MSeniorTagAbstract();
                                ReaderToModel(reader, tmpModel, cols);

                                // Every copied row gets a fresh UUID from the target key, so the
                                // copy never collides with the source row in the same table.
                                long newUUID = GuidFactory.GetGuid(aTargetKey);

                                // The copy command takes the old UUID and writes a new row under
                                // the new plan and group IDs and the new UUID.
                                DbCommand cmdCopy = _access.GetCopyCommand(aConn, tmpModel.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, newUUID);

                                _access.ExecuteNonQuery(cmdCopy);

                                // The grid index and tree status record the new row under the new
                                // group so the views can show it.
                                aGridAgent.Add(EDataType.SeniorTagAbstract, aNewGroupUUID, newUUID);
                                aTreeStatus.Add(EDataType.SeniorTagAbstract, aNewGroupUUID);

                                Passed[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }

                if (aComm.IsCancel) { return false; }
                // The repeat check runs once for the whole group after all inserts, and only when
                // the config value is 0 and at least one row was copied; an empty source group
                // skips it.
                if (EditorConfig.IgnoreRepeatCheck == 0 && Passed.Count > 0)
                {
                    RepeatValid(aConn, Passed.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
               // Any exception is logged and turned into false, so callers only see success or
               // failure.
               App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region 跨库
        /// <summary>
        /// 信息复制跨库
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aTargetKey">目的Key</param>
        /// <param name="aSourceKey">源Key</param>
        /// <param name="aGridAgent">表格辅助</param>
        /// <param name="aTreeStatus">结构树辅助</param>
        /// <param name="aOldGroupUUID">现有GroupUUID</param>
        /// <param name="aNewPlanUUID">新PlanUUID</param>
        /// <param name="aNewPlanID">新PlanID</param>
        /// <param name="aNewGroupUUID">新GroupUUID</param>
        /// <param name="aNewGroupID">新GroupID</param>
        /// <returns>成功失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID,
            long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) { return false; }

                // Source and target are separate databases here, so the source row is read in full
                // and inserted through the target connection instead of copied in SQL.
                DBHelper _SourceDB = new DBHelper(aSourceKey);
                DBHelper _TargetDB = new DBHelper(aTargetKey);

                // These are the URL columns handed to UpdateTrackPara; the validation list further
                // down also includes ShowUrl.
                List<String> ValidColumns = new List<string>()
                {
                    nameof(JW_SeniorTagAbstract.TargetUrl),nameof(JW_SeniorTagAbstract.TargetUrl1),nameof(JW_SeniorTagAbstract.TargetUrl2),
                };

                // The default status text is built from the target key, so tracking values follow
                // the target database rather than the source.
                String DefaultStatus = String.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);

                ConcurrentDictionary<long, long> Passed = new ConcurrentDictionary<long, long>();

                // One insert command is made before the loop and reused for every row; only its
                // parameters change per row.
                DbCommand cmdWrite = _access.GetInsertCommand(_TargetDB.Conn);

                List<SqlWhere> wheres = new List<SqlWhere>();

                SqlWhere w = _access.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorTagAbstract.GroupUUID), aOldGroupUUID);
                wheres.Add(w);

                using (DbCommand cmdRead = _access.GetSelectCommand(_SourceDB.Conn, wheres, null, null))
                {
                    using (DbDataReader reader = _access.ExecuteReader(cmdRead))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (aComm.IsCancel) { return false; }

                                MSeniorTagAbstract item = new MSeniorTagAbstract();
                                ReaderToModel(reader, item);

                                // Plan and group IDs are replaced with the new parent's IDs before
                                // defaults and validation run, so both see the row as it will sit
                                // in the target.
                                item.GroupID = aNewGroupID;
                                item.GroupUUID = aNewGroupUUID;
                                item.PlanID = aNewPlanID;
                                item.PlanUUID = aNewPlanUUID;

                                // The original LocalStatus is captured before SetAddDefault runs;
                                // it is overwritten again further down.
                                String LocalStatus = item.LocalStatus;

                                SetAddDefault(aTargetKey, item);

                                #region 验证数据
                                List<String> Columns = new List<string>()
                                {
                                    nameof(JW_SeniorTagAbstract.TargetUrl),nameof(JW_SeniorTagAbstract.ShowUrl),nameof(JW_SeniorTagAbstract.TargetUrl1),nameof(JW_SeniorTagAbstract.TargetUrl2),
                            };

                                // Rows are validated against the target key and stored even when
                                // they fail; errors are recorded in LocalStatus instead of
                                // blocking the insert.
                                List<ValidResult> _Results = ToValid(aTargetKey, item, Columns, true);

                                List<LocalStatusModel> NewStatus = new List<LocalStatusModel>();

                                if (_Results != null && _Results.Count > 0)
                                {
                                    foreach (ValidResult rItem in _Results)
                                    {
                                        LocalStatusModel sItem = new LocalStatusModel();
                                        sItem.ColumnName = rItem.ColumnName;
                                        sItem.ErrorCode = rItem.ErrorCode;
                                        NewStatus.Add(sItem);
                                    }
                                }

                                // The status JSON read here comes from the item after
                                // SetAddDefault, not from the value captured before it.
                                List<LocalStatusModel> OldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(item.LocalStatus);

                                if (NewStatus != null && NewStatus.Count > 0)
                                {
                                    if (OldStatus == null)
                                    {
                                        OldStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        // Only entries for the validated columns are replaced;
                                        // status entries for other columns survive the copy.
                                        OldStatus.RemoveAll(a => { return Columns.Contains(a.ColumnName); });
                                    }

                                    OldStatus.AddRange(NewStatus);
                                }
                                else
                                {
                                    // When validation passes, stale errors for the validated
                                    // columns are cleared while other entries stay.
                                    if (OldStatus != null)
                                    {
                                        OldStatus.RemoveAll(a => { return Columns.Contains(a.ColumnName); });
                                    }
                                }

                                // An empty list is stored as an empty string rather than "[]", so
                                // a row with no errors carries no status JSON.
                                if (OldStatus == null || OldStatus.Count == 0)
                                {
                                    LocalStatus = "";
                                }
                                else
                                {
                                    LocalStatus = JsonHelper.SerializeObject(OldStatus);
                                }

                                item.LocalStatus = LocalStatus;
                                #endregion

                                // Tracking parameters are updated only after validation, so they
                                // apply to the final URL values.
                                UpdateTrackPara(aTargetKey, item, ValidColumns, DefaultStatus);

                                _access.SetParameter(cmdWrite, item);

                                _access.ExecuteNonQuery(cmdWrite);

                                // item.UUID is used as the new row's key here; unlike the same-key
                                // copy, no new GUID is made in this method.
                                aGridAgent.Add(EDataType.SeniorTagAbstract, aNewGroupUUID, item.UUID);
                                aTreeStatus.Add(EDataType.SeniorTagAbstract, aNewGroupUUID);

                                Passed[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }

                if (aComm.IsCancel) { return false; }
                // The repeat check uses the target connection because the new rows live only in
                // the target database.
                if (EditorConfig.IgnoreRepeatCheck == 0 && Passed.Count > 0)
                {
                    RepeatValid(_TargetDB.Conn, Passed.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
               App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion
        #endregion

        #region URL编辑

#if TAGABSTRACT_IUP_UPDATETIME // IUP/UpdateTime columns (SetIUP, EMIUP), DBHelper.GetWriterLock/CheckWriteToCommit, a DSeniorTagAbstract static data access, EWordReplaceOpt spellings no enum has: no part holds them; nothing calls these entries
        /// <summary>
        /// URL编辑
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // This outer transaction is committed or rolled back at the end, while the actual row
            // updates go through per-task helpers on their own connections.
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                List<String> _UpdateColumns = new List<string>()
                {
                        JW_SeniorTagAbstract.cUpdateTime,JW_SeniorTagAbstract.cIUP,nameof(JW_SeniorTagAbstract.LocalStatus),
                };

                // The columns the user chose to edit are added after the fixed bookkeeping
                // columns, so the partial update writes both.
                _UpdateColumns.AddRange(aData.Coloums);

                // One timestamp is taken up front so every row in this batch gets the same
                // UpdateTime.
                DateTime _UpdateTime = DateTime.Now;

                Int32 _TaskTotalCount = aSelectedUuid.Count;
                Int32 _TaskCurrentCount = 0;
                Boolean _TaskResult = true;

                // Selected UUIDs are split into chunks of EditorConfig.TaskCount; each chunk runs
                // in parallel on its own DB helper.
                List<List<long>> mCollections = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);

                Parallel.ForEach(mCollections, (mId) =>
                {
                    using (DBHelper _TaskDBHelper = new DBHelper(aKey))
                    {
                        // The loop body always ends in break, so it runs once; it just holds the
                        // write lock for the whole chunk.
                        while (true)
                        {
                            // Each task waits for the writer lock before touching rows, which
                            // serialises writes from the parallel chunks.
                            var mObjectWriteLock = _TaskDBHelper.GetWriterLock().Result;

                            foreach (long uuid in mId)
                            {
                                // A shared failure flag stops every chunk once any task sees
                                // cancel, but it is a plain bool shared across threads.
                                if (_TaskResult == false) { break; }

                                // Called before each row so pending writes can be committed in
                                // batches while the task runs.
                                _TaskDBHelper.CheckWriteToCommit();

                                if (aComm.IsCancel)
                                {
                                    _TaskResult = false;
                                    break;
                                }

                                // Progress is counted atomically because chunks increment it
                                // concurrently; e.g. 250 rows report 1..250 across all tasks.
                                Interlocked.Increment(ref _TaskCurrentCount);
                                aComm.SetInfo(_TaskCurrentCount, _TaskTotalCount);
                                if (aComm.IsCancel)
                                {
                                    break;
                                }

                                MSeniorTagAbstract _Source = DSeniorTagAbstract.GetInstance().Get(uuid, _TaskDBHelper.Conn);
                                // Rows deleted since selection are skipped and still count toward
                                // progress.
                                if (_Source == null) { continue; }

                                // Rows where no selected URL actually changed are not written, so
                                // their IUP and UpdateTime stay as they were.
                                if (!URLEditFun(_Source, aData)) { continue; }

                                #region 更新

                                DbCommand _Command = DSeniorTagAbstract.GetInstance().GetPartUpdateCommand(_TaskDBHelper.Conn, _UpdateColumns);

                                _Source.UpdateTime = _UpdateTime;
                                // The row is marked as updated and its local status reset to the
                                // configured format so it needs revalidation and upload.
                                _Source.SetIUP(EMIUP.U);
                                _Source.LocalStatus = EditorConfig.FormatLocalStatus;

                                DSeniorTagAbstract.GetInstance().SetPartParameter(_Command, _Source, _UpdateColumns);

                                DSeniorTagAbstract.GetInstance().ExecuteNonQuery(_Command);

                                #endregion

                                // Tree status records the group of every changed row so it can be
                                // refreshed after commit.
                                _TreeStatus.Add(EDataType.SeniorTagAbstract, _Source.GroupUUID);
                            }

                            break;
                        }
                    }
                });


                // A cancel during the run rolls back the outer transaction and reports failure
                // even if some chunks finished.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;
                    return _EditResult;
                }

                _DBHelper.Commit();
                // Tree status is committed only after the database commit, so the tree never
                // reflects rolled-back edits.
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including early returns and exceptions.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        /// <summary>
        /// URL编辑
        /// </summary>
        /// <param name="aSource">源</param>
        /// <param name="aModel">模型</param>
        /// <returns>是否修改</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean URLEditFun(MSeniorTagAbstract aSource, URLEditModel aModel)
        {
            // Returns true if at least one selected column changed; later columns still run when
            // an earlier one is skipped.
            Boolean Updated = false;

            try
            {
                foreach (string Column in aModel.Coloums)
                {
                    // Only the four URL columns are handled; any other selected column name is
                    // ignored here.
                    switch (Column)
                    {
                        case nameof(JW_SeniorTagAbstract.ShowUrl):
                            {
                                // With IsSkipNull set, empty URLs are left as they are instead of
                                // being built from nothing.
                                if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ShowUrl))
                                {
                                    // continue moves on to the next selected column, not out of
                                    // the method.
                                    continue;
                                }

                                // ShowUrl uses the plain URL editor; the target URLs below use the
                                // Http variant.
                                URLEditResult Result = URLEditHelper.URLEdit(aSource.ShowUrl, aModel);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.ShowUrl = Result.NewValue;
                                Updated = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl):
                            {
                                if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.TargetUrl))
                                {
                                    continue;
                                }

                                URLEditResult Result = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.TargetUrl = Result.NewValue;
                                Updated = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl1):
                            {
                                if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.TargetUrl1))
                                {
                                    continue;
                                }

                                URLEditResult Result = URLEditHelper.URLEditHttp(aSource.TargetUrl1, aModel);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.TargetUrl1 = Result.NewValue;
                                Updated = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl2):
                            {
                                if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.TargetUrl2))
                                {
                                    continue;
                                }

                                URLEditResult Result = URLEditHelper.URLEditHttp(aSource.TargetUrl2, aModel);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.TargetUrl2 = Result.NewValue;
                                Updated = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining columns but keeps any changes already made; the
                // result still reports them.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            return Updated;
        }

        #endregion

        #region 文字含有并替换
#if TAGABSTRACT_IUP_UPDATETIME // IUP/UpdateTime columns (SetIUP, EMIUP), DBHelper.GetWriterLock/CheckWriteToCommit, a DSeniorTagAbstract static data access, EWordReplaceOpt spellings no enum has: no part holds them; nothing calls these entries
        /// <summary>
        /// 文字含有并替换
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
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

                List<String> _UpdateColumns = new List<string>()
                {
                        JW_SeniorTagAbstract.cUpdateTime,JW_SeniorTagAbstract.cIUP,nameof(JW_SeniorTagAbstract.LocalStatus),
                };

                // As in URLEdit, the selected columns are written alongside UpdateTime, IUP and
                // LocalStatus.
                _UpdateColumns.AddRange(aData.Coloums);

                Regex _Regex = null;

                {
                    String str = Regex.Escape(aData.FindString);

                    // Ignore-case is the default, so an option not listed in the switch still
                    // matches without regard to case.
                    RegexOptions opt = RegexOptions.IgnoreCase;

                    switch (aData.ROpt)
                    {
                        // Case-sensitive match: the pattern is kept as given and options are
                        // cleared.
                        case EWordReplaceOpt.大小写匹配:
                            {
                                opt = RegexOptions.None;
                                break;
                            }
                        case EWordReplaceOpt.整词匹配:
                            {
                                // Whole-word matching wraps the find text in the helper's boundary
                                // markers; the find text itself is escaped above, so it matches
                                // literally.
                                str = IgnoreCaseSearchHelper.IgnoreCase_RegularWholeWord + str + IgnoreCaseSearchHelper.IgnoreCase_RegularIgnoreCaseEnd;
                                break;
                            }
                        case EWordReplaceOpt.整词匹配_且_大小写匹配:
                            {
                                opt = RegexOptions.None;
                                str = IgnoreCaseSearchHelper.IgnoreCase_RegularWholeWord + str + IgnoreCaseSearchHelper.IgnoreCase_RegularIgnoreCaseEnd;
                                break;
                            }
                        case EWordReplaceOpt.忽略大小写:
                            {
                                opt = RegexOptions.IgnoreCase;
                                break;
                            }

                    }

                    // One regex is built per run and shared by all parallel tasks; Regex instances
                    // can be used from many threads.
                    _Regex = new Regex(str, opt);
                }

                DateTime _UpdateTime = DateTime.Now;

                Int32 _TaskTotalCount = aSelectedUuid.Count;
                Int32 _TaskCurrentCount = 0;
                Boolean _TaskResult = true;

                List<List<long>> mCollections = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);

                Parallel.ForEach(mCollections, (mId) =>
                {
                    using (DBHelper _TaskDBHelper = new DBHelper(aKey))
                    {
                        while (true)
                        {
                            var mObjectWriteLock = _TaskDBHelper.GetWriterLock().Result;

                            foreach (long uuid in mId)
                            {
                                if (_TaskResult == false) { break; }

                                _TaskDBHelper.CheckWriteToCommit();

                                if (aComm.IsCancel)
                                {
                                    _TaskResult = false;
                                    break;
                                }

                                Interlocked.Increment(ref _TaskCurrentCount);
                                aComm.SetInfo(_TaskCurrentCount, _TaskTotalCount);
                                if (aComm.IsCancel)
                                {
                                    break;
                                }

                                MSeniorTagAbstract _Source = DSeniorTagAbstract.GetInstance().Get(uuid, _TaskDBHelper.Conn);
                                if (_Source == null) { continue; }

                                MHSeniorTagAbstract _BackupData = new MHSeniorTagAbstract();
                                if (aData.NeedBackup) { _Source.CopyTo(_BackupData); }

                                if (!WordReplaceFun(_Source, _Regex, aData)) { continue; }

                                #region 备份
                                // The backup is copied before WordReplaceFun, so it holds the
                                // values from before the change.
                                if (aData.NeedBackup)
                                {

                                    _BackupData.OldUUID = _Source.UUID;
                                    _BackupData.BakType = EBakType.WordReplaceEdit;
                                    _BackupData.Description = aData.BackupDesc;

                                    // Backup UUID and order values come from the key's backup
                                    // sequence, separate from the live row's IDs.
                                    var mBakObject = GuidFactory.GetBak(aKey);

                                    _BackupData.UUID = mBakObject.mBakUUID;
                                    // The backup order and sort IDs are cast to int from the
                                    // values GetBak returns.
                                    _BackupData.OrderID = (int)mBakObject.mBakOrderID;
                                    _BackupData.SortID = (int)mBakObject.mBakSortID;
                                    _BackupData.PreviousOrderIDs = mBakObject.mBakSortHint;


                                    DbCommand cmdInsertBak = _access.GetInsertCommand(_TaskDBHelper.Conn, _BackupData._Table);

                                    _access.SetParameter(cmdInsertBak, _BackupData);

                                    _access.ExecuteNonQuery(cmdInsertBak);

                                    // Backup rows go into the grid index under the source group so
                                    // the backup list can show them.
                                    _GridAgent.Add(EDataType.SeniorTagAbstract, _Source.GroupUUID, _BackupData.UUID);
                                }
                                #endregion

                                #region 更新

                                // Unlike URLEdit, the update here is built through TableHandle,
                                // with the same column list.
                                DbCommand cmdUpdate = _access.GetPartUpdateCommand(_TaskDBHelper.Conn, _UpdateColumns);

                                _Source.UpdateTime = _UpdateTime;
                                _Source.SetIUP(EMIUP.U);
                                _Source.LocalStatus = EditorConfig.FormatLocalStatus;

                                _access.SetPartParameter(cmdUpdate, _Source, _UpdateColumns);

                                _access.ExecuteNonQuery(cmdUpdate);

                                #endregion

                                _TreeStatus.Add(EDataType.SeniorTagAbstract, _Source.GroupUUID);
                            }

                            break;
                        }
                    }
                });


                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;
                    return _EditResult;
                }

                _DBHelper.Commit();

                // The grid index only changed when backups were written, so it is committed only
                // then.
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
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// 文字含有并替换
        /// </summary>
        /// <param name="aSource">源</param>
        /// <param name="aRegex">正则匹配</param>
        /// <param name="aModel">模型</param>
        /// <returns>是否修改</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean WordReplaceFun(MSeniorTagAbstract aSource, Regex aRegex, WordReplaceEditModel aModel)
        {
            Boolean Updated = false;

            // aRegexStr is read here but not used below; matching goes through aRegex.
            String aRegexStr = aRegex.ToString();
            String aReplaceStr = aModel.ReplaceString;

            try
            {
                foreach (string Column in aModel.Coloums)
                {
                    switch (Column)
                    {
                        // Text columns use the plain replace; the three target URLs use the Http
                        // variant.
                        case nameof(JW_SeniorTagAbstract.Title):
                            {
                                WordEditResult Result = WordEditHelper.WordEditReplace(aSource.Title, aReplaceStr, aRegex);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.Title = Result.NewValue;
                                Updated = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.DescText):
                            {
                                WordEditResult Result = WordEditHelper.WordEditReplace(aSource.DescText, aReplaceStr, aRegex);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.DescText = Result.NewValue;
                                Updated = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.ShowUrl):
                            {
                                WordEditResult Result = WordEditHelper.WordEditReplace(aSource.ShowUrl, aReplaceStr, aRegex);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.ShowUrl = Result.NewValue;
                                Updated = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl):
                            {
                                WordEditResult Result = WordEditHelper.WordEditReplaceHttp(aSource.TargetUrl, aReplaceStr, aRegex);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.TargetUrl = Result.NewValue;
                                Updated = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.Tag1H1):
                            {
                                WordEditResult Result = WordEditHelper.WordEditReplace(aSource.Tag1H1, aReplaceStr, aRegex);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.Tag1H1 = Result.NewValue;
                                Updated = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.Text1):
                            {
                                WordEditResult Result = WordEditHelper.WordEditReplace(aSource.Text1, aReplaceStr, aRegex);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.Text1 = Result.NewValue;
                                Updated = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl1):
                            {
                                WordEditResult Result = WordEditHelper.WordEditReplaceHttp(aSource.TargetUrl1, aReplaceStr, aRegex);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.TargetUrl1 = Result.NewValue;
                                Updated = true;
                            }
                            break;

                        case nameof(JW_SeniorTagAbstract.Tag2H1):
                            {
                                WordEditResult Result = WordEditHelper.WordEditReplace(aSource.Tag2H1, aReplaceStr, aRegex);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.Tag2H1 = Result.NewValue;
                                Updated = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.Text2):
                            {
                                WordEditResult Result = WordEditHelper.WordEditReplace(aSource.Text2, aReplaceStr, aRegex);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.Text2 = Result.NewValue;
                                Updated = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl2):
                            {
                                WordEditResult Result = WordEditHelper.WordEditReplaceHttp(aSource.TargetUrl2, aReplaceStr, aRegex);

                                if (!Result.Result)
                                {
                                    continue;
                                }

                                aSource.TargetUrl2 = Result.NewValue;
                                Updated = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure partway keeps earlier replacements and returns whether any column
                // changed.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            return Updated;
        }
        #endregion
    }
}
