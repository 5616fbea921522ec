/*
 * Applies a bulk text edit to the title, URL and description fields of a selected set of window
 * records inside one database transaction, either as a regex find-and-replace or as a text
 * insertion. WordReplace and WordInsert each fill a per-call context object with the caller's
 * command, key and options, plus new database, grid-index and tree-status helpers. They then pass
 * chunks of the selected ids in parallel to that context's apply method. After the parallel pass,
 * an optional repeat check runs, and the transaction is either rolled back on cancel or failure or
 * committed, followed by the grid and tree commits. The two private helpers edit one MWindows in
 * memory for the chosen column names and report whether any field changed.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Pro.Common.Log;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BWindows
    {
        /// <summary>
        /// 文字替换
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            // All state shared by the parallel pass lives on this context object, because the
            // delegate passed to Parallel.ForEach is one of its instance methods. The transaction
            // is begun here, before the try, so the finally block's ReleaseWriter covers every
            // exit from the try.
            var _Context = new WordReplaceContext();
            _Context.aComm = aComm;
            _Context.aData = aData;
            _Context.aKey = aKey;
            _Context._DBHelper = new(_Context.aKey);
            _Context._DBHelper.BeginTransaction();
            _Context._GridAgent = new GridIndexFactory(_Context.aKey);
            _Context._TreeStatus = new TreeEditStatusFactory(_Context.aKey);
            _Context._EditResult = new AdvEditResult();
            try
            {
                // A command that is already cancelled returns false before any record is touched.
                // The finally block still calls ReleaseWriter on this path.
                if (_Context.aComm.IsCancel)
                {
                    _Context._EditResult.Result = false;
                    return _Context._EditResult;
                }

                // The update column list always starts with these three bookkeeping columns, gets
                // UpdateTime when a repeat check or a backup applies, and then the caller's
                // columns. Example: Coloums ["标题1"] with NeedBackup true gives ParentNo,
                // UniqueNum, CheckCode, UpdateTime, 标题1. With neither a repeat check nor a backup,
                // UpdateTime is left out.
                _Context._UpdateColumns = new() { "ParentNo", "UniqueNum", "CheckCode" };
                // NeedRepeat is decided from the selected column names alone. Its result controls
                // both the UpdateTime column above and the repeat check after the parallel pass.
                _Context._NeedRepeat = NeedRepeat(_Context.aData.Coloums);
                if (_Context._NeedRepeat || _Context.aData.NeedBackup)
                    _Context._UpdateColumns.Add("UpdateTime");
                _Context._UpdateColumns.AddRange(_Context.aData.Coloums);
                // _ParentDic is new and empty on every call. The repeat check below runs only if
                // the chunk work adds entries to it.
                _Context._ParentDic = new();
                _Context._Regex = null;
                // FindString is escaped, so metacharacters in it match as literal text in every
                // mode.
                string _FindString = Regex.Escape(_Context.aData.FindString);
                // IgnoreCase is the starting value, so IgnoreCase, FullWord and any option not
                // listed below search without regard to case, while Normal and NVFullWord are
                // case-sensitive. Only FullWord and NVFullWord add ^ and $, so the whole field
                // value must match. Example: FindString "a.b" escapes to a\.b. Under FullWord,
                // ^a\.b$ matches "A.B" but not "xa.b". Under Normal, a\.b matches inside "xa.bc"
                // but not "A.B".
                var _roption = RegexOptions.IgnoreCase;
                switch (_Context.aData.ROpt)
                {
                    case Domain.CommEnum.EWordReplaceOpt.Normal:
                        _roption = RegexOptions.None;
                        break;

                    case Domain.CommEnum.EWordReplaceOpt.FullWord:
                        _FindString = "^" + _FindString + "$";
                        break;

                    case Domain.CommEnum.EWordReplaceOpt.NVFullWord:
                        _roption = RegexOptions.None;
                        _FindString = "^" + _FindString + "$";
                        break;

                    case Domain.CommEnum.EWordReplaceOpt.IgnoreCase:
                        _roption = RegexOptions.IgnoreCase;
                        break;
                }
                // A single Regex instance is built once and shared by all parallel chunks. Regex
                // matching can be called concurrently on one instance.
                _Context._Regex = new Regex(_FindString, _roption);
                // One timestamp is taken before the pass, so every chunk shares the same
                // UpdateTime value for this call.
                _Context._UpdateTime = DateTime.Now;
                // Progress counters start at the selection size and zero, and _TaskResult starts
                // true. A false _TaskResult after the pass rolls back the whole transaction, so a
                // failure in any chunk discards the changes of all chunks.
                _Context._TaskTotalCount = aSelectedUuid.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;

                // SplitCollectionsByPer cuts the selected ids into chunks using
                // EditorConfig.TaskCount, and each chunk goes to the context's ApplyWordReplace.
                // Parallel.ForEach blocks until every chunk finishes, so the checks below see the
                // final shared state. An exception thrown in a chunk surfaces here as an
                // AggregateException and reaches the catch block.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Context.ApplyWordReplace);

                //子父相关问题
                if (_Context._NeedRepeat || _Context.aData.NeedBackup)
                {
                    // The repeat check runs only when EditorConfig.IgnoreRepeatCheck is 0 and at
                    // least one parent key was collected. It gets the helper's connection while
                    // the transaction is still open, before any commit or rollback.
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _Context._ParentDic.Count > 0)
                    {
                        RepeatValid(_Context._DBHelper.Conn, _Context._ParentDic.Keys.ToList());
                    }
                }
                // Cancellation is checked again after the pass, so a cancel that arrives while
                // chunks are running still discards every edit in the transaction.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    _Context._EditResult.Result = false;
                    return _Context._EditResult;
                }

                // The database commit comes first. The grid index (only with NeedBackup) and the
                // tree edit status commit only after it returns, because an exception from Commit
                // skips them and goes to the catch.
                _Context._DBHelper.Commit();
                if (_Context.aData.NeedBackup)
                {
                    _Context._GridAgent.Commit();
                }
                _Context._TreeStatus.Commit();

                _Context._EditResult.Result = true;

                return _Context._EditResult;
            }
            catch (Exception ex)
            {
                // Any exception, including ones collected from the parallel chunks, rolls the
                // transaction back and is logged. The caller receives a false result instead of
                // the exception.
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _Context._EditResult.Result = false;
                return _Context._EditResult;
            }
            finally
            {
                // ReleaseWriter runs on every exit from the try: both early returns, the success
                // return and the catch.
                _Context._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 文字替换
        /// </summary>
        /// <param name="aMWindows"></param>
        /// <param name="regex"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ApplyWordReplaceToWindow(MWindows aMWindows, Regex regex, WordReplaceEditModel aData)
        {
            // Edits one MWindows in place and returns true if at least one requested field was
            // rewritten. A field is overwritten only when the helper reports Result true, so
            // fields without a match keep their value.
            var _hasEdit = false;
            var _target = regex.ToString();
            string _replacement = aData.ReplaceString;
            try
            {
                // Column names are compared with fixed display names that map to Title1–4, Url1–4
                // and Description1–4. Any other name matches no case and is ignored. A name listed
                // twice is processed twice, so the replacement is applied again to the text
                // already replaced.
                foreach (var _C in aData.Coloums)
                {
                    switch (_C)
                    {
                        case "标题1":
                            {
                                // Each case writes the new value back and sets _hasEdit only on
                                // Result true. _hasEdit is the only thing the caller learns about
                                // this window.
                                var _word = WordEditHelper.WordEditReplace(aMWindows.Title1, _replacement, regex);
                                if (_word.Result)
                                {
                                    aMWindows.Title1 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                        case "标题2":
                            {
                                var _word = WordEditHelper.WordEditReplace(aMWindows.Title2, _replacement, regex);
                                if (_word.Result)
                                {
                                    aMWindows.Title2 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                        case "标题3":
                            {
                                var _word = WordEditHelper.WordEditReplace(aMWindows.Title3, _replacement, regex);
                                if (_word.Result)
                                {
                                    aMWindows.Title3 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                        case "标题4":
                            {
                                var _word = WordEditHelper.WordEditReplace(aMWindows.Title4, _replacement, regex);
                                if (_word.Result)
                                {
                                    aMWindows.Title4 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                        case "域名1":
                            {
                                // The four URL fields use the Http variant of the replace helper,
                                // while the title and description cases use the plain one. Both
                                // receive the same shared regex and replacement string.
                                var _word = WordEditHelper.WordEditReplaceHttp(aMWindows.Url1, _replacement, regex);
                                if (_word.Result)
                                {
                                    aMWindows.Url1 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                        case "域名2":
                            {
                                var _word = WordEditHelper.WordEditReplaceHttp(aMWindows.Url2, _replacement, regex);
                                if (_word.Result)
                                {
                                    aMWindows.Url2 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                        case "域名3":
                            {
                                var _word = WordEditHelper.WordEditReplaceHttp(aMWindows.Url3, _replacement, regex);
                                if (_word.Result)
                                {
                                    aMWindows.Url3 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                        case "域名4":
                            {
                                var _word = WordEditHelper.WordEditReplaceHttp(aMWindows.Url4, _replacement, regex);
                                if (_word.Result)
                                {
                                    aMWindows.Url4 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                        case "描述1":
                            {
                                var _word = WordEditHelper.WordEditReplace(aMWindows.Description1, _replacement, regex);
                                if (_word.Result)
                                {
                                    aMWindows.Description1 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                        case "描述2":
                            {
                                var _word = WordEditHelper.WordEditReplace(aMWindows.Description2, _replacement, regex);
                                if (_word.Result)
                                {
                                    aMWindows.Description2 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                        case "描述3":
                            {
                                var _word = WordEditHelper.WordEditReplace(aMWindows.Description3, _replacement, regex);
                                if (_word.Result)
                                {
                                    aMWindows.Description3 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                        case "描述4":
                            {
                                var _word = WordEditHelper.WordEditReplace(aMWindows.Description4, _replacement, regex);
                                if (_word.Result)
                                {
                                    aMWindows.Description4 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in any field is logged and not rethrown. Fields changed before it
                // stay changed on aMWindows, and the return value reflects only the fields
                // processed up to that point.
                LogContext.GetLogger().Print.Error(ex);
            }
            // false means either no requested field matched, or the exception came before any
            // field changed.
            return _hasEdit;
        }

        /// <summary>
        /// 文字插入
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            // Follows the same sequence as WordReplace, but builds no regex. The insert text and
            // options reach the chunks through aData on the context.
            var _Context = new WordInsertContext();
            _Context.aComm = aComm;
            _Context.aData = aData;
            _Context.aKey = aKey;
            _Context._DBHelper = new(_Context.aKey);
            _Context._DBHelper.BeginTransaction();
            _Context._GridAgent = new GridIndexFactory(_Context.aKey);
            _Context._TreeStatus = new TreeEditStatusFactory(_Context.aKey);
            _Context._EditResult = new AdvEditResult();
            try
            {
                // As in WordReplace, a command that is already cancelled returns false before any
                // record is touched. ReleaseWriter still runs in finally.
                if (_Context.aComm.IsCancel)
                {
                    _Context._EditResult.Result = false;
                    return _Context._EditResult;
                }

                // The column list is built by the same rule as for replace: three bookkeeping
                // columns, UpdateTime only with a repeat check or backup, then the caller's
                // columns.
                _Context._UpdateColumns = new() { "ParentNo", "UniqueNum", "CheckCode" };
                _Context._NeedRepeat = NeedRepeat(_Context.aData.Coloums);
                if (_Context._NeedRepeat || _Context.aData.NeedBackup)
                    _Context._UpdateColumns.Add("UpdateTime");
                _Context._UpdateColumns.AddRange(_Context.aData.Coloums);
                _Context._ParentDic = new();
                _Context._UpdateTime = DateTime.Now;
                _Context._TaskTotalCount = aSelectedUuid.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;

                // Each chunk of ids goes to the context's ApplyWordInsert. The call returns only
                // after all chunks finish, and chunk exceptions arrive at the catch below.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Context.ApplyWordInsert);

                //子父相关问题
                if (_Context._NeedRepeat || _Context.aData.NeedBackup)
                {
                    // This is the same gate as for replace: the check runs only with
                    // IgnoreRepeatCheck at 0 and at least one collected parent key, on the
                    // still-open transaction.
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _Context._ParentDic.Count > 0)
                    {
                        RepeatValid(_Context._DBHelper.Conn, _Context._ParentDic.Keys.ToList());
                    }
                }

                // A cancel during the pass, or a chunk that sets _TaskResult to false, rolls back
                // every inserted change together.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    _Context._EditResult.Result = false;
                    return _Context._EditResult;
                }

                // The grid and tree commits follow the database commit and are skipped if it
                // throws. The grid commit happens only when NeedBackup is set.
                _Context._DBHelper.Commit();
                if (_Context.aData.NeedBackup)
                {
                    _Context._GridAgent.Commit();
                }
                _Context._TreeStatus.Commit();

                _Context._EditResult.Result = true;

                return _Context._EditResult;
            }
            catch (Exception ex)
            {
                // Rollback, logging and a false result replace any exception, so the caller never
                // sees it thrown.
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _Context._EditResult.Result = false;
                return _Context._EditResult;
            }
            finally
            {
                // ReleaseWriter runs on every exit from the try, matching the BeginTransaction
                // done before it.
                _Context._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 文字插入
        /// </summary>
        /// <param name="JW"></param>
        /// <param name="InsertModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ApplyWordInsertToWindow(MWindows JW, WordInsertEditModel InsertModel)
        {
            // Edits one MWindows in place for each listed column and returns true if any field
            // changed. Unknown column names are ignored, and the same display-name mapping as the
            // replace helper applies.
            var _hasEdit = false;
            try
            {
                foreach (var _C in InsertModel.Coloums)
                {
                    switch (_C)
                    {
                        case "标题1":
                            {
                                // With IsSkipNull set, a null or empty field is skipped. This
                                // continue moves on to the next column of the foreach, so the
                                // helper is never called for that field.
                                if (InsertModel.IsSkipNull && string.IsNullOrEmpty(JW.Title1))
                                    continue;

                                // InsertString and Post are passed unchanged to WordEditInsert,
                                // which returns the new value and whether anything changed. The
                                // field is written only when Result is true.
                                var _word = WordEditHelper.WordEditInsert(JW.Title1, InsertModel.InsertString, InsertModel.Post);
                                if (_word.Result)
                                {
                                    JW.Title1 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;

                        case "标题2":
                            {
                                if (InsertModel.IsSkipNull && string.IsNullOrEmpty(JW.Title2))
                                    continue;
                                var _word = WordEditHelper.WordEditInsert(JW.Title2, InsertModel.InsertString, InsertModel.Post);
                                if (_word.Result)
                                {
                                    JW.Title2 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;

                        case "标题3":
                            {
                                if (InsertModel.IsSkipNull && string.IsNullOrEmpty(JW.Title3))
                                    continue;
                                var _word = WordEditHelper.WordEditInsert(JW.Title3, InsertModel.InsertString, InsertModel.Post);
                                if (_word.Result)
                                {
                                    JW.Title3 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;

                        case "标题4":
                            {
                                if (InsertModel.IsSkipNull && string.IsNullOrEmpty(JW.Title4))
                                    continue;
                                var _word = WordEditHelper.WordEditInsert(JW.Title4, InsertModel.InsertString, InsertModel.Post);
                                if (_word.Result)
                                {
                                    JW.Title4 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;

                        // The cases here are in a different order from the replace helper. Only
                        // the order of names in Coloums decides the order in which fields are
                        // edited.
                        case "描述1":
                            {
                                if (InsertModel.IsSkipNull && string.IsNullOrEmpty(JW.Description1))
                                    continue;
                                var _word = WordEditHelper.WordEditInsert(JW.Description1, InsertModel.InsertString, InsertModel.Post);
                                if (_word.Result)
                                {
                                    JW.Description1 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }

                            break;

                        case "描述2":
                            {
                                if (InsertModel.IsSkipNull && string.IsNullOrEmpty(JW.Description2))
                                    continue;
                                var _word = WordEditHelper.WordEditInsert(JW.Description2, InsertModel.InsertString, InsertModel.Post);
                                if (_word.Result)
                                {
                                    JW.Description2 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;

                        case "描述3":
                            {
                                if (InsertModel.IsSkipNull && string.IsNullOrEmpty(JW.Description3))
                                    continue;
                                var _word = WordEditHelper.WordEditInsert(JW.Description3, InsertModel.InsertString, InsertModel.Post);
                                if (_word.Result)
                                {
                                    JW.Description3 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;

                        case "描述4":
                            {
                                if (InsertModel.IsSkipNull && string.IsNullOrEmpty(JW.Description4))
                                    continue;
                                var _word = WordEditHelper.WordEditInsert(JW.Description4, InsertModel.InsertString, InsertModel.Post);
                                if (_word.Result)
                                {
                                    JW.Description4 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;

                        // URL fields go through WordEditInsertHttp, while the title and
                        // description fields use WordEditInsert. The IsSkipNull rule is the same
                        // for both.
                        case "域名1":
                            {
                                if (InsertModel.IsSkipNull && string.IsNullOrEmpty(JW.Url1))
                                    continue;
                                var _word = WordEditHelper.WordEditInsertHttp(JW.Url1, InsertModel.InsertString, InsertModel.Post);
                                if (_word.Result)
                                {
                                    JW.Url1 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;

                        case "域名2":
                            {
                                if (InsertModel.IsSkipNull && string.IsNullOrEmpty(JW.Url2))
                                    continue;
                                var _word = WordEditHelper.WordEditInsertHttp(JW.Url2, InsertModel.InsertString, InsertModel.Post);
                                if (_word.Result)
                                {
                                    JW.Url2 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;

                        case "域名3":
                            {
                                if (InsertModel.IsSkipNull && string.IsNullOrEmpty(JW.Url3))
                                    continue;
                                var _word = WordEditHelper.WordEditInsertHttp(JW.Url3, InsertModel.InsertString, InsertModel.Post);
                                if (_word.Result)
                                {
                                    JW.Url3 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;

                        case "域名4":
                            {
                                if (InsertModel.IsSkipNull && string.IsNullOrEmpty(JW.Url4))
                                    continue;
                                var _word = WordEditHelper.WordEditInsertHttp(JW.Url4, InsertModel.InsertString, InsertModel.Post);
                                if (_word.Result)
                                {
                                    JW.Url4 = _word.NewValue;
                                    _hasEdit = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and not rethrown. Fields already edited on JW keep their
                // new values and are counted in the return value.
                LogContext.GetLogger().Print.Error(ex);
            }
            // true if at least one field was rewritten before the loop ended or an exception
            // stopped it.
            return _hasEdit;
        }
    }
}
