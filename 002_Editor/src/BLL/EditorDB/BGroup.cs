/*
 * Applies bulk edits to group rows selected by UUID and writes each changed row back to the
 * database as soon as it is computed. Both overloads split the ID list into batches and run up to
 * five batches in parallel. Each batch reads its rows, recomputes fields, merges validation errors
 * into the row's LocalStatus JSON, changes a Default tag to Update, and executes an update or
 * insert. The batches share a failure flag, the caller's cancel flag, a progress counter reported
 * through aComm, and the success counter in _EditResult. The first overload handles general column
 * edits, with optional backup copies and tree/grid registration; the second only recalculates
 * Price.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.SQL.Enum;
namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Group:子计划业务逻辑
    /// </summary>
    public partial class BGroup
    {
        /// <summary>
        /// 指定ID数据进行阅读编辑处理
        /// </summary>
        /// <param name="taskUuid">任务ID编号</param>
        public void ReadEditAdv1By(List<long> taskUuid, TaskCommand aComm, WordCommonEditModel aData, Factory.DBHelper _DBHelper, DBKey aKey, Factory.GridIndexFactory _GridAgent, Factory.TreeNodeFactory _TreeAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            // An empty list returns before any database work, so no progress is reported and
            // SuccessCount is unchanged.
            if (taskUuid.Count == 0)
            {
                return;
            }
            try
            {
                // Every parallel batch shares this flag. A batch that throws sets it to false, and
                // the other batches stop at their next batch start or next row; rows already
                // written stay written.
                bool _TaskResult = true;
                

                if (taskUuid.Count == 0)
                {
                    return;
                }
                
                //更新需要包含tag
                List<string> _UpdateColumns = new List<string>(aData.Coloums);
                if (!_UpdateColumns.Contains(nameof(MGroup.Tag)))
                {
                    _UpdateColumns.Add(nameof(MGroup.Tag));
                }

                //本次统一更新时间
                DateTime _UpdateTime = DateTime.Now;
                // Progress counts rows read, not IDs requested. With 25 IDs of which 3 have no
                // row, progress stops at 22 of 25.
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = taskUuid.Count;

                // PlanUUID is both key and value, so each parent plan is recorded once however
                // many of its groups are edited. The concurrent dictionary lets the parallel
                // batches write to it.
                System.Collections.Concurrent.ConcurrentDictionary<long , long> _ParentDic = new ConcurrentDictionary<long, long>();
                //检测本数据是否有处理的数据，子计划是联动查询状态表，如果任务管理页面没有指定子计划类型，则频繁更新状态表无意义
                bool _NeedRepeat = DBRepeatAdvDAL.AnyTag16(_DBHelper.Conn, aData.RepeatCheckRange, EDataType.Group);
                
                //将任务进行10批一组进行并行异步处理
                ParallelOptions options = new()
                {
                    MaxDegreeOfParallelism = 5
                };
                // Each call of the lambda receives one batch, and its parameter hides the outer
                // taskUuid, so the WHERE clause below covers only that batch's IDs.
                Parallel.ForEach(taskUuid.ToBatch(10), options, (taskUuid) =>
                {
                    try
                    {
                        //判断是否中断操作
                        if (!_TaskResult)
                        {
                            return;
                        }

                        if (aComm.IsCancel)
                        {
                            return;
                        }

                        List<SqlWhere> _Wheres = new List<SqlWhere>();
                        SqlWhere _Where01 = GroupDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        _Wheres.Add(_Where01);
                                                
                        //测试机器有将近1000万数据，一次性批量计算容易内存不够，需要分批并行处理，经过千万测试，使用默认方式就很快了，不用特殊处理

                        DbCommand _UpdateCommand;
                        // Backup mode adds a new row built from the whole model, so it uses the
                        // insert command; otherwise only _UpdateColumns are written to the
                        // existing row.
                        if (aData.NeedBackup)
                        {
                            _UpdateCommand = GroupDal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            _UpdateCommand = GroupDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }
                        // Commands are built per batch, so parameters bound for one row never mix
                        // with another batch's rows; the select passes no column list, matching
                        // the null column list given to ReaderToModel below.
                        DbCommand _SelectCommand = GroupDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, null);
                        DbCommand _DefaultTagCommand = GroupDal.GetDefaultTagCommand(_DBHelper.Conn, 0);
                        using (_SelectCommand)
                        using (_DefaultTagCommand)
                        using (DbDataReader _DataReader = GroupDal.ExecuteReader(_SelectCommand))
                        {
                            // A null reader counts as no rows, and the batch ends without progress
                            // or error.
                            if (_DataReader != null)
                            {
                                while (_DataReader.Read())
                                {

                                    //注：重要！！！！！
                                    if (!_TaskResult)
                                    {
                                        // Returning here ends only this batch; the using block
                                        // still disposes the reader.
                                        return;
                                    }

                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    MGroup _Model = new MGroup();
                                    ReaderToModel(_DataReader, _Model, null);
                                    //匹配计算接口 GetGroupSelectCommand方法的 selectWhere的序列号where匹配通过
                                    if (!CheckMatchAdv(_Model, aData))
                                    {
                                        // Rows that CheckMatchAdv rejects stay unchanged in the
                                        // database but still advance progress; they do not add to
                                        // SuccessCount.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);//注：重要！！！！！进度加1
                                        continue;
                                    }

                                    //设置备份字段
                                    if (aData.NeedBackup)
                                    {
                                        // In backup mode the row is prepared as a new copy through
                                        // SetAddDefault and UpdateBak; the shared _UpdateTime is
                                        // assigned only in the update branch.
                                        SetAddDefault(aKey, _Model);
                                        if (_NeedRepeat)
                                        {
                                            UpdateRepeat(_Model);
                                        }
                                        UpdateBak(_Model);
                                    }
                                    else
                                    {
                                        _Model.LastUpdateTime = _UpdateTime;
                                        if (_NeedRepeat)
                                        {
                                            UpdateRepeat(_Model);
                                        }
                                    }

                                    //generate do check and update tag
                                    List<ValidResult> _Validate = ToValid(aKey, _Model, aData.Coloums, true);

                                    //添加计算处理后的本地错误状态
                                    List<LocalStatusModel> _ErrorColumn = null;
                                    // Validation results for the edited columns become LocalStatus
                                    // entries of ColumnName and ErrorCode; a null or empty result
                                    // leaves _ErrorColumn null.
                                    if (_Validate != null && _Validate.Count > 0)
                                    {
                                        _ErrorColumn = new List<LocalStatusModel>();
                                        foreach (ValidResult _ErrorItem in _Validate)
                                        {
                                            var _NewItem = new LocalStatusModel();
                                            _NewItem.ColumnName = _ErrorItem.ColumnName;
                                            _NewItem.ErrorCode = _ErrorItem.ErrorCode;
                                            _ErrorColumn.Add(_NewItem);
                                        }
                                    }
                                    //原始本地错误状态列
                                    var _OldColumns = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                    //有错误就覆盖老的错误，没错误就清理老的匹配字段
                                    if (_ErrorColumn != null && _ErrorColumn.Count > 0)
                                    {
                                        // Merge example: the old LocalStatus has entries for Name
                                        // and Price, the edit covers Name, and validation flags
                                        // Name. The old Name entry is removed and the new one
                                        // added, giving Price plus the new Name. With no errors,
                                        // only the Name entry is dropped and Price remains.
                                        if (_OldColumns == null)
                                        {
                                            _OldColumns = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _OldColumns.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        _OldColumns.AddRange(_ErrorColumn);
                                    }
                                    else
                                    {
                                        _OldColumns?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }

                                    // An empty list is stored as an empty string rather than a
                                    // serialized empty array, so rows without errors have a blank
                                    // LocalStatus.
                                    if (_OldColumns == null || _OldColumns.Count == 0)
                                    {
                                        _Model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _Model.LocalStatus = JsonHelper.SerializeObject(_OldColumns);
                                    }

                                    //tag未设置时设置为Have
                                    if (_Model.Tag == ETagType.Default)
                                    {
                                        // Only Default becomes Update; any other tag already on
                                        // the row is kept.
                                        _Model.Tag = ETagType.Update;
                                    }
                                    //只有重复、备份 才标记父级刷新 其他更新不需要
                                    if (_NeedRepeat || aData.NeedBackup)
                                    {
                                        _ParentDic[_Model.PlanUUID] = _Model.PlanUUID;
                                    }

                                    //立即执行操作，避免处于大事务状态中
                                    //非备份数据仅更新编辑列+tag
                                    if (aData.NeedBackup)
                                    {
                                        // The same insert command object is reused for every row
                                        // of the batch, with all model fields rebound before each
                                        // execute.
                                        GroupDal.SetParameter(_UpdateCommand, _Model);
                                        GroupDal.ExecuteNonQuery(_UpdateCommand);
                                    }
                                    else
                                    {
                                        // UUID is bound separately as the row key, then the
                                        // columns in _UpdateColumns; each row goes to the database
                                        // in its own statement.
                                        GroupDal.SetParameter(_UpdateCommand, "UUID", _Model.UUID);
                                        GroupDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                                        GroupDal.ExecuteNonQuery(_UpdateCommand);

                                        // When IgnoreTagCheck is 0, the default-tag command also
                                        // runs for this UUID after the update; any other value
                                        // skips it.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            GroupDal.SetParameter(_DefaultTagCommand, "UUID", _Model.UUID);
                                            GroupDal.ExecuteNonQuery(_DefaultTagCommand);
                                        }

                                    }
                                    if (aData.NeedBackup)
                                    {
                                        // New backup rows are registered in the grid and tree
                                        // under their parent plan. A plain edit touches the tree
                                        // only when Name was among the edited columns, to refresh
                                        // the displayed name.
                                        _GridAgent.Add(EDataType.Group, _Model.PlanUUID, _Model.UUID);
                                        _TreeAgent.Add(EDataType.Group, _Model.PlanUUID, _Model.UUID, 0L, _Model.Name, _Model.Pause);
                                    }
                                    else if (aData.Coloums.Contains("Name"))
                                    {
                                        _TreeAgent.UpdateName(_Model.UUID, _Model.Name);
                                    }
                                    _TreeStatus.Add(EDataType.Group, _Model.PlanUUID);//这里会重复添加，需要底层有过滤
                                    //注：重要！！！！！
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);//注：重要！！！！！进度加1
                                    // SuccessCount rises only for rows that were written, while
                                    // progress also counts rejected rows.
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        // The exception is logged and not rethrown, so Parallel.ForEach finishes
                        // normally and the caller sees the failure only through the log and a
                        // lower SuccessCount.
                        _TaskResult = false;
                    }
                });
                
                if (!_TaskResult)
                {
                    return;
                }

            }
            catch (Exception e)
            {
                // Catches errors raised outside the batches, such as building the column list or
                // the repeat check; they are logged and not rethrown.
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// 指定ID数据进行阅读编辑处理
        /// </summary>
        /// <param name="taskUuid">任务ID编号</param>
        public void ReadEditAdv1By(List<long> taskUuid, TaskCommand aComm, Factory.DBHelper _DBHelper, PriceEditModel aData, Factory.TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            // Recalculates Price for the given groups, validates it, and stores it with
            // LocalStatus, Tag and LastUpdateTime. There is no backup, repeat handling, match
            // filter or tree/grid registration.
            if (taskUuid.Count == 0)
            {
                return;
            }
            try
            {
                bool _TaskResult = true;
                if (taskUuid.Count == 0)
                {
                    return;
                }
                // Only these columns are read; the model's other fields keep their defaults.
                var _SelectColumns = new List<SqlColumn>()
                {
                    SqlColumn.Tag, SqlColumn.PlanUUID, SqlColumn.UUID, SqlColumn.Price, SqlColumn.LocalStatus
                };
                //更新需要包含tag
                var _UpdateColumns = new[] {nameof(MGroup.Price), nameof(MGroup.LocalStatus), nameof(MGroup.Tag), nameof(MGroup.LastUpdateTime)};
                //本次统一更新时间
                DateTime _UpdateTime = DateTime.Now;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = taskUuid.Count;
                
                //将任务进行10批一组进行并行异步处理
                ParallelOptions options = new()
                {
                    MaxDegreeOfParallelism = 5
                };
                // As in the general edit, the lambda's batch hides the outer list, and the shared
                // _TaskResult and aComm.IsCancel are checked before each batch and each row.
                Parallel.ForEach(taskUuid.ToBatch(10), options, (taskUuid) =>
                {
                    try
                    {
                        //判断是否中断操作
                        if (!_TaskResult)
                        {
                            return;
                        }

                        if (aComm.IsCancel)
                        {
                            return;
                        }

                        List<SqlWhere> _Wheres = new List<SqlWhere>();
                        SqlWhere _Where01 = GroupDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        _Wheres.Add(_Where01);
                        
                        //测试机器有将近1000万数据，一次性批量计算容易内存不够，需要分批并行处理，经过千万测试，使用默认方式就很快了，不用特殊处理

                        DbCommand _UpdateCommand = GroupDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns);

                        // The update writes only Price, LocalStatus, Tag and LastUpdateTime, so
                        // the default values of unread fields never reach the table. Adding a
                        // column to _UpdateColumns without also selecting it would write its
                        // default.
                        DbCommand _SelectCommand = GroupDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns.ToArray());
                        DbCommand _DefaultTagCommand = GroupDal.GetDefaultTagCommand(_DBHelper.Conn, 0);
                        using (_SelectCommand)
                        using (_UpdateCommand)
                        using (_DefaultTagCommand)
                        using (DbDataReader _DataReader = GroupDal.ExecuteReader(_SelectCommand))
                        {
                            if (_DataReader != null)
                            {
                                while (_DataReader.Read())
                                {

                                    //注：重要！！！！！
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }

                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    MGroup _Model = new MGroup();
                                    // PlanUUID is read so the tree status can be flagged per
                                    // parent plan; Tag and LocalStatus are read so they can be
                                    // merged rather than overwritten.
                                    ReaderToModel(_DataReader, _Model, _SelectColumns.ToArray());
                                    //匹配计算接口
                                    _Model.Price = PriceEditHelper.GetPrice(_Model.Price, aData);

                                    //generate validColumn check and update tag
                                    string _ValidColumn = nameof(MGroup.Price);
                                    //错误处理
                                    var _Validate = GroupPriceValidate.Validate(_Model.Price);
                                    LocalStatusModel _ErrorColumn = null;
                                    // Only the Price column is validated; a failing result becomes
                                    // a single LocalStatus entry carrying the validator's
                                    // ErrorCode.
                                    if (_Validate.IsError)
                                    {
                                        _ErrorColumn = new LocalStatusModel();
                                        _ErrorColumn.ColumnName = _ValidColumn;
                                        _ErrorColumn.ErrorCode = _Validate.ErrorCode;
                                    }


                                    //原始本地错误状态列
                                    var _OldColumns = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                    if (_ErrorColumn != null)
                                    {
                                        if (_OldColumns == null)
                                        {
                                            _OldColumns = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            // Merge example: the old LocalStatus holds Name and
                                            // Price entries. A new Price error replaces the Price
                                            // entry, giving Name plus the new Price; a valid price
                                            // drops the Price entry and leaves Name alone. Errors
                                            // on other columns are never touched.
                                            _OldColumns.RemoveAll(e => e.ColumnName == _ValidColumn);
                                        }
                                        _OldColumns.Add(_ErrorColumn);
                                    }
                                    else
                                    {
                                        _OldColumns?.RemoveAll(e => e.ColumnName == _ValidColumn);
                                    }

                                    //错误状态列完成计算，如果没匹配到就清空状态列
                                    if (_OldColumns == null || _OldColumns.Count == 0)
                                    {
                                        // When no errors remain, the column is cleared to an empty
                                        // string.
                                        _Model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _Model.LocalStatus = JsonHelper.SerializeObject(_OldColumns);
                                    }

                                    //tag未设置时设置为Have
                                    if (_Model.Tag == ETagType.Default)
                                    {
                                        _Model.Tag = ETagType.Update;
                                    }
                                    //更新统一时间
                                    _Model.LastUpdateTime = _UpdateTime;

                                    //立即执行操作，避免处于大事务状态中
                                    //非备份数据仅更新编辑列+tag
                                    {
                                        // Every row read runs an update here, whether or not its
                                        // price changed, so LastUpdateTime moves for all of them.
                                        GroupDal.SetParameter(_UpdateCommand, "UUID", _Model.UUID);
                                        GroupDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                        GroupDal.ExecuteNonQuery(_UpdateCommand);

                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            GroupDal.SetParameter(_DefaultTagCommand, "UUID", _Model.UUID);
                                            GroupDal.ExecuteNonQuery(_DefaultTagCommand);
                                        }

                                    }
                                    _TreeStatus.Add(EDataType.Group, _Model.PlanUUID);//这里会重复添加，需要底层有过滤
                                    //注：重要！！！！！
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);//注：重要！！！！！进度加1
                                    // Every row read counts as a success, since this overload has
                                    // no match filter like the general edit.
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        // As in the general edit, the error is logged, the other batches stop at
                        // their next check, and the method returns normally.
                        _TaskResult = false;
                    }
                });
                
                if (!_TaskResult)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                // Errors outside the batches are logged and not rethrown, so the caller gets no
                // exception.
                LogContext.GetLogger().Print.Error(e);
            }
        }
    }
}
