/*
 * Applies batch edits to senior goods window rows, one chunk of row ids per call.
 * BatModifyColumnState.ModifyBatch writes one value into a named column and records or clears a
 * status entry for ValidColumn. BatValidState.ValidBatch fills empty URLs with a default,
 * validates the row and merges the errors into its LocalStatus JSON. Each method builds its
 * select, update and default-tag commands once, then reuses them for every row, resetting the
 * parameters each time. State is shared across calls: _TaskResult stops later chunks once a chunk
 * fails, and a running counter drives progress reports.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.EditorDB;

public partial class BSeniorGoodsWindow
{
	private sealed partial class BatModifyColumnState
	{
		/// <summary>
		/// Processes one chunk of ids. It returns at once when an earlier chunk has failed or the
		/// task was cancelled, so a single failure stops all remaining chunks.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ModifyBatch(List<long> taskUuid)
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
				// Limits the select to the rows whose key, under the looked-up column name, is one
				// of the ids in taskUuid. The same name also binds the key parameter on the update
				// and tag commands.
				SqlWhere item = iDal.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
				list.Add(item);
				using DbCommand cmd = iDal.GetSelectCommand(_DBHelper.Conn, list, null, null, _SelectColumns);
				using DbCommand cmd2 = iDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
				using DbCommand cmd3 = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0L);
				using DbDataReader dbDataReader = iDal.ExecuteReader(cmd);
				// A null reader is treated as nothing to do. The call leaves _TaskResult as it
				// was.
				if (dbDataReader == null)
				{
					return;
				}
				while (dbDataReader.Read())
				{
					// Cancellation and failure are checked before each row, so a chunk can stop
					// partway. Rows already written stay written.
					if (!_TaskResult)
					{
						break;
					}
					if (aComm.IsCancel)
					{
						break;
					}
					MSeniorGoodsWindow mSeniorGoodsWindow = new MSeniorGoodsWindow();
					ReaderToModel(dbDataReader, mSeniorGoodsWindow, _SelectColumns);
					// LocalStatus holds a JSON list of per-column status entries. When it is empty
					// or absent, the list can come back null, and each branch below handles that.
					List<LocalStatusModel> list2 = JsonHelper.Deserialize<List<LocalStatusModel>>(((JW_SeniorGoodsWindow)mSeniorGoodsWindow).LocalStatus);
					// If an error model is set, every existing ValidColumn entry is replaced by
					// it, so that column never holds more than one entry. Example: entries for
					// Title and ValidColumn become Title plus _ErrorModel.
					if (_ErrorModel != null)
					{
						if (list2 == null)
						{
							list2 = new List<LocalStatusModel>();
						}
						else
						{
							List<LocalStatusModel> list3 = list2;
							Predicate<LocalStatusModel> match = _ValidColumnFilter;
							if (match == null)
							{
								// The predicate is built on first use and cached in the field.
								// Later rows reuse it instead of allocating a new one.
								match = (_ValidColumnFilter = (LocalStatusModel e) => e.ColumnName == ValidColumn);
							}
							list3.RemoveAll(match);
						}
						list2.Add(_ErrorModel);
					}
					else if (list2 != null)
					{
						// With no error model, only the ValidColumn entries are dropped. Entries
						// for other columns are kept.
						List<LocalStatusModel> list4 = list2;
						Predicate<LocalStatusModel> match = _ClearColumnFilter;
						if (match == null)
						{
							match = (_ClearColumnFilter = (LocalStatusModel e) => e.ColumnName == ValidColumn);
						}
						list4.RemoveAll(match);
					}
					// An empty list is stored as an empty string rather than "[]". A row whose
					// only entry was the cleared ValidColumn one therefore ends up with
					// LocalStatus "".
					if (list2 == null || list2.Count == 0)
					{
						((JW_SeniorGoodsWindow)mSeniorGoodsWindow).LocalStatus = "";
					}
					else
					{
						((JW_SeniorGoodsWindow)mSeniorGoodsWindow).LocalStatus = JsonHelper.SerializeObject(list2);
					}
					// Rows still tagged Default are marked Update. Rows carrying any other tag
					// keep it.
					if (((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Tag == ETagType.Default)
					{
						((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Tag = ETagType.Update;
					}
					// A null or unrecognised column name skips the value write. The status, tag
					// and timestamp changes are still saved.
					if (aColumn != null)
					{
						switch (aColumn)
						{
						case "Title":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Title = aData;
							break;
						case "TargetUrl":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).TargetUrl = aData;
							break;
						case "ShowUrl":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).ShowUrl = aData;
							break;
						case "Goods1Title":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods1Title = aData;
							break;
						case "Goods1Url":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods1Url = aData;
							break;
						case "Goods1Pic":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods1Pic = aData;
							break;
						case "Goods1Text":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods1Text = aData;
							break;
						case "Goods2Title":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods2Title = aData;
							break;
						case "Goods2Url":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods2Url = aData;
							break;
						case "Goods2Pic":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods2Pic = aData;
							break;
						case "Goods2Text":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods2Text = aData;
							break;
						case "Goods3Title":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods3Title = aData;
							break;
						case "Goods3Url":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods3Url = aData;
							break;
						case "Goods3Pic":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods3Pic = aData;
							break;
						case "Goods3Text":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods3Text = aData;
							break;
						case "Goods4Title":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods4Title = aData;
							break;
						case "Goods4Url":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods4Url = aData;
							break;
						case "Goods4Pic":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods4Pic = aData;
							break;
						case "Goods4Text":
							((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods4Text = aData;
							break;
						}
					}
					((JW_SeniorGoodsWindow)mSeniorGoodsWindow).LastUpdateTime = _UpdateTime;
					// The key parameter must be set for each row, because cmd2 is prepared once
					// with key 0. Without it, the update would target the wrong row.
					iDal.SetParameter(cmd2, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorGoodsWindow)mSeniorGoodsWindow).UUID);
					iDal.SetParameter(cmd2, mSeniorGoodsWindow, _UpdateColumns.ToArray());
					iDal.ExecuteNonQuery(cmd2);
					// The default-tag command runs only when IgnoreTagCheck is 0. Any other value
					// skips it.
					if (EditorConfig.IgnoreTagCheck == 0)
					{
						iDal.SetParameter(cmd3, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorGoodsWindow)mSeniorGoodsWindow).UUID);
						iDal.ExecuteNonQuery(cmd3);
					}
					// Records the row's group in the tree status so that group can be refreshed.
					_TreeStatus.Add(EDataType.SeniorGoodsWindow, ((JW_SeniorGoodsWindow)mSeniorGoodsWindow).GroupUUID);
					// The counter advances once per written row. The report pairs it with
					// _TaskTotalCount to show progress.
					MyTools.CountIncrement(ref _TaskCurrentCount);
					aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error((object)ex);
				// Any exception logs the error and clears _TaskResult. The current chunk ends, and
				// every later call returns at once.
				_TaskResult = false;
			}
		}
	}

	/// <summary>
	/// Holds the settings and shared progress for a batch validation task. ValidBatch is called
	/// once per chunk of ids.
	/// </summary>
	private sealed class BatValidState
	{
		public TaskCommand aCommand;

		public DBHelper _DBHelper;

		public DBKey aKey;

		/// <summary>
		/// Collects the group ids of changed rows for refreshing the tree.
		/// </summary>
		public TreeEditStatusFactory _TreeStatus;

		/// <summary>
		/// Shared success flag. Once it is false, every later ValidBatch call returns at once.
		/// </summary>
		public bool _TaskResult;

		public SqlColumn[] _SelectColumn;

		/// <summary>
		/// Columns written back on update. The same list also selects which LocalStatus entries are
		/// replaced.
		/// </summary>
		public string[] _UpdateColumn;

		/// <summary>
		/// Filled into the target URL and the four goods URLs when they are null or empty.
		/// </summary>
		public string _DefaultUrl;

		public List<string> _ValidColumns;

		/// <summary>
		/// Passed to IsNeedValid with _ValidColumns to decide whether a row is validated.
		/// </summary>
		public string _Para;

		public int _TaskCurrentCount;

		public int _TaskTotalCount;

		public DateTime _UpdateTime;

		/// <summary>
		/// Cached predicates, created on first use in ValidBatch.
		/// </summary>
		public Predicate<LocalStatusModel> _RemoveMatch;

		public Predicate<LocalStatusModel> _ClearMatch;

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
				SqlWhere item = iDal.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
				list.Add(item);
				using DbCommand cmd = iDal.GetSelectCommand(_DBHelper.Conn, list, null, null, _SelectColumn);
				using DbCommand cmd2 = iDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn);
				using DbCommand cmd3 = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0L);
				using DbDataReader dbDataReader = iDal.ExecuteReader(cmd);
				if (dbDataReader == null)
				{
					return;
				}
				// Cancellation is checked only at the start of a chunk. Once rows are being read,
				// the whole chunk runs.
				while (dbDataReader.Read())
				{
					MSeniorGoodsWindow mSeniorGoodsWindow = new MSeniorGoodsWindow();
					ReaderToModel(dbDataReader, mSeniorGoodsWindow, _SelectColumn);
					// Empty URLs are defaulted before validation, so they do not fail as missing.
					// They are saved only if the row passes IsNeedValid and is written.
					if (string.IsNullOrEmpty(((JW_SeniorGoodsWindow)mSeniorGoodsWindow).TargetUrl))
					{
						((JW_SeniorGoodsWindow)mSeniorGoodsWindow).TargetUrl = _DefaultUrl;
					}
					if (string.IsNullOrEmpty(((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods1Url))
					{
						((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods1Url = _DefaultUrl;
					}
					if (string.IsNullOrEmpty(((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods2Url))
					{
						((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods2Url = _DefaultUrl;
					}
					if (string.IsNullOrEmpty(((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods3Url))
					{
						((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods3Url = _DefaultUrl;
					}
					if (string.IsNullOrEmpty(((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods4Url))
					{
						((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Goods4Url = _DefaultUrl;
					}
					// Rows that need no validation are still counted toward progress but are never
					// written. The URL defaults set above are dropped for them.
					if (!IsNeedValid(mSeniorGoodsWindow, _ValidColumns, _Para))
					{
						MyTools.CountIncrement(ref _TaskCurrentCount);
						aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
						continue;
					}
					// Each ValidResult becomes a LocalStatusModel holding only its column name and
					// error code.
					List<ValidResult> list2 = ToValid(aKey, mSeniorGoodsWindow, _ValidColumns, true);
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
					List<LocalStatusModel> list4 = JsonHelper.Deserialize<List<LocalStatusModel>>(((JW_SeniorGoodsWindow)mSeniorGoodsWindow).LocalStatus);
					// On errors, the stored entries for update columns are removed and the new
					// ones added. Example: stored A and B, _UpdateColumn contains A, validation
					// finds C, giving B and C. With no errors, entries for update columns are just
					// cleared.
					if (list3 != null && list3.Count > 0)
					{
						if (list4 == null)
						{
							list4 = new List<LocalStatusModel>();
						}
						else
						{
							List<LocalStatusModel> list5 = list4;
							Predicate<LocalStatusModel> match = _RemoveMatch;
							if (match == null)
							{
								match = (_RemoveMatch = (LocalStatusModel e) => _UpdateColumn.Contains(e.ColumnName));
							}
							list5.RemoveAll(match);
						}
						list4.AddRange(list3);
					}
					else if (list4 != null)
					{
						List<LocalStatusModel> list6 = list4;
						Predicate<LocalStatusModel> match = _ClearMatch;
						if (match == null)
						{
							match = (_ClearMatch = (LocalStatusModel e) => _UpdateColumn.Contains(e.ColumnName));
						}
						list6.RemoveAll(match);
					}
					// An empty result is stored as an empty string, as in ModifyBatch.
					if (list4 == null || list4.Count == 0)
					{
						((JW_SeniorGoodsWindow)mSeniorGoodsWindow).LocalStatus = "";
					}
					else
					{
						((JW_SeniorGoodsWindow)mSeniorGoodsWindow).LocalStatus = JsonHelper.SerializeObject(list4);
					}
					if (((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Tag == ETagType.Default)
					{
						((JW_SeniorGoodsWindow)mSeniorGoodsWindow).Tag = ETagType.Update;
					}
					((JW_SeniorGoodsWindow)mSeniorGoodsWindow).LastUpdateTime = _UpdateTime;
					// The key is set for each row because the update command is prepared with key
					// 0.
					iDal.SetParameter(cmd2, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorGoodsWindow)mSeniorGoodsWindow).UUID);
					iDal.SetParameter(cmd2, mSeniorGoodsWindow, _UpdateColumn.ToArray());
					iDal.ExecuteNonQuery(cmd2);
					// The default-tag command runs only when IgnoreTagCheck is 0.
					if (EditorConfig.IgnoreTagCheck == 0)
					{
						iDal.SetParameter(cmd3, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorGoodsWindow)mSeniorGoodsWindow).UUID);
						iDal.ExecuteNonQuery(cmd3);
					}
					_TreeStatus.Add(EDataType.SeniorGoodsWindow, ((JW_SeniorGoodsWindow)mSeniorGoodsWindow).GroupUUID);
					// Written rows advance the same counter as skipped rows, so the count reaches
					// the total when all rows succeed.
					MyTools.CountIncrement(ref _TaskCurrentCount);
					aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
				}
			}
			catch (Exception ex)
			{
				// Logs with a looked-up message, then clears _TaskResult so that later chunks are
				// skipped.
				LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(195250), ex);
				_TaskResult = false;
			}
		}
	}

	private sealed partial class BatValidColumnsState
	{
		/// <summary>
		/// These fields mirror BatValidState without _DefaultUrl and _Para. _TaskResult, the
		/// counters and the cached predicates play the same roles.
		/// </summary>
		public TaskCommand aCommand;

		public DBHelper _DBHelper;

		public DBKey aKey;

		public TreeEditStatusFactory _TreeStatus;

		public bool _TaskResult;

		public SqlColumn[] _SelectColumn;

		public string[] _UpdateColumn;

		public List<string> _ValidColumns;

		public int _TaskCurrentCount;

		public int _TaskTotalCount;

		public DateTime _UpdateTime;

		public Predicate<LocalStatusModel> _RemoveMatch;

		public Predicate<LocalStatusModel> _ClearMatch;
	}
}
