using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Editor.Domain.CommEnum;
namespace Editor.BLL.EditorDB
{
	public partial class BSeniorHotspotGuide
	{
		/// <summary>
		/// Applies the URL edit to each chosen column of one record in memory. It returns true if
		/// at least one column changed. Unknown column names are ignored, and an exception is
		/// logged and yields whatever flag was reached so far.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool URLEditFun(MSeniorHotspotGuide aSource, URLEditModel aModel)
		{
			bool flag = false;
			try
			{
				JW_SeniorHotspotGuide guide = aSource;
				foreach (string coloum in aModel.Coloums)
				{
					switch (coloum)
					{
						case "ShowUrl":
							// With IsSkipNull set, null or empty URLs are left as they are instead
							// of being passed to the edit helper.
							if (aModel.IsSkipNull && string.IsNullOrEmpty(guide.ShowUrl))
							{
								break;
							}
							URLEditResult showUrlResult = Editor.Domain.Common.URLEditHelper.URLEdit(guide.ShowUrl, aModel);
							if (showUrlResult.Result)
							{
								guide.ShowUrl = showUrlResult.NewValue;
								flag = true;
							}
							break;
						case "TargetUrl":
							if (aModel.IsSkipNull && string.IsNullOrEmpty(guide.TargetUrl))
							{
								break;
							}
							// Target URLs go through the Http variant of the helper, while ShowUrl
							// uses the plain one.
							URLEditResult targetUrlResult = Editor.Domain.Common.URLEditHelper.URLEditHttp(guide.TargetUrl, aModel);
							if (targetUrlResult.Result)
							{
								guide.TargetUrl = targetUrlResult.NewValue;
								flag = true;
							}
							break;
						case "TargetUrl1":
							if (aModel.IsSkipNull && string.IsNullOrEmpty(guide.TargetUrl1))
							{
								break;
							}
							URLEditResult targetUrl1Result = Editor.Domain.Common.URLEditHelper.URLEditHttp(guide.TargetUrl1, aModel);
							if (targetUrl1Result.Result)
							{
								guide.TargetUrl1 = targetUrl1Result.NewValue;
								flag = true;
							}
							break;
						case "TargetUrl2":
							if (aModel.IsSkipNull && string.IsNullOrEmpty(guide.TargetUrl2))
							{
								break;
							}
							URLEditResult targetUrl2Result = Editor.Domain.Common.URLEditHelper.URLEditHttp(guide.TargetUrl2, aModel);
							if (targetUrl2Result.Result)
							{
								guide.TargetUrl2 = targetUrl2Result.NewValue;
								flag = true;
							}
							break;
						case "TargetUrl3":
							if (aModel.IsSkipNull && string.IsNullOrEmpty(guide.TargetUrl3))
							{
								break;
							}
							URLEditResult targetUrl3Result = Editor.Domain.Common.URLEditHelper.URLEditHttp(guide.TargetUrl3, aModel);
							if (targetUrl3Result.Result)
							{
								guide.TargetUrl3 = targetUrl3Result.NewValue;
								flag = true;
							}
							break;
					}
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
			return flag;
		}

#if BSENIORHOTSPOTGUIDE_LIBID_FLOGID_THEMEID_ARTICLEID
		// Written for another product's columns LibID/FLogID/ThemeID/ArticleID (its DAO, column helper and grid/tree calls); nothing in the first commit calls it.
		/// <summary>
		/// Replaces the image column on all selected records as one transaction and reports
		/// progress through aComm. The result is true only if every changed record was stored and
		/// the run was not cancelled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
		{
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			AdvEditResult _EditResult = new AdvEditResult();
			AdvEditResult result;
			try
			{
				List<string> _UpdateColumns;
				// A cancel requested before the work starts returns a failed result without
				// touching any record.
				if (aComm.IsCancel)
				{
					_EditResult.Result = false;
					result = _EditResult;
				}
				else
				{
					// These three columns are always written along with the columns the user
					// picked, so every changed row also gets its ecorrect, utime and uid values.
					_UpdateColumns = new List<string>
					{
						"ecorrect",
						"utime",
						"uid"
					};
					_UpdateColumns.AddRange(aData.Coloums);
					DateTime _UpdateTime = DateTime.Now;
					int _TaskTotalCount = aSelectedUuid.Count;
					int _TaskCurrentCount = 0;
					bool _TaskResult = true;
					// Each chunk holds up to EditorConfig.TaskCount uuids, and chunks run in
					// parallel over the one shared transaction. A break inside the delegate ends
					// only its own chunk; other chunks see a failure through _TaskResult after
					// their next progress step.
					Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), delegate (List<long> Currset)
					{
						foreach (long uuid in Currset)
						{
							MSeniorHotspotGuide mSeniorHotspotGuide = BSeniorHotspotGuideDAO.Instance.SelectByPK(_DBHelper, aKey, uuid);
							// A uuid with no matching row is skipped but still counted toward
							// progress, so the total still reaches aSelectedUuid.Count.
							if (mSeniorHotspotGuide != null)
							{
								bool flagTemp = BSeniorHotspotGuide.ImageEditFun(mSeniorHotspotGuide, aData);
								if (flagTemp)
								{
									BSeniorHotspotGuideColumnHelper.UpdateExecuteFull(aKey, _UpdateColumns, mSeniorHotspotGuide);
									// The row is written only when the tree edit status is
									// recorded. If the status update fails, the run is marked
									// failed and everything is later rolled back, so no row stays
									// changed without a status entry.
									if (_TreeStatus.Update(mSeniorHotspotGuide.LibID, mSeniorHotspotGuide.FLogID, mSeniorHotspotGuide.ThemeID, mSeniorHotspotGuide.ArticleID, EditType.Update))
									{
										BSeniorHotspotGuideDAO.Instance.Update(_DBHelper, mSeniorHotspotGuide);
									}
									else
									{
										_TaskResult = false;
									}
								}
							}
							// A return of 0 lets this chunk go on unless a failure has already
							// been recorded. A return of 1 marks the whole run as failed without
							// leaving at once; the next item that returns 0 then breaks. Any other
							// non-zero value stops this chunk without marking failure, and the
							// final check on IsCancel decides the outcome.
							int progress = aComm.SetProgress(_TaskTotalCount, ref _TaskCurrentCount, false);
							if (progress != 0)
							{
								if (progress != 1)
								{
									break;
								}
								_TaskResult = false;
							}
							else
							{
								if (!_TaskResult)
								{
									break;
								}
							}
						}
					});
					// Commit happens only when the run was not cancelled and no item failed. The
					// tree status is committed after the database, so it only reflects rows that
					// were actually stored.
					if (!aComm.IsCancel && _TaskResult)
					{
						_DBHelper.Commit();
						_TreeStatus.Commit();
						_EditResult.Result = true;
						result = _EditResult;
					}
					else
					{
						// A cancel or any failed item rolls back every row of the run, including
						// rows already updated by other chunks.
						_DBHelper.Rollback();
						_EditResult.Result = false;
						result = _EditResult;
					}
				}
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				_EditResult.Result = false;
				result = _EditResult;
			}
			finally
			{
				// The writer is released on every path, including the early cancel return and
				// exceptions, so the next batch edit can begin a transaction.
				_DBHelper.ReleaseWriter();
			}
			return result;
		}

#endif
		/// <summary>
		/// Sets PicImg to the chosen image path. It returns true only when the path differs, so
		/// records that already use that image are not rewritten.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ImageEditFun(MSeniorHotspotGuide aSource, ImageEditModel aModel)
		{
			bool result = false;
			try
			{
				JW_SeniorHotspotGuide guide = aSource;
				foreach (string text in aModel.Coloums)
				{
					if (text != null && text == "PicImg" && guide.PicImg != aModel.ImagePath)
					{
						guide.PicImg = aModel.ImagePath;
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
			return result;
		}

#if BSENIORHOTSPOTGUIDE_LIBID_FLOGID_THEMEID_ARTICLEID
		// Written for another product's columns LibID/FLogID/ThemeID/ArticleID (its DAO, column helper and grid/tree calls); nothing in the first commit calls it.
		/// <summary>
		/// Runs find-and-replace over the chosen columns of all selected records as one
		/// transaction. When NeedBackup is set, title changes are also logged to the grid index.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
		{
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			AdvEditResult _EditResult = new AdvEditResult();
			AdvEditResult result;
			try
			{
				List<string> _UpdateColumns;
				if (aComm.IsCancel)
				{
					_EditResult.Result = false;
					result = _EditResult;
				}
				else
				{
					_UpdateColumns = new List<string>
					{
						"ecorrect",
						"utime",
						"uid"
					};
					_UpdateColumns.AddRange(aData.Coloums);
					Regex _Regex = null;
					string pattern = Regex.Escape(aData.FindString);
					// Matching is case-insensitive by default. CASE_NO_MATCH only turns that off.
					// WORD_MATCH keeps ignoring case but adds word boundaries, and CASE_MATCH does
					// both. For example, "cat" under WORD_MATCH becomes \bcat\b.
					RegexOptions options = RegexOptions.IgnoreCase;
					switch (aData.ROpt)
					{
					case EWordReplaceOpt.CASE_NO_MATCH:
						options = RegexOptions.None;
						break;
					case EWordReplaceOpt.WORD_MATCH:
						// FindString is escaped above, so regex metacharacters in it match
						// literally.
						pattern = "\\b" + pattern + "\\b";
						break;
					case EWordReplaceOpt.CASE_MATCH:
						options = RegexOptions.None;
						pattern = "\\b" + pattern + "\\b";
						break;
					}
					// One Regex instance is built once and shared by all parallel chunks.
					_Regex = new Regex(pattern, options);
					DateTime _UpdateTime = DateTime.Now;
					int _TaskTotalCount = aSelectedUuid.Count;
					int _TaskCurrentCount = 0;
					bool _TaskResult = true;
					Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), delegate (List<long> Currset)
					{
						foreach (long uuid in Currset)
						{
							MSeniorHotspotGuide mSeniorHotspotGuide = BSeniorHotspotGuideDAO.Instance.SelectByPK(_DBHelper, aKey, uuid);
							if (mSeniorHotspotGuide != null)
							{
								bool flagTemp2 = BSeniorHotspotGuide.WordReplaceFun(mSeniorHotspotGuide, _Regex, aData);
								if (flagTemp2)
								{
									BSeniorHotspotGuideColumnHelper.UpdateExecuteFull(aKey, _UpdateColumns, mSeniorHotspotGuide);
									// A title index entry is added only when backup is requested
									// and the updated column list contains "title".
									if (aData.NeedBackup && _UpdateColumns.Contains("title", StringComparer.OrdinalIgnoreCase))
									{
										_GridAgent.AddExecuteTitle(aKey, _DBHelper, SourceFromType.SENIORHOTSPOTGUIDE, mSeniorHotspotGuide.UUID, RecordStatus.UPDATE);
									}
									if (_TreeStatus.Update(mSeniorHotspotGuide.LibID, mSeniorHotspotGuide.FLogID, mSeniorHotspotGuide.ThemeID, mSeniorHotspotGuide.ArticleID, Editor.Domain.Common.EditType.Update))
									{
										BSeniorHotspotGuideDAO.Instance.Update(_DBHelper, mSeniorHotspotGuide);
									}
									else
									{
										_TaskResult = false;
									}
								}
							}
							int progress = aComm.SetProgress(_TaskTotalCount, ref _TaskCurrentCount, false);
							if (progress != 0)
							{
								if (progress != 1)
								{
									break;
								}
								_TaskResult = false;
							}
							else
							{
								if (!_TaskResult)
								{
									break;
								}
							}
						}
					});
					if (!aComm.IsCancel && _TaskResult)
					{
						_DBHelper.Commit();
						// The grid index is committed only when backup was requested, because
						// entries are only added in that case.
						if (aData.NeedBackup)
						{
							_GridAgent.Commit();
						}
						_TreeStatus.Commit();
						_EditResult.Result = true;
						result = _EditResult;
					}
					else
					{
						_DBHelper.Rollback();
						_EditResult.Result = false;
						result = _EditResult;
					}
				}
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				_EditResult.Result = false;
				result = _EditResult;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
			return result;
		}

#endif
		/// <summary>
		/// Applies the shared regex to each chosen column of one record. It returns true if any
		/// column changed, and logs and returns the partial flag on an exception. URL target
		/// columns use the Http variant of the replace helper.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool WordReplaceFun(MSeniorHotspotGuide aSource, Regex aRegex, WordReplaceEditModel aModel)
		{
			bool result = false;
			WordEditResult wordEditResult = null;
			string replaceString = aModel.ReplaceString;
			try
			{
				JW_SeniorHotspotGuide guide = aSource;
				foreach (string text in aModel.Coloums)
				{
					switch (text)
					{
						case "Title":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.Title, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.Title = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "DescText":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.DescText, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.DescText = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "ShowUrl":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.ShowUrl, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.ShowUrl = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "TargetUrl":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplaceHttp(guide.TargetUrl, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.TargetUrl = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "H11":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.H11, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.H11 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "SubpathText11":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.SubpathText11, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.SubpathText11 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "SubpathText12":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.SubpathText12, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.SubpathText12 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "SubpathText13":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.SubpathText13, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.SubpathText13 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "H21":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.H21, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.H21 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "SubpathText21":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.SubpathText21, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.SubpathText21 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "SubpathText22":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.SubpathText22, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.SubpathText22 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "SubpathText23":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.SubpathText23, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.SubpathText23 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "H31":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.H31, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.H31 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "SubpathText31":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.SubpathText31, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.SubpathText31 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "SubpathText32":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.SubpathText32, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.SubpathText32 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "SubpathText33":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplace(guide.SubpathText33, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.SubpathText33 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "TargetUrl1":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplaceHttp(guide.TargetUrl1, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.TargetUrl1 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "TargetUrl2":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplaceHttp(guide.TargetUrl2, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.TargetUrl2 = wordEditResult.NewValue;
								result = true;
							}
							break;
						case "TargetUrl3":
							wordEditResult = Editor.Domain.Common.WordEditHelper.WordEditReplaceHttp(guide.TargetUrl3, replaceString, aRegex);
							if (wordEditResult.Result)
							{
								guide.TargetUrl3 = wordEditResult.NewValue;
								result = true;
							}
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

#if BSENIORHOTSPOTGUIDE_LIBID_FLOGID_THEMEID_ARTICLEID
		// Written for another product's columns LibID/FLogID/ThemeID/ArticleID (its DAO, column helper and grid/tree calls); nothing in the first commit calls it.
		/// <summary>
		/// Inserts words into the chosen columns of all selected records, using the same chunked
		/// and transactional flow as WordReplace, including the optional title index backup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
		{
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			AdvEditResult _EditResult = new AdvEditResult();
			AdvEditResult result;
			try
			{
				List<string> _UpdateColumns;
				if (aComm.IsCancel)
				{
					_EditResult.Result = false;
					result = _EditResult;
				}
				else
				{
					_UpdateColumns = new List<string>
					{
						"ecorrect",
						"utime",
						"uid"
					};
					_UpdateColumns.AddRange(aData.Coloums);
					DateTime _UpdateTime = DateTime.Now;
					int _TaskTotalCount = aSelectedUuid.Count;
					int _TaskCurrentCount = 0;
					bool _TaskResult = true;
					Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), delegate (List<long> Currset)
					{
						foreach (long uuid in Currset)
						{
							MSeniorHotspotGuide mSeniorHotspotGuide = BSeniorHotspotGuideDAO.Instance.SelectByPK(_DBHelper, aKey, uuid);
							if (mSeniorHotspotGuide != null)
							{
								bool flag = BSeniorHotspotGuide.WordInsertFun(mSeniorHotspotGuide, aData);
								if (flag)
								{
									BSeniorHotspotGuideColumnHelper.UpdateExecuteFull(aKey, _UpdateColumns, mSeniorHotspotGuide);
									if (aData.NeedBackup && _UpdateColumns.Contains("title", StringComparer.OrdinalIgnoreCase))
									{
										_GridAgent.AddExecuteTitle(aKey, _DBHelper, SourceFromType.SENIORHOTSPOTGUIDE, mSeniorHotspotGuide.UUID, RecordStatus.UPDATE);
									}
									if (_TreeStatus.Update(mSeniorHotspotGuide.LibID, mSeniorHotspotGuide.FLogID, mSeniorHotspotGuide.ThemeID, mSeniorHotspotGuide.ArticleID, Editor.Domain.Common.EditType.Update))
									{
										BSeniorHotspotGuideDAO.Instance.Update(_DBHelper, mSeniorHotspotGuide);
									}
									else
									{
										_TaskResult = false;
									}
								}
							}
							// Same progress handling as in ImageEdit. A return of 1 marks the run
							// as failed, and any other non-zero value stops this chunk.
							int progress = aComm.SetProgress(_TaskTotalCount, ref _TaskCurrentCount, false);
							if (progress != 0)
							{
								if (progress != 1)
								{
									break;
								}
								_TaskResult = false;
							}
							else
							{
								if (!_TaskResult)
								{
									break;
								}
							}
						}
					});
					if (!aComm.IsCancel && _TaskResult)
					{
						_DBHelper.Commit();
						if (aData.NeedBackup)
						{
							_GridAgent.Commit();
						}
						_TreeStatus.Commit();
						_EditResult.Result = true;
						result = _EditResult;
					}
					else
					{
						_DBHelper.Rollback();
						_EditResult.Result = false;
						result = _EditResult;
					}
				}
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				_EditResult.Result = false;
				result = _EditResult;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
			return result;
		}
#endif
	}
}
