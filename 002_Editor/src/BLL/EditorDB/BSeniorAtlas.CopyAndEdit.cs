using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;

namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// 高级图集
	/// </summary>
	public partial class BSeniorAtlas
	{
#if SENIORATLAS_BASICSUPPORT // CopyData: its columns come from BasicSupport.GetBasicAllColumns(aKey, 64)/PKColumn and CheckOutValidFactory.GetCheckItems (types no part holds; the key column handed on as the tracking parameter) and its check from ImageUUID/ImgUUIDStr, columns no table holds; nothing calls it
		/// <summary>
		/// 高级图集的复制粘贴
		/// </summary>
		public static bool CopyData(TaskCommand aComm, JW_Group _ParentGroup, List<long> gridIndexes, DBKey aKey, DBHelper _SourceDBHelper
			, DBHelper _TargetDBHelper, ref TreeEditStatusFactory _TreeStatus, GridIndexFactory _GridAgent, ref string _ErrorMsg)
		{
			bool _TaskResult = true;
			int _TaskCurrentCount = 0;
			int _TaskTotalCount = 0;
			// Leaving this block without Complete rolls back every write made inside the scope, so
			// one failing group undoes all groups.
			using (TransactionScope scope = new TransactionScope())
			{
				// Built once per call, outside the loop. The key and group columns are appended so
				// the tracked set covers the fields reassigned to the target group below.
				List<string> _ValidColumns = BasicSupport.GetBasicAllColumns(aKey, 64);
				_ValidColumns = CheckOutValidFactory.GetCheckItems(aKey, _ValidColumns, true);

				string _Para = BasicSupport.PKColumn;
				_ValidColumns.AddRange(new string[] { "UUID", "ID", "GroupUUID", "GroupID" });

				// The total counts requested ids, but progress advances once per row read. Ids
				// with no matching row leave the reported count short of the total.
				_TaskTotalCount = gridIndexes.Count;
				//拆组，防止参数大于2000
				List<List<long>> _GetTaskGroup = gridIndexes.GetTaskGroup();

				// A return inside this lambda leaves only the current group. Later groups still
				// start, and each stops at its own flag and cancel checks.
				_GetTaskGroup.TaskForeach(taskUuid =>
				{
					try
					{
						List<SqlWhere> _Wheres = new List<SqlWhere>();
						SqlWhere _Where = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
						_Wheres.Add(_Where);
						using (DbCommand _SelectCommand = Dal.GetSelectCommand(_SourceDBHelper.Conn, _Wheres, null, null))
						{
							using (DbCommand _InsertCommand = Dal.GetInsertCommand(_TargetDBHelper.Conn))
							{
								using (DbDataReader aReader = Dal.ExecuteReader(_SelectCommand))
								{
									if (aReader != null)
									{
										while (aReader.Read())
										{
											if (!_TaskResult)
											{
												return;
											}
											if (aComm.IsCancel)
											{
												return;
											}
											MSeniorAtlas _Add = new MSeniorAtlas();
											ReaderToModel(aReader, _Add, null);

											// The copy takes the target group's and plan's ids and
											// UUIDs, replacing the ones read from the source row.
											_Add.GroupID = _ParentGroup.ID;
											_Add.GroupUUID = _ParentGroup.UUID;
											_Add.PlanID = _ParentGroup.PlanID;
											_Add.PlanUUID = _ParentGroup.PlanUUID;

											//先记录原始数据
											var yc = _Add.LocalStatus;
											//给新数据设置默认值
											SetAddDefault(aKey, _Add);
											//本地质检
											var _Cols = new List<string>() { "ImageUUID", "ImgUUIDStr" };
											// Only the two image columns are checked here. Error
											// entries for other columns pass through unchanged.
											var validResult = ToValid(aKey, _Add, _Cols, true);
											List<LocalStatusModel> _Result = new List<LocalStatusModel>();
											List<LocalStatusModel> list;
											if (validResult != null && validResult.Count > 0)
											{
												foreach (ValidResult valid in validResult)
												{
													LocalStatusModel lsm = new LocalStatusModel();
													lsm.ColumnName = valid.ColumnName;
													lsm.ErrorCode = valid.ErrorCode;
													_Result.Add(lsm);
												}
											}
											// Stored entries for the checked columns are replaced
											// by this run's results, and entries for other columns
											// are kept. For example, stored [Title:e2,
											// ImageUUID:e1] with a new ImgUUIDStr:e3 result
											// becomes [Title:e2, ImgUUIDStr:e3]. With no new
											// result it becomes [Title:e2].
											list = JsonHelper.Deserialize<List<LocalStatusModel>>(_Add.LocalStatus);
											if (_Result != null && _Result.Count > 0)
											{
												if (list == null)
												{
													list = new List<LocalStatusModel>();
												}
												else
												{
													list.RemoveAll(e => _Cols.Contains(e.ColumnName));
												}
												list.AddRange(_Result);
											}
											else
											{
												if (list != null)
												{
													list.RemoveAll(e => _Cols.Contains(e.ColumnName));

												}
											}
											// A missing or empty list is stored as an empty
											// string, not as an empty JSON array.
											if (list == null || list.Count == 0)
											{
												yc = "";
											}
											else
											{
												yc = JsonHelper.SerializeObject(list);
											}
											_Add.LocalStatus = yc;
											UpdateTrackPara(aKey, _Add, _ValidColumns, _Para);
											Dal.SetParameter(_InsertCommand, _Add);
											Dal.ExecuteNonQuery(_InsertCommand);

											// Registered under the target group, because GroupUUID
											// was overwritten above.
											_GridAgent.Add(EDataType.TaskBB, _Add.GroupUUID, _Add.UUID);

											Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
											aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

										}
									}
								}
							}
						}
					}
					catch (Exception error)
					{
						// The exception is logged and not rethrown. The flag makes the remaining
						// rows stop, and the method then returns false without Complete.
						Log.GetInstance().Print.Error(error);
						_TaskResult = false;
					}
				});

				// Cancelling does not clear _TaskResult, so a cancelled run still reaches Complete
				// and keeps the rows copied before the cancel. Only an exception rolls the scope
				// back.
				if (!_TaskResult)
				{
					return false;
				}
				scope.Complete();

				return true;
			}
		}
#endif

		/// <summary>
		/// 图集复制并增加关系
		/// </summary>
		public static bool AssociateCopy(TaskCommand aComm, JW_Group _ParentGroup, List<long> gridIndexes, DBKey aKey, DBHelper _DBHelper, List<string> _ValidColumns, string _Para, SqlColumn[] _SelectColumns, TreeEditStatusFactory _TreeStatus, GridIndexFactory _GridAgent, Dictionary<long, long> _ParentDic, ref string _ErrorMsg)
		{
			bool _TaskResult = true;
			int _TaskCurrentCount = 0;
			int _TaskTotalCount = 0;
			using (TransactionScope scope = new TransactionScope())
			{

				_TaskTotalCount = gridIndexes.Count;
				//拆组，防止参数大于2000
				List<List<long>> _GetTaskGroup = TaskSplitHelper<long>.SplitCollectionsByPer(gridIndexes, EditorConfig.TaskCount);

				_GetTaskGroup.ForEach(taskUuid =>
				{
					try
					{
						List<SqlWhere> _Wheres = new List<SqlWhere>();
						SqlWhere _Where = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
						_Wheres.Add(_Where);

						using (DbCommand _SelectCommand = Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
						{
							using (DbDataReader aReader = Dal.ExecuteReader(_SelectCommand))
							{
								if (aReader != null)
								{
									while (aReader.Read())
									{
										if (!_TaskResult)
										{
											return;
										}
										if (aComm.IsCancel)
										{
											return;
										}

										MSeniorAtlas _OldModel = new MSeniorAtlas();
										// Only _SelectColumns are loaded. Just the old UUID is
										// used, to drive the copy command.
										ReaderToModel(aReader, _OldModel, _SelectColumns);


										// Each copy gets a fresh UUID. The row copy itself runs as
										// one database command, with no validation or error-list
										// update here.
										long _NewUUID = GuidFactory.GetGuid(aKey);

										DbCommand _InsertCommand = Dal.GetCopyCommand(_DBHelper.Conn, _OldModel.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewUUID);

										Dal.ExecuteNonQuery(_InsertCommand);

										_GridAgent.Add(EDataType.SeniorAtlas, _ParentGroup.UUID, _NewUUID);

										_TreeStatus.Add(EDataType.SeniorAtlas, _ParentGroup.UUID);
										// Key and value are the same group UUID, so the dictionary
										// only records which parents received copies.
										_ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

										Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
										aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
									}
								}
							}
						}
					}
					catch (Exception error)
					{
						App.Logging.LogContext.GetLogger().Print.Error(error);
						_TaskResult = false;
					}
				});

				// Any exception in a group returns false here, and the whole copy is rolled back
				// with the scope.
				if (!_TaskResult)
				{
					return false;
				}
				scope.Complete();

				return true;
			}
		}

#if SENIORATLAS_DATAZONE // WordRplaceEdit/URLEdit: their updates write DataZoneID and ZoneID, columns no table holds (CSeniorAtlas, JW_SeniorAtlas, the DDL), over a GridIndex that no edit model holds (WordReplaceEditModel/URLEditModel), BasicSupport.GetBasicAllColumns/PKColumn and CheckOutValidFactory.GetCheckItems (types no part holds) and MyTools.GetReplaceRegex; nothing calls them
		/// <summary>
		/// 根据数据修改作业
		/// </summary>
		public static bool WordRplaceEdit(TaskCommand aComm, Editor.Domain.Common.WordReplaceEditModel aData, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus
			, AdvEditResult _EditResult, ref string _ErrorMsg)
		{
			bool _TaskResult = true;
			int _TaskCurrentCount = 0;
			int _TaskTotalCount = 0;
			List<string> _UpdateColumns = BasicSupport.GetBasicAllColumns(aKey, 64);
			_UpdateColumns = CheckOutValidFactory.GetCheckItems(aKey, _UpdateColumns, true);
			_UpdateColumns.AddRange(new string[] { "UUID", "ID", "GroupUUID", "GroupID", "DataZoneID", "ZoneID" });
			System.Text.RegularExpressions.Regex _Regex = MyTools.GetReplaceRegex(aData);
			var aGridIndex = aData.GridIndex.ToList();
			_TaskTotalCount = aGridIndex.Count;
			// Taken once, so every row edited in this run gets the same LastUpdateTime.
			DateTime _UpdateTime = DateTime.Now;
			using (TransactionScope scope = new TransactionScope())
			{

				//拆组，防止参数大于2000
				List<List<long>> _GetTaskGroup = aGridIndex.GetTaskGroup();

				_GetTaskGroup.TaskForeach(taskUuid =>
				{
					try
					{
						// Checked only once per group, before its rows are read. A cancel or
						// failure therefore lets the current group run to its end.
						if (!_TaskResult)
						{
							return;
						}
						if (aComm.IsCancel)
						{
							return;
						}
						List<SqlWhere> _Wheres = new List<SqlWhere>();
						SqlWhere _Where = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
						_Wheres.Add(_Where);

						using (DbCommand _SelectCommand = Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null))
						{
							// The update and tag commands are built once per group and reused for
							// each row, with parameters set again for every row.
							using (DbCommand _UpdateCommand = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
							{
								using (DbCommand _DefaultTagCom = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
								{
									using (DbDataReader aReader = Dal.ExecuteReader(_SelectCommand))
									{
										if (aReader != null)
										{
											while (aReader.Read())
											{
												MSeniorAtlas _OldModel = new MSeniorAtlas();
												ReaderToModel(aReader, _OldModel, null);
												// A false result leaves the row unwritten. It still
												// advances progress but not SuccessCount.
												if (!URLEditFun(_OldModel, aData))
												{
													MyTools.CountIncrement(ref _TaskCurrentCount);
													aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
													continue;
												}

												//大量数据编辑的检查放这里
												var validResult = ToValid(aKey, _OldModel, aData.Coloums, true);
												List<LocalStatusModel> _Result = null;
												List<LocalStatusModel> list;
												if (validResult != null && validResult.Count > 0)
												{
													_Result = new List<LocalStatusModel>();
													foreach (ValidResult valid in validResult)
													{
														LocalStatusModel lsm = new LocalStatusModel();
														lsm.ColumnName = valid.ColumnName;
														lsm.ErrorCode = valid.ErrorCode;
														_Result.Add(lsm);
													}
												}
												list = JsonHelper.Deserialize<List<LocalStatusModel>>(_OldModel.LocalStatus);
												if (_Result != null && _Result.Count > 0)
												{
													if (list == null)
													{
														list = new List<LocalStatusModel>();
													}
													else
													{
														// The edited columns' old error entries are dropped
														// and replaced with this run's results. Entries for
														// other columns stay.
														list.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
													}
													list.AddRange(_Result);
												}
												else
												{
													if (list != null)
													{
														list.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
													}
												}
												if (list == null || list.Count == 0)
												{
													_OldModel.LocalStatus = "";
												}
												else
												{
													_OldModel.LocalStatus = JsonHelper.SerializeObject(list);
												}
												// Only a 正常 tag is changed to 批处理被修改过. Any other tag
												// is kept as it is.
												if (_OldModel.Tag == ETagType.正常)
												{
													_OldModel.Tag = ETagType.批处理被修改过;
												}

												_OldModel.LastUpdateTime = _UpdateTime;
												Dal.SetParameter(_UpdateCommand, BasicSupport.PKColumn, _OldModel.UUID);

												Dal.SetParameter(_UpdateCommand, _OldModel, _UpdateColumns.ToArray());

												Dal.ExecuteNonQuery(_UpdateCommand);

												// The default-tag command runs after the update, for
												// the same UUID, and only when IgnoreTagCheck is 0.
												if (EditorConfig.IgnoreTagCheck == 0)
												{
													Dal.SetParameter(_DefaultTagCom, BasicSupport.PKColumn, _OldModel.UUID);
													Dal.ExecuteNonQuery(_DefaultTagCom);
												}
												_TreeStatus.Add(EDataType.TaskBB, _OldModel.GroupUUID);
												Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
												aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
												// SuccessCount grows only for rows that were changed
												// and written.
												Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
											}
										}
									}
								}
							}
						}
					}
					catch (Exception error)
					{
						Log.GetInstance().Print.Error(error);
						_TaskResult = false;
					}
				});



				if (!_TaskResult)
				{
					return false;
				}
				scope.Complete();

				return true;
			}
		}

		/// <summary>
		/// 根据条件修改作业
		/// </summary>
		public static bool URLEdit(TaskCommand aComm, Editor.Domain.Common.URLEditModel aData, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus
			, AdvEditResult _EditResult, ref string _ErrorMsg)
		{
			bool _TaskResult = true;
			int _TaskCurrentCount = 0;
			int _TaskTotalCount = 0;

			List<string> _UpdateColumns = BasicSupport.GetBasicAllColumns(aKey, 64);
			_UpdateColumns = CheckOutValidFactory.GetCheckItems(aKey, _UpdateColumns, true);
			_UpdateColumns.AddRange(new string[] { "UUID", "ID", "GroupUUID", "GroupID", "DataZoneID", "ZoneID" });

			var aGridIndex = aData.GridIndex.ToList();
			_TaskTotalCount = aGridIndex.Count;
			DateTime _UpdateTime = DateTime.Now;

			using (TransactionScope scope = new TransactionScope())
			{

				//拆组，防止参数大于2000
				List<List<long>> _GetTaskGroup = aGridIndex.GetTaskGroup();

				_GetTaskGroup.TaskForeach(taskUuid =>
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
						List<SqlWhere> _Wheres = new List<SqlWhere>();
						SqlWhere _Where = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
						_Wheres.Add(_Where);

						using (DbCommand _SelectCommand = Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null))
						{
							using (DbCommand _UpdateCommand = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
							{
								using (DbCommand _DefaultTagCom = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
								{
									using (DbDataReader aReader = Dal.ExecuteReader(_SelectCommand))
									{
										if (aReader != null)
										{
											while (aReader.Read())
											{
												// This method also checks per row, so a cancel stops
												// within the current group.
												if (!_TaskResult)
												{
													return;
												}
												if (aComm.IsCancel)
												{
													return;
												}
												MSeniorAtlas _OldModel = new MSeniorAtlas();
												ReaderToModel(aReader, _OldModel, null);
												if (!URLEditFun(_OldModel, aData))
												{
													MyTools.CountIncrement(ref _TaskCurrentCount);
													aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
													continue;
												}

												//大量数据编辑的检查放这里
												var validResult = ToValid(aKey, _OldModel, aData.Coloums, true);
												List<LocalStatusModel> _Result = null;
												List<LocalStatusModel> list;
												if (validResult != null && validResult.Count > 0)
												{
													_Result = new List<LocalStatusModel>();
													foreach (ValidResult valid in validResult)
													{
														LocalStatusModel lsm = new LocalStatusModel();
														lsm.ColumnName = valid.ColumnName;
														lsm.ErrorCode = valid.ErrorCode;
														_Result.Add(lsm);
													}

												}

												list = JsonHelper.Deserialize<List<LocalStatusModel>>(_OldModel.LocalStatus);
												if (_Result != null && _Result.Count > 0)
												{
													if (list == null)
													{
														list = new List<LocalStatusModel>();
													}
													else
													{
														list.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
													}
													list.AddRange(_Result);
												}
												else
												{
													if (list != null)
													{
														list.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
													}
												}
												if (list == null || list.Count == 0)
												{
													_OldModel.LocalStatus = "";
												}
												else
												{
													_OldModel.LocalStatus = JsonHelper.SerializeObject(list);
												}
												if (_OldModel.Tag == ETagType.正常)
												{
													_OldModel.Tag = ETagType.批处理被修改过;
												}
												_OldModel.LastUpdateTime = _UpdateTime;
												Dal.SetParameter(_UpdateCommand, "UUID", _OldModel.UUID);

												Dal.SetParameter(_UpdateCommand, _OldModel, _UpdateColumns.ToArray());

												Dal.ExecuteNonQuery(_UpdateCommand);

												if (EditorConfig.IgnoreTagCheck == 0)
												{
													Dal.SetParameter(_DefaultTagCom, "UUID", _OldModel.UUID);
													Dal.ExecuteNonQuery(_DefaultTagCom);
												}

												_TreeStatus.Add(EDataType.TaskBB, _OldModel.GroupUUID);
												Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
												aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
												Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
											}
										}
									}
								}
							}
						}
					}
					catch (Exception error)
					{
						Log.GetInstance().Print.Error(error);
						_TaskResult = false;
					}
				});

				// A cancel leaves _TaskResult true, so rows updated before it are committed.
				if (!_TaskResult)
				{
					return false;
				}
				scope.Complete();

				return true;
			}

		}
#endif
	}
}
