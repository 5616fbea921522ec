using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
    {
#if PCSHORTSUBLINKS_OTHER_COLUMNS
        // Another product's columns and helpers (JW_PCShortSublinks_.Uuid/Uid/UpdateTime, ParameterHelper, HelpSQLiteDB,
        // TaskCommand.TaskCounter): the URL edit runs in .UrlWordWorkers (RunUrlEdit).
        /// <summary>
        /// 批量URL替换
        /// </summary>
        /// <param name="aSelectedUuid">uint实体的Uuid列表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction starts before the try, so the finally block releases the writer on
            // every exit path, including the early cancel return.
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancel issued before the work starts returns false before any row is written.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Uuid, Uid and UpdateTime are always written, followed by the chosen columns.
                // When no columns are given, only those three are written.
                List<string> _UpdateColumns = new List<string>() { JW_PCShortSublinks_.Uuid, JW_PCShortSublinks_.Uid, JW_PCShortSublinks_.UpdateTime };
                if (aData.Coloums != null)
                {
                    _UpdateColumns.AddRange(aData.Coloums);
                }

                // One timestamp is taken for the whole batch, so every edited row gets the same
                // UpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                long _TaskTotalCount = aSelectedUuid.Count;//替换的内容数
                long _TaskCurrentCount = 0;//当前替换的内容数
                bool _TaskResult = true;

                // The selected ids are split into chunks of EditorConfig.TaskCount, and each chunk
                // runs on its own worker. Rows inside a chunk are handled one after another. A
                // break stops only that chunk; the other chunks keep going, and the shared flag is
                // checked once they all finish.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount), aRows =>
                {
                    foreach (var item in aRows)
                    {
                        //更新
                        string _Sql = HelpSQLiteDB.GetSqlForUpdateArr<JW_PCShortSublinks>(_UpdateColumns);
                        SQLiteParameter[] _SqlPara = ParameterHelper.CreateParameter(aData, _UpdateTime);
                        _SqlPara = ParameterHelper.CreateUpdateCommonParameter(_SqlPara, item);

                        if (URLEditFun(_DBHelper.Conn, item, aData))
                        {
                            // A row counts as failed only when the URL edit changed something and
                            // the update then touched no row. Rows with nothing to change are not
                            // written but still count toward progress.
                            int _Row = _DBHelper.ExecuteSqlWriter(_Sql, _SqlPara);
                            if (_Row <= 0)
                            {
                                _TaskResult = false;//更新失败 返回失败标志
                                break;
                            }
                        }


                        // The counter is shared by all chunks, so it must be raised atomically.
                        // The value returned is this item's own position in the count.
                        var _IncThreadCount = Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.TaskCounter.ProgCurrentCount = _IncThreadCount;
                        // This throttles the progress callback to about 50 calls. For a total of
                        // 1000 the step is 1000 / 50 = 20, so the callback runs at items 1, 20, 40
                        // and so on. A total of 50 or less reports every item.
                        if ((aComm.TaskCounter.ProgTotalCount > 50) && (_IncThreadCount % (aComm.TaskCounter.ProgTotalCount / 50) != 0) && (_IncThreadCount != 1))
                        {
                            continue;
                        }
                        //调用回调函数
                        aComm.IsCancel = aEvents.TermQuery(_IncThreadCount, aComm.TaskCounter.ProgTotalCount);
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }
                    }
                });
                // A cancel or a failed update in any chunk rolls back the whole batch, so no
                // partial edit is committed. Tree edit status is committed only after the database
                // commit succeeds.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Any exception rolls back everything written so far by all chunks.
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

        /// <summary>
        /// 列替换
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MPCShortSublinks aSource, URLEditModel aModel)
        {
            // The result is true when at least one chosen column got a new value. If an exception
            // is thrown, it is logged and the result reflects only the columns changed before it.
            bool IsFunTrue = false;
            try
            {
                foreach (var aColums in aModel.Coloums)
                {
                    switch (aColums)
                    {
                        case string _ when aColums == StringTable.StringTable.dFpVGWpYY4(65944):
                            // Inside the switch, continue moves to the next chosen column, while
                            // break only leaves the switch. With IsSkipNull set, null or empty
                            // URLs are left as they are.
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url1)) continue;
                            URLEditResult _EditResult = URLEditHelper.URLEditHttp(aSource.Url1, aModel);
                            // When the helper reports no change, the field keeps its old value and
                            // the row is not marked as changed.
                            if (!_EditResult.Result) continue;
                            aSource.Url1 = _EditResult.NewValue;
                            IsFunTrue = true;
                            break;
                        case string _ when aColums == StringTable.StringTable.dFpVGWpYY4(65956):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url2)) continue;
                            URLEditResult _EditResult1 = URLEditHelper.URLEditHttp(aSource.Url2, aModel);
                            if (!_EditResult1.Result) continue;
                            aSource.Url2 = _EditResult1.NewValue;
                            IsFunTrue = true;
                            break;
                        case string _ when aColums == StringTable.StringTable.dFpVGWpYY4(65968):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url3)) continue;
                            URLEditResult _EditResult2 = URLEditHelper.URLEditHttp(aSource.Url3, aModel);
                            if (!_EditResult2.Result) continue;
                            aSource.Url3 = _EditResult2.NewValue;
                            IsFunTrue = true;
                            break;
                        case string _ when aColums == StringTable.StringTable.dFpVGWpYY4(65980):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url4)) continue;
                            URLEditResult _EditResult3 = URLEditHelper.URLEditHttp(aSource.Url4, aModel);
                            if (!_EditResult3.Result) continue;
                            aSource.Url4 = _EditResult3.NewValue;
                            IsFunTrue = true;
                            break;
                        case string _ when aColums == StringTable.StringTable.dFpVGWpYY4(66418):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url5)) continue;
                            URLEditResult _EditResult4 = URLEditHelper.URLEditHttp(aSource.Url5, aModel);
                            if (!_EditResult4.Result) continue;
                            aSource.Url5 = _EditResult4.NewValue;
                            IsFunTrue = true;
                            break;
                        case string _ when aColums == StringTable.StringTable.dFpVGWpYY4(66430):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url6)) continue;
                            URLEditResult _EditResult5 = URLEditHelper.URLEditHttp(aSource.Url6, aModel);
                            if (!_EditResult5.Result) continue;
                            aSource.Url6 = _EditResult5.NewValue;
                            IsFunTrue = true;
                            break;
                        case string _ when aColums == StringTable.StringTable.dFpVGWpYY4(66442):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url7)) continue;
                            URLEditResult _EditResult6 = URLEditHelper.URLEditHttp(aSource.Url7, aModel);
                            if (!_EditResult6.Result) continue;
                            aSource.Url7 = _EditResult6.NewValue;
                            IsFunTrue = true;
                            break;
                        case string _ when aColums == StringTable.StringTable.dFpVGWpYY4(66454):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url8)) continue;
                            URLEditResult _EditResult7 = URLEditHelper.URLEditHttp(aSource.Url8, aModel);
                            if (!_EditResult7.Result) continue;
                            aSource.Url8 = _EditResult7.NewValue;
                            IsFunTrue = true;
                            break;
                        case string _ when aColums == StringTable.StringTable.dFpVGWpYY4(66466):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url9)) continue;
                            URLEditResult _EditResult8 = URLEditHelper.URLEditHttp(aSource.Url9, aModel);
                            if (!_EditResult8.Result) continue;
                            aSource.Url9 = _EditResult8.NewValue;
                            IsFunTrue = true;
                            break;
                        case string _ when aColums == StringTable.StringTable.dFpVGWpYY4(66478):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url10)) continue;
                            URLEditResult _EditResult9 = URLEditHelper.URLEditHttp(aSource.Url10, aModel);
                            if (!_EditResult9.Result) continue;
                            aSource.Url10 = _EditResult9.NewValue;
                            IsFunTrue = true;
                            break;

                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }

            return IsFunTrue;

        }

