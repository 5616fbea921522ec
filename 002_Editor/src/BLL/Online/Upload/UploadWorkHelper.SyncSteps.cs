/*
 * Runs the per-entity steps of an upload sync. It refills the save queue from stored success
 * records, reports progress through taskCommand, and works out a plan's online status from its
 * schedule JSON. For each entity table it also loads rows by UUID, then either uploads deletions
 * at once or hands update work to taskQueue. The methods share taskCommand, processedCount,
 * totalProgress, lastReportedValue, saveQueue, mSaveWorkedCount and taskQueue. Every loader checks
 * IsCancel and IsComplate before it queries and again before each row, so a cancelled task stops
 * reading partway.
 */
using System;
using App.Logging;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.Online.Upload;

public partial class UploadWorkHelper
{
	/// <summary>
	/// Loads the stored success records for one data type and puts each back on the save queue. Any
	/// exception is logged and ends the loop, and items already enqueued stay queued.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LoadSaveItems(EUploadDataType dataType)
	{
		try
		{
			foreach (UploadSaveIBoxDBItem model in successDbHelper.GetList(dataType))
			{
				// Each record becomes its own UploadSaveItem holding a one-element Items list, so
				// three stored records give three queue entries with one item each.
				UploadSaveItem info = new UploadSaveItem
				{
					UploadDataType = (EUploadDataType)model.UploadDataType,
					TagType = (ETagType)model.TagType,
					Items = new List<UploadWorkSuccessItem>()
				};
				// The success item's UUID is taken from the record's DbIndex, not from a UUID
				// column.
				info.Items.Add(new UploadWorkSuccessItem
				{
					UUID = model.DbIndex,
					ID = model.ID,
					PlanUUID = model.PlanUUID,
					PlanID = model.PlanID,
					GroupUUID = model.GroupUUID,
					GroupID = model.GroupID
				});
				EnqueueSaveItem(info);
			}
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error("LoadSaveIBoxDData 加载保存数据队列异常", ex);
		}
	}

	/// <summary>
	/// Only a non-null item raises mSaveWorkedCount, but the item goes to saveQueue either way.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void EnqueueSaveItem(UploadSaveItem item)
	{
		if (item != null)
		{
			MyTools.CountIncrement(ref mSaveWorkedCount);
		}
		saveQueue.Add(item);
	}

	/// <summary>
	/// Adds up the list counts at both dictionary levels of checkResult.Result. For example, one
	/// data type with tag lists of 3 and 2 plus another with a list of 4 gives 9. Any exception is
	/// logged and returns 0, so the caller sees the same value as for an empty result.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private int CountCheckItems(UploadCheckResult checkResult)
	{
		try
		{
			int num = 0;
			foreach (KeyValuePair<EUploadDataType, ConcurrentDictionary<ETagType, List<UploadCheckItem>>> item in checkResult.Result)
			{
				_ = item.Key;
				int num2 = 0;
				foreach (KeyValuePair<ETagType, List<UploadCheckItem>> item2 in item.Value)
				{
					num2 += item2.Value.Count;
				}
				num += num2;
			}
			return num;
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
			return 0;
		}
	}

