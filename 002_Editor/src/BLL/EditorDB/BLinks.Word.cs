/*
 * Applies batch word edits (replace, insert and delete) to link records, one batch of UUIDs at a
 * time. Each Process method selects the batch's rows and passes each link to an operation-specific
 * helper. Rows the helper reports unchanged only advance progress. Changed rows are stamped,
 * validated and given a rebuilt local status JSON, then either inserted as a backup copy or
 * updated in place. The state objects share a success flag that any caught exception clears, which
 * makes later batches and rows on the same object return early. They also share progress counters,
 * one update timestamp and a dictionary collecting parent group UUIDs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Pro.Common;
using Editor.BLL.Factory;
using log4net;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface;
using Editor.Domain.EditorDB;
using App.Logging;

namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// 链接 批量编辑BLL
	/// </summary>
	public partial class BLinks
	{
		/// <summary>
		/// 批量替换 任务上下文
		/// </summary>
		private sealed partial class WordReplaceContext
		{
			/// <summary>
			/// 按批次处理替换
			/// </summary>
			internal void ProcessReplace(List<long> taskUuid)
			{
				try
				{
					// A failed or cancelled task stops before any query is built; the same check
					// repeats for every row, so cancellation also takes effect partway through a
					// batch.
					if (!_TaskResult || aComm.IsCancel)
					{
						return;
					}

					//查询条件
					List<SqlWhere> whereList = new List<SqlWhere>();
					// Restricts the select to rows whose column, named by the string table, holds
					// one of this batch's values.
					whereList.Add(linkDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid));

					//保存命令
					DbCommand saveCommand;
					// Backup mode writes each changed link as a new row, so an insert command is
					// prepared. Otherwise one update command limited to _UpdateColumns is built
					// once and reused, with its key rebound per row.
					if (aData.NeedBackup)
					{
						saveCommand = linkDal.GetInsertCommand(_DBHelper.Conn);
					}
					else
					{
						saveCommand = linkDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
					}

					// The select command, tag command and reader are disposed when the block ends,
					// including on the early returns inside the loop.
					using (DbCommand selectCommand = linkDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, null))
					using (DbCommand tagCommand = linkDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
					using (DbDataReader reader = linkDal.ExecuteReader(selectCommand))
					{
						// A null reader ends the batch without touching any counter.
						if (reader == null)
						{
							return;
						}

						while (reader.Read())
						{
							if (!_TaskResult || aComm.IsCancel)
							{
								return;
							}

							MLinks link = new MLinks();
							ReaderToModel(reader, link, null);

							//无需修改
							if (!ReplaceWordInLinks(link, _Regex, aData))
							{
								// A link the helper leaves unchanged still advances progress
								// toward the total, but it is not counted as a success and nothing
								// is written.
								MyTools.CountIncrement(ref _TaskCurrentCount);
								aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
								continue;
							}

							if (aData.NeedBackup)
							{
								// Backup copy: SetAddDefault fills new-row defaults, UpdateRepeat
								// runs only when repeat handling is enabled, and UpdateBak runs
								// last on the prepared copy.
								SetAddDefault(aKey, link);
								if (_NeedRepeat)
								{
									UpdateRepeat(link);
								}
								UpdateBak(link);
							}
							else
							{
								// Every link updated in place by this task gets the same shared
								// _UpdateTime, not a per-row clock reading.
								link.LastUpdateTime = _UpdateTime;
								if (_NeedRepeat)
								{
									UpdateRepeat(link);
								}
							}

							//校验
							List<ValidResult> validResults = ToValid(aKey, link);
							List<LocalStatusModel> errorList = null;
							// Each validation result becomes a LocalStatusModel holding only its
							// column name and error code; with no results, errorList stays null.
							if (validResults != null && validResults.Count > 0)
							{
								errorList = new List<LocalStatusModel>();
								foreach (ValidResult valid in validResults)
								{
									LocalStatusModel status = new LocalStatusModel();
									status.ColumnName = valid.ColumnName;
									status.ErrorCode = valid.ErrorCode;
									errorList.Add(status);
								}
							}

							//本地状态
							List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(link.LocalStatus);
							// With new errors, existing entries matching the predicate are dropped
							// before the fresh ones are appended; a null deserialized list starts
							// empty.
							if (errorList != null && errorList.Count > 0)
							{
								if (statusList == null)
								{
									statusList = new List<LocalStatusModel>();
								}
								else
								{
									statusList.RemoveAll(ColumnPredicates.Instance.MatchesStatusColumn2);
								}
								statusList.AddRange(errorList);
							}
							else if (statusList != null)
							{
								// Without new errors, only entries matching the other predicate
								// are removed and the rest are kept.
								statusList.RemoveAll(ColumnPredicates.Instance.MatchesStatusColumn3);
							}
							// A null or emptied list is stored as an empty string instead of being
							// serialized.
							link.LocalStatus = (statusList == null || statusList.Count == 0) ? "" : JsonHelper.SerializeObject(statusList);

							// Only links still tagged Default become Update; any other tag is left
							// as it was.
							if (link.Tag == ETagType.Default)
							{
								link.Tag = ETagType.Update;
							}

							//需要更新父节点
							if (_NeedRepeat || aData.NeedBackup)
							{
								// The dictionary serves as a set of parent groups: key and value
								// are both GroupUUID, so repeated groups collapse into one entry.
								_ParentDic[link.GroupUUID] = link.GroupUUID;
							}

							if (aData.NeedBackup)
							{
								// Backup mode inserts the whole link, then registers its group and
								// UUID with the grid index.
								linkDal.SetParameter(saveCommand, link);
								linkDal.ExecuteNonQuery(saveCommand);
								_GridAgent.Add(EDataType.Links, link.GroupUUID, link.UUID);
							}
							else
							{
								// The key parameter is bound first, then the link's values for the
								// update columns, on the same command object for every row.
								linkDal.SetParameter(saveCommand, StringTable.StringTable.GetString(27442), link.UUID);
								linkDal.SetParameter(saveCommand, link, _UpdateColumns.ToArray());
								linkDal.ExecuteNonQuery(saveCommand);
								// When IgnoreTagCheck is 0, the default-tag command also runs
								// against this link's key after the update.
								if (EditorConfig.IgnoreTagCheck == 0)
								{
									linkDal.SetParameter(tagCommand, StringTable.StringTable.GetString(27442), link.UUID);
									linkDal.ExecuteNonQuery(tagCommand);
								}
							}

							// Each saved link marks its group in the tree edit status, advances
							// progress and adds one success.
							_TreeStatus.Add(EDataType.Links, link.GroupUUID);
							MyTools.CountIncrement(ref _TaskCurrentCount);
							aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
							MyTools.CountIncrement(ref _EditResult.SuccessCount);
						}
					}
				}
				catch (Exception ex)
				{
					// Any exception is logged and clears _TaskResult, so later batches on the same
					// state return at their first check.
					LogContext.GetLogger().Print.Error(ex);
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// 批量添加 任务状态
		/// </summary>
		private sealed class InsertTaskState
		{
			public TaskCommand aComm;
			public WordInsertEditModel aData;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public AdvEditResult _EditResult;
			/// <summary>
			/// Starts true for work to proceed; cleared on the first caught exception, and checked
			/// with the cancel flag before each batch and each row.
			/// </summary>
			public bool _TaskResult;
			/// <summary>
			/// Columns the in-place update command writes; the same list selects which link values
			/// are bound.
			/// </summary>
			public List<string> _UpdateColumns;
			/// <summary>
			/// Rows processed so far, changed or not, reported against _TaskTotalCount.
			/// </summary>
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			/// <summary>
			/// Enables UpdateRepeat on changed links and causes their group to be recorded in
			/// _ParentDic even without backup.
			/// </summary>
			public bool _NeedRepeat;
			/// <summary>
			/// Single timestamp given to every link updated in place.
			/// </summary>
			public DateTime _UpdateTime;
			/// <summary>
			/// Parent group UUIDs touched by the task, stored with equal key and value.
			/// </summary>
			public ConcurrentDictionary<long, long> _ParentDic;

			/// <summary>
			/// 按批次处理添加
			/// </summary>
			internal void ProcessInsert(List<long> taskUuid)
			{
				// Follows the replace flow step for step, except that InsertWordInLinks decides
				// whether a link changes, using only the insert settings and no regex.
				try
				{
					if (!_TaskResult || aComm.IsCancel)
					{
						return;
					}

					//查询条件
					List<SqlWhere> whereList = new List<SqlWhere>();
					whereList.Add(linkDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid));

					//保存命令
					DbCommand saveCommand;
					if (aData.NeedBackup)
					{
						saveCommand = linkDal.GetInsertCommand(_DBHelper.Conn);
					}
					else
					{
						saveCommand = linkDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
					}

					using (DbCommand selectCommand = linkDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, null))
					using (DbCommand tagCommand = linkDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
					using (DbDataReader reader = linkDal.ExecuteReader(selectCommand))
					{
						if (reader == null)
						{
							return;
						}

						while (reader.Read())
						{
							if (!_TaskResult || aComm.IsCancel)
							{
								return;
							}

							MLinks link = new MLinks();
							ReaderToModel(reader, link, null);

							//无需修改
							if (!InsertWordInLinks(link, aData))
							{
								// Links the insert helper leaves unchanged count as progress only.
								MyTools.CountIncrement(ref _TaskCurrentCount);
								aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
								continue;
							}

							if (aData.NeedBackup)
							{
								SetAddDefault(aKey, link);
								if (_NeedRepeat)
								{
									UpdateRepeat(link);
								}
								UpdateBak(link);
							}
							else
							{
								// Same shared timestamp as every other in-place update of this
								// task.
								link.LastUpdateTime = _UpdateTime;
								if (_NeedRepeat)
								{
									UpdateRepeat(link);
								}
							}

							//校验
							List<ValidResult> validResults = ToValid(aKey, link);
							List<LocalStatusModel> errorList = null;
							if (validResults != null && validResults.Count > 0)
							{
								errorList = new List<LocalStatusModel>();
								foreach (ValidResult valid in validResults)
								{
									LocalStatusModel status = new LocalStatusModel();
									status.ColumnName = valid.ColumnName;
									status.ErrorCode = valid.ErrorCode;
									errorList.Add(status);
								}
							}

							//本地状态
							List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(link.LocalStatus);
							if (errorList != null && errorList.Count > 0)
							{
								if (statusList == null)
								{
									statusList = new List<LocalStatusModel>();
								}
								else
								{
									// The insert flow clears old status entries with its own pair
									// of predicates.
									statusList.RemoveAll(ColumnPredicates.Instance.MatchesStatusColumn4);
								}
								statusList.AddRange(errorList);
							}
							else if (statusList != null)
							{
								statusList.RemoveAll(ColumnPredicates.Instance.MatchesStatusColumn5);
							}
							link.LocalStatus = (statusList == null || statusList.Count == 0) ? "" : JsonHelper.SerializeObject(statusList);

							if (link.Tag == ETagType.Default)
							{
								link.Tag = ETagType.Update;
							}

							//需要更新父节点
							if (_NeedRepeat || aData.NeedBackup)
							{
								// Recorded only when repeat handling or backup applies; plain
								// in-place edits leave the set untouched.
								_ParentDic[link.GroupUUID] = link.GroupUUID;
							}

							if (aData.NeedBackup)
							{
								linkDal.SetParameter(saveCommand, link);
								linkDal.ExecuteNonQuery(saveCommand);
								_GridAgent.Add(EDataType.Links, link.GroupUUID, link.UUID);
							}
							else
							{
								linkDal.SetParameter(saveCommand, StringTable.StringTable.GetString(27442), link.UUID);
								linkDal.SetParameter(saveCommand, link, _UpdateColumns.ToArray());
								linkDal.ExecuteNonQuery(saveCommand);
								// The tag command is reused across rows, rebinding only the key
								// each time.
								if (EditorConfig.IgnoreTagCheck == 0)
								{
									linkDal.SetParameter(tagCommand, StringTable.StringTable.GetString(27442), link.UUID);
									linkDal.ExecuteNonQuery(tagCommand);
								}
							}

							_TreeStatus.Add(EDataType.Links, link.GroupUUID);
							MyTools.CountIncrement(ref _TaskCurrentCount);
							aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
							MyTools.CountIncrement(ref _EditResult.SuccessCount);
						}
					}
				}
				catch (Exception ex)
				{
					// Clearing the flag here stops every later batch run on this state object.
					LogContext.GetLogger().Print.Error(ex);
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// 批量删除 任务状态
		/// </summary>
		private sealed class DeleteTaskState
		{
			public TaskCommand aComm;
			public WordDeleteEditModel aData;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public AdvEditResult _EditResult;
			/// <summary>
			/// Same failure flag as the other states: once false, each batch and row returns early.
			/// </summary>
			public bool _TaskResult;
			public List<string> _UpdateColumns;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			public bool _NeedRepeat;
			public DateTime _UpdateTime;
			public ConcurrentDictionary<long, long> _ParentDic;

			/// <summary>
			/// 按批次处理删除
			/// </summary>
			internal void ProcessDelete(List<long> taskUuid)
			{
				// Same flow again, with DeleteWordInLinks deciding whether a link changes.
				try
				{
					if (!_TaskResult || aComm.IsCancel)
					{
						return;
					}

					//查询条件
					List<SqlWhere> whereList = new List<SqlWhere>();
					whereList.Add(linkDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid));

					//保存命令
					DbCommand saveCommand;
					if (aData.NeedBackup)
					{
						saveCommand = linkDal.GetInsertCommand(_DBHelper.Conn);
					}
					else
					{
						saveCommand = linkDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
					}

					using (DbCommand selectCommand = linkDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, null))
					using (DbCommand tagCommand = linkDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
					using (DbDataReader reader = linkDal.ExecuteReader(selectCommand))
					{
						if (reader == null)
						{
							return;
						}

						while (reader.Read())
						{
							if (!_TaskResult || aComm.IsCancel)
							{
								return;
							}

							MLinks link = new MLinks();
							ReaderToModel(reader, link, null);

							//无需修改
							if (!DeleteWordInLinks(link, aData))
							{
								// Links the delete helper leaves unchanged count as progress only.
								MyTools.CountIncrement(ref _TaskCurrentCount);
								aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
								continue;
							}

							if (aData.NeedBackup)
							{
								SetAddDefault(aKey, link);
								if (_NeedRepeat)
								{
									UpdateRepeat(link);
								}
								UpdateBak(link);
							}
							else
							{
								link.LastUpdateTime = _UpdateTime;
								if (_NeedRepeat)
								{
									UpdateRepeat(link);
								}
							}

							//校验
							List<ValidResult> validResults = ToValid(aKey, link);
							List<LocalStatusModel> errorList = null;
							if (validResults != null && validResults.Count > 0)
							{
								errorList = new List<LocalStatusModel>();
								foreach (ValidResult valid in validResults)
								{
									LocalStatusModel status = new LocalStatusModel();
									status.ColumnName = valid.ColumnName;
									status.ErrorCode = valid.ErrorCode;
									errorList.Add(status);
								}
							}

							//本地状态
							List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(link.LocalStatus);
							if (errorList != null && errorList.Count > 0)
							{
								if (statusList == null)
								{
									statusList = new List<LocalStatusModel>();
								}
								else
								{
									// The delete flow uses its own predicates for clearing old
									// status entries.
									statusList.RemoveAll(ColumnPredicates.Instance.MatchesStatusColumn6);
								}
								statusList.AddRange(errorList);
							}
							else if (statusList != null)
							{
								statusList.RemoveAll(ColumnPredicates.Instance.MatchesStatusColumn7);
							}
							link.LocalStatus = (statusList == null || statusList.Count == 0) ? "" : JsonHelper.SerializeObject(statusList);

							if (link.Tag == ETagType.Default)
							{
								link.Tag = ETagType.Update;
							}

							//需要更新父节点
							if (_NeedRepeat || aData.NeedBackup)
							{
								_ParentDic[link.GroupUUID] = link.GroupUUID;
							}

							if (aData.NeedBackup)
							{
								linkDal.SetParameter(saveCommand, link);
								// The backup insert and the grid registration happen together, so
								// each inserted copy is indexed under its group.
								linkDal.ExecuteNonQuery(saveCommand);
								_GridAgent.Add(EDataType.Links, link.GroupUUID, link.UUID);
							}
							else
							{
								linkDal.SetParameter(saveCommand, StringTable.StringTable.GetString(27442), link.UUID);
								linkDal.SetParameter(saveCommand, link, _UpdateColumns.ToArray());
								linkDal.ExecuteNonQuery(saveCommand);
								if (EditorConfig.IgnoreTagCheck == 0)
								{
									linkDal.SetParameter(tagCommand, StringTable.StringTable.GetString(27442), link.UUID);
									linkDal.ExecuteNonQuery(tagCommand);
								}
							}

							_TreeStatus.Add(EDataType.Links, link.GroupUUID);
							MyTools.CountIncrement(ref _TaskCurrentCount);
							aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
							MyTools.CountIncrement(ref _EditResult.SuccessCount);
						}
					}
				}
				catch (Exception ex)
				{
					// A failure here ends this batch and, through the cleared flag, the later ones
					// on this state.
					LogContext.GetLogger().Print.Error(ex);
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// 批量修改 任务状态
		/// </summary>
		private sealed partial class CommonTaskState
		{
			/// <summary>
			/// Same fields as the insert and delete states, with aData typed as
			/// WordCommonEditModel.
			/// </summary>
			public TaskCommand aComm;
			public WordCommonEditModel aData;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public AdvEditResult _EditResult;
			public bool _TaskResult;
			public List<string> _UpdateColumns;
			public int _TaskCurrentCount;
			/// <summary>
			/// Denominator for progress reports, paired with _TaskCurrentCount.
			/// </summary>
			public int _TaskTotalCount;
			public bool _NeedRepeat;
			public DateTime _UpdateTime;
			public ConcurrentDictionary<long, long> _ParentDic;
		}
	}
}
