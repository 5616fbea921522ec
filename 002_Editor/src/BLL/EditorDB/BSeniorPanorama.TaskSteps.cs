/*
 * These methods carry out the per-row steps of batch operations on senior panorama records.
 * InsertCopyTask copies rows read by the caller; the other four methods select records whose UUIDs
 * are in taskUuid and restore, roll back, re-add or move them. All five share one progress
 * protocol: they stop when the ref flag _TaskResult is false or the TaskCommand is cancelled,
 * increment _TaskCurrentCount after each row and report it against _TaskTotalCount. Besides the
 * table, they keep a grid index (aGridAgent) and a tree edit status (aTreeStatus) in step. The
 * select-based steps catch any exception, log it and clear _TaskResult, so any later step given
 * the same flag returns at once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorPanorama
	{
		/// <summary>
		/// Builds one copy of aData per row of a reader that the caller has already executed. Each
		/// copy takes its group and plan ids from the row, has ID cleared and gets a new UUID from
		/// aKey, and is inserted with the caller's prepared _InsertComm. A null reader does
		/// nothing. There is no try/catch here, so a database error propagates to the caller and
		/// _TaskResult is not cleared.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InsertCopyTask(TaskCommand aComm, MSeniorPanorama aData, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, DbCommand _InsertComm, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount, DbDataReader _Reader)
		{
			if (_Reader != null)
			{
				while (_Reader.Read())
				{
					// Checked per row so that a failure or cancel raised elsewhere during the loop
					// stops the copy before the next insert.
					if (!_TaskResult)
					{
						break;
					}
					if (aComm.IsCancel)
					{
						break;
					}
					// A fresh model per row keeps values from the previous row out of this one.
					// Fields assigned after BaseCopy replace the ones copied from aData.
					MSeniorPanorama mSeniorPanorama = new MSeniorPanorama();
					mSeniorPanorama.BaseCopy(aData);
					((JW_SeniorPanorama)mSeniorPanorama).GroupID = MyConvert.ToLong(_Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902)]);
					((JW_SeniorPanorama)mSeniorPanorama).GroupUUID = MyConvert.ToLong(_Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344)]);
					((JW_SeniorPanorama)mSeniorPanorama).PlanID = MyConvert.ToLong(_Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928)]);
					((JW_SeniorPanorama)mSeniorPanorama).PlanUUID = MyConvert.ToLong(_Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762)]);
					((JW_SeniorPanorama)mSeniorPanorama).ID = 0L;
					((JW_SeniorPanorama)mSeniorPanorama).UUID = GuidFactory.GetGuid(aKey);
					// The same insert command is reused for every row; only its parameter values
					// are reset here.
					BSeniorPanorama.iDao.SetParameter(_InsertComm, (JW_SeniorPanorama)mSeniorPanorama);
					BSeniorPanorama.iDao.ExecuteNonQuery(_InsertComm);
					// The new UUID is added to the grid index under its group, and that group is
					// marked in the tree status.
					aGridAgent.Add(EDataType.SeniorPanorama, ((JW_SeniorPanorama)mSeniorPanorama).GroupUUID, ((JW_SeniorPanorama)mSeniorPanorama).UUID);
					aTreeStatus.Add(EDataType.SeniorPanorama, ((JW_SeniorPanorama)mSeniorPanorama).GroupUUID);
					// _TaskCurrentCount is passed by ref all the way through, so the caller sees
					// the running count, for example 3 of 10 after the third row.
					MyTools.CountIncrement(ref _TaskCurrentCount);
					aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
				}
			}
		}

		/// <summary>
		/// Selects the records whose UUID is in taskUuid, loading the Selects columns. Rows tagged
		/// Add are removed from the grid index and deleted from the table. Every other row goes
		/// through the restore command. The group of each processed row is recorded in _ParentDic
		/// and marked in the tree status.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RestoreTask(TaskCommand aComm, DBHelper aDBHelper, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, SqlColumn[] Selects, ConcurrentDictionary<long, long> _ParentDic, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount, List<long> taskUuid)
		{
			try
			{
				// Returns before any command is built if an earlier step failed or the task was
				// cancelled.
				if (!_TaskResult)
				{
					return;
				}
				if (aComm.IsCancel)
				{
					return;
				}
				List<SqlWhere> list = new List<SqlWhere>();
				// The same column key is used in the filter and as the parameter of the delete,
				// restore and update commands, so each command targets the single record read in
				// that row.
				SqlWhere whereContain = BSeniorPanorama.iDao.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
				list.Add(whereContain);
				using (DbCommand selectCommand = BSeniorPanorama.iDao.GetSelectCommand(aDBHelper.Conn, list, null, null, Selects))
				{
					// The restore and delete commands are built once with a placeholder 0 and get
					// a new UUID parameter for each row.
					using (DbCommand restoreCommand = BSeniorPanorama.iDao.GetRestoreCommand(aDBHelper.Conn, 0L))
					{
						using (DbCommand deleteCommand = BSeniorPanorama.iDao.GetDeleteCommand(aDBHelper.Conn, 0L))
						{
							using (DbDataReader aRd = BSeniorPanorama.iDao.ExecuteReader(selectCommand))
							{
								if (aRd != null)
								{
									while (aRd.Read())
									{
										if (!_TaskResult)
										{
											break;
										}
										if (aComm.IsCancel)
										{
											break;
										}
										MSeniorPanorama mSeniorPanorama = new MSeniorPanorama();
										BSeniorPanorama.ReaderToModel(aRd, mSeniorPanorama, Selects);
										// Add rows are removed outright, from both the grid index
										// and the table. Any other tag is handed to the restore
										// command.
										if (((JW_SeniorPanorama)mSeniorPanorama).Tag == ETagType.Add)
										{
											aGridAgent.Delete(EDataType.SeniorPanorama, ((JW_SeniorPanorama)mSeniorPanorama).UUID);
											BSeniorPanorama.iDao.SetParameter(deleteCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorPanorama)mSeniorPanorama).UUID);
											BSeniorPanorama.iDao.ExecuteNonQuery(deleteCommand);
										}
										else
										{
											BSeniorPanorama.iDao.SetParameter(restoreCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorPanorama)mSeniorPanorama).UUID);
											BSeniorPanorama.iDao.ExecuteNonQuery(restoreCommand);
										}
										// _ParentDic serves as a set of touched groups. Each key
										// maps to itself, and the indexer overwrites, so repeated
										// groups leave one entry.
										_ParentDic[((JW_SeniorPanorama)mSeniorPanorama).GroupUUID] = ((JW_SeniorPanorama)mSeniorPanorama).GroupUUID;
										aTreeStatus.Add(EDataType.SeniorPanorama, ((JW_SeniorPanorama)mSeniorPanorama).GroupUUID);
										MyTools.CountIncrement(ref _TaskCurrentCount);
										aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception, including one from the reader, ends the loop. It is logged rather
				// than rethrown, and the failure reaches the caller only through _TaskResult.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				_TaskResult = false;
			}
		}

		/// <summary>
		/// Like restore, except surviving rows are written back through the update command with Tag
		/// Delete and the current time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RollBackTask(TaskCommand aComm, DBHelper aDBHelper, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, SqlColumn[] Selects, string[] Updates, ConcurrentDictionary<long, long> _ParentDic, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount, List<long> taskUuid)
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
				SqlWhere whereContain = BSeniorPanorama.iDao.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
				list.Add(whereContain);
				using (DbCommand selectCommand = BSeniorPanorama.iDao.GetSelectCommand(aDBHelper.Conn, list, null, null, Selects))
				{
					// The update command writes only the columns named in Updates, built once and
					// rebound for each row.
					using (DbCommand updateCommand = BSeniorPanorama.iDao.GetUpdateCommand(aDBHelper.Conn, 0L, Updates))
					{
						using (DbCommand deleteCommand = BSeniorPanorama.iDao.GetDeleteCommand(aDBHelper.Conn, 0L))
						{
							using (DbDataReader aRd = BSeniorPanorama.iDao.ExecuteReader(selectCommand))
							{
								if (aRd != null)
								{
									while (aRd.Read())
									{
										if (!_TaskResult)
										{
											break;
										}
										if (aComm.IsCancel)
										{
											break;
										}
										MSeniorPanorama mSeniorPanorama = new MSeniorPanorama();
										BSeniorPanorama.ReaderToModel(aRd, mSeniorPanorama, Selects);
										// As in restore, Add rows are deleted; the others are kept
										// and marked as deleted instead of being removed.
										if (((JW_SeniorPanorama)mSeniorPanorama).Tag == ETagType.Add)
										{
											aGridAgent.Delete(EDataType.SeniorPanorama, ((JW_SeniorPanorama)mSeniorPanorama).UUID);
											BSeniorPanorama.iDao.SetParameter(deleteCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorPanorama)mSeniorPanorama).UUID);
											BSeniorPanorama.iDao.ExecuteNonQuery(deleteCommand);
										}
										else
										{
											((JW_SeniorPanorama)mSeniorPanorama).Tag = ETagType.Delete;
											((JW_SeniorPanorama)mSeniorPanorama).LastUpdateTime = DateTime.Now;
											// The UUID parameter selects the row, then the Updates
											// columns are filled from the model. Tag and
											// LastUpdateTime must be set before this call, or the
											// values read from the row would be written back.
											BSeniorPanorama.iDao.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorPanorama)mSeniorPanorama).UUID);
											BSeniorPanorama.iDao.SetParameter(updateCommand, (JW_SeniorPanorama)mSeniorPanorama, Updates);
											BSeniorPanorama.iDao.ExecuteNonQuery(updateCommand);
										}
										_ParentDic[((JW_SeniorPanorama)mSeniorPanorama).GroupUUID] = ((JW_SeniorPanorama)mSeniorPanorama).GroupUUID;
										aTreeStatus.Add(EDataType.SeniorPanorama, ((JW_SeniorPanorama)mSeniorPanorama).GroupUUID);
										MyTools.CountIncrement(ref _TaskCurrentCount);
										aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Logged and turned into a false _TaskResult, the same as in the other
				// select-based steps.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				_TaskResult = false;
			}
		}

		/// <summary>
		/// Adds a fresh copy of each item under its own group and plan, then retires the original:
		/// NEW rows are deleted, others are tagged Delete.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReUseTask(TaskCommand aComm, DBHelper aDBHelper, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, SqlColumn[] Selects, string[] Updates, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount, List<long> taskUuid)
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
				SqlWhere whereContain = BSeniorPanorama.iDao.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
				list.Add(whereContain);
				using (DbCommand selectCommand = BSeniorPanorama.iDao.GetSelectCommand(aDBHelper.Conn, list, null, null, Selects))
				{
					using (DbCommand updateCommand = BSeniorPanorama.iDao.GetUpdateCommand(aDBHelper.Conn, 0L, Updates))
					{
						using (DbCommand deleteCommand = BSeniorPanorama.iDao.GetDeleteCommand(aDBHelper.Conn, 0L))
						{
							using (DbDataReader aRd = BSeniorPanorama.iDao.ExecuteReader(selectCommand))
							{
								if (aRd != null)
								{
									while (aRd.Read())
									{
										if (!_TaskResult)
										{
											break;
										}
										if (aComm.IsCancel)
										{
											break;
										}
										MSeniorPanorama mSeniorPanorama = new MSeniorPanorama();
										BSeniorPanorama.ReaderToModel(aRd, mSeniorPanorama, Selects);
										// One new UUID per source row. It becomes the key of the
										// re-added record and is registered in the grid index
										// under the original group.
										long guid = GuidFactory.GetGuid(aKey);
										// This command receives the original UUID with its plan
										// and group ids plus the new UUID. It is created per row
										// and executed once.
										DbCommand addDeleteCommand = BSeniorPanorama.iDao.GetDeleteReAddCommand(aDBHelper.Conn, ((JW_SeniorPanorama)mSeniorPanorama).UUID, ((JW_SeniorPanorama)mSeniorPanorama).PlanUUID, ((JW_SeniorPanorama)mSeniorPanorama).PlanID, ((JW_SeniorPanorama)mSeniorPanorama).GroupUUID, ((JW_SeniorPanorama)mSeniorPanorama).GroupID, guid);
										BSeniorPanorama.iDao.ExecuteNonQuery(addDeleteCommand);
										aGridAgent.Add(EDataType.SeniorPanorama, ((JW_SeniorPanorama)mSeniorPanorama).GroupUUID, guid);
										// The original is retired only after its copy has been
										// written. The copy is kept even when the original is an
										// Add row and gets deleted.
										if (((JW_SeniorPanorama)mSeniorPanorama).Tag == ETagType.Add)
										{
											aGridAgent.Delete(EDataType.SeniorPanorama, ((JW_SeniorPanorama)mSeniorPanorama).UUID);
											BSeniorPanorama.iDao.SetParameter(deleteCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorPanorama)mSeniorPanorama).UUID);
											BSeniorPanorama.iDao.ExecuteNonQuery(deleteCommand);
										}
										else
										{
											((JW_SeniorPanorama)mSeniorPanorama).Tag = ETagType.Delete;
											((JW_SeniorPanorama)mSeniorPanorama).LastUpdateTime = DateTime.Now;
											BSeniorPanorama.iDao.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorPanorama)mSeniorPanorama).UUID);
											BSeniorPanorama.iDao.SetParameter(updateCommand, (JW_SeniorPanorama)mSeniorPanorama, Updates);
											BSeniorPanorama.iDao.ExecuteNonQuery(updateCommand);
										}
										// ReUseTask takes no parent dictionary, so only the tree
										// status records the group.
										aTreeStatus.Add(EDataType.SeniorPanorama, ((JW_SeniorPanorama)mSeniorPanorama).GroupUUID);
										MyTools.CountIncrement(ref _TaskCurrentCount);
										aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				_TaskResult = false;
			}
		}

		/// <summary>
		/// Copies each selected record into aParentGroup under a new UUID, using the parent group's
		/// plan and group ids. The original is then retired the same way as in ReUseTask: Add rows
		/// are deleted and others are tagged Delete. Both the target group and the source group are
		/// marked in the tree status.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MoveTask(TaskCommand aComm, DBHelper aDBHelper, MGroup aParentGroup, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, SqlColumn[] Selects, string[] Updates, ConcurrentDictionary<long, long> _ParentDic, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount, List<long> taskUuid)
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
				SqlWhere whereContain = BSeniorPanorama.iDao.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
				list.Add(whereContain);
				using (DbCommand selectCommand = BSeniorPanorama.iDao.GetSelectCommand(aDBHelper.Conn, list, null, null, Selects))
				{
					using (DbCommand updateCommand = BSeniorPanorama.iDao.GetUpdateCommand(aDBHelper.Conn, 0L, Updates))
					{
						using (DbCommand deleteCommand = BSeniorPanorama.iDao.GetDeleteCommand(aDBHelper.Conn, 0L))
						{
							using (DbDataReader aRd = BSeniorPanorama.iDao.ExecuteReader(selectCommand))
							{
								if (aRd != null)
								{
									while (aRd.Read())
									{
										if (!_TaskResult)
										{
											break;
										}
										if (aComm.IsCancel)
										{
											break;
										}
										MSeniorPanorama mSeniorPanorama = new MSeniorPanorama();
										BSeniorPanorama.ReaderToModel(aRd, mSeniorPanorama, Selects);
										long guid = GuidFactory.GetGuid(aKey);
										// The target plan and group ids come from aParentGroup,
										// not from the row, which is what places the copy in the
										// new group.
										DbCommand copyCommand = BSeniorPanorama.iDao.GetCopyCommand(aDBHelper.Conn, ((JW_SeniorPanorama)mSeniorPanorama).UUID, ((JW_Group)aParentGroup).PlanUUID, ((JW_Group)aParentGroup).PlanID, ((JW_Group)aParentGroup).UUID, ((JW_Group)aParentGroup).ID, guid);
										BSeniorPanorama.iDao.ExecuteNonQuery(copyCommand);
										aGridAgent.Add(EDataType.SeniorPanorama, ((JW_Group)aParentGroup).UUID, guid);
										// Marks the destination group. The source group is marked
										// further down, after the original has been retired.
										aTreeStatus.Add(EDataType.SeniorPanorama, ((JW_Group)aParentGroup).UUID);
										// Trace for a record in group 5 moved to parent 9: this
										// line sets entry 5 to 9, and the later assignment after
										// the retire step sets entry 5 back to 5.
										_ParentDic[((JW_SeniorPanorama)mSeniorPanorama).GroupUUID] = ((JW_Group)aParentGroup).UUID;
										if (((JW_SeniorPanorama)mSeniorPanorama).Tag == ETagType.Add)
										{
											aGridAgent.Delete(EDataType.SeniorPanorama, ((JW_SeniorPanorama)mSeniorPanorama).UUID);
											BSeniorPanorama.iDao.SetParameter(deleteCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorPanorama)mSeniorPanorama).UUID);
											BSeniorPanorama.iDao.ExecuteNonQuery(deleteCommand);
										}
										else
										{
											((JW_SeniorPanorama)mSeniorPanorama).Tag = ETagType.Delete;
											((JW_SeniorPanorama)mSeniorPanorama).LastUpdateTime = DateTime.Now;
											BSeniorPanorama.iDao.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorPanorama)mSeniorPanorama).UUID);
											BSeniorPanorama.iDao.SetParameter(updateCommand, (JW_SeniorPanorama)mSeniorPanorama, Updates);
											BSeniorPanorama.iDao.ExecuteNonQuery(updateCommand);
										}
										// Marks the source group as edited too, since it has just
										// lost the record.
										aTreeStatus.Add(EDataType.SeniorPanorama, ((JW_SeniorPanorama)mSeniorPanorama).GroupUUID);
										_ParentDic[((JW_SeniorPanorama)mSeniorPanorama).GroupUUID] = ((JW_SeniorPanorama)mSeniorPanorama).GroupUUID;
										// Counts one per moved record, whichever branch retired
										// the original.
										MyTools.CountIncrement(ref _TaskCurrentCount);
										aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Same handling as the other steps: the exception is logged, the flag is cleared,
				// and the caller decides what to do next.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				_TaskResult = false;
			}
		}
	}
}
