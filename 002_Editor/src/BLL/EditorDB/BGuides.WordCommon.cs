using Editor.Domain.Common;
using Editor.Domain.Config;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using App.Logging;


namespace Editor.BLL.EditorDB
{
public partial class BGuides
{ 
#region WordCommon
        // WordCommon is written for another product's word tables (ProBo.ChDataWord MODDATE/MODATETIME/UPDATED/UPDATEB
        // columns, SqlTbN.UNTR_DATA_WORD/META_DATA_WORD, DBKey.TableKind, Domain.Sql.SqlColumn.ValueUpdateColumn,
        // IndexAndInfo, GridIndexFactory.AppendRecoveryInit): no part holds these; nothing in the first commit calls
        // BGuides.WordCommon.
#if GUIDES_DATA_WORD_COMMON
    
        /// <summary>
        /// Applies one edit to all selected records as a single transaction. Any exception rolls
        /// back and returns false. The writer is always released.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            Factory.GridIndexFactory _GridAgent = new Factory.GridIndexFactory(aKey);
            Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }

                List<string> _UpdateColumns = new List<string>() 
                { ProBo.ChDataWord.MODDATE, ProBo.ChDataWord.MODATETIME, ProBo.ChDataWord.UPDATED  };
                bool _NeedRepeat = NeedRepeat(aData.Coloums);
                // The backup column is written whenever a repeat check or a backup is wanted, so
                // the same condition gates the repeat check after the loop.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    _UpdateColumns.Add(ProBo.ChDataWord.UPDATEB);
                }
                _UpdateColumns.AddRange(aData.Coloums);

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                DateTime _UpdateTime = DateTime.Now;
                _TaskTotalCount = aSelectedUuid.Count; _TaskCurrentCount = 0;
                _TaskResult = true;
                IEnumerable<List<long>> _AllSubList = Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                Parallel.ForEach(_AllSubList, aSet => {

                        #region 多线程处理
                    foreach (long aUuid in aSet)
                    {
                        // A cancel only stops this worker's sublist. Other workers stop at their
                        // own next check, and the shared failed flag makes the final step roll
                        // back.
                        if (aComm.IsCancel) { _TaskResult = false; break; }

                        // Each record gets its own recovery id, so backups of different records
                        // are never grouped.
                        Guid aRecoveryGuid = Guid.NewGuid();
                            #region 是否更改

                        bool _IsChange = false;
                            #endregion
                        switch (aKey.TableKind)
                        {
                            case SqlTbN.UNTR_DATA_WORD:
                                _IsChange = Domain.Sql.SqlColumn.ValueUpdateColumn(_UpdateColumns, aData.Coloums, aUuid, _NeedRepeat, _UpdateTime,
                                aData.NeedBackup, aRecoveryGuid, _DBHelper.Conn, aKey);
                                break;
                        
                            case SqlTbN.META_DATA_WORD:
                                _IsChange = Domain.Sql.SqlColumn.ValueUpdateColumn(_UpdateColumns, aData.Coloums, aUuid, _NeedRepeat, _UpdateTime,
                                aData.NeedBackup, aRecoveryGuid, _DBHelper.Conn, aKey);
                                break;

                            default:
                                break;
                        }
                        

                        if (_IsChange)
                        {
                            // Keyed by uuid, so a record listed twice in the selection is
                            // repeat-checked only once.
                            _ParentDic.AddOrUpdate(aUuid, aUuid, (k, v) => aUuid);
                            if (aData.NeedBackup)
                            {
                                IndexAndInfo _IndexInfo = new IndexAndInfo();
                                _IndexInfo.TableKind = aKey.TableKind;
                                _GridAgent.AppendRecoveryInit(aUuid, EditType.传统修改, new List<IndexAndInfo>() { _IndexInfo }, _UpdateTime);
                            }
                        }

                        // Counted for every record, changed or not and on either table kind, so
                        // progress always reaches the total unless the loop is cancelled.
                        Interlocked.Increment(ref _TaskCurrentCount);
                    }
                    #endregion

                });

                if (_NeedRepeat || aData.NeedBackup)
                {
                    // Runs only when something changed and the check is not switched off in
                    // config. It runs before commit, so its failure lands in the catch and rolls
                    // back.
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    {
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }
                // Checked after the parallel loop so a cancel raised during the loop or during the
                // repeat check still rolls back every row written in this transaction.
                if (aComm.IsCancel || !_TaskResult) { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                _DBHelper.Commit();
                // Recovery entries are committed only after the data commit, so a rolled-back edit
                // leaves no undo entry.
                if (aData.NeedBackup) { _GridAgent.Commit(); }
                _TreeStatus.Commit();
                _EditResult.Result = true; return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false; return _EditResult;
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
