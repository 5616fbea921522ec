/*
 * Applies two bulk edits to short-sublink records. WordDelete opens one transaction, splits the
 * selected UUIDs into chunks and runs them in parallel through a shared DeleteTaskState. It may
 * then run a repeat check on the collected parent keys, and finally either commits the database
 * and the grid and tree factories or rolls everything back. InsertWordIntoFields works on one
 * model in memory: it inserts a string into each chosen Text or Url column and reports whether
 * anything changed. Every parallel chunk in WordDelete reads and writes the same _State object, so
 * the steps after the parallel run see what all chunks left there.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Linq;
using Editor.DalSQLite.EditorDB;
using Editor.DalSQLite;
using Jw.Common;
using App.Logging;


namespace Editor.BLL.EditorDB
{
	/// <summary>
    /// 功能说明：PC端短链接 BLL
    /// </summary>
    public partial class BPCShortSublinks
    {
        #region ------------------ 类方法 ------------------

		#region WordDelete
        /// <summary>
        /// Returns an AdvEditResult whose Result is true only on the commit path. Cancellation, a
        /// false task result or any exception all give false.
        /// </summary>
        public static Editor.Domain.Common.AdvEditResult WordDelete(Editor.Domain.Common.TaskCommand aComm, Editor.Domain.Common.DBKey aKey, List<Int64> aSelectedUuid, Editor.Domain.Common.WordDeleteEditModel aData)
        {
            #region --- 关键流程判断 ---
            // One state object holds the inputs, the single DBHelper and the factories, and is
            // passed to every parallel chunk through its ProcessDeleteRows method.
            DeleteTaskState _State = new DeleteTaskState();
            _State.aComm = aComm;
            _State.aData = aData;
            _State.aKey = aKey;
            _State._DBHelper = new DBHelper(_State.aKey);
            // The transaction is begun before the try block. If the cancel check below returns
            // early, Rollback is not called, but the finally block still releases the writer.
            _State._DBHelper.BeginTransaction();
            _State._GridAgent = new GridIndexFactory(_State.aKey);
            _State._TreeStatus = new TreeEditStatusFactory(_State.aKey);
            _State._EditResult = new Editor.Domain.Common.AdvEditResult();
            try
            {
                // Cancellation is checked once before any columns are set up or rows are touched.
                if (_State.aComm.IsCancel)
                {
                    _State._EditResult.Result = false;
                    return _State._EditResult;
                }
                #endregion

                #region --- 数据变量及回滚命令初始化 ---
                // UUID, Tag and LastUpdateTime are always written. LocalStatus is added only when
                // duplicate checking or backup is needed. The user's chosen columns come last.
                _State._UpdateColumns = new List<string>() { Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.LastUpdateTime };
                // NeedRepeat decides this from the user's chosen columns alone, before any rows
                // are processed.
                _State._NeedRepeat = NeedRepeat(_State.aData.Coloums);
                if (_State._NeedRepeat || _State.aData.NeedBackup) _State._UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.LocalStatus);
                // For example, with Coloums = [Text1], NeedRepeat true and no backup, the list
                // becomes UUID, Tag, LastUpdateTime, LocalStatus, Text1.
                _State._UpdateColumns.AddRange(_State.aData.Coloums);
                // A thread-safe map, because the parallel chunks all share it through _State. Only
                // its keys are used afterwards, as the input to RepeatValid.
                _State._ParentDic = new ConcurrentDictionary<long, long>();
                // The timestamp is captured once, before the parallel step, so every chunk reads
                // the same value from _State.
                _State._UpdateTime = DateTime.Now;
                // The total counts UUIDs, not chunks. The current count starts at zero for this
                // run.
                _State._TaskTotalCount = aSelectedUuid.Count;
                _State._TaskCurrentCount = 0;
                // Starts true. If it is false once the parallel step ends, the whole transaction
                // is rolled back further down.
                _State._TaskResult = true;
                #endregion

                #region --- 并行修改处理 ---
                // Parallel.ForEach blocks until every chunk has finished, so the checks below see
                // the final shared state. An exception thrown inside a chunk surfaces here as an
                // AggregateException and lands in the catch block.
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new Action<List<long>>(_State.ProcessDeleteRows));
                #endregion

                #region --- 修改模式删除处理，重复强制过滤处理 ---
                // The repeat check is considered only under the same condition that added
                // LocalStatus to the update columns.
                if (_State._NeedRepeat || _State.aData.NeedBackup)
                {
                    // The check runs only when the configuration does not ignore repeat checking
                    // (the value 0) and at least one parent key was collected. It uses the
                    // transaction's own connection, so it runs before the commit.
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _State._ParentDic.Count > 0)
                    {
                        //重复检查
                        RepeatValid(_State._DBHelper.Conn, _State._ParentDic.Keys.ToList());
                    }
                }
                #endregion

                #region --- 总体处理 ---
                //判断是否取消操作
                if (_State.aComm.IsCancel || !_State._TaskResult)
                {
                    // This path covers a cancel that arrived during the parallel step and a chunk
                    // that cleared _TaskResult. No factory commit happens here.
                    _State._DBHelper.Rollback();
                    _State._EditResult.Result = false;
                    return _State._EditResult;
                }

                #region --- 本地提交 ---
                // The database commits first. If it throws, the catch block rolls back and neither
                // the grid nor the tree factory is committed.
                _State._DBHelper.Commit();
                // The grid factory is committed only when a backup was requested. The tree status
                // factory is committed on every successful run.
                if (_State.aData.NeedBackup) _State._GridAgent.Commit();
                _State._TreeStatus.Commit();
                #endregion

                _State._EditResult.Result = true;
                return _State._EditResult;
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure, including one from inside the parallel chunks, rolls back the
                // transaction and is logged rather than rethrown.
                _State._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _State._EditResult.Result = false;
                return _State._EditResult;
            }
            finally
            {
                // Runs on every exit path, including the early cancel return, so the writer is
                // always released.
                _State._DBHelper.ReleaseWriter();
            }
        }
		#endregion

        #region WordInsert
        /// <summary>
        /// Edits aModel in place and saves nothing. It returns true if at least one column was
        /// changed, and false if none were or if an exception happened before the first change.
        /// </summary>
        private static bool InsertWordIntoFields(Editor.Domain.EditorDB.MPCShortSublinks aModel, Editor.Domain.Common.WordInsertEditModel aData)
        {
            bool _Result = false;
            try
            {
                // Column names that match no case below are ignored without error, and the same
                // column listed twice is edited twice.
                foreach (var _Column in aData.Coloums)
                {
                    switch (_Column)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Text1:
                            // Here continue goes on to the next column of the foreach, not out of
                            // the switch. With IsSkipNull set, a null or empty value is left
                            // alone.
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text1)) continue;
                            // The helper gets the current value, the text to insert and the
                            // position. The field is overwritten only when the helper reports
                            // success.
                            var _AdvResult_Text1 = Editor.Domain.Common.WordEditHelper.WordEditInsert(aModel.Text1, aData.InsertString, aData.Post);
                            // Setting _Result means one column that succeeds is enough to make the
                            // whole call return true.
                            if (_AdvResult_Text1.Result) { aModel.Text1 = _AdvResult_Text1.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Text2:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text2)) continue;
                            var _AdvResult_Text2 = Editor.Domain.Common.WordEditHelper.WordEditInsert(aModel.Text2, aData.InsertString, aData.Post);
                            if (_AdvResult_Text2.Result) { aModel.Text2 = _AdvResult_Text2.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Text3:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text3)) continue;
                            var _AdvResult_Text3 = Editor.Domain.Common.WordEditHelper.WordEditInsert(aModel.Text3, aData.InsertString, aData.Post);
                            if (_AdvResult_Text3.Result) { aModel.Text3 = _AdvResult_Text3.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Text4:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text4)) continue;
                            var _AdvResult_Text4 = Editor.Domain.Common.WordEditHelper.WordEditInsert(aModel.Text4, aData.InsertString, aData.Post);
                            if (_AdvResult_Text4.Result) { aModel.Text4 = _AdvResult_Text4.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Text5:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text5)) continue;
                            var _AdvResult_Text5 = Editor.Domain.Common.WordEditHelper.WordEditInsert(aModel.Text5, aData.InsertString, aData.Post);
                            if (_AdvResult_Text5.Result) { aModel.Text5 = _AdvResult_Text5.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Text6:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text6)) continue;
                            var _AdvResult_Text6 = Editor.Domain.Common.WordEditHelper.WordEditInsert(aModel.Text6, aData.InsertString, aData.Post);
                            if (_AdvResult_Text6.Result) { aModel.Text6 = _AdvResult_Text6.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Text7:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text7)) continue;
                            var _AdvResult_Text7 = Editor.Domain.Common.WordEditHelper.WordEditInsert(aModel.Text7, aData.InsertString, aData.Post);
                            if (_AdvResult_Text7.Result) { aModel.Text7 = _AdvResult_Text7.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Text8:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text8)) continue;
                            var _AdvResult_Text8 = Editor.Domain.Common.WordEditHelper.WordEditInsert(aModel.Text8, aData.InsertString, aData.Post);
                            if (_AdvResult_Text8.Result) { aModel.Text8 = _AdvResult_Text8.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Text9:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text9)) continue;
                            var _AdvResult_Text9 = Editor.Domain.Common.WordEditHelper.WordEditInsert(aModel.Text9, aData.InsertString, aData.Post);
                            if (_AdvResult_Text9.Result) { aModel.Text9 = _AdvResult_Text9.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Text10:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text10)) continue;
                            var _AdvResult_Text10 = Editor.Domain.Common.WordEditHelper.WordEditInsert(aModel.Text10, aData.InsertString, aData.Post);
                            if (_AdvResult_Text10.Result) { aModel.Text10 = _AdvResult_Text10.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url1:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url1)) continue;
                            // URL columns go through the Http variant of the insert helper, while
                            // the ten Text columns use the plain one.
                            var _AdvResult_Url1 = Editor.Domain.Common.WordEditHelper.WordEditInsertHttp(aModel.Url1, aData.InsertString, aData.Post);
                            if (_AdvResult_Url1.Result) { aModel.Url1 = _AdvResult_Url1.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url2:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url2)) continue;
                            var _AdvResult_Url2 = Editor.Domain.Common.WordEditHelper.WordEditInsertHttp(aModel.Url2, aData.InsertString, aData.Post);
                            if (_AdvResult_Url2.Result) { aModel.Url2 = _AdvResult_Url2.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url3:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url3)) continue;
                            var _AdvResult_Url3 = Editor.Domain.Common.WordEditHelper.WordEditInsertHttp(aModel.Url3, aData.InsertString, aData.Post);
                            if (_AdvResult_Url3.Result) { aModel.Url3 = _AdvResult_Url3.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url4:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url4)) continue;
                            var _AdvResult_Url4 = Editor.Domain.Common.WordEditHelper.WordEditInsertHttp(aModel.Url4, aData.InsertString, aData.Post);
                            if (_AdvResult_Url4.Result) { aModel.Url4 = _AdvResult_Url4.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url5:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url5)) continue;
                            var _AdvResult_Url5 = Editor.Domain.Common.WordEditHelper.WordEditInsertHttp(aModel.Url5, aData.InsertString, aData.Post);
                            if (_AdvResult_Url5.Result) { aModel.Url5 = _AdvResult_Url5.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url6:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url6)) continue;
                            var _AdvResult_Url6 = Editor.Domain.Common.WordEditHelper.WordEditInsertHttp(aModel.Url6, aData.InsertString, aData.Post);
                            if (_AdvResult_Url6.Result) { aModel.Url6 = _AdvResult_Url6.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url7:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url7)) continue;
                            var _AdvResult_Url7 = Editor.Domain.Common.WordEditHelper.WordEditInsertHttp(aModel.Url7, aData.InsertString, aData.Post);
                            if (_AdvResult_Url7.Result) { aModel.Url7 = _AdvResult_Url7.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url8:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url8)) continue;
                            var _AdvResult_Url8 = Editor.Domain.Common.WordEditHelper.WordEditInsertHttp(aModel.Url8, aData.InsertString, aData.Post);
                            if (_AdvResult_Url8.Result) { aModel.Url8 = _AdvResult_Url8.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url9:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url9)) continue;
                            var _AdvResult_Url9 = Editor.Domain.Common.WordEditHelper.WordEditInsertHttp(aModel.Url9, aData.InsertString, aData.Post);
                            if (_AdvResult_Url9.Result) { aModel.Url9 = _AdvResult_Url9.NewValue; _Result = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url10:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url10)) continue;
                            var _AdvResult_Url10 = Editor.Domain.Common.WordEditHelper.WordEditInsertHttp(aModel.Url10, aData.InsertString, aData.Post);
                            if (_AdvResult_Url10.Result) { aModel.Url10 = _AdvResult_Url10.NewValue; _Result = true; }
                            break;
                    }
                }
            }
            catch (Exception _ex)
            {
                // An exception stops the remaining columns, but changes already made to aModel
                // stay and are reflected in _Result.
                LogContext.GetLogger().Print.Error(_ex);
            }
            // Returns the flag gathered over all the columns processed.
            return _Result;
        }
        #endregion

        #endregion
    }
}
