/*
 * Applies text replacement and link rewriting to the string fields of an MSeniorHotspotGuide
 * record, and saves link rewrites for a batch of records in one transaction. _FieldEditFun and
 * URLEditFun each walk a list of column names, send each name to one field, pass that field's
 * value to a helper, and keep the new value when the helper reports a change. Both return true
 * only if at least one field changed. TrackURL loads each record by id on parallel workers, runs
 * URLEditFun on it, writes the changed columns together with the update time and tag, and reports
 * progress. A missing record, an unexpected row count, an exception or a cancel rolls back the
 * whole batch; otherwise the database transaction commits first and the collected group statuses
 * commit after it.
 */
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
		/// <summary>
		/// Column names here are snake_case and are matched literally; a name with no case is
		/// ignored. Each matched field goes through WordEditHelper with aModel.CommonString, and
		/// only a result with Result set replaces the field, so the record is changed in place.
		/// Example: with Coloums ["title","show_url"], IsSkipNull on and an empty Title, Title is
		/// left alone and only ShowUrl is edited.
		/// </summary>
		private static bool _FieldEditFun(MSeniorHotspotGuide aSource, WordCommonEditModel aModel)
        {
            bool tResult = false;
            try
            {
                // Columns are handled in list order. A column listed twice is edited twice, and
                // the second pass starts from the value the first pass left.
                foreach (var aCol in aModel.Coloums)
                {
                    switch (aCol)
                    {
					
							
												// The continue in each skip check leaves the switch
												// and goes straight to the next column of the
												// foreach, so an empty field never reaches the
												// helper.
												case "title":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title))
								continue;
							// Reached only when skipping is off or the field has text; with
							// skipping off, a null or empty value is still passed to the helper.
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.Title, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.Title = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
					
						
							
												case "desc_text":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.DescText))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.DescText, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.DescText = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
												case "show_url":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.ShowUrl, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.ShowUrl = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
							
						
												case "target_url":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
								continue;
							// The four target_url columns use WordEditCommonHttp instead of
							// WordEditCommon, and they are the only columns routed this way.
							WordEditResult tRes = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.TargetUrl = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
												case "h1_1":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H11))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.H11, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.H11 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
							
						
							
												case "h2_1":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H21))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.H21, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.H21 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
							
												case "h3_1":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H31))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.H31, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.H31 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
							
												case "target_url1":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl1))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl1, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.TargetUrl1 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
							
						
												case "target_url2":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl2))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl2, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.TargetUrl2 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
							
						
							
						
												case "target_url3":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl3))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl3, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.TargetUrl3 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
                        
						
							
						
												// The subpath text columns follow the same pattern
												// as title: plain WordEditCommon, with the result
												// kept only when Result is true.
												case "subpath_text_1_1":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathText11))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.SubpathText11, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.SubpathText11 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
							
						
							
						
												case "subpath_text_1_2":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathText12))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.SubpathText12, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.SubpathText12 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
							
						
							
						
							
												case "subpath_text_1_3":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathText13))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.SubpathText13, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.SubpathText13 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
							
												case "subpath_text_2_1":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathText21))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.SubpathText21, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.SubpathText21 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
							
						
							
												case "subpath_text_2_2":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathText22))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.SubpathText22, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.SubpathText22 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
							
												case "subpath_text_2_3":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathText23))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.SubpathText23, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.SubpathText23 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
												case "subpath_text_3_1":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathText31))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.SubpathText31, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.SubpathText31 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
												case "subpath_text_3_2":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathText32))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.SubpathText32, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.SubpathText32 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						
							
												case "subpath_text_3_3":
						{
							//空值略过
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.SubpathText33))
								continue;
							WordEditResult tRes = WordEditHelper.WordEditCommon(aSource.SubpathText33, aModel.CommonString);
							if (tRes.Result)
							{
								aSource.SubpathText33 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
						

                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining columns. Fields already replaced stay replaced,
                // and the flag gathered so far is returned instead of the error.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return tResult;
        }
        			
		/// <summary>
		/// Result is true only when every id was loaded, every changed record updated exactly one
		/// row, and no cancel came. Records that URLEditFun leaves unchanged are not written, but
		/// they still count toward progress.
		/// </summary>
		public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey,
            List<long> UUIDs, MConditionTemplate aTemplate)
		{
			var _DBHelper = new DBHelper(aKey);
            // Everything after this call runs inside the try, so every return below passes through
            // the finally that releases the writer.
            _DBHelper.BeginTransaction();
            // Collects the group ids of records that were updated; they are committed only after
            // the database commit.
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            List<string> _UpdateColumns;
            DateTime _UpdateTime;
            int _TaskTotalCount, _TaskCurrentCount;
            bool _TaskResult;

            try
            {
                // A cancel raised before any work starts returns false without touching the data.
                // The finally block still releases the writer, which rolls the transaction back.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The update time and tag are always written together with the edited link columns.
                // Otherwise the stamps set below would never reach the database.
                _UpdateColumns = new List<string> { "LastUpdateTime", "Tag" };
                // A null column list adds nothing here. URLEditFun then throws on the same null
                // list, logs the error and returns false, so no record is written.
                if (aTemplate.URLModel.Coloums != null)
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);

                // Read once, so every record in this run gets the same LastUpdateTime.
                _UpdateTime = DateTime.Now;
                _TaskTotalCount = UUIDs.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // Each group from the splitter runs on a worker of its own, possibly in parallel,
                // while ids inside one group run one after another. _TaskResult is shared: once
                // any worker sets it to false, the others stop at their next id check.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), Tasks =>
                {
                    foreach (var UUID in Tasks)
                    {

                        //取消功能
                        if (aComm.IsCancel || !_TaskResult)
                            break;

                        // Reads through the same connection that the update command below uses.
                        var tSource = GetByIndex(_DBHelper.Conn, UUID);
                        
						if (tSource == null)
                        {
                            App.Logging.LogContext.GetLogger().Print.Error(new Exception($@"业务：《SeniorHotspotGuide》，链接修正失败,未能获取数据 UUID:{UUID}"));
                            // A missing id fails the whole batch, not just this record.
                            _TaskResult = false;
                            break;
                        }
                                               
                        // Only records whose link fields actually changed are stamped and written.
                        if (URLEditFun(tSource, aTemplate))
                        {
                            tSource.LastUpdateTime = _UpdateTime;
                            // Tag moves from Default to Update; any other tag is kept as it is.
                            if (tSource.Tag == ETagType.Default) tSource.Tag = ETagType.Update;
                            int tCount;
                            // The command and its parameters use the same column array. Example:
                            // template columns [TargetUrl, TargetUrl2] write four columns,
                            // LastUpdateTime, Tag, TargetUrl and TargetUrl2.
                            using (DbCommand tUpdate = IDB.GetUpdateCommand(_DBHelper.Conn, UUID, _UpdateColumns.ToArray()))
                            {
                                IDB.SetParameter(tUpdate, tSource, _UpdateColumns.ToArray());
                                tCount = IDB.ExecuteNonQuery(tUpdate);
                            }
                            // Exactly one affected row is required; zero rows or several rows fail
                            // the batch.
                            if(tCount == 1)
                            {
                                _TreeStatus.Add(EDataType.SeniorHotspotGuide, tSource.GroupUUID);
                            }
                            else
                            {
                                _TaskResult = false;
                                break;
                            }
                        }

                        // Progress counts every id handled, changed or not. Interlocked.Increment
                        // keeps the shared counter exact across workers, so with 200 ids and no
                        // failure the reported values run from 1 to 200, each once, possibly out
                        // of order.
                        if (_TaskTotalCount > 0)
                            aComm.ReportValue(Interlocked.Increment(ref _TaskCurrentCount), _TaskTotalCount);
                    }
                });
                // A cancel or failure during the loop discards every update already run in this
                // batch, so the batch is all or nothing.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                // Runs only after the database commit, so groups touched by a rolled-back run are
                // never committed through the factory.
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Exceptions from the parallel loop land here as well, so a throwing worker also
                // rolls back the whole batch.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
		}	        
        /// <summary>
        /// Column names are matched against property names through nameof, such as "TargetUrl",
        /// unlike the snake_case names in _FieldEditFun. Only the four link properties are handled,
        /// and any other name is ignored. There is no empty-value skip: every listed link field,
        /// null or empty included, goes to URLEditHttp along with the whole template.
        /// </summary>
        public static bool URLEditFun(MSeniorHotspotGuide aSource, MConditionTemplate aModel)
        {
            bool tResult = false;
            try
            {
                // TrackURL builds its update column list from this same list, so the fields edited
                // here are among the columns it writes.
                foreach (var aCol in aModel.URLModel.Coloums)
                {
                    switch (aCol)
                    {
                        
												case nameof(MSeniorHotspotGuide.TargetUrl):
						{
							URLEditResult tRes = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
							if (tRes.Result)
							{
								aSource.TargetUrl = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
													case nameof(MSeniorHotspotGuide.TargetUrl1):
						{
							URLEditResult tRes = URLEditHelper.URLEditHttp(aSource.TargetUrl1, aModel);
							if (tRes.Result)
							{
								aSource.TargetUrl1 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
													case nameof(MSeniorHotspotGuide.TargetUrl2):
						{
							URLEditResult tRes = URLEditHelper.URLEditHttp(aSource.TargetUrl2, aModel);
							if (tRes.Result)
							{
								aSource.TargetUrl2 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					
													case nameof(MSeniorHotspotGuide.TargetUrl3):
						{
							URLEditResult tRes = URLEditHelper.URLEditHttp(aSource.TargetUrl3, aModel);
							if (tRes.Result)
							{
								aSource.TargetUrl3 = tRes.NewValue;
								tResult = true;
							}
							break;
						}
					

                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop early and the flag gathered so far is returned;
                // TrackURL writes the record only when that flag is true.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return tResult;
        }

    }
}
