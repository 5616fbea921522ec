/*
 * Worker methods over short guide rows, each driven by the state object it belongs to.
 * InsertGuides creates one guide per group row read from a reader. The others select guides by a
 * list of UUIDs and then restore them, delete them, or copy them under new UUIDs before removing
 * the source. Each loop checks the shared _TaskResult flag and aComm.IsCancel before every row.
 * Each loop also records every touched group in the grid index or tree edit status and reports
 * progress through _TaskCurrentCount against _TaskTotalCount. In the try-wrapped workers, an
 * exception is logged and clears _TaskResult, so later calls on the same state return at once.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
		private sealed partial class InsertCommandHolder
		{
			/// <summary>
			/// Builds one guide per row of the reader. Each guide starts from InsertState.aData via
			/// BaseCopy, then takes the row's group and plan IDs and UUIDs, and is written with the
			/// shared _InsertComm. A null reader inserts nothing. Unlike the other workers,
			/// exceptions are not caught here: they reach the caller, and _TaskResult is left
			/// unchanged.
			/// </summary>
			internal void InsertGuides(DbDataReader _Reader)
			{
				if (_Reader != null)
				{
					while (_Reader.Read())
					{
						// Checked per row, so a failure or cancel stops the loop part-way, and
						// rows already inserted remain.
						if (!InsertState._TaskResult)
							return;
						if (InsertState.aComm.IsCancel)
							return;

						MShortGuides _AddModel = new MShortGuides();
						_AddModel.BaseCopy(InsertState.aData);
						_AddModel.GroupID = MyConvert.ToLong(_Reader[Editor.Domain.EditorDB.TableColumn.CGroup.ID]);
						_AddModel.GroupUUID = MyConvert.ToLong(_Reader[Editor.Domain.EditorDB.TableColumn.CGroup.UUID]);
						_AddModel.PlanID = MyConvert.ToLong(_Reader[Editor.Domain.EditorDB.TableColumn.CGroup.PlanID]);
						_AddModel.PlanUUID = MyConvert.ToLong(_Reader[Editor.Domain.EditorDB.TableColumn.CGroup.PlanUUID]);
						// ID is reset after BaseCopy so the copied ID does not carry over. The
						// UUID is generated per row, so each group gets its own distinct guide.
						_AddModel.ID = 0;
						_AddModel.UUID = GuidFactory.GetGuid(InsertState.aKey);
						shortGuidesDal.SetParameter(_InsertComm, _AddModel);
						shortGuidesDal.ExecuteNonQuery(_InsertComm);
						// The new guide is indexed under its group's UUID, and that group is
						// marked in the tree edit status.
						InsertState._GridAgent.Add(EDataType.ShortGuides, _AddModel.GroupUUID, _AddModel.UUID);
						InsertState._TreeStatus.Add(EDataType.ShortGuides, _AddModel.GroupUUID);
						// The shared counter is incremented by reference and reported against the
						// total after each inserted row.
						MyTools.CountIncrement(ref InsertState._TaskCurrentCount);
						InsertState.aComm.ReportValue(InsertState._TaskCurrentCount, InsertState._TaskTotalCount);
					}
				}
			}
		}

		/// <summary>
		/// State for SyncGuides. The _TaskResult flag, the counters and _ParentDic are read and
		/// written by the worker.
		/// </summary>
		private sealed class RestoreContext
		{
			public TaskCommand aComm;
			public DBHelper _DBHelper;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public bool _TaskResult;
			public SqlColumn[] _SelectColumns;
			public ConcurrentDictionary<long, long> _ParentDic;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;

			/// <summary>
			/// Selects the guides whose UUID is in taskUuid, reading only _SelectColumns. A row
			/// tagged Add is removed from the grid index and deleted. Any other row is passed to
			/// the restore command. For example, with taskUuid {10, 11}, where 10 is tagged Add and
			/// 11 is not, 10 is deleted and 11 is restored.
			/// </summary>
			internal void SyncGuides(List<long> taskUuid)
			{
				try
				{
					if (!_TaskResult)
						return;
					if (aComm.IsCancel)
						return;

					// Each command is built once, with a placeholder of 0, and reused for every
					// row with the row's UUID set as a parameter. The reader is the innermost
					// using, so it is disposed before the commands.
					using (DbCommand _SelectCommand = shortGuidesDal.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere>() { shortGuidesDal.GetWhereContain(ESqlConnectionSign.None, nameof(JW_ShortGuides.UUID), taskUuid) }, null, null, _SelectColumns))
					{
						using (DbCommand _RestoreCommand = shortGuidesDal.GetRestoreCommand(_DBHelper.Conn, 0))
						{
							using (DbCommand _DeleteCommand = shortGuidesDal.GetDeleteCommand(_DBHelper.Conn, 0))
							{
								using (DbDataReader _Reader = shortGuidesDal.ExecuteReader(_SelectCommand))
								{
									if (_Reader != null)
									{
										while (_Reader.Read())
										{
											if (!_TaskResult)
												return;
											if (aComm.IsCancel)
												return;

											MShortGuides _Model = new MShortGuides();
											ReaderToModel(_Reader, _Model, _SelectColumns);
											if (_Model.Tag == ETagType.Add)
											{
												_GridAgent.Delete(EDataType.ShortGuides, _Model.UUID);
												shortGuidesDal.SetParameter(_DeleteCommand, nameof(JW_ShortGuides.UUID), _Model.UUID);
												shortGuidesDal.ExecuteNonQuery(_DeleteCommand);
											}
											else
											{
												shortGuidesDal.SetParameter(_RestoreCommand, nameof(JW_ShortGuides.UUID), _Model.UUID);
												shortGuidesDal.ExecuteNonQuery(_RestoreCommand);
											}
											// _ParentDic is used as a set: key and value are both
											// the group UUID. Guides from the same group collapse
											// into one entry, because the indexer overwrites.
											_ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
											_TreeStatus.Add(EDataType.ShortGuides, _Model.GroupUUID);
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
										}
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Rows handled before the exception are not undone here. Only the flag records
					// the failure.
					LogContext.GetLogger().Print.Error(ex);
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// State for UpdateOrDeleteGuides. _UpdateColumns limits which columns the soft-delete
		/// update writes.
		/// </summary>
		private sealed class DeleteContext
		{
			public TaskCommand aComm;
			public DBHelper _DBHelper;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public bool _TaskResult;
			public SqlColumn[] _SelectColumns;
			public string[] _UpdateColumns;
			public ConcurrentDictionary<long, long> _ParentDic;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;

			/// <summary>
			/// Hard-deletes the selected guides tagged Add. Every other selected guide is
			/// soft-deleted: its Tag becomes Delete, its LastUpdateTime becomes the current time,
			/// and only _UpdateColumns are written back.
			/// </summary>
			internal void UpdateOrDeleteGuides(List<long> taskUuid)
			{
				try
				{
					if (!_TaskResult)
						return;
					if (aComm.IsCancel)
						return;

					using (DbCommand _SelectCommand = shortGuidesDal.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere>() { shortGuidesDal.GetWhereContain(ESqlConnectionSign.None, nameof(JW_ShortGuides.UUID), taskUuid) }, null, null, _SelectColumns))
					{
						using (DbCommand _UpdateCommand = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
						{
							using (DbCommand _DeleteCommand = shortGuidesDal.GetDeleteCommand(_DBHelper.Conn, 0))
							{
								using (DbDataReader _Reader = shortGuidesDal.ExecuteReader(_SelectCommand))
								{
									if (_Reader != null)
									{
										while (_Reader.Read())
										{
											if (!_TaskResult)
												return;
											if (aComm.IsCancel)
												return;

											MShortGuides _Model = new MShortGuides();
											ReaderToModel(_Reader, _Model, _SelectColumns);

											if (_Model.Tag == ETagType.Add)
											{
												_GridAgent.Delete(EDataType.ShortGuides, _Model.UUID);
												shortGuidesDal.SetParameter(_DeleteCommand, nameof(JW_ShortGuides.UUID), _Model.UUID);
												shortGuidesDal.ExecuteNonQuery(_DeleteCommand);
											}
											else
											{
												_Model.Tag = ETagType.Delete;
												_Model.LastUpdateTime = DateTime.Now;
												// The UUID parameter picks the target row. The next
												// call fills the _UpdateColumns values from the
												// modified model.
												shortGuidesDal.SetParameter(_UpdateCommand, nameof(JW_ShortGuides.UUID), _Model.UUID);
												shortGuidesDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
												shortGuidesDal.ExecuteNonQuery(_UpdateCommand);
											}
											_ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
											_TreeStatus.Add(EDataType.ShortGuides, _Model.GroupUUID);
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
										}
									}
								}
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
		/// State for MoveGuides. Unlike the other states it has no _ParentDic, and MoveGuides
		/// records groups only in the tree edit status.
		/// </summary>
		private sealed class DeleteReAddState
		{
			public TaskCommand aComm;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public bool _TaskResult;
			public SqlColumn[] _SelectColumns;
			public string[] _UpdateColumns;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;

			/// <summary>
			/// Each selected guide is first copied under a new UUID, keeping its own plan and
			/// group, and the copy is added to the grid index. The source row is then removed:
			/// deleted if tagged Add, otherwise tagged Delete. For example, guide 10 in group 5
			/// yields a copy 77 in group 5, and 10 is then deleted or tagged Delete.
			/// </summary>
			internal void MoveGuides(List<long> taskUuid)
			{
				try
				{
					if (!_TaskResult)
						return;
					if (aComm.IsCancel)
						return;

					using (DbCommand _SelectCommand = shortGuidesDal.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere>() { shortGuidesDal.GetWhereContain(ESqlConnectionSign.None, nameof(JW_ShortGuides.UUID), taskUuid) }, null, null, _SelectColumns))
					{
						using (DbCommand _UpdateCommand = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
						{
							using (DbCommand _DeleteCommand = shortGuidesDal.GetDeleteCommand(_DBHelper.Conn, 0))
							{
								using (DbDataReader _Reader = shortGuidesDal.ExecuteReader(_SelectCommand))
								{
									if (_Reader != null)
									{
										while (_Reader.Read())
										{
											if (!_TaskResult)
												return;
											if (aComm.IsCancel)
												return;

											MShortGuides _Model = new MShortGuides();
											ReaderToModel(_Reader, _Model, _SelectColumns);

											long _NewUUID = GuidFactory.GetGuid(aKey);
											// The copy is executed before the source row is
											// deleted or tagged, so the source still exists when
											// it is copied.
											DbCommand _ResetTreeUuid = shortGuidesDal.GetCopyCommand(_DBHelper.Conn, _Model.UUID, _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, _NewUUID);
											shortGuidesDal.ExecuteNonQuery(_ResetTreeUuid);
											_GridAgent.Add(EDataType.ShortGuides, _Model.GroupUUID, _NewUUID);

											if (_Model.Tag == ETagType.Add)
											{
												_GridAgent.Delete(EDataType.ShortGuides, _Model.UUID);
												shortGuidesDal.SetParameter(_DeleteCommand, nameof(JW_ShortGuides.UUID), _Model.UUID);
												shortGuidesDal.ExecuteNonQuery(_DeleteCommand);
											}
											else
											{
												_Model.Tag = ETagType.Delete;
												_Model.LastUpdateTime = DateTime.Now;
												shortGuidesDal.SetParameter(_UpdateCommand, nameof(JW_ShortGuides.UUID), _Model.UUID);
												shortGuidesDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
												shortGuidesDal.ExecuteNonQuery(_UpdateCommand);
											}
											_TreeStatus.Add(EDataType.ShortGuides, _Model.GroupUUID);
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
										}
									}
								}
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
		/// State shared with CopyGuidesToGroupWorker. aKey supplies new UUIDs, and _ParentDic
		/// collects the groups touched.
		/// </summary>
		private sealed class CopyGuidesState
		{
			public TaskCommand aComm;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public bool _TaskResult;
			public SqlColumn[] _SelectColumns;
			public string[] _UpdateColumns;
			public ConcurrentDictionary<long, long> _ParentDic;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
		}

		/// <summary>
		/// Holds the target group separately from the shared state, which CopyGuidesToGroup reads
		/// and updates.
		/// </summary>
		private sealed class CopyGuidesToGroupWorker
		{
			public MGroup _ParentGroup;
			public CopyGuidesState CopyState;

			/// <summary>
			/// Copies each selected guide into _ParentGroup, taking that group's plan and IDs and a
			/// new UUID. The source is then removed in the same way as in MoveGuides. For example,
			/// guide 10 in group 5, copied to group 8, yields a new guide in group 8, and both 5
			/// and 8 end up in _ParentDic and the tree edit status.
			/// </summary>
			internal void CopyGuidesToGroup(List<long> taskUuid)
			{
				try
				{
					if (!CopyState._TaskResult)
						return;
					if (CopyState.aComm.IsCancel)
						return;

					using (DbCommand _SelectCommand = shortGuidesDal.GetSelectCommand(CopyState._DBHelper.Conn, new List<SqlWhere>() { shortGuidesDal.GetWhereContain(ESqlConnectionSign.None, nameof(JW_ShortGuides.UUID), taskUuid) }, null, null, CopyState._SelectColumns))
					{
						using (DbCommand _UpdateComm = shortGuidesDal.GetUpdateCommand(CopyState._DBHelper.Conn, 0, CopyState._UpdateColumns))
						{
							using (DbCommand _DeleteCommand = shortGuidesDal.GetDeleteCommand(CopyState._DBHelper.Conn, 0))
							{
								using (DbDataReader _Reader = shortGuidesDal.ExecuteReader(_SelectCommand))
								{
									if (_Reader != null)
									{
										while (_Reader.Read())
										{
											if (!CopyState._TaskResult)
												return;
											if (CopyState.aComm.IsCancel)
												return;

											MShortGuides _Model = new MShortGuides();
											ReaderToModel(_Reader, _Model, CopyState._SelectColumns);

											long _NewUUID = GuidFactory.GetGuid(CopyState.aKey);
											DbCommand _CopyCommand = shortGuidesDal.GetCopyCommand(CopyState._DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewUUID);
											shortGuidesDal.ExecuteNonQuery(_CopyCommand);
											CopyState._GridAgent.Add(EDataType.ShortGuides, _ParentGroup.UUID, _NewUUID);
											CopyState._TreeStatus.Add(EDataType.ShortGuides, _ParentGroup.UUID);
											// The target group is recorded, mapped to itself.
											CopyState._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
											// The Tag comes from the source row as selected, so
											// the copy above does not affect which branch is
											// taken.
											if (_Model.Tag == ETagType.Add)
											{
												CopyState._GridAgent.Delete(EDataType.ShortGuides, _Model.UUID);
												shortGuidesDal.SetParameter(_DeleteCommand, nameof(JW_ShortGuides.UUID), _Model.UUID);
												shortGuidesDal.ExecuteNonQuery(_DeleteCommand);
											}
											else
											{
												_Model.Tag = ETagType.Delete;
												_Model.LastUpdateTime = DateTime.Now;
												shortGuidesDal.SetParameter(_UpdateComm, nameof(JW_ShortGuides.UUID), _Model.UUID);
												shortGuidesDal.SetParameter(_UpdateComm, _Model, CopyState._UpdateColumns);
												shortGuidesDal.ExecuteNonQuery(_UpdateComm);
											}
											CopyState._TreeStatus.Add(EDataType.ShortGuides, _Model.GroupUUID);
											// The source group is recorded as well as the target,
											// since its guide has just been removed or tagged.
											CopyState._ParentDic[_Model.GroupUUID] = _Model.GroupUUID;

											MyTools.CountIncrement(ref CopyState._TaskCurrentCount);
											CopyState.aComm.ReportValue(CopyState._TaskCurrentCount, CopyState._TaskTotalCount);
										}
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					LogContext.GetLogger().Print.Error(ex);
					CopyState._TaskResult = false;
				}
			}
		}

		/// <summary>
		/// Shared state with no update columns. No worker method is declared on it here.
		/// </summary>
		private sealed class GroupMoveGuidesState
		{
			public DBHelper _DBHelper;
			public TaskCommand aComm;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public SqlColumn[] _SelectColumns;
			public bool _TaskResult;
			public ConcurrentDictionary<long, long> _ParentDic;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
		}

		private sealed partial class CopyWithinPlanGroupState
		{
			/// <summary>
			/// _ParentGroup holds the group, and Context refers to a GroupMoveGuidesState instance.
			/// </summary>
			public MGroup _ParentGroup;
			public GroupMoveGuidesState Context;
		}
	}
}
