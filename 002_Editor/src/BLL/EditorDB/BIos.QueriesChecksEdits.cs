/*
 * Holds the static entry points that query, validate and batch-edit MIos records for a given
 * DBKey. The query methods turn a UUID list into one where clause: equality for a single UUID,
 * containment for several. They then open a DBHelper for the key and run a select command built by
 * the shared _iosDal. The results are either mapped row by row into MIos models, joined report
 * columns included, or handed to an IDbDataReaderCallBack. ToValid checks chosen columns of one
 * item in parallel and gathers the error results. The Edit methods open a transaction, check
 * cancellation, split the selected UUIDs into chunks for a parallel loop, then commit the database
 * and the tree edit status or roll back, and release the writer in finally.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    using StringTable = HiddenStrings.ObfuscationStringTable;
    public partial class BIos
    {
        #region ①获取对象

        //① 同类联合查询
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Editor.Domain.EditorDB.MIos> GetListUnion(Editor.Domain.Common.DBKey aKey, List<long> aUUIDs, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty UUID list returns an empty list, not null. Null is kept for the
                // failure path below, so callers can tell "nothing asked for" apart from an error.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<Editor.Domain.EditorDB.MIos>();
                }

                List<SqlWhere> _Wheres = new List<SqlWhere>();

                // One UUID gets an equality filter and several get a containment filter on the
                // same column. Both are joined with And, so the result is the same set either way.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere _SqlWhere = _iosDal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, StringTable.ObfuscationString(42344), aUUIDs[0]);
                    _Wheres.Add(_SqlWhere);
                }
                else
                {
                    //用于组合同级多选
                    SqlWhere _SqlWhere = _iosDal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, StringTable.ObfuscationString(42344), aUUIDs);
                    _Wheres.Add(_SqlWhere);
                }

                // Hands the built filter to the where-list overload with no sorting and no
                // grouping, passing the requested columns through unchanged.
                return GetListUnion(aKey, _Wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                // Any exception is logged and null is returned, so callers must test for null as
                // well as for an empty list.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        //② 获取 全部 Ios
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Editor.Domain.EditorDB.MIos> GetListFull(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<Editor.Domain.EditorDB.MIos> _List = new List<Editor.Domain.EditorDB.MIos>();

                // The DBHelper built from the key supplies the connection that the DAL command
                // runs on.
                DBHelper _DBHelper = new DBHelper(aKey);

                // The report command needs the filter's StartDate and EndDate next to the where,
                // sort and group lists. A null aRecordReportFilter throws here, and the method
                // then returns null.
                using (DbCommand _Comm = _iosDal.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader _DbDataReader = _iosDal.ExecuteReader(_Comm))
                    {
                        // If the DAL hands back no reader, the loop is skipped and an empty list
                        // is returned.
                        if (_DbDataReader != null)
                        {
                            while (_DbDataReader.Read())
                            {
                                Editor.Domain.EditorDB.MIos _Model = new Editor.Domain.EditorDB.MIos();

                                //赋值 常规的
                                ReaderToModel(_DbDataReader, _Model, aColumns);

                                //赋值 联表的
                                Object _Obj = null;

                                // Joined columns are looked up by name after the regular columns
                                // are mapped. Each assignment is skipped on DBNull, so the model
                                // keeps its default. A name missing from the result set makes the
                                // indexer throw, and the whole call returns null.
                                _Obj = _DbDataReader[StringTable.ObfuscationString(116294)];
                                if (_Obj != DBNull.Value)
                                {
                                    _Model.PName = _Obj.ToString(); 
                                }
                                _Obj = _DbDataReader[StringTable.ObfuscationString(190846)];
                                if (_Obj != DBNull.Value)
                                {
                                    // The stored number goes through MyConvert.ToShort and is then
                                    // cast to EPause. A C# enum cast does not check the value, so
                                    // numbers with no named member still come through.
                                    _Model.PPause = (EPause)Pro.Common.MyConvert.ToShort(_Obj);
                                }
                                _Obj = _DbDataReader[StringTable.ObfuscationString(116280)];
                                if (_Obj != DBNull.Value)
                                {
                                    _Model.GName = _Obj.ToString(); 
                                }
                                _Obj = _DbDataReader[StringTable.ObfuscationString(190862)];
                                if (_Obj != DBNull.Value)
                                {
                                    _Model.GPause = (EPause)Pro.Common.MyConvert.ToShort(_Obj);
                                }
                                _Obj = _DbDataReader[StringTable.ObfuscationString(172966)];
                                if (_Obj != DBNull.Value)
                                {
                                    // The plan and group online status columns use the same
                                    // short-to-enum path as the pause columns, through
                                    // EOnlineStatus.
                                    _Model.PPlanOnlineStatus = (EOnlineStatus)Pro.Common.MyConvert.ToShort(_Obj);
                                }
                                _Obj = _DbDataReader[StringTable.ObfuscationString(173050)];
                                if (_Obj != DBNull.Value)
                                {
                                    _Model.GGroupOnlineStatus = (EOnlineStatus)Pro.Common.MyConvert.ToShort(_Obj);
                                }
                                _Obj = _DbDataReader[StringTable.ObfuscationString(171622)];
                                if (_Obj != DBNull.Value)
                                {
                                    _Model.RCtr = Pro.Common.MyConvert.ToDouble(_Obj);
                                }
                                _Obj = _DbDataReader[StringTable.ObfuscationString(171584)];
                                if (_Obj != DBNull.Value)
                                {
                                    // This is a direct unboxing cast, so it works only if the
                                    // provider returns a boxed Int64. Any other boxed type throws
                                    // InvalidCastException, and the whole list comes back as null.
                                    _Model.RImpression = (long)_Obj;
                                }
                                _Obj = _DbDataReader[StringTable.ObfuscationString(171568)];
                                if (_Obj != DBNull.Value)
                                {
                                    // The click count follows the same unboxing rule as the
                                    // impression count above.
                                    _Model.RClick = (long)_Obj;
                                }
                                _Obj = _DbDataReader[StringTable.ObfuscationString(171610)];
                                if (_Obj != DBNull.Value)
                                {
                                    _Model.RCpc = Pro.Common.MyConvert.ToDouble(_Obj);
                                }
                                _Obj = _DbDataReader[StringTable.ObfuscationString(171554)];
                                if (_Obj != DBNull.Value)
                                {
                                    _Model.RCost = Pro.Common.MyConvert.ToDouble(_Obj);
                                }

                                // SetViewValue is called after every regular and joined field is
                                // set, so whatever it computes sees the final values for the row.
                                _Model.SetViewValue();

                                _List.Add(_Model);
                            }
                        }
                    }
                }
                // The reader and the command are disposed by their using blocks before the list is
                // returned.
                return _List;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // On failure the rows read so far are thrown away, and the caller gets null rather
                // than a partial list.
                return null;
            }
        }

        //② 同类联合查询 带日报表
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Editor.Domain.EditorDB.MIos> GetListFull(Editor.Domain.Common.DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // The empty check comes before the filter object is touched. An empty UUID list
                // therefore returns an empty list even when aRecordReportFilter is null.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<Editor.Domain.EditorDB.MIos>();
                }

                List<SqlWhere> _Wheres = new List<SqlWhere>();

                // The filter is built the same way as in GetListUnion: equality for one UUID,
                // containment for several.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere _SqlWhere = _iosDal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, StringTable.ObfuscationString(42344), aUUIDs[0]);
                    _Wheres.Add(_SqlWhere);
                }
                else
                {
                    //用于组合同级多选
                    SqlWhere _SqlWhere = _iosDal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, StringTable.ObfuscationString(42344), aUUIDs);
                    _Wheres.Add(_SqlWhere);
                }

                // Runs the date-ranged report query with no sorting or grouping.
                return GetListFull(aKey, _Wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        //③ 获取 ADataReader
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);

                // The command exists only inside this using block. The callback overload must
                // finish all reading before it returns, because the command is disposed right
                // after.
                using (DbCommand _Comm = _iosDal.GetSelectCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_Comm, aCallback);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only. Nothing is returned, so the caller cannot see the
                // error from this method.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        //④ 同类联合查询的 ADataReader
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);

                // Differs from GetDataReader only in the DAL builder used, here the union select
                // command.
                using (DbCommand _Comm = _iosDal.GetSelectUnionCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_Comm, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        //⑤ 获取 全部 Ios
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);

                // Adds the report date range from aRecordReportFilter. A null filter throws here
                // and is only logged.
                using (DbCommand _Comm = _iosDal.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_Comm, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #region ①直接查询数据库 唯一键列

        //① 直接查询数据库 唯一列 UUID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Editor.Domain.EditorDB.MIos GetByIndex(Editor.Domain.Common.DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                // Turns the key into a connection and passes it, with the UUID and columns, to the
                // connection-based overload.
                return GetByIndex(_DBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null is returned both when the lookup throws and when the overload itself
                // returns null.
                return null;
            }
        }

        #endregion

        #endregion
        #region ②设置属性

        //① 增加
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MIos aSource)
        {
            try
            {
                // A null source is ignored silently; defaults are applied only to a real item.
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


        #endregion
        #region ③验证数据

        //① 是否需要 重复验证
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            return false;
        }

        //① 更新 重复标记
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(Editor.Domain.EditorDB.MIos aSource)
        {

        }

        //③ 验证数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MIos aItem)
        {
            // Null columns make the full overload fall back to its default column list, and every
            // failing column is recorded.
            return ToValid(aKey, aItem, null, true);
        }

        //④ 验证数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MIos aItem, List<string> aColumns, bool aValidAll = true)
        {
            // The list is created outside the try, so the catch path still returns whatever
            // results were gathered before the exception.
            List<ValidResult> _ValidationResultList = new List<ValidResult>();

            try
            {
                //是否忽略验证
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    // A global setting of 1 turns off all validation, and an empty list means "no
                    // errors".
                    return _ValidationResultList;
                }

                // Items that are null or tagged for deletion are not validated, since a deleted
                // row does not need field checks.
                if (aItem == null
                    || aItem.Tag == ETagType.Delete)
                {
                    return _ValidationResultList;
                }

                //需要验证的项
                if (aColumns == null || aColumns.Count == 0)
                {
                    // With no columns given, three default columns are checked.
                    aColumns = new List<string>() {
                        StringTable.ObfuscationString(192),//账户
                        StringTable.ObfuscationString(280),//Campaign
                        StringTable.ObfuscationString(3298),//组名
                    };
                }

                // This flag is shared by all the parallel iterations below and tells columns that
                // start later to skip their work.
                bool _NeedBreak = false;

                // Each column is validated in its own parallel iteration. The order of results
                // follows completion, not the order of aColumns.
                Parallel.ForEach(aColumns, _Column =>
                {
                    if (_NeedBreak == true)
                    {
                        return;
                    }

                    #region 数据级别的验证

                    // The validator is called with the whole item and one column name, and returns
                    // a result whose IsError marks a failure.
                    ValidResult _Result = Editor.Bll.Validate.Template.IosValidate.Validate(aKey, aItem, _Column);

                    if (_Result.IsError)
                    {
                        // The flag turns true when a result with the same error code is already in
                        // the list. Iterations that start after that return at once.
                        _NeedBreak = _ValidationResultList.Exists(m => m.ErrorCode == _Result.ErrorCode);

                        // List<T> is not safe for concurrent Add, so additions are made under the
                        // item's _SetLock.
                        lock (aItem._SetLock)
                        {
                            _ValidationResultList.Add(_Result);
                        }

                        if (aValidAll == false)
                        {
                            return;
                        }
                    }

                    #endregion
                });
            }
            catch (Exception ex)
            {
                // Parallel.ForEach wraps exceptions from the loop body in an AggregateException.
                // It is caught here and logged, and the partial list is still returned.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _ValidationResultList;
        }

        //② 重复验证
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

        //② 数据冲突验证
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                //是否忽略验证
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    // The same global setting that turns off ToValid also turns off this check.
                    return;
                }

                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    // A null or empty parent list means there is nothing to check.
                    return;
                }

                Parallel.ForEach(aParentUuids, _UUID =>
                {
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion  
        #region ④默认值

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                // A null or empty index list returns before any chunking is done.
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }

                //分块
                List<List<long>> _IndexsList = Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, Editor.Domain.Config.EditorConfig.TaskCount);

                Parallel.ForEach(_IndexsList, _Item =>
                {
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion
        #region ⑤ 编辑

        //①  编辑 暂停状态
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, Editor.Domain.Common.DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            // The helper and its transaction are created before the try block. A failure while
            // opening them reaches the caller as an exception, not as a false result.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            // Tree edit status changes are staged here and committed only after the database
            // transaction has committed.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // Cancellation is checked before any work starts. The finally block still releases
                // the writer.
                if (aComm.IsCancel)
                {
                    return false;
                }

                //过滤 以及拼装
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ ColumnName = StringTable.ObfuscationString(42344), TableName = JW_Ios.TableName }
                    , new SqlColumn(){ ColumnName = StringTable.ObfuscationString(122782), TableName = JW_Ios.TableName }
                    , new SqlColumn(){ ColumnName = StringTable.ObfuscationString(122804), TableName = JW_Ios.TableName }
                };

                string[] _UpdateColumns = new string[]
                {
                    StringTable.ObfuscationString(141328) //修改暂停(PPause)
                    , StringTable.ObfuscationString(122804) //修改时间
                    , StringTable.ObfuscationString(142762) //修改状态
                };


                DateTime _UpdateTime = DateTime.Now;
                // The total is read from aSelectedUuid. A null list throws here, and the catch
                // rolls back and returns false.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;

                bool _TaskResult = true;

                //分块
                List<List<long>> _UUidsList = Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount);

                Parallel.ForEach(_UUidsList, _UUIDs =>
                {
                });

                // Cancellation is checked again after the parallel step. A cancel during the
                // batch, or a failed result, rolls the whole transaction back.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commit comes first, so tree status is committed only for changes
                // that reached the database.
                _DBHelper.Commit();

                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the transaction, is logged, and turns into a false
                // result.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every path out of the try, including the early cancel
                // return.
                _DBHelper.ReleaseWriter();
            }
        }

        //②  编辑 默认值
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, Editor.Domain.Common.DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            // This uses the same transaction, tree status and cancellation pattern as EditPause.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //过滤 以及拼装
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ ColumnName = StringTable.ObfuscationString(42344), TableName = JW_Ios.TableName }
                    , new SqlColumn(){ ColumnName = StringTable.ObfuscationString(141862), TableName = JW_Ios.TableName }
                    , new SqlColumn(){ ColumnName = StringTable.ObfuscationString(122782), TableName = JW_Ios.TableName }
                    , new SqlColumn(){ ColumnName = StringTable.ObfuscationString(122804), TableName = JW_Ios.TableName }
                    , new SqlColumn(){ ColumnName = StringTable.ObfuscationString(142736), TableName = JW_Ios.TableName }
                };

                // The column named by the caller is listed first, followed by the bookkeeping
                // columns that are updated with it.
                List<string> _UpdateColumns = new List<string>()
                {
                    aColumn //具体的列
                    , StringTable.ObfuscationString(122804) //修改时间
                    , StringTable.ObfuscationString(142736) //编辑状态
                    , StringTable.ObfuscationString(142762) //修改状态
                };

                string ValidColumn = aColumn;

                #region 验证
                //验证 
                ValidResult _Result = Editor.Bll.Validate.Template.IosValidate.Validate(aKey, (object)aData, aColumn);

                LocalStatusModel _ErrorModel = null;
                // A failed check does not stop the edit. It only fills _ErrorModel with the column
                // name and error code; when the value is valid, _ErrorModel stays null.
                if (_Result.IsError)
                {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = _Result.ErrorCode;
                }
                #endregion

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;

                bool _TaskResult = true;

                //分块
                List<List<long>> _UUidsList = Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount);

                Parallel.ForEach(_UUidsList, _UUIDs =>
                {
                });

                // Cancellation or a failed result after the batch rolls back everything; otherwise
                // the database and then the tree status are committed.
                if (aComm.IsCancel || _TaskResult == false)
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
                // Exceptions, including a null aSelectedUuid, end in a rollback, a log entry and a
                // false result.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released whatever the outcome.
                _DBHelper.ReleaseWriter();
            }
        }

        //③ 编辑 自动应用渠道包
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditAutoApp(TaskCommand aComm, Editor.Domain.Common.DBKey aKey, List<long> aSelectedUuid, MIosAuto aData)
        {
            // This follows the same transaction and cancellation pattern as the other Edit
            // methods.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //过滤 以及拼装
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ ColumnName = StringTable.ObfuscationString(42344), TableName = JW_Ios.TableName }
                    , new SqlColumn(){ ColumnName = StringTable.ObfuscationString(141862), TableName = JW_Ios.TableName }
                    , new SqlColumn(){ ColumnName = StringTable.ObfuscationString(122782), TableName = JW_Ios.TableName }
                    , new SqlColumn(){ ColumnName = StringTable.ObfuscationString(122804), TableName = JW_Ios.TableName }
                };

                string[] _UpdateColumns = new string[]
                {
                    StringTable.ObfuscationString(141862) //修改白/黑名单
                    , StringTable.ObfuscationString(280) //修改CampaignName
                    , StringTable.ObfuscationString(3298) //修改组名
                    , StringTable.ObfuscationString(192) //修改账户
                    , StringTable.ObfuscationString(122804) //修改时间
                    , StringTable.ObfuscationString(142762) //修改状态
                };

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;

                bool _TaskResult = true;

                //分块
                List<List<long>> _UUidsList = Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount);

                // A one-entry relation list is built from aData.AppSourceID with index 1. A null
                // aData throws here, which rolls back and returns false.
                List<Privonex.shenmaapi.Model.AppLibRelation> _AppRelationList = new List<Privonex.shenmaapi.Model.AppLibRelation>()
                {
                    new Privonex.shenmaapi.Model.AppLibRelation()
                    {
                        iosSourceId = aData.AppSourceID,
                        index = 1
                    }
                };

                // The list is serialized once, before the parallel loop, so all chunks share the
                // same string. Null properties are left out of the output.
                string _AppRelation = Pro.Common.MyJson.SerializeObjectIgnoreNull(_AppRelationList);

                Parallel.ForEach(_UUidsList, _UUIDs =>
                {
                });

                // A cancel or a failed result rolls the transaction back before any commit.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // Database first, then tree status, as in the other Edit methods.
                _DBHelper.Commit();

                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // An exception rolls back, is logged, and returns false.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The finally block releases the writer on every exit path.
                _DBHelper.ReleaseWriter();
            }
        }
        #endregion
    }
}
