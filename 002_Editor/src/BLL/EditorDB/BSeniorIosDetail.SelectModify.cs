/*
 * Runs bulk copy, paste, replace and modify jobs over SeniorIosDetail and IosDetail rows, each as
 * a static method that returns true only if no step failed and the job was not cancelled. Every
 * method keeps a `result` flag that its lambdas share, and every loop checks that flag and
 * `comm.IsCancel` before each row. That way, one failing worker stops the others at their next
 * check. Large sets are split by a range partitioner into about ten ranges run through
 * Parallel.ForEach, and each range is paged from the database in groups of up to 50 UUIDs.
 * UUID-list jobs are wrapped in a TaskCommand that is queued on `comm.WorkManager`, or run inline
 * when no command is given. Progress goes through `comm.ReportValue`, touched rows are recorded in
 * a GridIndexFactory and a TreeEditStatusFactory, and the tree status is saved in each method's
 * finally block.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net;
using Pro.Common;
using Editor.DalInterface.Basic;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorIosDetail
	{
		/// <summary>

		/// 复制粘贴，支持计划维度，支持组维度的任务编辑
		/// </summary>
		public static Boolean SelectModels(TaskCommand comm, DBKey key, SqlColumn[] selectColumns, string[] updateColumns, MGroup parentGroup)
		{
			// These checks come before the try block, so a null group or an already cancelled
			// command returns false without posting any progress message and without saving tree
			// status.
			if (parentGroup == null) return false;
			if (comm != null && comm.IsCancel) return false;

			Boolean result = true;

			// The copy lambda below reads this variable when it runs, not when it is created, so
			// the loop must assign it before starting the parallel work for each helper.
			DBHelper sourceDBHelper = null;

			// Both factories are shared by every parallel worker of this call; the tree status is
			// saved once in the finally block, even after a failure or early return.
			GridIndexFactory gridAgent = new GridIndexFactory(key);
			TreeEditStatusFactory treeStatus = new TreeEditStatusFactory(key.PlanID, key.ProjectPath, false);

			try
			{
				if (comm != null) comm.SetMessage(EAMessageKey.Read);
				//需要迁移数据
				//获取所有需要迁移的计划的UUID
				List<Int64> selectPlanUUIDs = new List<Int64>();
				// Picks the plan whose rows are the copy source: at plan level it is the target
				// group's own plan, and at group level it is the plan of the first entry in the
				// group's parent chain.
				switch (key.Level)
				{
					case EALevel.Plan:
						{
							selectPlanUUIDs.Add(parentGroup.PlanUUID);
						}
						break;
					case EALevel.Group:
						{
							// A null connection returns false straight from the try block, so the
							// finally block still posts the done message and saves tree status.
							using (DbConnection conn = DBHelper.GetEditorConnection(key.ProjectPath))
							{
								if (conn == null) return false;
								using (SourceTool sourceTool = new SourceTool(conn, key))
								{
									List<MGroup> allParentGroups = sourceTool.GroupGetAllParents(comm, parentGroup.UUID);
									// An empty or null parent chain adds nothing, and the
									// empty-list check below then ends the call with false.
									if (allParentGroups != null && allParentGroups.Count > 0) selectPlanUUIDs.Add(allParentGroups[0].PlanUUID);
								}
							}
						}
						break;
					default:
						return false;
				}
				// Setting result before returning makes the done message in finally report
				// failure.
				if (selectPlanUUIDs.Count == 0)
				{
					result = false;
					return false;
				}
				List<DBHelper> sourceDBHelpers = new List<DBHelper>(); ;
				foreach (Int64 itemPlanUUID in selectPlanUUIDs)
				{
					// The switch above adds at most one plan UUID, so this list holds at most one
					// helper; the loop form still handles more.
					DBHelper itemDbHelper = new DBHelper(key.ProjectPath, itemPlanUUID);
					sourceDBHelpers.Add(itemDbHelper);
				}
				List<CancellationTokenSource> cancelTokens = new List<CancellationTokenSource>();
				// Collects the parent groups that received copies; in this method both key and
				// value are the target group's UUID.
				ConcurrentDictionary<Int64, Int64> parentDic = new ConcurrentDictionary<Int64, Int64>();
				//进度控制
				Int32 taskCurrentCount = 0;
				Int32 taskRemainder = 0;
				Int32 taskDiv = 0;
				// The total is taken from the first helper only and is used both to size the
				// ranges and as the denominator for progress.
				Int32 taskTotalCount = ((IBIosDetail)sourceDBHelpers[0].Bll).GetCount();
				if (taskTotalCount == 0)
				{
					result = false;
					return false;
				}
				// The row count is cut into about ten ranges. For 123 rows the remainder is 3 and
				// the range size is 12, so the partitioner yields 0–12, 12–24 … 108–120 and a last
				// range 120–123 that holds only the 3 leftover rows. Fewer than ten rows make one
				// range that holds them all.
				taskRemainder = taskTotalCount % 10;
				taskDiv = taskTotalCount < 10 ? taskTotalCount : (taskTotalCount - taskRemainder) / 10;
				// Copies one batch of source rows into the target group: it selects the rows whose
				// UUID is in the batch, then gives each one a fresh UUID and issues a copy command
				// bound to the target group's plan and group identifiers. Any exception is logged
				// and clears the shared result, which stops all other workers at their next check.
				Action<List<Int64>> copyTask = (taskUuid) =>
				{
					try
					{
						List<SqlWhere> select = new List<SqlWhere>();
						// The UUID column name is read from a new model cast to
						// JW_SeniorIosDetail; the condition matches every UUID in the batch list.
						SqlWhere where = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_UUID, taskUuid);
						select.Add(where);
						using (DbCommand selectCommand = s_ISeniorIosDetail.GetSelectCommand(sourceDBHelper.Conn, select, null, null, selectColumns))
						using (DbDataReader reader = ((IBasic)modelConvert).ExecuteReader(selectCommand))
						{
							if (reader != null)
							{
								while (reader.Read())
								{
									// Checked on every row because other parallel workers may have
									// cleared result since this batch started.
									if (result == false) return;
									if (comm != null && comm.IsCancel) return;

									MSeniorIosDetail model = new MSeniorIosDetail();
									ReaderToModel(reader, model, selectColumns);

									// Every copied row gets its own new identifier, so the source
									// row is left unchanged and a new one is written under the
									// target group.
									Int64 uuid = GuidFactory.GetGuid(key);

									DbCommand c = s_ISeniorIosDetail.GetCopyCommand(sourceDBHelper.Conn, model.UUID, parentGroup.PlanUUID, parentGroup.PlanID, parentGroup.UUID, parentGroup.ID, uuid);
									((IBasic)modelConvert).ExecuteNonQuery(c);

									// Registers the new row under the target group in the grid
									// index and marks that group as edited in the tree status.
									gridAgent.Add(EDataType.SeniorIosDetail, parentGroup.UUID, uuid);
									treeStatus.Add(EDataType.SeniorIosDetail, parentGroup.UUID);
									parentDic[parentGroup.UUID] = parentGroup.UUID;

									// Counts one row and reports it against the total computed
									// before the parallel work began.
									Pro.Common.MyTools.CountIncrement(ref taskCurrentCount);
									comm.ReportValue(taskCurrentCount, taskTotalCount, null);
								}
							}
						}
					}
					catch (Exception ex)
					{
						// Failures are swallowed here after logging; the caller sees them only as
						// a false result.
						new LogHelper().GetLogger("BIosDetail").Print.Error(ex);
						result = false;
					}
				};
				// Helpers whose table is empty are skipped rather than treated as failures.
				foreach (DBHelper itemDbHelper in sourceDBHelpers)
				{
					if (result == false) break;
					if (comm != null && comm.IsCancel) return false;
					if (((IBIosDetail)itemDbHelper.Bll).GetCount() == 0) continue;
					// Points the copy lambda at this helper's connection before any worker starts.
					sourceDBHelper = itemDbHelper;
					ParallelOptions pOption = new ParallelOptions();
					CancellationTokenSource cancelToken = new CancellationTokenSource();
					pOption.CancellationToken = cancelToken.Token;
					cancelTokens.Add(cancelToken);
					// Splits row positions 0 to the total into consecutive ranges of taskDiv rows
					// each; each range is one unit of parallel work.
					OrderablePartitioner<Tuple<Int64, Int64>> items = Partitioner.Create(0L, taskTotalCount, taskDiv);
					Parallel.ForEach(items, pOption, (range) =>
					{
						if (result == false) return;
						if (comm != null && comm.IsCancel)
						{
							if (!pOption.CancellationToken.IsCancellationRequested) cancelToken.Cancel();
							return;
						}

						// GetModels is called with a 1-based start, and its count adds the
						// remainder to the range width; for 123 rows, the range 12–24 gives start
						// 13 and count 15.
						Int64 start = range.Item1 + 1;
						Int64 count = range.Item2 - range.Item1 + (Int64)taskRemainder;

						Int32 index = 0;
						List<Int64> taskUuid = new List<Int64>();
						// Pages this helper's rows by position with no filter and no sort, and
						// gathers their UUIDs into a batch.
						foreach (var item in ((IBIosDetail)itemDbHelper.Bll).GetModels(start, count, null, null))
						{
							if (result == false) return;
							if (comm != null && comm.IsCancel)
							{
								if (!pOption.CancellationToken.IsCancellationRequested) cancelToken.Cancel();
								return;
							}
							taskUuid.Add(item.UUID);
							index++;
							// At plan level the batch goes to SelectTask, which shares the result
							// flag and progress counter by reference; at group level it goes to
							// the copy lambda. Any other level ends the range silently.
							switch (key.Level)
							{
								case EALevel.Plan:
									{
										// When the two connections differ, rows gather into groups
										// of 50 before one call; when they are the same, the test
										// never skips, and each row is passed on as soon as it is
										// read.
										if (index % 50 != 0 && itemDbHelper.Conn != sourceDBHelper.Conn) continue;
										new LogHelper().GetLogger("").Debug("iOS配置列表-->复制粘贴-->数据量" + "/50=\t" + index / 50 + "\t++");
										SelectTask(comm, key, ref result, selectColumns, updateColumns, ref taskCurrentCount, taskTotalCount, gridAgent, treeStatus, taskUuid);

										// Progress for this path is advanced here by the batch
										// size, after SelectTask has returned.
										taskCurrentCount += taskUuid.Count;
										// Clearing after the call starts the next batch empty, so
										// no UUID is handed over twice.
										taskUuid.Clear();
									}
									break;
								case EALevel.Group:
									{
										if (index % 50 != 0 && itemDbHelper.Conn != sourceDBHelper.Conn) continue;
										new LogHelper().GetLogger("").Debug("iOS配置列表-->复制粘贴-->数据量" + "/50=\t" + index / 50 + "\t++");
										copyTask(taskUuid);

										taskUuid.Clear();
									}
									break;
								default:
									return;
							}
						}
					});
					// Stops before the next source helper once any worker has failed.
					if (result == false) break;
				}
				if (result == false) return false;
				if (comm != null && comm.IsCancel) return false;
			}
			catch (Exception e)
			{
				// Reports the failing method under its full type-qualified name so that the worker
				// can show where the error arose.
				MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
				new LogHelper().GetLogger("BIosDetail").Print.Error(e);
				if (comm != null && comm.Worker != null) comm.Worker.ReportError(method.ReflectedType.FullName + "." + method.Name, e);
				return false;
			}
			finally
			{

				// Runs on every exit path, including the early returns inside the try block, so
				// the done message always carries the final value of result.
				if (comm != null) comm.SetMessage(string.Format(EAMessageKey.DoneCount, result));
				treeStatus.Save();
			}

			return result;
		}

		/// <summary>

		/// 复制粘贴，支持计划维度，支持组维度的任务编辑
		/// </summary>
		public static Boolean SelectModels(TaskCommand comm, DBKey key, SqlColumn[] selectColumns, string[] updateColumns, MGroup parentGroup, List<Int64> uuids)
		{
			// Same guards as the range-based overload; this overload works from a caller-given
			// UUID list instead of scanning the whole table.
			if (parentGroup == null) return false;
			if (comm != null && comm.IsCancel) return false;

			Boolean result = true;

			// Assigned in the helper loop before each task is created, and read by the copy lambda
			// when that task runs.
			DBHelper sourceDBHelper = null;

			GridIndexFactory gridAgent = new GridIndexFactory(key);
			TreeEditStatusFactory treeStatus = new TreeEditStatusFactory(key.PlanID, key.ProjectPath, false);

			try
			{
				if (comm != null) comm.SetMessage(EAMessageKey.Read);
				//需要迁移数据
				//获取所有需要迁移的计划的UUID
				List<Int64> selectPlanUUIDs = new List<Int64>();
				switch (key.Level)
				{
					case EALevel.Plan:
						{
							selectPlanUUIDs.Add(parentGroup.PlanUUID);
						}
						break;
					case EALevel.Group:
						{
							using (DbConnection conn = DBHelper.GetEditorConnection(key.ProjectPath))
							{
								if (conn == null) return false;
								using (SourceTool sourceTool = new SourceTool(conn, key))
								{
									List<MGroup> allParentGroups = sourceTool.GroupGetAllParents(comm, parentGroup.UUID);
									if (allParentGroups != null && allParentGroups.Count > 0) selectPlanUUIDs.Add(allParentGroups[0].PlanUUID);
								}
							}
						}
						break;
					default:
						return false;
				}
				if (selectPlanUUIDs.Count == 0)
				{
					result = false;
					return false;
				}
				List<DBHelper> sourceDBHelpers = new List<DBHelper>(); ;
				foreach (Int64 itemPlanUUID in selectPlanUUIDs)
				{
					DBHelper itemDbHelper = new DBHelper(key.ProjectPath, itemPlanUUID);
					sourceDBHelpers.Add(itemDbHelper);
				}
				//进度控制
				Int32 taskCurrentCount = 0;
				// Progress is measured against the number of requested UUIDs, so an empty list
				// ends the call with false.
				Int32 taskTotalCount = uuids.Count;
				if (taskTotalCount == 0)
				{
					result = false;
					return false;
				}
				// Processes one batch: for each selected row it writes a re-added copy with a new
				// UUID that keeps the row's own plan and group, then either deletes the original
				// or rewrites it as updated.
				Action<List<Int64>> copyTask = (taskUuid) =>
				{
					try
					{
						if (result == false) return;
						if (comm != null && comm.IsCancel) return;

						List<SqlWhere> select = new List<SqlWhere>();
						SqlWhere where = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_UUID, taskUuid);
						select.Add(where);
						// The update and delete commands are built once with a placeholder key of
						// 0, and their key parameter is reset for each row before execution.
						using (DbCommand selectCommand = s_ISeniorIosDetail.GetSelectCommand(sourceDBHelper.Conn, select, null, null, selectColumns))
						using (DbCommand updateCommand = s_ISeniorIosDetail.GetUpdateCommand(sourceDBHelper.Conn, 0, updateColumns))
						using (DbCommand deleteCommand = s_ISeniorIosDetail.GetDeleteCommand(sourceDBHelper.Conn, 0))
						using (DbDataReader reader = ((IBasic)modelConvert).ExecuteReader(selectCommand))
						{
							if (reader != null)
							{
								while (reader.Read())
								{
									if (result == false) return;
									if (comm != null && comm.IsCancel) return;

									MSeniorIosDetail model = new MSeniorIosDetail();
									ReaderToModel(reader, model, selectColumns);

									Int64 uuid = GuidFactory.GetGuid(key);

									// Unlike the copy path, this command keeps the row's own plan
									// and group identifiers, so the new row stays in the group it
									// came from.
									DbCommand c = s_ISeniorIosDetail.GetDeleteReAddCommand(sourceDBHelper.Conn,
																									model.UUID,
																									model.PlanUUID, model.PlanID,
																									model.GroupUUID, model.GroupID,
																									uuid);
									((IBasic)modelConvert).ExecuteNonQuery(c);

									// The new row is registered under the source row's own group,
									// not under parentGroup.
									gridAgent.Add(EDataType.SeniorIosDetail, model.GroupUUID, uuid);
									// A row tagged Delete loses its original grid entry and its
									// original row; any other row is re-tagged Update with a fresh
									// timestamp, and only the columns in updateColumns are written
									// back.
									if (model.Tag == ETagType.Delete)
									{
										//删除图片
										gridAgent.Delete(EDataType.SeniorIosDetail, model.UUID);
										//删除任务工作量
										((IBasic)modelConvert).SetParameter(deleteCommand, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_UUID, model.UUID);
										((IBasic)modelConvert).ExecuteNonQuery(deleteCommand);
									}
									else
									{
										//修改
										//修改任务工作量
										model.Tag = ETagType.Update;
										// The timestamp is taken per row, so rows of one batch can
										// carry slightly different update times.
										model.LastUpdateTime = DateTime.Now;
										((IBasic)modelConvert).SetParameter(updateCommand, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_UUID, model.UUID);
										s_ISeniorIosDetail.SetParameter(updateCommand, model, updateColumns);
										((IBasic)modelConvert).ExecuteNonQuery(updateCommand);
									}

									// Marks the row's own group as edited, which matches the group
									// used for the grid index above.
									treeStatus.Add(EDataType.SeniorIosDetail, model.GroupUUID);

									Pro.Common.MyTools.CountIncrement(ref taskCurrentCount);
									comm.ReportValue(taskCurrentCount, taskTotalCount, null);
								}
							}
						}
					}
					catch (Exception ex)
					{
						new LogHelper().GetLogger("BIosDetail").Print.Error(ex);
						result = false;
					}
				};
				foreach (DBHelper itemDbHelper in sourceDBHelpers)
				{
					if (result == false) break;
					if (comm != null && comm.IsCancel) return false;
					if (((IBIosDetail)itemDbHelper.Bll).GetCount() == 0) continue;
					sourceDBHelper = itemDbHelper;
					//筛选对应表ID数据
					TaskCommand taskComm = new TaskCommand();
					taskComm.DoWork = () =>
					{
						List<Int64> taskUuid = new List<Int64>();
						foreach (var itemUuid in uuids)
						{
							if (result == false) return;
							if (comm != null && comm.IsCancel) return;
							taskUuid.Add(itemUuid);
						}

						copyTask(taskUuid);
					};
					// Each task gets its own identifier from the same generator as the row UUIDs.
					taskComm.UUID = GuidFactory.GetGuid(key);
					// With a command present, the task is queued as a child of that command on its
					// work manager; without one, it runs here, so the result checks below already
					// see its outcome.
					if (comm != null)
					{
						taskComm.ParentUUID = comm.UUID;
						taskComm.WorkManager = comm.WorkManager;
						comm.WorkManager.AddTask(taskComm);
					}
					else
					{
						taskComm.DoWork();
					}
				}
				// These checks see failures raised before this point; when the work was queued,
				// its outcome depends on when the work manager runs it.
				if (result == false) return false;
				if (comm != null && comm.IsCancel) return false;
			}
			catch (Exception e)
			{
				MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
				new LogHelper().GetLogger("BIosDetail").Print.Error(e);
				if (comm != null && comm.Worker != null) comm.Worker.ReportError(method.ReflectedType.FullName + "." + method.Name, e);
				return false;
			}
			finally
			{

				if (comm != null) comm.SetMessage(string.Format(EAMessageKey.DoneCount, result));
				treeStatus.Save();
			}

			return result;
		}

		/// <summary>

		/// 复制粘贴 组下复制出来的数据
		/// </summary>
		public static Boolean SelectModels(TaskCommand comm, DBKey key, SqlColumn[] selectColumns, string[] updateColumns, MGroup parentGroup, ConcurrentDictionary<long, long> parentDic, List<Int64> uuids)
		{
			// Works like the UUID-list overload, but each row is copied into parentGroup and the
			// caller's parentDic is filled with the groups touched by the copy.
			if (parentGroup == null) return false;
			if (comm != null && comm.IsCancel) return false;

			Boolean result = true;

			DBHelper sourceDBHelper = null;

			GridIndexFactory gridAgent = new GridIndexFactory(key);
			TreeEditStatusFactory treeStatus = new TreeEditStatusFactory(key.PlanID, key.ProjectPath, false);

			try
			{
				if (comm != null) comm.SetMessage(EAMessageKey.Read);
				//需要迁移数据
				//获取所有需要迁移的计划的UUID
				List<Int64> selectPlanUUIDs = new List<Int64>();
				switch (key.Level)
				{
					case EALevel.Plan:
						{
							selectPlanUUIDs.Add(parentGroup.PlanUUID);
						}
						break;
					case EALevel.Group:
						{
							using (DbConnection conn = DBHelper.GetEditorConnection(key.ProjectPath))
							{
								if (conn == null) return false;
								using (SourceTool sourceTool = new SourceTool(conn, key))
								{
									List<MGroup> allParentGroups = sourceTool.GroupGetAllParents(comm, parentGroup.UUID);
									if (allParentGroups != null && allParentGroups.Count > 0) selectPlanUUIDs.Add(allParentGroups[0].PlanUUID);
								}
							}
						}
						break;
					default:
						return false;
				}
				if (selectPlanUUIDs.Count == 0)
				{
					result = false;
					return false;
				}
				List<DBHelper> sourceDBHelpers = new List<DBHelper>(); ;
				foreach (Int64 itemPlanUUID in selectPlanUUIDs)
				{
					DBHelper itemDbHelper = new DBHelper(key.ProjectPath, itemPlanUUID);
					sourceDBHelpers.Add(itemDbHelper);
				}
				//进度控制
				Int32 taskCurrentCount = 0;
				// The number of requested UUIDs is the progress total, and an empty list ends the
				// call with false.
				Int32 taskTotalCount = uuids.Count;
				if (taskTotalCount == 0)
				{
					result = false;
					return false;
				}
				// For each selected row it first writes a copy bound to the target group, then
				// deletes or updates the original according to its tag, just as the re-add path
				// does.
				Action<List<Int64>> copyTask = (taskUuid) =>
				{
					try
					{
						if (result == false) return;
						if (comm != null && comm.IsCancel) return;

						List<SqlWhere> select = new List<SqlWhere>();
						SqlWhere where = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_UUID, taskUuid);
						select.Add(where);
						using (DbCommand selectCommand = s_ISeniorIosDetail.GetSelectCommand(sourceDBHelper.Conn, select, null, null, selectColumns))
						using (DbCommand updateCommand = s_ISeniorIosDetail.GetUpdateCommand(sourceDBHelper.Conn, 0, updateColumns))
						using (DbCommand deleteCommand = s_ISeniorIosDetail.GetDeleteCommand(sourceDBHelper.Conn, 0))
						using (DbDataReader reader = ((IBasic)modelConvert).ExecuteReader(selectCommand))
						{
							if (reader != null)
							{
								while (reader.Read())
								{
									if (result == false) return;
									if (comm != null && comm.IsCancel) return;

									MSeniorIosDetail model = new MSeniorIosDetail();
									ReaderToModel(reader, model, selectColumns);

									Int64 uuid = GuidFactory.GetGuid(key);

									// The copy takes parentGroup's plan and group identifiers and
									// a fresh UUID; the original row keeps its own group.
									DbCommand c = s_ISeniorIosDetail.GetCopyCommand(sourceDBHelper.Conn, model.UUID, parentGroup.PlanUUID, parentGroup.PlanID, parentGroup.UUID, parentGroup.ID, uuid);
									((IBasic)modelConvert).ExecuteNonQuery(c);

									// The grid and tree entries for the copy go under the target
									// group; the entry written just after them under the source
									// group is handled further down.
									gridAgent.Add(EDataType.SeniorIosDetail, parentGroup.UUID, uuid);
									treeStatus.Add(EDataType.SeniorIosDetail, parentGroup.UUID);
									// This entry is overwritten for the same key a few lines
									// below; after both writes, the source group maps to itself,
									// and the mapping to parentGroup.UUID does not last past the
									// row.
									parentDic[model.GroupUUID] = parentGroup.UUID;
									if (model.Tag == ETagType.Delete)
									{
										//删除图片
										gridAgent.Delete(EDataType.SeniorIosDetail, model.UUID);
										//删除任务工作量
										((IBasic)modelConvert).SetParameter(deleteCommand, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_UUID, model.UUID);
										((IBasic)modelConvert).ExecuteNonQuery(deleteCommand);
									}
									else
									{
										//修改
										//修改任务工作量
										model.Tag = ETagType.Update;
										model.LastUpdateTime = DateTime.Now;
										((IBasic)modelConvert).SetParameter(updateCommand, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_UUID, model.UUID);
										s_ISeniorIosDetail.SetParameter(updateCommand, model, updateColumns);
										((IBasic)modelConvert).ExecuteNonQuery(updateCommand);
									}
									// Marks the source group as edited as well, since its original
									// row was just updated or deleted.
									treeStatus.Add(EDataType.SeniorIosDetail, model.GroupUUID);
									parentDic[model.GroupUUID] = model.GroupUUID;
									Pro.Common.MyTools.CountIncrement(ref taskCurrentCount);
									comm.ReportValue(taskCurrentCount, taskTotalCount, null);
								}
							}
						}
					}
					catch (Exception ex)
					{
						new LogHelper().GetLogger("BIosDetail").Print.Error(ex);
						result = false;
					}
				};
				foreach (DBHelper itemDbHelper in sourceDBHelpers)
				{
					if (result == false) break;
					if (comm != null && comm.IsCancel) return false;
					if (((IBIosDetail)itemDbHelper.Bll).GetCount() == 0) continue;
					sourceDBHelper = itemDbHelper;
					//筛选对应表ID数据
					TaskCommand taskComm = new TaskCommand();
					// Collects every requested UUID into one batch, stopping early on failure or
					// cancellation, and then runs a single copy pass.
					taskComm.DoWork = () =>
					{
						List<Int64> taskUuid = new List<Int64>();
						foreach (var itemUuid in uuids)
						{
							if (result == false) return;
							if (comm != null && comm.IsCancel) return;
							taskUuid.Add(itemUuid);
						}

						copyTask(taskUuid);
					};
					taskComm.UUID = GuidFactory.GetGuid(key);
					if (comm != null)
					{
						taskComm.ParentUUID = comm.UUID;
						taskComm.WorkManager = comm.WorkManager;
						comm.WorkManager.AddTask(taskComm);
					}
					else
					{
						taskComm.DoWork();
					}
				}
				if (result == false) return false;
				if (comm != null && comm.IsCancel) return false;
			}
			catch (Exception e)
			{
				MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
				new LogHelper().GetLogger("BIosDetail").Print.Error(e);
				if (comm != null && comm.Worker != null) comm.Worker.ReportError(method.ReflectedType.FullName + "." + method.Name, e);
				return false;
			}
			finally
			{

				if (comm != null) comm.SetMessage(string.Format(EAMessageKey.DoneCount, result));
				treeStatus.Save();
			}

			return result;
		}

		/// <summary>

		/// 复制粘贴，没有资源树维度的复制
		/// </summary>
		public static Boolean SelectModels(DBHelper _SourceDBHelper, DBHelper _TargetDBHelper, TaskCommand comm, DBKey key, SqlColumn[] _SelectColumns, MGroup _ParentGroup, List<String> _ValidColumns, String _Para)
		{
			// Copies every row of the source database into the target database under the given
			// group, with no tree status; only the grid index is updated.
			if (comm != null && comm.IsCancel) return false;

			Boolean result = true;

			GridIndexFactory gridAgent = new GridIndexFactory(key);

			try
			{
				if (comm != null) comm.SetMessage(EAMessageKey.Read);

				// This check sits inside the try block, so the finally block still posts the done
				// message when the group is missing.
				if (_ParentGroup == null) return false;
				//进度控制
				Int32 taskCurrentCount = 0;
				Int32 taskRemainder = 0;
				Int32 taskDiv = 0;
				// The count comes from the source helper's whole table and sets both the range
				// sizes and the progress total.
				Int32 taskTotalCount = ((IBIosDetail)_SourceDBHelper.Bll).GetCount();
				if (taskTotalCount == 0) return false;
				// Inserts one batch into the target: it reads all columns of each source row,
				// rebinds the row to the parent group's plan and group, applies add defaults,
				// revalidates three columns, merges the validation results into LocalStatus and
				// writes the row through the insert command.
				Action<List<Int64>> insertTask = (taskUuid) =>
				{
					try
					{
						if (result == false) return;
						if (comm != null && comm.IsCancel) return;

						List<SqlWhere> select = new List<SqlWhere>();
						SqlWhere where = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_UUID, taskUuid);
						select.Add(where);
						// Passing null as the column list selects every column, because the insert
						// needs the whole row.
						using (DbCommand selectCommand = s_ISeniorIosDetail.GetSelectCommand(_SourceDBHelper.Conn, select, null, null, null))
						using (DbCommand insertCommand = s_ISeniorIosDetail.GetInsertCommand(_TargetDBHelper.Conn))
						using (DbDataReader reader = ((IBasic)modelConvert).ExecuteReader(selectCommand))
						{
							if (reader != null)
							{
								while (reader.Read())
								{
									if (result == false) return;
									if (comm != null && comm.IsCancel) return;

									MSeniorIosDetail model = new MSeniorIosDetail();
									ReaderToModel(reader, model, null);
									// The group and plan identifiers are replaced before defaults
									// and validation run, so both see the row as belonging to the
									// target group.
									model.GroupID = _ParentGroup.ID;
									model.GroupUUID = _ParentGroup.UUID;
									model.PlanID = _ParentGroup.PlanID;
									model.PlanUUID = _ParentGroup.PlanUUID;
									// Keeps the stored LocalStatus string; it is replaced below
									// after the merge with fresh validation results.
									String ls = model.LocalStatus;
									SetAddDefault(key, model);
									// Only these three columns are revalidated, and only their
									// entries in LocalStatus are replaced.
									List<String> _Cols = new List<String>() { ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_ConsumeTime, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_Description, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_Toggle };
									// Each validation failure becomes one LocalStatus entry
									// holding the column name and its error code.
									List<ValidResult> result1 = ToValid(key, model, _Cols, true);
									List<LocalStatusModel> ets = new List<LocalStatusModel>();
									if (result1 != null && result1.Count > 0)
									{
										foreach (ValidResult item1 in result1)
										{
											LocalStatusModel eta = new LocalStatusModel();
											eta.ColumnName = item1.ColumnName;
											eta.ErrorCode = item1.ErrorCode;
											ets.Add(eta);
										}
									}
									// Merge example: stored [Description e1, Toggle e2] with a new
									// result [Description e3] drops both Description and Toggle,
									// because both are in _Cols, and keeps [Description e3]; with
									// no new results the two are dropped and nothing is added.
									System.Collections.Generic.List<LocalStatusModel> ls2 = JsonHelper.Deserialize<System.Collections.Generic.List<LocalStatusModel>>(model.LocalStatus);
									if (ets != null && ets.Count > 0)
									{
										if (ls2 == null)
										{
											ls2 = new System.Collections.Generic.List<LocalStatusModel>();
										}
										else
										{
											ls2.RemoveAll(e => _Cols.Contains(e.ColumnName));
										}
										ls2.AddRange(ets);
									}
									else if (ls2 != null)
									{
										ls2.RemoveAll(e => _Cols.Contains(e.ColumnName));
									}
									// A list left empty is stored as an empty string rather than
									// as serialized empty JSON.
									if (ls2 == null || ls2.Count == 0)
									{
										ls = "";
									}
									else
									{
										ls = JsonHelper.SerializeObject(ls2);
									}
									model.LocalStatus = ls;
									// Runs after LocalStatus is set, so the tracked values see the
									// merged status.
									UpdateTrackPara(key, model, _ValidColumns, _Para);

									// Binds every field of the prepared model to the insert
									// command before each execution.
									s_ISeniorIosDetail.SetParameter(insertCommand, model);
									((IBasic)modelConvert).ExecuteNonQuery(insertCommand);

									// The grid entry uses the row's UUID as read from the source,
									// under the target group.
									gridAgent.Add(EDataType.SeniorIosDetail, model.GroupUUID, model.UUID);

									Pro.Common.MyTools.CountIncrement(ref taskCurrentCount);
									comm.ReportValue(taskCurrentCount, taskTotalCount, null);
								}
							}
						}
					}
					catch (Exception ex)
					{
						new LogHelper().GetLogger("BIosDetail").Print.Error(ex);
						result = false;
					}
				};
				ParallelOptions pOption = new ParallelOptions();
				CancellationTokenSource cancelToken = new CancellationTokenSource();
				pOption.CancellationToken = cancelToken.Token;
				taskRemainder = taskTotalCount % 10;
				// Same sizing as the first copy method: fewer than ten rows make a single range,
				// and otherwise ranges of one tenth of the rows, with the remainder left to a
				// final short range.
				taskDiv = taskTotalCount < 10 ? taskTotalCount : (taskTotalCount - taskRemainder) / 10;
				OrderablePartitioner<Tuple<Int64, Int64>> items = Partitioner.Create(0L, taskTotalCount, taskDiv);
				Parallel.ForEach(items, pOption, (range) =>
				{
					if (result == false) return;
					if (comm != null && comm.IsCancel)
					{
						if (!pOption.CancellationToken.IsCancellationRequested) cancelToken.Cancel();
						return;
					}

					Int64 start = range.Item1 + 1;
					// The remainder is added to each range's count; for 57 rows, the remainder is
					// 7 and ranges are 5 wide, so range 5–10 asks GetModels for 12 rows starting
					// at 6.
					Int64 count = range.Item2 - range.Item1 + (long)taskRemainder;
					Int32 index = 0;
					List<Int64> taskUuid = new List<Int64>();
					foreach (var item in ((IBIosDetail)_SourceDBHelper.Bll).GetModels(start, count, null, null))
					{
						if (result == false) return;
						if (comm != null && comm.IsCancel)
						{
							if (!pOption.CancellationToken.IsCancellationRequested) cancelToken.Cancel();
							return;
						}
						taskUuid.Add(item.UUID);
						index++;
						// When source and target share a connection, each row is inserted on its
						// own; otherwise rows are grouped 50 at a time.
						if (index % 50 != 0 && _TargetDBHelper.Conn != _SourceDBHelper.Conn) continue;
						new LogHelper().GetLogger("").Debug("iOS配置列表-->复制粘贴-->数据量" + "/50=\t" + index / 50 + "\t++");
						insertTask(taskUuid);
						taskUuid.Clear();
					}
					// The range's last group, of fewer than 50 rows, goes out when the range ends.
					if (taskUuid.Count > 0) insertTask(taskUuid);
				});
				if (result == false) return false;
				if (comm != null && comm.IsCancel) return false;
			}
			catch (Exception e)
			{
				MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
				new LogHelper().GetLogger("BIosDetail").Print.Error(e);
				if (comm != null && comm.Worker != null) comm.Worker.ReportError(method.ReflectedType.FullName + "." + method.Name, e);
				return false;
			}
			finally
			{

				if (comm != null) comm.SetMessage(string.Format(EAMessageKey.DoneCount, result));
			}

			return result;
		}

		/// <summary>
		/// 替换选中数据的单个参数值
		/// </summary>
		public static Boolean SelectModels(TaskCommand comm, DBKey key, Dictionary<SqlColumn[], string[]> updateColumns, SqlColumn replaceColumn, string strSource, string strTarget)
		{
			// Replaces one text value across the selected rows; the rows are chosen by plan, group
			// or dimension, and each entry of updateColumns pairs the columns to read with the
			// columns to write.
			if (comm != null && comm.IsCancel) return false;

			Boolean result = true;
			// One timestamp taken at the start is handed to SetValue for every row, so all
			// replaced rows share it.
			DateTime updateTime = DateTime.Now;

			DBHelper selectDBHelper = null;

			GridIndexFactory gridAgent = new GridIndexFactory(key);
			// This tree status uses the two-argument constructor with true, unlike the plan-bound
			// factories in the copy methods.
			TreeEditStatusFactory treeStatus = new TreeEditStatusFactory(key.ProjectPath, true);

			try
			{
				if (comm != null) comm.SetMessage(EAMessageKey.Read);

				List<SqlWhere> where = new List<SqlWhere>();

				#region 所有任务从组解析查询条件
				// Each entry pairs a level with an identifier; group entries are turned into group
				// UUIDs further down.
				List<Tuple<EALevel, Int64>> listGroup = new List<Tuple<EALevel, Int64>>();
				switch (key.Level)
				{
					// At plan level the plan is loaded but nothing is added, so only
					// key.GroupUUIDs can supply groups to the filter.
					case EALevel.Plan:
						{
							using (DBHelper sourceDBHelper = new DBHelper(key.ProjectPath, key.PlanID))
							{
								((IBPlan)sourceDBHelper.Bll).GetModel(key.PlanID);
								break;
							}
						}

					case EALevel.Group:
						{
							// At group level the filter is the single group named by key.GroupID.
							listGroup.Add(new Tuple<EALevel, Int64>(key.Level, key.GroupID));
						}
						break;
					// Sorts the dimension values into a device, version, equipment or member list;
					// each test compares the dimension name with key.Dimension, and empty values
					// are skipped.
					case EALevel.Dimension:
						{
							if (key.DimensionValues == null) return false;
							if (key.DimensionValues.Count == 0) return false;

							List<String> devices = new List<String>();
							List<String> versions = new List<String>();
							List<String> equipements = new List<String>();
							List<String> members = new List<String>();

							foreach (String itemDV in key.DimensionValues)
							{
								if (String.IsNullOrEmpty(itemDV)) continue;
								if (EDimension.Equipement_Lower.ToString() == key.Dimension) equipements.Add(itemDV);
								if (EDimension.DevicePlatform_Lower.ToString() == key.Dimension) devices.Add(itemDV);
								if (EDimension.PlatformVersion_Lower.ToString() == key.Dimension) versions.Add(itemDV);
								if (EDimension.Member_Lower.ToString() == key.Dimension) members.Add(itemDV);
							}
							// No usable value for any supported dimension means there is nothing
							// to select.
							if (devices.Count == 0 && versions.Count == 0 && equipements.Count == 0 && members.Count == 0) return false;

							//先获取维度设备列表
							if (devices.Count > 0 || versions.Count > 0 || equipements.Count > 0)
							{
								// Device, version and equipment conditions are ANDed over the
								// report-form rows, and each matching row adds its group
								// identifier.
								List<SqlWhere> select = new List<SqlWhere>();
								if (devices.Count > 0)
								{
									SqlWhere whereEquipement = ReportFormsFactory.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_ReportForms)new MMatch()).f_DevicePlatform, devices);
									select.Add(whereEquipement);
								}
								if (versions.Count > 0)
								{
									SqlWhere whereRank = ReportFormsFactory.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_ReportForms)new MMatch()).f_PlatformVersion, versions);
									select.Add(whereRank);
								}
								if (equipements.Count > 0)
								{
									SqlWhere whereEquipement = ReportFormsFactory.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_ReportForms)new MMatch()).f_Equipement, equipements);
									select.Add(whereEquipement);
								}
								using (DBHelper matchDBHelper = new DBHelper(key.ProjectPath, key.PlanID))
								using (DbCommand selectCommand = ReportFormsFactory.modelConvert.GetSelectCommand(matchDBHelper.Conn, select))
								using (DbDataReader reader = ((IBasic)ReportFormsFactory.modelConvert).ExecuteReader(selectCommand))
								{
									if (reader != null)
									{
										while (reader.Read())
										{
											// After a failure the loop stops reading, but
											// cancellation returns false at once; the using blocks
											// still dispose the reader and helper.
											if (result == false) break;
											if (comm != null && comm.IsCancel) return false;
											MReportForms modelMatch = new MReportForms();
											ReportFormsFactory.modelConvert.ReaderToModel(reader, modelMatch);
											listGroup.Add(new Tuple<EALevel, Int64>(EALevel.Group, modelMatch.GroupID));
										}
									}
								}
							}
							//获取维度成员列表
							if (members.Count > 0)
							{
								// Members are matched by name in the project-level database, and
								// the group-people rows for those people supply further group
								// identifiers.
								List<SqlWhere> select = new List<SqlWhere>();
								SqlWhere whereMember = PeopleFactory.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_People)new MPeople()).f_Name, members);
								select.Add(whereMember);
								List<Int64> memberUUIDs = new List<Int64>();
								// People are read through a project-wide helper, while
								// group-people rows are read through a helper for key.PlanID.
								using (DBHelper sourceDBHelper = new DBHelper(key.ProjectPath))
								using (DbCommand selectCommand = PeopleFactory.modelConvert.GetSelectCommand(sourceDBHelper.Conn, select))
								using (DbDataReader reader = ((IBasic)PeopleFactory.modelConvert).ExecuteReader(selectCommand))
								{
									if (reader != null)
									{
										while (reader.Read())
										{
											if (result == false) break;
											if (comm != null && comm.IsCancel) return false;
											MPeople model = new MPeople();
											PeopleFactory.modelConvert.ReaderToModel(reader, model);
											memberUUIDs.Add(model.UUID);
										}
									}
								}
								if (memberUUIDs != null && memberUUIDs.Count > 0)
								{
									List<SqlWhere> selectGroupPeople = new List<SqlWhere>();
									SqlWhere whereEquipement = GroupPeopleFactory.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_GroupPeople)new MGroupPeople()).f_PeopleUUID, memberUUIDs);
									selectGroupPeople.Add(whereEquipement);

									using (DBHelper matchDBHelper = new DBHelper(key.ProjectPath, key.PlanID))
									using (DbCommand selectCommand = GroupPeopleFactory.modelConvert.GetSelectCommand(matchDBHelper.Conn, selectGroupPeople))
									using (DbDataReader reader = ((IBasic)GroupPeopleFactory.modelConvert).ExecuteReader(selectCommand))
									{
										if (reader != null)
										{
											while (reader.Read())
											{
												if (result == false) break;
												if (comm != null && comm.IsCancel) return false;
												MGroupPeople modelMatch = new MGroupPeople();
												GroupPeopleFactory.modelConvert.ReaderToModel(reader, modelMatch);
												listGroup.Add(new Tuple<EALevel, Int64>(EALevel.Group, modelMatch.GroupID));
											}
										}
									}
								}
							}
						}
						break;
					default:
						return false;
				}

				// Limits the search to the collected groups within key.PlanUUID; with no entries,
				// this condition is left out.
				if (listGroup.Count > 0) where.Add(BIosDetail.modelConvert.GetWhereInGroups(ESqlConnectionSign.And, key.PlanUUID, listGroup));
				// Starts from the caller's explicit group UUIDs and adds the resolved groups
				// without duplicates.
				List<Int64> selectGroupUUID = new List<Int64>();
				if (key.GroupUUIDs != null) selectGroupUUID.AddRange(key.GroupUUIDs);
				if (listGroup != null && listGroup.Count > 0)
				{
					if (key.GroupUUIDs == null) selectGroupUUID.Clear();
					foreach (Tuple<EALevel, Int64> itemGroup in listGroup)
					{
						// A plan-level entry stands for key.GroupUUID, though entries added above
						// are always at group level.
						if (itemGroup.Item1 == EALevel.Plan)
						{
							if (!selectGroupUUID.Contains(key.GroupUUID))
								selectGroupUUID.Add(key.GroupUUID);
							continue;
						}
						if (itemGroup.Item1 != EALevel.Group) continue;

						DataBaseCache dbCache = new DataBaseCache(key);
						// Turns a group identifier into a group UUID through the data cache, using
						// the key's level cast to a tree type.
						Int64 uuid = dbCache.GetGroupUUID((ETreeType)key.Level, itemGroup.Item2);
						if (!selectGroupUUID.Contains(uuid))
							selectGroupUUID.Add(uuid);
					}
				}
				// Without any group UUID, there are no rows to select.
				if (selectGroupUUID.Count == 0) return false;
				where.Add(BIosDetail.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_GroupUUID, selectGroupUUID));
				#endregion

				// Opened once for the whole job and closed in the finally block whether or not the
				// job succeeds.
				selectDBHelper = new DBHelper(key.ProjectPath, key.PlanID);

				// Handed to SetValue for every row, so it gathers replace records across all
				// parallel workers.
				List<ReplaceModel> lists = new List<ReplaceModel>();
				//进度控制
				Int32 taskCurrentCount = 0;
				Int32 taskRemainder = 0;
				Int32 taskDiv = 0;
				// The total counts only rows that match the group filter, and it sets both the
				// range sizes and the progress total.
				Int32 taskTotalCount = ((IBIosDetail)selectDBHelper.Bll).GetCount(where);
				if (taskTotalCount == 0)
				{
					result = false;
					if (comm != null) comm.SetMessage(String.Format(EAMessageKey.DoneCount, result));
					return false;
				}
				ParallelOptions pOption = new ParallelOptions();
				CancellationTokenSource cancelToken = new CancellationTokenSource();
				pOption.CancellationToken = cancelToken.Token;
				taskRemainder = taskTotalCount % 10;
				taskDiv = (taskTotalCount - taskRemainder) / 10;
				OrderablePartitioner<Tuple<Int64, Int64>> items = Partitioner.Create(0L, taskTotalCount, taskDiv);
				try
				{
					// Each range pages the filtered rows by position and sends their UUIDs on in
					// groups of 50.
					Parallel.ForEach(items, pOption, (range) =>
					{
						if (result == false) return;
						if (comm != null && comm.IsCancel)
						{
							if (!pOption.CancellationToken.IsCancellationRequested) cancelToken.Cancel();
							return;
						}

						Int64 start = range.Item1 + 1;
						Int64 count = range.Item2 - range.Item1 + (long)taskRemainder;

						Int32 index = 0;
						List<Int64> taskUuid = new List<Int64>();
						foreach (var item in ((IBIosDetail)selectDBHelper.Bll).GetModels(start, count, where, null))
						{
							if (result == false) return;
							if (comm != null && comm.IsCancel)
							{
								if (!pOption.CancellationToken.IsCancellationRequested) cancelToken.Cancel();
								return;
							}
							taskUuid.Add(item.UUID);
							index++;
							// A group is processed only once it reaches 50 UUIDs; the log line
							// records how many groups this range has sent.
							if (index % 50 != 0) continue;
							new LogHelper().GetLogger("").Debug("iOS配置列表-->批量替换-->数据量" + "/50=\t" + index / 50 + "\t++");

							List<SqlWhere> select = new List<SqlWhere>();
							SqlWhere wcontain = BIosDetail.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_UUID, taskUuid);
							select.Add(wcontain);
							// Each dictionary entry is its own pass: it selects the key columns,
							// and SetValue fills the value columns that are written back.
							foreach (KeyValuePair<SqlColumn[], string[]> tempUpdate in updateColumns)
							{
								using (DbCommand selectCommand = ((IBIosDetail)selectDBHelper.Bll).modelConvert.GetSelectCommand(selectDBHelper.Conn, select, null, null, tempUpdate.Key))
								using (DbCommand updateCommand = ((IBIosDetail)selectDBHelper.Bll).modelConvert.GetUpdateCommand(selectDBHelper.Conn, 0, tempUpdate.Value))
								using (DbDataReader reader = ((IBIosDetail)selectDBHelper.Bll).ExecuteReader(selectCommand))
								{
									if (reader != null)
									{
										while (reader.Read())
										{
											if (result == false) return;
											if (comm != null && comm.IsCancel)
											{
												if (!pOption.CancellationToken.IsCancellationRequested) cancelToken.Cancel();
												return;
											}
											MSeniorIosDetail tempModel = new MSeniorIosDetail();
											((IBIosDetail)selectDBHelper.Bll).modelConvert.ReaderToModel(reader, tempModel, tempUpdate.Key);

											// SetValue receives the source and target strings, the
											// result flag and the shared timestamp; only rows for
											// which it returns true are written.
											if (SetValue(key, ref strSource, ref strTarget, ref result, comm, updateTime, tempModel, lists, tempUpdate.Value))
											{
												((IBasic)BIosDetail.modelConvert).SetParameter(updateCommand, ((JW_SeniorIosDetail)new MSeniorIosDetail()).f_UUID, tempModel.UUID);
												BIosDetail.modelConvert.SetParameter(updateCommand, tempModel, tempUpdate.Value);
												((IBasic)BIosDetail.modelConvert).ExecuteNonQuery(updateCommand);
											}

											Pro.Common.MyTools.CountIncrement(ref taskCurrentCount);
											comm.ReportValue(taskCurrentCount, taskTotalCount, null);
										}
									}
								}
							}
							// Progress gains the batch size here on top of the per-row increments
							// above.
							taskCurrentCount += taskUuid.Count;
							taskUuid.Clear();
						}
					});
				}
				catch (Exception e)
				{
					// Cancels the token so that workers still waiting in the partitioner stop,
					// then returns false; the outer finally still closes the helper and saves tree
					// status.
					cancelToken.Cancel();

					result = false;
					new LogHelper().GetLogger("BIosDetail").Print.Error(e);
					return false;
				}
				if (result == false) return false;
				if (comm != null && comm.IsCancel) return false;
			}
			catch (Exception e)
			{
				MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
				new LogHelper().GetLogger("BIosDetail").Print.Error(e);
				if (comm != null && comm.Worker != null) comm.Worker.ReportError(method.ReflectedType.FullName + "." + method.Name, e);
				return false;
			}
			finally
			{
				if (selectDBHelper != null) selectDBHelper.Close();

				if (comm != null) comm.SetMessage(string.Format(EAMessageKey.DoneCount, result));
				treeStatus.Save();
			}

			return result;
		}
		/// <summary>
		/// 替换选中的数据的单个参数值，参考批量修改按钮
		/// </summary>
		public static Boolean ModifyModel(TaskCommand comm, DBKey key, AdvEditResult _EditResult, URLEditModel aData)
		{
			// Applies one batch-edit result to every row in the selected groups; per row it sets
			// defaults, merges the stored validation results and writes only the edited columns.
			if (comm != null && comm.IsCancel) return false;

			Boolean result = true;
			DateTime updateTime = DateTime.Now;

			TreeEditStatusFactory treeStatus = new TreeEditStatusFactory(key.PlanID, key.ProjectPath, false);

			DBHelper _DBHelper = null;

			try
			{
				if (comm != null) comm.SetMessage(EAMessageKey.Read);
				// The select list starts with UUID; each edited column, plus UUID, Tag,
				// LastUpdateTime, LocalStatus and ConsumeTime, is added once if MIosDetail has a
				// matching property.
				SqlColumn[] __SelectColumns = new SqlColumn[] { ((JW_IosDetail)new MIosDetail()).f_UUID };
				MIosDetail model = new MIosDetail();
				List<String> updateColoumTotal = new List<string>(_EditResult.Coloums);
				updateColoumTotal.Add(((JW_IosDetail)new MIosDetail()).f_UUID);
				updateColoumTotal.Add(((JW_IosDetail)new MIosDetail()).f_Tag);
				updateColoumTotal.Add(((JW_IosDetail)new MIosDetail()).f_LastUpdateTime);
				updateColoumTotal.Add(((JW_IosDetail)new MIosDetail()).f_LocalStatus);
				updateColoumTotal.Add(((JW_IosDetail)new MIosDetail()).f_ConsumeTime);
				foreach (var item in updateColoumTotal)
				{
					PropertyInfo propertyInfo = item.GetProperty(model.GetType());
					if (propertyInfo == null) continue;
					SqlColumn listItem = new SqlColumn(propertyInfo);
					// Names without a property on MIosDetail are skipped, and Contains keeps
					// columns from being added twice.
					if (!__SelectColumns.Contains(listItem)) Tools.ArrayAdd(ref __SelectColumns, listItem);
				}
				// Only the edited columns are written back; the extra columns above are read so
				// that defaults and status can be computed.
				String[] _UpdateColumns = _EditResult.Coloums.ToArray();

				#region 所有任务从组解析查询条件
				List<Tuple<EALevel, Int64>> listGroup = new List<Tuple<EALevel, Int64>>();
				// Same group resolution as the replace method: the plan level adds nothing, the
				// group level adds key.GroupID, and dimensions go through report forms or group
				// members.
				switch (key.Level)
				{
					case EALevel.Plan:
						{
							using (DBHelper sourceDBHelper = new DBHelper(key.ProjectPath, key.PlanID))
							{
								((IBPlan)sourceDBHelper.Bll).GetModel(key.PlanID);
								break;
							}
						}

					case EALevel.Group:
						{
							listGroup.Add(new Tuple<EALevel, Int64>(key.Level, key.GroupID));
						}
						break;
					case EALevel.Dimension:
						{
							if (key.DimensionValues == null) return false;
							if (key.DimensionValues.Count == 0) return false;

							List<String> devices = new List<String>();
							List<String> versions = new List<String>();
							List<String> equipements = new List<String>();
							List<String> members = new List<String>();

							foreach (String itemDV in key.DimensionValues)
							{
								if (String.IsNullOrEmpty(itemDV)) continue;
								if (EDimension.Equipement_Lower.ToString() == key.Dimension) equipements.Add(itemDV);
								if (EDimension.DevicePlatform_Lower.ToString() == key.Dimension) devices.Add(itemDV);
								if (EDimension.PlatformVersion_Lower.ToString() == key.Dimension) versions.Add(itemDV);
								if (EDimension.Member_Lower.ToString() == key.Dimension) members.Add(itemDV);
							}
							if (devices.Count == 0 && versions.Count == 0 && equipements.Count == 0 && members.Count == 0) return false;

							//先获取维度设备列表
							if (devices.Count > 0 || versions.Count > 0 || equipements.Count > 0)
							{
								List<SqlWhere> select = new List<SqlWhere>();
								if (devices.Count > 0)
								{
									SqlWhere whereEquipement = ReportFormsFactory.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_ReportForms)new MMatch()).f_DevicePlatform, devices);
									select.Add(whereEquipement);
								}
								if (versions.Count > 0)
								{
									SqlWhere whereRank = ReportFormsFactory.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_ReportForms)new MMatch()).f_PlatformVersion, versions);
									select.Add(whereRank);
								}
								if (equipements.Count > 0)
								{
									SqlWhere whereEquipement = ReportFormsFactory.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_ReportForms)new MMatch()).f_Equipement, equipements);
									select.Add(whereEquipement);
								}
								using (DBHelper matchDBHelper = new DBHelper(key.ProjectPath, key.PlanID))
								using (DbCommand selectCommand = ReportFormsFactory.modelConvert.GetSelectCommand(matchDBHelper.Conn, select))
								using (DbDataReader reader = ((IBasic)ReportFormsFactory.modelConvert).ExecuteReader(selectCommand))
								{
									if (reader != null)
									{
										while (reader.Read())
										{
											if (result == false) break;
											if (comm != null && comm.IsCancel) return false;
											MReportForms modelMatch = new MReportForms();
											ReportFormsFactory.modelConvert.ReaderToModel(reader, modelMatch);
											listGroup.Add(new Tuple<EALevel, Int64>(EALevel.Group, modelMatch.GroupID));
										}
									}
								}
							}
							//获取维度成员列表
							if (members.Count > 0)
							{
								List<SqlWhere> select = new List<SqlWhere>();
								SqlWhere whereMember = PeopleFactory.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_People)new MPeople()).f_Name, members);
								select.Add(whereMember);
								List<Int64> memberUUIDs = new List<Int64>();
								using (DBHelper sourceDBHelper = new DBHelper(key.ProjectPath))
								using (DbCommand selectCommand = PeopleFactory.modelConvert.GetSelectCommand(sourceDBHelper.Conn, select))
								using (DbDataReader reader = ((IBasic)PeopleFactory.modelConvert).ExecuteReader(selectCommand))
								{
									if (reader != null)
									{
										while (reader.Read())
										{
											if (result == false) break;
											if (comm != null && comm.IsCancel) return false;
											MPeople modelPeople = new MPeople();
											PeopleFactory.modelConvert.ReaderToModel(reader, modelPeople);
											memberUUIDs.Add(modelPeople.UUID);
										}
									}
								}
								if (memberUUIDs != null && memberUUIDs.Count > 0)
								{
									List<SqlWhere> selectGroupPeople = new List<SqlWhere>();
									SqlWhere whereEquipement = GroupPeopleFactory.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_GroupPeople)new MGroupPeople()).f_PeopleUUID, memberUUIDs);
									selectGroupPeople.Add(whereEquipement);

									using (DBHelper matchDBHelper = new DBHelper(key.ProjectPath, key.PlanID))
									using (DbCommand selectCommand = GroupPeopleFactory.modelConvert.GetSelectCommand(matchDBHelper.Conn, selectGroupPeople))
									using (DbDataReader reader = ((IBasic)GroupPeopleFactory.modelConvert).ExecuteReader(selectCommand))
									{
										if (reader != null)
										{
											while (reader.Read())
											{
												if (result == false) break;
												if (comm != null && comm.IsCancel) return false;
												MGroupPeople modelMatch = new MGroupPeople();
												GroupPeopleFactory.modelConvert.ReaderToModel(reader, modelMatch);
												listGroup.Add(new Tuple<EALevel, Int64>(EALevel.Group, modelMatch.GroupID));
											}
										}
									}
								}
							}
						}
						break;
					default:
						return false;
				}

				List<Int64> taskGroupUUID = new List<Int64>();
				List<Int64> selectGroupUUID = new List<Int64>();
				if (key.GroupUUIDs != null) selectGroupUUID.AddRange(key.GroupUUIDs);
				if (listGroup != null && listGroup.Count > 0)
				{
					if (key.GroupUUIDs == null) selectGroupUUID.Clear();
					foreach (Tuple<EALevel, Int64> itemGroup in listGroup)
					{
						if (itemGroup.Item1 == EALevel.Plan)
						{
							if (!selectGroupUUID.Contains(key.GroupUUID))
								selectGroupUUID.Add(key.GroupUUID);
							taskGroupUUID.Add(key.GroupUUID);
							continue;
						}
						if (itemGroup.Item1 != EALevel.Group) continue;

						DataBaseCache dbCache = new DataBaseCache(key);
						Int64 uuid = dbCache.GetGroupUUID((ETreeType)key.Level, itemGroup.Item2);
						if (!selectGroupUUID.Contains(uuid))
							selectGroupUUID.Add(uuid);
						taskGroupUUID.Add(uuid);
					}
				}
				if (selectGroupUUID.Count == 0) return false;

				// Both conditions are added, the group-list condition even when the list is empty,
				// along with the group UUID condition.
				List<SqlWhere> where = new List<SqlWhere>();
				where.Add(BIosDetail.modelConvert.GetWhereInGroups(ESqlConnectionSign.And, key.PlanUUID, listGroup));
				where.Add(BIosDetail.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_IosDetail)new MIosDetail()).f_GroupUUID, selectGroupUUID));
				#endregion

				_DBHelper = new DBHelper(key.ProjectPath, key.PlanID);

				// A fresh local command whose IsCancel is checked before each row is prepared and
				// again before it is written.
				TaskCommand comm1 = new TaskCommand();
				comm1.Parameter.Add("SimpleComm", true);
				//进度控制
				Int32 taskCurrentCount = 0;
				Int32 taskRemainder = 0;
				Int32 taskDiv = 0;
				// Counts the rows matching both group conditions; zero posts the done message and
				// ends with false.
				Int32 taskTotalCount = ((IBIosDetail)_DBHelper.Bll).GetCount(where);
				if (taskTotalCount == 0)
				{
					result = false;
					if (comm != null) comm.SetMessage(String.Format(EAMessageKey.DoneCount, result));
					return false;
				}
				ParallelOptions pOption = new ParallelOptions();
				CancellationTokenSource cancelToken = new CancellationTokenSource();
				pOption.CancellationToken = cancelToken.Token;
				// Ranges of one tenth of the rows, with the remainder added to each range's count,
				// as in the replace method.
				taskRemainder = taskTotalCount % 10;
				taskDiv = (taskTotalCount - taskRemainder) / 10;
				OrderablePartitioner<Tuple<Int64, Int64>> items = Partitioner.Create(0L, taskTotalCount, taskDiv);
				try
				{
					Parallel.ForEach(items, pOption, (range) =>
					{
						if (result == false) return;
						if (comm != null && comm.IsCancel)
						{
							if (!pOption.CancellationToken.IsCancellationRequested) cancelToken.Cancel();
							return;
						}

						Int64 start = range.Item1 + 1;
						Int64 count = range.Item2 - range.Item1 + (long)taskRemainder;

						Int32 index = 0;
						List<Int64> taskUuid = new List<Int64>();
						foreach (var item in ((IBIosDetail)_DBHelper.Bll).GetModels(start, count, where, null))
						{
							if (result == false) return;
							if (comm != null && comm.IsCancel)
							{
								if (!pOption.CancellationToken.IsCancellationRequested) cancelToken.Cancel();
								return;
							}
							taskUuid.Add(item.UUID);
							index++;
							// Rows are handled only in full groups of 50 UUIDs.
							if (index % 50 != 0) continue;
							new LogHelper().GetLogger("").Debug("iOS配置列表-->批量替换-->数据量" + "/50=\t" + index / 50 + "\t++");

							List<SqlWhere> select = new List<SqlWhere>();
							SqlWhere wcontain = BIosDetail.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_IosDetail)new MIosDetail()).f_UUID, taskUuid);
							select.Add(wcontain);
							using (DbCommand selectCommand = ((IBIosDetail)_DBHelper.Bll).modelConvert.GetSelectCommand(_DBHelper.Conn, select, null, null, __SelectColumns))
							using (DbCommand updateCommand = ((IBIosDetail)_DBHelper.Bll).modelConvert.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
							using (DbDataReader reader = ((IBIosDetail)_DBHelper.Bll).ExecuteReader(selectCommand))
							{
								if (reader != null)
								{
									while (reader.Read())
									{
										if (result == false) return;
										if (comm != null && comm.IsCancel)
										{
											if (!pOption.CancellationToken.IsCancellationRequested) cancelToken.Cancel();
											return;
										}
										MIosDetail tempModel = new MIosDetail();
										((IBIosDetail)_DBHelper.Bll).modelConvert.ReaderToModel(reader, tempModel, __SelectColumns);

										try
										{
											// Waits on the handle stored under LocalValid before
											// the row is changed, and the finally block below
											// releases it, so every wait is paired with a release
											// even when the body returns early or throws.
											if (_EditResult.ColumnThread.ContainsKey(EAThreadType.LocalValid))
												_EditResult.ColumnThread[EAThreadType.LocalValid].WaitOne();
											if (comm != null) comm.SetMessage(EAMessageKey.TaskMod + "\t" + (tempModel.GroupUUID));

											if (comm1.IsCancel) return;

											updateTime = DateTime.Now;
											// Applies the edit result and request data to the row
											// through a ref parameter, so the row being written is
											// the one SetModifyDefault leaves.
											SetModifyDefault(key, null, _EditResult, ref tempModel, aData);

											String ls = tempModel.LocalStatus;
											// The validation results come from the edit result,
											// not from a new validation, so every row gets the
											// same entries for the edited columns.
											List<String> _Cols = _EditResult.Coloums;
											List<ValidResult> result1 = _EditResult.Valids;
											List<LocalStatusModel> ets = new List<LocalStatusModel>();
											if (result1 != null && result1.Count > 0)
											{
												foreach (ValidResult item1 in result1)
												{
													LocalStatusModel eta = new LocalStatusModel();
													eta.ColumnName = item1.ColumnName;
													eta.ErrorCode = item1.ErrorCode;
													ets.Add(eta);
												}
											}
											// Entries for edited columns are replaced by the
											// stored results; for example, [Name e1, Url e2]
											// edited on Name with result [Name e3] becomes [Url
											// e2, Name e3].
											System.Collections.Generic.List<LocalStatusModel> ls2 = JsonHelper.Deserialize<System.Collections.Generic.List<LocalStatusModel>>(tempModel.LocalStatus);
											if (ets != null && ets.Count > 0)
											{
												if (ls2 == null)
												{
													ls2 = new System.Collections.Generic.List<LocalStatusModel>();
												}
												else
												{
													ls2.RemoveAll(e => _Cols.Contains(e.ColumnName));
												}
												ls2.AddRange(ets);
											}
											else if (ls2 != null)
											{
												ls2.RemoveAll(e => _Cols.Contains(e.ColumnName));
											}
											if (ls2 == null || ls2.Count == 0)
											{
												ls = "";
											}
											else
											{
												ls = JsonHelper.SerializeObject(ls2);
											}
											tempModel.LocalStatus = ls;

											((IBasic)BIosDetail.modelConvert).SetParameter(updateCommand, ((JW_IosDetail)new MIosDetail()).f_UUID, tempModel.UUID);
											// Binds the edited column values after the row key,
											// which lets one prepared command serve every row in
											// the group.
											BIosDetail.modelConvert.SetParameter(updateCommand, tempModel, _UpdateColumns);

											if (comm1.IsCancel) return;

											((IBasic)BIosDetail.modelConvert).ExecuteNonQuery(updateCommand);
											// A grid index factory is created per row here,
											// instead of one shared for the whole call.
											GridIndexFactory gridAgent = new GridIndexFactory(key);
											gridAgent.Add(EDataType.SeniorIosDetail, tempModel.GroupUUID, tempModel.UUID);

											treeStatus.Add(EDataType.SeniorIosDetail, tempModel.GroupUUID);

											Pro.Common.MyTools.CountIncrement(ref taskCurrentCount);
											comm.ReportValue(taskCurrentCount, taskTotalCount, null);
										}
										finally
										{
											if (_EditResult.ColumnThread.ContainsKey(EAThreadType.LocalValid))
												_EditResult.ColumnThread[EAThreadType.LocalValid].Release();

										}
									}
								}
							}
						}
					});
				}
				catch (Exception e)
				{
					// Cancels the remaining ranges and ends with false; the outer finally closes
					// the helper and saves tree status.
					cancelToken.Cancel();

					result = false;
					new LogHelper().GetLogger("BIosDetail").Print.Error(e);
					return false;
				}
				if (result == false) return false;
				if (comm != null && comm.IsCancel) return false;
			}
			catch (Exception e)
			{
				MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
				new LogHelper().GetLogger("BIosDetail").Print.Error(e);
				if (comm != null && comm.Worker != null) comm.Worker.ReportError(method.ReflectedType.FullName + "." + method.Name, e);
				return false;
			}
			finally
			{
				if (_DBHelper != null) _DBHelper.Close();

				if (comm != null) comm.SetMessage(string.Format(EAMessageKey.DoneCount, result));
				treeStatus.Save();
			}

			return result;
		}
		/// <summary>
		/// 替换选中的数据的单个参数值，参考批量修改按钮
		/// </summary>
		public static Boolean ModifyModel(TaskCommand comm, DBKey key, AdvEditResult _EditResult, URLEditModel aData, List<Int64> uuids)
		{
			// Like the group-based overload, but it takes the rows from a UUID list and handles
			// them one UUID at a time inside a single task.
			if (comm != null && comm.IsCancel) return false;

			Boolean result = true;
			DateTime updateTime = DateTime.Now;

			TreeEditStatusFactory treeStatus = new TreeEditStatusFactory(key.PlanID, key.ProjectPath, false);

			DBHelper _DBHelper = null;

			try
			{
				if (comm != null) comm.SetMessage(EAMessageKey.Read);
				SqlColumn[] __SelectColumns = new SqlColumn[] { ((JW_IosDetail)new MIosDetail()).f_UUID };
				MIosDetail model = new MIosDetail();
				List<String> updateColoumTotal = new List<string>(_EditResult.Coloums);
				updateColoumTotal.Add(((JW_IosDetail)new MIosDetail()).f_UUID);
				updateColoumTotal.Add(((JW_IosDetail)new MIosDetail()).f_Tag);
				updateColoumTotal.Add(((JW_IosDetail)new MIosDetail()).f_LastUpdateTime);
				updateColoumTotal.Add(((JW_IosDetail)new MIosDetail()).f_LocalStatus);
				updateColoumTotal.Add(((JW_IosDetail)new MIosDetail()).f_ConsumeTime);
				foreach (var item in updateColoumTotal)
				{
					PropertyInfo propertyInfo = item.GetProperty(model.GetType());
					if (propertyInfo == null) continue;
					SqlColumn listItem = new SqlColumn(propertyInfo);
					if (!__SelectColumns.Contains(listItem)) Tools.ArrayAdd(ref __SelectColumns, listItem);
				}
				// Only the edited columns are written, while the select list also reads the status
				// and timing columns.
				String[] _UpdateColumns = _EditResult.Coloums.ToArray();

				_DBHelper = new DBHelper(key.ProjectPath, key.PlanID);

				//进度控制
				Int32 taskCurrentCount = 0;
				// An empty UUID list posts the done message and ends with false.
				Int32 taskTotalCount = uuids.Count;
				if (taskTotalCount == 0)
				{
					result = false;
					if (comm != null) comm.SetMessage(String.Format(EAMessageKey.DoneCount, result));
					return false;
				}
				// Declared outside the task and cleared after each UUID, so every pass selects and
				// updates exactly one row.
				List<Int64> taskUuid = new List<Int64>();
				TaskCommand taskComm = new TaskCommand();
				taskComm.DoWork = () =>
				{
					foreach (var item in uuids)
					{
						if (result == false) return;
						if (comm != null && comm.IsCancel) return;

						taskUuid.Add(item);

						#region 所有任务从组解析查询条件

						List<SqlWhere> select = new List<SqlWhere>();
						// The condition is rebuilt for each UUID, since the list holds only the
						// current one.
						SqlWhere where = BIosDetail.modelConvert.GetWhereContain(ESqlConnectionSign.And, ((JW_IosDetail)new MIosDetail()).f_UUID, taskUuid);
						select.Add(where);

						#endregion

						// The select and update commands are built again and disposed for each
						// UUID.
						using (DbCommand selectCommand = ((IBIosDetail)_DBHelper.Bll).modelConvert.GetSelectCommand(_DBHelper.Conn, select, null, null, __SelectColumns))
						using (DbCommand updateCommand = ((IBIosDetail)_DBHelper.Bll).modelConvert.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
						using (DbDataReader reader = ((IBIosDetail)_DBHelper.Bll).ExecuteReader(selectCommand))
						{
							if (reader != null)
							{
								while (reader.Read())
								{
									if (result == false) return;
									if (comm != null && comm.IsCancel) return;
									MIosDetail tempModel = new MIosDetail();
									((IBIosDetail)_DBHelper.Bll).modelConvert.ReaderToModel(reader, tempModel, __SelectColumns);

									try
									{
										// Same wait and release pairing on the LocalValid handle
										// as in the group-based overload.
										if (_EditResult.ColumnThread.ContainsKey(EAThreadType.LocalValid))
											_EditResult.ColumnThread[EAThreadType.LocalValid].WaitOne();
										if (comm != null) comm.SetMessage(EAMessageKey.TaskMod + "\t" + (tempModel.GroupUUID));

										updateTime = DateTime.Now;
										SetModifyDefault(key, null, _EditResult, ref tempModel, aData);

										String ls = tempModel.LocalStatus;
										List<ValidResult> result1 = _EditResult.Valids;
										List<LocalStatusModel> ets = new List<LocalStatusModel>();
										if (result1 != null && result1.Count > 0)
										{
											foreach (ValidResult item1 in result1)
											{
												LocalStatusModel eta = new LocalStatusModel();
												eta.ColumnName = item1.ColumnName;
												eta.ErrorCode = item1.ErrorCode;
												ets.Add(eta);
											}
										}
										System.Collections.Generic.List<LocalStatusModel> ls2 = JsonHelper.Deserialize<System.Collections.Generic.List<LocalStatusModel>>(tempModel.LocalStatus);
										if (ets != null && ets.Count > 0)
										{
											if (ls2 == null)
											{
												ls2 = new System.Collections.Generic.List<LocalStatusModel>();
											}
											else
											{
												// Here the entries removed are those whose column is
												// listed in aData.Coloums, before the stored
												// validation results are added.
												ls2.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
											}
											ls2.AddRange(ets);
										}
										else if (ls2 != null)
										{
											ls2.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
										}
										if (ls2 == null || ls2.Count == 0)
										{
											// An empty merged list is stored as an empty string.
											ls = "";
										}
										else
										{
											ls = JsonHelper.SerializeObject(ls2);
										}
										tempModel.LocalStatus = ls;

										((IBasic)BIosDetail.modelConvert).SetParameter(updateCommand, ((JW_IosDetail)new MIosDetail()).f_UUID, tempModel.UUID);
										BIosDetail.modelConvert.SetParameter(updateCommand, tempModel, _UpdateColumns);
										((IBasic)BIosDetail.modelConvert).ExecuteNonQuery(updateCommand);

										// Only tree status is recorded for this path; the grid
										// index is not touched.
										treeStatus.Add(EDataType.SeniorIosDetail, tempModel.GroupUUID);

										Pro.Common.MyTools.CountIncrement(ref taskCurrentCount);
										comm.ReportValue(taskCurrentCount, taskTotalCount, null);
									}
									finally
									{
										if (_EditResult.ColumnThread.ContainsKey(EAThreadType.LocalValid))
											_EditResult.ColumnThread[EAThreadType.LocalValid].Release();

									}
								}
							}
						}
						taskUuid.Clear();
					}
				};
				// The task is queued as a child of comm on its work manager, or run here when no
				// command is given, in which case the result checks below see its outcome.
				taskComm.UUID = GuidFactory.GetGuid(key);
				if (comm != null)
				{
					taskComm.ParentUUID = comm.UUID;
					taskComm.WorkManager = comm.WorkManager;
					comm.WorkManager.AddTask(taskComm);
				}
				else
				{
					taskComm.DoWork();
				}
				if (result == false) return false;
				if (comm != null && comm.IsCancel) return false;
			}
			catch (Exception e)
			{
				MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
				new LogHelper().GetLogger("BIosDetail").Print.Error(e);
				if (comm != null && comm.Worker != null) comm.Worker.ReportError(method.ReflectedType.FullName + "." + method.Name, e);
				return false;
			}
			finally
			{
				// Closes the helper the task uses; when the task was queued, this runs as soon as
				// the method returns.
				if (_DBHelper != null) _DBHelper.Close();

				if (comm != null) comm.SetMessage(string.Format(EAMessageKey.DoneCount, result));
				treeStatus.Save();
			}

			return result;
		}
	}
}