	/// <summary>
	/// Reports an error step to taskCommand with isError set to true and a fresh copy of the
	/// error's DataType, Desc, Name and Code. The error record is copied field by field rather than
	/// passed as the errorItem reference.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ReportErrorProgress(EUploadDataType dataType, UploadWorkErrorItem errorItem)
	{
		try
		{
			// processedCount is read once, so the reported value and the stored lastReportedValue
			// match. If ReportValue throws, lastReportedValue keeps its earlier value.
			int num = processedCount;
			UploadWorkProgressItem userState = new UploadWorkProgressItem
			{
				DataType = dataType,
				isError = true,
				ErrorData = new UploadWorkErrorItem
				{
					DataType = errorItem.DataType,
					Desc = errorItem.Desc,
					Name = errorItem.Name,
					Code = errorItem.Code
				}
			};
			taskCommand.ReportValue(num, totalProgress, userState);
			lastReportedValue = num;
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Reports plain progress. isError is null here, compared with true and false in the error and
	/// success variants, so a listener can tell the three kinds apart.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ReportProgress(EUploadDataType dataType)
	{
		try
		{
			int num = processedCount;
			UploadWorkProgressItem userState = new UploadWorkProgressItem
			{
				DataType = dataType,
				isError = null
			};
			taskCommand.ReportValue(num, totalProgress, userState);
			lastReportedValue = num;
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Same report as the error variant but with isError false and no error data. lastReportedValue
	/// is updated only after ReportValue returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ReportSuccessProgress(EUploadDataType dataType)
	{
		try
		{
			int num = processedCount;
			UploadWorkProgressItem userState = new UploadWorkProgressItem
			{
				DataType = dataType,
				isError = false
			};
			taskCommand.ReportValue(num, totalProgress, userState);
			lastReportedValue = num;
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Picks a plan status from the pause flag and a JSON list of schedules. An empty planIds gives
	/// pause or effective. An explicit pause gives pause. A list that parses to null or empty again
	/// gives pause or effective. Otherwise the result depends on whether now falls in a date range
	/// and an enabled hour. Any exception returns oldStatus unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static EOnlineStatus ResolveOnlineStatus(EPause isPauseLoop, string planIds, EOnlineStatus oldStatus)
	{
		EOnlineStatus result = oldStatus;
		try
		{
			if (string.IsNullOrEmpty(planIds))
			{
				// Here and at the later checks, any non-zero isPauseLoop counts as paused. Only
				// the check just below compares with EPause.pause itself.
				result = ((isPauseLoop != 0) ? EOnlineStatus.Plan_PlanPause : EOnlineStatus.Plan_Effective);
				return result;
			}
			if (isPauseLoop == EPause.pause)
			{
				result = EOnlineStatus.Plan_PlanPause;
				return result;
			}
			// A JSON parse failure lands in the catch and returns oldStatus.
			List<PlanScheduleModel> list = JsonHelper.Deserialize<List<PlanScheduleModel>>(planIds);
			if (list == null || list.Count == 0)
			{
				result = ((isPauseLoop != 0) ? EOnlineStatus.Plan_PlanPause : EOnlineStatus.Plan_Effective);
				return result;
			}
			// One local-time snapshot is used for both the date-range test and the hour lookup, so
			// they cannot disagree across an hour boundary.
			DateTime now = DateTime.Now;
			// A range counts when startime is at or before now and endtime is after it. For a
			// range from 09:00 to 18:00, the instant 18:00 already falls outside.
			List<PlanScheduleModel> list2 = list.FindAll((PlanScheduleModel x) => x.startime <= now && x.endtime > now);
			if (list2 != null && list2.Count > 0)
			{
				// Each schedule's hour array is indexed by the current hour, 0 to 23, and a value
				// of 1 marks that hour as active. At 14:30 the code reads hour[14]. An array too
				// short for that index throws, which returns oldStatus.
				int hour = now.Hour;
				bool flag = false;
				foreach (PlanScheduleModel item in list2)
				{
					if (item.hour[hour] == 1)
					{
						flag = true;
						break;
					}
				}
				if (flag)
				{
					result = ((isPauseLoop != 0) ? EOnlineStatus.Plan_PlanPause : EOnlineStatus.Plan_Effective);
				}
				else
				{
					// The date range matches, but no matching schedule enables this hour.
					result = EOnlineStatus.Plan_NotinSchedule;
				}
				return result;
			}
			// No schedule's date range covers the current time.
			result = EOnlineStatus.Plan_NotinDate;
			return result;
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error("计划状态检测是否在运行时间内异常", ex);
			result = oldStatus;
			return result;
		}
	}

	/// <summary>
	/// The Windows step runs the add checks; the finish method below runs the update checks.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunWindowsSyncStep()
	{
		ProcessWindowsAddChecks();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunWindowsSyncFinish()
	{
		ProcessWindowsUpdateChecks();
	}

	/// <summary>
	/// Loads Windows rows whose UUID is in statusIds, including PName and GName from the query, and
	/// passes them straight to UploadWindowsDelete on the calling thread. If cancellation arrives
	/// mid-read, the rows already collected are still deleted. An empty result makes no delete
	/// call.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LoadWindowsData(List<long> statusIds)
	{
		try
		{
			if (taskCommand.IsCancel || taskCommand.IsComplate)
			{
				return;
			}
			List<SqlWhere> where = new List<SqlWhere>();
			// statusIds becomes a single AND-joined "contains" condition on the UUID column.
			SqlWhere sqlWhere = DalFactory.EditorDB.Windows.GetWhereContain(ESqlConnectionSign.And, "UUID", statusIds);
			where.Add(sqlWhere);
			List<MWindows> dataList = new List<MWindows>();
			BWindows.GetDataReaderUnion(taskCommand.Key, where, null, null, delegate(DbDataReader reader)
			{
				while (reader.Read())
				{
					if (taskCommand.IsCancel || taskCommand.IsComplate)
					{
						break;
					}
					MWindows mWindows = new MWindows();
					BWindows.ReaderToModel(reader, mWindows);
					object obj = null;
					// PName and GName are read by column name. A DBNull leaves the property at its
					// default instead of becoming a string.
					obj = reader["PName"];
					if (obj != DBNull.Value)
					{
						mWindows.PName = obj.ToString();
					}
					obj = reader["GName"];
					if (obj != DBNull.Value)
					{
						mWindows.GName = obj.ToString();
					}
					dataList.Add(mWindows);
				}
			});
			if (dataList != null && dataList.Count > 0)
			{
				UploadWindowsDelete(dataList);
			}
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Same query as the delete path, but rows go to ReadWindowsRows. That method queues one update
	/// task per row instead of one task for the whole batch.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void QueueWindowsLoad(List<long> statusIds)
	{
		try
		{
			if (taskCommand.IsCancel || taskCommand.IsComplate)
			{
				return;
			}
			List<SqlWhere> where = new List<SqlWhere>();
			SqlWhere sqlWhere = DalFactory.EditorDB.Windows.GetWhereContain(ESqlConnectionSign.And, "UUID", statusIds);
			where.Add(sqlWhere);
			BWindows.GetDataReaderUnion(taskCommand.Key, where, null, null, ReadWindowsRows);
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Each row becomes its own one-element list sent to UploadWindowsUpdate through taskQueue, so
	/// 3 rows make 3 async tasks. A cancel returns at once, and tasks already queued are not
	/// withdrawn.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ReadWindowsRows(DbDataReader reader)
	{
		while (reader.Read())
		{
			if (taskCommand.IsCancel || taskCommand.IsComplate)
			{
				return;
			}
			MWindows mWindows = new MWindows();
			BWindows.ReaderToModel(reader, mWindows);
			object obj = null;
			obj = reader["PName"];
			if (obj != DBNull.Value)
			{
				mWindows.PName = obj.ToString();
			}
			obj = reader["GName"];
			if (obj != DBNull.Value)
			{
				mWindows.GName = obj.ToString();
			}
			taskQueue.AsynAddTask(UploadWindowsUpdate, new List<MWindows> { mWindows });
		}
	}

	/// <summary>
	/// Guides sync start: runs the add checks.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunGuidesSyncStep()
	{
		ProcessType13AddChecks();
	}

	/// <summary>
	/// Guides sync end: runs the update checks.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunGuidesSyncFinish()
	{
		ProcessType13UpdateChecks();
	}

	/// <summary>
	/// Loads Guides rows by UUID with PName and GName and passes the whole list to
	/// UploadType13DeleteGuides synchronously. Nothing is called when no rows are read.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LoadGuidesData(List<long> statusIds)
	{
		try
		{
			if (taskCommand.IsCancel || taskCommand.IsComplate)
			{
				return;
			}
			List<SqlWhere> where = new List<SqlWhere>();
			SqlWhere sqlWhere = DalFactory.EditorDB.Guides.GetWhereContain(ESqlConnectionSign.And, "UUID", statusIds);
			where.Add(sqlWhere);
			List<MGuides> guidesList = new List<MGuides>();
			BGuides.GetDataReaderUnion(taskCommand.Key, where, null, null, delegate(DbDataReader reader)
			{
				while (reader.Read())
				{
					if (taskCommand.IsCancel || taskCommand.IsComplate)
					{
						break;
					}
					MGuides mGuides = new MGuides();
					BGuides.ReaderToModel(reader, mGuides);
					object obj = null;
					obj = reader["PName"];
					if (obj != DBNull.Value)
					{
						mGuides.PName = obj.ToString();
					}
					obj = reader["GName"];
					if (obj != DBNull.Value)
					{
						mGuides.GName = obj.ToString();
					}
					guidesList.Add(mGuides);
				}
			});
			if (guidesList != null && guidesList.Count > 0)
			{
				UploadType13DeleteGuides(guidesList);
			}
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Reads the same Guides rows, then queues one async UploadType13UpdateGuides task carrying the
	/// whole list. The caller returns without waiting for that task.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void QueueGuidesLoad(List<long> statusIds)
	{
		try
		{
			if (taskCommand.IsCancel || taskCommand.IsComplate)
			{
				return;
			}
			List<SqlWhere> where = new List<SqlWhere>();
			SqlWhere sqlWhere = DalFactory.EditorDB.Guides.GetWhereContain(ESqlConnectionSign.And, "UUID", statusIds);
			where.Add(sqlWhere);
			List<MGuides> guidesList = new List<MGuides>();
			BGuides.GetDataReaderUnion(taskCommand.Key, where, null, null, delegate(DbDataReader reader)
			{
				while (reader.Read())
				{
					if (taskCommand.IsCancel || taskCommand.IsComplate)
					{
						break;
					}
					MGuides mGuides = new MGuides();
					BGuides.ReaderToModel(reader, mGuides);
					object obj = null;
					obj = reader["PName"];
					if (obj != DBNull.Value)
					{
						mGuides.PName = obj.ToString();
					}
					obj = reader["GName"];
					if (obj != DBNull.Value)
					{
						mGuides.GName = obj.ToString();
					}
					guidesList.Add(mGuides);
				}
			});
			// No task is queued when the read produced no rows, including when a cancel stopped it
			// before the first row.
			if (guidesList != null && guidesList.Count > 0)
			{
				taskQueue.AsynAddTask(UploadType13UpdateGuides, guidesList);
			}
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Lists sync start: runs the add checks.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunListsSyncStep()
	{
		ProcessType14AddChecks();
	}

	/// <summary>
	/// Lists sync end: runs the update checks.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunListsSyncFinish()
	{
		SyncUpdateChecksType14();
	}

	/// <summary>
	/// Loads Lists rows by UUID and deletes them through UploadListsDelete on the calling thread.
	/// Exceptions from the query or the delete are logged, not rethrown.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LoadListsData(List<long> statusIds)
	{
		try
		{
			if (taskCommand.IsCancel || taskCommand.IsComplate)
			{
				return;
			}
			List<SqlWhere> where = new List<SqlWhere>();
			SqlWhere sqlWhere = DalFactory.EditorDB.Lists.GetWhereContain(ESqlConnectionSign.And, "UUID", statusIds);
			where.Add(sqlWhere);
			List<MLists> lstLists = new List<MLists>();
			BLists.GetDataReaderUnion(taskCommand.Key, where, null, null, delegate(DbDataReader reader)
			{
				while (reader.Read())
				{
					if (taskCommand.IsCancel || taskCommand.IsComplate)
					{
						break;
					}
					MLists mLists = new MLists();
					BLists.ReaderToModel(reader, mLists);
					object obj = null;
					obj = reader["PName"];
					if (obj != DBNull.Value)
					{
						mLists.PName = obj.ToString();
					}
					obj = reader["GName"];
					if (obj != DBNull.Value)
					{
						mLists.GName = obj.ToString();
					}
					lstLists.Add(mLists);
				}
			});
			if (lstLists != null && lstLists.Count > 0)
			{
				UploadListsDelete(lstLists);
			}
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Loads Lists rows the same way and queues a single UploadListsUpdate task with the full list.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void QueueListsLoad(List<long> statusIds)
	{
		try
		{
			if (taskCommand.IsCancel || taskCommand.IsComplate)
			{
				return;
			}
			List<SqlWhere> where = new List<SqlWhere>();
			SqlWhere sqlWhere = DalFactory.EditorDB.Lists.GetWhereContain(ESqlConnectionSign.And, "UUID", statusIds);
			where.Add(sqlWhere);
			List<MLists> lstLists = new List<MLists>();
			BLists.GetDataReaderUnion(taskCommand.Key, where, null, null, delegate(DbDataReader reader)
			{
				while (reader.Read())
				{
					if (taskCommand.IsCancel || taskCommand.IsComplate)
					{
						break;
					}
					MLists mLists = new MLists();
					BLists.ReaderToModel(reader, mLists);
					object obj = null;
					obj = reader["PName"];
					if (obj != DBNull.Value)
					{
						mLists.PName = obj.ToString();
					}
					obj = reader["GName"];
					if (obj != DBNull.Value)
					{
						mLists.GName = obj.ToString();
					}
					lstLists.Add(mLists);
				}
			});
			if (lstLists != null && lstLists.Count > 0)
			{
				taskQueue.AsynAddTask(UploadListsUpdate, lstLists);
			}
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Links sync start: runs the add checks.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunLinksSyncStep()
	{
		SyncAddChecksType15();
	}

	/// <summary>
	/// Links sync end: runs the update checks.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunLinksSyncFinish()
	{
		SyncUpdateChecksType15();
	}

	/// <summary>
	/// Loads Links rows by UUID with PName and GName and passes them synchronously to
	/// UploadLinksDelete.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LoadLinksData(List<long> statusIds)
	{
		try
		{
			if (taskCommand.IsCancel || taskCommand.IsComplate)
			{
				return;
			}
			List<SqlWhere> where = new List<SqlWhere>();
			SqlWhere sqlWhere = DalFactory.EditorDB.Links.GetWhereContain(ESqlConnectionSign.And, "UUID", statusIds);
			where.Add(sqlWhere);
			List<MLinks> t_list = new List<MLinks>();
			BLinks.GetDataReaderUnion(taskCommand.Key, where, null, null, delegate(DbDataReader reader)
			{
				while (reader.Read())
				{
					if (taskCommand.IsCancel || taskCommand.IsComplate)
					{
						break;
					}
					MLinks mLinks = new MLinks();
					BLinks.ReaderToModel(reader, mLinks);
					object obj = null;
					obj = reader["PName"];
					if (obj != DBNull.Value)
					{
						mLinks.PName = obj.ToString();
					}
					obj = reader["GName"];
					if (obj != DBNull.Value)
					{
						mLinks.GName = obj.ToString();
					}
					t_list.Add(mLinks);
				}
			});
			if (t_list != null && t_list.Count > 0)
			{
				UploadLinksDelete(t_list);
			}
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Loads Links rows and queues ProcessLinksUpload with the full list on taskQueue. Unlike the
	/// other update loaders, this one calls an upload method rather than an Update method.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void QueueLinksLoad(List<long> statusIds)
	{
		try
		{
			if (taskCommand.IsCancel || taskCommand.IsComplate)
			{
				return;
			}
			List<SqlWhere> where = new List<SqlWhere>();
			SqlWhere sqlWhere = DalFactory.EditorDB.Links.GetWhereContain(ESqlConnectionSign.And, "UUID", statusIds);
			where.Add(sqlWhere);
			List<MLinks> t_list = new List<MLinks>();
			BLinks.GetDataReaderUnion(taskCommand.Key, where, null, null, delegate(DbDataReader reader)
			{
				while (reader.Read())
				{
					if (taskCommand.IsCancel || taskCommand.IsComplate)
					{
						break;
					}
					MLinks mLinks = new MLinks();
					BLinks.ReaderToModel(reader, mLinks);
					object obj = null;
					obj = reader["PName"];
					if (obj != DBNull.Value)
					{
						mLinks.PName = obj.ToString();
					}
					obj = reader["GName"];
					if (obj != DBNull.Value)
					{
						mLinks.GName = obj.ToString();
					}
					t_list.Add(mLinks);
				}
			});
			if (t_list != null && t_list.Count > 0)
			{
				taskQueue.AsynAddTask(ProcessLinksUpload, t_list);
			}
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Short-sublinks sync start: runs the add checks.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunShortSublinksSyncStep()
	{
		ProcessAddCheckItems();
	}

	/// <summary>
	/// Short-sublinks sync end: runs the update checks.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunShortSublinksSyncFinish()
	{
		ProcessUpdateCheckItems();
	}

	/// <summary>
	/// Loads PCShortSublinks rows by UUID and passes them synchronously to
	/// ProcessShortSublinksDelete. This follows the same cancel and empty-result rules as the other
	/// delete loaders.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LoadShortSublinksData(List<long> statusIds)
	{
		try
		{
			if (taskCommand.IsCancel || taskCommand.IsComplate)
			{
				return;
			}
			List<SqlWhere> where = new List<SqlWhere>();
			SqlWhere sqlWhere = DalFactory.EditorDB.PCShortSublinks.GetWhereContain(ESqlConnectionSign.And, "UUID", statusIds);
			where.Add(sqlWhere);
			List<MPCShortSublinks> t_list = new List<MPCShortSublinks>();
			BPCShortSublinks.GetDataReaderUnion(taskCommand.Key, where, null, null, delegate(DbDataReader reader)
			{
				while (reader.Read())
				{
					if (taskCommand.IsCancel || taskCommand.IsComplate)
					{
						break;
					}
					MPCShortSublinks mPCShortSublinks = new MPCShortSublinks();
					BPCShortSublinks.ReaderToModel(reader, mPCShortSublinks);
					object obj = null;
					obj = reader["PName"];
					if (obj != DBNull.Value)
					{
						mPCShortSublinks.PName = obj.ToString();
					}
					obj = reader["GName"];
					if (obj != DBNull.Value)
					{
						mPCShortSublinks.GName = obj.ToString();
					}
					t_list.Add(mPCShortSublinks);
				}
			});
			if (t_list != null && t_list.Count > 0)
			{
				ProcessShortSublinksDelete(t_list);
			}
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Loads PCShortSublinks rows and queues one ProcessShortSublinksUpdate task with the full
	/// list.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void QueueShortSublinksLoad(List<long> statusIds)
	{
		try
		{
			if (taskCommand.IsCancel || taskCommand.IsComplate)
			{
				return;
			}
			List<SqlWhere> where = new List<SqlWhere>();
			SqlWhere sqlWhere = DalFactory.EditorDB.PCShortSublinks.GetWhereContain(ESqlConnectionSign.And, "UUID", statusIds);
			where.Add(sqlWhere);
			List<MPCShortSublinks> t_list = new List<MPCShortSublinks>();
			BPCShortSublinks.GetDataReaderUnion(taskCommand.Key, where, null, null, delegate(DbDataReader reader)
			{
				while (reader.Read())
				{
					if (taskCommand.IsCancel || taskCommand.IsComplate)
					{
						break;
					}
					MPCShortSublinks mPCShortSublinks = new MPCShortSublinks();
					BPCShortSublinks.ReaderToModel(reader, mPCShortSublinks);
					object obj = null;
					obj = reader["PName"];
					if (obj != DBNull.Value)
					{
						mPCShortSublinks.PName = obj.ToString();
					}
					obj = reader["GName"];
					if (obj != DBNull.Value)
					{
						mPCShortSublinks.GName = obj.ToString();
					}
					t_list.Add(mPCShortSublinks);
				}
			});
			if (t_list != null && t_list.Count > 0)
			{
				taskQueue.AsynAddTask(ProcessShortSublinksUpdate, t_list);
			}
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
		}
	}

	/// <summary>
	/// Task-queue step start: dispatches the first set of tag changes.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunTaskQueueStep()
	{
		DispatchTagOneChanges();
	}

	/// <summary>
	/// Task-queue step end: dispatches the second set of tag changes.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunTaskQueueFinish()
	{
		DispatchTagTwoChanges();
	}
}
