/*
 * Applies a URL edit to selected URL fields of a set of guide records within one database
 * transaction. URLEdit splits the selected ids into groups and runs the groups in parallel. For
 * each id it reads the matching rows, lets URLEditFun rewrite the chosen fields, and writes back
 * only rows that changed, all stamped with one shared update time. Workers share a lock-guarded
 * counter for progress messages and a success flag that stops the remaining ids after the first
 * failure or cancel. The transaction and the tree edit status are committed only when no id failed
 * and no cancel was seen; otherwise the database work is rolled back.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        /// <summary>
        /// Returns an AdvEditResult whose Result is true only when every selected id was processed
        /// and both commits ran. It returns false on a cancel before or during the run, on an error
        /// for any single id, or on an error outside the parallel loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            // One helper and one transaction serve every parallel worker, so all updates from
            // every group commit or roll back together.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // The tree edit status is committed only after the database commit succeeds, and it is
            // not committed on any failure path.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancel seen before any work returns false at once; the finally block still
                // releases the writer.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

				List<string> _UpdateColumns = new List<string>() { StringTable.StringTable.GetString(52808), StringTable.StringTable.GetString(52818), StringTable.StringTable.GetString(65744) };  
				if (aData.Coloums != null) { _UpdateColumns.AddRange(aData.Coloums); } 
                // Taken once, so every record changed in this run gets the same LastUpdateTime,
                // however long the run takes.
                DateTime _UpdateTime = DateTime.Now;
                // The total is the number of selected ids, not the number of rows read, so
                // progress is reported per id.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                // This flag is shared by all workers: once a worker sets it to false, the other
                // groups stop at their next id, and the transaction is rolled back after the loop.
                bool _TaskResult = true;
      
                // Each group from the split is handled by one worker in order, and the groups run
                // at the same time, so ids in different groups may be processed in any order.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aList =>
                {
                    foreach (long aID in aList)
                    {
                        // Checked before each id, so a failure in one group ends the other groups
                        // early instead of letting them run to the end.
                        if (!_TaskResult)
                        {
                            break;
                        }
            			// A cancel during the run is recorded in the shared flag, which also stops
            			// the other groups and leads to a rollback.
            			if (aComm.IsCancel)
            			{ 
                			_TaskResult = false;
                			break;
            			}
                        IDataReader aReader = null;
                        try
                        {
                            // The counter is advanced under the lock because several workers
                            // increment it at once. It counts ids started, not ids finished.
                            lock (_TaskLocked)
                            {
                                _TaskCurrentCount++;
                                // A message goes out on every tenth id and on the last one. For
                                // example, with 25 ids, messages are sent at counts 10, 20 and 25.
                                if (_TaskCurrentCount % 10 == 0 || _TaskCurrentCount >= _TaskTotalCount)
                                {
                                    // The last message rounds up so it always reports 100 when the
                                    // count reaches the total. For 25 ids, Ceiling(2500.0 / 25)
                                    // gives 100.
                                    if (_TaskCurrentCount >= _TaskTotalCount)
                                    {
                                        aComm.SendMessage(string.Format(StringTable.StringTable.GetString(65754), _TaskCurrentCount.ToString()), (int)Math.Ceiling((_TaskCurrentCount * 100.0) / _TaskTotalCount));
                                    }
                                    else
                                    {
                                        // Messages before the last one truncate the percentage.
                                        // For example, with 30 ids, count 10 gives 33.33, which is
                                        // sent as 33.
                                        aComm.SendMessage(string.Format(StringTable.StringTable.GetString(65754), _TaskCurrentCount.ToString()), (int)((_TaskCurrentCount * 100.0) / _TaskTotalCount));
                                    }
                                }
                            }

                            // The reader returns the rows for this id, and each row is handled on
                            // its own in the loop below.
                            aReader = _DBHelper.Get(StringTable.StringTable.GetString(65758), aID);

                            while (aReader.Read())
                            {
                                MGuides aSource = aReader.GetSource<MGuides>();
                                // A row where no field changed is skipped and not written back,
                                // and it keeps its old update time.
                                if (!URLEditFun(aSource, aData))
                                {
                                    continue; 
                                }
								// Only rows that URLEditFun reports as changed get the shared run
								// time before they are written.
								aSource.LastUpdateTime = _UpdateTime;
                                _DBHelper.Update(StringTable.StringTable.GetString(65774), aSource);
       
                            }
                        }
                        catch (Exception e)
                        {
                            // An error on one id marks the whole run as failed, so nothing from
                            // this call is committed. The error is logged, and the other ids in
                            // this group stop at the next check.
                            _TaskResult = false;
                            LogContext.GetLogger().Print.Error(e);
                        }
                        finally
                        {
                            // The reader for the current id is closed whether its rows were
                            // handled or an error was thrown, before the next id is read.
                            if (aReader != null) { aReader.Close(); aReader = null; }
                        }
                    }
                });

                // A cancel is checked again after the loop, because it may have come in after the
                // last id was handled. Either a cancel or a failure discards every update made in
                // this call.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database commit comes first, so the tree status is committed only when the
                // data it describes has been stored.
                _DBHelper.Commit();
                _TreeStatus.Commit();
               
                _EditResult.Result = true;

                return _EditResult;
            }
            catch (Exception e)
            {
                // This catch covers errors outside the per-id handlers, including errors thrown
                // while the parallel loop is set up or run. The transaction is rolled back, and
                // the result is false.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every return path, including the early cancel, the
                // rollback paths and the success path.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// URL填充模式
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MGuides aSource, URLEditModel aModel)
        {
            // Set to true when at least one selected field gets a new value from URLEditHelper.
            // This can happen even when the new text equals the old text, because only the
            // helper's Result flag is checked.
            bool aIsUpdate = false; 
            try
            {
				// Columns are handled in list order. A name that matches no case is ignored, and a
				// name listed twice applies the edit twice to the same field. When Coloums is
				// null, the loop throws, the error is logged, and the exception is passed on.
				foreach (string aColoum in aModel.Coloums)
				{
				   // The guards are tested from top to bottom, and the first name that matches
				   // selects the field, so each column name changes at most one of the 30 URL
				   // fields.
				   switch(aColoum){
						// Each case follows the same steps. First the skip rule is applied, then
						// the helper is called, and the field is written only when the helper
						// reports success.
						case var _ when aColoum == StringTable.StringTable.GetString(65992):
                      		// With IsSkipNull set, a field that is null or empty is left as it is
                      		// and the helper is not called. Without it, an empty field is still
                      		// passed to the helper.
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url11)) break;
                      		// The helper gets the current value and the whole model, so the edit
                      		// is decided by the model settings, not by which field is being
                      		// edited.
                      		URLEditResult aResult1 = URLEditHelper.URLEditHttp(aSource.Url11, aModel);
                      		// A failed result leaves the field and the update flag unchanged, and
                      		// the loop moves on to the next column name.
                      		if(!aResult1.Result)break;
                      		// The new value replaces the field on the object that was read. The
                      		// caller then writes that same object back to the database.
                      		aSource.Url11 = aResult1.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66006):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url12)) break;
                      		URLEditResult aResult2 = URLEditHelper.URLEditHttp(aSource.Url12, aModel);
                      		if(!aResult2.Result)break;
                      		aSource.Url12 = aResult2.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66020):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url13)) break;
                      		URLEditResult aResult3 = URLEditHelper.URLEditHttp(aSource.Url13, aModel);
                      		if(!aResult3.Result)break;
                      		aSource.Url13 = aResult3.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66034):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url14)) break;
                      		URLEditResult aResult4 = URLEditHelper.URLEditHttp(aSource.Url14, aModel);
                      		if(!aResult4.Result)break;
                      		aSource.Url14 = aResult4.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66048):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url15)) break;
                      		URLEditResult aResult5 = URLEditHelper.URLEditHttp(aSource.Url15, aModel);
                      		if(!aResult5.Result)break;
                      		aSource.Url15 = aResult5.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66062):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url16)) break;
                      		URLEditResult aResult6 = URLEditHelper.URLEditHttp(aSource.Url16, aModel);
                      		if(!aResult6.Result)break;
                      		aSource.Url16 = aResult6.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66076):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url17)) break;
                      		URLEditResult aResult7 = URLEditHelper.URLEditHttp(aSource.Url17, aModel);
                      		if(!aResult7.Result)break;
                      		aSource.Url17 = aResult7.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66090):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url18)) break;
                      		URLEditResult aResult8 = URLEditHelper.URLEditHttp(aSource.Url18, aModel);
                      		if(!aResult8.Result)break;
                      		aSource.Url18 = aResult8.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66104):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url19)) break;
                      		URLEditResult aResult9 = URLEditHelper.URLEditHttp(aSource.Url19, aModel);
                      		if(!aResult9.Result)break;
                      		aSource.Url19 = aResult9.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66118):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url110)) break;
                      		URLEditResult aResult10 = URLEditHelper.URLEditHttp(aSource.Url110, aModel);
                      		if(!aResult10.Result)break;
                      		aSource.Url110 = aResult10.NewValue; aIsUpdate = true;
						break; 
						// From here the cases handle the second group of URL fields, Url21 to
						// Url210, with the same steps as the first group.
						case var _ when aColoum == StringTable.StringTable.GetString(66134):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url21)) break;
                      		URLEditResult aResult11 = URLEditHelper.URLEditHttp(aSource.Url21, aModel);
                      		if(!aResult11.Result)break;
                      		aSource.Url21 = aResult11.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66148):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url22)) break;
                      		URLEditResult aResult12 = URLEditHelper.URLEditHttp(aSource.Url22, aModel);
                      		if(!aResult12.Result)break;
                      		aSource.Url22 = aResult12.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66162):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url23)) break;
                      		URLEditResult aResult13 = URLEditHelper.URLEditHttp(aSource.Url23, aModel);
                      		if(!aResult13.Result)break;
                      		aSource.Url23 = aResult13.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66176):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url24)) break;
                      		URLEditResult aResult14 = URLEditHelper.URLEditHttp(aSource.Url24, aModel);
                      		if(!aResult14.Result)break;
                      		aSource.Url24 = aResult14.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66190):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url25)) break;
                      		URLEditResult aResult15 = URLEditHelper.URLEditHttp(aSource.Url25, aModel);
                      		if(!aResult15.Result)break;
                      		aSource.Url25 = aResult15.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66204):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url26)) break;
                      		URLEditResult aResult16 = URLEditHelper.URLEditHttp(aSource.Url26, aModel);
                      		if(!aResult16.Result)break;
                      		aSource.Url26 = aResult16.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66218):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url27)) break;
                      		URLEditResult aResult17 = URLEditHelper.URLEditHttp(aSource.Url27, aModel);
                      		if(!aResult17.Result)break;
                      		aSource.Url27 = aResult17.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66232):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url28)) break;
                      		URLEditResult aResult18 = URLEditHelper.URLEditHttp(aSource.Url28, aModel);
                      		if(!aResult18.Result)break;
                      		aSource.Url28 = aResult18.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66246):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url29)) break;
                      		URLEditResult aResult19 = URLEditHelper.URLEditHttp(aSource.Url29, aModel);
                      		if(!aResult19.Result)break;
                      		aSource.Url29 = aResult19.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66260):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url210)) break;
                      		URLEditResult aResult20 = URLEditHelper.URLEditHttp(aSource.Url210, aModel);
                      		if(!aResult20.Result)break;
                      		aSource.Url210 = aResult20.NewValue; aIsUpdate = true;
						break; 
						// From here the cases handle the third group of URL fields, Url31 to
						// Url310, with the same steps.
						case var _ when aColoum == StringTable.StringTable.GetString(66276):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url31)) break;
                      		URLEditResult aResult21 = URLEditHelper.URLEditHttp(aSource.Url31, aModel);
                      		if(!aResult21.Result)break;
                      		aSource.Url31 = aResult21.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66290):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url32)) break;
                      		URLEditResult aResult22 = URLEditHelper.URLEditHttp(aSource.Url32, aModel);
                      		if(!aResult22.Result)break;
                      		aSource.Url32 = aResult22.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66304):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url33)) break;
                      		URLEditResult aResult23 = URLEditHelper.URLEditHttp(aSource.Url33, aModel);
                      		if(!aResult23.Result)break;
                      		aSource.Url33 = aResult23.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66318):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url34)) break;
                      		URLEditResult aResult24 = URLEditHelper.URLEditHttp(aSource.Url34, aModel);
                      		if(!aResult24.Result)break;
                      		aSource.Url34 = aResult24.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66332):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url35)) break;
                      		URLEditResult aResult25 = URLEditHelper.URLEditHttp(aSource.Url35, aModel);
                      		if(!aResult25.Result)break;
                      		aSource.Url35 = aResult25.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66346):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url36)) break;
                      		URLEditResult aResult26 = URLEditHelper.URLEditHttp(aSource.Url36, aModel);
                      		if(!aResult26.Result)break;
                      		aSource.Url36 = aResult26.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66360):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url37)) break;
                      		URLEditResult aResult27 = URLEditHelper.URLEditHttp(aSource.Url37, aModel);
                      		if(!aResult27.Result)break;
                      		aSource.Url37 = aResult27.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66374):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url38)) break;
                      		URLEditResult aResult28 = URLEditHelper.URLEditHttp(aSource.Url38, aModel);
                      		if(!aResult28.Result)break;
                      		aSource.Url38 = aResult28.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66388):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url39)) break;
                      		URLEditResult aResult29 = URLEditHelper.URLEditHttp(aSource.Url39, aModel);
                      		if(!aResult29.Result)break;
                      		aSource.Url39 = aResult29.NewValue; aIsUpdate = true;
						break; 
						case var _ when aColoum == StringTable.StringTable.GetString(66402):
                      		if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url310)) break;
                      		URLEditResult aResult30 = URLEditHelper.URLEditHttp(aSource.Url310, aModel);
                      		if(!aResult30.Result)break;
                      		// This is the last case. A column name that matches none of the guides
                      		// is not an error and leaves the record unchanged.
                      		aSource.Url310 = aResult30.NewValue; aIsUpdate = true;
						break; 
					}
             	}
            }
            catch (Exception e)
            {
                // When an exception occurs, it is logged and passed on to the caller, so the
                // record is not written with part of its columns edited and the batch fails.
                LogContext.GetLogger().Print.Error(e);
                // Rethrowing keeps the original stack trace, and the per-id handler in URLEdit
                // turns the error into a failed run.
                throw;
            }
            // False means no selected field changed.
            return aIsUpdate;
        }
    }
}
