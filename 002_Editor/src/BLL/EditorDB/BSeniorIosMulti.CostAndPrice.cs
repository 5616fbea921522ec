/*
 * Three batch jobs that rewrite SeniorIosMulti rows, each driven by _DBHelper.ForEach. ForEach is
 * given the not-deleted filter and the IosStatus 9 filter joined by ELoopFindType.or, and it hands
 * UUID batches to a callback. For each batch the callback builds a select, an update and a tag
 * command, reads the rows into MSeniorIosMulti models, changes them and writes them back. Every
 * row gets the single timestamp taken before the loop, its Default tag is promoted to Add, and
 * progress is reported. The first job swaps one AppLibRelation entry. The other two rerun
 * validation and merge the errors into the LocalStatus JSON. Once any batch throws, the shared
 * _TaskResult flag makes every later batch do nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMulti
	{
		/// <summary>
		/// Applies one app slot (aColumn "A1", "A2" or "A3") to every matching row. The row's
		/// AppLibRelations list gets an entry for that slot's index, and aData.App's logo, download
		/// URL and name are copied into the slot's fields on the model.
		/// </summary>
		public void UpdateCostTypeJW_GMAIL(TaskCommand aComm, DBHelper _DBHelper, string aColumn, MIosAuto aData)
		{
			int _TaskCurrentCount = 0;
			int _TaskTotalCount = 0;
			bool _TaskResult = true;
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
			// Maps the slot name to a relation index. "A2" gives 2 and "A3" gives 3. "A1", null or
			// any other text gives 1, so an unknown column still touches index 1.
			int _Index = aColumn == "A2" ? 2 : (aColumn == "A3" ? 3 : 1);
			// One instance is built here and added to every row's list, carrying only the index.
			AppLibRelation _NewApplib = new AppLibRelation
			{
				index = _Index
			};
			// ReaderToModel fills only these four columns, so the other model properties keep
			// whatever MSeniorIosMulti starts with.
			string[] columnNames = new string[4] { "UUID", "GroupUUID", "Tag", "AppLibRelations" };
			SqlColumn[] selectColumns = new SqlColumn[columnNames.Length];
			for (int i = 0; i < columnNames.Length; i++)
			{
				SqlColumn sqlColumn = new SqlColumn();
				sqlColumn.Name = columnNames[i];
				selectColumns[i] = sqlColumn;
			}
			// Only these three names are passed to GetUpdateCommand and SetParameter below.
			string[] updateColumns = new string[3] { "AppLibRelations", "Tag", "LastUpdateTime" };
			// Taken once, so every row changed in this run gets the same LastUpdateTime.
			System.DateTime _UpdateTime = System.DateTime.Now;
			// The delegate runs once per batch and receives that batch's UUIDs as a List<long>.
			_DBHelper.ForEach(aComm, ELoopFindType.or, selectColumns, new SqlWhere[2]
			{
				GetNotDeleteWhere(),
				GetWhere(EColumnName.IosStatus, 9)
			}, null, null, delegate(List<long> taskUuid)
			{
				try
				{
					// A failure in an earlier batch or a cancel request makes this whole batch a
					// no-op.
					if (_TaskResult && !aComm.IsCancel)
					{
						List<SqlWhere> whereList = new List<SqlWhere>();
						// Narrows the select to the UUIDs of the current batch only.
						SqlWhere whereContain = _Dal.GetWhereContain(ESqlConnectionSign.And, EColumnNames.UUID, taskUuid);
						whereList.Add(whereContain);
						// The three commands are created once per batch and reused for each row by
						// resetting their parameters before every execution.
						using (DbCommand selectCommand = _Dal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, selectColumns))
						{
							using (DbCommand updateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0L, updateColumns))
							{
								using (DbCommand tagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
								{
									using (DbDataReader dataReader = _Dal.ExecuteReader(selectCommand))
									{
										if (dataReader == null)
										{
											// Leaves only this batch's delegate; ForEach decides
											// whether further batches follow.
											return;
										}
										while (dataReader.Read())
										{
											// Checked per row as well, so a cancel stops mid-batch
											// and rows already written stay written.
											if (!_TaskResult)
											{
												break;
											}
											if (aComm.IsCancel)
											{
												break;
											}
											MSeniorIosMulti mSeniorIosMulti = new MSeniorIosMulti();
											ReaderToModel(dataReader, mSeniorIosMulti, selectColumns);
											// Rows with no relations, or an empty JSON array, are
											// skipped. They are not updated, not counted and get
											// no slot data.
											if (string.IsNullOrEmpty(mSeniorIosMulti.AppLibRelations) || mSeniorIosMulti.AppLibRelations.Equals("[]"))
											{
												continue;
											}
											if (mSeniorIosMulti.Tag == ETagType.Default)
											{
												mSeniorIosMulti.Tag = ETagType.Add;
											}
											// If the JSON yields null, the null list is serialized
											// below and no entry is added.
											List<AppLibRelation> relations = MyJson.Deserialize<List<AppLibRelation>>(mSeniorIosMulti.AppLibRelations);
											if (relations != null)
											{
												// Find returns only the first entry with this index,
												// so with duplicates a single one is replaced.
												// Example: indexes [1,3] and _Index 2 become
												// [1,2,3]; with _Index 3 the old 3 is dropped and
												// the new one appended, then the sort restores
												// order.
												AppLibRelation appLibRelation = relations.Find((AppLibRelation a) => a.index == _Index);
												if (appLibRelation != null)
												{
													relations.Remove(appLibRelation);
												}
												relations.Add(_NewApplib);
												relations.Sort((AppLibRelation a, AppLibRelation b) => a.index.CompareTo(b.index));
											}
											mSeniorIosMulti.AppLibRelations = MyJson.SerializeObjectIgnoreNull(relations);
											// Values other than the three slot names match no
											// case, so no app fields change, while the index-1
											// relation set above is still written.
											if (aColumn != null)
											{
												switch (aColumn)
												{
												case "A1":
													mSeniorIosMulti.Pic1Img = aData.App.appLogo;
													mSeniorIosMulti.IosdownloadUrl1 = aData.App.downloadUrl;
													mSeniorIosMulti.Appname1H1 = aData.App.appName;
													break;
												case "A2":
													mSeniorIosMulti.Pic2Img = aData.App.appLogo;
													mSeniorIosMulti.IosdownloadUrl2 = aData.App.downloadUrl;
													mSeniorIosMulti.Appname2H1 = aData.App.appName;
													break;
												case "A3":
													mSeniorIosMulti.Pic3Img = aData.App.appLogo;
													mSeniorIosMulti.IosdownloadUrl3 = aData.App.downloadUrl;
													mSeniorIosMulti.Appname3H1 = aData.App.appName;
													break;
												}
											}
											mSeniorIosMulti.LastUpdateTime = _UpdateTime;
											// The UUID parameter and the column parameters taken
											// from the model are set on the reused command before
											// each execution.
											_Dal.SetParameter(updateCommand, EColumnNames.UUID, mSeniorIosMulti.UUID);
											_Dal.SetParameter(updateCommand, mSeniorIosMulti, updateColumns);
											_Dal.ExecuteNonQuery(updateCommand);
											// The default-tag command runs only when
											// EditorConfig.IgnoreTagCheck is 0.
											if (EditorConfig.IgnoreTagCheck == 0)
											{
												_Dal.SetParameter(tagCommand, EColumnNames.UUID, mSeniorIosMulti.UUID);
												_Dal.ExecuteNonQuery(tagCommand);
											}
											// Records the group of every row written.
											_TreeStatus.Add(EDataType.SeniorIosMulti, mSeniorIosMulti.GroupUUID);
											// Counts only rows that were actually written. Rows
											// skipped by the empty-relations check above do not
											// advance progress.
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
					// Logs and clears _TaskResult. Later batches and rows then skip, but nothing
					// already written is undone.
					LogFactory.GetLogger().Print.Error(ex);
					_TaskResult = false;
				}
			});
		}

		/// <summary>
		/// Re-validates every matching row for the columns derived from aPara. It fills an empty
		/// TargetUrl with aDefaultUrl and stores the fresh validation errors in LocalStatus.
		/// </summary>
		public void UpdateCostAndPriceJW_GMAIL(TaskCommand aCommand, DBHelper _DBHelper, DBKey aKey, string[] aColumn, string aPara, string aDefaultUrl)
		{
			int _TaskCurrentCount = 0;
			int _TaskTotalCount = 0;
			bool _TaskResult = true;
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
			// The columns to check come from aPara. The same list is passed to ValidData and to
			// ToValid.
			List<string> validColumns = GetValidColumns(aPara);
			// The columns handed to ForEach for batching. They match the select list below except
			// that ID is left out.
			SqlColumn[] loopColumns = new SqlColumn[17]
			{
				new SqlColumn
				{
					Name = EColumnNames.UUID
				},
				new SqlColumn
				{
					Name = EColumnNames.GroupUUID
				},
				new SqlColumn
				{
					Name = EColumnNames.DataType
				},
				new SqlColumn
				{
					Name = EColumnNames.SourceUUID
				},
				new SqlColumn
				{
					Name = EColumnNames.LastUpdateTime
				},
				new SqlColumn
				{
					Name = EColumnNames.TaskUUID
				},
				new SqlColumn
				{
					Name = EColumnNames.Tag
				},
				new SqlColumn
				{
					Name = "TargetUrl"
				},
				new SqlColumn
				{
					Name = "LocalStatus"
				},
				new SqlColumn
				{
					Name = "Domain"
				},
				new SqlColumn
				{
					Name = "Operator"
				},
				new SqlColumn
				{
					Name = "NumCode"
				},
				new SqlColumn
				{
					Name = "IOSDocName"
				},
				new SqlColumn
				{
					Name = "EmailAddress"
				},
				new SqlColumn
				{
					Name = "Content"
				},
				new SqlColumn
				{
					Name = "PartnerGroup"
				},
				new SqlColumn
				{
					Name = "Proxyip",
					DefaultValue = true
				}
			};
			// The columns read for each row. ID is included here, unlike the batching list.
			SqlColumn[] selectColumns = new SqlColumn[18]
			{
				new SqlColumn
				{
					Name = EColumnNames.ID
				},
				new SqlColumn
				{
					Name = EColumnNames.UUID
				},
				new SqlColumn
				{
					Name = EColumnNames.GroupUUID
				},
				new SqlColumn
				{
					Name = EColumnNames.DataType
				},
				new SqlColumn
				{
					Name = EColumnNames.SourceUUID
				},
				new SqlColumn
				{
					Name = EColumnNames.LastUpdateTime
				},
				new SqlColumn
				{
					Name = EColumnNames.TaskUUID
				},
				new SqlColumn
				{
					Name = EColumnNames.Tag
				},
				new SqlColumn
				{
					Name = "TargetUrl"
				},
				new SqlColumn
				{
					Name = "LocalStatus"
				},
				new SqlColumn
				{
					Name = "Domain"
				},
				new SqlColumn
				{
					Name = "Operator"
				},
				new SqlColumn
				{
					Name = "NumCode"
				},
				new SqlColumn
				{
					Name = "IOSDocName"
				},
				new SqlColumn
				{
					Name = "EmailAddress"
				},
				new SqlColumn
				{
					Name = "Content"
				},
				new SqlColumn
				{
					Name = "PartnerGroup"
				},
				new SqlColumn
				{
					Name = "Proxyip",
					DefaultValue = true
				}
			};
			// Besides naming the written columns, this list decides which old LocalStatus entries
			// are replaced during the merge below.
			string[] updateColumn = new string[12]
			{
				"LastUpdateTime",
				"Tag",
				"TargetUrl",
				"LocalStatus",
				"Domain",
				"Operator",
				"NumCode",
				"IOSDocName",
				"EmailAddress",
				"Content",
				"PartnerGroup",
				"Proxyip"
			};
			System.DateTime _UpdateTime = System.DateTime.Now;
			_DBHelper.ForEach(aCommand, ELoopFindType.or, loopColumns, new SqlWhere[2]
			{
				GetNotDeleteWhere(),
				GetWhere(EColumnName.IosStatus, 9)
			}, null, null, delegate(List<long> taskUuid)
			{
				try
				{
					if (!aCommand.IsCancel && _TaskResult)
					{
						List<SqlWhere> whereList = new List<SqlWhere>();
						SqlWhere whereContain = _Dal.GetWhereContain(ESqlConnectionSign.And, EColumnNames.UUID, taskUuid);
						whereList.Add(whereContain);
						using (DbCommand selectCommand = _Dal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, selectColumns))
						{
							using (DbCommand updateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0L, updateColumn))
							{
								using (DbCommand tagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
								{
									using (DbDataReader dataReader = _Dal.ExecuteReader(selectCommand))
									{
										if (dataReader == null)
										{
											return;
										}
										while (dataReader.Read())
										{
											MSeniorIosMulti mSeniorIosMulti = new MSeniorIosMulti();
											ReaderToModel(dataReader, mSeniorIosMulti, selectColumns);
											// Filled before validation, so ToValid sees the
											// default URL. Because TargetUrl is an update column,
											// the default is also saved.
											if (string.IsNullOrEmpty(mSeniorIosMulti.TargetUrl))
											{
												mSeniorIosMulti.TargetUrl = aDefaultUrl;
											}
											// Rows rejected by ValidData are counted toward
											// progress but never written, and their LocalStatus
											// stays unchanged.
											if (!ValidData(mSeniorIosMulti, validColumns, aPara))
											{
												MyTools.CountIncrement(ref _TaskCurrentCount);
												aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
												continue;
											}
											// aIsRepair is true for this call.
											List<ValidResult> validResults = ToValid(aKey, mSeniorIosMulti, validColumns, aIsRepair: true);
											List<LocalStatusModel> newStatus = null;
											// Each validation result is reduced to its column name
											// and error code.
											if (validResults != null && validResults.Count > 0)
											{
												newStatus = new List<LocalStatusModel>();
												foreach (ValidResult item in validResults)
												{
													LocalStatusModel localStatusModel = new LocalStatusModel();
													localStatusModel.ColumnName = item.ColumnName;
													localStatusModel.ErrorCode = item.ErrorCode;
													newStatus.Add(localStatusModel);
												}
											}
											// The existing status is the JSON text read from the
											// row.
											List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(mSeniorIosMulti.LocalStatus);
											// Merge rule: old entries whose column is one of
											// updateColumn are dropped, entries for other columns
											// are kept, and new errors are appended. Example: old
											// [{Domain,e1},{Foo,e2}] plus new [{Domain,e3}] gives
											// [{Foo,e2},{Domain,e3}].
											if (newStatus != null && newStatus.Count > 0)
											{
												if (localStatus == null)
												{
													localStatus = new List<LocalStatusModel>();
												}
												else
												{
													localStatus.RemoveAll((LocalStatusModel e) => updateColumn.Contains(e.ColumnName));
												}
												localStatus.AddRange(newStatus);
											}
											else if (localStatus != null)
											{
												// With no new errors, the old entries for these
												// columns are simply cleared.
												localStatus.RemoveAll((LocalStatusModel e) => updateColumn.Contains(e.ColumnName));
											}
											// An empty result is stored as an empty string rather
											// than "[]".
											if (localStatus == null || localStatus.Count == 0)
											{
												mSeniorIosMulti.LocalStatus = "";
											}
											else
											{
												mSeniorIosMulti.LocalStatus = JsonHelper.SerializeObject(localStatus);
											}
											// Rows still tagged Default are promoted to Add before
											// being saved.
											if (mSeniorIosMulti.Tag == ETagType.Default)
											{
												mSeniorIosMulti.Tag = ETagType.Add;
											}
											mSeniorIosMulti.LastUpdateTime = _UpdateTime;
											_Dal.SetParameter(updateCommand, EColumnNames.UUID, mSeniorIosMulti.UUID);
											// Parameters are taken from a copy of updateColumn.
											_Dal.SetParameter(updateCommand, mSeniorIosMulti, updateColumn.ToArray());
											_Dal.ExecuteNonQuery(updateCommand);
											if (EditorConfig.IgnoreTagCheck == 0)
											{
												_Dal.SetParameter(tagCommand, EColumnNames.UUID, mSeniorIosMulti.UUID);
												_Dal.ExecuteNonQuery(tagCommand);
											}
											_TreeStatus.Add(EDataType.SeniorIosMulti, mSeniorIosMulti.GroupUUID);
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
										}
									}
								}
							}
						}
					}
				}
				catch (Exception exception)
				{
					// Logs the failed batch and clears _TaskResult, which stops all later batches
					// and rows.
					LogFactory.GetLogger().Print.Error("自动校验任务 IosAccount 保存一批数据失败", exception);
					_TaskResult = false;
				}
			});
		}

		/// <summary>
		/// Same flow as the method above but narrower. ValidData takes no aPara here, TargetUrl
		/// gets no default, and only four columns are written.
		/// </summary>
		public void UpdateCostAndPriceAccountJW_GMAIL(TaskCommand aCommand, DBHelper _DBHelper, DBKey aKey, string[] aColumn, List<string> aPara)
		{
			int _TaskCurrentCount = 0;
			int _TaskTotalCount = 0;
			bool _TaskResult = true;
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
			// The columns to check come from the aPara list.
			List<string> validColumns = GetValidColumns(aPara);
			// The batching column list. It matches the select list below except that ID is left
			// out.
			SqlColumn[] loopColumns = new SqlColumn[9]
			{
				new SqlColumn
				{
					Name = EColumnNames.UUID
				},
				new SqlColumn
				{
					Name = EColumnNames.GroupUUID
				},
				new SqlColumn
				{
					Name = EColumnNames.DataType
				},
				new SqlColumn
				{
					Name = EColumnNames.SourceUUID
				},
				new SqlColumn
				{
					Name = EColumnNames.LastUpdateTime
				},
				new SqlColumn
				{
					Name = EColumnNames.TaskUUID
				},
				new SqlColumn
				{
					Name = EColumnNames.Tag
				},
				new SqlColumn
				{
					Name = "LocalStatus"
				},
				new SqlColumn
				{
					Name = "Proxyip",
					DefaultValue = true
				}
			};
			// The columns read into each model. No TargetUrl or contact columns are read.
			SqlColumn[] selectColumns = new SqlColumn[10]
			{
				new SqlColumn
				{
					Name = EColumnNames.ID
				},
				new SqlColumn
				{
					Name = EColumnNames.UUID
				},
				new SqlColumn
				{
					Name = EColumnNames.GroupUUID
				},
				new SqlColumn
				{
					Name = EColumnNames.DataType
				},
				new SqlColumn
				{
					Name = EColumnNames.SourceUUID
				},
				new SqlColumn
				{
					Name = EColumnNames.LastUpdateTime
				},
				new SqlColumn
				{
					Name = EColumnNames.TaskUUID
				},
				new SqlColumn
				{
					Name = EColumnNames.Tag
				},
				new SqlColumn
				{
					Name = "LocalStatus"
				},
				new SqlColumn
				{
					Name = "Proxyip",
					DefaultValue = true
				}
			};
			// Because this list is short, the merge below replaces only LocalStatus entries for
			// these four names. Errors recorded earlier for other columns are kept.
			string[] updateColumn = new string[4] { "LastUpdateTime", "Tag", "LocalStatus", "Proxyip" };
			System.DateTime _UpdateTime = System.DateTime.Now;
			_DBHelper.ForEach(aCommand, ELoopFindType.or, loopColumns, new SqlWhere[2]
			{
				GetNotDeleteWhere(),
				GetWhere(EColumnName.IosStatus, 9)
			}, null, null, delegate(List<long> taskUuid)
			{
				try
				{
					if (!aCommand.IsCancel && _TaskResult)
					{
						List<SqlWhere> whereList = new List<SqlWhere>();
						SqlWhere whereContain = _Dal.GetWhereContain(ESqlConnectionSign.And, EColumnNames.UUID, taskUuid);
						whereList.Add(whereContain);
						using (DbCommand selectCommand = _Dal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, selectColumns))
						{
							using (DbCommand updateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0L, updateColumn))
							{
								using (DbCommand tagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
								{
									using (DbDataReader dataReader = _Dal.ExecuteReader(selectCommand))
									{
										if (dataReader == null)
										{
											return;
										}
										while (dataReader.Read())
										{
											MSeniorIosMulti mSeniorIosMulti = new MSeniorIosMulti();
											ReaderToModel(dataReader, mSeniorIosMulti, selectColumns);
											// Rows failing ValidData still advance progress but
											// are not saved.
											if (!ValidData(mSeniorIosMulti, validColumns))
											{
												MyTools.CountIncrement(ref _TaskCurrentCount);
												aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
												continue;
											}
											List<ValidResult> validResults = ToValid(aKey, mSeniorIosMulti, validColumns, aIsRepair: true);
											List<LocalStatusModel> newStatus = null;
											if (validResults != null && validResults.Count > 0)
											{
												newStatus = new List<LocalStatusModel>();
												foreach (ValidResult item in validResults)
												{
													LocalStatusModel localStatusModel = new LocalStatusModel();
													localStatusModel.ColumnName = item.ColumnName;
													localStatusModel.ErrorCode = item.ErrorCode;
													newStatus.Add(localStatusModel);
												}
											}
											// New entries are appended whatever column they name.
											// Only the removal step is limited to updateColumn.
											// Example: old [{Proxyip,e1},{Domain,e2}] with new
											// [{Proxyip,e3}] gives [{Domain,e2},{Proxyip,e3}].
											List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(mSeniorIosMulti.LocalStatus);
											if (newStatus != null && newStatus.Count > 0)
											{
												if (localStatus == null)
												{
													localStatus = new List<LocalStatusModel>();
												}
												else
												{
													localStatus.RemoveAll((LocalStatusModel e) => updateColumn.Contains(e.ColumnName));
												}
												localStatus.AddRange(newStatus);
											}
											else if (localStatus != null)
											{
												localStatus.RemoveAll((LocalStatusModel e) => updateColumn.Contains(e.ColumnName));
											}
											if (localStatus == null || localStatus.Count == 0)
											{
												// An empty list is stored as an empty string.
												mSeniorIosMulti.LocalStatus = "";
											}
											else
											{
												mSeniorIosMulti.LocalStatus = JsonHelper.SerializeObject(localStatus);
											}
											if (mSeniorIosMulti.Tag == ETagType.Default)
											{
												mSeniorIosMulti.Tag = ETagType.Add;
											}
											mSeniorIosMulti.LastUpdateTime = _UpdateTime;
											_Dal.SetParameter(updateCommand, EColumnNames.UUID, mSeniorIosMulti.UUID);
											_Dal.SetParameter(updateCommand, mSeniorIosMulti, updateColumn.ToArray());
											_Dal.ExecuteNonQuery(updateCommand);
											// The tag command runs only when
											// EditorConfig.IgnoreTagCheck is 0.
											if (EditorConfig.IgnoreTagCheck == 0)
											{
												_Dal.SetParameter(tagCommand, EColumnNames.UUID, mSeniorIosMulti.UUID);
												_Dal.ExecuteNonQuery(tagCommand);
											}
											_TreeStatus.Add(EDataType.SeniorIosMulti, mSeniorIosMulti.GroupUUID);
											// Counts every written row for progress.
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
										}
									}
								}
							}
						}
					}
				}
				catch (Exception exception)
				{
					// On failure, the batch is logged and _TaskResult is cleared so that the
					// remaining batches and rows are skipped.
					LogFactory.GetLogger().Print.Error("自动校验任务 IosAccount 账户保存一批数据失败", exception);
					_TaskResult = false;
				}
			});
		}
	}
}
