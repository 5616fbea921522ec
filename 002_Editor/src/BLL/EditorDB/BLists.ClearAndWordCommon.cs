using App.Logging;
using CsvHelper;
using CsvHelper.Configuration;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
#if BLISTS_WORD_COMMON_VERSIONED // another product's model: Version/UpdateType/PUuid/OriginalData columns, UpdateData, FieldUpdate, GridIndex, ProtoSerializerHelper, DBHelper.Select<T>
        /// <summary>
        /// Applies the per-column edit modes to every selected record in one transaction. The
        /// result is true only when every record was written, the repeat check did not throw and
        /// the task was not cancelled.
        /// </summary>
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            //构造任务结果对象
            AdvEditResult _EditResult = new AdvEditResult();

            //构造数据工厂
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens before the try block, so every exit path, including the early
            // cancel return, reaches the finally block that releases the writer.
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                //判断开始或是暂停状态
                if (aComm.IsCancel)
                {
                    // Cancellation is seen before any row is read, so nothing is written and the
                    // result is false.
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //要处理的列
                List<string> _UpdateColumns = new List<string>
                {
                    "Version",
                    "UpdateTime",
                    "UpdateType",
                };
                //原始重复判断和备份处理
                bool _NeedRepeat = NeedRepeat(aData.Coloums);
                // This same condition decides whether OriginalData is written, whether the parent
                // is recorded and whether the repeat check runs. All four places must stay in
                // step, or a column is written without being in the update list.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    // OriginalData has to be in the update list, or the serialized snapshot set on
                    // each record would not be saved.
                    _UpdateColumns.Add("OriginalData");
                }
                //要处理的列
                _UpdateColumns.AddRange(aData.Coloums);

                //定义一个本次编辑影响到的URL级父节点集合（用于重复判断）
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                //设置本次编辑UpdateTime
                DateTime? _UpdateTime = DateTime.Now;

                //统计参数
                int _TaskTotalCount = aSelectedUuid.Count;
                // The progress counter is only incremented with Interlocked because partitions run
                // concurrently. It counts records started, not records finished.
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                //进入并行根节点层级循环
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), cut =>
                {
                    // Each chunk holds at most EditorConfig.TaskCount Uuids, which are joined as
                    // plain numbers. For example, the chunk {5, 9, 12} gives "IN (5,9,12)". All
                    // partitions share one _DBHelper and so one transaction.
                    List<JW_Lists> records = _DBHelper.Select<JW_Lists>(string.Format("SELECT * FROM JW_Lists WHERE Uuid IN ({0})", string.Join(",", cut)));
                    foreach (JW_Lists record in records)
                    {
                        //判断开始或是暂停状态
                        if(aComm.IsCancel)
                        {
                            // _TaskResult is shared by all partitions. Clearing it on cancel makes
                            // the other partitions stop at their next record and sends the run to
                            // the rollback below.
                            _TaskResult = false;
                            break;
                        }

                        //如果编辑失败，立即终止整个编辑
                        if(!_TaskResult)
                        {
                            // Another partition has already cleared the flag, so this one stops as
                            // well instead of writing more rows into a transaction that will be
                            // rolled back.
                            break;
                        }

                        //统计参数+1
                        Interlocked.Increment(ref _TaskCurrentCount);

                        //生成UpdateData
                        UpdateData _UpdateData = new UpdateData
                        {
                            OriginalData = new OriginalData
                            {
                                Version = record.Version,
                                UpdateTime = (DateTime)record.UpdateTime,
                                UpdateType = record.UpdateType
                            }
                        };
                        FieldUpdate _FieldUpdate = new FieldUpdate();

                        //生成有效的UpdateMode
                        for (int i = 0; i < aData.Coloums.Count; i++)
                        {
                            // Coloums and Modes are read by the same index, so Modes needs at
                            // least as many entries as Coloums. _FieldUpdate is reused for each
                            // column, and a value is written only when the mode is valid for this
                            // record.
                            if (UpdateModeValid(record, aData.Coloums[i], aData.Modes[i], ref _UpdateData, ref _FieldUpdate))
                            {
                                // EditResult holds the value produced for this column by the mode
                                // check just above.
                                record.SetValue(aData.Coloums[i], _FieldUpdate.EditResult);
                            }
                        }

                        //判断是否备份原始数据
                        if (_NeedRepeat || aData.NeedBackup)
                        {
                            // The snapshot was taken before Version, UpdateTime and UpdateType are
                            // overwritten below, so it holds the pre-edit values.
                            record.OriginalData = new ProtoSerializerHelper<string>().Serialize(_UpdateData.OriginalData);
                        }

                        //更新Version
                        record.Version = aData.Version;
                        //防止用户修改更新时间（中文字段父节点，版本号取节点的）
                        record.UpdateTime = _UpdateTime;
                        //防止用户修改跟新类型（中文字段父节点，类型取URL的）
                        record.UpdateType = (int)EditSourceType.BatchEditDB;

                        //更新数据
                        _DBHelper.Update(record, _UpdateColumns.ToArray());

                        //记录更改的曲库根节点
                        if(_NeedRepeat || aData.NeedBackup)
                        {
                            // The dictionary is used as a concurrent set of parent Uuids. A parent
                            // that is already present is ignored, and the value 0 is never read.
                            _ParentDic.TryAdd(record.PUuid, 0);
                        }

                        //日志记录
                        BLLLogs.EditLog(_DBHelper.Conn, record.Uuid, EditSourceNameHelper.GetName(EditSourceType.BatchEditDB));

                        //日志记录(以备份还原为名目)
                        if (aData.NeedBackup)
                        {
                            //生成索引
                            GridIndex _Clistitem = new GridIndex
                            {
                                MainType = _UpdateData.OriginalData.Version,
                                Uuid = record.Uuid,
                                WordEditData = new ProtoSerializerHelper<string>().Serialize(_UpdateData.OriginalData),
                                EditColumn = "OriginalData",
                                EditTime = _UpdateData.OriginalData.UpdateTime,
                                EditSource = _UpdateData.OriginalData.UpdateType,
                                UndoEditData = new ProtoSerializerHelper<string>().Serialize("")
                            };

                            // One backup entry is written per record. It carries the pre-edit
                            // version, time and type, and its undo data is an empty string.
                            _GridAgent.Write(ProtoSerializerHelper<GridIndex>.Instance().Serialize(_Clistitem));
                        }
                    }
                });

                //原始重复判断
                if (_NeedRepeat || aData.NeedBackup)
                {
                    //原始重复判断
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    {
                        // The repeat check runs inside the open transaction before the commit
                        // decision, so it sees this batch's uncommitted rows. An exception here
                        // rolls everything back.
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }

                //编辑取消判断
                if (aComm.IsCancel || !_TaskResult)
                {
                    // On cancel, every row updated so far is undone, and neither the grid log nor
                    // the tree status is committed.
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //数据库事务提交
                _DBHelper.Commit();

                //备份日志
                if (aData.NeedBackup)
                {
                    // The backup log is committed only after the database commit, so entries for a
                    // rolled-back edit are never committed.
                    _GridAgent.Commit();
                }

                //树编辑状态
                _TreeStatus.Commit();

                //返回结果
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // An exception from any partition, including the cast of a null UpdateTime in the
                // snapshot, surfaces from Parallel.ForEach and rolls back the whole batch. The
                // grid log and tree status are then never committed.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }

            finally
            {
                // The writer is released on every path: commit, rollback, early return or
                // exception.
                _DBHelper.ReleaseWriter();
            }
        }

#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ClearListFields(MLists aList, WordDeleteEditModel anInfo)
        {
            // Returns true only if at least one listed column held a non-empty value and was
            // cleared. Null and "" are both treated as empty, so a null field stays null and does
            // not count as an update.
            bool isUpdated = false;
            try
            {
                // If aList is not a JW_Lists, record is null and the first matching column throws.
                // That exception is caught below, and the method returns false.
                JW_Lists record = aList as JW_Lists;
                foreach (var item in anInfo.Coloums)
                {
                    // Column names are matched exactly and case-sensitively. Names not listed here
                    // are ignored without error.
                    switch (item)
                    {
                        case "Title1":
                            if (!String.IsNullOrEmpty(record.Title1))
                            {
                                record.Title1 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Title2":
                            if (!String.IsNullOrEmpty(record.Title2))
                            {
                                record.Title2 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Title3":
                            if (!String.IsNullOrEmpty(record.Title3))
                            {
                                record.Title3 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Title4":
                            if (!String.IsNullOrEmpty(record.Title4))
                            {
                                record.Title4 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Title5":
                            if (!String.IsNullOrEmpty(record.Title5))
                            {
                                record.Title5 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Title6":
                            if (!String.IsNullOrEmpty(record.Title6))
                            {
                                record.Title6 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Description1":
                            if (!String.IsNullOrEmpty(record.Description1))
                            {
                                record.Description1 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Description2":
                            if (!String.IsNullOrEmpty(record.Description2))
                            {
                                record.Description2 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Description3":
                            if (!String.IsNullOrEmpty(record.Description3))
                            {
                                record.Description3 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Description4":
                            if (!String.IsNullOrEmpty(record.Description4))
                            {
                                record.Description4 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Description5":
                            if (!String.IsNullOrEmpty(record.Description5))
                            {
                                record.Description5 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Description6":
                            if (!String.IsNullOrEmpty(record.Description6))
                            {
                                record.Description6 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Text1":
                            if (!String.IsNullOrEmpty(record.Text1))
                            {
                                record.Text1 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Text2":
                            if (!String.IsNullOrEmpty(record.Text2))
                            {
                                record.Text2 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Text3":
                            if (!String.IsNullOrEmpty(record.Text3))
                            {
                                record.Text3 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Text4":
                            if (!String.IsNullOrEmpty(record.Text4))
                            {
                                record.Text4 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Text5":
                            if (!String.IsNullOrEmpty(record.Text5))
                            {
                                record.Text5 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Text6":
                            if (!String.IsNullOrEmpty(record.Text6))
                            {
                                record.Text6 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Url1":
                            if (!String.IsNullOrEmpty(record.Url1))
                            {
                                record.Url1 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Url2":
                            if (!String.IsNullOrEmpty(record.Url2))
                            {
                                record.Url2 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Url3":
                            if (!String.IsNullOrEmpty(record.Url3))
                            {
                                record.Url3 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Url4":
                            if (!String.IsNullOrEmpty(record.Url4))
                            {
                                record.Url4 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Url5":
                            if (!String.IsNullOrEmpty(record.Url5))
                            {
                                record.Url5 = "";
                                isUpdated = true;
                            }
                            break;
                        case "Url6":
                            if (!String.IsNullOrEmpty(record.Url6))
                            {
                                record.Url6 = "";
                                isUpdated = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed. Columns cleared before the failure stay
                // cleared, and the return value still reports them.
                LogContext.GetLogger().Print.Error(e);
            }
            return isUpdated;
        }

    }
}