#if PCSHORTSUBLINKS_OTHER_COLUMNS
        // Another product's columns and helpers (JW_PCShortSublinks_.Uuid/Uid/UpdateTime, WordReplaceEditModel.UUrlCol,
        // ParameterHelper, HelpSQLiteDB, TaskCommand.TaskCounter): the replace runs in .UrlWordWorkers (RunWordReplace).
        /// <summary>
        /// 批量关键词替换
        /// </summary>
        /// <param name="aSelectedUuid">uint实体的Uuid列表</param>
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
                List<string> _UpdateColumns = new List<string>() { JW_PCShortSublinks_.Uuid, JW_PCShortSublinks_.Uid, JW_PCShortSublinks_.UpdateTime };
                bool _NeedRepeat = NeedRepeat(aData.Coloums);
                // IsRepeat joins the updated columns when a chosen column needs a repeat check or
                // when a backup is requested.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    _UpdateColumns.Add(JW_PCShortSublinks_.IsRepeat);
                }
                _UpdateColumns.AddRange(aData.Coloums);


                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                Regex _Regex = null;
                string findString = aData.ROpt == EWordReplaceOpt.Reg ? aData.FindString : Regex.Escape(aData.FindString);
                // IgnoreCase is the default, which Canhump and Reg use. Text and CanhumpUp match
                // case exactly.
                RegexOptions opts = RegexOptions.IgnoreCase;
                switch (aData.ROpt)
                {
                    case EWordReplaceOpt.Text:
                        opts = RegexOptions.None;
                        break;
                    case EWordReplaceOpt.Canhump:
                        // Word boundaries limit matches to whole words: with "cat", the pattern
                        // \bcat\b matches "cat" but not "category".
                        findString = $@"\b{findString}\b";
                        break;
                    case EWordReplaceOpt.CanhumpUp:
                        opts = RegexOptions.None;
                        findString = $@"\b{findString}\b";
                        break;
                    case EWordReplaceOpt.Reg:
                        opts = RegexOptions.IgnoreCase;
                        break;
                }
                // The regex is built once and shared by all workers, since the instance methods of
                // Regex can be used from several threads at once.
                _Regex = new Regex(findString, opts);

                DateTime _UpdateTime = DateTime.Now;
                long _TaskTotalCount = aSelectedUuid.Count;//替换的内容数
                long _TaskCurrentCount = 0;//当前替换的内容数
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount), aRows =>
                {
                    foreach (var item in aRows)
                    {
                        MPCShortSublinks _Raw = new MPCShortSublinks();
                        var _Sql = StringTable.StringTable.dFpVGWpYY4(1210097);
                        var _SqlPara = LibraryQueryHelper<MPCShortSublinks>.CreateUpdateWhereParameter(item);
                        DataTable _RawTable = _DBHelper.GetTableWriter(_Sql, _SqlPara);
                        // A uuid with no stored row is skipped. This happens before the progress
                        // counter, so it adds no progress.
                        if (_RawTable.Rows.Count < 1)
                        {
                            continue;
                        }
                        var _DataRow = _RawTable.Rows[0];
                        _Raw = DBHelperCommon.DataRowToModel<MPCShortSublinks>(_DataRow);
                        string _OldValue = (_NeedRepeat && aData.NeedBackup) ? ((IEDBObject)_Raw).GetPropValue(aData.UUrlCol.PropName)?.ToString() : null;

                        // A row is written back only when the replace changed at least one chosen
                        // column.
                        if (ExecWordReplaceEdit(_Raw, aData, _Regex))
                        {
                            _Sql = HelpSQLiteDB.GetSqlForUpdateArr<JW_PCShortSublinks>(_UpdateColumns);
                            _SqlPara = ParameterHelper.CreateParameter(aData, _UpdateTime);
                            _SqlPara = ParameterHelper.CreateUpdateCommonParameter(_SqlPara, _Raw);
                            // Columns that need a repeat check use the common update SQL, and
                            // their parameters are built with 0 as the third argument.
                            if (_NeedRepeat)
                            {
                                _Sql = HelpSQLiteDB.CreateUpdateSQLForCommon<JW_PCShortSublinks>(_UpdateColumns);
                                _SqlPara = ParameterHelper.CreateParameter(aData, _UpdateTime, 0);
                                _SqlPara = ParameterHelper.CreateUpdateCommonParameter(_SqlPara, _Raw);
                                if (aData.NeedBackup)
                                {
                                    //数据表，客户标记表，GUID，列名，历史值，新值
                                    _GridAgent.AddGridBackUp(GridBackupNames.ShortSublinks, aData.EditGuid, aData.UUrlCol.PropName, _RawTable.Rows[0][JW_PCShortSublinks_.Uuid], _OldValue, GetColumnValue(_Raw, aData.UUrlCol).ToString());
                                    // With a backup, the parameters are rebuilt with false as the
                                    // extra flag, after the backup entry has been queued.
                                    _SqlPara = ParameterHelper.CreateParameter(aData, _UpdateTime, 0, false);
                                    _SqlPara = ParameterHelper.CreateUpdateCommonParameter(_SqlPara, _Raw);
                                }
                            }
                            int _Row = _DBHelper.ExecuteSqlWriter(_Sql, _SqlPara);
                            if (_Row <= 0)
                            {
                                _TaskResult = false;//更新失败 返回失败标志
                                break;
                            }
                        }


                        var _IncThreadCount = Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.TaskCounter.ProgCurrentCount = _IncThreadCount;
                        if ((aComm.TaskCounter.ProgTotalCount > 50) && (_IncThreadCount % (aComm.TaskCounter.ProgTotalCount / 50) != 0) && (_IncThreadCount != 1))
                        {
                            continue;
                        }
                        //调用回调函数
                        aComm.IsCancel = aEvents.TermQuery(_IncThreadCount, aComm.TaskCounter.ProgTotalCount);
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }
                    }
                });
                // The repeat check runs after all chunks finish, only when
                // EditorConfig.IgnoreRepeatCheck is 0 and there are parent keys to check.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    {
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                // Backup entries are committed only after the database commit, so a rolled-back
                // batch leaves no backup rows behind.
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
                // An exception from any worker rolls back the whole batch, and the backup and tree
                // status are not committed.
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
