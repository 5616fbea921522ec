/*
 * Runs batch jobs over SeniorNavigationSupremacy rows. Two methods re-check existing rows and
 * rewrite their local error status, tag and update time. One inserts a copy of a template row
 * under each chosen group. One reverses rows by deleting or restoring them. Each method passes its
 * UUID list to DbGo.TaskControl, which calls a lambda once per batch. The lambda builds its
 * commands on the shared DBHelper connection and reads rows through a DbDataReader. A captured
 * _TaskResult flag and aCommand.IsCancel make later batches return at once. A shared counter
 * passed by ref to MyTools.CountIncrement drives progress reports, and every group touched is
 * recorded in TreeEditStatusFactory.
 */
using System;
using Pro.Common;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using Editor.Domain.SQL.Enum;
using System.Linq;
using System.Collections.Concurrent;


namespace Editor.BLL.EditorDB
{
	public partial class BSeniorNavigationSupremacy
	{
		/// <summary>
		/// Rows that fail CheckValid are counted and skipped. Rows that pass have their ToValid
		/// results merged into LocalStatus, and their Tag and LastUpdateTime are set before the
		/// update runs. Exceptions are logged and only set the local flag, so the caller gets no
		/// success value.
		/// </summary>
		public void UpdateVersionData(TaskCommand aCommand, DBKey aKey, List<long> aTaskUuid, Editor.BLL.Factory.DBHelper _DBHelper, TreeEditStatusFactory _TreeStatus)
		{
			bool _TaskResult = true;
			// Indices 8 and 10 are requested only when _TaskCheckColumn contains "MyName" or
			// "TargetUrl". Otherwise column 0 is requested in their place. ReaderToModel fills
			// aData only from the columns listed here.
			SqlColumn[] _SelectColumn = new SqlColumn[] { _Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 0, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 1, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 2, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 3, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 4, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 5, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 6, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 7, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, _TaskCheckColumn.Contains("MyName") ? 8 : 0, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 9, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, _TaskCheckColumn.Contains("TargetUrl") ? 10 : 0, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 15, true) };
			// These names serve two purposes: they pick the columns written by the update command,
			// and they pick which stored LocalStatus entries are dropped before the new results
			// are added.
			string[] _UpdateColumn = new string[] { "LocalStatus", "DefaultUrl", "LastUpdateTime", "Tag" };
			// Read once before any batch, so every row with an empty TargetUrl gets the same
			// value.
			string _DefaultUrl = _Server.Do.AppConfig.DefaultUrl;

