/*
 * Pulls review status for a set of plan IDs from FengwuService and writes each returned item's
 * online status and cause back into local editor tables. Download removes repeated IDs, splits
 * them into groups and runs the groups in parallel. Each group pages through the service results
 * 200 at a time and routes every item by its adType to an update command on the matching table.
 * Database executions share one connection and are serialised by _dbLock, while vPageDone and
 * vPageCountSum feed the optional progress callback. Cancellation, a missing auth header, a failed
 * page or an exception ends the run with false.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MFenwuInfo;
using Editor.Domain.CommEnum;
using System.Linq;


#endregion

namespace Editor.BLL.Online.Download.DownloadQuality;

public class DownloadQualityFengWu
{
	/// <summary>
	/// Supplies both the cancellation flag checked before every plan and page and the key used to
	/// look up the API auth header.
	/// </summary>
	private readonly TaskCommand _command;

	private readonly DownloadSelectInfo _selectInfo;

	private readonly DbConnection _dbConnection;

	/// <summary>
	/// Plan IDs to query; when null or empty, Download reports success without calling the API.
	/// </summary>
	private readonly List<long> _fengWuPlanList;

	/// <summary>
	/// Built inside Download from the auth header, so it stays null until Download gets past the
	/// header check.
	/// </summary>
	private FengwuService FengWu360ApiService;

	/// <summary>
	/// Running total passed to the progress callback; a plan's reported count is added each time it
	/// differs from the last count seen for that plan, which starts at 0.
	/// </summary>
	private double vPageCountSum;

	/// <summary>
	/// Incremented once per returned item with a non-empty adType, including types that no switch
	/// case matches.
	/// </summary>
	private double vPageDone;

	/// <summary>
	/// Optional; receives (done, total) after every page.
	/// </summary>
	private readonly Action<double, double> _onCallBack;

	private DbCommand _winCommand;

	private DbCommand _guideCommand;

	private DbCommand _listCommand;

	private DbCommand _linkCommand;

	private DbCommand _sguideCommand;

	private DbCommand _pcsubCommand;

	private DbCommand _mshopITEMSCommand;

	/// <summary>
	/// Guards every ExecuteNonQuery, because all parallel groups execute their commands on the one
	/// shared DbConnection.
	/// </summary>
	private readonly object _dbLock = new object();


	/// <summary>
	/// Only stores its arguments; no command is built and no API call is made until Download runs.
	/// </summary>
	internal DownloadQualityFengWu(TaskCommand aCommand, DbConnection aConn, DownloadSelectInfo aSelectInfo, List<long> aFengWuPlanList, Action<double, double> aCallback)
	{
		try
		{
			_command = aCommand;
			_onCallBack = aCallback;
			_dbConnection = aConn;
			_selectInfo = aSelectInfo;
			_fengWuPlanList = aFengWuPlanList;
		}
		catch (Exception e)
		{
			LogContext.GetLogger().Print.Error(e);
		}
	}

	/// <summary>
	/// Returns true when every plan was processed or there were none, and false on cancellation, a
	/// missing auth header, a failed page or an exception in any group.
	/// </summary>
	public bool Download()
	{
			try
			{
					// A cancelled command returns false before the plan list is even looked at.
					if (_command.IsCancel)
					{
							return false;
					}
					// 检查计划列表是否为空
					if (_fengWuPlanList == null || _fengWuPlanList.Count == 0)
					{
							return true; // 空列表视为完成
					}

					// 获取API授权头
					var authHeader = AuthHeaderFactory.GetAuthHeaderByID(_command.Key.Key);
					// Without a header no service can be built, so the run fails before any plan
					// is queried.
					if (authHeader == null)
					{
							return false;
					}
					FengWu360ApiService = new FengwuService(authHeader);
					
					// 去除重复的计划ID
					List<long> items = new List<long>();
					foreach (var item in _fengWuPlanList)
					{
							items.Add(item);
					}
					// For example, [5, 7, 5] becomes [5, 7], so plan 5 is queried only once.
					items =items.Distinct().ToList();

					// 分批并行处理
					var downloadResult = true;
					// TaskSplitHelper forms the groups from
					// OnlineConfig.FengWuDownloadThreadCount; each group becomes one
					// Parallel.ForEach body, so plans within a group run one after another.
					var taskGroups = TaskSplitHelper<long>.SplitCollectionsByGroup(items, OnlineConfig.FengWuDownloadThreadCount);
					// downloadResult is shared by all groups: once any group sets it to false, the
					// others stop at their next plan or page check.
					Parallel.ForEach(taskGroups, (planList) =>
					{
							try
							{
										// 初始化本地命令
									DbCommand? _mwindowCommand = null;
									// Each group creates its own commands lazily on first use of a
									// type, so no DbCommand is shared between groups, and each
									// command is reused for later items of that type.
									DbCommand? _mguideCommand = null;
									DbCommand? _mlistCommand = null;
									DbCommand? _mlinkCommand = null;
									DbCommand? _mshortguideCommand = null;
									DbCommand? _mpcsublinkCommand = null;
									

							if (_command.IsCancel)
							{
									downloadResult = false;
									return;
							}

							// 处理每个计划
							foreach (long planId in planList)
							{
									if (_command.IsCancel)
									{
											downloadResult = false;
											return;
									}
									if (!downloadResult)
									{
											return;
									}
									// Starts at 1 so the first page is always requested; the loop
									// bound is raised once a response reports the plan's total.
									int pageCount = 1;
									int limit = 200;
									int fengWuCount = 0;
									// 分页获取粉物详情
									for (int i = 1; i <= pageCount; i++)
									{
											if (_command.IsCancel)
											{
													downloadResult = false;
													return;
											}
											if (!downloadResult)
											{
													return;
											}
											// Requests page i of this plan, holding at most limit
											// items, with the other filters set to 0 or empty
											// strings.
											var req  = new fengwuGetInfoByConditionReq();
											req.campaignId = planId;
											req.groupId = 0;
											req.adType = "";
											req.status = "";
											req.includingAuto = 0;
											req.page = i;
											req.pageSize = limit;
											var fengWuResult = FengWu360ApiService.getInfoByCondition(req);
											var fengWuRsp = fengWuResult.body;
											
											// API调用失败处理
											if (fengWuResult == null || fengWuResult.status != ResultStatus.Ok)
											{
													downloadResult = false;
													return;
											}
											if (fengWuRsp != null)
											{
													// 更新总粉物数统计
													if (fengWuCount != fengWuRsp.fengwuCount)
													{
															// This runs on the first page and again only if a
															// later page reports a different total, so the grand
															// total grows by the new count each time it changes.
															vPageCountSum += fengWuRsp.fengwuCount;
															
															// Counts below limit fit on one page; a reported
															// count of 0 also leaves a single page.
															if (fengWuRsp.fengwuCount < limit)
															{
																	pageCount = 1;
															}
															else
															{
																	// Ceiling division: a count of 450 with limit 200
																	// gives 450/200 = 2, plus 1 for the remainder of 50,
																	// so 3 pages. A count of exactly 400 gives 2 pages.
																	int num = fengWuRsp.fengwuCount / limit;
																	if (fengWuRsp.fengwuCount % limit != 0) 
																	{
																			num++;
																	}
																	pageCount = num;
															}
															fengWuCount = fengWuRsp.fengwuCount;
													}
													
													// 处理粉物列表
													if (fengWuRsp.fengwuList != null && fengWuRsp.fengwuList.Count > 0)
													{
															foreach (var fengWuItem in fengWuRsp.fengwuList)
															{
															// Items with a null or empty adType are skipped and
															// do not advance progress; the switch compares the
															// lower-cased adType, so "Window" also matches
															// "window".
															if (!string.IsNullOrEmpty(fengWuItem.adType)) 
															{
																	// 根据类型更新不同表
																	switch (fengWuItem.adType.ToLower())
																	{
																			case "window"://搜索直投
																				// The update filters on ID and sets only
																				// OnlineStatus and Cause; SetParameter below
																				// supplies each item's real ID before the command
																				// executes.
																				_mwindowCommand ??= DalFactory.EditorDB.Windows.GetUpdateCommand(_dbConnection, new List<SqlWhere> { DalFactory.EditorDB.Windows.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L) }, new[] { "OnlineStatus", "Cause" });
																					 

																					var win = new MWindows();
																					win.ID = fengWuItem.id;
																					win.OnlineStatus = GetStatus(fengWuItem.status);
																					win.Cause = fengWuItem.cause;

																					DalFactory.EditorDB.Windows.SetParameter(_mwindowCommand, "ID", win.ID);
																					DalFactory.EditorDB.Windows.SetParameter(_mwindowCommand, "OnlineStatus", (int)win.OnlineStatus);
																					DalFactory.EditorDB.Windows.SetParameter(_mwindowCommand, "Cause", win.Cause);

																					// Only the execution is locked, because the command
																					// object belongs to this group alone.
																					lock (_dbLock) DalFactory.EditorDB.Windows.ExecuteNonQuery(_mwindowCommand);
																					break;

																			case "guide"://彩页
																				// Same pattern as the window case, applied to the
																				// Guides table.
																				_mguideCommand ??= DalFactory.EditorDB.Guides.GetUpdateCommand(_dbConnection, new List<SqlWhere> { DalFactory.EditorDB.Guides.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L) }, new[] { "OnlineStatus", "Cause" });
																					 

																					var guide = new MGuides();
																					guide.ID = fengWuItem.id;
																					guide.OnlineStatus = GetStatus(fengWuItem.status);
																					guide.Cause = fengWuItem.cause;

																					DalFactory.EditorDB.Guides.SetParameter(_mguideCommand, "ID", guide.ID);
																							DalFactory.EditorDB.Guides.SetParameter(_mguideCommand, "OnlineStatus", (int)guide.OnlineStatus);
																							DalFactory.EditorDB.Guides.SetParameter(_mguideCommand, "Cause", guide.Cause);

																					lock (_dbLock) DalFactory.EditorDB.Guides.ExecuteNonQuery(_mguideCommand);
																					break;

																			case "adlist"://推广列表
																				// Same pattern, applied to the Lists table for the
																				// "adlist" type.
																				_mlistCommand ??= DalFactory.EditorDB.Lists.GetUpdateCommand(_dbConnection, new List<SqlWhere> { DalFactory.EditorDB.Lists.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L) }, new[] { "OnlineStatus", "Cause" });
																					 

																					var list = new MLists();
																					list.ID = fengWuItem.id;
																					list.OnlineStatus = GetStatus(fengWuItem.status);
																					list.Cause = fengWuItem.cause;

																					DalFactory.EditorDB.Lists.SetParameter(_mlistCommand, "ID", list.ID);
																							DalFactory.EditorDB.Lists.SetParameter(_mlistCommand, "OnlineStatus", (int)list.OnlineStatus);
																							DalFactory.EditorDB.Lists.SetParameter(_mlistCommand, "Cause", list.Cause);

																					lock (_dbLock) DalFactory.EditorDB.Lists.ExecuteNonQuery(_mlistCommand);
																					break;

																		 case "weblink"://超链接

																				// Same pattern, applied to the Links table for the
																				// "weblink" type.
																				_mlinkCommand ??= DalFactory.EditorDB.Links.GetUpdateCommand(_dbConnection, new List<SqlWhere> { DalFactory.EditorDB.Links.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L) }, new[] { "OnlineStatus", "Cause" });
																					 
																					var link = new MLinks();
																					link.ID = fengWuItem.id;
																					link.OnlineStatus = GetStatus(fengWuItem.status);
																					link.Cause = fengWuItem.cause;

																					DalFactory.EditorDB.Links.SetParameter(_mlinkCommand, "ID", link.ID);
																							DalFactory.EditorDB.Links.SetParameter(_mlinkCommand, "OnlineStatus", (int)link.OnlineStatus);
																							DalFactory.EditorDB.Links.SetParameter(_mlinkCommand, "Cause", link.Cause);

																					lock (_dbLock) DalFactory.EditorDB.Links.ExecuteNonQuery(_mlinkCommand);
																					break;

																		 case "shortguide"://短链彩页

																				// Same pattern, applied to the ShortGuides table.
																				_mshortguideCommand ??= DalFactory.EditorDB.ShortGuides.GetUpdateCommand(_dbConnection, new List<SqlWhere> { DalFactory.EditorDB.ShortGuides.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L) }, new[] { "OnlineStatus", "Cause" });
																					 

																					var sguide = new MShortGuides();
																					sguide.ID = fengWuItem.id;
																					sguide.OnlineStatus = GetStatus(fengWuItem.status);
																					sguide.Cause = fengWuItem.cause;

																					DalFactory.EditorDB.ShortGuides.SetParameter(_mshortguideCommand, "ID", sguide.ID);
																							DalFactory.EditorDB.ShortGuides.SetParameter(_mshortguideCommand, "OnlineStatus", (int)sguide.OnlineStatus);
																							DalFactory.EditorDB.ShortGuides.SetParameter(_mshortguideCommand, "Cause", sguide.Cause);

																					lock (_dbLock) DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(_mshortguideCommand);
																					break;

																		 case "pcprev"://pc二预

																				// Same pattern, applied to the PCShortSublinks table
																				// for the "pcprev" type.
																				_mpcsublinkCommand ??= DalFactory.EditorDB.PCShortSublinks.GetUpdateCommand(_dbConnection, new List<SqlWhere> { DalFactory.EditorDB.PCShortSublinks.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L) }, new[] { "OnlineStatus", "Cause" });
																					 

																					var mpcsublink = new MPCShortSublinks();
																					mpcsublink.ID = fengWuItem.id;
																					mpcsublink.OnlineStatus = GetStatus(fengWuItem.status);
																					mpcsublink.Cause = fengWuItem.cause;

																					DalFactory.EditorDB.PCShortSublinks.SetParameter(_mpcsublinkCommand, "ID", mpcsublink.ID);
																							DalFactory.EditorDB.PCShortSublinks.SetParameter(_mpcsublinkCommand, "OnlineStatus", (int)mpcsublink.OnlineStatus);
																							DalFactory.EditorDB.PCShortSublinks.SetParameter(_mpcsublinkCommand, "Cause", mpcsublink.Cause);

																					lock (_dbLock) DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(_mpcsublinkCommand);
																					break;
																		  
																	}
																// Counted after the switch, so items with an adType
																// that no case matches still advance progress.
																vPageDone++;
															}
															} 
													}
											}
											// 更新进度
											if (_onCallBack != null)
											{
												// Called after every page, including pages with no
												// items; the values mix counts from all groups
												// running at the same time.
												_onCallBack(vPageDone, vPageCountSum);
											}
									}
							}
							}
							catch (Exception ex)
							{
									// The exception is logged and fails the whole run; other
									// groups already running stop only at their next check.
									LogContext.GetLogger().Print.Error(ex);
									downloadResult = false;
							}
					});
					
					// Parallel.ForEach returns only after every group has finished, so the flag is
					// final here.
					return downloadResult;

			}
			catch (Exception e)
			{
					LogContext.GetLogger().Print.Error(e);
					return false;
			}
	}
	
	 /// <summary>
	 /// Maps the platform's status text to the local enum. Unknown or null text maps to FengWu_Waiting, as "new" does.
	 /// </summary>
	 private EOnlineStatus GetStatus(string status)
	 {
		 // Matching is case-sensitive, so for example "Running" falls through to the default and
		 // maps to FengWu_Waiting.
		 switch (status)
		 {
			 case "new":
				 return EOnlineStatus.FengWu_Waiting;

			 case "running":
				 return EOnlineStatus.FengWu_Passed;

			 case "failed":
				 return EOnlineStatus.FengWu_Reject;

			 case "pending":
				 return EOnlineStatus.FengWu_Waiting;

			 case "offline":
				 return EOnlineStatus.Offline;

			 default:
				 return EOnlineStatus.FengWu_Waiting;
		 }
	 }


}
