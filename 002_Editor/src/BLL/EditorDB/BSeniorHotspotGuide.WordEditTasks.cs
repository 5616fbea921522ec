/*
 * Applies batched word edits to senior hotspot guide rows: a regex replace or an insert, with
 * delete-edit state also declared. Each task's UpdateTask selects one batch of rows by UUID, edits
 * each row, revalidates the edited columns, rewrites the LocalStatus error JSON and writes the row
 * back. With backup on, the row goes out as a new row through an insert command; otherwise only
 * _UpdateColumns are updated in place. The per-run state the tasks need is reached through
 * _Context. Any exception sets _TaskResult false, which makes later batches and the remaining rows
 * return early.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using App.Logging;
namespace Editor.BLL.EditorDB
{
	public partial class BSeniorHotspotGuide
	{
		private sealed partial class RegexEditTask
		{
			/// <summary>
			/// Handles one batch of UUIDs. It returns at once if an earlier batch failed or the run
			/// was cancelled.
			/// </summary>
			internal void UpdateTask(List<long> taskUuid)
			{
				try
				{
					if (!_TaskResult)
					{
						return;
					}
					if (_Context.aComm.IsCancel)
					{
						return;
					}
					List<SqlWhere> list = new List<SqlWhere>();
					// A single contains-condition on UUID limits the select to the rows of this
					// batch.
					SqlWhere item = IDB.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
					list.Add(item);
					DbCommand updateCommand;
					// The insert or update command is chosen once per batch and rebound for every
					// row. The insert binds the whole model, while the update binds only
					// _UpdateColumns.
					if (_Context.aData.NeedBackup)
					{
						updateCommand = IDB.GetInsertCommand(_Context._DBHelper.Conn);
					}
					else
					{
						updateCommand = IDB.GetUpdateCommand(_Context._DBHelper.Conn, 0L, _UpdateColumns.ToArray());
					}
					using (DbCommand selectCommand = IDB.GetSelectCommand(_Context._DBHelper.Conn, list, null, null))
					{
						// Prepared once per batch, but run only on the update path and only when
						// IgnoreTagCheck is 0.
						using (DbCommand tagCommand = IDB.GetDefaultTagCommand(_Context._DBHelper.Conn, 0L))
						{
							using (DbDataReader dbDataReader = IDB.ExecuteReader(selectCommand))
							{
								if (dbDataReader != null)
								{
									while (dbDataReader.Read())
									{
										// Rechecked for every row, so a failure or cancel stops
										// mid-batch. Rows already written stay written.
										if (!_TaskResult)
										{
											return;
										}
										if (_Context.aComm.IsCancel)
										{
											return;
										}
										MSeniorHotspotGuide mSeniorHotspotGuide = new MSeniorHotspotGuide();
										ReaderToModel(dbDataReader, mSeniorHotspotGuide, null);
										// An unchanged row still advances progress but skips
										// validation, writing and SuccessCount. For example, 10
										// rows with 3 unchanged add 10 to _TaskCurrentCount and 7
										// to SuccessCount.
										if (!WordReplaceFun(mSeniorHotspotGuide, _Regex, _Context.aData))
										{
											MyTools.CountIncrement(ref _TaskCurrentCount);
											_Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
											continue;
										}
										if (_Context.aData.NeedBackup)
										{
											// On the backup path the model is prepared as a new
											// row. On the update path it gets the task's single
											// _UpdateTime, so every row this task writes carries
											// the same time.
											SetAddDefault(_Context.aKey, mSeniorHotspotGuide);
											UpdateBak(mSeniorHotspotGuide);
										}
										else
										{
											mSeniorHotspotGuide.LastUpdateTime = _UpdateTime;
										}
										// Only the columns in aData.Coloums are revalidated. Each
										// ValidResult becomes a LocalStatusModel holding its
										// column name and error code.
										List<ValidResult> list2 = ToValid(_Context.aKey, mSeniorHotspotGuide, _Context.aData.Coloums, true);
										List<LocalStatusModel> list3 = null;
										if (list2 != null && list2.Count > 0)
										{
											list3 = new List<LocalStatusModel>();
											foreach (ValidResult item2 in list2)
											{
												LocalStatusModel localStatusModel = new LocalStatusModel();
												localStatusModel.ColumnName = item2.ColumnName;
												localStatusModel.ErrorCode = item2.ErrorCode;
												list3.Add(localStatusModel);
											}
										}
										// LocalStatus holds the JSON list of per-column errors
										// already stored for the row.
										List<LocalStatusModel> list4 = JsonHelper.Deserialize<List<LocalStatusModel>>(mSeniorHotspotGuide.LocalStatus);
										if (list3 != null && list3.Count > 0)
										{
											if (list4 == null)
											{
												list4 = new List<LocalStatusModel>();
											}
											else
											{
												// Existing status entries matched by this cached
												// predicate are dropped before the new errors are
												// appended, so a revalidated column never keeps
												// stale errors next to fresh ones. The delegate is
												// created once and stored on _Context for reuse across
												// rows.
												Predicate<LocalStatusModel> match = _Context._ReplaceStatusMatch;
												if (match == null)
												{
													match = _Context._ReplaceStatusMatch = new Predicate<LocalStatusModel>(_Context.IsReplacedColumn);
												}
												list4.RemoveAll(match);
											}
											list4.AddRange(list3);
										}
										else if (list4 != null)
										{
											// With no new errors, the entries for the edited
											// columns are removed, so a corrected column loses its
											// old error. Entries for other columns are kept.
											Predicate<LocalStatusModel> match2 = _Context._ClearStatusMatch;
											if (match2 == null)
											{
												match2 = _Context._ClearStatusMatch = new Predicate<LocalStatusModel>(_Context.IsClearedColumn);
											}
											list4.RemoveAll(match2);
										}
										// An empty or missing list is stored as an empty string,
										// not as an empty JSON array.
										if (list4 == null || list4.Count == 0)
										{
											mSeniorHotspotGuide.LocalStatus = "";
										}
										else
										{
											mSeniorHotspotGuide.LocalStatus = JsonHelper.SerializeObject(list4);
										}
										// Only Default is promoted to Update; any other tag is
										// left as it is.
										if (mSeniorHotspotGuide.Tag == ETagType.Default)
										{
											mSeniorHotspotGuide.Tag = ETagType.Update;
										}
										if (_Context.aData.NeedBackup)
										{
											IDB.SetParameter(updateCommand, mSeniorHotspotGuide);
											IDB.ExecuteNonQuery(updateCommand);
										}
										else
										{
											// UUID is bound as the row key, then just the
											// _UpdateColumns values from the model.
											IDB.SetParameter(updateCommand, "UUID", mSeniorHotspotGuide.UUID);
											IDB.SetParameter(updateCommand, mSeniorHotspotGuide, _UpdateColumns.ToArray());
											IDB.ExecuteNonQuery(updateCommand);
											if (EditorConfig.IgnoreTagCheck == 0)
											{
												IDB.SetParameter(tagCommand, "UUID", mSeniorHotspotGuide.UUID);
												IDB.ExecuteNonQuery(tagCommand);
											}
										}
										if (_Context.aData.NeedBackup)
										{
											// Only backup rows are added to the grid index, but
											// every written row's group is recorded in tree
											// status.
											_Context._GridAgent.Add(EDataType.SeniorHotspotGuide, mSeniorHotspotGuide.GroupUUID, mSeniorHotspotGuide.UUID);
										}
										_Context._TreeStatus.Add(EDataType.SeniorHotspotGuide, mSeniorHotspotGuide.GroupUUID);
										MyTools.CountIncrement(ref _TaskCurrentCount);
										_Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
										// SuccessCount counts only rows that were actually edited
										// and written.
										MyTools.CountIncrement(ref _Context._EditResult.SuccessCount);
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					LogContext.GetLogger().Print.Error(ex);
					// Clearing the flag makes UpdateTask return immediately for every later batch
					// of this task.
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// Run state for WordInsertEditTask: the task command, the insert model, the connection,
		/// key, the grid and tree factories, the shared result, and two predicates that are created
		/// lazily and then cached for all rows.
		/// </summary>
		private sealed class WordInsertEditContext
		{
			public TaskCommand aComm;
			public WordInsertEditModel aData;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public AdvEditResult _EditResult;
			public Predicate<LocalStatusModel> _ReplaceStatusMatch;
			public Predicate<LocalStatusModel> _ClearStatusMatch;

			/// <summary>
			/// Matches stored status entries whose column is among the edited columns; they are
			/// removed before the fresh errors are appended.
			/// </summary>
			internal bool IsReplacedColumn(LocalStatusModel e)
			{
				return aData.Coloums.Contains(e.ColumnName);
			}

			/// <summary>
			/// Applies the same column test, but is used when revalidation returns no errors, so
			/// those columns' entries are cleared.
			/// </summary>
			internal bool IsClearedColumn(LocalStatusModel e)
			{
				return aData.Coloums.Contains(e.ColumnName);
			}
		}

		/// <summary>
		/// Runs the same per-batch pipeline as the regex task, except that each row is edited by
		/// WordEditInsert with the insert model.
		/// </summary>
		private sealed class WordInsertEditTask
		{
			/// <summary>
			/// Must be true on entry, otherwise UpdateTask does nothing. It is set false by any
			/// exception.
			/// </summary>
			public bool _TaskResult;
			/// <summary>
			/// The columns written on the update path; they are unused when backup is on.
			/// </summary>
			public List<string> _UpdateColumns;
			/// <summary>
			/// The progress numerator, advanced for every row read, whether edited or not.
			/// </summary>
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			/// <summary>
			/// The timestamp given to every row updated in place by this task.
			/// </summary>
			public DateTime _UpdateTime;
			public WordInsertEditContext _Context;

			internal void UpdateTask(List<long> taskUuid)
			{
				try
				{
					if (!_TaskResult)
					{
						return;
					}
					if (_Context.aComm.IsCancel)
					{
						return;
					}
					List<SqlWhere> list = new List<SqlWhere>();
					SqlWhere item = IDB.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
					list.Add(item);
					DbCommand updateCommand;
					if (_Context.aData.NeedBackup)
					{
						updateCommand = IDB.GetInsertCommand(_Context._DBHelper.Conn);
					}
					else
					{
						updateCommand = IDB.GetUpdateCommand(_Context._DBHelper.Conn, 0L, _UpdateColumns.ToArray());
					}
					using (DbCommand selectCommand = IDB.GetSelectCommand(_Context._DBHelper.Conn, list, null, null))
					{
						using (DbCommand tagCommand = IDB.GetDefaultTagCommand(_Context._DBHelper.Conn, 0L))
						{
							using (DbDataReader dbDataReader = IDB.ExecuteReader(selectCommand))
							{
								if (dbDataReader != null)
								{
									while (dbDataReader.Read())
									{
										if (!_TaskResult)
										{
											return;
										}
										if (_Context.aComm.IsCancel)
										{
											return;
										}
										MSeniorHotspotGuide mSeniorHotspotGuide = new MSeniorHotspotGuide();
										ReaderToModel(dbDataReader, mSeniorHotspotGuide, null);
										// A false result means the insert left the row unchanged.
										if (!WordEditInsert(mSeniorHotspotGuide, _Context.aData))
										{
											MyTools.CountIncrement(ref _TaskCurrentCount);
											_Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
											continue;
										}
										if (_Context.aData.NeedBackup)
										{
											SetAddDefault(_Context.aKey, mSeniorHotspotGuide);
											UpdateBak(mSeniorHotspotGuide);
										}
										else
										{
											mSeniorHotspotGuide.LastUpdateTime = _UpdateTime;
										}
										// As in the replace path, only the chosen columns are
										// revalidated and turned into status entries.
										List<ValidResult> list2 = ToValid(_Context.aKey, mSeniorHotspotGuide, _Context.aData.Coloums, true);
										List<LocalStatusModel> list3 = null;
										if (list2 != null && list2.Count > 0)
										{
											list3 = new List<LocalStatusModel>();
											foreach (ValidResult item2 in list2)
											{
												LocalStatusModel localStatusModel = new LocalStatusModel();
												localStatusModel.ColumnName = item2.ColumnName;
												localStatusModel.ErrorCode = item2.ErrorCode;
												list3.Add(localStatusModel);
											}
										}
										// Existing errors are merged: the edited columns' entries
										// are replaced when new errors exist, and cleared when
										// none do.
										List<LocalStatusModel> list4 = JsonHelper.Deserialize<List<LocalStatusModel>>(mSeniorHotspotGuide.LocalStatus);
										if (list3 != null && list3.Count > 0)
										{
											if (list4 == null)
											{
												list4 = new List<LocalStatusModel>();
											}
											else
											{
												Predicate<LocalStatusModel> match = _Context._ReplaceStatusMatch;
												if (match == null)
												{
													match = _Context._ReplaceStatusMatch = new Predicate<LocalStatusModel>(_Context.IsReplacedColumn);
												}
												list4.RemoveAll(match);
											}
											list4.AddRange(list3);
										}
										else if (list4 != null)
										{
											Predicate<LocalStatusModel> match2 = _Context._ClearStatusMatch;
											if (match2 == null)
											{
												match2 = _Context._ClearStatusMatch = new Predicate<LocalStatusModel>(_Context.IsClearedColumn);
											}
											list4.RemoveAll(match2);
										}
										if (list4 == null || list4.Count == 0)
										{
											mSeniorHotspotGuide.LocalStatus = "";
										}
										else
										{
											mSeniorHotspotGuide.LocalStatus = JsonHelper.SerializeObject(list4);
										}
										if (mSeniorHotspotGuide.Tag == ETagType.Default)
										{
											mSeniorHotspotGuide.Tag = ETagType.Update;
										}
										if (_Context.aData.NeedBackup)
										{
											// The backup path binds the full model to the insert
											// command.
											IDB.SetParameter(updateCommand, mSeniorHotspotGuide);
											IDB.ExecuteNonQuery(updateCommand);
										}
										else
										{
											IDB.SetParameter(updateCommand, "UUID", mSeniorHotspotGuide.UUID);
											IDB.SetParameter(updateCommand, mSeniorHotspotGuide, _UpdateColumns.ToArray());
											IDB.ExecuteNonQuery(updateCommand);
											// The default-tag command is skipped when
											// IgnoreTagCheck is nonzero.
											if (EditorConfig.IgnoreTagCheck == 0)
											{
												IDB.SetParameter(tagCommand, "UUID", mSeniorHotspotGuide.UUID);
												IDB.ExecuteNonQuery(tagCommand);
											}
										}
										if (_Context.aData.NeedBackup)
										{
											_Context._GridAgent.Add(EDataType.SeniorHotspotGuide, mSeniorHotspotGuide.GroupUUID, mSeniorHotspotGuide.UUID);
										}
										// Tree status receives the group of every row written, on
										// both paths.
										_Context._TreeStatus.Add(EDataType.SeniorHotspotGuide, mSeniorHotspotGuide.GroupUUID);
										MyTools.CountIncrement(ref _TaskCurrentCount);
										_Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
										MyTools.CountIncrement(ref _Context._EditResult.SuccessCount);
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					LogContext.GetLogger().Print.Error(ex);
					// The error is logged and the task is marked failed, so remaining batches
					// stop.
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// Same shape as the insert context but carries a WordDeleteEditModel. Its predicates match
		/// status entries by the model's Coloums list.
		/// </summary>
		private sealed class WordDeleteEditContext
		{
			public TaskCommand aComm;
			public WordDeleteEditModel aData;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public AdvEditResult _EditResult;
			public Predicate<LocalStatusModel> _ReplaceStatusMatch;
			public Predicate<LocalStatusModel> _ClearStatusMatch;

			internal bool IsReplacedColumn(LocalStatusModel e)
			{
				return aData.Coloums.Contains(e.ColumnName);
			}

			internal bool IsClearedColumn(LocalStatusModel e)
			{
				return aData.Coloums.Contains(e.ColumnName);
			}
		}

		private sealed partial class WordDeleteEditTask
		{
			/// <summary>
			/// Same role as the insert task's flag: false makes a task skip its work.
			/// </summary>
			public bool _TaskResult;
			public List<string> _UpdateColumns;
			/// <summary>
			/// Progress counters reported through aComm, the current count measured against the
			/// total.
			/// </summary>
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			public DateTime _UpdateTime;
			public WordDeleteEditContext _Context;
		}
	}
}
