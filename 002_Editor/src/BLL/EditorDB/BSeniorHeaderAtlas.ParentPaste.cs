using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

using Editor.Domain;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;

using Editor.DalInterface.EditorDB;

using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHeaderAtlas
    {
        /// <summary>
        /// Must be set before any paste runs, because HeadersMove and HeadersCopy call it directly
        /// with no null check.
        /// </summary>
        private static ISeniorHeaderAtlas mSeniorHeaderAtlas = Editor.BLL.Factory.DalFactory.EditorDB.SeniorHeaderAtlas;

#if HEADERATLAS_PARENT_TASKS
        // ParentCopy, ParentCut and ParentXLinked hand each chunk to CopyParentsTask/CutParentsTask/XRLinkedParentsTask
        // over the columns ParentGroupUUID/ParentSummaryUUID/PageUUID and JW_Group.FN_index/MGroup.index with EditStatus,
        // which no part holds; nothing calls them.
        /// <summary>
        /// 父块粘贴操作
        /// 复制父块
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aKey">目标DB</param>
        /// <param name="aIds">父块Index集合</param>
        /// <param name="aModel">复制剪切粘贴模型</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentCopy(TaskCommand aComm, DBKey aKey, List<long> aIds, CopyCutPasteModel aModel)
        {
            #region 参数

            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            SqlColumn[] _SelectColumns;
            string[] _UpdateColumns;
            ConcurrentDictionary<long, long> _ParentDic;
            int _TaskTotalCount;
            int _TaskCurrentCount;
            bool _TaskResult;

            #endregion

            #region 方法

            try
            {
                if (aComm.IsCancel) { return false; }

                //获取Select列
                _SelectColumns = new SqlColumn[] {
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, TableName = JW_SeniorHeaderAtlas.TableName },
                    new SqlColumn{ ColumnName = JW_SeniorHeaderAtlas.FN_ParentSummaryUUID, TableName = JW_SeniorHeaderAtlas.TableName },
                    new SqlColumn{ ColumnName = JW_SeniorHeaderAtlas.FN_PageUUID, TableName = JW_SeniorHeaderAtlas.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID, TableName = JW_SeniorHeaderAtlas.TableName },
                    new SqlColumn{ ColumnName = JW_SeniorHeaderAtlas.FN_ParentGroupUUID, TableName = JW_SeniorHeaderAtlas.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag, TableName = JW_SeniorHeaderAtlas.TableName }
                };

                //更新列
                _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.LastUpdateTime };

                //设置自有数据模型
                _ParentDic = new ConcurrentDictionary<long, long>();

                //设置任务总数
                _TaskTotalCount = aModel.Indexs.Count * aIds.Count;

                //设置进度
                _TaskCurrentCount = 0;
                _TaskResult = true;

                foreach (var item in aIds)
                {
                    // Checked between groups as well as inside each chunk, so after a failure or
                    // cancel no further target group is touched; the work already done is undone
                    // by the rollback below.
                    if (!_TaskResult || aComm.IsCancel) { break; }

                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, item);

                    // Each target group runs every chunk of aModel.Indexs before the next group
                    // starts, so one group's work never overlaps another's; chunk size comes from
                    // EditorConfig.TaskCount and at most 8 chunks run at once.
                    Parallel.ForEach(source: TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount),
                                     parallelOptions: new ParallelOptions { MaxDegreeOfParallelism = 8 },
                                     body: x =>
                                     {
                                         #region 参数

                                         if (aComm.IsCancel) { return; }

                                         // Every chunk shares the one connection and transaction,
                                         // so all chunks commit or roll back together. A failing
                                         // chunk only clears _TaskResult; the other chunks of this
                                         // group still run, and the outer loop stops before the
                                         // next group.
                                         if (!CopyParentsTask(_DBHelper.Conn, aKey, _GridAgent, _TreeStatus, x, JW_SeniorHeaderAtlas.FN_ParentGroupUUID, _SelectColumns, _UpdateColumns, JW_Group.FN_UUID, _ParentGroup.UUID, _ParentGroup.UUID, JW_Group.FN_index, _ParentGroup.index, EditStatus.Add, _ParentDic))
                                             _TaskResult = false;

                                         #endregion
                                     });
                }

                //解决重O问题
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // Cancellation is read again after the duplicate check, so a cancel that arrives
                // late still rolls back the whole batch and nothing is committed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database is committed before the grid and tree factories. If the database
                // commit throws, the catch rolls back and neither factory is committed, so the
                // grid and tree records never describe rows that were not saved.
                _DBHelper.Commit();

                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // A failure anywhere, including inside a parallel chunk (rethrown by
                // Parallel.ForEach as an AggregateException), ends here; the factories are left
                // uncommitted.
                _DBHelper.Rollback();
                //记录日志
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early cancel return before any work, so
                // the writer taken for this key is always released.
                _DBHelper.ReleaseWriter();
            }

            #endregion
        }

        /// <summary>
        /// 父块移动操作--移动父块
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aIds"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentCut(TaskCommand aComm, DBKey aKey, List<long> aIds, CopyCutPasteModel aModel)
        {
            #region 参数

            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            SqlColumn[] _SelectColumns;
            ConcurrentDictionary<long, long> _ParentDic;
            int _TaskTotalCount;
            int _TaskCurrentCount;
            bool _TaskResult;

            #endregion

            #region 方法

            try
            {
                if (aComm.IsCancel) { return false; }

                //获取Select列
                _SelectColumns = new SqlColumn[] {
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, TableName = JW_SeniorHeaderAtlas.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag, TableName = JW_SeniorHeaderAtlas.TableName }
                };

                //设置自有数据模型
                _ParentDic = new ConcurrentDictionary<long, long>();

                //设置任务总数
                _TaskTotalCount = aModel.Indexs.Count * aIds.Count;

                //设置进度
                _TaskCurrentCount = 0;
                _TaskResult = true;

                foreach (var item in aIds)
                {
                    if (!_TaskResult || aComm.IsCancel) { break; }

                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, item);

                    Parallel.ForEach(source: TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount),
                                     parallelOptions: new ParallelOptions { MaxDegreeOfParallelism = 8 },
                                     body: x =>
                                     {
                                         #region 参数

                                         if (aComm.IsCancel) { return; }

                                         // Cut passes EditStatus.Edit where copy passes
                                         // EditStatus.Add, because the moved rows already exist
                                         // and are being re-parented rather than created.
                                         if (!CutParentsTask(_DBHelper.Conn, aKey, x, JW_SeniorHeaderAtlas.FN_ParentGroupUUID, _SelectColumns, JW_Group.FN_UUID, _ParentGroup.UUID, _ParentGroup.UUID, JW_Group.FN_index, _ParentGroup.index, EditStatus.Edit, _ParentDic))
                                             _TaskResult = false;

                                         #endregion
                                     });
                }

                //解决重O问题
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();

                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                //记录日志
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }

            #endregion
        }

        /// <summary>
        /// 父块关联操作
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aKey">目标DB</param>
        /// <param name="aIds">父块Index集合</param>
        /// <param name="aModel">复制剪切粘贴存储模型</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentXLinked(TaskCommand aComm, DBKey aKey, List<long> aIds, CopyCutPasteModel aModel)
        {
            #region 参数

            // Only the target database opens a transaction and is released; the source helper is
            // created but not used in the linking loop below.
            DBHelper _SourceDBHelper = new DBHelper(aModel.Key);
            DBHelper _TargetDBHelper = new DBHelper(aKey);
            _TargetDBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            List<string> _ValidColumns;
            string _Para;
            int _TaskTotalCount;
            int _TaskCurrentCount;
            bool _TaskResult;

            #endregion

            #region 方法

            try
            {
                if (aComm.IsCancel) { return false; }

                //验证列
                _ValidColumns = new List<string> { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID };

                //制作关联参数
                _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                //设置自有数据模型
                ConcurrentDictionary<long, long> _AddParentDic = new ConcurrentDictionary<long, long>();

                //设置任务总数
                _TaskTotalCount = aModel.Indexs.Count * aIds.Count;

                //设置进度
                _TaskCurrentCount = 0;
                _TaskResult = true;

                foreach (var item in aIds)
                {
                    if (!_TaskResult || aComm.IsCancel) { break; }


                    var _ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, item);

                    Parallel.ForEach(source: TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount),
                                     parallelOptions: new ParallelOptions { MaxDegreeOfParallelism = 8 },
                                     body: x =>
                                     {
                                         #region 参数

                                         if (aComm.IsCancel) { return; }

                                         // Linking takes only the chunk and the target key, not
                                         // _ParentGroup, so each pass of the outer loop sends the
                                         // same aModel.Indexs again.
                                         if (!XRLinkedParentsTask(_TargetDBHelper.Conn, x, aKey))
                                             _TaskResult = false;

                                         #endregion
                                     });

                    //修改元数据
                    _TreeStatus.Add(EDataType.SeniorHeaderAtlas, _ParentGroup.UUID);

                    //设置解决重O数据
                    _AddParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                }

                //解决重O问题
                if (EditorConfig.IgnoreRepeatCheck == 0 && _AddParentDic.Count > 0)
                {
                    RepeatValid(_TargetDBHelper.Conn, _AddParentDic.Keys.ToList());
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    _TargetDBHelper.Rollback();
                    return false;
                }

                _TargetDBHelper.Commit();

                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                _TargetDBHelper.Rollback();
                //记录日志
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _TargetDBHelper.ReleaseWriter();
            }

            #endregion
        }

