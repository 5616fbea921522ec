/*
 * Batch workers that rewrite rows of the short-sublinks table one chunk of row UUIDs at a time.
 * Each method selects the rows whose UUID is in the given list through pcShortSublinksDal, changes
 * each model in memory and writes it back with one reused update command. When
 * EditorConfig.IgnoreTagCheck is 0, it also runs a tag command for each row. The three state
 * classes keep the task command, connection, target values, one shared update time and the
 * progress counters across calls, so calling them for successive chunks keeps counting toward
 * _TaskTotalCount. In those classes, _TaskResult works as a latch: an exception is logged and sets
 * it false, and every later call then returns at once.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Pro.Common;
using Editor.Domain.Config;
using static Editor.Domain.EditorDB.TableColumn.CPCShortSublinks;
namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// 数据访问类,高频字典表,上下位链接
	/// </summary>
	public partial class BPCShortSublinks
	{
		private sealed partial class DefaultTagWorker
		{
			/// <summary>
			/// Runs the command from GetDefaultTagCommand once for the whole UUID list on aConn,
			/// not once per row as the other workers do. A failure is logged and swallowed, and no
			/// flag tells the caller about it.
			/// </summary>
			internal void ClearDefaultTags(List<long> taskUuid)
			{
				try
				{
					using (var c = pcShortSublinksDal.GetDefaultTagCommand(aConn, taskUuid))
					{
						pcShortSublinksDal.ExecuteNonQuery(c);
					}
				}
				catch (Exception ex)
				{
					LogContext.GetLogger().Print.Error(ex);
				}
			}
		}

		/// <summary>
		/// Settings and progress for one pause edit; PauseEditItems is called once per UUID chunk,
		/// and the fields persist between those calls.
		/// </summary>
		private sealed class EditPauseState
		{
			public TaskCommand aComm;
			public DBHelper _DBHelper;
			public EPause aData;
			public TreeEditStatusFactory _TreeStatus;
			/// <summary>
			/// Must be true for any row to be processed; the first exception sets it false, so
			/// later chunks return immediately.
			/// </summary>
			public bool _TaskResult;
			public SqlColumn[] _SelectColumns;
			public string[] _UpdateColumns;
			public DateTime _UpdateTime;
			/// <summary>
			/// Incremented once per written row and reported against _TaskTotalCount; it is not
			/// reset between chunk calls.
			/// </summary>
			public int _TaskCurrentCount;
			public int _TaskTotalCount;

			/// <summary>
			/// For every row whose UUID is in taskUuid, sets Pause to aData and LastUpdateTime to
			/// _UpdateTime, and raises a Default tag to Update.
			/// </summary>
			internal void PauseEditItems(List<long> taskUuid)
			{
				try
				{
					if (!_TaskResult) return;
					if (aComm.IsCancel) return;
					List<SqlWhere> wheres = new List<SqlWhere>();
					// One containment condition on the UUID column limits the select to this
					// chunk.
					var taskWhere = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, UUID, taskUuid);
					wheres.Add(taskWhere);
					//指定必备的检索列,其他不做要求,提高筛选快速
					using (var commSel = pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
					using (var commUpd = pcShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
					using (var commTag = pcShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
					using (var reader = pcShortSublinksDal.ExecuteReader(commSel))
					{
						// The select, update and tag commands are built once and reused for every
						// row by rebinding their parameters.
						if (reader != null)
						{
							while (reader.Read())
							{
								// Rechecked for each row, so a cancel or an earlier failure stops
								// the loop part-way through the chunk.
								if (!_TaskResult) return;
								if (aComm.IsCancel) return;
								var model = new MPCShortSublinks();
								ReaderToModel(reader, model, _SelectColumns);
								// Only Default is raised to Update; any other tag keeps the value
								// read from the database.
								if (model.Tag == ETagType.Default)
								{
									model.Tag = ETagType.Update;
								}
								model.Pause = aData;
								model.LastUpdateTime = _UpdateTime;
								// The row UUID is bound as the update key, then the columns in
								// _UpdateColumns are bound from the model, so only those columns
								// are written.
								pcShortSublinksDal.SetParameter(commUpd, UUID, model.UUID);
								pcShortSublinksDal.SetParameter(commUpd, model, _UpdateColumns);
								//写入更新语句是通用更新语句
								pcShortSublinksDal.ExecuteNonQuery(commUpd);
								//本地额外增加BLocalTag状态标记要求
								if (EditorConfig.IgnoreTagCheck == 0)
								{
									// Rebinds the shared tag command to this row's UUID before
									// running it.
									pcShortSublinksDal.SetParameter(commTag, UUID, model.UUID);
									pcShortSublinksDal.ExecuteNonQuery(commTag);
								}
								//统计表格节点状态
								_TreeStatus.Add(EDataType.PCShortSublinks, model.GroupUUID);
								//控制执行进度通知
								MyTools.CountIncrement(ref _TaskCurrentCount);
								aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
							}
						}
					}
				}
				catch (Exception ex)
				{
					LogContext.GetLogger().Print.Error(ex);
					// Latches failure so that every later chunk call on this instance does
					// nothing.
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// Sets one named Text or Url column to aData on each selected row, revalidates the row and
		/// rewrites its LocalStatus error list.
		/// </summary>
		private sealed class ColumnUpdateWorker
		{
			public TaskCommand aComm;
			public DBHelper _DBHelper;
			public string aColumn;
			public string aData;
			public DBKey aKey;
			public TreeEditStatusFactory _TreeStatus;
			public bool _TaskResult;
			public List<string> _UpdateColumns;
			public DateTime _UpdateTime;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;

			internal void UpdateLocalStatus(List<long> taskUuid)
			{
				try
				{
					if (!_TaskResult) return;
					if (aComm.IsCancel) return;
					List<SqlWhere> wheres = new List<SqlWhere>();
					var taskWhere = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, UUID, taskUuid);
					wheres.Add(taskWhere);
					// A null column list reads every column, because validation and the
					// LocalStatus merge below need the full row.
					using (var commSel = pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
					using (var commUpd = pcShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
					using (var commTag = pcShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
					using (var reader = pcShortSublinksDal.ExecuteReader(commSel))
					{
						if (reader != null)
						{
							while (reader.Read())
							{
								if (!_TaskResult) return;
								if (aComm.IsCancel) return;
								var model = new MPCShortSublinks();
								ReaderToModel(reader, model, null);
								// Only names Text1 to Text10 and Url1 to Url10 match a case. Any
								// other aColumn leaves the model as read, but the row is still
								// validated and written.
								switch (aColumn)
								{
									case nameof(JW_PCShortSublinks.Text1): model.Text1 = aData; break;
									case nameof(JW_PCShortSublinks.Text2): model.Text2 = aData; break;
									case nameof(JW_PCShortSublinks.Text3): model.Text3 = aData; break;
									case nameof(JW_PCShortSublinks.Text4): model.Text4 = aData; break;
									case nameof(JW_PCShortSublinks.Text5): model.Text5 = aData; break;
									case nameof(JW_PCShortSublinks.Text6): model.Text6 = aData; break;
									case nameof(JW_PCShortSublinks.Text7): model.Text7 = aData; break;
									case nameof(JW_PCShortSublinks.Text8): model.Text8 = aData; break;
									case nameof(JW_PCShortSublinks.Text9): model.Text9 = aData; break;
									case nameof(JW_PCShortSublinks.Text10): model.Text10 = aData; break;
									case nameof(JW_PCShortSublinks.Url1): model.Url1 = aData; break;
									case nameof(JW_PCShortSublinks.Url2): model.Url2 = aData; break;
									case nameof(JW_PCShortSublinks.Url3): model.Url3 = aData; break;
									case nameof(JW_PCShortSublinks.Url4): model.Url4 = aData; break;
									case nameof(JW_PCShortSublinks.Url5): model.Url5 = aData; break;
									case nameof(JW_PCShortSublinks.Url6): model.Url6 = aData; break;
									case nameof(JW_PCShortSublinks.Url7): model.Url7 = aData; break;
									case nameof(JW_PCShortSublinks.Url8): model.Url8 = aData; break;
									case nameof(JW_PCShortSublinks.Url9): model.Url9 = aData; break;
									case nameof(JW_PCShortSublinks.Url10): model.Url10 = aData; break;
								}
								// Each validation failure becomes a LocalStatusModel that keeps
								// only its column name and error code.
								var validResult = ToValid(aKey, model);
								List<LocalStatusModel> statuss = null;
								if (validResult != null && validResult.Count > 0)
								{
									statuss = new List<LocalStatusModel>();
									foreach (var one in validResult)
									{
										LocalStatusModel status = new LocalStatusModel();
										status.ColumnName = one.ColumnName;
										status.ErrorCode = one.ErrorCode;
										statuss.Add(status);
									}
								}
								// Merges the new errors into the stored ones. With new errors, the
								// old entries matched by MatchesColumnName01 are removed and the
								// new ones appended. Without new errors, only the
								// MatchesColumnName02 entries are removed. For example, a row
								// whose deserialized list is null and which has two new errors
								// ends up storing exactly those two.
								var statusOld = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
								if (statuss != null && statuss.Count > 0)
								{
									if (statusOld == null)
									{
										statusOld = new List<LocalStatusModel>();
									}
									else
									{
										statusOld.RemoveAll(PredicateCache.Instance.MatchesColumnName01);
									}
									statusOld.AddRange(statuss);
								}
								else if (statusOld != null)
								{
									statusOld.RemoveAll(PredicateCache.Instance.MatchesColumnName02);
								}
								// An empty or absent list is stored as an empty string, not as
								// "[]".
								if (statusOld == null || statusOld.Count == 0)
								{
									model.LocalStatus = "";
								}
								else
								{
									model.LocalStatus = JsonHelper.SerializeObject(statusOld);
								}
								//模型的标记需要者重置成新标记状态,因为模型是默认值,无默认和新标记都会导致不更新数据库的Tag
								if (model.Tag == ETagType.Default)
								{
									model.Tag = ETagType.Update;
								}
								// Every row in the batch gets the same timestamp, set once for the
								// whole task.
								model.LastUpdateTime = _UpdateTime;
								pcShortSublinksDal.SetParameter(commUpd, UUID, model.UUID);
								pcShortSublinksDal.SetParameter(commUpd, model, _UpdateColumns.ToArray());
								// The update runs even when validation found no change, so
								// LocalStatus, Tag and LastUpdateTime are refreshed on every
								// selected row.
								pcShortSublinksDal.ExecuteNonQuery(commUpd);
								//本地额外增加BLocalTag状态标记要求
								if (EditorConfig.IgnoreTagCheck == 0)
								{
									pcShortSublinksDal.SetParameter(commTag, UUID, model.UUID);
									pcShortSublinksDal.ExecuteNonQuery(commTag);
								}
								//统计表格节点状态
								_TreeStatus.Add(EDataType.PCShortSublinks, model.GroupUUID);
								//控制执行进度通知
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

		private sealed partial class AddTrackParaState
		{
			/// <summary>
			/// State for one validate-and-update pass over the URL parameters; the fields persist
			/// across chunk calls like those of the other workers.
			/// </summary>
			public TaskCommand aCommand;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public TreeEditStatusFactory _TreeStatus;
			public bool _TaskResult;
			public string[] _UpdateColumn;
			public List<string> _ValidColumns;
			/// <summary>
			/// Parameter values that ReplaceUrlFields applies to the URL fields of each row.
			/// </summary>
			public string _PCPara;
			public string _MPara;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			public DateTime _UpdateTime;

			/// <summary>
			/// Applies the parameter replacement to each selected row, revalidates it, merges the
			/// errors into LocalStatus and writes the row back.
			/// </summary>
			internal void ValidateAndUpdate(List<long> taskUuid)
			{
				try
				{
					// Cancellation and _TaskResult are checked only here, so once the query runs,
					// the loop goes through every row of the chunk.
					if (aCommand.IsCancel || !_TaskResult) return;
					List<SqlWhere> wheres = new List<SqlWhere>();
					var taskWhere = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, UUID, taskUuid);
					wheres.Add(taskWhere);
					// No column list is passed here, unlike the pause worker, so the row is read
					// in full for validation.
					var commSel = pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null);
					var commUpd = pcShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn);
					var commTag = pcShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0);
					using (var reader = pcShortSublinksDal.ExecuteReader(commSel))
					{
						if (reader != null)
						{
							while (reader.Read())
							{
								var model = new MPCShortSublinks();
								ReaderToModel(reader, model);
								//过滤有效的参数,比如获取验证失败PC通道结果时,无效的M通道数据不被验证。
								if (!ReplaceUrlFields(model, _ValidColumns, _PCPara, _MPara))
								{
									// When ReplaceUrlFields returns false, the row still counts
									// toward progress but is neither validated nor written.
									MyTools.CountIncrement(ref _TaskCurrentCount);
									aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
									continue;
								}
								var validResult = ToValid(aKey, model);
								List<LocalStatusModel> statuss = null;
								if (validResult != null && validResult.Count > 0)
								{
									statuss = new List<LocalStatusModel>();
									foreach (var one in validResult)
									{
										LocalStatusModel status = new LocalStatusModel();
										status.ColumnName = one.ColumnName;
										status.ErrorCode = one.ErrorCode;
										statuss.Add(status);
									}
								}
								var statusOld = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
								if (statuss != null && statuss.Count > 0)
								{
									if (statusOld == null)
									{
										statusOld = new List<LocalStatusModel>();
									}
									else
									{
										// Same merge as in UpdateLocalStatus, but IsUpdateColumn
										// and IsUpdateColumnCopy pick which old entries are
										// dropped.
										statusOld.RemoveAll(IsUpdateColumn);
									}
									statusOld.AddRange(statuss);
								}
								else if (statusOld != null)
								{
									statusOld.RemoveAll(IsUpdateColumnCopy);
								}
								// An empty merged list clears LocalStatus to an empty string.
								if (statusOld == null || statusOld.Count == 0)
								{
									model.LocalStatus = "";
								}
								else
								{
									model.LocalStatus = JsonHelper.SerializeObject(statusOld);
								}
								//模型的标记需要者重置成新标记状态,因为模型是默认值,无默认和新标记都会导致不更新数据库的Tag
								if (model.Tag == ETagType.Default)
								{
									model.Tag = ETagType.Update;
								}
								model.LastUpdateTime = _UpdateTime;
								pcShortSublinksDal.SetParameter(commUpd, UUID, model.UUID);
								pcShortSublinksDal.SetParameter(commUpd, model, _UpdateColumn.ToArray());
								// Only the columns named in _UpdateColumn are written, keyed by
								// the row UUID bound just above.
								pcShortSublinksDal.ExecuteNonQuery(commUpd);
								//本地额外增加BLocalTag状态标记要求
								if (EditorConfig.IgnoreTagCheck == 0)
								{
									pcShortSublinksDal.SetParameter(commTag, UUID, model.UUID);
									pcShortSublinksDal.ExecuteNonQuery(commTag);
								}
								//统计表格节点状态
								_TreeStatus.Add(EDataType.PCShortSublinks, model.GroupUUID);
								//控制执行进度通知
								MyTools.CountIncrement(ref _TaskCurrentCount);
								aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Logs with the method name, then latches failure so that later chunks are
					// skipped.
					LogContext.GetLogger().Print.Error(nameof(ValidateAndUpdate), ex);
					_TaskResult = false;
				}
			}
		}
	}
}
