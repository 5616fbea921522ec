using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
using Editor.DalInterface.EditorDB;

namespace Editor.BLL.EditorDB
{

    /// <summary>
    /// 列表操作业务模型
    /// </summary>
    public partial class BSeniorNavigationSupremacy
    {
        #region 批量修改
#if NAVIGATIONSUPREMACY_USER_PARAMETER // AddTrackPara/DelTrackPara and their row steps write LastUpdateUserName/LastUpdateUserUUID/Parameter (DBKey.UserName/UserUUID) through TaskMessagePackage and EditorHelper.TrackParaOperating/CalTrackURL: columns and helpers no part holds; the written AddTrackPara/DelTrackPara (BSeniorNavigationSupremacy.TrackPara) stand in

        /// <summary>
        /// 记录追踪参数运算
        /// </summary>
        /// <param name="aCommand">任务控制</param>
        /// <param name="aKey">数据库</param>
        /// <param name="aUUIDs">数据唯一标识列表</param>
        /// <returns>返回运算后的结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // An early cancel returns without an explicit rollback; the finally block still
                // releases the writer.
                if (aCommand.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl1, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl2, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateUserName, TableName = JW_SeniorNavigationSupremacy.TableName }
                };
                string[] _UpdateColumn = new string[]
                {
                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl1
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl2
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateUserName
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Parameter
                };
                List<string> _ValidColumns = new List<string>
                {
                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl1
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl2
                };
                // Takes the first allowed PC domain for this database as the default URL passed to
                // each row's URL calculation; an empty domain list makes this throw, and the catch
                // below rolls back.
                string _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // The tracking parameter string is built once from the configured format and the
                // database key, and the same value is written to every row.
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                // One timestamp is taken for the whole run so that every row updated in this call
                // carries the same last update time.
                DateTime _UpdateTime = DateTime.Now;
                //多线程处理
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // IDs are split into batches of EditorConfig.TaskCount, and each batch runs one
                // IN-style select and reuses one update command for all its rows. All batches
                // share the single connection and transaction held by _DBHelper, so they run
                // one at a time.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions
                {
                    MaxDegreeOfParallelism = 1//处理器使用度
                }, (_BatchUUIDs) =>
                {
                    // Batches that start after a cancel or after another batch has failed return
                    // at once, but a batch already inside its read loop keeps going until its own
                    // update fails.
                    if (aCommand.IsCancel || _TaskResult == false)
                    {
                        return;
                    }
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    _Where.Add(SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _BatchUUIDs));
                    using (DbCommand _SelectCommand = SeniorNavigationSupremacy.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumn))
                    using (DbCommand _UpdateCommand = SeniorNavigationSupremacy.GetUpdateCommand(_DBHelper.Conn, _UpdateColumn))
                    using (DbDataReader _Reader = SeniorNavigationSupremacy.ExecuteReader(_SelectCommand))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                // ReaderToModel fills only the selected columns; fields not in
                                // _SelectColumn (such as LastUpdateUserUUID before it is set
                                // below) stay at their defaults on this model.
                                MSeniorNavigationSupremacy _Model = new MSeniorNavigationSupremacy();
                                ReaderToModel(_Reader, _Model, _SelectColumn);
                                TaskMessagePackage<MSeniorNavigationSupremacy> _Package = new TaskMessagePackage<MSeniorNavigationSupremacy>
                                {
                                    Command = aCommand,
                                    Data = _Model,
                                    DefaultUrl = _DefaultUrl
                                };
                                // The URL columns named here are the ones the callback may
                                // rewrite; the model is updated in place before the update
                                // parameters are set from it below.
                                EditorHelper.TrackParaOperating(_Package, _CalTrackPara, null, new string[]
                                {
                                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl,
                                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl1,
                                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl2
                                });
                                //修改值
                                _Model.LastUpdateTime = _UpdateTime;
                                _Model.LastUpdateUserUUID = aKey.UserUUID;
                                _Model.LastUpdateUserName = aKey.UserName;
                                // Every selected row is written back with the new parameter and
                                // user stamp, whether or not any of its URLs changed.
                                _Model.Parameter = _Para;
                                //执行修改
                                SeniorNavigationSupremacy.SetParameter(_UpdateCommand, _Model, aIgnoreKeys: new string[]
                                {
                                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID
                                }, aContainKeys: _UpdateColumn);
                                // Only a negative affected-row count counts as failure; an update
                                // that matches zero rows still counts as done and still advances
                                // progress.
                                if (SeniorNavigationSupremacy.ExecuteNonQuery(_UpdateCommand) < 0)
                                {
                                    // _TaskResult is a plain bool shared by all batch threads; it
                                    // is only ever set from true to false, so the final check sees
                                    // false if any batch failed.
                                    _TaskResult = false;
                                    // The break leaves only this batch's read loop; the other
                                    // batches see the flag at their next start check.
                                    break;
                                }
                                else
                                {
                                    // Batches run one at a time, so the count read on the next
                                    // line is the one just raised.
                                    Interlocked.Increment(ref _TaskCurrentCount);
                                    // The percentage is rounded to one decimal and then truncated
                                    // by the cast to int, e.g. 1 of 3 items gives 33.3, which
                                    // becomes 33.
                                    int _PerCurrent = (int)Math.Round(((float)_TaskCurrentCount / _TaskTotalCount) * 100.0, 1);
                                    aCommand.Notice(_PerCurrent, _TaskTotalCount, _TaskCurrentCount);
                                }
                            }
                        }
                    }
                });
                // Cancellation and failure are both checked only after every batch has finished,
                // so one failed batch makes the whole run roll back even if the other batches
                // wrote their rows.
                if (aCommand.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database transaction is committed before the tree edit status, so tree
                // status is only recorded for changes that reached the database.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from a batch thread reaches this point wrapped by
                // Parallel.ForEach, and the whole transaction is undone.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorNavigationSupremacy addTrackPara Error", ex);
                return false;
            }
            finally
            {
                // Runs on every path, including the early cancel return, so the writer is released
                // even when no rollback or commit was made.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 计算追踪参数(模型)
        /// </summary>
        /// <param name="aModel">指定处理的模型信息</param>
        /// <param name="aUpdateColumn">指定已要操作的模型字段</param>
        /// <returns>返回是否操作成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool _CalTrackPara(MSeniorNavigationSupremacy aModel, List<string> aUpdateColumn, string aDefaultUrl)
        {
            // Exceptions are logged and reported as "no change" rather than rethrown, so one bad
            // row does not stop the batch.
            try
            {
                bool _IsUpdate = false;
                //条件合法性判断
                if (aModel == null)
                {
                    return false;
                }
                //处理URL，如果不是网址则忽略更改
                foreach (string _UpdateColumn in aUpdateColumn)
                {
                    // Column names are matched against the Const names; a name that matches none
                    // of them is skipped.
                    switch (_UpdateColumn)
                    {
                        case JW_SeniorNavigationSupremacy.ConstNameTargetUrl:
                            // A false Result means the value was left unchanged, for example when
                            // it is not a URL, and the model field is not overwritten.
                            URLEditResult _TargetUrlEditResult = EditorHelper.CalTrackURL(aModel.TargetUrl, aDefaultUrl);
                            if (!_TargetUrlEditResult.Result)
                            {
                                // In a switch inside a foreach, continue moves on to the next
                                // column, just as break does here; either way this column is left
                                // as it is.
                                continue;
                            }
                            aModel.TargetUrl = _TargetUrlEditResult.NewValue;
                            _IsUpdate = true;
                            break;
                        case JW_SeniorNavigationSupremacy.ConstNameTargetUrl1:
                            URLEditResult _TargetUrl1EditResult = EditorHelper.CalTrackURL(aModel.TargetUrl1, aDefaultUrl);
                            if (!_TargetUrl1EditResult.Result)
                            {
                                continue;
                            }
                            aModel.TargetUrl1 = _TargetUrl1EditResult.NewValue;
                            _IsUpdate = true;
                            break;
                        case JW_SeniorNavigationSupremacy.ConstNameTargetUrl2:
                            URLEditResult _TargetUrl2EditResult = EditorHelper.CalTrackURL(aModel.TargetUrl2, aDefaultUrl);
                            if (_TargetUrl2EditResult.Result)
                            {
                                aModel.TargetUrl2 = _TargetUrl2EditResult.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        default: //未知列投放处理
                            continue;
                    }
                }
                // True only if at least one URL column was actually rewritten.
                return _IsUpdate;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorNavigationSupremacy _CalNotTrackPara Error", ex);
                return false;
            }
        }

        /// <summary>
        /// 处理追踪参数
        /// </summary>
        /// <param name="aCommand">任务控制</param>
        /// <param name="aKey">数据库</param>
        /// <param name="aUUIDs">数据唯一标识列表</param>
        /// <returns>返回运算后的结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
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
                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl1, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl2, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag, TableName = JW_SeniorNavigationSupremacy.TableName }
                    ,new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateUserName, TableName = JW_SeniorNavigationSupremacy.TableName }
                };
                string[] _UpdateColumn = new string[]
                {
                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl1
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl2
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateUserName
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Parameter
                };
                List<string> _ValidColumns = new List<string>
                {
                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl1
                    ,Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl2
                };
                DateTime _UpdateTime = DateTime.Now;
                //多线程处理
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions
                {
                    MaxDegreeOfParallelism = 1//处理器使用度
                }, (_BatchUUIDs) =>
                {
                    if (aCommand.IsCancel || _TaskResult == false)
                    {
                        return;
                    }
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    _Where.Add(SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _BatchUUIDs));
                    using (DbCommand _SelectCommand = SeniorNavigationSupremacy.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumn))
                    using (DbCommand _UpdateCommand = SeniorNavigationSupremacy.GetUpdateCommand(_DBHelper.Conn, _UpdateColumn))
                    using (DbDataReader _Reader = SeniorNavigationSupremacy.ExecuteReader(_SelectCommand))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                MSeniorNavigationSupremacy _Model = new MSeniorNavigationSupremacy();
                                ReaderToModel(_Reader, _Model, _SelectColumn);
                                TaskMessagePackage<MSeniorNavigationSupremacy> _Package = new TaskMessagePackage<MSeniorNavigationSupremacy>
                                {
                                    Command = aCommand,
                                    Data = _Model
                                };
                                EditorHelper.TrackParaOperating(_Package, _CalNotTrackPara, null, new string[]
                                {
                                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl,
                                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl1,
                                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl2
                                });
                                //修改值
                                _Model.LastUpdateTime = _UpdateTime;
                                _Model.LastUpdateUserUUID = aKey.UserUUID;
                                _Model.LastUpdateUserName = aKey.UserName;
                                // Removing tracking also clears the stored parameter, matching the
                                // value written when tracking is added.
                                _Model.Parameter = null;
                                //执行修改
                                SeniorNavigationSupremacy.SetParameter(_UpdateCommand, _Model, aIgnoreKeys: new string[]
                                {
                                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID
                                }, aContainKeys: _UpdateColumn);
                                if (SeniorNavigationSupremacy.ExecuteNonQuery(_UpdateCommand) < 0)
                                {
                                    _TaskResult = false;
                                    break;
                                }
                                else
                                {
                                    Interlocked.Increment(ref _TaskCurrentCount);
                                    int _PerCurrent = (int)Math.Round(((float)_TaskCurrentCount / _TaskTotalCount) * 100.0, 1);
                                    aCommand.Notice(_PerCurrent, _TaskTotalCount, _TaskCurrentCount);
                                }
                            }
                        }
                    }
                });
                if (aCommand.IsCancel || _TaskResult == false)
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
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorNavigationSupremacy delTrackPara Error", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 计算追踪参数(模型)
        /// </summary>
        /// <param name="aModel">指定处理的模型信息</param>
        /// <param name="aUpdateColumn">指定已要操作的模型字段</param>
        /// <returns>返回是否操作成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool _CalNotTrackPara(MSeniorNavigationSupremacy aModel, List<string> aUpdateColumn)
        {
            try
            {
                bool _IsUpdate = false;
                //条件合法性判断
                if (aModel == null)
                {
                    return false;
                }
                // If all target URLs are empty, the row is skipped entirely.
                if (String.IsNullOrEmpty(aModel.TargetUrl) && String.IsNullOrEmpty(aModel.TargetUrl1) && String.IsNullOrEmpty(aModel.TargetUrl2))
                {
                    return false;
                }
                //处理URL，如果不是网址则忽略更改
                foreach (string _UpdateColumn in aUpdateColumn)
                {
                    switch (_UpdateColumn)
                    {
                        case JW_SeniorNavigationSupremacy.ConstNameTargetUrl:
                            // The removal takes no default domain, unlike the add path.
                            URLEditResult _TargetUrlEditResult = EditorHelper.CalNotTrackURL(aModel.TargetUrl);
                            if (!_TargetUrlEditResult.Result)
                            {
                                continue;
                            }
                            aModel.TargetUrl = _TargetUrlEditResult.NewValue;
                            _IsUpdate = true;
                            break;
                        case JW_SeniorNavigationSupremacy.ConstNameTargetUrl1:
                            URLEditResult _TargetUrl1EditResult = EditorHelper.CalNotTrackURL(aModel.TargetUrl1);
                            if (!_TargetUrl1EditResult.Result)
                            {
                                continue;
                            }
                            aModel.TargetUrl1 = _TargetUrl1EditResult.NewValue;
                            _IsUpdate = true;
                            break;
                        case JW_SeniorNavigationSupremacy.ConstNameTargetUrl2:
                            URLEditResult _TargetUrl2EditResult = EditorHelper.CalNotTrackURL(aModel.TargetUrl2);
                            if (_TargetUrl2EditResult.Result)
                            {
                                aModel.TargetUrl2 = _TargetUrl2EditResult.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        default: //未知列投放处理
                            continue;
                    }
                }
                return _IsUpdate;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorNavigationSupremacy _CalNotTrackPara Error", ex);
                return false;
            }
        }
#endif
        #endregion

        #region 从回收站

        #region 还原
#if NAVIGATIONSUPREMACY_USER_PARAMETER // Add reads JW_Group IsTerminal/ParentUUID/Level, which no part holds; nothing calls it

        /// <summary>
        /// 还原,将回收站数据还原到目录
        /// </summary>
        /// <param name="aComm">任务控制</param>
        /// <param name="aKey">数据库</param>
        /// <param name="aParents">需要添加的父层</param>
        /// <param name="aData">需要添加的模型</param>
        /// <returns>是否添加成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorNavigationSupremacy aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _ParentSelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = JW_Group.FieldNameUUID, TableName = JW_Group.TableName }
                    ,new SqlColumn{ ColumnName = JW_Group.FieldNameIsTerminal, TableName = JW_Group.TableName }
                    ,new SqlColumn{ ColumnName = JW_Group.FieldNameParentUUID, TableName = JW_Group.TableName }
                    ,new SqlColumn{ ColumnName = JW_Group.FieldNameLevel, TableName = JW_Group.TableName }
                };
                //多线程处理
                int _TaskTotalCount = aParents.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Each parent group is restored through ParentRestore on the shared connection; a
                // single failing group marks the whole task as failed and the run is rolled back.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), new ParallelOptions
                {
                    MaxDegreeOfParallelism = 1
                }, (_BatchUUIDs) =>
                {
                    if (aComm.IsCancel == true || _TaskResult == false)
                    {
                        return;
                    }
                    // A null connection means there is nothing to restore into, so it is treated
                    // as failure and not skipped.
                    DbConnection _Conn = _DBHelper.Conn;
                    if (_Conn == null)
                    {
                        _TaskResult = false;
                        return;
                    }
                    //构建操作组以及操作组以上目录
                    foreach (long _GroupUUID in _BatchUUIDs)
                    {
                        if (aComm.IsCancel == true || _TaskResult == false)
                        {
                            break;
                        }
                        //构建操作组及操作组以上数据
                        if (!ParentRestore(aComm, _Conn, aKey, _GridAgent, _TreeStatus, _GroupUUID))
                        {
                            _TaskResult = false;
                            break;
                        }
                        Interlocked.Increment(ref _TaskCurrentCount);
                        int _PerCurrent = (int)Math.Round(((float)_TaskCurrentCount / _TaskTotalCount) * 100.0, 1);
                        aComm.ReportValue(_PerCurrent, 100);
                    }
                });
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // Commit order is database, then grid index, then tree status; if the database
                // commit throws, neither agent is committed.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }


