using System;
using System.Collections.Generic;
using Prilarix.Common;
using Editor.Domain.Common;
using System.Threading.Tasks;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Config;
using Editor.DalInterface.EditorDB;
using System.Web;
using System.Threading;

namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// 高级黄金客户端
	/// </summary>
	public partial class BSeniorGolden
	{
#if SENIORGOLDEN_CHANGECOUNTER
		// TrackURL writes a change counter Szsours and a second update time Updatetime2 (no golden table or model holds
		// them) and the parent by ParentID, through BDALSeniorGolden.g(), a data layer no part holds. The written TrackURL
		// (BSeniorGolden.TrackPara.cs, around BSeniorGolden.EditByCondition's EditByCondition_URL_Task) stays the entry.
		#region 更新

		/// <summary>
		/// URL
		/// </summary>
		/// <param name="aComm"></param>
		/// <param name="aKey"></param>
		/// <param name="UUIDs"></param>
		/// <param name="aTemplate"></param>
		/// <returns></returns>
		public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
		{
			var _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();

			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			AdvEditResult _EditResult = new AdvEditResult();
			try 
			{
				// Returns before any record is read, and the writer is still released by the
				// finally block.
				if (aComm.IsCancel)
				{
					_EditResult.Result = false;
					return _EditResult;
				}
				// The change counter and both update times are always written, along with whatever
				// columns the template edits.
				List<string> _UpdateColumns = new List<string> { JW_SeniorGolden.H_Szsours, JW_SeniorGolden.H_Updatetime, JW_SeniorGolden.H_Updatetime2};
				if (aTemplate.URLModel.Coloums != null)
				{
					_UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
				}
				// One timestamp is taken for the whole batch, so every record and parent gets the
				// same update time.
				DateTime _UpdateTime = DateTime.Now;
				int _TaskTotalCount = UUIDs.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;

				// Splits the ids into groups of EditorConfig.TaskCount, and each group runs in its
				// own parallel iteration. For example, 25 ids with a task count of 10 give groups
				// of 10, 10 and 5.
				var GroupList = TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount);

				// Every group shares one DBKey and one open transaction, so all updates are
				// committed or rolled back together after the loop.
				Parallel.ForEach(GroupList, ids =>
				{
					//更新
					foreach (var id in ids)
					{
						// Cancellation and a failed update both stop the other groups at their
						// next id, because _TaskResult is shared across threads.
						if (aComm.IsCancel)
						{
							_TaskResult = false;
							break;
						}
						if (!_TaskResult) break;
						// Counts every id attempted, including missing or unchanged records. It is
						// incremented with Interlocked because the groups run in parallel.
						Interlocked.Increment(ref _TaskCurrentCount);

						//修改数据库
						MSeniorGolden model = BDALSeniorGolden.g().GetModelByUUID(aKey, id);
						if (model == null)
						{
							continue;
						}
						// Records the template does not change are neither saved nor counted as
						// edits.
						bool result = WordEdit(model, aTemplate.URLModel);
						if (!result)
						{
							continue;
						}

						// The change counter goes up by one for each saved edit.
						model.Szsours = model.Szsours + 1;
						model.Updatetime = _UpdateTime;
						model.Updatetime2 = _UpdateTime;
						if (!BDALSeniorGolden.g().Update(aKey, model, _UpdateColumns))
						{
							// A failed update does not stop this group at once, but the whole
							// batch is rolled back after the loop.
							_TaskResult = false;
						}
						//作为子项 更新父项的更新时间
						_TreeStatus.UpdateSync(model.ParentID, _UpdateTime);
						//更新完一项时，休息单位：毫秒
						if (EditorConfig.AdvWorkSleep > 0)
						{
							// Sleeps after each record so a long batch does not hold the writer
							// busy without a break.
							Thread.Sleep(EditorConfig.AdvWorkSleep);
						}
					}
				});

				// A cancel that arrives after the last record still rolls back the whole batch.
				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					_EditResult.Result = false;
					return _EditResult;
				}

				// The database transaction is committed before the tree status, so the tree status
				// never commits while the records roll back.
				_DBHelper.Commit();
				_TreeStatus.Commit();
				_EditResult.Result = true;
				return _EditResult;
			}
			catch (Exception ex)
			{
				// Any exception, including one thrown from inside Parallel.ForEach, rolls back
				// every update in the batch.
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				_EditResult.Result = false;
				return _EditResult;
			}
			finally
			{
				// The writer is released on every path, including the early cancel and the error
				// path.
				_DBHelper.ReleaseWriter();
			}
		}

		#endregion
