/*
 * Applies batched edits to senior booking rows, each batch given as a list of UUIDs. The nested
 * task classes handle four cases: updating rows with re-validation, pasting a template booking
 * under groups, deleting, and marking rows as removed. Each Execute call selects the rows in its
 * UUID list, then reuses one prepared command per kind, rebinding the "uuid" parameter for every
 * row. The tasks record touched groups in the grid index and the tree edit status, and report
 * progress through a shared counter and total. A shared _TaskResult flag goes false on any
 * exception, and every later Execute call on that task then returns without doing work.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

using log4net;

using Pro.Common;

using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Collections.Concurrent;
using System.Data;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorBooking
	{
		private sealed partial class ApplyUpdateByUUIDTask
		{
			/// <summary>
			/// Re-validates each selected row, merges the new errors into its LocalStatus JSON and
			/// writes back only the columns in _UpdateColumn.
			/// </summary>
			internal void Execute(List<long> taskUuid)
			{
				try
				{
					// A cancelled or already failed task skips this batch entirely, so no progress
					// is reported for its rows.
					if (aCommand.IsCancel)
					{
						return;
					}
					if (!_TaskResult)
					{
						return;
					}
					List<SqlWhere> aWhereList = new List<SqlWhere>();
					SqlWhere aWhere = dalSeniorBooking.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "uuid", taskUuid);
					aWhereList.Add(aWhere);
					// The select, update and default-tag commands are built once per batch; the
					// loop only rebinds their parameters row by row.
					using (DbCommand _Comm = dalSeniorBooking.GetSelectCommand(_DBHelper.Conn, aWhereList, null, null, _SelectColumn))
					{
						using (DbCommand _UpdateComm = dalSeniorBooking.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
						{
							using (DbCommand _DefaultTagComm = dalSeniorBooking.GetDefaultTagCommand(_DBHelper.Conn, 0))
							{
								using (DbDataReader _Reader = dalSeniorBooking.ExecuteReader(_Comm))
								{
									if (_Reader != null)
									{
										while (_Reader.Read())
										{
											MSeniorBooking aModel = new MSeniorBooking();
											EditorDB.BSeniorBooking.ReaderToModel(_Reader, aModel, _SelectColumn);
											// Rows that fail BaseNeedValid still count toward
											// progress, so the counter can reach the total, but
											// they are not written.
											if (!EditorDB.BSeniorBooking.BaseNeedValid(aModel, _ValidColumns))
											{
												MyTools.CountIncrement(ref _TaskCurrentCount);
												aCommand.ReportValue(_TaskCurrentCount,_TaskTotalCount,null);
												continue;
											}
											List<ValidResult> aResultList = EditorDB.BSeniorBooking.ToValid(aKey, aModel, _ValidColumns, true);
											//本地校验
											List<LocalStatusModel> aLocalStatusList = null;
											if (aResultList !=null && aResultList.Count > 0)
											{
												aLocalStatusList = new List<LocalStatusModel>();
												foreach (ValidResult aResult in aResultList)
												{
													LocalStatusModel aLocalStatus = new LocalStatusModel();
													aLocalStatus.ColumnName = aResult.ColumnName;
													aLocalStatus.ErrorCode = aResult.ErrorCode;
													aLocalStatusList.Add(aLocalStatus);
												}
											}


											//修改错误标记
											List<LocalStatusModel> aNewLocalStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
											// Error entries for the updated columns are replaced
											// and entries for other columns kept. If LocalStatus
											// holds errors for A and B, _UpdateColumn contains A
											// and validation fails on A, the result is B plus the
											// new A error. If validation passes, only B remains.
											if (aLocalStatusList != null && aLocalStatusList.Count > 0)
											{//校验不通过
												if (aNewLocalStatusList == null)
												{
													aNewLocalStatusList = new List<LocalStatusModel>();
												}
												else
												{
													aNewLocalStatusList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
												}
												aNewLocalStatusList.AddRange(aLocalStatusList);

											}
											else
											{//校验通过了:删除本次更新的字段的错误信息
												aNewLocalStatusList?.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
											}
											// An empty merged list is stored as an empty string
											// rather than as "[]".
											if (aNewLocalStatusList == null || aNewLocalStatusList.Count == 0)
											{
												aModel.LocalStatus = "";
											}
											else
											{
												aModel.LocalStatus = JsonHelper.SerializeObject(aNewLocalStatusList);
											}
											// Only Default turns into Update. An Add row stays Add, so a later
											// delete still removes it physically.
											if (aModel.Tag == ETagType.Default)
											{
												aModel.Tag = ETagType.Update;
											}
											// Every row in the batch gets the same _UpdateTime
											// rather than the time it is written.
											aModel.LastUpdateTime = _UpdateTime;//保持最后一次更新时间相同
											dalSeniorBooking.SetParameter(_UpdateComm,"uuid",aModel.UUID);
											// Only the columns in _UpdateColumn are bound from the
											// model, so these must include the LocalStatus, Tag
											// and LastUpdateTime changes above for them to be
											// saved.
											dalSeniorBooking.SetParameter(_UpdateComm, aModel, _UpdateColumn.ToArray());
											dalSeniorBooking.ExecuteNonQuery(_UpdateComm);
											//修改默认导读项
											if (EditorConfig.IgnoreTagCheck == 0)
											{
												dalSeniorBooking.SetParameter(_DefaultTagComm,"uuid",aModel.UUID);
												dalSeniorBooking.ExecuteNonQuery(_DefaultTagComm);
											}
											// Records the row's parent group so the tree knows
											// that group was edited.
											_TreeStatus.Add(EDataType.SeniorBooking, aModel.GroupUUID);
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount,null);
										}
									}
								}
							}
						}
					}
				}
				catch (Exception e)
				{
					App.Logging.LogContext.GetLogger().Print.Error("修改导读", e);
					// Clearing the flag makes later batches of this task return at their first
					// check.
					_TaskResult = false;
				}

			}
		}

		/// <summary>
		/// Inserts a copy of aData under each group whose UUID is in the batch, giving each copy a
		/// new UUID.
		/// </summary>
		private sealed class PasteByUUIDTask
		{
			public TaskCommand aComm;
			public DBHelper _DBHelper;
			public MSeniorBooking aData;
			public DBKey aKey;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public bool _TaskResult;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			public SqlColumn[] _ParentSelectColumns;

			internal void Execute(List<long> taskUuid)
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
					List<SqlWhere> aWhereList = new List<SqlWhere>();
					// The where clause comes from the group data layer and is read through BGroup,
					// so taskUuid here holds group UUIDs, not booking UUIDs.
					SqlWhere aWhere =  DalFactory.EditorDB.Group.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "uuid", taskUuid);
					aWhereList.Add(aWhere);

					using (DbCommand _InsertComm= dalSeniorBooking.GetInsertCommand(_DBHelper.Conn))
					{
						BGroup.GetDataReader(_DBHelper.Conn, aWhereList, null, null, _Reader =>
						{
							if (_Reader != null)
							{
								while (_Reader.Read())
								{
									if (!_TaskResult)
									{
										// This return only leaves the reader callback. Execute
										// then ends normally and rows already inserted stay.
										return;
									}
									if (aComm.IsCancel)
									{
										return;
									}
									MSeniorBooking aNewData = new MSeniorBooking();
									// Starts from the template's fields, then overwrites the
									// parent group and plan IDs and UUIDs with the group row's
									// values.
									aNewData.BaseCopy(aData);
									//重新计算父结点
									aNewData.GroupID = MyConvert.ToLong(_Reader["id"]);
									aNewData.GroupUUID = MyConvert.ToLong(_Reader["uuid"]);

									aNewData.PlanID = MyConvert.ToLong(_Reader["PlanID"]);
									aNewData.PlanUUID = MyConvert.ToLong(_Reader["PlanUUID"]);

									// ID is reset to 0 and a new UUID is drawn from aKey, so each
									// paste becomes a separate row rather than a duplicate key.
									aNewData.ID = 0;
									aNewData.UUID = GuidFactory.GetGuid(aKey);
									dalSeniorBooking.SetParameter(_InsertComm, aNewData);
									dalSeniorBooking.ExecuteNonQuery(_InsertComm);
									// Registers the new UUID under its group in the grid index so
									// it appears without a reload.
									_GridAgent.Add(EDataType.SeniorBooking, aNewData.GroupUUID, aNewData.UUID);
									_TreeStatus.Add(EDataType.SeniorBooking, aNewData.GroupUUID);
									MyTools.CountIncrement(ref _TaskCurrentCount);
									aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount,null);
								}
							}
						}, _ParentSelectColumns.ToArray());

					}
				}
				catch (Exception e)
				{
					App.Logging.LogContext.GetLogger().Print.Error(e);
					_TaskResult = false;
				}

			}
		}

		/// <summary>
		/// Deletes the selected rows. Rows tagged Add are removed physically; all others go through
		/// the command from GetRestoreCommand.
		/// </summary>
		private sealed class DeleteByUUIDTask
		{
			public TaskCommand aComm;
			public DBHelper _DBHelper;
			public GridIndexFactory _GridAgent;
			public TreeEditStatusFactory _TreeStatus;
			public bool _TaskResult;
			public SqlColumn[] _SelectColumns;
			/// <summary>
			/// Collects the parent group UUID of each handled row, with the key and value equal.
			/// </summary>
			public ConcurrentDictionary<long, long> _ParentDic;
			public int _TaskCurrentCount;
			public int _TaskTotalCount;

			internal void Execute(List<long> taskUuid)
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
					List<SqlWhere> aWhereList = new List<SqlWhere>();
					SqlWhere aWhere = dalSeniorBooking.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "uuid", taskUuid);
					aWhereList.Add(aWhere);
					using (DbCommand _Comm = dalSeniorBooking.GetSelectCommand(_DBHelper.Conn, aWhereList, null, null, _SelectColumns))
					{
						using (DbCommand _UpdateComm = dalSeniorBooking.GetRestoreCommand(_DBHelper.Conn, 0))
						{
							using (DbCommand _DeleteComm = dalSeniorBooking.GetDeleteCommand(_DBHelper.Conn, 0))
							{
								using (DbDataReader _Reader = dalSeniorBooking.ExecuteReader(_Comm))
								{
									if (_Reader != null)
									{
										while (_Reader.Read())
										{
											if (!_TaskResult)
											{
												return;
											}
											if (aComm.IsCancel)
											{
												return;
											}
											MSeniorBooking aModel = new MSeniorBooking();
											EditorDB.BSeniorBooking.ReaderToModel(_Reader, aModel, _SelectColumns);
											// An Add row has no earlier saved state to keep, so it
											// is removed from the grid index and the table. Any
											// other tag keeps the row in the table.
											if (aModel.Tag == ETagType.Add)
											{ // 新增：物理删除
												_GridAgent.Delete(EDataType.SeniorBooking,aModel.UUID);
												dalSeniorBooking.SetParameter(_DeleteComm, "uuid", aModel.UUID);
												dalSeniorBooking.ExecuteNonQuery(_DeleteComm);
											}
											else
											{//原始、删除、变更：逻辑删除
												dalSeniorBooking.SetParameter(_UpdateComm,"uuid",aModel.UUID);
												dalSeniorBooking.ExecuteNonQuery(_UpdateComm);
											}
											//添加父层
											_ParentDic[aModel.GroupUUID] = aModel.GroupUUID;
											_TreeStatus.Add(EDataType.SeniorBooking, aModel.GroupUUID);
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount,null);
										}
									}
								}
							}
						}
					}
				}
				catch (Exception e)
				{
					App.Logging.LogContext.GetLogger().Print.Error(e);
					_TaskResult = false;
				}
			}
		}

		/// <summary>
		/// Like the delete task, but non-Add rows are written back with Tag set to Delete through
		/// an update limited to _UpdateColumns.
		/// </summary>
		private sealed class RemoveByUUIDTask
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

			internal void Execute(List<long> taskUuid)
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
					List<SqlWhere> aWhereList = new List<SqlWhere>();
					SqlWhere aWhere = dalSeniorBooking.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "uuid", taskUuid);
					aWhereList.Add(aWhere);
					using (DbCommand _Comm = dalSeniorBooking.GetSelectCommand(_DBHelper.Conn, aWhereList, null, null, _SelectColumns))
					{
						using (DbCommand _UpdateComm = dalSeniorBooking.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
						{
							using (DbCommand _DeleteComm = dalSeniorBooking.GetDeleteCommand(_DBHelper.Conn, 0))
							{
								using (DbDataReader _Reader = dalSeniorBooking.ExecuteReader(_Comm))
								{
									if (_Reader != null)
									{
										while (_Reader.Read())
										{
											if (!_TaskResult)
											{
												return;
											}
											if (aComm.IsCancel)
											{
												return;
											}
											MSeniorBooking aModel = new MSeniorBooking();
											EditorDB.BSeniorBooking.ReaderToModel(_Reader, aModel, _SelectColumns);
											// Add rows are removed from the grid index and the
											// table, the same as in the delete task.
											if (aModel.Tag == ETagType.Add)
											{ // 新增：物理删除
												_GridAgent.Delete(EDataType.SeniorBooking, aModel.UUID);
												dalSeniorBooking.SetParameter(_DeleteComm, "uuid", aModel.UUID);
												dalSeniorBooking.ExecuteNonQuery(_DeleteComm);
											}
											else
											{//原始、删除、变更：标记为删除
												aModel.Tag = ETagType.Delete;
												// Unlike the update task, each row gets its own
												// DateTime.Now, so times within one batch can
												// differ.
												aModel.LastUpdateTime = DateTime.Now;
												dalSeniorBooking.SetParameter(_UpdateComm, "uuid", aModel.UUID);
												// _UpdateColumns must include the Tag and
												// LastUpdateTime columns, or the Delete mark and the
												// time are not saved.
												dalSeniorBooking.SetParameter(_UpdateComm, aModel, _UpdateColumns);
												dalSeniorBooking.ExecuteNonQuery(_UpdateComm);
											}
											//添加父层
											_ParentDic[aModel.GroupUUID] = aModel.GroupUUID;
											_TreeStatus.Add(EDataType.SeniorBooking, aModel.GroupUUID);
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
										}
									}
								}
							}
						}
					}
				}
				catch (Exception e)
				{
					App.Logging.LogContext.GetLogger().Print.Error(e);
					_TaskResult = false;
				}
			}
		}

		private sealed partial class BatchUpdateTask
		{
			/// <summary>
			/// Holds the same per-task state as the tasks above: cancel command, connection, key
			/// for new UUIDs, grid and tree trackers, failure flag, select and update columns, and
			/// progress counts.
			/// </summary>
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
		}
	}
}