#endif
        /// <summary>
        /// 父块粘贴操作
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aConn">数据库</param>
        /// <param name="aKey">目标DB</param>
        /// <param name="aGridAgent">格子集处理工厂</param>
        /// <param name="aTreeStatus">元数据处理工厂</param>
        /// <param name="aEditType">粘贴操作类型</param>
        /// <param name="aOldGroupUUID">干净粘贴操作，老被复制组的UUID，用于查找老被复制组中子块数据</param>
        /// <param name="aNewPlanUUID">新方案UUID</param>
        /// <param name="aNewPlanID">新方案ID</param>
        /// <param name="aNewGroupUUID">新组UUID</param>
        /// <param name="aNewGroupID">新组ID</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) { return false; }

                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        // Paste works on the caller's connection and factories and opens no
                        // transaction of its own; the caller commits or rolls back both the
                        // database and the factories.
                        return HeadersCopy(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Cut:
                        return HeadersMove(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    default:
                        break;
                }

                // Any paste type other than copy or cut does nothing and counts as success.
                return true;
            }
            catch (Exception ex)
            {
                //记录日志
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 通用的剪贴板父块移动操作(复制及移动专用)
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aConn">数据库</param>
        /// <param name="aKey">目标DB</param>
        /// <param name="aGridAgent">格子集处理工厂</param>
        /// <param name="aTreeStatus">元数据处理工厂</param>
        /// <param name="aOldGroupUUID">老被复制组UUID</param>
        /// <param name="aNewPlanUUID">新方案UUID</param>
        /// <param name="aNewPlanID">新方案ID</param>
        /// <param name="aNewGroupUUID">新方案组UUID</param>
        /// <param name="aNewGroupID">新方案组ID</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HeadersMove(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            #region
            try
            {
                if (aComm.IsCancel) { return false; }
                SqlColumn[] _SelectColumns = new SqlColumn[] {
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, TableName = JW_SeniorHeaderAtlas.TableName },
#if HEADERATLAS_PAGE_COLUMNS
                    // ParentSummaryUUID, PageUUID and ParentGroupUUID are columns no part holds; the move reads none of them.
                    new SqlColumn{ ColumnName = JW_SeniorHeaderAtlas.FN_ParentSummaryUUID, TableName = JW_SeniorHeaderAtlas.TableName },
                    new SqlColumn{ ColumnName = JW_SeniorHeaderAtlas.FN_PageUUID, TableName = JW_SeniorHeaderAtlas.TableName },
#endif
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID, TableName = JW_SeniorHeaderAtlas.TableName },
#if HEADERATLAS_PAGE_COLUMNS
                    new SqlColumn{ ColumnName = JW_SeniorHeaderAtlas.FN_ParentGroupUUID, TableName = JW_SeniorHeaderAtlas.TableName },
#endif
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag, TableName = JW_SeniorHeaderAtlas.TableName }
                };

                string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.LastUpdateTime };

                ConcurrentDictionary<long, long> _AddParentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> _Whers = new List<SqlWhere>();
                SqlWhere _CurrentWhere = mSeniorHeaderAtlas.GetWhereEqual(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID, aOldGroupUUID);
                _Whers.Add(_CurrentWhere);

                // One update command and one delete command are prepared before the loop and
                // reused for every row, with only the parameters changed; this relies on all of
                // them sharing aConn while the reader stays open.
                using (DbCommand _CurrentCmd = mSeniorHeaderAtlas.GetSelectCommand(aConn, _Whers, null, null, _SelectColumns))
                using (DbCommand _UpdateCmd = mSeniorHeaderAtlas.GetUpdateCommand(aConn, 0, _UpdateColumns))
                using (DbCommand _DeleteCmd = mSeniorHeaderAtlas.GetDeleteCommand(aConn, 0))
                using (DbDataReader _CurrentReader = mSeniorHeaderAtlas.ExecuteReader(_CurrentCmd))
                {
                    if (_CurrentReader != null)
                    {
                        while (_CurrentReader.Read())
                        {
                            // A return here gives false without undoing rows already copied; the
                            // caller's transaction must roll them back.
                            if (aComm.IsCancel) { return false; }

                            //查找老数据并反序列化
                            MSeniorHeaderAtlas _CurrentModel = new MSeniorHeaderAtlas();
                            ReaderToModel(_CurrentReader, _CurrentModel, _SelectColumns);

                            // Each copied row gets its own new UUID from the target key; the copy
                            // command takes the old row's UUID as its source, so the old row still
                            // exists after the copy.
                            long _CopyGroupUUID = GuidFactory.GetGuid(aKey);

                            //拷贝数据
                            DbCommand _CopyCmd = mSeniorHeaderAtlas.GetCopyCommand(aConn, _CurrentModel.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _CopyGroupUUID);
                            mSeniorHeaderAtlas.ExecuteNonQuery(_CopyCmd);

                            aGridAgent.Add(EDataType.SeniorHeaderAtlas, aNewGroupUUID, _CopyGroupUUID);
                            aTreeStatus.Add(EDataType.SeniorHeaderAtlas, aNewGroupUUID);

                            _AddParentDic[aNewGroupUUID] = aNewGroupUUID;

                            // A row tagged Add has never been saved outside this editor, so a move
                            // deletes it outright and drops its grid entry. A saved row is kept
                            // and marked Edit, so the move is still recorded as a change to that
                            // row.
                            if (_CurrentModel.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.SeniorHeaderAtlas, _CurrentModel.UUID);
                                mSeniorHeaderAtlas.SetParameter(_DeleteCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, _CurrentModel.UUID);
                                mSeniorHeaderAtlas.ExecuteNonQuery(_DeleteCmd);
                            }
                            else
                            {
                                //记录修改
                                _CurrentModel.Tag = ETagType.Update;
                                //设置最后更新时间
                                _CurrentModel.LastUpdateTime = DateTime.Now;
                                mSeniorHeaderAtlas.SetParameter(_UpdateCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, _CurrentModel.UUID);
                                //设置修改参数
                                mSeniorHeaderAtlas.SetParameter(_UpdateCmd, _CurrentModel, _UpdateColumns);
                                //修改数据
                                mSeniorHeaderAtlas.ExecuteNonQuery(_UpdateCmd);
                            }

                            // Both the source group (which lost rows) and the target group (which
                            // gained rows) are marked in the tree and the duplicate check. For
                            // example, moving three rows from group A to group B leaves the keys A
                            // and B in _AddParentDic, each only once.
                            aTreeStatus.Add(EDataType.SeniorHeaderAtlas, _CurrentModel.GroupUUID);

                            _AddParentDic[_CurrentModel.GroupUUID] = _CurrentModel.GroupUUID;
                        }
                    }
                }

                // Skipping the duplicate check when cancelled is safe only because the caller is
                // expected to roll back on false.
                if (aComm.IsCancel) { return false; }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _AddParentDic.Count > 0)
                {
                    RepeatValid(aConn, _AddParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                //记录日志
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            #endregion
        }

        /// <summary>
        /// 通用的剪贴板父块复制操作(复制及移动专用)
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aConn">数据库</param>
        /// <param name="aKey">目标DB</param>
        /// <param name="aGridAgent">格子集处理工厂</param>
        /// <param name="aTreeStatus">元数据处理工厂</param>
        /// <param name="aOldGroupUUID">老被复制组UUID</param>
        /// <param name="aNewPlanUUID">新方案UUID</param>
        /// <param name="aNewPlanID">新方案ID</param>
        /// <param name="aNewGroupUUID">新方案组UUID</param>
        /// <param name="aNewGroupID">新方案组ID</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HeadersCopy(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            #region
            try
            {
                if (aComm.IsCancel) { return false; }
                // A plain copy reads only the UUID, since the copy command copies the rest of the
                // row inside the database and the source row is left unchanged.
                SqlColumn[] _SelectColumns = new SqlColumn[] {
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, TableName = JW_SeniorHeaderAtlas.TableName }
                };

                ConcurrentDictionary<long, long> _AddParentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> _Whers = new List<SqlWhere>();
                SqlWhere _CurrentWhere = mSeniorHeaderAtlas.GetWhereEqual(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID, aOldGroupUUID);
                _Whers.Add(_CurrentWhere);

                using (DbCommand _CurrentCmd = mSeniorHeaderAtlas.GetSelectCommand(aConn, _Whers, null, null, _SelectColumns))
                using (DbDataReader _CurrentReader = mSeniorHeaderAtlas.ExecuteReader(_CurrentCmd))
                {
                    if (_CurrentReader != null)
                    {
                        while (_CurrentReader.Read())
                        {
                            if (aComm.IsCancel) { return false; }

                            //查找老数据并反序列化
                            MSeniorHeaderAtlas _CurrentModel = new MSeniorHeaderAtlas();
                            ReaderToModel(_CurrentReader, _CurrentModel, _SelectColumns);

                            long _CopyGroupUUID = GuidFactory.GetGuid(aKey);

                            //拷贝数据
                            DbCommand _CopyCmd = mSeniorHeaderAtlas.GetCopyCommand(aConn, _CurrentModel.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _CopyGroupUUID);
                            mSeniorHeaderAtlas.ExecuteNonQuery(_CopyCmd);

                            aGridAgent.Add(EDataType.SeniorHeaderAtlas, aNewGroupUUID, _CopyGroupUUID);
                            aTreeStatus.Add(EDataType.SeniorHeaderAtlas, aNewGroupUUID);

                            // Only the target group is marked for the duplicate check, because a
                            // copy leaves the source group unchanged.
                            _AddParentDic[aNewGroupUUID] = aNewGroupUUID;
                        }
                    }
                }

                if (aComm.IsCancel) { return false; }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _AddParentDic.Count > 0)
                {
                    RepeatValid(aConn, _AddParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                //记录日志
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            #endregion
        }
    }
}
