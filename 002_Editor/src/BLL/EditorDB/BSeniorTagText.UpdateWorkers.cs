/*
 * Applies batch edits to senior tag text rows whose UUIDs are passed in: set the pause value,
 * overwrite one chosen column, or fill default URLs and record validation errors. Each worker
 * method follows the same path. It selects the batch's rows, loads each row into an
 * MSeniorTagText, changes it in memory, promotes a Default tag to Update, stamps LastUpdateTime,
 * and writes the row back through an update command that is built once and re-parameterised for
 * each row. The worker's _TaskResult flag and progress counters persist across calls, so one
 * worker can be called for many UUID batches in turn, and any failure stops every later batch.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;


namespace Editor.BLL.EditorDB
{
	public partial class BSeniorTagText
	{
		#region 批量
		private sealed partial class PauseUpdateWorker
		{
			/// <summary>
			/// Builds the select, update and default-tag commands once per batch, then refills
			/// their parameters for each row read, so a batch of N rows uses three commands rather
			/// than 3N.
			/// </summary>
			internal void UpdatePause(List<long> taskUuid)
			{
				try
				{
					// Returns before touching the database if an earlier batch failed or the task
					// was cancelled, so callers can keep calling this for every batch without
					// checking the flag themselves.
					if (!_TaskResult) { return; }
					if (aComm.IsCancel) { return; }

					List<SqlWhere> wheres = new List<SqlWhere>();
					// Joins one contain condition on UUID with OR, so only rows listed in taskUuid
					// are read.
					SqlWhere where = seniorTagTextDal.GetWhereContain(ESqlConnectionSign.OR, nameof(MSeniorTagText.UUID), taskUuid);
					wheres.Add(where);
					using (DbCommand cmd = seniorTagTextDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
					using (DbCommand updateCmd = seniorTagTextDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
					using (DbCommand tagCmd = seniorTagTextDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
					using (DbDataReader reader = seniorTagTextDal.ExecuteReader(cmd))
					{
						// A null reader means nothing is updated and no progress is reported for
						// this batch.
						if (reader != null)
						{
							while (reader.Read())
							{
								// These flags are checked again for each row, so cancelling stops
								// partway through a batch, and rows already written by this method
								// keep their changes.
								if (!_TaskResult) { return; }
								if (aComm.IsCancel) { return; }
								MSeniorTagText data = new MSeniorTagText();

								ReaderToModel(reader, data, _SelectColumns);

								// Only Default becomes Update; any other tag value is left
								// unchanged.
								if (data.Tag == ETagType.Default) { data.Tag = ETagType.Update; }
								data.Pause = aData;
								data.LastUpdateTime = _UpdateTime;

								// The UUID is bound separately as the row key, and then the listed
								// update columns are bound from the model.
								seniorTagTextDal.SetParameter(updateCmd, nameof(MSeniorTagText.UUID), data.UUID);
								seniorTagTextDal.SetParameter(updateCmd, data, _UpdateColumns);

								seniorTagTextDal.ExecuteNonQuery(updateCmd);

								// The default-tag command runs for each row only when
								// IgnoreTagCheck is 0.
								if (EditorConfig.IgnoreTagCheck == 0)
								{
									seniorTagTextDal.SetParameter(tagCmd, nameof(MSeniorTagText.UUID), data.UUID);
									seniorTagTextDal.ExecuteNonQuery(tagCmd);
								}

								// Records the row's group under SeniorTagText in the tree status
								// and advances the shared counter before reporting current against
								// total.
								_TreeStatus.Add(EDataType.SeniorTagText, data.GroupUUID);
								MyTools.CountIncrement(ref _TaskCurrentCount);
								aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
							}
						}
					}

				}
				catch (Exception ex)
				{
					// After logging, clearing _TaskResult makes every later call on this worker
					// return at once.
					LogContext.GetLogger().Print.Error(ex);
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// Writes aData into the single property named by aColumn for each row and replaces the
		/// LocalStatus entry for ValidColumn with _ErrorModel, or removes it when _ErrorModel is
		/// null.
		/// </summary>
		private sealed class ColumnUpdateWorker
		{
			public TaskCommand aComm;
			public DBHelper _DBHelper;
			/// <summary>
			/// Names the model property to overwrite; it is matched against a fixed set of names,
			/// and a null or unmatched name changes no content field.
			/// </summary>
			public string aColumn;
			public string aData;
			public TreeEditStatusFactory _TreeStatus;
			/// <summary>
			/// Stays true until an exception occurs in any batch; after that, every call returns
			/// immediately.
			/// </summary>
			public bool _TaskResult;
			public SqlColumn[] _SelectColumns;
			public List<string> _UpdateColumns;
			/// <summary>
			/// When set, this becomes the single status entry for ValidColumn; when null, that
			/// column's entry is removed.
			/// </summary>
			public LocalStatusModel _ErrorModel;
			public string ValidColumn;
			public DateTime _UpdateTime;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;

			internal void UpdateColumn(List<long> taskUuid)
			{
				try
				{
					if (!_TaskResult) { return; }
					if (aComm.IsCancel) { return; }

					List<SqlWhere> wheres = new List<SqlWhere>();
					SqlWhere where = seniorTagTextDal.GetWhereContain(ESqlConnectionSign.OR, nameof(MSeniorTagText.UUID), taskUuid);
					wheres.Add(where);
					using (DbCommand cmd = seniorTagTextDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
					using (DbCommand updateCmd = seniorTagTextDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
					using (DbCommand tagCmd = seniorTagTextDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
					using (DbDataReader reader = seniorTagTextDal.ExecuteReader(cmd))
					{
						if (reader != null)
						{
							while (reader.Read())
							{
								if (!_TaskResult) { return; }
								if (aComm.IsCancel) { return; }
								MSeniorTagText data = new MSeniorTagText();

								ReaderToModel(reader, data, _SelectColumns);
								// LocalStatus holds a JSON list of per-column status entries, and
								// deserialising it can yield null.
								List<LocalStatusModel> localStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(data.LocalStatus);
								// Example: the stored entries are Title and ShowUrl, and
								// ValidColumn is Title. With _ErrorModel set, the result is
								// ShowUrl plus the new entry; with it null, only ShowUrl remains.
								if (_ErrorModel != null)
								{
									if (localStatusList == null)
									{
										localStatusList = new List<LocalStatusModel>();
									}
									else
									{
										localStatusList.RemoveAll(e => e.ColumnName == ValidColumn);
									}
									localStatusList.Add(_ErrorModel);
								}
								else
								{
									if (localStatusList != null)
									{
										localStatusList.RemoveAll(e => e.ColumnName == ValidColumn);
									}
								}
								// An empty or missing list is stored as an empty string instead of
								// serialised JSON.
								if (localStatusList == null || localStatusList.Count == 0)
								{
									data.LocalStatus = "";
								}
								else
								{
									data.LocalStatus = JsonHelper.SerializeObject(localStatusList);
								}
								if (data.Tag == ETagType.Default) { data.Tag = ETagType.Update; }
								// Even when no content property changes, the row still gets the
								// new status, tag and timestamp written back.
								if (aColumn != null)
								{
									if (aColumn == nameof(MSeniorTagText.Title))
									{
										data.Title = aData;
									}
									else if (aColumn == nameof(MSeniorTagText.DescText))
									{
										data.DescText = aData;
									}
									else if (aColumn == "TargetUrl")
									{
										data.TargetUrl = aData;
									}
									else if (aColumn == nameof(MSeniorTagText.ShowUrl))
									{
										data.ShowUrl = aData;
									}
									else if (aColumn == nameof(MSeniorTagText.Tag1H1))
									{
										data.Tag1H1 = aData;
									}
									else if (aColumn == nameof(MSeniorTagText.Text1))
									{
										data.Text1 = aData;
									}
									else if (aColumn == "ProUrl1")
									{
										data.ProUrl1 = aData;
									}
									else if (aColumn == nameof(MSeniorTagText.Tag2H1))
									{
										data.Tag2H1 = aData;
									}
									else if (aColumn == nameof(MSeniorTagText.Text2))
									{
										data.Text2 = aData;
									}
									else if (aColumn == "ProUrl2")
									{
										data.ProUrl2 = aData;
									}
									else if (aColumn == nameof(MSeniorTagText.Tag3H1))
									{
										data.Tag3H1 = aData;
									}
									else if (aColumn == nameof(MSeniorTagText.Text3))
									{
										data.Text3 = aData;
									}
									else if (aColumn == "ProUrl3")
									{
										data.ProUrl3 = aData;
									}
									else if (aColumn == nameof(MSeniorTagText.PicImg))
									{
										data.PicImg = aData;
									}
								}
								// All rows in the task get the same _UpdateTime, not the time each
								// row is written.
								data.LastUpdateTime = _UpdateTime;

								seniorTagTextDal.SetParameter(updateCmd, nameof(MSeniorTagText.UUID), data.UUID);
								seniorTagTextDal.SetParameter(updateCmd, data, _UpdateColumns.ToArray());

								seniorTagTextDal.ExecuteNonQuery(updateCmd);

								if (EditorConfig.IgnoreTagCheck == 0)
								{
									seniorTagTextDal.SetParameter(tagCmd, nameof(MSeniorTagText.UUID), data.UUID);
									seniorTagTextDal.ExecuteNonQuery(tagCmd);
								}

								_TreeStatus.Add(EDataType.SeniorTagText, data.GroupUUID);
								MyTools.CountIncrement(ref _TaskCurrentCount);
								aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
							}
						}
					}
				}
				catch (Exception ex)
				{
					LogContext.GetLogger().Print.Error(ex);
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// Fills empty URL fields with _DefaultUrl, checks the row with CheckTargetUrl, runs
		/// ToValid, and stores the resulting errors in LocalStatus. Rows that fail the check are
		/// counted but not written.
		/// </summary>
		private sealed class UrlValidateWorker
		{
			public TaskCommand aCommand;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public TreeEditStatusFactory _TreeStatus;
			public bool _TaskResult;
			public SqlColumn[] _SelectColumn;
			/// <summary>
			/// Lists the columns written back; LocalStatus entries for any of these columns are
			/// also cleared before new results are added.
			/// </summary>
			public string[] _UpdateColumn;
			public string _DefaultUrl;
			public List<string> _ValidColumns;
			public string _Para;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			public DateTime _UpdateTime;

			internal void ValidColumns(List<long> taskUuid)
			{
				try
				{
					// This is the only check for cancellation and failure. Inside the loop neither
					// is checked again, so a batch that has started runs to its end unless an
					// exception is thrown.
					if (aCommand.IsCancel || !_TaskResult) { return; }

					List<SqlWhere> wheres = new List<SqlWhere>();
					SqlWhere where = seniorTagTextDal.GetWhereContain(ESqlConnectionSign.OR, nameof(MSeniorTagText.UUID), taskUuid);
					wheres.Add(where);
					using (DbCommand cmd = seniorTagTextDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumn))
					using (DbCommand updateCmd = seniorTagTextDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
					using (DbCommand tagCmd = seniorTagTextDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
					using (DbDataReader reader = seniorTagTextDal.ExecuteReader(cmd))
					{
						if (reader != null)
						{
							while (reader.Read())
							{
								MSeniorTagText data = new MSeniorTagText();
								ReaderToModel(reader, data, _SelectColumn);
								// The substitution happens in memory only; it reaches the database
								// only for URL columns that appear in _UpdateColumn.
								if (string.IsNullOrEmpty(data.TargetUrl))
								{
									data.TargetUrl = _DefaultUrl;
								}
								if (string.IsNullOrEmpty(data.ProUrl1))
								{
									data.ProUrl1 = _DefaultUrl;
								}
								if (string.IsNullOrEmpty(data.ProUrl2))
								{
									data.ProUrl2 = _DefaultUrl;
								}
								if (string.IsNullOrEmpty(data.ProUrl3))
								{
									data.ProUrl3 = _DefaultUrl;
								}

								// A row that fails this check is skipped without any write, but
								// progress is still counted so the counter can reach the total.
								if (BSeniorTagText.CheckTargetUrl(data, _ValidColumns, _Para) == false)
								{
									MyTools.CountIncrement(ref _TaskCurrentCount);
									aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
									continue;
								}
								// Each ValidResult is turned into a LocalStatusModel that keeps
								// only the column name and error code.
								List<ValidResult> results = ToValid(aKey, data, _ValidColumns, true);

								List<LocalStatusModel> validResult = null;
								if (results != null && results.Count > 0)
								{
									validResult = new List<LocalStatusModel>();
									foreach (var result in results)
									{
										LocalStatusModel temp = new LocalStatusModel();
										temp.ColumnName = result.ColumnName;
										temp.ErrorCode = result.ErrorCode;
										validResult.Add(temp);
									}
								}
								var localStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(data.LocalStatus);
								if (validResult != null && validResult.Count > 0)
								{
									if (localStatusList == null)
									{
										localStatusList = new List<LocalStatusModel>();
									}
									else
									{
										// The removal is keyed on _UpdateColumn, not
										// _ValidColumns. For example, an old TargetUrl error is
										// cleared when TargetUrl is written, even if this run
										// produces no error for it.
										localStatusList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
									}
									localStatusList.AddRange(validResult);
								}
								else
								{
									if (localStatusList != null)
									{
										localStatusList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
									}
								}
								if (localStatusList == null || localStatusList.Count == 0)
								{
									data.LocalStatus = "";
								}
								else
								{
									data.LocalStatus = JsonHelper.SerializeObject(localStatusList);
								}
								// As in the other workers, only a Default tag is promoted to
								// Update.
								if (data.Tag == ETagType.Default) { data.Tag = ETagType.Update; }
								data.LastUpdateTime = _UpdateTime;

								seniorTagTextDal.SetParameter(updateCmd, nameof(MSeniorTagText.UUID), data.UUID);
								seniorTagTextDal.SetParameter(updateCmd, data, _UpdateColumn.ToArray());

								seniorTagTextDal.ExecuteNonQuery(updateCmd);

								// Runs the default-tag command for the row only when
								// IgnoreTagCheck is 0, as in the other workers.
								if (EditorConfig.IgnoreTagCheck == 0)
								{
									seniorTagTextDal.SetParameter(tagCmd, nameof(MSeniorTagText.UUID), data.UUID);
									seniorTagTextDal.ExecuteNonQuery(tagCmd);
								}

								_TreeStatus.Add(EDataType.SeniorTagText, data.GroupUUID);
								MyTools.CountIncrement(ref _TaskCurrentCount);
								aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

							}
						}
					}
				}
				catch (Exception ex)
				{
					// Logs with the method name as context, then clears _TaskResult so that later
					// batches return at once.
					LogContext.GetLogger().Print.Error("BSeniorTagText.ValidColumns", ex);
					_TaskResult = false;
				}
			}
		}

		private sealed partial class ValidColumnsWorker
		{
			/// <summary>
			/// Holds the same batch state as UrlValidateWorker, without the default URL and the
			/// parameter string passed to CheckTargetUrl.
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
		}
		#endregion
	}
}
