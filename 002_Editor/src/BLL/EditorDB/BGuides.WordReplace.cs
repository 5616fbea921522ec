/*
 * Runs a bulk find-and-replace over the selected records inside one database transaction.
 * WordReplace fills a shared WordReplaceState with the database helper, grid and tree factories,
 * the compiled Regex, the columns to update and the task counters. It splits the selected ids into
 * chunks and passes each chunk to the state's RunWordReplace in parallel. Afterwards it can run a
 * repeat check on the recorded parent ids, then commits or rolls back depending on cancellation
 * and _TaskResult. The writer is released in finally on every path.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        #region 单球、冠亚子盘口 - 批量替换 20250629
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method, so it always runs as its own stack
        /// frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            var _State = new WordReplaceState();
            _State.aComm = aComm;
            _State.aData = aData;
            _State.aKey = aKey;

            _State._DBHelper = new DBHelper(aKey);
            // The transaction starts before the try, so every later path either commits, rolls
            // back or returns early, and the finally always releases the writer.
            _State._DBHelper.BeginTransaction();

            _State._GridAgent = new GridIndexFactory(aKey);

            //父赛事Map
            _State._TreeStatus = new TreeEditStatusFactory(aKey);

            //更新结果
            _State._EditResult = new AdvEditResult();

            try
            {
                // A cancel seen here returns a false result before any column list, regex or
                // parallel work is set up.
                if (_State.aComm.IsCancel)
                {
                    _State._EditResult.Result = false;
                    return _State._EditResult;
                }
                // These three columns are always written; HIDE_NUM is added only for repeat
                // handling or backup, and then the user's chosen columns are appended.
                _State._UpdateColumns = new List<string>() { "UPDATE_TIME", "USER_NAME", "AUTO_ODDS" };


                _State._NeedRepeat = NeedRepeat(_State.aData.Coloums);
                if (_State._NeedRepeat || _State.aData.NeedBackup)
                {
                    _State._UpdateColumns.Add("HIDE_NUM");
                }

                _State._UpdateColumns.AddRange(_State.aData.Coloums);

                //只记录受影响的母赛事
                _State._ParentDic = new ConcurrentDictionary<long, long>();

                _State._Regex = null;
                // For example, FindString "a.b" becomes "a\.b" outside the regex mode, and
                // FullWord wraps it as "\ba\.b\b", so only the literal text matches as a whole
                // word.
                var reg = _State.aData.ROpt == EWordReplaceOpt.IgnoreCase ? _State.aData.FindString : Regex.Escape(_State.aData.FindString);
                var option = RegexOptions.IgnoreCase;

                switch (_State.aData.ROpt)
                {
                    // This case turns IgnoreCase off, so matching is case-sensitive; the default
                    // and whole-word cases stay case-insensitive.
                    case EWordReplaceOpt.Normal:
                        option = RegexOptions.None;
                        break;
                    case EWordReplaceOpt.FullWord:
                        reg = @"\b" + reg + @"\b";
                        break;
                    case EWordReplaceOpt.NVFullWord:
                        option = RegexOptions.None;
                        reg = @"\b" + reg + @"\b";
                        break;
                    case EWordReplaceOpt.IgnoreCase:
                        option = RegexOptions.IgnoreCase;
                        break;
                }

                // The pattern is built from FindString, escaped in every mode except the regex
                // mode (IgnoreCase here), so regex metacharacters act as regex syntax only in the
                // regex mode.
                _State._Regex = new Regex(reg, option);
                _State._UpdateTime = DateTime.Now;

                _State._TaskTotalCount = aSelectedUuid.Count;
                _State._TaskCurrentCount = 0;
                _State._TaskResult = true;

                // Parallel.ForEach returns only after every chunk is done; an exception thrown in
                // any chunk comes out here and is handled by the catch below.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _State.RunWordReplace);

                if (_State._NeedRepeat || _State.aData.NeedBackup)
                {
                    // The repeat check runs only when the config value is 0 and at least one
                    // parent id was recorded; it uses the same connection inside the still-open
                    // transaction.
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _State._ParentDic.Count > 0)
                    {
                        //重复检查
                        RepeatValid(_State._DBHelper.Conn, _State._ParentDic.Keys.ToList());
                    }
                }

                // A cancel during the parallel run, or a false _TaskResult on the shared state,
                // discards all changes.
                if (_State.aComm.IsCancel || !_State._TaskResult)
                {
                    _State._DBHelper.Rollback();
                    _State._EditResult.Result = false;
                    return _State._EditResult;
                }
                else
                {
                    _State._DBHelper.Commit();
                    if (_State.aData.NeedBackup)
                    {
                        // The grid index is committed only when a backup was requested, while tree
                        // status is always committed after a successful database commit.
                        _State._GridAgent.Commit();
                    }
                    _State._TreeStatus.Commit();
                    _State._EditResult.Result = true;
                    return _State._EditResult;
                }
            }
            catch (Exception e)
            {
                // Any failure, including one from RepeatValid or a parallel chunk, rolls back the
                // transaction and is logged.
                _State._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                _State._EditResult.Result = false;
                return _State._EditResult;
            }
            finally
            {
                _State._DBHelper.ReleaseWriter();
            }
        }
        #endregion
    }
}