#endif

		/// <summary>
		/// 统一编辑方法
		/// </summary>
		/// <param name="aSource"></param>
		/// <param name="aModel"></param>
		/// <returns></returns>
		private static bool WordEdit(MSeniorGolden aSource, WordCommonEditModel aModel)
		{
			JW_SeniorGolden model = aSource;
			bool result = false;
			try 
			{
				// Only the column names listed in the template are edited; a name matching no case
				// below changes nothing. Returns true if at least one field was rewritten, so the
				// caller skips records the template left untouched.
				foreach (var item in aModel.Coloums)
				{
					if (item == null) continue;
					switch (item)
					{
						case nameof(JW_SeniorGolden.Title):
							{
								// With IsSkipNull set, null or empty fields keep their value;
								// otherwise the empty value is still passed to the template.
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.Title)) continue;
								var r = WordEditHelper.WordEditCommon(model.Title, aModel.CommonString);
								// Inside a switch, continue moves to the next column of the
								// foreach, so a failed or skipped edit leaves this field and the
								// result flag unchanged.
								if (!r.Result) continue;
								model.Title = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.DescText):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.DescText)) continue;
								var r = WordEditHelper.WordEditCommon(model.DescText, aModel.CommonString);
								if (!r.Result) continue;
								model.DescText = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.ShowUrl):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.ShowUrl)) continue;
								var r = WordEditHelper.WordEditCommon(model.ShowUrl, aModel.CommonString);
								if (!r.Result) continue;
								model.ShowUrl = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.TargetUrl):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.TargetUrl)) continue;
								// URL fields go through the Http variant of the helper, while the
								// text fields use WordEditCommon.
								var r = WordEditHelper.WordEditCommonHttp(model.TargetUrl, aModel.CommonString);
								if (!r.Result) continue;
								model.TargetUrl = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.H11):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.H11)) continue;
								var r = WordEditHelper.WordEditCommon(model.H11, aModel.CommonString);
								if (!r.Result) continue;
								model.H11 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.H12):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.H12)) continue;
								var r = WordEditHelper.WordEditCommon(model.H12, aModel.CommonString);
								if (!r.Result) continue;
								model.H12 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.H13):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.H13)) continue;
								var r = WordEditHelper.WordEditCommon(model.H13, aModel.CommonString);
								if (!r.Result) continue;
								model.H13 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathText11):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathText11)) continue;
								var r = WordEditHelper.WordEditCommon(model.SubpathText11, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathText11 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathText12):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathText12)) continue;
								var r = WordEditHelper.WordEditCommon(model.SubpathText12, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathText12 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathText13):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathText13)) continue;
								var r = WordEditHelper.WordEditCommon(model.SubpathText13, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathText13 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathText21):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathText21)) continue;
								var r = WordEditHelper.WordEditCommon(model.SubpathText21, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathText21 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathText22):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathText22)) continue;
								var r = WordEditHelper.WordEditCommon(model.SubpathText22, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathText22 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathText23):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathText23)) continue;
								var r = WordEditHelper.WordEditCommon(model.SubpathText23, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathText23 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathText31):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathText31)) continue;
								var r = WordEditHelper.WordEditCommon(model.SubpathText31, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathText31 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathText32):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathText32)) continue;
								var r = WordEditHelper.WordEditCommon(model.SubpathText32, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathText32 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathText33):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathText33)) continue;
								var r = WordEditHelper.WordEditCommon(model.SubpathText33, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathText33 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathUrl11):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathUrl11)) continue;
								var r = WordEditHelper.WordEditCommonHttp(model.SubpathUrl11, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathUrl11 = r.NewValue;
								result = true;
								break;
							}						
						case nameof(JW_SeniorGolden.SubpathUrl12):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathUrl12)) continue;
								var r = WordEditHelper.WordEditCommonHttp(model.SubpathUrl12, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathUrl12 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathUrl13):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathUrl13)) continue;
								var r = WordEditHelper.WordEditCommonHttp(model.SubpathUrl13, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathUrl13 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathUrl21):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathUrl21)) continue;
								var r = WordEditHelper.WordEditCommonHttp(model.SubpathUrl21, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathUrl21 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathUrl22):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathUrl22)) continue;
								var r = WordEditHelper.WordEditCommonHttp(model.SubpathUrl22, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathUrl22 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathUrl23):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathUrl23)) continue;
								var r = WordEditHelper.WordEditCommonHttp(model.SubpathUrl23, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathUrl23 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathUrl31):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathUrl31)) continue;
								var r = WordEditHelper.WordEditCommonHttp(model.SubpathUrl31, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathUrl31 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathUrl32):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathUrl32)) continue;
								var r = WordEditHelper.WordEditCommonHttp(model.SubpathUrl32, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathUrl32 = r.NewValue;
								result = true;
								break;
							}
						case nameof(JW_SeniorGolden.SubpathUrl33):
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(model.SubpathUrl33)) continue;
								var r = WordEditHelper.WordEditCommonHttp(model.SubpathUrl33, aModel.CommonString);
								if (!r.Result) continue;
								model.SubpathUrl33 = r.NewValue;
								result = true;
								break;
							}
						default:
							break;							 
					}
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
			return result;
		}
	}
}
