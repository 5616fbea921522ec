/*
 * Adds, restores, deletes and re-adds senior tag abstract rows in bulk, each bulk operation inside
 * one database transaction. Add, Restore, Delete and DeleteReAdd build a task context that holds a
 * DBHelper with an open transaction, a GridIndexFactory and a TreeEditStatusFactory, fill in the
 * column lists it needs, and run the context's batch method in parallel over chunks of the input
 * ids. Afterwards they roll back if the command was cancelled or the shared result flag is false.
 * Otherwise they commit the database first, then the grid and tree agents, and the writer is
 * released on every path. ParentRestore and ParentDelete instead walk the rows of one group on a
 * connection and agents supplied by the caller, and never commit or roll back.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using lmZkZvPPHaf9bA5bhir;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorTagAbstract
	{
		/// <summary>
		/// Copies aData under each id in aParents. The ids are split into lists that CopyBatch
		/// handles in parallel, and all of them share one transaction, so the whole copy commits or
		/// rolls back together.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorTagAbstract aData)
		{
			BSeniorTagAbstract.CopyTaskContext context = new BSeniorTagAbstract.CopyTaskContext();
			context.aComm = aComm;
			context.aData = aData;
			context.aKey = aKey;
			// The transaction starts before the try block, so the catch and finally below can
			// always roll back and release the writer, even if a later setup step throws.
			context._DBHelper = new DBHelper(context.aKey);
			context._DBHelper.BeginTransaction();
			context._GridAgent = new GridIndexFactory(context.aKey);
			context._TreeStatus = new TreeEditStatusFactory(context.aKey);
			bool result;
			try
			{
				// A command cancelled before any work returns false at once. The finally block
				// still releases the writer.
				if (context.aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					// These columns are read from the group table rather than the tag abstract
					// table, because the ids in aParents are parent group ids.
					context._ParentSelectColumns = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344),
							TableName = JW_Group.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902),
							TableName = JW_Group.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762),
							TableName = JW_Group.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928),
							TableName = JW_Group.TableName
						}
					};
					// All counters and the result flag are set before the parallel run, because
					// every batch callback reads and writes this same context object.
					context._TaskTotalCount = aParents.Count;
					context._TaskCurrentCount = 0;
					context._TaskResult = true;
					// Parallel.ForEach returns only after every batch has finished, so the checks
					// below see the final state of the cancel flag and of _TaskResult.
					Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), new Action<List<long>>(context.CopyBatch));
					// A single failed batch or a cancel during the run discards the work of every
					// batch, since they all share one transaction.
					if (context.aComm.IsCancel || !context._TaskResult)
					{
						context._DBHelper.Rollback();
						result = false;
					}
					else
					{
						// The database commit comes first. If it throws, the catch runs and the
						// grid index and tree status changes are never committed.
						context._DBHelper.Commit();
						context._GridAgent.Commit();
						context._TreeStatus.Commit();
						result = true;
					}
				}
			}
			catch (Exception obj)
			{
				// On any exception the transaction is rolled back, the error is logged, and false
				// is returned instead of being thrown to the caller.
				context._DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(obj);
				result = false;
			}
			finally
			{
				// Runs on every path, including the early cancel return, so the writer taken by
				// the DBHelper is always released.
				context._DBHelper.ReleaseWriter();
			}
			return result;
		}

		/// <summary>
		/// Restores the selected tag abstract rows in parallel batches. RestoreBatch records each
		/// affected group id in _ParentDic, which drives the duplicate check after the run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
		{
			BSeniorTagAbstract.RestoreTaskContext context = new BSeniorTagAbstract.RestoreTaskContext();
			context.aComm = aComm;
			context._DBHelper = new DBHelper(aKey);
			context._DBHelper.BeginTransaction();
			context._GridAgent = new GridIndexFactory(aKey);
			context._TreeStatus = new TreeEditStatusFactory(aKey);
			bool result;
			try
			{
				if (context.aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					context._SelectColumns = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
							TableName = JW_SeniorTagAbstract.TableName
						}
					};
					// The dictionary is used as a thread-safe set of group ids: key and value are
					// the same id, and batches running in parallel can write to it without a lock.
					context._ParentDic = new ConcurrentDictionary<long, long>();
					context._TaskTotalCount = aSelectUuids.Count;
					context._TaskCurrentCount = 0;
					context._TaskResult = true;
					Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), new Action<List<long>>(context.RestoreBatch));
					// The duplicate check runs only when IgnoreRepeatCheck is 0 and at least one
					// group was touched. It runs before the commit decision, so an exception from
					// RepeatValid leads to rollback.
					if (EditorConfig.IgnoreRepeatCheck == 0 && context._ParentDic.Count > 0)
					{
						BSeniorTagAbstract.RepeatValid(context._DBHelper.Conn, context._ParentDic.Keys.ToList<long>());
					}
					if (context.aComm.IsCancel || !context._TaskResult)
					{
						context._DBHelper.Rollback();
						result = false;
					}
					else
					{
						context._DBHelper.Commit();
						context._GridAgent.Commit();
						context._TreeStatus.Commit();
						result = true;
					}
				}
			}
			catch (Exception obj)
			{
				context._DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(obj);
				result = false;
			}
			finally
			{
				context._DBHelper.ReleaseWriter();
			}
			return result;
		}

		/// <summary>
		/// Runs on the caller's connection and agents for every row whose group column equals
		/// aUUID. Rows already tagged Delete are removed from the grid index and deleted outright;
		/// every other row is restored. It does not commit, so the result becomes permanent only
		/// when the caller commits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
		{
			bool result;
			try
			{
				if (aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					SqlColumn[] selectColumns = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
							TableName = JW_SeniorTagAbstract.TableName
						}
					};
					// Collects distinct group ids. If three rows all have GroupUUID 7, the
					// dictionary ends up with one key, 7, and RepeatValid is called for it once.
					ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();
					List<SqlWhere> aWhere = new List<SqlWhere>
					{
						BSeniorTagAbstract.iDal.GetWhereEqual(ESqlConnectionSign.And, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), aUUID)
					};
					// The restore and delete commands are created once with a key of 0, and the
					// key parameter is reset for each row before execution. This avoids building a
					// new command for every row.
					using (DbCommand selectCommand = BSeniorTagAbstract.iDal.GetSelectCommand(aConn, aWhere, null, null, selectColumns))
					{
						using (DbCommand restoreCommand = BSeniorTagAbstract.iDal.GetRestoreCommand(aConn, 0L))
						{
							using (DbCommand deleteCommand = BSeniorTagAbstract.iDal.GetDeleteCommand(aConn, 0L))
							{
								using (DbDataReader dbDataReader = BSeniorTagAbstract.iDal.ExecuteReader(selectCommand))
								{
									if (dbDataReader != null)
									{
										while (dbDataReader.Read())
										{
											// Cancel is checked for each row. Returning here
											// disposes the reader and commands through the using
											// blocks, but rows already changed stay in the
											// caller's transaction.
											if (aComm.IsCancel)
											{
												return false;
											}
											MSeniorTagAbstract mseniorTagAbstract = new MSeniorTagAbstract();
											BSeniorTagAbstract.ReaderToModel(dbDataReader, mseniorTagAbstract, selectColumns);
											// The model is filled only from the three select
											// columns, so only the UUID, group and tag fields are
											// relied on below.
											if (mseniorTagAbstract.Tag == ETagType.Delete)
											{
												aGridAgent.Delete(EDataType.SeniorTagAbstract, mseniorTagAbstract.UUID);
												BSeniorTagAbstract.iDal.SetParameter(deleteCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mseniorTagAbstract.UUID);
												BSeniorTagAbstract.iDal.ExecuteNonQuery(deleteCommand);
											}
											else
											{
												BSeniorTagAbstract.iDal.SetParameter(restoreCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mseniorTagAbstract.UUID);
												BSeniorTagAbstract.iDal.ExecuteNonQuery(restoreCommand);
											}
											// Both branches record the group, so a group is
											// checked for duplicates and marked in the tree status
											// whether its rows were deleted or restored.
											aParentDic[mseniorTagAbstract.GroupUUID] = mseniorTagAbstract.GroupUUID;
											aTreeStatus.Add(EDataType.SeniorTagAbstract, mseniorTagAbstract.GroupUUID);
										}
									}
								}
							}
						}
					}
					if (EditorConfig.IgnoreRepeatCheck == 0 && aParentDic.Count > 0)
					{
						BSeniorTagAbstract.RepeatValid(aConn, aParentDic.Keys.ToList<long>());
					}
					result = true;
				}
			}
			catch (Exception obj)
			{
				// Exceptions are logged and turned into false. Rolling back is left to the caller,
				// who owns the connection.
				App.Logging.LogContext.GetLogger().Print.Error(obj);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Deletes the selected rows in parallel batches using the Execute method of DeleteTask. It
		/// follows the same transaction, duplicate-check and commit order as Restore.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
		{
			BSeniorTagAbstract.DeleteTask context = new BSeniorTagAbstract.DeleteTask();
			context.aComm = aComm;
			context._DBHelper = new DBHelper(aKey);
			context._DBHelper.BeginTransaction();
			context._GridAgent = new GridIndexFactory(aKey);
			context._TreeStatus = new TreeEditStatusFactory(aKey);
			bool result;
			try
			{
				if (context.aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					context._SelectColumns = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
							TableName = JW_SeniorTagAbstract.TableName
						}
					};
					// These two columns are the ones written when a row is marked rather than
					// removed. The first is also read as a select column.
					context._UpdateColumns = new string[]
					{
						l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
						l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)
					};
					context._ParentDic = new ConcurrentDictionary<long, long>();
					context._TaskTotalCount = aSelectUuids.Count;
					context._TaskCurrentCount = 0;
					context._TaskResult = true;
					Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), new Action<List<long>>(context.Execute));
					// Same gate as in Restore: the check runs before the commit decision, so a
					// failure here rolls back the deletes.
					if (EditorConfig.IgnoreRepeatCheck == 0 && context._ParentDic.Count > 0)
					{
						BSeniorTagAbstract.RepeatValid(context._DBHelper.Conn, context._ParentDic.Keys.ToList<long>());
					}
					if (context.aComm.IsCancel || !context._TaskResult)
					{
						context._DBHelper.Rollback();
						result = false;
					}
					else
					{
						context._DBHelper.Commit();
						context._GridAgent.Commit();
						context._TreeStatus.Commit();
						result = true;
					}
				}
			}
			catch (Exception obj)
			{
				context._DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(obj);
				result = false;
			}
			finally
			{
				context._DBHelper.ReleaseWriter();
			}
			return result;
		}

		/// <summary>
		/// For each row of group aUUID on the caller's connection, a row already tagged Delete is
		/// physically deleted and dropped from the grid index. Any other row is tagged Delete with
		/// the current time, which makes a second call remove the rows that the first call only
		/// marked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ParentDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
		{
			bool result;
			try
			{
				if (aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					SqlColumn[] selectColumns = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
							TableName = JW_SeniorTagAbstract.TableName
						}
					};
					string[] updateColumns = new string[]
					{
						l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
						l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)
					};
					ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();
					List<SqlWhere> aWhere = new List<SqlWhere>
					{
						BSeniorTagAbstract.iDal.GetWhereEqual(ESqlConnectionSign.And, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), aUUID)
					};
					using (DbCommand selectCommand = BSeniorTagAbstract.iDal.GetSelectCommand(aConn, aWhere, null, null, selectColumns))
					{
						using (DbCommand updateCommand = BSeniorTagAbstract.iDal.GetUpdateCommand(aConn, 0L, updateColumns))
						{
							using (DbCommand deleteCommand = BSeniorTagAbstract.iDal.GetDeleteCommand(aConn, 0L))
							{
								using (DbDataReader dbDataReader = BSeniorTagAbstract.iDal.ExecuteReader(selectCommand))
								{
									if (dbDataReader != null)
									{
										while (dbDataReader.Read())
										{
											if (aComm.IsCancel)
											{
												return false;
											}
											MSeniorTagAbstract mseniorTagAbstract = new MSeniorTagAbstract();
											BSeniorTagAbstract.ReaderToModel(dbDataReader, mseniorTagAbstract, selectColumns);
											// The select columns give the model only its UUID,
											// group and tag, which is all this branch needs.
											if (mseniorTagAbstract.Tag == ETagType.Delete)
											{
												aGridAgent.Delete(EDataType.SeniorTagAbstract, mseniorTagAbstract.UUID);
												BSeniorTagAbstract.iDal.SetParameter(deleteCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mseniorTagAbstract.UUID);
												BSeniorTagAbstract.iDal.ExecuteNonQuery(deleteCommand);
											}
											else
											{
												// The tag and time are set on the model first,
												// because SetParameter below copies the values of
												// updateColumns from the model into the command.
												mseniorTagAbstract.Tag = ETagType.Delete;
												mseniorTagAbstract.LastUpdateTime = DateTime.Now;
												BSeniorTagAbstract.iDal.SetParameter(updateCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mseniorTagAbstract.UUID);
												BSeniorTagAbstract.iDal.SetParameter(updateCommand, mseniorTagAbstract, updateColumns);
												BSeniorTagAbstract.iDal.ExecuteNonQuery(updateCommand);
											}
											// Every visited row adds its group, whichever branch
											// ran, so the duplicate check and the tree status
											// cover all affected groups.
											aParentDic[mseniorTagAbstract.GroupUUID] = mseniorTagAbstract.GroupUUID;
											aTreeStatus.Add(EDataType.SeniorTagAbstract, mseniorTagAbstract.GroupUUID);
										}
									}
								}
							}
						}
					}
					// The check is skipped when IgnoreRepeatCheck is not 0 or when no rows matched
					// the group.
					if (EditorConfig.IgnoreRepeatCheck == 0 && aParentDic.Count > 0)
					{
						BSeniorTagAbstract.RepeatValid(aConn, aParentDic.Keys.ToList<long>());
					}
					if (EditorConfig.IgnoreRepeatCheck == 0 && aParentDic.Count > 0)
					{
						BSeniorTagAbstract.RepeatValid(aConn, aParentDic.Keys.ToList<long>());
					}
					result = true;
				}
			}
			catch (Exception obj)
			{
				// As in ParentRestore, errors are logged and returned as false, and the caller
				// decides whether to roll back its transaction.
				App.Logging.LogContext.GetLogger().Print.Error(obj);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Runs the Execute method of DeleteReAddTask over batches of the selected ids under one
		/// transaction. Unlike Restore and Delete, it keeps no group set and runs no duplicate
		/// check afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
		{
			BSeniorTagAbstract.DeleteReAddTask context = new BSeniorTagAbstract.DeleteReAddTask();
			context.aComm = aComm;
			context.aKey = aKey;
			context._DBHelper = new DBHelper(context.aKey);
			context._DBHelper.BeginTransaction();
			context._GridAgent = new GridIndexFactory(context.aKey);
			context._TreeStatus = new TreeEditStatusFactory(context.aKey);
			bool result;
			try
			{
				if (context.aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					// Six columns are read here, more than the three that Delete uses, so each
					// batch has the fuller row data available.
					context._SelectColumns = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910),
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
							TableName = JW_SeniorTagAbstract.TableName
						}
					};
					context._UpdateColumns = new string[]
					{
						l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
						l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)
					};
					context._TaskTotalCount = aSelectUuids.Count;
					context._TaskCurrentCount = 0;
					context._TaskResult = true;
					// As in the other entry points, the commit below happens only if no batch
					// cleared _TaskResult and the command was not cancelled.
					Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), new Action<List<long>>(context.Execute));
					if (context.aComm.IsCancel || !context._TaskResult)
					{
						context._DBHelper.Rollback();
						result = false;
					}
					else
					{
						context._DBHelper.Commit();
						context._GridAgent.Commit();
						context._TreeStatus.Commit();
						result = true;
					}
				}
			}
			catch (Exception obj)
			{
				context._DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(obj);
				result = false;
			}
			finally
			{
				context._DBHelper.ReleaseWriter();
			}
			return result;
		}
	}
}
