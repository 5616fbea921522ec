/*
 * Rewrites SeniorHeaderAtlas rows in batches of UUIDs: each worker method selects the rows whose
 * key is in the batch and edits the JSON list of per-column status entries in LocalStatus. It then
 * promotes a Default tag to Update, stamps the update time, writes the row back and records the
 * row's group in the tree status. Every worker keeps its settings and progress in fields that must
 * be filled before a batch method is called. A shared _TaskResult flag turns false on any
 * exception, after which later calls on the same instance return at once. The Match methods are
 * cached in predicate fields and passed to List.RemoveAll.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorHeaderAtlas
	{
		private sealed partial class ColumnUpdateWorker
		{
			/// <summary>
			/// Reads each row in the batch and replaces or removes its status entry for
			/// ValidColumn. When aColumn names a known field, it also copies aData into the
			/// matching property. The row is then saved. It returns without writing if the task
			/// already failed or was cancelled.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void UpdateColumnData(List<long> taskUuid)
			{
				try
				{
					if (!_TaskResult)
					{
						return;
					}
					if (aComm.IsCancel)
					{
						return;
					}
					List<SqlWhere> list = new List<SqlWhere>();
					// Limits the select to rows whose key column value appears in taskUuid; the
					// same column name later binds each row's UUID to the update and tag commands.
					SqlWhere wheres = dal.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
					list.Add(wheres);
					// The select, update and default-tag commands are built once per batch and
					// reused for every row. The update and tag commands start with a placeholder
					// key of 0, which is replaced for each row before it runs.
					using (DbCommand selectCommand = dal.GetSelectCommand(_DBHelper.Conn, list, null, null, _SelectColumns))
					{
						using (DbCommand updateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
						{
							using (DbCommand defaultTagCommand = dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
							{
								using (DbDataReader dbDataReader = dal.ExecuteReader(selectCommand))
								{
									if (dbDataReader != null)
									{
										while (dbDataReader.Read())
										{
											// Repeating the checks inside the loop lets
											// cancellation or a failure flag stop the batch
											// between rows. Rows written before that point stay
											// written.
											if (!_TaskResult)
											{
												return;
											}
											if (aComm.IsCancel)
											{
												return;
											}
											MSeniorHeaderAtlas mSeniorHeaderAtlas = new MSeniorHeaderAtlas();
											BSeniorHeaderAtlas.ReaderToModel(dbDataReader, mSeniorHeaderAtlas, _SelectColumns);
											// LocalStatus holds a JSON array of status entries; a
											// null result is handled in both branches below.
											List<LocalStatusModel> list2 = JsonHelper.Deserialize<List<LocalStatusModel>>(mSeniorHeaderAtlas.LocalStatus);
											// With an error model set, any old entry for
											// ValidColumn is swapped for it, so
											// [{A},{ValidColumn}] becomes [{A}, _ErrorModel].
											// Without one, only the ValidColumn entries are
											// dropped and nothing is added.
											if (_ErrorModel != null)
											{
												if (list2 == null)
												{
													list2 = new List<LocalStatusModel>();
												}
												else
												{
													List<LocalStatusModel> list3 = list2;
													Predicate<LocalStatusModel> match;
													// The delegate is stored in a field on first use so
													// later rows reuse it instead of creating a new one.
													if ((match = _ValidColumnFilter) == null)
													{
														_ValidColumnFilter = (match = MatchValidColumn);
													}
													list3.RemoveAll(match);
												}
												list2.Add(_ErrorModel);
											}
											else if (list2 != null)
											{
												List<LocalStatusModel> list4 = list2;
												Predicate<LocalStatusModel> match;
												if ((match = _ClearColumnFilter) == null)
												{
													_ClearColumnFilter = (match = MatchClearColumn);
												}
												list4.RemoveAll(match);
											}
											// A list that ends up empty is stored as an empty
											// string rather than as a serialized empty array.
											if (list2 == null || list2.Count == 0)
											{
												mSeniorHeaderAtlas.LocalStatus = "";
											}
											else
											{
												mSeniorHeaderAtlas.LocalStatus = JsonHelper.SerializeObject(list2);
											}
											// Only a Default tag is promoted to Update; any other
											// tag is kept as read.
											if (mSeniorHeaderAtlas.Tag == ETagType.Default)
											{
												mSeniorHeaderAtlas.Tag = ETagType.Update;
											}
											// aColumn is compared against a fixed set of column
											// names, and at most one property takes aData. A name
											// that matches none leaves the content unchanged, but
											// the status, tag and time are still written.
											if (aColumn != null)
											{
												string text = aColumn;
												if (text == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(178))
												{
													mSeniorHeaderAtlas.Title = aData;
												}
												else if (text == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(426))
												{
													mSeniorHeaderAtlas.DescText = aData;
												}
												else if (text == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258))
												{
													mSeniorHeaderAtlas.TargetUrl = aData;
												}
												else if (text == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(240))
												{
													mSeniorHeaderAtlas.ShowUrl = aData;
												}
												else if (text == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7772))
												{
													mSeniorHeaderAtlas.Text1 = aData;
												}
												else if (text == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1184))
												{
													mSeniorHeaderAtlas.Text2 = aData;
												}
												else if (text == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1222))
												{
													mSeniorHeaderAtlas.Text3 = aData;
												}
												else if (text == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7186))
												{
													mSeniorHeaderAtlas.PicImg1 = aData;
												}
												else if (text == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7204))
												{
													mSeniorHeaderAtlas.PicImg2 = aData;
												}
												else if (text == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7222))
												{
													mSeniorHeaderAtlas.PicImg3 = aData;
												}
											}
											// Every row written in this run gets the same
											// _UpdateTime.
											mSeniorHeaderAtlas.LastUpdateTime = _UpdateTime;
											dal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorHeaderAtlas.UUID);
											// Column values are bound from the model for the names
											// in _UpdateColumns, so only those columns change.
											BSeniorHeaderAtlas.dal.SetParameter(updateCommand, mSeniorHeaderAtlas, _UpdateColumns.ToArray());
											dal.ExecuteNonQuery(updateCommand);
											// The default-tag command runs only when
											// IgnoreTagCheck is 0; any other value skips it.
											if (EditorConfig.IgnoreTagCheck == 0)
											{
												dal.SetParameter(defaultTagCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorHeaderAtlas.UUID);
												dal.ExecuteNonQuery(defaultTagCommand);
											}
											// The group of each written row is recorded so the
											// tree can show it as edited.
											_TreeStatus.Add(EDataType.SeniorHeaderAtlas, mSeniorHeaderAtlas.GroupUUID);
											// Progress is counted after the row is written and
											// reported as current over total.
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);
										}
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// The exception is logged and not rethrown; clearing _TaskResult makes this
					// loop and any later call on this worker return early. Rows already saved are
					// not undone here.
					App.Logging.LogContext.GetLogger().Print.Error(ex);
					_TaskResult = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchValidColumn(LocalStatusModel e)
			{
				// True for entries whose column name equals ValidColumn.
				return e.ColumnName == ValidColumn;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchClearColumn(LocalStatusModel e)
			{
				return e.ColumnName == ValidColumn;
			}
		}

		/// <summary>
		/// Validates rows for a batch like ValidTask, but first fills an empty TargetUrl with
		/// _DefaultUrl and decides with IsNeedTrackParaValid using _Para. All fields are public and
		/// are set by the creator before ValidBatch runs.
		/// </summary>
		private sealed class ValidWithUrlTask
		{
			public TaskCommand aCommand;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public TreeEditStatusFactory _TreeStatus;
			public bool _TaskResult;
			public SqlColumn[] _SelectColumn;
			public string[] _UpdateColumn;
			/// <summary>
			/// Substituted for a row's TargetUrl when it is null or empty, before the
			/// need-to-validate check and validation.
			/// </summary>
			public string _DefaultUrl;
			public List<string> _ValidColumns;
			public string _Para;
			/// <summary>
			/// Counters for progress reports, sent as _TaskCurrentCount over _TaskTotalCount.
			/// </summary>
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			public DateTime _UpdateTime;
			/// <summary>
			/// Cached predicates that stay null until first use in ValidBatch.
			/// </summary>
			public Predicate<LocalStatusModel> _ErrorMatch;
			public Predicate<LocalStatusModel> _ClearMatch;

			/// <summary>
			/// Validates each selected row and merges the errors into LocalStatus before saving.
			/// Cancellation and _TaskResult are checked once before the batch, so a batch that has
			/// started runs to its end unless an exception occurs.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void ValidBatch(List<long> taskUuid)
			{
				try
				{
					if (aCommand.IsCancel || !_TaskResult)
					{
						return;
					}
					List<SqlWhere> list = new List<SqlWhere>();
					SqlWhere wheres = dal.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
					list.Add(wheres);
					using (DbCommand selectCommand = dal.GetSelectCommand(_DBHelper.Conn, list, null, null, _SelectColumn))
					{
						using (DbCommand updateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn))
						{
							using (DbCommand defaultTagCommand = dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
							{
								using (DbDataReader dbDataReader = dal.ExecuteReader(selectCommand))
								{
									if (dbDataReader != null)
									{
										while (dbDataReader.Read())
										{
											MSeniorHeaderAtlas mSeniorHeaderAtlas = new MSeniorHeaderAtlas();
											BSeniorHeaderAtlas.ReaderToModel(dbDataReader, mSeniorHeaderAtlas, _SelectColumn);
											// The default URL is set before the check so
											// validation sees it; it is stored only if TargetUrl
											// is among the update columns.
											if (string.IsNullOrEmpty(mSeniorHeaderAtlas.TargetUrl))
											{
												mSeniorHeaderAtlas.TargetUrl = _DefaultUrl;
											}
											// Rows that need no validation are still counted, so
											// the progress counter can reach the total, but they
											// are not written.
											if (!BSeniorHeaderAtlas.IsNeedTrackParaValid(mSeniorHeaderAtlas, _ValidColumns, _Para))
											{
												MyTools.CountIncrement(ref _TaskCurrentCount);
												aCommand.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);
											}
											else
											{
												// Each ValidResult becomes one status entry carrying
												// its column name and error code.
												List<ValidResult> source = BSeniorHeaderAtlas.ToValid(aKey, mSeniorHeaderAtlas, _ValidColumns, true);
												List<LocalStatusModel> list2 = null;
												if (source != null && source.Count > 0)
												{
													list2 = new List<LocalStatusModel>();
													foreach (ValidResult item in source)
													{
														LocalStatusModel localStatusModel = new LocalStatusModel();
														localStatusModel.ColumnName = item.ColumnName;
														localStatusModel.ErrorCode = item.ErrorCode;
														list2.Add(localStatusModel);
													}
												}
												List<LocalStatusModel> list3 = JsonHelper.Deserialize<List<LocalStatusModel>>(mSeniorHeaderAtlas.LocalStatus);
												// With new errors, old entries for any update column
												// are replaced. For example, with update columns [A]
												// and old [{A,1},{X,2}], a new error {A,3} gives
												// [{X,2},{A,3}]. Without new errors, entries for the
												// update columns are removed and entries for other
												// columns are kept.
												if (list2 != null && list2.Count > 0)
												{
													if (list3 == null)
													{
														list3 = new List<LocalStatusModel>();
													}
													else
													{
														List<LocalStatusModel> list4 = list3;
														Predicate<LocalStatusModel> match;
														if ((match = _ErrorMatch) == null)
														{
															_ErrorMatch = (match = MatchErrorColumn);
														}
														list4.RemoveAll(match);
													}
													list3.AddRange(list2);
												}
												else if (list3 != null)
												{
													List<LocalStatusModel> list5 = list3;
													Predicate<LocalStatusModel> match;
													if ((match = _ClearMatch) == null)
													{
														_ClearMatch = (match = MatchClearColumn);
													}
													list5.RemoveAll(match);
												}
												if (list3 == null || list3.Count == 0)
												{
													mSeniorHeaderAtlas.LocalStatus = "";
												}
												else
												{
													mSeniorHeaderAtlas.LocalStatus = JsonHelper.SerializeObject(list3);
												}
												// As in the other workers, only a Default tag
												// becomes Update.
												if (mSeniorHeaderAtlas.Tag == ETagType.Default)
												{
													mSeniorHeaderAtlas.Tag = ETagType.Update;
												}
												mSeniorHeaderAtlas.LastUpdateTime = _UpdateTime;
												dal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorHeaderAtlas.UUID);
												BSeniorHeaderAtlas.dal.SetParameter(updateCommand, mSeniorHeaderAtlas, _UpdateColumn.ToArray());
												dal.ExecuteNonQuery(updateCommand);
												// Resets the tag through the default-tag command
												// only when IgnoreTagCheck is 0.
												if (EditorConfig.IgnoreTagCheck == 0)
												{
													dal.SetParameter(defaultTagCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorHeaderAtlas.UUID);
													dal.ExecuteNonQuery(defaultTagCommand);
												}
												_TreeStatus.Add(EDataType.SeniorHeaderAtlas, mSeniorHeaderAtlas.GroupUUID);
												MyTools.CountIncrement(ref _TaskCurrentCount);
												aCommand.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);
											}
										}
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// The failure is logged with a message and _TaskResult is cleared so later
					// batches on this instance return at once.
					App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(192624), ex);
					_TaskResult = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchErrorColumn(LocalStatusModel e)
			{
				// True when the entry's column is one of the columns this task updates.
				return _UpdateColumn.Contains(e.ColumnName);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchClearColumn(LocalStatusModel e)
			{
				return _UpdateColumn.Contains(e.ColumnName);
			}
		}

		/// <summary>
		/// Same per-row flow as ValidWithUrlTask without any URL default. The need to validate is
		/// decided by IsNeedValid over _ValidColumns alone.
		/// </summary>
		private sealed class ValidTask
		{
			public TaskCommand aCommand;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public TreeEditStatusFactory _TreeStatus;
			public bool _TaskResult;
			public SqlColumn[] _SelectColumn;
			public string[] _UpdateColumn;
			/// <summary>
			/// Columns passed to IsNeedValid and ToValid; update columns in _UpdateColumn decide
			/// which old status entries are replaced.
			/// </summary>
			public List<string> _ValidColumns;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			public DateTime _UpdateTime;
			public Predicate<LocalStatusModel> _ErrorMatch;
			public Predicate<LocalStatusModel> _ClearMatch;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void ValidBatch(List<long> taskUuid)
			{
				try
				{
					// Checked once per batch; a batch that has passed this point processes all of
					// its rows unless an exception occurs.
					if (aCommand.IsCancel || !_TaskResult)
					{
						return;
					}
					List<SqlWhere> list = new List<SqlWhere>();
					SqlWhere wheres = dal.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
					list.Add(wheres);
					using (DbCommand selectCommand = dal.GetSelectCommand(_DBHelper.Conn, list, null, null, _SelectColumn))
					{
						using (DbCommand updateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn))
						{
							using (DbCommand defaultTagCommand = dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
							{
								using (DbDataReader dbDataReader = dal.ExecuteReader(selectCommand))
								{
									if (dbDataReader != null)
									{
										while (dbDataReader.Read())
										{
											MSeniorHeaderAtlas mSeniorHeaderAtlas = new MSeniorHeaderAtlas();
											BSeniorHeaderAtlas.ReaderToModel(dbDataReader, mSeniorHeaderAtlas, _SelectColumn);
											// Skipped rows add to progress but are neither
											// validated nor written.
											if (!BSeniorHeaderAtlas.IsNeedValid(mSeniorHeaderAtlas, _ValidColumns))
											{
												MyTools.CountIncrement(ref _TaskCurrentCount);
												aCommand.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);
											}
											else
											{
												List<ValidResult> source = BSeniorHeaderAtlas.ToValid(aKey, mSeniorHeaderAtlas, _ValidColumns, true);
												List<LocalStatusModel> list2 = null;
												if (source != null && source.Count > 0)
												{
													list2 = new List<LocalStatusModel>();
													foreach (ValidResult item in source)
													{
														LocalStatusModel localStatusModel = new LocalStatusModel();
														localStatusModel.ColumnName = item.ColumnName;
														localStatusModel.ErrorCode = item.ErrorCode;
														list2.Add(localStatusModel);
													}
												}
												List<LocalStatusModel> list3 = JsonHelper.Deserialize<List<LocalStatusModel>>(mSeniorHeaderAtlas.LocalStatus);
												// New errors replace old entries for the update
												// columns; with no new errors, those entries are
												// simply removed.
												if (list2 != null && list2.Count > 0)
												{
													if (list3 == null)
													{
														list3 = new List<LocalStatusModel>();
													}
													else
													{
														List<LocalStatusModel> list4 = list3;
														Predicate<LocalStatusModel> match;
														if ((match = _ErrorMatch) == null)
														{
															_ErrorMatch = (match = MatchErrorColumn);
														}
														list4.RemoveAll(match);
													}
													list3.AddRange(list2);
												}
												else if (list3 != null)
												{
													List<LocalStatusModel> list5 = list3;
													Predicate<LocalStatusModel> match;
													if ((match = _ClearMatch) == null)
													{
														_ClearMatch = (match = MatchClearColumn);
													}
													list5.RemoveAll(match);
												}
												// An empty result is saved as an empty string,
												// matching the other workers.
												if (list3 == null || list3.Count == 0)
												{
													mSeniorHeaderAtlas.LocalStatus = "";
												}
												else
												{
													mSeniorHeaderAtlas.LocalStatus = JsonHelper.SerializeObject(list3);
												}
												if (mSeniorHeaderAtlas.Tag == ETagType.Default)
												{
													mSeniorHeaderAtlas.Tag = ETagType.Update;
												}
												mSeniorHeaderAtlas.LastUpdateTime = _UpdateTime;
												dal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorHeaderAtlas.UUID);
												BSeniorHeaderAtlas.dal.SetParameter(updateCommand, mSeniorHeaderAtlas, _UpdateColumn.ToArray());
												// The update runs for every validated row, even when
												// its status did not change.
												dal.ExecuteNonQuery(updateCommand);
												if (EditorConfig.IgnoreTagCheck == 0)
												{
													dal.SetParameter(defaultTagCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorHeaderAtlas.UUID);
													dal.ExecuteNonQuery(defaultTagCommand);
												}
												_TreeStatus.Add(EDataType.SeniorHeaderAtlas, mSeniorHeaderAtlas.GroupUUID);
												MyTools.CountIncrement(ref _TaskCurrentCount);
												aCommand.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);
											}
										}
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Logs and clears _TaskResult without rethrowing, so the caller sees failure
					// only through that flag.
					App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(192686), ex);
					_TaskResult = false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchErrorColumn(LocalStatusModel e)
			{
				// Matches entries whose column is in _UpdateColumn.
				return _UpdateColumn.Contains(e.ColumnName);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchClearColumn(LocalStatusModel e)
			{
				return _UpdateColumn.Contains(e.ColumnName);
			}
		}

		private sealed partial class CopyTaskContext
		{
			public TaskCommand aComm;
			public DBHelper _DBHelper;
			public MSeniorHeaderAtlas aData;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			/// <summary>
			/// Follows the same pattern as the workers: a false value marks the task as failed.
			/// </summary>
			public bool _TaskResult;
			/// <summary>
			/// Progress is reported as _TaskCurrentCount over _TaskTotalCount, as in the workers.
			/// </summary>
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			public SqlColumn[] _ParentSelectColumns;
		}

	}
}