#endif
        /// <summary>
        /// 从回收站恢复
        /// </summary>
        /// <param name="aComm">任务控制</param>
        /// <param name="aKey">数据库</param>
        /// <param name="aSelectUuids">选择的资源ID</param>
        /// <returns>是否添加成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, TableName = JW_SeniorNavigationSupremacy.TableName }
                    , new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, TableName = JW_SeniorNavigationSupremacy.TableName }
                    , new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag, TableName = JW_SeniorNavigationSupremacy.TableName }
                };
                // Used as a concurrent set of the group IDs touched by this run, so each group is
                // checked for duplicates only once.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                //多线程处理
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), new ParallelOptions
                {
                    MaxDegreeOfParallelism = 1
                }, (_BatchUUIDs) =>
                {
                    if (aComm.IsCancel == true || _TaskResult == false)
                    {
                        return;
                    }
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    _Where.Add(SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _BatchUUIDs));
                    using (DbCommand _SelectCommand = SeniorNavigationSupremacy.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    using (DbCommand _RestoreCommand = SeniorNavigationSupremacy.GetRestoreCommand(_DBHelper.Conn, 0))
                    using (DbCommand _DeleteCommand = SeniorNavigationSupremacy.GetDeleteCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = SeniorNavigationSupremacy.ExecuteReader(_SelectCommand))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                //允许取消
                                if (aComm.IsCancel == true || _TaskResult == false)
                                {
                                    break;
                                }
                                MSeniorNavigationSupremacy _Model = new MSeniorNavigationSupremacy();
                                ReaderToModel(_Reader, _Model, _SelectColumns);
                                //单节点删除
                                if (_Model.Tag == ETagType.Add)
                                {
                                    //清空节点关联数据
                                    _GridAgent.Delete(EDataType.SeniorNavigationSupremacy, _Model.UUID);
                                    //清除节点
                                    SeniorNavigationSupremacy.SetParameter(_DeleteCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _Model.UUID);
                                    // The delete and restore results are not checked, so a
                                    // statement that affects no row still counts as progress.
                                    SeniorNavigationSupremacy.ExecuteNonQuery(_DeleteCommand);
                                }
                                else
                                {
                                    //恢复到目录
                                    SeniorNavigationSupremacy.SetParameter(_RestoreCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _Model.UUID);
                                    SeniorNavigationSupremacy.ExecuteNonQuery(_RestoreCommand);
                                }
                                // The group is recorded and its tree status is marked whether the
                                // item was deleted or restored, since both change that group's
                                // list.
                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, _Model.GroupUUID);
                                Interlocked.Increment(ref _TaskCurrentCount);
                                int _PerCurrent = (int)Math.Round(((float)_TaskCurrentCount / _TaskTotalCount) * 100.0, 1);
                                aComm.ReportValue(_PerCurrent, 100);
                            }
                        }
                    }
                });
                //伴随性操作
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    // The result of RepeatValid is not used here; only an exception from it makes
                    // the restore fail.
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                if (aComm.IsCancel || _TaskResult == false)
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
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 按组还原
        /// </summary>
        /// <param name="aComm">任务控制</param>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aKey">数据库</param>
        /// <param name="aGridAgent">网格代理</param>
        /// <param name="aTreeStatus">树状态代理</param>
        /// <param name="aUUID">操作的模块ID</param>
        /// <returns>操作的结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, TableName = JW_SeniorNavigationSupremacy.TableName }
                    , new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, TableName = JW_SeniorNavigationSupremacy.TableName }
                    , new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag, TableName = JW_SeniorNavigationSupremacy.TableName }
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Where = new List<SqlWhere>();
                // Selects every item in the given group, without limiting the rows by ID the way
                // Restore does.
                SqlWhere _WhereEqual = SeniorNavigationSupremacy.GetWhereEqual(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, aUUID);
                _Where.Add(_WhereEqual);
                using (DbCommand _SelectCommand = SeniorNavigationSupremacy.GetSelectCommand(aConn,_Where, null, null, _SelectColumns))
                using (DbCommand _RestoreCommand = SeniorNavigationSupremacy.GetRestoreCommand(aConn,0))
                using (DbCommand _DeleteCommand = SeniorNavigationSupremacy.GetDeleteCommand(aConn,0))
                using (DbDataReader _Reader = SeniorNavigationSupremacy.ExecuteReader(_SelectCommand))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            //允许取消
                            if (aComm.IsCancel)
                            {
                                // Returns false on cancel, which makes the caller treat the group
                                // as failed; the caller rolls back either way.
                                return false;
                            }
                            MSeniorNavigationSupremacy _Model = new MSeniorNavigationSupremacy();
                            ReaderToModel(_Reader, _Model, _SelectColumns);
                            //单节点删除
                            if (_Model.Tag == ETagType.Add)
                            {
                                //清空节点关联数据
                                aGridAgent.Delete(EDataType.SeniorNavigationSupremacy, _Model.UUID);
                                //清除节点
                                SeniorNavigationSupremacy.SetParameter(_DeleteCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _Model.UUID);
                                SeniorNavigationSupremacy.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                //恢复到目录
                                SeniorNavigationSupremacy.SetParameter(_RestoreCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _Model.UUID);
                                SeniorNavigationSupremacy.ExecuteNonQuery(_RestoreCommand);
                            }
                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                            aTreeStatus.Add(EDataType.SeniorNavigationSupremacy, _Model.GroupUUID);
                        }
                    }
                }
                //伴随性操作
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    // Each group restore runs its own duplicate check on the shared connection,
                    // inside the caller's transaction.
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and returned as false, and no rollback happens here; the
                // caller's transaction handles the rollback.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion
        #endregion
    }
}