			List<string> _ValidColumns = ValidClass.GetSeniorNavigationSupremacyValidColumns(aCommand.GuId);
			// The empty _Para string is passed unchanged to the three-argument CheckValid
			// overload.
			string _Para = "";
			int _TaskCurrentCount = 0;
			int _TaskTotalCount = aTaskUuid.Count;
			// One timestamp is taken before batching, so every row updated in this run gets the
			// same LastUpdateTime.
			DateTime _UpdateTime = DateTime.Now;
			// TaskControl splits aTaskUuid into batches of
			// ReportProcess.UpdateVersionDataBatchSize and passes each batch to the lambda as
			// taskUuid.
			DbGo.TaskControl(aTaskUuid, ReportProcess.UpdateVersionDataBatchSize, (taskUuid) =>
			{
				try
				{
					// Cancel and the error flag are checked only when a batch starts; a batch that
					// has started reads all of its rows.
					if (aCommand.IsCancel) return;
					if (!_TaskResult) return;
					List<SqlWhere> _Where = new List<SqlWhere>();
					SqlWhere _WhereUuid = _Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
					_Where.Add(_WhereUuid);
					// The three commands are built once per batch and reused for every row, with
					// only their parameters reset.
					using (DbCommand _SelectComm = _Dal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumn))
					using (DbCommand _UpdateComm = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
					using (DbCommand _TagComm = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
					{
						using (DbDataReader _Reader = ((IBasic)_Dal).ExecuteReader(_SelectComm))
						{
							// A null reader is treated as a batch with no rows.
							if (_Reader != null)
							{
								while (_Reader.Read())
								{
									MSeniorNavigationSupremacy aData = new MSeniorNavigationSupremacy();
									ReaderToModel(_Reader, aData, _SelectColumn);
									// The default URL is filled in before validation, so
									// CheckValid and ToValid both see a non-empty TargetUrl.
									if (string.IsNullOrEmpty(aData.TargetUrl))
									{
										aData.TargetUrl = _DefaultUrl;
									}
									// Skipped rows still count toward progress, so
									// _TaskCurrentCount can reach _TaskTotalCount.
									if (!CheckValid(aData, _ValidColumns, _Para))
									{
										MyTools.CountIncrement(ref _TaskCurrentCount);
										aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
										continue;
									}
									// Each ValidResult becomes a LocalStatusModel that keeps only
									// its column name and error code.
									List<Editor.Domain.Error.ValidResult> _ValidResults = ToValid(aKey, aData, _ValidColumns);
									List<LocalStatusModel> _OldStatuss = null;
									if (_ValidResults != null && _ValidResults.Count > 0)
									{
										_OldStatuss = new List<LocalStatusModel>();
										foreach (Editor.Domain.Error.ValidResult r in _ValidResults)
										{
											LocalStatusModel m = new LocalStatusModel();
											m.ColumnName = r.ColumnName;
											m.ErrorCode = r.ErrorCode;
											_OldStatuss.Add(m);
										}
									}
									// Stored entries whose ColumnName is in _UpdateColumn are
									// removed, and the new results are appended; entries for other
									// columns are kept. For example, stored [Tag, MyName] plus a
									// new DefaultUrl result gives [MyName, DefaultUrl].
									List<LocalStatusModel> _NewStatuss = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);
									if (_OldStatuss != null && _OldStatuss.Count > 0)
									{
										if (_NewStatuss == null) { _NewStatuss = new List<LocalStatusModel>(); }
										else { _NewStatuss.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName)); }
										_NewStatuss.AddRange(_OldStatuss);
									}
									else if (_NewStatuss != null) { _NewStatuss.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName)); }
									// An empty or null list is stored as an empty string, not as a
									// serialized empty array.
									if (_NewStatuss == null || _NewStatuss.Count == 0) { aData.LocalStatus = ""; }
									else { aData.LocalStatus = JsonHelper.SerializeObject(_NewStatuss); }
									// Only Default becomes Update; Add or any other tag is written
									// back unchanged.
									if (aData.Tag == ETagType.Default)//此时修改
									{
										aData.Tag = ETagType.Update;
									}
									aData.LastUpdateTime = _UpdateTime;
									((IBasic)_Dal).SetParameter(_UpdateComm, "UUID", aData.UUID);
									_Dal.SetParameter(_UpdateComm, aData, _UpdateColumn.ToArray());
									((IBasic)_Dal).ExecuteNonQuery(_UpdateComm);

									// The default-tag command runs for each updated row only when
									// EditorConfig.IgnoreTagCheck is 0.
									if (EditorConfig.IgnoreTagCheck == 0)
									{
										((IBasic)_Dal).SetParameter(_TagComm, "UUID", aData.UUID);
										((IBasic)_Dal).ExecuteNonQuery(_TagComm);
									}
									// The owning group is recorded for every row written,
									// including repeated groups.
									_TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aData.GroupUUID);

									MyTools.CountIncrement(ref _TaskCurrentCount);
									aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
								}
							}
						}
					}
				}
				catch (Exception E1)
				{
					// Rows already updated in this batch stay written; the false flag only makes
					// later batches return early.
					_MyLog4Log.Error("CheckGrid", E1);
					_TaskResult = false;
					return;
				}
			});
		}

		/// <summary>
		/// Works like UpdateVersionData, with these differences. It selects column 16 instead of 9
		/// and 10. It does not fill a default TargetUrl. It calls the two-argument CheckValid. It
		/// does not write DefaultUrl.
		/// </summary>
		public void UpdateTvPathVersionData(TaskCommand aCommand, DBKey aKey, List<long> aTaskUuid, Editor.BLL.Factory.DBHelper _DBHelper, TreeEditStatusFactory _TreeStatus)
		{
			bool _TaskResult = true;
			SqlColumn[] _SelectColumn = new SqlColumn[] { _Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 0, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 1, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 2, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 3, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 4, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 5, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 6, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 7, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, _TaskCheckColumn.Contains("MyName") ? 8 : 0, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 16, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 15, true) };
			// DefaultUrl is absent here, so stored LocalStatus entries for DefaultUrl survive the
			// merge below.
			string[] _UpdateColumn = new string[] { "LocalStatus", "LastUpdateTime", "Tag" };


			List<string> _ValidColumns = ValidClass.GetSeniorNavigationSupremacyValidColumns(aCommand.GuId);
			int _TaskCurrentCount = 0;
			int _TaskTotalCount = aTaskUuid.Count;
			DateTime _UpdateTime = DateTime.Now;
			DbGo.TaskControl(aTaskUuid, ReportProcess.UpdateVersionDataBatchSize, (taskUuid) =>
			{
				try
				{
					if (aCommand.IsCancel) return;
					if (!_TaskResult) return;
					List<SqlWhere> _Where = new List<SqlWhere>();
					SqlWhere _WhereUuid = _Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
					_Where.Add(_WhereUuid);
					using (DbCommand _SelectComm = _Dal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumn))
					using (DbCommand _UpdateComm = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
					using (DbCommand _TagComm = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
					{
						using (DbDataReader _Reader = ((IBasic)_Dal).ExecuteReader(_SelectComm))
						{
							if (_Reader != null)
							{
								while (_Reader.Read())
								{
									MSeniorNavigationSupremacy aData = new MSeniorNavigationSupremacy();
									ReaderToModel(_Reader, aData, _SelectColumn);
									if (!CheckValid(aData, _ValidColumns))
									{
										MyTools.CountIncrement(ref _TaskCurrentCount);
										aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
										continue;
									}
									List<Editor.Domain.Error.ValidResult> _ValidResults = ToValid(aKey, aData, _ValidColumns);
									List<LocalStatusModel> _OldStatuss = null;
									if (_ValidResults != null && _ValidResults.Count > 0)
									{
										_OldStatuss = new List<LocalStatusModel>();
										foreach (Editor.Domain.Error.ValidResult r in _ValidResults)
										{
											LocalStatusModel m = new LocalStatusModel();
											m.ColumnName = r.ColumnName;
											m.ErrorCode = r.ErrorCode;
											_OldStatuss.Add(m);
										}
									}
									// Same merge as in UpdateVersionData, but entries are removed
									// only for LocalStatus, LastUpdateTime and Tag.
									List<LocalStatusModel> _NewStatuss = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);
									if (_OldStatuss != null && _OldStatuss.Count > 0)
									{
										if (_NewStatuss == null) { _NewStatuss = new List<LocalStatusModel>(); }
										else { _NewStatuss.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName)); }
										_NewStatuss.AddRange(_OldStatuss);
									}
									else if (_NewStatuss != null) { _NewStatuss.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName)); }
									if (_NewStatuss == null || _NewStatuss.Count == 0) { aData.LocalStatus = ""; }
									else { aData.LocalStatus = JsonHelper.SerializeObject(_NewStatuss); }
									if (aData.Tag == ETagType.Default)//此时修改
									{
										aData.Tag = ETagType.Update;
									}
									aData.LastUpdateTime = _UpdateTime;
									((IBasic)_Dal).SetParameter(_UpdateComm, "UUID", aData.UUID);
									_Dal.SetParameter(_UpdateComm, aData, _UpdateColumn.ToArray());
									((IBasic)_Dal).ExecuteNonQuery(_UpdateComm);

									if (EditorConfig.IgnoreTagCheck == 0)
									{
										((IBasic)_Dal).SetParameter(_TagComm, "UUID", aData.UUID);
										((IBasic)_Dal).ExecuteNonQuery(_TagComm);
									}
									_TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aData.GroupUUID);

									MyTools.CountIncrement(ref _TaskCurrentCount);
									aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
								}
							}
						}
					}
				}
				catch (Exception E1)
				{
					_MyLog4Log.Error("CheckGrid", E1);
					_TaskResult = false;
					return;
				}
			});
		}

		/// <summary>
		/// Reads the group rows named in _GroupFilter._TaskUuid and inserts one copy of aData for
		/// each group found. Each copy has that group's and plan's IDs, ID 0 and a new UUID.
		/// Returns false if any batch threw.
		/// </summary>
		public bool GenerateGridData(TaskCommand aComm, Editor.BLL.Factory.DBHelper _DBHelper, CMainParameter _PlanFilter, CMainParameter _GroupFilter, MSeniorNavigationSupremacy aData, Editor.Domain.Common.DBKey aKey, Editor.BLL.Factory.GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
		{
			bool _TaskResult = true;
			// Group columns 0 and 1, plus PlanID and PlanUUID by name, which the loop below reads
			// from the reader.
			SqlColumn[] _ParentSelectColumns = new SqlColumn[] { _Dal.GetColumn(EEnumDataType.Group, 0, true),
							_Dal.GetColumn(EEnumDataType.Group, 1, true),
							new SqlColumn { TableName = JW_Group.TableName, ColumnName = PropertyRegion._Group.PlanID.Name },
							new SqlColumn { TableName = JW_Group.TableName, ColumnName = PropertyRegion._Group.PlanUUID.Name } };
			int _TaskCurrentCount = 0;
			// The progress total is the number of group UUIDs, or 0 when the list is null or
			// empty.
			int _TaskTotalCount = (_GroupFilter._TaskUuid != null && _GroupFilter._TaskUuid.Count != 0) ? _GroupFilter._TaskUuid.Count : 0;
			// With no group UUIDs, nothing is inserted and the method returns true.
			if (_GroupFilter._TaskUuid != null && _GroupFilter._TaskUuid.Count != 0)
			{
				DbGo.TaskControl(_GroupFilter._TaskUuid, ReportProcess.GridCheckBatchSize, (taskUuid) =>
				{
					try
					{
						if (!_TaskResult) return;
						if (aComm.IsCancel) return;
						List<SqlWhere> _WhereParent = new List<SqlWhere>();
						SqlWhere _WhereParentUuid = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
						_WhereParent.Add(_WhereParentUuid);
						// One insert command per batch, rebound for every group row read.
						using (DbCommand _InsertComm = _Dal.GetInsertCommand(_DBHelper.Conn))
						{
							BGroup.GetDataReader(_DBHelper.Conn, _WhereParent, null, null, (_Reader) =>
							{
								if (_Reader != null)
								{
									while (_Reader.Read())
									{
										// These checks run on every row; return leaves only the
										// reader callback, and the batch ends.
										if (!_TaskResult) return;
										if (aComm.IsCancel) return;
										MSeniorNavigationSupremacy aTData = new MSeniorNavigationSupremacy();
										// BaseCopy takes the template's values first, so the
										// group, plan, ID and UUID assignments below override
										// them.
										aTData.BaseCopy(aData);
										aTData.GroupID = MyConvert.ToLong(_Reader[PropertyRegion._Group.ID.Name]);
										aTData.GroupUUID = MyConvert.ToLong(_Reader[PropertyRegion._Group.UUID.Name]);
										aTData.PlanID = MyConvert.ToLong(_Reader[PropertyRegion._Group.PlanID.Name]);
										aTData.PlanUUID = MyConvert.ToLong(_Reader[PropertyRegion._Group.PlanUUID.Name]);
										aTData.ID = 0;
										aTData.UUID = GuidFactory.GetGuid(aKey);
										_Dal.SetParameter(_InsertComm, aTData);
										((IBasic)_Dal).ExecuteNonQuery(_InsertComm);
										// Registers the new row's UUID under its group in the grid
										// index.
										_GridAgent.Add(EDataType.SeniorNavigationSupremacy, aTData.GroupUUID, aTData.UUID);
										_TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aTData.GroupUUID);
										MyTools.CountIncrement(ref _TaskCurrentCount);
										aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
									}
								}
							}, _ParentSelectColumns.ToArray());
						}
					}
					catch (Exception E1)
					{
						// Logs the exception and clears the flag, which later batches see and
						// which is returned.
						_MyLog4Log.Error(E1);
						_TaskResult = false;
					}
				});
			}
			// Also true after a cancel, since cancelling does not touch _TaskResult.
			return _TaskResult;
		}

		/// <summary>
		/// 删除高级导航
		/// </summary>
		public bool DeleteBySeniorNavigationSupremacy(TaskCommand aComm, DBHelper _DBHelper, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, ref List<long> aOldUuid)
		{
			// Rows tagged Add are removed from the grid index and deleted. Rows with any other tag
			// get the restore command. Every processed group is recorded, and the method returns
			// false if a batch threw.
			bool _TaskResult = true;
			// Only columns 0, 3, 12 and 13 are read, which must include the UUID, Tag and
			// GroupUUID used below.
			SqlColumn[] _SelectColumns = new SqlColumn[] { _Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 0, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 3, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 12, true),
							_Dal.GetColumn(EEnumDataType.SeniorNavigationSupremacy, 13, true)
						};
			// A concurrent dictionary keyed by group UUID, so each group appears once however many
			// of its rows are processed.
			ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
			int _TaskCurrentCount = 0;
			int _TaskTotalCount = aOldUuid.Count;
			DbGo.TaskControl(aOldUuid, ReportProcess.GridCheckBatchSize, (taskUuid) =>
			{
				try
				{
					if (!_TaskResult) return;
					if (aComm.IsCancel) return;
					List<SqlWhere> _Where = new List<SqlWhere>();
					SqlWhere _WhereUuid = _Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
					_Where.Add(_WhereUuid);
					using (DbCommand _SelectComm = _Dal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
					using (DbCommand _RestoreComm = _Dal.GetRestoreCommand(_DBHelper.Conn, 0))
					using (DbCommand _DeleteComm = _Dal.GetDeleteCommand(_DBHelper.Conn, 0))
					using (DbDataReader _Reader = ((IBasic)_Dal).ExecuteReader(_SelectComm))
					{
						if (_Reader != null)
						{
							while (_Reader.Read())
							{
								if (!_TaskResult) return;
								if (aComm.IsCancel) return;
								MSeniorNavigationSupremacy aData = new MSeniorNavigationSupremacy();
								ReaderToModel(_Reader, aData, _SelectColumns);
								// The branch depends only on Tag: ETagType.Add leads to deletion,
								// and every other value leads to restore.
								if (aData.Tag == ETagType.Add)
								{
									_GridAgent.Delete(EDataType.SeniorNavigationSupremacy, aData.UUID);
									((IBasic)_Dal).SetParameter(_DeleteComm, "UUID", aData.UUID);
									((IBasic)_Dal).ExecuteNonQuery(_DeleteComm);
								}
								else
								{
									((IBasic)_Dal).SetParameter(_RestoreComm, "UUID", aData.UUID);
									((IBasic)_Dal).ExecuteNonQuery(_RestoreComm);
								}
								// Writing the same key again overwrites it, so duplicate groups do
								// not add entries.
								_ParentDic[aData.GroupUUID] = aData.GroupUUID;
								_TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aData.GroupUUID);
								MyTools.CountIncrement(ref _TaskCurrentCount);
								aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
							}
						}
					}
				}
				catch (Exception E1)
				{
					_MyLog4Log.Error(E1);
					_TaskResult = false;
				}
			});
			// True unless a batch threw; cancellation leaves it true.
			return _TaskResult;
		}
	}
}
