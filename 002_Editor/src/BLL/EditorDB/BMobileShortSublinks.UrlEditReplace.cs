/*
 * Applies bulk edits to a set of mobile short sublink records, selected by id, inside a single
 * database transaction. URLEdit and WordReplace each load a worker object with the command, key,
 * edit model and helper factories. They split the id list into groups, process the groups in
 * parallel through the worker, then commit or roll back once, based on cancellation and the
 * worker's shared _TaskResult flag. URLEditFun rewrites the requested Url fields of one record
 * through URLEditHelper.URLEditHttp and reports whether any field changed. Both batch methods
 * release the database writer in finally, whatever the outcome.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks {
        /// <summary>
        /// Runs a URL edit over every selected id and returns an AdvEditResult whose Result is true
        /// only when the whole batch committed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            // The worker holds all the state the parallel group callbacks share, so each field
            // must be set before Parallel.ForEach starts.
            SublinkUpdateWorker worker = new SublinkUpdateWorker();
            worker.aComm = aComm;
            worker.aData = aData;
            worker.aKey = aKey;
            worker._DBHelper = new Editor.BLL.Factory.DBHelper(worker.aKey);
            // The transaction opens here, before the try block. Commit or rollback happens once,
            // after all groups finish, so the whole selection is saved or discarded together.
            worker._DBHelper.BeginTransaction();
            worker._TreeStatus = new TreeEditStatusFactory(worker.aKey);
            worker._EditResult = new AdvEditResult();

            try
            {
                // A command already cancelled skips all processing. In that case nothing is
                // committed or rolled back here, and only the writer is released in finally.
                if (worker.aComm.IsCancel)
                {
                    worker._EditResult.Result = false;
                }
                else
                {
                    // The three identity columns are always written, and the selected columns are
                    // appended after them; a Coloums list of two names gives five entries.
                    worker._UpdateColumns = new List<string>{ "ParentUuid", "Uuid", "Name" };
                    // A null Coloums leaves only the three base columns in the update list.
                    if (worker.aData.Coloums != null)
                    {
                        worker._UpdateColumns.AddRange(worker.aData.Coloums);
                    }
                    // One timestamp is taken before the parallel run, so every group reads the
                    // same value.
                    worker._UpdateTime = DateTime.Now;
                    // The progress total is the number of selected ids and the current count
                    // starts at zero. _TaskResult starts true and is checked after the run to
                    // choose commit or rollback.
                    worker._TaskTotalCount = aSelectedUuid.Count;
                    worker._TaskCurrentCount = 0;
                    worker._TaskResult = true;

                    // The ids are split into groups using EditorConfig.TaskCount, and each group
                    // goes to UpdateSublinks on the thread pool. ForEach returns only when every
                    // group is done; if a group throws, the exception reaches the catch below.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new Action<List<long>>(worker.UpdateSublinks));

                    // Cancellation is checked again here, so a cancel raised during processing
                    // also discards every write.
                    if (worker.aComm.IsCancel || !worker._TaskResult)
                    {
                        worker._DBHelper.Rollback();
                        worker._EditResult.Result = false;
                    }
                    else
                    {
                        // The database commits first, and the tree status changes are committed
                        // only after that call returns.
                        worker._DBHelper.Commit();
                        worker._TreeStatus.Commit();
                        worker._EditResult.Result = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from a group or from Commit, is rolled back, logged
                // and turned into a false result instead of being rethrown.
                worker._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                worker._EditResult.Result = false;
            }
            finally
            {
                // Runs on success, failure and early cancel alike, so the writer is never left
                // held by this call.
                worker._DBHelper.ReleaseWriter();
            }
            return worker._EditResult;
        }

        /// <summary>
        /// Applies the URL edit in aModel to each Url field named in aModel.Coloums on one record,
        /// and returns true if at least one field was rewritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MMobileShortSublinks aSource, URLEditModel aModel)
        {
            // Stays false unless a helper call reports success for some column. Columns that are
            // skipped or fail leave it as it is.
            bool changed = false;
            try
            {
                // A null Coloums, or an aSource that is not a JW_MobileShortSublinks, throws into
                // the catch below. Edits made before an exception stay on aSource, and the flag's
                // value at that point is returned.
                foreach (string aColoum in aModel.Coloums)
                {
                    uint hash;
                    // Each column name is routed by its string hash through nested range and
                    // equality tests, then confirmed by an exact comparison with a string-table
                    // entry. A name whose hash collides but whose text differs is skipped, and
                    // names matching no branch are ignored.
                    if ((hash = StringHashing.ComputeStringHash(aColoum)) <= 1103180350)
                    {
                        if (hash <= 1052847493)
                        {
                            if (hash != 1036069874)
                            {
                                if (hash != 1052847493)
                                {
                                    continue;
                                }

                                // When this comparison passes, control leaves the nested branches
                                // and falls through to the Url9 edit placed after them.
                                if (!(aColoum == StringTable.StringTable.Get(66466)))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (!(aColoum == StringTable.StringTable.Get(66454)))
                                {
                                    continue;
                                }
                                // With IsSkipNull set, a null or empty Url8 is left alone and the
                                // helper is not called. Without it, even an empty value is passed
                                // to the helper.
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_MobileShortSublinks)aSource).Url8))
                                {
                                    continue;
                                }
                                // The field is overwritten only when the helper reports Result
                                // true. A false result keeps the old value and does not set
                                // changed.
                                URLEditResult url8Result = URLEditHelper.URLEditHttp(((JW_MobileShortSublinks)aSource).Url8, aModel);
                                if (!url8Result.Result)
                                {
                                    continue;
                                }
                                ((JW_MobileShortSublinks)aSource).Url8 = url8Result.NewValue;
                                changed = true;
                                continue;
                            }
                        }
                        else if (hash != 1069625112)
                        {
                            if (hash != 1086402731)
                            {
                                if (hash != 1103180350)
                                {
                                    continue;
                                }

                                if (!(aColoum == StringTable.StringTable.Get(65980)))
                                {
                                    continue;
                                }
                                // Same pattern as Url8: skip an empty value when IsSkipNull is
                                // set, and write only on a successful result.
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_MobileShortSublinks)aSource).Url4))
                                {
                                    continue;
                                }
                                URLEditResult url4Result = URLEditHelper.URLEditHttp(((JW_MobileShortSublinks)aSource).Url4, aModel);
                                if (!url4Result.Result)
                                {
                                    continue;
                                }
                                ((JW_MobileShortSublinks)aSource).Url4 = url4Result.NewValue;
                                changed = true;
                                continue;
                            }
                            else
                            {
                                if (!(aColoum == StringTable.StringTable.Get(66442)))
                                {
                                    continue;
                                }
                                // Same skip-and-write-on-success pattern, applied to Url7.
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_MobileShortSublinks)aSource).Url7))
                                {
                                    continue;
                                }
                                URLEditResult url7Result = URLEditHelper.URLEditHttp(((JW_MobileShortSublinks)aSource).Url7, aModel);
                                if (!url7Result.Result)
                                {
                                    continue;
                                }
                                ((JW_MobileShortSublinks)aSource).Url7 = url7Result.NewValue;
                                changed = true;
                                continue;
                            }
                        }
                        else
                        {
                            if (!(aColoum == StringTable.StringTable.Get(66430)))
                            {
                                continue;
                            }
                            // Same pattern, applied to Url6.
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_MobileShortSublinks)aSource).Url6))
                            {
                                continue;
                            }
                            URLEditResult url6Result = URLEditHelper.URLEditHttp(((JW_MobileShortSublinks)aSource).Url6, aModel);
                            if (!url6Result.Result)
                            {
                                continue;
                            }
                            ((JW_MobileShortSublinks)aSource).Url6 = url6Result.NewValue;
                            changed = true;
                            continue;
                        }

                        // Url9 edit, reached only through the fall-through from the branch that
                        // compares against table entry 66466.
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_MobileShortSublinks)aSource).Url9))
                        {
                            continue;
                        }
                        URLEditResult url9Result = URLEditHelper.URLEditHttp(((JW_MobileShortSublinks)aSource).Url9, aModel);
                        if (!url9Result.Result)
                        {
                            continue;
                        }
                        ((JW_MobileShortSublinks)aSource).Url9 = url9Result.NewValue;
                        changed = true;
                    }
                    else if (hash <= 1153513207)
                    {
                        if (hash != 1119957969)
                        {
                            if (hash != 1136735588)
                            {
                                if (hash != 1153513207)
                                {
                                    continue;
                                }

                                if (!(aColoum == StringTable.StringTable.Get(65968)))
                                {
                                    continue;
                                }
                                // Same pattern, applied to Url3.
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_MobileShortSublinks)aSource).Url3))
                                {
                                    continue;
                                }
                                URLEditResult url3Result = URLEditHelper.URLEditHttp(((JW_MobileShortSublinks)aSource).Url3, aModel);
                                if (!url3Result.Result)
                                {
                                    continue;
                                }
                                ((JW_MobileShortSublinks)aSource).Url3 = url3Result.NewValue;
                                changed = true;
                                continue;
                            }
                            else
                            {
                                if (!(aColoum == StringTable.StringTable.Get(65956)))
                                {
                                    continue;
                                }
                                // Same pattern, applied to Url2.
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_MobileShortSublinks)aSource).Url2))
                                {
                                    continue;
                                }
                                URLEditResult url2Result = URLEditHelper.URLEditHttp(((JW_MobileShortSublinks)aSource).Url2, aModel);
                                if (!url2Result.Result)
                                {
                                    continue;
                                }
                                ((JW_MobileShortSublinks)aSource).Url2 = url2Result.NewValue;
                                changed = true;
                                continue;
                            }
                        }
                        else
                        {
                            if (!(aColoum == StringTable.StringTable.Get(66418)))
                            {
                                continue;
                            }
                            // Same pattern, applied to Url5.
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_MobileShortSublinks)aSource).Url5))
                            {
                                continue;
                            }
                            URLEditResult url5Result = URLEditHelper.URLEditHttp(((JW_MobileShortSublinks)aSource).Url5, aModel);
                            if (!url5Result.Result)
                            {
                                continue;
                            }
                            ((JW_MobileShortSublinks)aSource).Url5 = url5Result.NewValue;
                            changed = true;
                            continue;
                        }
                    }
                    else if (hash != 1187068445)
                    {
                        if (hash != 2402194647)
                        {
                            continue;
                        }

                        if (!(aColoum == StringTable.StringTable.Get(66478)))
                        {
                            continue;
                        }
                        // The condition is inverted and there is no continue, but the effect
                        // matches the other fields: skip an empty value under IsSkipNull, and
                        // write only on success.
                        if (!aModel.IsSkipNull || !string.IsNullOrEmpty(((JW_MobileShortSublinks)aSource).Url10))
                        {
                            URLEditResult url10Result = URLEditHelper.URLEditHttp(((JW_MobileShortSublinks)aSource).Url10, aModel);
                            if (url10Result.Result)
                            {
                                ((JW_MobileShortSublinks)aSource).Url10 = url10Result.NewValue;
                                changed = true;
                            }
                        }
                    }
                    else
                    {
                        if (!(aColoum == StringTable.StringTable.Get(65944)))
                        {
                            continue;
                        }
                        // Same pattern, applied to Url1.
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_MobileShortSublinks)aSource).Url1))
                        {
                            continue;
                        }
                        URLEditResult url1Result = URLEditHelper.URLEditHttp(((JW_MobileShortSublinks)aSource).Url1, aModel);
                        if (!url1Result.Result)
                        {
                            continue;
                        }
                        ((JW_MobileShortSublinks)aSource).Url1 = url1Result.NewValue;
                        changed = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so callers see only the changed flag.
                LogContext.GetLogger().Print.Error(e);
            }
            return changed;
        }

        /// <summary>
        /// Runs a find-and-replace over the selected records' chosen columns in one transaction. It
        /// optionally writes Revised data and runs a repeat check on the touched parents before
        /// committing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            SublinkReplaceWorker worker = new SublinkReplaceWorker();
            worker.aComm = aComm;
            worker.aData = aData;
            worker.aKey = aKey;
            worker._DBHelper = new Editor.BLL.Factory.DBHelper(worker.aKey);
            worker._DBHelper.BeginTransaction();
            // The grid index factory is created on every call but committed only when NeedBackup
            // is set.
            worker._GridAgent = new GridIndexFactory(worker.aKey);
            worker._TreeStatus = new TreeEditStatusFactory(worker.aKey);
            worker._EditResult = new AdvEditResult();

            try
            {
                if (worker.aComm.IsCancel)
                {
                    worker._EditResult.Result = false;
                }
                else
                {
                    worker._UpdateColumns = new List<string>{ "ParentUuid", "Uuid", "Name" };
                    // NeedRepeat decides from the selected columns whether a repeat check is
                    // needed. If it is, or if NeedBackup is set, the Revised column is also
                    // written and the check after the parallel run is enabled.
                    worker._NeedRepeat = NeedRepeat(worker.aData.Coloums);
                    if (worker._NeedRepeat || worker.aData.NeedBackup)
                    {
                        worker._UpdateColumns.Add("Revised");
                    }
                    // Unlike URLEdit, Coloums is not null-checked here. A null list makes AddRange
                    // throw, which ends in the catch with a rollback.
                    worker._UpdateColumns.AddRange(worker.aData.Coloums);
                    // All parallel groups share this dictionary, hence the concurrent type. Its
                    // keys later become the parent list passed to RepeatValid.
                    worker._ParentDic = new ConcurrentDictionary<long, long>();
                    worker._Regex = null;
                    string text = Regex.Escape(worker.aData.FindString);
                    // The default is case-insensitive; only Normal and NVFullWord switch to
                    // case-sensitive matching.
                    RegexOptions regexOptions = RegexOptions.IgnoreCase;
                    // Any ROpt value not listed keeps IgnoreCase and the plain escaped text, which
                    // is the same as the IgnoreCase case.
                    switch (worker.aData.ROpt)
                    {
                        case EWordReplaceOpt.Normal:
                            regexOptions = RegexOptions.None;
                            break;
                        case EWordReplaceOpt.FullWord:
                            // For FullWord and NVFullWord, the find text is wrapped in two fixed table
                            // strings before being compiled; NVFullWord is also case-sensitive.
                            text = StringTable.StringTable.Get(2066) + text + StringTable.StringTable.Get(157610);
                            break;
                        case EWordReplaceOpt.NVFullWord:
                            regexOptions = RegexOptions.None;
                            text = StringTable.StringTable.Get(2066) + text + StringTable.StringTable.Get(157610);
                            break;
                        case EWordReplaceOpt.IgnoreCase:
                            regexOptions = RegexOptions.IgnoreCase;
                            break;
                    }
                    // FindString is escaped above, so regex metacharacters in it match literally.
                    worker._Regex = new Regex(text, regexOptions);
                    worker._UpdateTime = DateTime.Now;
                    worker._TaskTotalCount = aSelectedUuid.Count;
                    worker._TaskCurrentCount = 0;
                    worker._TaskResult = true;

                    // Same grouping as URLEdit, but each group goes to ReplaceSublinks, which has
                    // the shared regex, column list and parent dictionary available on the worker.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new Action<List<long>>(worker.ReplaceSublinks));

                    if (worker._NeedRepeat || worker.aData.NeedBackup)
                    {
                        // The check is skipped when EditorConfig.IgnoreRepeatCheck is non-zero or
                        // no parent ids were recorded. It runs on the open transaction's
                        // connection before commit, and anything it throws reaches the catch and
                        // rolls back.
                        if (EditorConfig.IgnoreRepeatCheck == 0 && worker._ParentDic.Count > 0)
                        {
                            RepeatValid(worker._DBHelper.Conn, Enumerable.ToList(worker._ParentDic.Keys));
                        }
                    }
                    // A cancel during the run or any group clearing _TaskResult discards every
                    // write made in this call.
                    if (worker.aComm.IsCancel || !worker._TaskResult)
                    {
                        worker._DBHelper.Rollback();
                        worker._EditResult.Result = false;
                    }
                    else
                    {
                        // Commit order is the database first, then the grid index when backing up,
                        // then the tree status.
                        worker._DBHelper.Commit();
                        if (worker.aData.NeedBackup)
                        {
                            worker._GridAgent.Commit();
                        }
                        worker._TreeStatus.Commit();
                        worker._EditResult.Result = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures from the regex, the parallel run, the repeat check or a commit all end
                // here with a rollback, a log entry and a false result.
                worker._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                worker._EditResult.Result = false;
            }
            finally
            {
                // The writer is released on every path once the try has been entered, including
                // early cancel and failure.
                worker._DBHelper.ReleaseWriter();
            }
            return worker._EditResult;
        }
    }
}
