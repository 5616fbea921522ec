/*
 * Holds the worker contexts that apply a bulk word edit (replace, insert or delete) to short guide
 * rows chosen by a list of UUIDs, and write each changed row back. Each worker method reads the
 * selected rows into models and passes every model to an edit routine. For each row the routine
 * changes, the method refreshes the row's validation status and tag, then either inserts a full
 * row when backup is requested or updates only the configured columns. Progress, the success
 * count, the parent-group dictionary, the grid index and the tree status all live on the context
 * and advance per row. A false _TaskResult flag or a cancelled command stops the work.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// 导读业务逻辑层
	/// </summary>
	public partial class BShortGuides
	{
		/// <summary>
		/// 词条替换子任务
		/// </summary>
		private sealed partial class WordReplaceContext
		{
			/// <summary>
			/// 词条替换
			/// </summary>
			/// <param name="taskUuid">子任务数据主键</param>
			internal void ReplaceWords(List<long> taskUuid)
			{
				try
				{
					// An earlier failure on this context has cleared _TaskResult, so the batch is
					// dropped before any command is built.
					if (!_TaskResult)
					{
						return;
					}
					if (aComm.IsCancel)
					{
						return;
					}
					//查询条件
					List<SqlWhere> _WhereList = new List<SqlWhere>();
					// Restricts the select to the UUIDs of this sub-batch only; the other
					// sub-batches are handled by separate calls with their own lists.
					SqlWhere _Where = shortGuidesDal.GetWhereContain(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, taskUuid);
					_WhereList.Add(_Where);
					//创建更新元数据服务
					DbCommand _SaveComm;
					// With backup the save command is an insert of the whole row; without it, an
					// update that writes only the columns listed in _UpdateColumns, keyed by UUID.
					if (aData.NeedBackup)
					{
						_SaveComm = shortGuidesDal.GetInsertCommand(_DBHelper.Conn);
					}
					else
					{
						_SaveComm = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
					}
					//创建查询数据服务
					using (DbCommand _SelectComm = shortGuidesDal.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, null))
					{
						// Prepared once and reused for every row that takes the update path, with
						// only its UUID parameter changed per row.
						using (DbCommand _DefaultTagComm = shortGuidesDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
						{
							//查询数据
							using (DbDataReader _DataReader = shortGuidesDal.ExecuteReader(_SelectComm))
							{
								//判断数据源是否有效
								if (_DataReader != null)
								{
									// The flag and cancel checks repeat inside the loop, so a
									// failure elsewhere or a cancel request stops the batch
									// between rows, not only before it starts.
									while (_DataReader.Read())
									{
										if (!_TaskResult)
										{
											return;
										}
										if (aComm.IsCancel)
										{
											return;
										}
										MShortGuides _Data = new MShortGuides();
										//赋值
										ReaderToModel(_DataReader, _Data, null);
										//替换词条
										if (!WordEditReplace(_Data, _Regex, aData))
										{
											// A row the edit routine leaves unchanged still counts
											// toward progress, so the current count can reach
											// _TaskTotalCount; it is not saved and not added to
											// SuccessCount.
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
											continue;
										}
										// Backup rows get add-time defaults and a backup update
										// before saving; non-backup rows only get the shared
										// _UpdateTime stamp, so every row in the run carries the
										// same time.
										if (aData.NeedBackup)
										{
											SetAddDefault(aKey, _Data);
											if (_NeedRepeat)
											{
												UpdateRepeat(_Data);
											}
											UpdateBak(_Data);
										}
										else
										{
											_Data.LastUpdateTime = _UpdateTime;
											if (_NeedRepeat)
											{
												UpdateRepeat(_Data);
											}
										}
										//数据校验
										List<ValidResult> _ValidList = ToValid(aKey, _Data);
										// Each validation error becomes a LocalStatusModel holding
										// only its column name and error code.
										List<LocalStatusModel> _NewStatus = null;
										if (_ValidList != null && _ValidList.Count > 0)
										{
											_NewStatus = new List<LocalStatusModel>();
											foreach (ValidResult _Valid in _ValidList)
											{
												LocalStatusModel _Status = new LocalStatusModel();
												_Status.ColumnName = _Valid.ColumnName;
												_Status.ErrorCode = _Valid.ErrorCode;
												_NewStatus.Add(_Status);
											}
										}
										// Merges the new errors with the status already stored as
										// JSON on the row. Example: stored JSON has two entries
										// and ToValid returns one error, so entries matching the
										// cache predicate are removed and the one new entry is
										// appended before re-serializing.
										List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Data.LocalStatus);
										if (_NewStatus != null && _NewStatus.Count > 0)
										{
											if (_LocalStatus == null)
											{
												_LocalStatus = new List<LocalStatusModel>();
											}
											else
											{
												_LocalStatus.RemoveAll(ColumnFilterCache.Instance.MatchColumnName7);
											}
											_LocalStatus.AddRange(_NewStatus);
										}
										else if (_LocalStatus != null)
										{
											// No new errors, so only entries matching this second
											// predicate are removed; the rest of the stored status
											// is kept.
											_LocalStatus.RemoveAll(ColumnFilterCache.Instance.MatchColumnName8);
										}
										// A null or emptied list is stored as an empty string
										// rather than as serialized JSON.
										if (_LocalStatus == null || _LocalStatus.Count == 0)
										{
											_Data.LocalStatus = "";
										}
										else
										{
											_Data.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
										}
										// Only a Default tag is raised to Update; any other tag is
										// left as read.
										if (_Data.Tag == ETagType.Default)
										{
											_Data.Tag = ETagType.Update;
										}
										if (_NeedRepeat || aData.NeedBackup)
										{
											// Keyed and valued by GroupUUID, so repeated groups
											// collapse to one entry; the concurrent dictionary
											// lets several workers write it at once.
											_ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
										}
										//更新数据语句赋参数
										if (aData.NeedBackup)
										{
											shortGuidesDal.SetParameter(_SaveComm, _Data);
											shortGuidesDal.ExecuteNonQuery(_SaveComm);
										}
										else
										{
											// The UUID parameter is set first as the update key,
											// then the edited column values from _UpdateColumns.
											shortGuidesDal.SetParameter(_SaveComm, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, _Data.UUID);
											shortGuidesDal.SetParameter(_SaveComm, _Data, _UpdateColumns.ToArray());
											shortGuidesDal.ExecuteNonQuery(_SaveComm);
											// When tag checking is on (IgnoreTagCheck is 0), a
											// second statement marks the updated row as needing
											// validation again.
											if (EditorConfig.IgnoreTagCheck == 0)
											{
												//数据更新过后需要将标识改为需要校验
												shortGuidesDal.SetParameter(_DefaultTagComm, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, _Data.UUID);
												shortGuidesDal.ExecuteNonQuery(_DefaultTagComm);
											}
										}
										if (aData.NeedBackup)
										{
											// Only backup-inserted rows are registered in the grid
											// index; tree status is updated on both paths.
											_GridAgent.Add(EDataType.ShortGuides, _Data.GroupUUID, _Data.UUID);
										}
										//添加到文件树内存
										_TreeStatus.Add(EDataType.ShortGuides, _Data.GroupUUID);
										//整体任务线程汇报进度
										MyTools.CountIncrement(ref _TaskCurrentCount);
										aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
										// Counters are advanced through CountIncrement by
										// reference, as other workers update the same fields.
										MyTools.CountIncrement(ref _EditResult.SuccessCount);
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Any exception ends this batch and clears _TaskResult, so later checks of the
					// flag on this context return at once.
					LogContext.GetLogger().Print.Error(ex);
					//标记错误
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// 词条批量补插子任务
		/// </summary>
		private sealed class WordInsertContext
		{
			/// <summary>
			/// Command used to read cancel state and to report progress.
			/// </summary>
			public TaskCommand aComm;
			public WordInsertEditModel aData;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public AdvEditResult _EditResult;
			/// <summary>
			/// Run-wide success flag; cleared on the first exception and checked before and during
			/// each batch.
			/// </summary>
			public bool _TaskResult;
			/// <summary>
			/// Columns written by the update command and bound per row when backup is off.
			/// </summary>
			public List<string> _UpdateColumns;
			/// <summary>
			/// Rows handled so far, both skipped and saved, reported against _TaskTotalCount;
			/// example: after 37 of 100 rows, ReportValue(37, 100, null).
			/// </summary>
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			public bool _NeedRepeat;
			/// <summary>
			/// Single stamp applied as LastUpdateTime to every non-backup row.
			/// </summary>
			public DateTime _UpdateTime;
			/// <summary>
			/// GroupUUIDs of rows saved while repeat handling or backup was on.
			/// </summary>
			public ConcurrentDictionary<long, long> _ParentDic;

			/// <summary>
			/// 词条批量补插
			/// </summary>
			/// <param name="taskUuid">子任务数据主键</param>
			internal void InsertWords(List<long> taskUuid)
			{
				try
				{
					// Same early exit as the replace worker: nothing runs after a failure or
					// cancel.
					if (!_TaskResult)
					{
						return;
					}
					if (aComm.IsCancel)
					{
						return;
					}
					//查询条件
					List<SqlWhere> _WhereList = new List<SqlWhere>();
					// Only this sub-batch's UUIDs are selected.
					SqlWhere _Where = shortGuidesDal.GetWhereContain(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, taskUuid);
					_WhereList.Add(_Where);
					//创建更新元数据服务
					DbCommand _SaveComm;
					// Backup chooses a full-row insert; otherwise a column-limited update keyed by
					// UUID.
					if (aData.NeedBackup)
					{
						_SaveComm = shortGuidesDal.GetInsertCommand(_DBHelper.Conn);
					}
					else
					{
						_SaveComm = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
					}
					//创建查询数据服务
					using (DbCommand _SelectComm = shortGuidesDal.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, null))
					{
						using (DbCommand _DefaultTagComm = shortGuidesDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
						{
							//查询数据
							using (DbDataReader _DataReader = shortGuidesDal.ExecuteReader(_SelectComm))
							{
								//判断数据源是否有效
								if (_DataReader != null)
								{
									// Flag and cancel are rechecked per row so the batch can stop
									// midway.
									while (_DataReader.Read())
									{
										if (!_TaskResult)
										{
											return;
										}
										if (aComm.IsCancel)
										{
											return;
										}
										MShortGuides _Data = new MShortGuides();
										//赋值
										ReaderToModel(_DataReader, _Data, null);
										//补插指定属性中
										if (!InsertWordIntoColumns(_Data, aData))
										{
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
											continue;
										}
										// Same defaults, repeat and backup steps as the replace
										// worker, then the same status merge.
										if (aData.NeedBackup)
										{
											SetAddDefault(aKey, _Data);
											if (_NeedRepeat)
											{
												UpdateRepeat(_Data);
											}
											UpdateBak(_Data);
										}
										else
										{
											_Data.LastUpdateTime = _UpdateTime;
											if (_NeedRepeat)
											{
												UpdateRepeat(_Data);
											}
										}
										//数据校验
										List<ValidResult> _ValidList = ToValid(aKey, _Data);
										List<LocalStatusModel> _NewStatus = null;
										if (_ValidList != null && _ValidList.Count > 0)
										{
											_NewStatus = new List<LocalStatusModel>();
											foreach (ValidResult _Valid in _ValidList)
											{
												LocalStatusModel _Status = new LocalStatusModel();
												_Status.ColumnName = _Valid.ColumnName;
												_Status.ErrorCode = _Valid.ErrorCode;
												_NewStatus.Add(_Status);
											}
										}
										// Stored status JSON is merged with the new errors using
										// predicates 9 and 10 instead of the replace worker's 7
										// and 8.
										List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Data.LocalStatus);
										if (_NewStatus != null && _NewStatus.Count > 0)
										{
											if (_LocalStatus == null)
											{
												_LocalStatus = new List<LocalStatusModel>();
											}
											else
											{
												_LocalStatus.RemoveAll(ColumnFilterCache.Instance.MatchColumnName9);
											}
											_LocalStatus.AddRange(_NewStatus);
										}
										else if (_LocalStatus != null)
										{
											_LocalStatus.RemoveAll(ColumnFilterCache.Instance.MatchColumnName10);
										}
										if (_LocalStatus == null || _LocalStatus.Count == 0)
										{
											// An empty or missing status list is saved as an empty
											// string.
											_Data.LocalStatus = "";
										}
										else
										{
											_Data.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
										}
										if (_Data.Tag == ETagType.Default)
										{
											_Data.Tag = ETagType.Update;
										}
										if (_NeedRepeat || aData.NeedBackup)
										{
											// The group is recorded once, whatever number of its
											// rows are saved.
											_ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
										}
										//更新数据语句赋参数
										if (aData.NeedBackup)
										{
											shortGuidesDal.SetParameter(_SaveComm, _Data);
											shortGuidesDal.ExecuteNonQuery(_SaveComm);
										}
										else
										{
											shortGuidesDal.SetParameter(_SaveComm, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, _Data.UUID);
											shortGuidesDal.SetParameter(_SaveComm, _Data, _UpdateColumns.ToArray());
											shortGuidesDal.ExecuteNonQuery(_SaveComm);
											// When tag checking is on, the saved row is also reset
											// so it is validated again.
											if (EditorConfig.IgnoreTagCheck == 0)
											{
												//数据更新过后需要将标识改为需要校验
												shortGuidesDal.SetParameter(_DefaultTagComm, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, _Data.UUID);
												shortGuidesDal.ExecuteNonQuery(_DefaultTagComm);
											}
										}
										if (aData.NeedBackup)
										{
											_GridAgent.Add(EDataType.ShortGuides, _Data.GroupUUID, _Data.UUID);
										}
										//添加到文件树内存
										_TreeStatus.Add(EDataType.ShortGuides, _Data.GroupUUID);
										//整体任务线程汇报进度
										MyTools.CountIncrement(ref _TaskCurrentCount);
										aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
										// SuccessCount counts only rows that were changed and
										// saved.
										MyTools.CountIncrement(ref _EditResult.SuccessCount);
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Logs the error and clears _TaskResult so any later check of the flag stops
					// work.
					LogContext.GetLogger().Print.Error(ex);
					//标记错误
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// 词条删除子任务
		/// </summary>
		private sealed class WordDeleteContext
		{
			public TaskCommand aComm;
			public WordDeleteEditModel aData;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public AdvEditResult _EditResult;
			/// <summary>
			/// Same run-wide failure flag as the other contexts.
			/// </summary>
			public bool _TaskResult;
			public List<string> _UpdateColumns;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			public bool _NeedRepeat;
			public DateTime _UpdateTime;
			/// <summary>
			/// Collects GroupUUIDs of saved rows under backup or repeat handling.
			/// </summary>
			public ConcurrentDictionary<long, long> _ParentDic;

			/// <summary>
			/// 词条删除
			/// </summary>
			/// <param name="taskUuid">子任务数据主键</param>
			internal void DeleteWords(List<long> taskUuid)
			{
				try
				{
					// Skips the batch after a failure or cancel, like the other workers.
					if (!_TaskResult)
					{
						return;
					}
					if (aComm.IsCancel)
					{
						return;
					}
					//查询条件
					List<SqlWhere> _WhereList = new List<SqlWhere>();
					SqlWhere _Where = shortGuidesDal.GetWhereContain(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, taskUuid);
					_WhereList.Add(_Where);
					//创建更新元数据服务
					DbCommand _SaveComm;
					if (aData.NeedBackup)
					{
						_SaveComm = shortGuidesDal.GetInsertCommand(_DBHelper.Conn);
					}
					else
					{
						_SaveComm = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
					}
					//创建查询数据服务
					using (DbCommand _SelectComm = shortGuidesDal.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, null))
					{
						using (DbCommand _DefaultTagComm = shortGuidesDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
						{
							//查询数据
							using (DbDataReader _DataReader = shortGuidesDal.ExecuteReader(_SelectComm))
							{
								//判断数据源是否有效
								if (_DataReader != null)
								{
									while (_DataReader.Read())
									{
										if (!_TaskResult)
										{
											return;
										}
										if (aComm.IsCancel)
										{
											return;
										}
										MShortGuides _Data = new MShortGuides();
										//赋值
										ReaderToModel(_DataReader, _Data, null);
										//删除替换
										if (!ClearShortGuideFields(_Data, aData))
										{
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
											continue;
										}
										if (aData.NeedBackup)
										{
											SetAddDefault(aKey, _Data);
											if (_NeedRepeat)
											{
												UpdateRepeat(_Data);
											}
											UpdateBak(_Data);
										}
										else
										{
											_Data.LastUpdateTime = _UpdateTime;
											if (_NeedRepeat)
											{
												UpdateRepeat(_Data);
											}
										}
										//数据校验
										List<ValidResult> _ValidList = ToValid(aKey, _Data);
										List<LocalStatusModel> _NewStatus = null;
										if (_ValidList != null && _ValidList.Count > 0)
										{
											_NewStatus = new List<LocalStatusModel>();
											foreach (ValidResult _Valid in _ValidList)
											{
												LocalStatusModel _Status = new LocalStatusModel();
												_Status.ColumnName = _Valid.ColumnName;
												_Status.ErrorCode = _Valid.ErrorCode;
												_NewStatus.Add(_Status);
											}
										}
										// Status merge uses predicates 11 and 12; otherwise the
										// same rules apply as for replace and insert.
										List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Data.LocalStatus);
										if (_NewStatus != null && _NewStatus.Count > 0)
										{
											if (_LocalStatus == null)
											{
												_LocalStatus = new List<LocalStatusModel>();
											}
											else
											{
												_LocalStatus.RemoveAll(ColumnFilterCache.Instance.MatchColumnName11);
											}
											_LocalStatus.AddRange(_NewStatus);
										}
										else if (_LocalStatus != null)
										{
											_LocalStatus.RemoveAll(ColumnFilterCache.Instance.MatchColumnName12);
										}
										if (_LocalStatus == null || _LocalStatus.Count == 0)
										{
											_Data.LocalStatus = "";
										}
										else
										{
											_Data.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
										}
										if (_Data.Tag == ETagType.Default)
										{
											_Data.Tag = ETagType.Update;
										}
										if (_NeedRepeat || aData.NeedBackup)
										{
											_ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
										}
										//更新数据语句赋参数
										if (aData.NeedBackup)
										{
											shortGuidesDal.SetParameter(_SaveComm, _Data);
											shortGuidesDal.ExecuteNonQuery(_SaveComm);
										}
										else
										{
											shortGuidesDal.SetParameter(_SaveComm, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, _Data.UUID);
											shortGuidesDal.SetParameter(_SaveComm, _Data, _UpdateColumns.ToArray());
											shortGuidesDal.ExecuteNonQuery(_SaveComm);
											// Update path only: when tag checking is on, the row
											// is marked for revalidation after the column update.
											if (EditorConfig.IgnoreTagCheck == 0)
											{
												//数据更新过后需要将标识改为需要校验
												shortGuidesDal.SetParameter(_DefaultTagComm, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, _Data.UUID);
												shortGuidesDal.ExecuteNonQuery(_DefaultTagComm);
											}
										}
										if (aData.NeedBackup)
										{
											_GridAgent.Add(EDataType.ShortGuides, _Data.GroupUUID, _Data.UUID);
										}
										//添加到文件树内存
										_TreeStatus.Add(EDataType.ShortGuides, _Data.GroupUUID);
										//整体任务线程汇报进度
										MyTools.CountIncrement(ref _TaskCurrentCount);
										aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
										MyTools.CountIncrement(ref _EditResult.SuccessCount);
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// A failure clears _TaskResult and logs the exception; rows already written
					// stay written.
					LogContext.GetLogger().Print.Error(ex);
					//标记错误
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// XML词条通用批量修改子任务
		/// </summary>
		private sealed partial class UpdateShortGuidesContext
		{
			public TaskCommand aComm;
			public WordCommonEditModel aData;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public AdvEditResult _EditResult;
			/// <summary>
			/// Same shared state layout as the other contexts; its worker method is declared in
			/// another part of this partial class.
			/// </summary>
			public bool _TaskResult;
			public List<string> _UpdateColumns;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			public bool _NeedRepeat;
			public DateTime _UpdateTime;
			public ConcurrentDictionary<long, long> _ParentDic;
		}
	}
}
