/*
 * Batch operations over SeniorArticleDetail rows: a conflict check by parent, a default-tag
 * update, pause and single-column edits, adding or removing a tracking parameter on the three link
 * columns, and inserting one copy of a detail row under each of many parents. The edit methods
 * share one shape. An outer DBHelper opens a transaction, and the id list is split into
 * EditorConfig.TaskCount pieces run by Parallel.ForEach. Each piece works through its own DBHelper
 * and TableFactory and commits per batch of EditorConfig.BatchSize rows, except Add, which commits
 * once per piece. Progress goes through a TaskHandle built from shared total, current and result
 * locals. After the pieces return, the outer transaction and the TreeEditStatusFactory are
 * committed only when the command was not cancelled and the shared result is still true; otherwise
 * the outer transaction is rolled back and false is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.BLL.Validate.Template;
using Editor.DalSQLite.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Prilarix.Common;
using lmZkZvPPHaf9bA5bhir;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorArticleDetail
    {
        /// <summary>
        /// Reads every detail row under each parent id, runs
        /// SeniorArticleDetailValidate.ValidateConflict on it, and calls Update(_Session) on each
        /// error model it returns. The method returns nothing, and every exception is only logged
        /// by the outer catch. Because the catch sits outside the foreach, an exception while
        /// checking one parent ends the loop, and parents after it in the list are not checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<Int64> aParentUuids)
        {
            try
            {
                // A config value of 1 switches the conflict check off entirely; any other value
                // lets it run.
                if (EditorConfig.IgnoreValidate == 1)
                { return; }

                // Null or empty input returns before any helper or reader is created.
                if (aParentUuids == null || aParentUuids.Count == 0)
                { return; }
                // Each parent runs in turn with its own DBHelper and TableFactory.
                // All of them are built over the same aConn.
                foreach (var _Parent in aParentUuids) { ChildValid(_Parent); }

                //小块验证逻辑
                void ChildValid(Int64 aParent)
                {
                    // A new DBHelper and TableFactory are made for each parent. The table object
                    // both builds the by-parent query and tells GetCommonByReader how to map
                    // reader columns onto the entity.
                    var _DBHelper = new DBHelper(aConn);
                    TableFactory _TableFactory = new TableFactory(aConn);
                    var _Table = _TableFactory.GetSeniorArticleDetail();
                    var _Model = _Table.Entity;
                    // The reader opened here stays on _DBHelper.Reader until the Close below. If
                    // mapping or validation throws part-way, the Close is skipped and control goes
                    // to the outer catch.
                    _DBHelper.ExecReader(_Model.GetByParent(aParent));
                    while (_DBHelper.Reader.Read())
                    {
                        var _Entity = new MSeniorArticleDetail();
                        // The entity is filled from the current row before validation. Only the
                        // conflict rules run here, not the full Validate used by the edit methods
                        // below.
                        GetCommonByReader(_Entity, _DBHelper.Reader, _Table);
                        var validResult = SeniorArticleDetailValidate.ValidateConflict(_Entity);
                        if (validResult.HasError())
                        {
                            foreach (var errorItem in validResult.ErrorModels)
                            {
                                // Errors are stored by each error model's own Update call rather
                                // than by a command built in this method.
                                errorItem.Update(_Session);
                            }
                        }
                    }
                    // This runs only when the read loop finishes without throwing, and it frees
                    // the reader before the next parent opens its own.
                    _DBHelper.Reader.Close();
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// Runs the model's UpdateEvent statement once for each id, binding the id under the
        /// model's UuidNum name; any other values in that statement come from the model itself. The
        /// pieces run one after another on aConn, not in parallel. A failing batch is rolled back
        /// and logged, and the loop moves on, so earlier and later batches keep their commits.
        /// Nothing is returned, and no per-row outcome is reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<Int64> aIndexs)
        {
            try
            {
                // Null or empty input does nothing.
                if (aIndexs == null || aIndexs.Count == 0)
                { return; }
                // The ids are split into TaskCount pieces, and the pieces run one after another. Inside
                // each piece, rows go through in batches of BatchSize, with one transaction per
                // batch.
                foreach (var _Piece in TaskSplitHelper<Int64>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount)) { ChildValid(_Piece); }

                //小块修改逻辑
                void ChildValid(List<Int64> aPiece)
                {
                    var _DBHelper = new DBHelper(aConn);
                    TableFactory _TableFactory = new TableFactory(aConn);
                    var _Table = _TableFactory.GetSeniorArticleDetail();
                    var _Model = _Table.Entity;
                    // handledRowCount walks the piece in steps of BatchSize. Example: 250 ids with
                    // a BatchSize of 100 give batches of 100, 100 and 50, and the loop ends when
                    // the count reaches 250.
                    int handledRowCount = 0;
                    while (handledRowCount < aPiece.Count)
                    {
                        List<Int64> pieceIndexs = aPiece.Skip(handledRowCount).Take(EditorConfig.BatchSize).ToList();
                        try
                        {
                            _DBHelper.BeginTransaction();
                            // num is passed by ref to both the statement builder and
                            // AddOutputParameter, so either can advance it; it restarts at 1 for
                            // each batch's statements.
                            Int64 num = 1;
                            foreach (var aIndex in pieceIndexs)
                            {
                                DbCommand pCommand = _DBHelper.CreateCommand(_Model.UpdateEvent(ref num));
                                _DBHelper.AddOutputParameter(pCommand, _Model.UuidNum, aIndex, ref num);
                                pCommand.ExecuteNonQuery();
                            }
                            _DBHelper.Commit();
                        }
                        catch (Exception ex)
                        {
                            // Only this batch is undone; batches already committed in this piece
                            // stay in place.
                            _DBHelper.Rollback();
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                        }
                        // The count advances whether the batch committed or rolled back, so a
                        // failed batch is never retried and the loop always ends.
                        handledRowCount += pieceIndexs.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// Sets a pause value on each selected row through UpdateEventByUuid with three fixed
        /// update columns. aData.ToString() is bound under modelCommon.EditTime, the command's
        /// IDStr under EditorName, and one shared timestamp under EditDate. When aData is EPause.是,
        /// the row's tree edit status is deleted; otherwise its parent state is updated or added.
        /// Returns false on cancel, when _TaskResult is false after the pieces finish, or on an
        /// exception. Returns true only after the outer helper and the tree status have committed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, EPause aData)
        {
            // The outer transaction opens before the try, so every exit, including the early
            // cancel return, reaches the finally that calls ReleaseWriter. The early return itself
            // calls neither Rollback nor Commit.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            SqlColumn[] _SelectColumns;
            string[] _UpdateColumns;
            DateTime _UpdateTime;
            int _TaskTotalCount;
            int _TaskCurrentCount;
            bool _TaskResult;
            try
            {
                if (aComm.IsCancel)
                { return false; }

                // This is the column set that UpdateOrAddParentState reads for each row on the
                // non-pause path; all three columns belong to JW_SeniorArticleDetail.
                _SelectColumns = new SqlColumn[] {
                    new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), TableName = JW_SeniorArticleDetail.TableName},
                };
                // This fixed list goes to UpdateEventByUuid for every row; aData decides only the
                // value written, not which columns are set.
                _UpdateColumns = new string[] { l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141328), l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762) };
                // The timestamp is taken once, so every row edited by one call gets the same
                // EditDate.
                _UpdateTime = DateTime.Now;
                // These three locals are shared by all pieces through their TaskHandles.
                // _TaskResult starts true and is read only after Parallel.ForEach returns.
                _TaskTotalCount = aSelectedUuid.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // Parallel.ForEach blocks until every piece has run, so the check below sees the
                // final shared values. No ParallelOptions are passed here, unlike the two
                // track-parameter methods.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new Action<List<Int64>>(ChildUpdate));
                // Cancellation is checked only before and after the pieces run. This branch rolls
                // back just _DBHelper; _TreeStatus is neither committed nor rolled back here.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from setup or from ForEach itself land here. Exceptions inside a
                // batch are caught in ChildUpdate and never reach this catch.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally { _DBHelper.ReleaseWriter(); }
            #region 小块修改逻辑
            // Handles one piece with its own DBHelper and TableFactory, so batches from different
            // pieces commit independently. _TreeStatus and the counters behind _Handle are shared
            // by all pieces.
            void ChildUpdate(List<Int64> aPiece)
            {
                DBHelper _TaskDBHelper = new DBHelper(aKey);
                TableFactory _TaskTableFactory = new TableFactory(aKey);
                var _TaskGroupTable = _TaskTableFactory.GetGroup();
                var _TaskTable = _TaskTableFactory.GetSeniorArticleDetail();   var _TaskModel = _TaskTable.Entity;
                // The TaskHandle receives the shared total, current and result values by ref. Its
                // Suc and Err calls below are how this piece reports progress and failure.
                var _Handle = new Common.Task.TaskCommon.TaskHandle(ref _TaskTotalCount, ref _TaskCurrentCount, ref _TaskResult);
                int handledRowCount = 0;
                while (handledRowCount < aPiece.Count)
                {
                    // Skip/Take cuts the next batch of at most BatchSize ids, and each batch gets
                    // its own transaction on _TaskDBHelper.
                    List<Int64> pieceIndexs = aPiece.Skip(handledRowCount).Take(EditorConfig.BatchSize).ToList();
                    try
                    {
                        _TaskDBHelper.BeginTransaction();
                        // nums restarts at 1 for each batch and is advanced by ref through the
                        // builder and every parameter call for every row of the batch.
                        Int64 nums = 1;
                        foreach (var aIndex in pieceIndexs)
                        {
                            DbCommand pCommand = _TaskDBHelper.CreateCommand(_TaskModel.UpdateEventByUuid(_UpdateColumns, ref nums));
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.UuidNum, aIndex, ref nums);
                            // aData is bound as its enum name string, not as its numeric value.
                            _TaskDBHelper.AddOutputParameter(pCommand, modelCommon.EditTime, aData.ToString(),ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, modelCommon.EditorName, aComm.IDStr,ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, modelCommon.EditDate, _UpdateTime,ref nums);
                            pCommand.ExecuteNonQuery();
                            // The pause value picks the tree status step. EPause.是 removes the
                            // row's status through the piece's own helper. Any other value updates
                            // or adds the parent state through the outer _DBHelper, reading
                            // _SelectColumns.
                            if (aData == EPause.是)
                            {
                                _TreeStatus.DeleteByUuid(aIndex, _TaskDBHelper);
                            }
                            else
                            {
                                _TreeStatus.UpdateOrAddParentState(_DBHelper, aIndex, _SelectColumns);
                            }
                            // The row is counted as done right after its own statements run,
                            // before the batch commits.
                            _Handle.Suc(1);
                        }
                        _TaskDBHelper.Commit();
                        // ChangeRow is told the batch size only after the batch commits.
                        _TreeStatus.ChangeRow(pieceIndexs.Count);
                    }
                    catch (Exception ex)
                    {
                        // On failure, both the batch and the tree status changes are rolled back,
                        // and Err is given the full batch count.
                        _TaskDBHelper.Rollback();
                        _TreeStatus.Rollback();
                        _Handle.Err(pieceIndexs.Count);
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                    // A failed batch still advances the count, so the next batch starts right
                    // after it.
                    handledRowCount += pieceIndexs.Count;
                }
            }
            #endregion
        }
        /// <summary>
        /// Writes one value, aData, into the column named aColumn on every selected row, together
        /// with the command's IDStr and one shared timestamp. When the update list includes
        /// modelCommon.SyncState, the row's event status is also set to EventStatus.Edit. aData is
        /// validated once for aColumn before any row is touched, and an error result is turned into
        /// a LocalStatusModel that holds the column and error code. The cancel checks, result
        /// checks and return values follow EditPause.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, string aData, string aColumn)
        {
            // As in EditPause, the outer helper opens its transaction before the try so the
            // finally always releases the writer.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            SqlColumn[] _SelectColumns;
            List<string> _UpdateColumns;
            string ValidColumn;
            LocalStatusModel _ErrorModel;
            DateTime _UpdateTime;
            int _TaskTotalCount;
            int _TaskCurrentCount;
            bool _TaskResult;
            try
            {
                if (aComm.IsCancel)
                { return false; }

                // This holds the three columns read in EditPause plus a fourth;
                // UpdateOrAddParentState reads this set for every edited row.
                _SelectColumns = new SqlColumn[] {
                    new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736), TableName = JW_SeniorArticleDetail.TableName},
                };
                // aColumn comes first, followed by three fixed names. The same list is handed
                // unchanged to UpdateEventByUuid for every row.
                _UpdateColumns = new List<string>{ aColumn , l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)};
                ValidColumn = aColumn;
                // The value is validated once for the whole call, not once per row, since every
                // row receives the same aData.
                ValidResult _Result = SeniorArticleDetailValidate.Validate(aKey, aData, aColumn);
                _ErrorModel = null;
                if (_Result.IsError)
                {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = _Result.ErrorCode;
                }
                // The timestamp is taken once, so all rows of the call share it.
                _UpdateTime = DateTime.Now;
                _TaskTotalCount = aSelectedUuid.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // Each piece runs ChildUpdate; ForEach returns only after every piece has
                // finished.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new Action<List<Int64>>(ChildUpdate));
                // The outer helper commits only when the command was not cancelled and no piece
                // has left _TaskResult false.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // This catches setup and ForEach failures only; batch failures are handled inside
                // ChildUpdate.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally { _DBHelper.ReleaseWriter(); }
            #region 小块修改逻辑
            // Batch loop for one piece, using the same BatchSize stepping and per-batch
            // transactions as EditPause. Here, every edited row also refreshes its parent state.
            void ChildUpdate(List<Int64> aPiece)
            {
                DBHelper _TaskDBHelper = new DBHelper(aKey);
                TableFactory _TaskTableFactory = new TableFactory(aKey);
                var _TaskGroupTable = _TaskTableFactory.GetGroup();
                var _TaskTable = _TaskTableFactory.GetSeniorArticleDetail();   var _TaskModel = _TaskTable.Entity;
                // The handle shares the call-wide counters with every other piece.
                var _Handle = new Common.Task.TaskCommon.TaskHandle(ref _TaskTotalCount, ref _TaskCurrentCount, ref _TaskResult);
                int handledRowCount = 0;
                while (handledRowCount < aPiece.Count)
                {
                    List<Int64> pieceIndexs = aPiece.Skip(handledRowCount).Take(EditorConfig.BatchSize).ToList();
                    try
                    {
                        _TaskDBHelper.BeginTransaction();
                        // nums restarts at 1 for each batch's statements.
                        Int64 nums = 1;
                        foreach (var aIndex in pieceIndexs)
                        {
                            // This is true when aColumn, or one of the fixed names, equals
                            // modelCommon.SyncState. The status change is then run as a separate
                            // statement inside the same batch transaction, before the update.
                            if (_UpdateColumns.Any(x => x == modelCommon.SyncState))
                            {
                                _TaskDBHelper.ExecSql(_TaskModel.UpdateEventStatus(aIndex), EventStatus.Edit.ToString());
                            }
                            DbCommand pCommand = _TaskDBHelper.CreateCommand(_TaskModel.UpdateEventByUuid(_UpdateColumns, ref nums));
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.UuidNum, aIndex, ref nums);
                            // The value is keyed by _TaskModel.Columns.KeyColumn(aColumn), and the
                            // same aData string is bound for every row.
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.KeyColumn(aColumn), aData,ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), aComm.IDStr,ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736), _UpdateTime,ref nums);
                            pCommand.ExecuteNonQuery();
                            // Unlike EditPause, every edited row updates or adds its parent state,
                            // through the outer _DBHelper with the four-column set.
                            _TreeStatus.UpdateOrAddParentState(_DBHelper, aIndex, _SelectColumns);
                            _Handle.Suc(1);
                        }
                        // Rows of this batch become durable here; a later failing batch does not
                        // undo them.
                        _TaskDBHelper.Commit();
                        _TreeStatus.ChangeRow(pieceIndexs.Count);
                    }
                    catch (Exception ex)
                    {
                        // This rolls back the batch and the tree status, and reports the whole
                        // batch to Err.
                        _TaskDBHelper.Rollback();
                        _TreeStatus.Rollback();
                        _Handle.Err(pieceIndexs.Count);
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                    handledRowCount += pieceIndexs.Count;
                }
            }
            #endregion
        }

        #region 事件
        /// <summary>
        /// Adds a tracking parameter, built from DafaultValueConfig.DefaultXLPara and aKey.Key, to
        /// TargetUrl, Article1Url and Article2Url of each selected row. The row is then
        /// revalidated, and either the new links or the error codes are written. At most eight
        /// pieces run at once. Returns false on cancel, when _TaskResult is false after the pieces,
        /// or on an exception, which is logged with a fixed message; returns true after the outer
        /// helper and the tree status commit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<Int64> aUUIDs)
        {
            // The transaction opens before the try, so the finally releases the writer on every
            // exit.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            SqlColumn[] _SelectColumn;
            string[] _UpdateColumn;
            List<string> _ValidColumns;
            string _DefaultUrl;
            string _Para;
            DateTime _UpdateTime;
            int _TaskTotalCount;
            int _TaskCurrentCount;
            bool _TaskResult;
            try
            {
                if (aCommand.IsCancel)
                { return false; }

                // These are the columns read back for each row and also passed to
                // UpdateOrAddParentState. The first three are the ones UpdateValue pairs with
                // TargetUrl, Article1Url and Article2Url.
                _SelectColumn = new SqlColumn[] {
                    new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736), TableName = JW_SeniorArticleDetail.TableName},
                };
                // This repeats those three link columns and adds three more names; the clean-write
                // branch binds its six values in exactly this order.
                _UpdateColumn = new string[] { l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762) };
                // This restricts UpdateValue to the three link columns.
                _ValidColumns = new List<string>{ l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102), };
                // The first allowed domain is read here, so GetPCAllowDomain must return at least
                // one entry; an empty list makes the index throw into the catch below.
                _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // One parameter string serves the whole call, so every row gets the same value,
                // unlike Add, which may fetch a different one per parent.
                _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                _UpdateTime = DateTime.Now;
                _TaskTotalCount = aUUIDs.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // MaxDegreeOfParallelism caps the pieces running at once at eight, however many
                // pieces TaskCount produces.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, new Action<List<Int64>>(ChildUpdate));
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                // A fixed log message goes with the exception, so this failure can be told apart
                // from the piece-level errors logged without one.
                App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(194282), ex);
                return false;
            }
            finally { _DBHelper.ReleaseWriter();}
            #region 小块修改逻辑
            // For each row, ChildUpdate reads, adds the parameter, validates, and then takes one
            // of four outcomes. With no error and no change, the row is counted and nothing is
            // written. With no error and a change, the links are written. In the IsVictim branch,
            // each error code is written to its error field. In the remaining error branch, up to
            // three link errors are written with the editor and time.
            void ChildUpdate(List<Int64> aPiece)
            {
                DBHelper _TaskDBHelper = new DBHelper(aKey);
                TableFactory _TaskTableFactory = new TableFactory(aKey);
                var _TaskGroupTable = _TaskTableFactory.GetGroup();
                var _TaskTable = _TaskTableFactory.GetSeniorArticleDetail();   var _TaskModel = _TaskTable.Entity;
                var _Handle = new Common.Task.TaskCommon.TaskHandle(ref _TaskTotalCount, ref _TaskCurrentCount, ref _TaskResult);
                int handledRowCount = 0;
                while (handledRowCount < aPiece.Count)
                {
                    // Batches follow the same BatchSize stepping as the other edit methods, each
                    // in its own transaction.
                    List<Int64> pieceIndexs = aPiece.Skip(handledRowCount).Take(EditorConfig.BatchSize).ToList();
                    try
                    {
                        _TaskDBHelper.BeginTransaction();
                        Int64 nums = 1;
                        foreach (var aIndex in pieceIndexs)
                        {
                            // The row is selected by uuid with _SelectColumn. The id is added with
                            // AddParameter, not AddOutputParameter as in the writes.
                            DbCommand pCommand = _TaskDBHelper.CreateCommand(_TaskModel.SelectEventByUuid(_SelectColumn, ref nums));
                            _TaskDBHelper.AddParameter(pCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116430), aIndex, ref nums);
                            var _EventValues = new MSeniorArticleDetail();
                            // A row that cannot be read is counted with Err() and skipped, and
                            // nothing is written for it.
                            if (!GetCommonByReader(_EventValues, pCommand.ExecuteReader(), _TaskTable))
                            {
                                _Handle.Err();
                                continue;
                            }
                            //修改数据
                            Editor.Domain.EditorDB.MSeniorArticleDetail _ValidInfo = ((Editor.Domain.EditorDB.MSeniorArticleDetail)_EventValues);
                            // When no link gained the parameter, or UpdateValue threw, the row is
                            // skipped before validation and nothing is written for it.
                            if (!UpdateValue(_ValidInfo, _ValidColumns, _Para)) { continue; }
                            // Full validation runs on the in-memory row after the links change;
                            // its HasChange and ErrorModels drive the branches below.
                            var _Result = SeniorArticleDetailValidate.Validate(_ValidInfo);
                            #region 没有错误
                            if (!_Result.HasError())
                            {
                                // No error and no change means the row is counted as a success
                                // without any write.
                                if ((!_Result.HasChange))
                                {
                                    _Handle.Suc();
                                    continue;
                                }
                                // The clean-change branch binds six values in the order of
                                // _UpdateColumn, ending with the row's Uuid, and then refreshes
                                // the parent state.
                                DbCommand pCommands = _TaskDBHelper.CreateCommand(_TaskModel.UpdateEventByUuid(_UpdateColumn, ref nums));
                                _TaskDBHelper.AddOutputParameter(pCommands, _TaskModel.Columns.KeyColumn(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258)), _ValidInfo.TargetUrl, ref nums);
                                _TaskDBHelper.AddOutputParameter(pCommands, _TaskModel.Columns.KeyColumn(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992)), _ValidInfo.Article1Url, ref nums);
                                _TaskDBHelper.AddOutputParameter(pCommands, _TaskModel.Columns.KeyColumn(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102)), _ValidInfo.Article2Url, ref nums);
                                _TaskDBHelper.AddOutputParameter(pCommands, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), aCommand.IDStr, ref nums);
                                _TaskDBHelper.AddOutputParameter(pCommands, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736), _UpdateTime, ref nums);
                                _TaskDBHelper.AddOutputParameter(pCommands, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762), _ValidInfo.Uuid, ref nums);
                                pCommands.ExecuteNonQuery();
                                _TreeStatus.UpdateOrAddParentState(_DBHelper, aIndex, _SelectColumn);
                                _Handle.Suc();
                                continue;
                            }
                            #endregion
                            #region 错误认领
                            #region 受害者认领
                            // The IsVictim branch runs one statement per error model, writing its
                            // ErrorCode into the error field for its column, keyed by Uuid. The
                            // links, editor, time and parent state are not touched in this branch.
                            if (IsVictim(_Result))
                            {
                                foreach (var errorItem in _Result.ErrorModels)
                                {
                                    DbCommand pCommands = _TaskDBHelper.CreateCommand(_TaskModel.UpdateEventByUuid(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(160383), errorItem.ColumnName, ref nums));
                                    _TaskDBHelper.AddOutputParameter(pCommands,_TaskModel.ErrorField.KeyColumn(errorItem.ColumnName), errorItem.ErrorCode,ref nums);
                                    _TaskDBHelper.AddOutputParameter(pCommands, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762), _ValidInfo.Uuid, ref nums);
                                    pCommands.ExecuteNonQuery();
                                }
                                _Handle.Suc();
                                continue;
                            }
                            #endregion
                            #region 加害者认领
                            // The first error for each of the three link columns is picked. A
                            // column without an error gives null, and the null-conditional calls
                            // pass that null column name and code on to the builder and
                            // parameters.
                            var _Current = _Result.ErrorModels.Where(x => x.ColumnName == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258)).FirstOrDefault();
                            var _Current2 = _Result.ErrorModels.Where(x => x.ColumnName == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992)).FirstOrDefault();

                            var _Current3 = _Result.ErrorModels.Where(x => x.ColumnName == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102)).FirstOrDefault();

                            // One statement carries all three error pairs plus the editor, the
                            // time and the Uuid; it is followed by a parent state update, as in
                            // the clean branch.
                            DbCommand _FinalCommand = _TaskDBHelper.CreateCommand(_TaskModel.UpdateEventByUuid(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(160304), _Current?.ColumnName, _Current?.ErrorCode, _Current2?.ColumnName, _Current2?.ErrorCode,_Current3?.ColumnName,_Current3?.ErrorCode, ref nums));
                            _TaskDBHelper.AddOutputParameter(_FinalCommand, _TaskModel.ErrorField.KeyColumn(_Current?.ColumnName), _Current?.ErrorCode, ref nums);
                            _TaskDBHelper.AddOutputParameter(_FinalCommand, _TaskModel.ErrorField.KeyColumn(_Current2?.ColumnName), _Current2?.ErrorCode, ref nums);
                            _TaskDBHelper.AddOutputParameter(_FinalCommand, _TaskModel.ErrorField.KeyColumn(_Current3?.ColumnName), _Current3?.ErrorCode, ref nums);
                            _TaskDBHelper.AddOutputParameter(_FinalCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), aCommand.IDStr, ref nums);
                            _TaskDBHelper.AddOutputParameter(_FinalCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736), _UpdateTime, ref nums);
                            _TaskDBHelper.AddOutputParameter(_FinalCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762), _ValidInfo.Uuid, ref nums);
                            _FinalCommand.ExecuteNonQuery();
                            _TreeStatus.UpdateOrAddParentState(_DBHelper, aIndex, _SelectColumn);
                            _Handle.Suc();
                            #endregion
                            #endregion
                        }
                        // Every row of the batch, whatever branch it took, commits together here.
                        _TaskDBHelper.Commit();
                        _TreeStatus.ChangeRow(pieceIndexs.Count);
                    }
                    catch (Exception ex)
                    {
                        // A failure anywhere in the batch rolls back all of its rows and reports
                        // the full batch to Err.
                        _TaskDBHelper.Rollback();
                        _TreeStatus.Rollback();
                        _Handle.Err(pieceIndexs.Count);
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                    handledRowCount += pieceIndexs.Count;
                }
            }
            #region 事件复制逻辑
            // Applies TrackParaHelper.AddPara to each named link column and writes NewValue back
            // only where Result is true. Returns true when at least one column changed. Example:
            // if only Article1Url gets Result true, Article1Url alone changes and true is
            // returned. Names matching none of the cases are ignored. A null aResult returns
            // false, and an exception is logged and also returns false, which makes the caller
            // skip the row.
            bool UpdateValue(Editor.Domain.EditorDB.MSeniorArticleDetail aResult,List<string> aColumns,string aPara)
            {
                try
                {
                    bool _Result = false;
                    if (aResult == null) { return false; }
                    foreach (var item in aColumns)
                    {
                        switch (item)
                        {
                            // Each case compares the name with one link column and updates the
                            // matching property, so the order of aColumns does not matter.
                            case string column when column == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258):
                                var _TargetUrl = TrackParaHelper.AddPara(aResult.TargetUrl, aPara);
                                if (_TargetUrl.Result) { aResult.TargetUrl = _TargetUrl.NewValue; _Result = true; }
                                break;
                            case string column when column == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992):
                                var _Article1Url = TrackParaHelper.AddPara(aResult.Article1Url, aPara);
                                if (_Article1Url.Result) { aResult.Article1Url = _Article1Url.NewValue; _Result = true; }
                                break;
                            case string column when column == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102):
                                var _Article2Url = TrackParaHelper.AddPara(aResult.Article2Url, aPara);
                                if (_Article2Url.Result) { aResult.Article2Url = _Article2Url.NewValue; _Result = true; }
                                break;
                            default: break;
                        }
                    }
                    return _Result;
                }
                catch(Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190944), ex);
                    return false;
                }
            }
            #endregion
            #endregion
        }
        /// <summary>
        /// Mirror of AddTrackPara that removes the tracking parameter with TrackParaHelper.DelPara
        /// instead of adding one, so no parameter string or default domain is prepared. It reads
        /// seven columns per row instead of eight. Batching, the eight-piece cap, the write
        /// branches and the return rules match AddTrackPara, and failures are logged with their own
        /// fixed message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<Int64> aUUIDs)
        {
            // The transaction opens before the try, so the finally releases the writer on every
            // path.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            SqlColumn[] _SelectColumn;
            string[] _UpdateColumn;
            List<string> _ValidColumns;
            DateTime _UpdateTime;
            int _TaskTotalCount;
            int _TaskCurrentCount;
            bool _TaskResult;
            try
            {
                if (aCommand.IsCancel)
                { return false; }

                _SelectColumn = new SqlColumn[] {
                    new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), TableName =JW_SeniorArticleDetail.TableName},new SqlColumn{ ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736), TableName = JW_SeniorArticleDetail.TableName},
                };
                // Same six names, in the same order, as the values bound in the clean-write branch
                // below.
                _UpdateColumn = new string[] { l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762) };
                _ValidColumns = new List<string>{ l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102), };
                _UpdateTime = DateTime.Now;
                _TaskTotalCount = aUUIDs.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // Same eight-piece cap as AddTrackPara.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, new Action<List<Int64>>(ChildUpdate));
                // Commits only when the command was not cancelled and _TaskResult is still true
                // after all pieces.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(194348), ex);
                return false;
            }
            finally { _DBHelper.ReleaseWriter();}
            #region 事件复制逻辑
            // Same rules as the add version, but DelPara takes only the current value. A column
            // changes only when DelPara reports Result true, and the method returns true when at
            // least one did.
            bool UpdateValue(Editor.Domain.EditorDB.MSeniorArticleDetail aResult,List<string> aColumns)
            {
                try
                {
                    bool _Result = false;
                    if (aResult == null) { return false; }
                    foreach (var item in aColumns)
                    {
                        switch (item)
                        {
                            case string column when column == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258):
                                var _TargetUrl = TrackParaHelper.DelPara(aResult.TargetUrl);
                                if (_TargetUrl.Result) { aResult.TargetUrl = _TargetUrl.NewValue; _Result = true; }
                                break;
                            case string column when column == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992):
                                var _Article1Url = TrackParaHelper.DelPara(aResult.Article1Url);
                                if (_Article1Url.Result) { aResult.Article1Url = _Article1Url.NewValue; _Result = true; }
                                break;
                            case string column when column == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102):
                                var _Article2Url = TrackParaHelper.DelPara(aResult.Article2Url);
                                if (_Article2Url.Result) { aResult.Article2Url = _Article2Url.NewValue; _Result = true; }
                                break;
                            default: break;
                        }
                    }
                    return _Result;
                }
                catch(Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190944), ex);
                    return false;
                }
            }
            #endregion
            #region 小块修改逻辑
            // The steps match AddTrackPara's ChildUpdate; only the UpdateValue call differs, and
            // it takes no parameter string.
            void ChildUpdate(List<Int64> aPiece)
            {
                DBHelper _TaskDBHelper = new DBHelper(aKey);
                TableFactory _TaskTableFactory = new TableFactory(aKey);
                var _TaskGroupTable = _TaskTableFactory.GetGroup();
                var _TaskTable = _TaskTableFactory.GetSeniorArticleDetail();   var _TaskModel = _TaskTable.Entity;
                var _Handle = new Common.Task.TaskCommon.TaskHandle(ref _TaskTotalCount, ref _TaskCurrentCount, ref _TaskResult);
                int handledRowCount = 0;
                while (handledRowCount < aPiece.Count)
                {
                    List<Int64> pieceIndexs = aPiece.Skip(handledRowCount).Take(EditorConfig.BatchSize).ToList();
                    try
                    {
                        _TaskDBHelper.BeginTransaction();
                        Int64 nums = 1;
                        foreach (var aIndex in pieceIndexs)
                        {
                            DbCommand pCommand = _TaskDBHelper.CreateCommand(_TaskModel.SelectEventByUuid(_SelectColumn, ref nums));
                            _TaskDBHelper.AddParameter(pCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116430), aIndex, ref nums);
                            var _EventValues = new MSeniorArticleDetail();
                            // An unreadable row is counted as an error and skipped.
                            if (!GetCommonByReader(_EventValues, pCommand.ExecuteReader(), _TaskTable))
                            {
                                _Handle.Err();
                                continue;
                            }
                            //修改数据
                            Editor.Domain.EditorDB.MSeniorArticleDetail _ValidInfo = ((Editor.Domain.EditorDB.MSeniorArticleDetail)_EventValues);
                            // Rows whose links have no parameter to remove are skipped here, with
                            // nothing written.
                            if (!UpdateValue(_ValidInfo, _ValidColumns)) { continue; }
                            // Revalidation runs on the links after the parameter has been removed.
                            var _Result = SeniorArticleDetailValidate.Validate(_ValidInfo);
                            #region 没有错误
                            if (!_Result.HasError())
                            {
                                if ((!_Result.HasChange))
                                {
                                    _Handle.Suc();
                                    continue;
                                }
                                // The clean-change branch writes the three stripped links, the
                                // editor, the time and the Uuid in _UpdateColumn order.
                                DbCommand pCommands = _TaskDBHelper.CreateCommand(_TaskModel.UpdateEventByUuid(_UpdateColumn, ref nums));
                                _TaskDBHelper.AddOutputParameter(pCommands, _TaskModel.Columns.KeyColumn(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258)), _ValidInfo.TargetUrl, ref nums);
                                _TaskDBHelper.AddOutputParameter(pCommands, _TaskModel.Columns.KeyColumn(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992)), _ValidInfo.Article1Url, ref nums);
                                _TaskDBHelper.AddOutputParameter(pCommands, _TaskModel.Columns.KeyColumn(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102)), _ValidInfo.Article2Url, ref nums);
                                _TaskDBHelper.AddOutputParameter(pCommands, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), aCommand.IDStr, ref nums);
                                _TaskDBHelper.AddOutputParameter(pCommands, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736), _UpdateTime, ref nums);
                                _TaskDBHelper.AddOutputParameter(pCommands, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762), _ValidInfo.Uuid, ref nums);
                                pCommands.ExecuteNonQuery();
                                _TreeStatus.UpdateOrAddParentState(_DBHelper, aIndex, _SelectColumn);
                                _Handle.Suc();
                                continue;
                            }
                            #endregion
                            #region 错误认领
                            #region 受害者认领
                            // The IsVictim branch writes one error code per error model into its
                            // column's error field.
                            if (IsVictim(_Result))
                            {
                                foreach (var errorItem in _Result.ErrorModels)
                                {
                                    DbCommand pCommands = _TaskDBHelper.CreateCommand(_TaskModel.UpdateEventByUuid(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(160383), errorItem.ColumnName, ref nums));
                                    _TaskDBHelper.AddOutputParameter(pCommands,_TaskModel.ErrorField.KeyColumn(errorItem.ColumnName), errorItem.ErrorCode,ref nums);
                                    _TaskDBHelper.AddOutputParameter(pCommands, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762), _ValidInfo.Uuid, ref nums);
                                    pCommands.ExecuteNonQuery();
                                }
                                _Handle.Suc();
                                continue;
                            }
                            #endregion
                            #region 加害者认领
                            // These pick the first error per link column, with null where that
                            // column has no error.
                            var _Current = _Result.ErrorModels.Where(x => x.ColumnName == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258)).FirstOrDefault();
                            var _Current2 = _Result.ErrorModels.Where(x => x.ColumnName == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992)).FirstOrDefault();

                            var _Current3 = _Result.ErrorModels.Where(x => x.ColumnName == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102)).FirstOrDefault();

                            // The combined error write is followed by a parent state update.
                            DbCommand _FinalCommand = _TaskDBHelper.CreateCommand(_TaskModel.UpdateEventByUuid(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(160304), _Current?.ColumnName, _Current?.ErrorCode, _Current2?.ColumnName, _Current2?.ErrorCode,_Current3?.ColumnName,_Current3?.ErrorCode, ref nums));
                            _TaskDBHelper.AddOutputParameter(_FinalCommand, _TaskModel.ErrorField.KeyColumn(_Current?.ColumnName), _Current?.ErrorCode, ref nums);
                            _TaskDBHelper.AddOutputParameter(_FinalCommand, _TaskModel.ErrorField.KeyColumn(_Current2?.ColumnName), _Current2?.ErrorCode, ref nums);
                            _TaskDBHelper.AddOutputParameter(_FinalCommand, _TaskModel.ErrorField.KeyColumn(_Current3?.ColumnName), _Current3?.ErrorCode, ref nums);
                            _TaskDBHelper.AddOutputParameter(_FinalCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), aCommand.IDStr, ref nums);
                            _TaskDBHelper.AddOutputParameter(_FinalCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736), _UpdateTime, ref nums);
                            _TaskDBHelper.AddOutputParameter(_FinalCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762), _ValidInfo.Uuid, ref nums);
                            _FinalCommand.ExecuteNonQuery();
                            _TreeStatus.UpdateOrAddParentState(_DBHelper, aIndex, _SelectColumn);
                            _Handle.Suc();
                            #endregion
                            #endregion
                        }
                        // The batch commits as a whole, and ChangeRow counts its rows.
                        _TaskDBHelper.Commit();
                        _TreeStatus.ChangeRow(pieceIndexs.Count);
                    }
                    catch (Exception ex)
                    {
                        _TaskDBHelper.Rollback();
                        _TreeStatus.Rollback();
                        _Handle.Err(pieceIndexs.Count);
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                    handledRowCount += pieceIndexs.Count;
                }
            }
            #endregion
        }
        /// <summary>
        /// Inserts one copy of aData under each parent id in aParents, adds a tracking parameter to
        /// its three links, and records link and validation errors on the new row. Parents are read
        /// first, in one query per piece. Those passing BSeniorArticleBlock.ValidateByPro get a
        /// parameter fetched from XlQueryStrFactory, and the rest use the default format. On
        /// success, the outer helper, GridIndexFactory and tree status are committed in that order.
        /// Cancel, a false shared result or an exception rolls back the outer helper and returns
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Add(TaskCommand aComm, DBKey aKey, List<Int64> aParents, MSeniorArticleDetail aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // GridIndexFactory is committed only on the success path, alongside the tree status.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            SqlColumn[] _ParentSelectColumns;
            int _TaskTotalCount;
            int _TaskCurrentCount;
            bool _TaskResult;
            try
            {
                if (aComm.IsCancel)
                { return false; }
                // These are parent columns read from JW_Group, not from the detail table.
                _ParentSelectColumns = new SqlColumn[] {
                    new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), TableName =JW_Group.TableName},new SqlColumn{ ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), TableName =JW_Group.TableName},new SqlColumn{ ColumnName =l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762), TableName =JW_Group.TableName},new SqlColumn{ ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928), TableName = JW_Group.TableName},
                };
                // Progress counts parents, one inserted row each.
                _TaskTotalCount = aParents.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // No ParallelOptions are passed here, so the cap of eight used by the track
                // methods does not apply.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), new Action<List<Int64>>(ChildUpdate));
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally { _DBHelper.ReleaseWriter(); }
            #region 事件复制逻辑
            // Declared async void but it contains no await, so each call runs to its end on the
            // calling thread. Unlike the batch edits, the whole piece is one transaction, so a
            // failure rolls back every insert of the piece.
            async void ChildUpdate(List<Int64> aPiece)
            {
                DBHelper _TaskDBHelper = new DBHelper(aKey);
                TableFactory _TaskTableFactory = new TableFactory(aKey);
                var _TaskGroupTable = _TaskTableFactory.GetGroup();
                var _TaskTable = _TaskTableFactory.GetSeniorArticleDetail();  var _TaskModel = _TaskTable.Entity;
                var _TaskGroupModel = _TaskGroupTable.Entity;
                List<Int64> pieceIndexs = aPiece.ToList();
                var _Handle = new Common.Task.TaskCommon.TaskHandle(ref _TaskTotalCount, ref _TaskCurrentCount, ref _TaskResult);
                try
                {
                    _TaskDBHelper.BeginTransaction();
                    #region 搜索父级别数据
                    Int64 nums = 1;
                    // SelectByUuids builds one query for all ids in the piece, and _ParaNum is the
                    // base that the id parameters are numbered from. Each id at position i is
                    // bound under KeyColumn(_ParaNum + i). Example: three ids with a _ParaNum of 5
                    // are bound under keys 5, 6 and 7. An empty piece fails at pieceIndexs[0] and
                    // goes to the catch.
                    DbCommand _Commands = _TaskDBHelper.CreateCommand(_TaskGroupModel.SelectByUuids(_ParentSelectColumns, aPiece , out Int64 _ParaNum, ref nums));
                    _TaskDBHelper.AddParameter(_Commands, _TaskGroupModel.KeyColumn(_ParaNum), pieceIndexs[0], ref nums);
                    for (Int64 i = 1; i < pieceIndexs.Count; i++)
                    {
                        _TaskDBHelper.AddParameter(_Commands, _TaskGroupModel.KeyColumn(_ParaNum + i), pieceIndexs[(int)i], ref nums);
                    }
                    var _WaitValidParents = new List<MGroup>();
                    var _Reader = _Commands.ExecuteReader();
                    // Only ids that have a group row are collected; a missing parent later yields
                    // a null _GroupEntity.
                    while (_Reader.Read())
                    {
                        var _WaitValidParent = new MGroup();
                        GetCommonByReader((MGroup)_WaitValidParent, _Reader, _TaskGroupTable);
                        _WaitValidParents.Add(_WaitValidParent);
                    }
                    _Reader.Close();
                    #endregion
                    // These three link columns get the parameter and the domain check, and they
                    // are rewritten after the insert.
                    var _AllowValidColumn = new string[] { l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992),l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102) };
                    List<string> _AllowDomains = AllowDomainFactory.GetPCAllowDomain(aKey);
                    // _AllowDomains must hold at least one entry, or this index throws into the
                    // catch and the piece is rolled back.
                    string _DefaultUrl = _AllowDomains[0];
                    XlQueryStrFactory _XlQueryStrFactory = new XlQueryStrFactory(aKey);
                    // _BlockData holds the parents that pass ValidateByPro with false as the third
                    // argument. One GetParaAsync task is started per such parent, and Task.WaitAll
                    // blocks until all of them finish, before any row is written.
                    var _BlockData = _WaitValidParents.Where(x => BSeniorArticleBlock.ValidateByPro(aKey.Key, x, false)).ToList();
                    Task<string>[] waitingTasks = new Task<string>[_BlockData.Count];
                    // aData is validated once per piece. _UpdateResult and its ErrorModels list
                    // are then shared by every parent in the piece, and the link errors found
                    // below are added to that same list.
                    var _UpdateResult = SeniorArticleDetailValidate.Validate(aKey, aData);
                    var _ErrorModels = _UpdateResult.ErrorModels;
                    for (Int32 i =0;i< _BlockData.Count;i ++)
                    {
                        waitingTasks[i] = _XlQueryStrFactory.GetParaAsync();
                    }
                    Task.WaitAll(waitingTasks);
                    // The fetched strings are kept in task order, which is the order of
                    // _BlockData.
                    List<string> _ParaResult =new List<string>();
                    foreach(var item in waitingTasks)
                    {
                        _ParaResult.Add(item.Result);
                    }
                    // _Times is the index of the next unused fetched string. nums restarts at 1
                    // because the parent select above already advanced it.
                    int _Times = 0;
                    nums = 1;
                    foreach (var aIndex in pieceIndexs)
                    {
                        //第一步：修改传入的数据
                        // Each parent gets its own copy of aData, so its links take only its own
                        // parameter and its Uuid is its own, whichever piece runs alongside.
                        Editor.Domain.EditorDB.MSeniorArticleDetail _ValidInfo = new Editor.Domain.EditorDB.MSeniorArticleDetail();
                        // The copy is filled from aData before its links are changed, so aData
                        // itself is never altered.
                        _ValidInfo.Copy(aData);
                        // This is the default parameter, used when the parent does not pass the
                        // check below.
                        string _NewPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                        MGroup _GroupEntity = _WaitValidParents.Where(x => x.Uuid == aIndex).FirstOrDefault();
                        // A parent passing the two-argument ValidateByPro takes the next fetched
                        // string. Example: if the first and third parents pass, they use
                        // _ParaResult[0] and _ParaResult[1], and the second keeps the default.
                        // This requires the two-argument check to pass for the same parents, in
                        // the same order, as the filter that sized _ParaResult.
                        if (BSeniorArticleBlock.ValidateByPro(aKey.Key, _GroupEntity))
                        {
                            { _NewPara = _ParaResult[_Times]; }
                            _Times++;
                        }
                        foreach (var aColumn in _AllowValidColumn)
                        {
                            switch (aColumn)
                            {
                                // For each link, an empty MatchString is treated as the first
                                // allowed domain. A match outside _AllowDomains adds an error
                                // whose message is formatted with the column, the match and the
                                // allowed list. Otherwise, if the parameter was added and the
                                // column has no error yet, HasChange is set. Example: with allowed
                                // domains a and b, a match of c adds an error, and an empty match
                                // counts as a and passes.
                                case string column when column == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258):
                                    var _TargetUrl = TrackParaHelper.AddPara(_ValidInfo.TargetUrl, _NewPara);
                                    // Unlike UpdateValue in the track methods, NewValue is written
                                    // back even when Result is false.
                                    _ValidInfo.TargetUrl = _TargetUrl.NewValue;
                                    if(string.IsNullOrEmpty(_TargetUrl.MatchString)) 
                                    {
                                        _TargetUrl.MatchString = _DefaultUrl; 
                                    }
                                    if (_AllowDomains.All(x => x != _TargetUrl.MatchString))
                                    {
                                        var _Error = new LocalStatusModel
                                        {
                                            Uuid = _ValidInfo.Uuid,
                                            ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258),
                                            ErrorCode = EditorErrorCode.E_SeniorArticleDetail.TargetUrl,
                                            ErrorInfo = string.Format(EditorErrorCode.E_SeniorArticleDetail.TargetUrl.GetEnumDescription(), l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258), _TargetUrl.MatchString, string.Join(",", _AllowDomains)),
                                        };
                                        _ErrorModels.Add(_Error);
                                    }
                                    else if (_TargetUrl.Result && _ErrorModels.All(x => x.ColumnName != l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258)))
                                    {
                                        _UpdateResult.HasChange = true;
                                    }

                                    break;
                                // Article1Url and Article2Url go through the same three checks,
                                // each with its own error code and column name.
                                case string column when column == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992):
                                    var _Article1Url = TrackParaHelper.AddPara(_ValidInfo.Article1Url, _NewPara);
                                    _ValidInfo.Article1Url = _Article1Url.NewValue;
                                    if (string.IsNullOrEmpty(_Article1Url.MatchString)) { _Article1Url.MatchString = _DefaultUrl; }
                                    if (_AllowDomains.All(x => x != _Article1Url.MatchString))
                                    {
                                        var _Error = new LocalStatusModel
                                        {
                                            Uuid = _ValidInfo.Uuid,
                                            ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992),
                                            ErrorCode = EditorErrorCode.E_SeniorArticleDetail.Article1Url,
                                            ErrorInfo = string.Format(EditorErrorCode.E_SeniorArticleDetail.Article1Url.GetEnumDescription(), l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992), _Article1Url.MatchString, string.Join(",", _AllowDomains)),
                                        };
                                        _ErrorModels.Add(_Error);
                                    }
                                    else if (_Article1Url.Result && _ErrorModels.All(x => x.ColumnName != l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992)))
                                    {
                                        _UpdateResult.HasChange = true;
                                    }

                                    break;
                                case string column when column == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102):
                                    var _Article2Url = TrackParaHelper.AddPara(_ValidInfo.Article2Url, _NewPara);
                                    _ValidInfo.Article2Url = _Article2Url.NewValue;
                                    if (string.IsNullOrEmpty(_Article2Url.MatchString)) { _Article2Url.MatchString = _DefaultUrl; }
                                    if (_AllowDomains.All(x => x != _Article2Url.MatchString))
                                    {
                                        var _Error = new LocalStatusModel
                                        {
                                            Uuid = _ValidInfo.Uuid,
                                            ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102),
                                            ErrorCode = EditorErrorCode.E_SeniorArticleDetail.Article2Url,
                                            ErrorInfo = string.Format(EditorErrorCode.E_SeniorArticleDetail.Article2Url.GetEnumDescription(), l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102), _Article2Url.MatchString, string.Join(",", _AllowDomains)),
                                        };
                                        _ErrorModels.Add(_Error);
                                    }
                                    else if (_Article2Url.Result && _ErrorModels.All(x => x.ColumnName != l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102)))
                                    {
                                        _UpdateResult.HasChange = true;
                                    }

                                    break;
                                default: break;
                            }
                        }
                        // HasError hands out the current error list. Entries without ErrorInfo get
                        // their code's enum description, so every stored error carries text.
                        _UpdateResult.HasError(out List<LocalStatusModel> _Errors);
                        foreach (var _Error in _Errors)
                        {
                            if (_Error != null && string.IsNullOrEmpty(_Error.ErrorInfo))
                            {
                                _Error.ErrorInfo = _Error.ErrorCode.GetEnumDescription();
                            }
                        }

                        #region 修改事件内容
                        {

                            // The row is inserted with the copied fields, the parent id as
                            // GroupLinkId, the adjusted links, and BMySql.AddEvent bound under
                            // modelCommon.EditTime. ExecuteScalar's result becomes the row's Uuid,
                            // which the follow-up statements below use to find it.
                            DbCommand pCommand = _TaskDBHelper.CreateCommand(_TaskModel.AddEvent(ref nums));
                            _TaskDBHelper.AddOutputParameter(pCommand, modelCommon.EditTime, BMySql.AddEvent,ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand,_TaskModel.Columns.GroupLinkId, aIndex,ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.KeyColumn(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258)), _ValidInfo.TargetUrl, ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.KeyColumn(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992)), _ValidInfo.Article1Url, ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.KeyColumn(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102)), _ValidInfo.Article2Url, ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.LineDate, _ValidInfo.LineDate,ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.LabelInsertPosition, _ValidInfo.LabelInsertPosition, ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.AuthorAccount, _ValidInfo.AuthorAccount, ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.AuthorCookie, _ValidInfo.AuthorCookie, ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.TextSegment, _ValidInfo.TextSegment, ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.Label1, _ValidInfo.Label1,ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.Label2, _ValidInfo.Label2, ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.Label3, _ValidInfo.Label3, ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.Label4, _ValidInfo.Label4, ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.LikeCount, _ValidInfo.LikeCount, ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, _TaskModel.Columns.Login, _ValidInfo.Login,ref nums);
                            // AI commands get the fixed bot name; other commands get their IDStr
                            // formatted through EditorNameFormat.
                            _TaskDBHelper.AddOutputParameter(pCommand, modelCommon.EditorName, aComm.IsAI? modelCommon.BotEditorNameFormat:string.Format(modelCommon.EditorNameFormat, aComm.IDStr), ref nums);
                            _TaskDBHelper.AddOutputParameter(pCommand, modelCommon.EditDate, DateTime.Now, ref nums);
                            _ValidInfo.Uuid = (Int64)pCommand.ExecuteScalar();
                        }
                        #endregion
                            #region 非法数据修改
                            // With no errors and a change, the three link columns are written
                            // again on the new row, keyed by UuidNum.
                            if (!_UpdateResult.HasError())
                            {
                                if (_UpdateResult.HasChange)
                                {
                                    DbCommand pCommand2 = _TaskDBHelper.CreateCommand(_TaskModel.UpdateEvent(_AllowValidColumn, ref nums));
                                    _TaskDBHelper.AddOutputParameter(pCommand2, _TaskModel.UuidNum, _ValidInfo.Uuid, ref nums);
                                    _TaskDBHelper.AddOutputParameter(pCommand2, _TaskModel.Columns.KeyColumn(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258)), _ValidInfo.TargetUrl, ref nums);
                                    _TaskDBHelper.AddOutputParameter(pCommand2, _TaskModel.Columns.KeyColumn(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992)), _ValidInfo.Article1Url, ref nums);
                                    _TaskDBHelper.AddOutputParameter(pCommand2, _TaskModel.Columns.KeyColumn(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102)), _ValidInfo.Article2Url, ref nums);
                                    pCommand2.ExecuteNonQuery();
                                }
                            }
                            #endregion
                            #region 错误认领
                                #region 受害者认领
                                // Both error steps run for every inserted row, whether it has
                                // errors or not. The IsVictim branch writes each error code into
                                // its column's error field. The other branch writes up to three
                                // link error pairs, with null where a link has none. Each path
                                // counts one success.
                                if (IsVictim(_UpdateResult))
                                {
                                    foreach (var errorItem in _UpdateResult.ErrorModels)
                                    {
                                        DbCommand pCommands = _TaskDBHelper.CreateCommand(_TaskModel.UpdateEvent(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(160383), errorItem.ColumnName, ref nums));
                                        _TaskDBHelper.AddOutputParameter(pCommands, _TaskModel.ErrorField.KeyColumn(errorItem.ColumnName), errorItem.ErrorCode, ref nums);
                                        _TaskDBHelper.AddOutputParameter(pCommands, _TaskModel.UuidNum, _ValidInfo.Uuid, ref nums);
                                        pCommands.ExecuteNonQuery();
                                    }
                                    _Handle.Suc();
                                }
                                else
                                {
                                #endregion
                                        #region 加害者认领
                                    // These pick the first error for each link column; a link
                                    // without an error passes null name and code to the builder.
                                    var _Current = _UpdateResult.ErrorModels.Where(x => x.ColumnName == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258)).FirstOrDefault();
                                    var _Current2 = _UpdateResult.ErrorModels.Where(x => x.ColumnName == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6992)).FirstOrDefault();

                                    var _Current3 = _UpdateResult.ErrorModels.Where(x => x.ColumnName == l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7102)).FirstOrDefault();
                                    DbCommand _FinalCommand = _TaskDBHelper.CreateCommand(_TaskModel.UpdateEvent(l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(160304), _Current?.ColumnName, _Current?.ErrorCode, _Current2?.ColumnName, _Current2?.ErrorCode,_Current3?.ColumnName,_Current3?.ErrorCode, ref nums));
                                    _TaskDBHelper.AddOutputParameter(_FinalCommand, _TaskModel.ErrorField.KeyColumn(_Current?.ColumnName), _Current?.ErrorCode, ref nums);
                                    _TaskDBHelper.AddOutputParameter(_FinalCommand, _TaskModel.ErrorField.KeyColumn(_Current2?.ColumnName), _Current2?.ErrorCode, ref nums);
                                    _TaskDBHelper.AddOutputParameter(_FinalCommand, _TaskModel.ErrorField.KeyColumn(_Current3?.ColumnName), _Current3?.ErrorCode, ref nums);
                                    _TaskDBHelper.AddOutputParameter(_FinalCommand, _TaskModel.UuidNum, _ValidInfo.Uuid, ref nums);
                                    _FinalCommand.ExecuteNonQuery();
                                    _Handle.Suc();
                                }
                                #endregion
                        #endregion
                    }
                    // One commit covers every parent of the piece, and ChangeRow is then given the
                    // piece's full count.
                    _TaskDBHelper.Commit();
                    _TreeStatus.ChangeRow(pieceIndexs.Count);
                } 
                catch (Exception ex)
                {
                    // Any failure undoes every insert of the piece and reports the whole piece to
                    // Err.
                    _TaskDBHelper.Rollback();
                    _TreeStatus.Rollback();
                    _Handle.Err(pieceIndexs.Count);
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                }
            }
            #endregion
        }
        #endregion
    }
}
