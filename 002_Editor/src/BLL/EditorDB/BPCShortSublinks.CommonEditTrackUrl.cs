/*
 * Applies text edits to one link row and runs a URL tracking batch over many rows inside one
 * database transaction. ApplyWordEdits and URLTrackFun work the same way: each takes a list of
 * column names, matches every name against fixed string table entries, rewrites the matching Text
 * or Url property through an edit helper, and reports whether any field changed. TrackURL builds
 * the update column list and batch counters in static fields, packs them with the DB helper and
 * tree status into a TemplateTaskState, and runs that state over chunks of ids in parallel. The
 * template's URLModel.Coloums list feeds both TrackURL's update columns and URLTrackFun's field
 * choice. The transaction is committed only when the run was not cancelled and the state's result
 * flag is still true; otherwise it is rolled back.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
    {
        /// <summary>
        /// Rewrites the Text1..Text10 and Url1..Url10 properties named in Modle.Coloums, using
        /// Modle.CommonString as the edit input, and returns true if at least one property took a
        /// new value. The row is cast to JW_PCShortSublinks for every field, so a row of another
        /// type throws on the first matched column, which is logged, and the method returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ApplyWordEdits(MPCShortSublinks aMPCShortSublinks, WordCommonEditModel Modle)
        {
            // Set only when a helper reports a change, so a column list where no edit applies
            // returns false even though every column was visited.
            bool Result = false;
            try
            {
                // Columns are handled in list order. A name that matches no case is ignored. A
                // name listed twice is edited twice, each time on the value the previous pass
                // left. A null list throws here; the exception is logged and false is returned.
                foreach (var item in Modle.Coloums)
                {
                    switch (item)
                    {
                        // Each case compares the column name with one string table entry, and the
                        // cases are checked top to bottom, so the first matching entry decides
                        // which property is edited.
                        case string _ when item == StringTable.StringTable.Get(69268):
                            // With IsSkipNull set, a null or empty Text1 is left as it is. Without
                            // it, the empty value is still passed to the helper, which may fill
                            // it.
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Text1))
                                {
                                    // Inside the switch, continue moves the foreach on to the next
                                    // column name; it does not just leave the switch.
                                    continue;
                                }
                            }
                            // The helper gets the current value and the common edit string, and
                            // returns a result holding a change flag and the new value.
                            WordEditResult Text1 = WordEditHelper.WordEditCommon(((JW_PCShortSublinks)aMPCShortSublinks).Text1, Modle.CommonString);
                            // When the helper reports no change, the property is not written and
                            // Result is left as it was.
                            if (!Text1.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Text1 = Text1.NewValue;
                            // One changed field is enough to make the whole call return true.
                            Result = true;
                            // Here break only leaves the switch, and the foreach then goes on to
                            // the next column.
                            break;
                        // Text2 through Text10 follow the same steps as Text1: an optional skip
                        // when empty, a helper call, and a write only on a reported change.
                        case string _ when item == StringTable.StringTable.Get(69296):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Text2))
                                {
                                    continue;
                                }
                            }
                            // Text2 receives the same common edit string as every other text
                            // field, so a single model applies one edit across all the selected
                            // text columns.
                            WordEditResult Text2 = WordEditHelper.WordEditCommon(((JW_PCShortSublinks)aMPCShortSublinks).Text2, Modle.CommonString);
                            if (!Text2.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Text2 = Text2.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(69324):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Text3))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Text3 = WordEditHelper.WordEditCommon(((JW_PCShortSublinks)aMPCShortSublinks).Text3, Modle.CommonString);
                            if (!Text3.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Text3 = Text3.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(69352):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Text4))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Text4 = WordEditHelper.WordEditCommon(((JW_PCShortSublinks)aMPCShortSublinks).Text4, Modle.CommonString);
                            if (!Text4.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Text4 = Text4.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(69380):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Text5))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Text5 = WordEditHelper.WordEditCommon(((JW_PCShortSublinks)aMPCShortSublinks).Text5, Modle.CommonString);
                            if (!Text5.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Text5 = Text5.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(69408):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Text6))
                                {
                                    continue;
                                }
                            }
                            // The same steps for Text6; only the property that is read and written
                            // differs.
                            WordEditResult Text6 = WordEditHelper.WordEditCommon(((JW_PCShortSublinks)aMPCShortSublinks).Text6, Modle.CommonString);
                            if (!Text6.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Text6 = Text6.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(69436):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Text7))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Text7 = WordEditHelper.WordEditCommon(((JW_PCShortSublinks)aMPCShortSublinks).Text7, Modle.CommonString);
                            if (!Text7.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Text7 = Text7.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(69464):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Text8))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Text8 = WordEditHelper.WordEditCommon(((JW_PCShortSublinks)aMPCShortSublinks).Text8, Modle.CommonString);
                            if (!Text8.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Text8 = Text8.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(69492):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Text9))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Text9 = WordEditHelper.WordEditCommon(((JW_PCShortSublinks)aMPCShortSublinks).Text9, Modle.CommonString);
                            if (!Text9.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Text9 = Text9.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(69522):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Text10))
                                {
                                    continue;
                                }
                            }
                            // Text10 is the last text case; the cases after it edit the Url
                            // properties.
                            WordEditResult Text10 = WordEditHelper.WordEditCommon(((JW_PCShortSublinks)aMPCShortSublinks).Text10, Modle.CommonString);
                            if (!Text10.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Text10 = Text10.NewValue;
                            Result = true;
                            break;
                        // The Url1..Url10 cases have the same skip and write logic as the text
                        // cases, but they call WordEditCommonHttp instead of WordEditCommon.
                        case string _ when item == StringTable.StringTable.Get(65944):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Url1))
                                {
                                    continue;
                                }
                            }
                            // The HTTP variant of the helper gets the same common edit string. Its
                            // change flag decides, just as for the text fields, whether the URL is
                            // written back.
                            WordEditResult Url1 = WordEditHelper.WordEditCommonHttp(((JW_PCShortSublinks)aMPCShortSublinks).Url1, Modle.CommonString);
                            // An unchanged URL leaves both the property and Result untouched.
                            if (!Url1.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Url1 = Url1.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(65956):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Url2))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Url2 = WordEditHelper.WordEditCommonHttp(((JW_PCShortSublinks)aMPCShortSublinks).Url2, Modle.CommonString);
                            if (!Url2.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Url2 = Url2.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(65968):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Url3))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Url3 = WordEditHelper.WordEditCommonHttp(((JW_PCShortSublinks)aMPCShortSublinks).Url3, Modle.CommonString);
                            if (!Url3.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Url3 = Url3.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(65980):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Url4))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Url4 = WordEditHelper.WordEditCommonHttp(((JW_PCShortSublinks)aMPCShortSublinks).Url4, Modle.CommonString);
                            if (!Url4.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Url4 = Url4.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(66418):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Url5))
                                {
                                    continue;
                                }
                            }
                            // Url5 uses the same steps as Url1; the properties are independent, so
                            // editing one never affects another.
                            WordEditResult Url5 = WordEditHelper.WordEditCommonHttp(((JW_PCShortSublinks)aMPCShortSublinks).Url5, Modle.CommonString);
                            if (!Url5.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Url5 = Url5.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(66430):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Url6))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Url6 = WordEditHelper.WordEditCommonHttp(((JW_PCShortSublinks)aMPCShortSublinks).Url6, Modle.CommonString);
                            if (!Url6.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Url6 = Url6.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(66442):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Url7))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Url7 = WordEditHelper.WordEditCommonHttp(((JW_PCShortSublinks)aMPCShortSublinks).Url7, Modle.CommonString);
                            if (!Url7.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Url7 = Url7.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(66454):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Url8))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Url8 = WordEditHelper.WordEditCommonHttp(((JW_PCShortSublinks)aMPCShortSublinks).Url8, Modle.CommonString);
                            if (!Url8.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Url8 = Url8.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(66466):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Url9))
                                {
                                    continue;
                                }
                            }
                            WordEditResult Url9 = WordEditHelper.WordEditCommonHttp(((JW_PCShortSublinks)aMPCShortSublinks).Url9, Modle.CommonString);
                            if (!Url9.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Url9 = Url9.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(66478):
                            if (Modle.IsSkipNull)
                            {
                                if (string.IsNullOrEmpty(((JW_PCShortSublinks)aMPCShortSublinks).Url10))
                                {
                                    continue;
                                }
                            }
                            // The last case. Any column name after the Url list that does not
                            // match a case ends the switch without any effect.
                            WordEditResult Url10 = WordEditHelper.WordEditCommonHttp(((JW_PCShortSublinks)aMPCShortSublinks).Url10, Modle.CommonString);
                            if (!Url10.Result) { continue; }
                            ((JW_PCShortSublinks)aMPCShortSublinks).Url10 = Url10.NewValue;
                            Result = true;
                            break;
                    }
                }

            }
            catch (Exception e) { LogContext.GetLogger().Print.Error(e); }
            // If a helper throws partway through the list, the edits made before it stay on the
            // row and Result shows them. For example, Text1 changed and then a throw on Text2
            // gives true, with Text1 already rewritten.
            return Result;
        }

        /// <summary>
        /// Url跟踪
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // A new DB helper and transaction are created for each call. The finally block
            // releases the writer on every path, including the early return for a cancelled
            // command.
            var aDBHelper = new DBHelper(aKey);
            aDBHelper.BeginTransaction();
            // Tree status changes are collected separately and committed only after the database
            // commit succeeds.
            var aTreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult aEditResult = new AdvEditResult();
            try
            {
                // A command cancelled before any work reports completion with a string table
                // message and 0, then returns a failed result.
                if (aComm.IsCancel)
                {
                    aComm.Complate(null, null, StringTable.StringTable.Get(91940), 0);
                    aEditResult.Result = false;
                    return aEditResult;
                }
                // The update column list always starts with three fixed columns, and the
                // template's own columns are appended to them. It is held in a shared static
                // field, together with the time, counters and result flag below, which are handed
                // to the batch state (TemplateTaskState) the workers share.
                _UpdateColumns = new List<string>
                {
                    StringTable.StringTable.Get(52808),
                    StringTable.StringTable.Get(52818),
                    StringTable.StringTable.Get(65744),
                };
                // With a null template column list, only the three fixed columns are updated. For
                // example, a template with two columns gives an update list of five names, in the
                // order fixed columns first, then the template's own.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                // A single timestamp is taken for the whole batch, so every row processed in this
                // run receives the same update time through the state.
                _UpdateTime = DateTime.Now;
                // The total count equals the number of ids passed in, and the current count starts
                // at zero for each run.
                _TaskTotalCount = UUIDs.Count;
                _TaskCurrentCount = 0;
                // The flag starts true. After the parallel run, the value read back is the state's
                // copy, not this static field.
                _TaskResult = true;
                // All workers share one state object, including one DB helper and therefore one
                // transaction, one tree status collector and one result object. The bool, int and
                // DateTime values are copied into it at this point.
                TemplateTaskState _State = new TemplateTaskState() { aComm = aComm, aTemplate = aTemplate, _DBHelper = aDBHelper, aKey = aKey, _TreeStatus = aTreeStatus, _EditResult = aEditResult, _TaskResult = _TaskResult, _UpdateColumns = _UpdateColumns, _TaskCurrentCount = _TaskCurrentCount, _TaskTotalCount = _TaskTotalCount, _UpdateTime = _UpdateTime };
                // Ids are split into chunks according to EditorConfig.TaskCount, and each chunk is
                // processed by one delegate call, possibly in parallel with the others.
                // Parallel.ForEach returns only after every chunk has finished. An exception in
                // any chunk comes out as an AggregateException, which the catch below turns into a
                // rollback.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), (item) =>
                {
                    // Each chunk of ids is handed to the shared state, which does the per-row
                    // work.
                    _State.ProcessTemplateRows(item);
                }
                );
                // A cancellation during the run, or any worker clearing the state's flag, rolls
                // back the whole batch. No id is kept on its own, so the batch is all or nothing.
                if (aComm.IsCancel || !_State._TaskResult)
                {
                    aDBHelper.Rollback();
                    aEditResult.Result = false;
                    return aEditResult;
                }

                // The database is committed first and the tree status second, so the tree status
                // is never committed for a transaction that failed to commit.
                aDBHelper.Commit();
                aTreeStatus.Commit();
                aEditResult.Result = true;
                return aEditResult;

            }
            catch (Exception e)
            {
                // Any exception, whether from setup, the split or a worker, undoes the whole
                // transaction before it is logged.
                aDBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                aEditResult.Result = false;
                return aEditResult;
            }
            finally
            {
                // The writer taken by the DB helper is released here whether the method committed,
                // rolled back, or returned early.
                aDBHelper.ReleaseWriter();
            }

        }


        /// <summary>
        /// Applies URL tracking to one row: for each Url property named in the template's URL
        /// column list, it rewrites the value through URLEditHelper.URLEditHttp. It returns true if
        /// any URL changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLTrackFun(MPCShortSublinks aSource, MConditionTemplate aModel)
        {
            // Stays false unless at least one URL edit reports a change.
            bool Result = false;
            try
            {
                // Unlike TrackURL, this method does not check the column list for null. A null
                // list throws here, the exception is logged, and false is returned.
                foreach (var item in aModel.URLModel.Coloums)
                {
                    switch (item)
                    {
                        // Only the ten Url names have cases. Text names, and any other names in
                        // the list, leave the row unchanged.
                        case string _ when item == StringTable.StringTable.Get(65944):
                            // The helper receives the whole template rather than a single edit
                            // string. There is no IsSkipNull check here, so empty or null URLs are
                            // passed to the helper as they are.
                            URLEditResult _Url1 = URLEditHelper.URLEditHttp(((JW_PCShortSublinks)aSource).Url1, aModel);
                            // A URL the helper did not change is skipped and the loop goes on to
                            // the next column name.
                            if (!_Url1.Result) { continue; }
                            ((JW_PCShortSublinks)aSource).Url1 = _Url1.NewValue;
                            // Setting Result here makes the method return true even if later
                            // columns are unchanged.
                            Result = true;
                            break;
                        // Url2 through Url10 repeat the Url1 steps on their own properties,
                        // matched against the same string table entries that ApplyWordEdits uses
                        // for its Url cases.
                        case string _ when item == StringTable.StringTable.Get(65956):
                            URLEditResult _Url2 = URLEditHelper.URLEditHttp(((JW_PCShortSublinks)aSource).Url2, aModel);
                            if (!_Url2.Result) { continue; }
                            ((JW_PCShortSublinks)aSource).Url2 = _Url2.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(65968):
                            URLEditResult _Url3 = URLEditHelper.URLEditHttp(((JW_PCShortSublinks)aSource).Url3, aModel);
                            if (!_Url3.Result) { continue; }
                            ((JW_PCShortSublinks)aSource).Url3 = _Url3.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(65980):
                            URLEditResult _Url4 = URLEditHelper.URLEditHttp(((JW_PCShortSublinks)aSource).Url4, aModel);
                            if (!_Url4.Result) { continue; }
                            ((JW_PCShortSublinks)aSource).Url4 = _Url4.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(66418):
                            URLEditResult _Url5 = URLEditHelper.URLEditHttp(((JW_PCShortSublinks)aSource).Url5, aModel);
                            if (!_Url5.Result) { continue; }
                            ((JW_PCShortSublinks)aSource).Url5 = _Url5.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(66430):
                            URLEditResult _Url6 = URLEditHelper.URLEditHttp(((JW_PCShortSublinks)aSource).Url6, aModel);
                            if (!_Url6.Result) { continue; }
                            ((JW_PCShortSublinks)aSource).Url6 = _Url6.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(66442):
                            URLEditResult _Url7 = URLEditHelper.URLEditHttp(((JW_PCShortSublinks)aSource).Url7, aModel);
                            if (!_Url7.Result) { continue; }
                            ((JW_PCShortSublinks)aSource).Url7 = _Url7.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(66454):
                            URLEditResult _Url8 = URLEditHelper.URLEditHttp(((JW_PCShortSublinks)aSource).Url8, aModel);
                            if (!_Url8.Result) { continue; }
                            ((JW_PCShortSublinks)aSource).Url8 = _Url8.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(66466):
                            URLEditResult _Url9 = URLEditHelper.URLEditHttp(((JW_PCShortSublinks)aSource).Url9, aModel);
                            if (!_Url9.Result) { continue; }
                            ((JW_PCShortSublinks)aSource).Url9 = _Url9.NewValue;
                            Result = true;
                            break;
                        case string _ when item == StringTable.StringTable.Get(66478):
                            // Url10 is the last field handled, and only the first matching case in
                            // order is applied to each column name.
                            URLEditResult _Url10 = URLEditHelper.URLEditHttp(((JW_PCShortSublinks)aSource).Url10, aModel);
                            if (!_Url10.Result) { continue; }
                            ((JW_PCShortSublinks)aSource).Url10 = _Url10.NewValue;
                            Result = true;
                            break;
                    }
                }
            }
            catch (Exception e) { LogContext.GetLogger().Print.Error(e); }
            // If a later URL edit throws, the URLs already rewritten stay on the row and Result
            // reflects them.
            return Result;
        }

    }
}
