/*
 * Restore, delete, delete-and-re-add and paste for SeniorAndroidMultiSupremacy rows. The batch
 * methods (Restore, Delete, DeleteReAdd) open one transaction through DBHelper and split the
 * selected ids into chunks that run in parallel. Each id is handed to a per-item routine, and
 * every chunk shares the same connection, grid index agent and tree status agent. If the task is
 * cancelled or any item fails, the batch rolls back. Otherwise it commits the database first, then
 * the grid index, then the tree status. The Parent* methods work on the rows selected by one
 * column value on a connection the caller supplies, and leave commit or rollback to that caller.
 * Paste dispatches on the edit type.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
namespace Editor.BLL.EditorDB
{
	public partial class BSeniorAndroidMultiSupremacy
	{
		#region ========业务方法========
		/// <summary>
		/// 批量还原策略
		/// </summary>
		/// <param name="aComm">任务状态信息</param>
		/// <param name="aKey">业务表的KEY</param>
		/// <param name="aSelectUuids">选中的数据集合</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
		{
			// The transaction starts before the agents are built, so every parallel chunk below
			// writes through this one connection and transaction.
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			// These agents collect grid index and tree status changes in memory. They are
			// committed only after the database commit succeeds.
			GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				// A cancellation seen before any work returns false without calling Rollback. The
				// finally block still releases the writer.
				if (aComm.IsCancel)
					return false;
				SqlColumn[] _SelectColumns = new SqlColumn[] {
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), TableName = JW_SeniorAndroidMultiSupremacy.TableName } };
				// Used as a set of ids, key equal to value. TryAdd ignores an id that is already
				// present, so a duplicate in aSelectUuids is recorded once.
				ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
				int _TaskTotalCount = aSelectUuids.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				// Each chunk from SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount) runs
				// on its own worker. Inside a chunk, the ids are processed in order.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), _TaskUuids =>
				{
					foreach (long _Uuid in _TaskUuids)
					{
						// The shared flag lets one chunk's failure stop the others at their next
						// item. For example, with two chunks, if an item in the first fails, the
						// second chunk sees _TaskResult false before its next id and stops.
						if (aComm.IsCancel || !_TaskResult)
						{
							_TaskResult = false;
							break;
						}
						// Counts items started across all chunks. Interlocked is used because
						// several chunks increment it at once.
						Interlocked.Increment(ref _TaskCurrentCount);
						// TaskRestore receives the shared connection and agents. Only ids it
						// reports as restored are added to _ParentDic for the check below.
						if (!TaskRestore(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeStatus, _Uuid))
						{
							_TaskResult = false;
							break;
						} else
							_ParentDic.TryAdd(_Uuid, _Uuid);
					}
				});
				//开启校验后才做所属关系校验
				if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
					RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
				// The check below runs inside the open transaction, before the commit or rollback
				// decision, so an exception it throws reaches the catch and rolls back. Even one
				// failed id, or a cancellation at any point, rolls back every id restored so far.
				// With ids 1, 2 and 3 where only 2 fails, nothing is kept and false is returned.
				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				} else
				{
					// The database is committed before the agents. If Commit throws, the catch
					// rolls back and the agents' pending changes are never committed.
					_DBHelper.Commit();
					_GridAgent.Commit();
					_TreeStatus.Commit();
					return true;
				}
			}
			catch (Exception ex)
			{
				// An exception in any chunk leaves Parallel.ForEach as an AggregateException. It
				// is caught here, rolled back and logged, and the method returns false.
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally
			{
				// Runs on every exit path, including the early cancel return, so the writer is
				// always released.
				_DBHelper.ReleaseWriter();
			}
		}
		/// <summary>
		/// 还原策略方案 父及父所属级还原
		/// </summary>
		/// <param name="aComm">任务状态信息</param>
		/// <param name="aConn">数据库连接对象</param>
		/// <param name="aKey">业务表的KEY</param>
		/// <param name="aGridAgent">顺序值处理对象</param>
		/// <param name="aTreeStatus">树编辑状态处理对象</param>
		/// <param name="aUUID">还原的键值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
		{
			// Restores every row whose filter column equals aUUID, on the caller's connection. It
			// neither begins nor ends a transaction; a false result or a partial change is left to
			// the caller to roll back.
			try
			{
				if (aComm.IsCancel)
					return false;
				//查询列
				SqlColumn[] _SelectColumns = new SqlColumn[] {
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), TableName = JW_SeniorAndroidMultiSupremacy.TableName } };
				ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
				// Selects the three listed columns for the rows that match aUUID. ReaderToModel
				// fills the model from those same columns, in that order.
				using (DbCommand _SelectCmd = mDal.GetSelectCommand(aConn, new List<SqlWhere> { mDal.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), aUUID) }, null, null, _SelectColumns))
				{
					// The restore and delete commands are built once with 0L as a placeholder key.
					// Each row sets its own key parameter before execution, so the commands are
					// reused for every row.
					using (DbCommand _RestoreCmd = mDal.GetRestoreCommand(aConn, 0L))
					{
						using (DbCommand _DeleteCmd = mDal.GetDeleteCommand(aConn, 0L))
						{
							using (DbDataReader _Reader = mDal.ExecuteReader(_SelectCmd))
							{
								// A null reader is treated as no rows, and the method returns true
								// without touching anything.
								if (_Reader != null)
								{
									while (_Reader.Read())
									{
										// Cancelling mid-read returns false. The using blocks
										// dispose the reader and commands, but rows already
										// restored or deleted stay in the caller's transaction.
										if (aComm.IsCancel)
											return false;
										MSeniorAndroidMultiSupremacy _Model = new MSeniorAndroidMultiSupremacy();
										ReaderToModel(_Reader, _Model, _SelectColumns);
										switch (_Model.Tag)
										{
											// Rows tagged Add (never uploaded) are removed from the grid index
											// and the table. Every other row gets the restore
											// command.
											case ETagType.Add:
												{
													aGridAgent.Delete(EDataType.SeniorAndroidMultiSupremacy, _Model.UUID);
													mDal.SetParameter(_DeleteCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), _Model.UUID);
													mDal.ExecuteNonQuery(_DeleteCmd);
												}
												break;
											default:
												{
													mDal.SetParameter(_RestoreCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), _Model.UUID);
													mDal.ExecuteNonQuery(_RestoreCmd);
												}
												break;
										}
										// Assigning through the indexer overwrites an existing
										// entry, so a group shared by many rows is kept once. That
										// group is also queued for a tree status refresh.
										_ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
										aTreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _Model.GroupUUID);
									}
								}
							}
						}
					}
				}
				//开启校验后才做所属关系校验
				if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
					RepeatValid(aConn, _ParentDic.Keys.ToList());
				// With no matching rows, _ParentDic stays empty, RepeatValid is skipped and the
				// method still returns true.
				return true;
			}
			catch (Exception ex)
			{
				// Errors are logged and reported as false. Rollback is left to whoever owns the
				// transaction.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}
		/// <summary>
		/// 批量删除策略
		/// </summary>
		/// <param name="aComm">任务状态信息</param>
		/// <param name="aKey">业务表的KEY</param>
		/// <param name="aSelectUuids">选中的数据集合</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
		{
			// Same transaction and agent setup as Restore. Every chunk shares this connection.
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aComm.IsCancel)
					return false;
				SqlColumn[] _SelectColumns = new SqlColumn[] {
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), TableName = JW_SeniorAndroidMultiSupremacy.TableName } };
				string[] _UpdateColumns = new string[] { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762) };
				ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
				int _TaskTotalCount = aSelectUuids.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				// Same parallel chunk pattern as Restore, except that each id goes to TaskDelete.
				// The first failure or a cancellation stops the remaining chunks at their next
				// item.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), _TaskUuids =>
				{
					foreach (long _Uuid in _TaskUuids)
					{
						if (aComm.IsCancel || !_TaskResult)
						{
							_TaskResult = false;
							break;
						}
						Interlocked.Increment(ref _TaskCurrentCount);
						// Only ids that TaskDelete reports as handled are collected for the
						// RepeatValid check.
						if (!TaskDelete(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeStatus, _Uuid))
						{
							_TaskResult = false;
							break;
						} else
							_ParentDic.TryAdd(_Uuid, _Uuid);
					}
				});
				//开启校验后才做所属关系校验
				if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
					RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
				// One failed id or a cancellation rolls back the whole batch. For example,
				// deleting ids 5 and 6 where 6 fails keeps neither deletion.
				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				} else
				{
					// The database commit comes first, so the grid index and tree status are
					// committed only for data that was actually stored.
					_DBHelper.Commit();
					_GridAgent.Commit();
					_TreeStatus.Commit();
					return true;
				}
			}
			catch (Exception ex)
			{
				// Exceptions from any chunk arrive here wrapped by Parallel.ForEach. They are
				// rolled back, logged and returned as false.
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally
			{
				// The writer is released on every path, including the early cancel return.
				_DBHelper.ReleaseWriter();
			}
		}
		/// <summary>
		/// 删除策略方案 父及父所属级删除
		/// </summary>
		/// <param name="aComm">任务状态信息</param>
		/// <param name="aConn">数据库连接对象</param>
		/// <param name="aKey">业务表的KEY</param>
		/// <param name="aGridAgent">顺序值处理对象</param>
		/// <param name="aTreeStatus">树编辑状态处理对象</param>
		/// <param name="aUUID">父级的键值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ParentDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
		{
			// Handles every row whose filter column equals aUUID on the caller's connection and
			// transaction. It does not commit or roll back itself.
			try
			{
				if (aComm.IsCancel)
					return false;
				//查询列
				SqlColumn[] _SelectColumns = new SqlColumn[] {
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), TableName = JW_SeniorAndroidMultiSupremacy.TableName } };
				//更新列
				string[] _UpdateColumns = new string[] { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762) };
				ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
				using (DbCommand _SelectCmd = mDal.GetSelectCommand(aConn, new List<SqlWhere> { mDal.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), aUUID) }, null, null, _SelectColumns))
				{
					// The update command writes only the columns in _UpdateColumns for the key
					// given by its parameter. The 0L passed here is replaced per row.
					using (DbCommand _UpdateCmd = mDal.GetUpdateCommand(aConn, 0L, _UpdateColumns))
					{
						using (DbCommand _DeleteCmd = mDal.GetDeleteCommand(aConn, 0L))
						{
							using (DbDataReader _Reader = mDal.ExecuteReader(_SelectCmd))
							{
								if (_Reader != null)
								{
									// For example, two matching rows, A tagged Add and B tagged
									// otherwise, give one physical delete for A (plus its grid
									// index removal) and one update for B. Both rows' groups are
									// then recorded.
									while (_Reader.Read())
									{
										// A cancellation partway through returns false and leaves
										// any earlier row changes in the caller's transaction.
										if (aComm.IsCancel)
											return false;
										MSeniorAndroidMultiSupremacy _Model = new MSeniorAndroidMultiSupremacy();
										ReaderToModel(_Reader, _Model, _SelectColumns);
										switch (_Model.Tag)
										{
											// Rows tagged Add (never uploaded) are removed physically.
											// Other rows are re-tagged Delete with the
											// current time, and only the two update columns are
											// written back.
											case ETagType.Add:
												{
													aGridAgent.Delete(EDataType.SeniorAndroidMultiSupremacy, _Model.UUID);
													mDal.SetParameter(_DeleteCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), _Model.UUID);
													mDal.ExecuteNonQuery(_DeleteCmd);
												}
												break;
											default:
												{
													_Model.Tag = ETagType.Delete;
													// DateTime.Now is local time. It is written together
													// with the Delete tag through the update columns.
													_Model.LastUpdateTime = DateTime.Now;
													mDal.SetParameter(_UpdateCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), _Model.UUID);
													mDal.SetParameter(_UpdateCmd, _Model, _UpdateColumns);
													mDal.ExecuteNonQuery(_UpdateCmd);
												}
												break;
										}
										// The indexer keeps each group once, however many of its
										// rows were handled.
										_ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
										aTreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _Model.GroupUUID);
									}
								}
							}
						}
					}
				}
				//开启校验后才做所属关系校验
				if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
					RepeatValid(aConn, _ParentDic.Keys.ToList());
				if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
					RepeatValid(aConn, _ParentDic.Keys.ToList());
				// No matching rows, or a null reader, still gives true.
				return true;
			}
			catch (Exception ex)
			{
				// Errors are logged and returned as false, with no rollback here.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}
		/// <summary>
		/// 批量删除后重新新增策略
		/// </summary>
		/// <param name="aComm">任务状态信息</param>
		/// <param name="aKey">业务表的KEY</param>
		/// <param name="aSelectUuids">选中的数据集合</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
		{
			// Same transaction and agent setup as the other batch methods. All chunks write
			// through this one connection.
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aComm.IsCancel)
					return false;
				//查询列
				SqlColumn[] _SelectColumns = new SqlColumn[] {
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), TableName = JW_SeniorAndroidMultiSupremacy.TableName } };
				//更新列
				string[] _UpdateColumns = new string[] { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762) };
				// Unlike Restore and Delete, this batch does not collect ids and does not call
				// RepeatValid after the parallel work.
				int _TaskTotalCount = aSelectUuids.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), _TaskUuids =>
				{
					foreach (long _Uuid in _TaskUuids)
					{
						if (aComm.IsCancel || !_TaskResult)
						{
							_TaskResult = false;
							break;
						}
						Interlocked.Increment(ref _TaskCurrentCount);
						// TaskDeleteReAdd handles one id on the shared connection. Its false
						// result stops this chunk and, through the flag, the others.
						if (!TaskDeleteReAdd(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeStatus, _Uuid))
						{
							_TaskResult = false;
							break;
						}
					}
				});
				// All re-adds are kept only if every id succeeded and the task was not cancelled.
				// Otherwise the whole batch rolls back.
				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				} else
				{
					// The database is committed before the grid index and tree status agents, as
					// in Restore.
					_DBHelper.Commit();
					_GridAgent.Commit();
					_TreeStatus.Commit();
					return true;
				}
			}
			catch (Exception ex)
			{
				// A wrapped exception from any chunk rolls back the batch and is logged.
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally
			{
				// Always releases the writer, including after the early cancel return.
				_DBHelper.ReleaseWriter();
			}
		}
		/// <summary>
		/// 删除策略方案 父及父所属级删除后重新新增
		/// </summary>
		/// <param name="aComm">任务状态信息</param>
		/// <param name="aConn">数据库连接对象</param>
		/// <param name="aKey">业务表的KEY</param>
		/// <param name="aGridAgent">顺序值处理对象</param>
		/// <param name="aTreeStatus">树编辑状态处理对象</param>
		/// <param name="aNewPlanUUID">新计划UUID</param>
		/// <param name="aOldGroupUUID">旧天包UUID</param>
		/// <param name="aNewGroupUUID">新天包UUID</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
		{
			// Copies every row selected by aOldGroupUUID under aNewGroupUUID and aNewPlanUUID with
			// a fresh id, then removes or marks the source row. Transaction control stays with the
			// caller.
			try
			{
				if (aComm.IsCancel)
					return false;
				//查询列
				SqlColumn[] _SelectColumns = new SqlColumn[] {
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
					new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), TableName = JW_SeniorAndroidMultiSupremacy.TableName } };
				//更新列
				string[] _UpdateColumns = new string[] { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762) };
				ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
				// The filter uses aOldGroupUUID; the new plan and group ids are used only when
				// building the copy.
				using (DbCommand _SelectCmd = mDal.GetSelectCommand(aConn, new List<SqlWhere> {
				mDal.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), aOldGroupUUID) },
					null, null, _SelectColumns))
				{
					using (DbCommand _UpdateCmd = mDal.GetUpdateCommand(aConn, 0L, _UpdateColumns))
					{
						using (DbCommand _DeleteCmd = mDal.GetDeleteCommand(aConn, 0L))
						{
							using (DbDataReader _Reader = mDal.ExecuteReader(_SelectCmd))
							{
								if (_Reader != null)
								{
									while (_Reader.Read())
									{
										if (aComm.IsCancel)
											return false;
										// Each row needs its own new id, which is why the re-add
										// command is built per row rather than reused.
										MSeniorAndroidMultiSupremacy _Model = new MSeniorAndroidMultiSupremacy();
										ReaderToModel(_Reader, _Model, _SelectColumns);
										// For example, with old group G1 holding rows A and B,
										// each gets a new id under aNewGroupUUID, and the grid
										// index gains both new ids for that group. A and B are
										// then handled by their tag.
										long _NewUUID = GuidFactory.GetGuid(aKey);
										// Passes the source row's UUID, the new plan and group
										// ids, and the new id. The two 0L arguments are passed as
										// they stand.
										DbCommand _ReAddCmd = mDal.GetDeleteReAddCommand(aConn, _Model.UUID, aNewPlanUUID, 0L, aNewGroupUUID, 0L, _NewUUID);
										mDal.ExecuteNonQuery(_ReAddCmd);
										aGridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, aNewGroupUUID, _NewUUID);
										// After the copy, the source row is handled as in
										// ParentDelete: deleted if tagged Add, otherwise marked
										// Delete.
										switch (_Model.Tag)
										{
											case ETagType.Add:
												{
													aGridAgent.Delete(EDataType.SeniorAndroidMultiSupremacy, _Model.UUID);
													mDal.SetParameter(_DeleteCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), _Model.UUID);
													mDal.ExecuteNonQuery(_DeleteCmd);
												}
												break;
											default:
												{
													_Model.Tag = ETagType.Delete;
													_Model.LastUpdateTime = DateTime.Now;
													mDal.SetParameter(_UpdateCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), _Model.UUID);
													mDal.SetParameter(_UpdateCmd, _Model, _UpdateColumns);
													mDal.ExecuteNonQuery(_UpdateCmd);
												}
												break;
										}
										// Records the source row's group, not aNewGroupUUID, for
										// both the RepeatValid check and the tree status refresh.
										_ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
										aTreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _Model.GroupUUID);
									}
								}
							}
						}
					}
				}
				//开启校验后才做所属关系校验
				if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
					RepeatValid(aConn, _ParentDic.Keys.ToList());
				// Returns true also when no row matched, after copying nothing.
				return true;
			}
			catch (Exception ex)
			{
				// Logged and reported as false. The caller is responsible for rolling back any
				// copies already inserted.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}
		/// <summary>
		/// 粘贴
		/// </summary>
		/// <param name="aComm">任务状态信息</param>
		/// <param name="aKey">业务表的KEY</param>
		/// <param name="aNewGroupUUIDList">新Group集合</param>
		/// <param name="aData">粘贴参数</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
		{
			// Dispatches a paste by aData.EditType. The called methods receive aNewGroupUUIDList
			// and the paste parameters unchanged.
			try
			{
				if (aComm.IsCancel)
					return false;
				// Only Copy and Cut are routed.
				switch (aData.EditType)
				{
					case CopyCutPasteType.Copy:
						{
							// A copy whose source shares this DBKey is pasted within the same
							// database, a copy from a different key across databases; BatchCopy
							// (.ParentPaste) reads from the model's key and writes to this one in both.
							if (aData.Key.Key == aKey.Key)
								return BatchCopy(aComm, aKey, aNewGroupUUIDList, aData);
							else
								return BatchCopy(aComm, aKey, aNewGroupUUIDList, aData);
						}
					case CopyCutPasteType.Cut:
						{
							// Cut goes to ParentBatchPaste (.ParentPaste) whether or not the source key matches.
							return ParentBatchPaste(aComm, aKey, aNewGroupUUIDList, aData);
						}
				}
				// Any other edit type falls through here and returns true without changing data.
				return true;
			}
			catch (Exception ex)
			{
				// An exception from the called paste method is logged here and returned as false.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}
		#endregion
	}
}
