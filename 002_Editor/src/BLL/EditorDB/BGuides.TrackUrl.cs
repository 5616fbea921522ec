/*
 * Runs a bulk edit of the URL columns on BGuides records identified by UUIDs, inside one database
 * transaction. TrackURL opens the transaction, splits the UUID list into chunks and hands each
 * chunk to TrackTask in parallel, sharing one DBHelper and one TreeEditStatusFactory across all
 * chunks. Afterwards it commits both or rolls back, depending on cancellation and errors.
 * URLTrackFun applies the template's URL rewrite to the columns of a single MGuides object that
 * the template selects, and reports whether any rewrite succeeded.
 */
using CsvHelper;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Prilarix.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// DB层的 BGuides 编辑类
    /// </summary>
    public partial class BGuides
    {
		/// <summary>
        /// Track编辑操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            #region
            // The helper is bound to aKey, and every later step in this method (transaction,
            // commit, rollback, writer release) goes through this one instance.
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction is opened before the try block, so the finally block's ReleaseWriter
            // runs on every path that reaches the try, including the early cancel return.
            _DBHelper.BeginTransaction();
            // Tree edit status is collected separately from the database transaction and is
            // committed only after the database commit succeeds.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            // Result object returned on every path; only the full-success path sets Result to
            // true.
            var _EditResult = new AdvEditResult();
            try
            {
                // A task already cancelled before any work starts is reported through Complate and
                // returns false, without running any chunk.
                if (aComm.IsCancel)
                {
                    // Passes no data objects, a cancellation message and a count of 0 to the
                    // command's completion callback.
                    aComm.Complate(null, null, "取消操作", 0);
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Starts from the three fixed columns Url11, Url12 and Url13 and appends the
                // template's columns; AddRange keeps duplicates, so a template listing Url11
                // yields it twice. A null template list leaves only the three.
                List<string> _UpdateColumns = new List<string>() { "Url11", "Url12", "Url13" };
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                // Starts true and is read, together with the cancel flag, by the rollback check
                // after the parallel run.
                bool _TaskResult = true;
                // Splits UUIDs into sublists sized by EditorConfig.TaskCount; for example, 250 ids
                // with a size of 100 would give three parts of 100, 100 and 50, assuming the
                // helper splits sequentially by that size.
                var parts = TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount);
                // Chunks run concurrently on thread-pool threads, and all of them use the same
                // _DBHelper, _TreeStatus and aComm. An exception thrown in any chunk surfaces from
                // ForEach as an AggregateException, which the catch below handles.
                Parallel.ForEach(parts, (UUIDs2) =>
                {
                    // Each chunk gets the full template, so every record in every chunk is edited
                    // by the same rule set.
                    TrackTask(aComm, _DBHelper, _TreeStatus, UUIDs2, aTemplate);
                });
                // Cancellation is checked again after all chunks finish, so a cancel raised
                // mid-run discards every change made by every chunk, not just the unfinished ones.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database is committed first; if that call throws, control goes to the catch,
                // and the tree status commit on the next line never runs.
                _DBHelper.Commit();
                // Tree status is committed only once the database changes are durable, which keeps
                // the tree state from running ahead of the stored data.
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                // Any failure, including one from a parallel chunk, rolls back the whole
                // transaction, so no partial batch is kept.
                _DBHelper.Rollback();
                // The exception is logged rather than rethrown, and the caller only sees Result
                // false.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs after every return above, including the cancel, rollback and exception
                // paths, so the writer is released exactly once per call.
                _DBHelper.ReleaseWriter();
            }
            #endregion
        }
		
		
        /// <summary>
        /// Track   编辑操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool URLTrackFun(MGuides aSource, MConditionTemplate aModel)
        {
            #region

            // Becomes true as soon as one selected column's rewrite reports success, and never
            // goes back to false.
            bool _Result = false;
            // An exception anywhere in the loop is logged and swallowed; columns edited before it
            // stay edited on aSource, and the current _Result is returned.
            try
            {
                // Only the columns named in the template are visited, in list order. A null column
                // list throws here, which the catch logs, and the method returns false.
                foreach (var _value in aModel.URLModel.Coloums)
                {
                    // Thirty names are recognised: ten per group for groups 1, 2 and 3, where the
                    // tenth field of each group carries the suffix 10 (Url110, Url210, Url310).
                    switch (_value)
                    {
                        case "Url11":
                            // Each case passes the column's current value and the whole template
                            // to URLEditHttp, and uses that call's Result and NewValue.
                            var URLEditResult11 = URLEditHelper.URLEditHttp(aSource.Url11, aModel);
                            if (URLEditResult11.Result)
                            {
                                // A successful rewrite is written back only when the field already
                                // holds a non-empty value, so null and empty fields are never
                                // filled in by the rewrite.
                                if (aSource.Url11 != string.Empty && aSource.Url11 != null)
                                {
                                    aSource.Url11 = URLEditResult11.NewValue;
                                }
                                // Success counts even when the field was empty and nothing was
                                // written. For example, with Url11 = "" and a successful rewrite,
                                // Url11 stays "" but the method still returns true.
                                _Result = true;
                            }
                            // Each case ends with break, so one column name triggers exactly one
                            // field edit per loop pass; a name listed twice is edited twice, the
                            // second time on the already rewritten value.
                            break;
                        case "Url12":
                            var URLEditResult12 = URLEditHelper.URLEditHttp(aSource.Url12, aModel);
                            if (URLEditResult12.Result)
                            {
                                if (aSource.Url12 != string.Empty && aSource.Url12 != null)
                                {
                                    aSource.Url12 = URLEditResult12.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url13":
                            var URLEditResult13 = URLEditHelper.URLEditHttp(aSource.Url13, aModel);
                            if (URLEditResult13.Result)
                            {
                                if (aSource.Url13 != string.Empty && aSource.Url13 != null)
                                {
                                    aSource.Url13 = URLEditResult13.NewValue;
                                }
                                // Group 1 cases differ only in the field they read and write; a
                                // change to the write-back rule has to be repeated in every case
                                // to stay consistent.
                                _Result = true;
                            }
                            break;
                        case "Url14":
                            var URLEditResult14 = URLEditHelper.URLEditHttp(aSource.Url14, aModel);
                            if (URLEditResult14.Result)
                            {
                                if (aSource.Url14 != string.Empty && aSource.Url14 != null)
                                {
                                    aSource.Url14 = URLEditResult14.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url15":
                            var URLEditResult15 = URLEditHelper.URLEditHttp(aSource.Url15, aModel);
                            if (URLEditResult15.Result)
                            {
                                if (aSource.Url15 != string.Empty && aSource.Url15 != null)
                                {
                                    aSource.Url15 = URLEditResult15.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url16":
                            var URLEditResult16 = URLEditHelper.URLEditHttp(aSource.Url16, aModel);
                            if (URLEditResult16.Result)
                            {
                                if (aSource.Url16 != string.Empty && aSource.Url16 != null)
                                {
                                    aSource.Url16 = URLEditResult16.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url17":
                            var URLEditResult17 = URLEditHelper.URLEditHttp(aSource.Url17, aModel);
                            if (URLEditResult17.Result)
                            {
                                if (aSource.Url17 != string.Empty && aSource.Url17 != null)
                                {
                                    aSource.Url17 = URLEditResult17.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url18":
                            var URLEditResult18 = URLEditHelper.URLEditHttp(aSource.Url18, aModel);
                            if (URLEditResult18.Result)
                            {
                                if (aSource.Url18 != string.Empty && aSource.Url18 != null)
                                {
                                    aSource.Url18 = URLEditResult18.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url19":
                            var URLEditResult19 = URLEditHelper.URLEditHttp(aSource.Url19, aModel);
                            if (URLEditResult19.Result)
                            {
                                if (aSource.Url19 != string.Empty && aSource.Url19 != null)
                                {
                                    aSource.Url19 = URLEditResult19.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        // Tenth field of group 1, named Url110 rather than following the two-digit
                        // pattern of Url11 to Url19.
                        case "Url110":
                            var URLEditResult110 = URLEditHelper.URLEditHttp(aSource.Url110, aModel);
                            if (URLEditResult110.Result)
                            {
                                if (aSource.Url110 != string.Empty && aSource.Url110 != null)
                                {
                                    aSource.Url110 = URLEditResult110.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        // Group 2 fields follow the same read, rewrite and conditional write-back
                        // steps as group 1.
                        case "Url21":
                            var URLEditResult21 = URLEditHelper.URLEditHttp(aSource.Url21, aModel);
                            if (URLEditResult21.Result)
                            {
                                if (aSource.Url21 != string.Empty && aSource.Url21 != null)
                                {
                                    aSource.Url21 = URLEditResult21.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url22":
                            var URLEditResult22 = URLEditHelper.URLEditHttp(aSource.Url22, aModel);
                            if (URLEditResult22.Result)
                            {
                                if (aSource.Url22 != string.Empty && aSource.Url22 != null)
                                {
                                    aSource.Url22 = URLEditResult22.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url23":
                            var URLEditResult23 = URLEditHelper.URLEditHttp(aSource.Url23, aModel);
                            if (URLEditResult23.Result)
                            {
                                if (aSource.Url23 != string.Empty && aSource.Url23 != null)
                                {
                                    aSource.Url23 = URLEditResult23.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url24":
                            var URLEditResult24 = URLEditHelper.URLEditHttp(aSource.Url24, aModel);
                            if (URLEditResult24.Result)
                            {
                                if (aSource.Url24 != string.Empty && aSource.Url24 != null)
                                {
                                    aSource.Url24 = URLEditResult24.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url25":
                            var URLEditResult25 = URLEditHelper.URLEditHttp(aSource.Url25, aModel);
                            if (URLEditResult25.Result)
                            {
                                if (aSource.Url25 != string.Empty && aSource.Url25 != null)
                                {
                                    aSource.Url25 = URLEditResult25.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url26":
                            var URLEditResult26 = URLEditHelper.URLEditHttp(aSource.Url26, aModel);
                            if (URLEditResult26.Result)
                            {
                                if (aSource.Url26 != string.Empty && aSource.Url26 != null)
                                {
                                    aSource.Url26 = URLEditResult26.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url27":
                            var URLEditResult27 = URLEditHelper.URLEditHttp(aSource.Url27, aModel);
                            if (URLEditResult27.Result)
                            {
                                if (aSource.Url27 != string.Empty && aSource.Url27 != null)
                                {
                                    aSource.Url27 = URLEditResult27.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url28":
                            var URLEditResult28 = URLEditHelper.URLEditHttp(aSource.Url28, aModel);
                            if (URLEditResult28.Result)
                            {
                                if (aSource.Url28 != string.Empty && aSource.Url28 != null)
                                {
                                    aSource.Url28 = URLEditResult28.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url29":
                            var URLEditResult29 = URLEditHelper.URLEditHttp(aSource.Url29, aModel);
                            if (URLEditResult29.Result)
                            {
                                if (aSource.Url29 != string.Empty && aSource.Url29 != null)
                                {
                                    aSource.Url29 = URLEditResult29.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        // Tenth field of group 2, with the same suffix pattern as Url110.
                        case "Url210":
                            var URLEditResult210 = URLEditHelper.URLEditHttp(aSource.Url210, aModel);
                            if (URLEditResult210.Result)
                            {
                                if (aSource.Url210 != string.Empty && aSource.Url210 != null)
                                {
                                    aSource.Url210 = URLEditResult210.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        // Group 3 fields follow the same steps, and in each case a failed rewrite
                        // leaves both the field and _Result unchanged.
                        case "Url31":
                            var URLEditResult31 = URLEditHelper.URLEditHttp(aSource.Url31, aModel);
                            if (URLEditResult31.Result)
                            {
                                if (aSource.Url31 != string.Empty && aSource.Url31 != null)
                                {
                                    aSource.Url31 = URLEditResult31.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url32":
                            var URLEditResult32 = URLEditHelper.URLEditHttp(aSource.Url32, aModel);
                            if (URLEditResult32.Result)
                            {
                                if (aSource.Url32 != string.Empty && aSource.Url32 != null)
                                {
                                    aSource.Url32 = URLEditResult32.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url33":
                            var URLEditResult33 = URLEditHelper.URLEditHttp(aSource.Url33, aModel);
                            if (URLEditResult33.Result)
                            {
                                if (aSource.Url33 != string.Empty && aSource.Url33 != null)
                                {
                                    aSource.Url33 = URLEditResult33.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url34":
                            var URLEditResult34 = URLEditHelper.URLEditHttp(aSource.Url34, aModel);
                            if (URLEditResult34.Result)
                            {
                                if (aSource.Url34 != string.Empty && aSource.Url34 != null)
                                {
                                    aSource.Url34 = URLEditResult34.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url35":
                            var URLEditResult35 = URLEditHelper.URLEditHttp(aSource.Url35, aModel);
                            if (URLEditResult35.Result)
                            {
                                if (aSource.Url35 != string.Empty && aSource.Url35 != null)
                                {
                                    aSource.Url35 = URLEditResult35.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url36":
                            var URLEditResult36 = URLEditHelper.URLEditHttp(aSource.Url36, aModel);
                            if (URLEditResult36.Result)
                            {
                                if (aSource.Url36 != string.Empty && aSource.Url36 != null)
                                {
                                    aSource.Url36 = URLEditResult36.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url37":
                            var URLEditResult37 = URLEditHelper.URLEditHttp(aSource.Url37, aModel);
                            if (URLEditResult37.Result)
                            {
                                if (aSource.Url37 != string.Empty && aSource.Url37 != null)
                                {
                                    aSource.Url37 = URLEditResult37.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url38":
                            var URLEditResult38 = URLEditHelper.URLEditHttp(aSource.Url38, aModel);
                            if (URLEditResult38.Result)
                            {
                                if (aSource.Url38 != string.Empty && aSource.Url38 != null)
                                {
                                    aSource.Url38 = URLEditResult38.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        case "Url39":
                            var URLEditResult39 = URLEditHelper.URLEditHttp(aSource.Url39, aModel);
                            if (URLEditResult39.Result)
                            {
                                if (aSource.Url39 != string.Empty && aSource.Url39 != null)
                                {
                                    aSource.Url39 = URLEditResult39.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        // Tenth and last recognised field of group 3.
                        case "Url310":
                            var URLEditResult310 = URLEditHelper.URLEditHttp(aSource.Url310, aModel);
                            if (URLEditResult310.Result)
                            {
                                if (aSource.Url310 != string.Empty && aSource.Url310 != null)
                                {
                                    aSource.Url310 = URLEditResult310.NewValue;
                                }
                                _Result = true;
                            }
                            break;
                        // Unrecognised column names, such as a misspelt or unsupported field, are
                        // skipped without error and do not affect _Result.
                        default:
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; the caller cannot tell a thrown exception from a run where no
                // rewrite succeeded, unless an earlier column already set _Result to true.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // True means at least one selected column's rewrite reported success; it does not mean
            // that any field value actually changed.
            return _Result;
            #endregion
        }
	}
}
