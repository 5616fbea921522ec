using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Jw.Common;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorTagText
	{
		/// <summary>
		/// Applies an image edit to every row chosen by GetDatasByBatch, batch by batch. It
		/// re-validates aData.Coloums, merges the errors into LocalStatus, and writes each changed
		/// row in place.
		/// </summary>
		public bool UpdateMultiByImage(AdvEditResult _EditResult, DBHelper _DBHelper, TaskCommand aComm, ImageEditModel aData, DBKey aKey, TreeEditStatusFactory _TreeStatus)
		{
			bool result;
			try
			{
				aComm.ReportValue(0.0, 0.0, "数据获取中...");
				bool _TaskResult;
				List<string> _UpdateColumns;
				int _TaskCurrentCount;
				int _TaskTotalCount;
				DateTime _UpdateTime;
				// Initialises the shared flag, columns, counters and timestamp. One _UpdateTime is
				// shared by every row in the run.
				Before(out _TaskResult, out _UpdateColumns, out _TaskCurrentCount, out _TaskTotalCount, out _UpdateTime);
				List<long> datasByBatch = BSeniorTagText.seniorTagTextDal.GetDatasByBatch(_DBHelper.Conn, delegate(List<long> taskUuid)
				{
					try
					{
						// Checked per batch and again per row, so a cancel or an earlier failure
						// stops work within one row.
						if (!_TaskResult)
						{
							return;
						}
						if (aComm.IsCancel)
						{
							return;
						}
						List<SqlWhere> list = new List<SqlWhere>();
						SqlWhere item = BSeniorTagText.seniorTagTextDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
						list.Add(item);
						using (DbCommand selectCommand = BSeniorTagText.seniorTagTextDal.GetSelectCommand(_DBHelper.Conn, list, null, null, null))
						{
							// The update and default-tag commands are built once per batch and
							// reused for each row. Only their parameters are reset per row.
							using (DbCommand aUpdateCommand = BSeniorTagText.seniorTagTextDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
							{
								using (DbCommand defaultTagCommand = BSeniorTagText.seniorTagTextDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
								{
									using (DbDataReader dbDataReader = BSeniorTagText.seniorTagTextDal.ExecuteReader(selectCommand))
									{
										if (dbDataReader != null)
										{
											while (dbDataReader.Read())
											{
												if (!_TaskResult)
												{
													return;
												}
												if (aComm.IsCancel)
												{
													return;
												}
												MSeniorTagText mSeniorTagText = new MSeniorTagText();
												BSeniorTagText.ReaderToModel(dbDataReader, mSeniorTagText, null);
												// A false result means the row was not changed by
												// the edit. It still advances progress so the count
												// reaches the total, but it is not written and not
												// counted as a success.
												if (!BSeniorTagText.ImageEditFun(mSeniorTagText, aData))
												{
													// _TaskCurrentCount counts every row visited.
													// _EditResult.SuccessCount counts only rows actually
													// written.
													MyTools.CountIncrement(ref _TaskCurrentCount);
													aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);
												}
												else
												{
													// The final true argument is passed through to
													// ToValid unchanged. Only the columns in
													// aData.Coloums are checked.
													List<ValidResult> list1 = BSeniorTagText.ToValid(aKey, mSeniorTagText, aData.Coloums, true);
													List<LocalStatusModel> list2 = null;
													if (list1 != null && list1.Count > 0)
													{
														list2 = new List<LocalStatusModel>();
														foreach (ValidResult validResult in list1)
														{
															list2.Add(new LocalStatusModel
															{
																ColumnName = validResult.ColumnName,
																ErrorCode = validResult.ErrorCode
															});
														}
													}
													// LocalStatus holds the row's validation errors as a
													// JSON list of column name and error code. A null
													// result means no errors were stored.
													List<LocalStatusModel> list3 = JsonHelper.Deserialize<List<LocalStatusModel>>(mSeniorTagText.LocalStatus);
													if (list2 != null && list2.Count > 0)
													{
														if (list3 == null)
														{
															list3 = new List<LocalStatusModel>();
														}
														else
														{
															// Drop only the entries for the columns this edit
															// re-validated, then add the fresh ones, so errors
															// on other columns survive. For example, stored
															// errors on A and B, an edit of B that finds a new B
															// error: the result is A plus the new B.
															list3.RemoveAll((LocalStatusModel e) => aData.Coloums.Contains(e.ColumnName));
														}
														list3.AddRange(list2);
													}
													else if (list3 != null)
													{
														list3.RemoveAll((LocalStatusModel e) => aData.Coloums.Contains(e.ColumnName));
													}
													// An empty list is stored as "" rather than "[]", so
													// a row without errors always has an empty
													// LocalStatus.
													if (list3 == null || list3.Count == 0)
													{
														mSeniorTagText.LocalStatus = "";
													}
													else
													{
														mSeniorTagText.LocalStatus = JsonHelper.SerializeObject(list3);
													}
													// Only an untouched row becomes Update. A row
													// already tagged otherwise keeps its tag, so its
													// earlier state is not overwritten.
													if (mSeniorTagText.Tag == ETagType.Default)
													{
														mSeniorTagText.Tag = ETagType.Update;
													}
													mSeniorTagText.LastUpdateTime = _UpdateTime;
													BSeniorTagText.seniorTagTextDal.SetParameter(aUpdateCommand, "UUID", mSeniorTagText.UUID);
													BSeniorTagText.seniorTagTextDal.SetParameter(aUpdateCommand, mSeniorTagText, _UpdateColumns.ToArray());
													BSeniorTagText.seniorTagTextDal.ExecuteNonQuery(aUpdateCommand);
													// The default-tag command runs only when
													// IgnoreTagCheck is 0. It runs after the row update
													// so that it sees the new values.
													if (EditorConfig.IgnoreTagCheck == 0)
													{
														BSeniorTagText.seniorTagTextDal.SetParameter(defaultTagCommand, "UUID", mSeniorTagText.UUID);
														BSeniorTagText.seniorTagTextDal.ExecuteNonQuery(defaultTagCommand);
													}
													// Marks the row's group in the tree as edited.
													_TreeStatus.Add(EDataType.SeniorTagText, mSeniorTagText.GroupUUID);
													MyTools.CountIncrement(ref _TaskCurrentCount);
													aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);
													MyTools.CountIncrement(ref _EditResult.SuccessCount);
												}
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
						// Clearing _TaskResult makes every later batch and row return at once, so
						// one failure stops the rest of the run.
						_TaskResult = false;
					}
				});
				// The batch callback writes _TaskResult and _TaskCurrentCount through the closure,
				// so Done sees the final values only after GetDatasByBatch returns.
				Done(_TaskResult, _UpdateColumns, _TaskCurrentCount, _TaskTotalCount, _UpdateTime);
				// True whenever any ids were found, even if a batch failed or the task was
				// cancelled. Edit failures show only in the log and in _TaskResult.
				result = (datasByBatch.Count != 0);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			finally
			{
				// The -1/-1 report runs on every path, including exceptions, to signal the end of
				// the task to the progress listener.
				aComm.ReportValue(-1.0, -1.0, "");
			}
			return result;
		}

		/// <summary>
		/// Same flow as UpdateMultiByImage but with a word edit. When aData.NeedBackup is set, each
		/// changed row is inserted as a new record instead of updating the original.
		/// </summary>
		public bool TagAdvUpdateByMulti(AdvEditResult _EditResult, DBHelper _DBHelper, TaskCommand aComm, WordCommonEditModel aData, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
		{
			bool result;
			try
			{
				aComm.ReportValue(0.0, 0.0, "数据获取中...");
				bool _TaskResult;
				List<string> _UpdateColumns;
				int _TaskCurrentCount;
				int _TaskTotalCount;
				DateTime _UpdateTime;
				Before(out _TaskResult, out _UpdateColumns, out _TaskCurrentCount, out _TaskTotalCount, out _UpdateTime);
				List<long> datasByBatch = BSeniorTagText.seniorTagTextDal.GetDatasByBatch(_DBHelper.Conn, delegate(List<long> taskUuid)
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
						SqlWhere item = BSeniorTagText.seniorTagTextDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
						list.Add(item);
						DbCommand aUpdateCommand;
						// With NeedBackup, the edited row is inserted as a new record instead of
						// updating the original, so an insert command is built in place of the
						// update.
						if (aData.NeedBackup)
						{
							aUpdateCommand = BSeniorTagText.seniorTagTextDal.GetInsertCommand(_DBHelper.Conn);
						}
						else
						{
							aUpdateCommand = BSeniorTagText.seniorTagTextDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
						}
						using (DbCommand selectCommand = BSeniorTagText.seniorTagTextDal.GetSelectCommand(_DBHelper.Conn, list, null, null, null))
						{
							using (DbCommand defaultTagCommand = BSeniorTagText.seniorTagTextDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
							{
								using (DbDataReader dbDataReader = BSeniorTagText.seniorTagTextDal.ExecuteReader(selectCommand))
								{
									if (dbDataReader != null)
									{
										while (dbDataReader.Read())
										{
											if (!_TaskResult)
											{
												return;
											}
											if (aComm.IsCancel)
											{
												return;
											}
											MSeniorTagText mSeniorTagText = new MSeniorTagText();
											BSeniorTagText.ReaderToModel(dbDataReader, mSeniorTagText, null);
											if (!BSeniorTagText.WordCommonFun(mSeniorTagText, aData))
											{
												MyTools.CountIncrement(ref _TaskCurrentCount);
												aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);
											}
											else
											{
												if (aData.NeedBackup)
												{
													// SetAddDefault and UpdateBak may reset LocalStatus.
													// The value read from the database is kept and
													// restored, so the merge below starts from the row's
													// existing errors.
													string localStatus = mSeniorTagText.LocalStatus;
													BSeniorTagText.SetAddDefault(aKey, mSeniorTagText);
													BSeniorTagText.UpdateBak(mSeniorTagText);
													mSeniorTagText.LocalStatus = localStatus;
												}
												else
												{
													// LastUpdateTime is set only for in-place updates.
													// For backup inserts the values come from
													// SetAddDefault and UpdateBak.
													mSeniorTagText.LastUpdateTime = _UpdateTime;
												}
												List<ValidResult> list1 = BSeniorTagText.ToValid(aKey, mSeniorTagText, aData.Coloums, true);
												List<LocalStatusModel> list2 = null;
												if (list1 != null && list1.Count > 0)
												{
													list2 = new List<LocalStatusModel>();
													foreach (ValidResult validResult in list1)
													{
														list2.Add(new LocalStatusModel
														{
															ColumnName = validResult.ColumnName,
															ErrorCode = validResult.ErrorCode
														});
													}
												}
												List<LocalStatusModel> list3 = JsonHelper.Deserialize<List<LocalStatusModel>>(mSeniorTagText.LocalStatus);
												if (list2 != null && list2.Count > 0)
												{
													if (list3 == null)
													{
														list3 = new List<LocalStatusModel>();
													}
													else
													{
														list3.RemoveAll((LocalStatusModel e) => aData.Coloums.Contains(e.ColumnName));
													}
													list3.AddRange(list2);
												}
												else if (list3 != null)
												{
													list3.RemoveAll((LocalStatusModel e) => aData.Coloums.Contains(e.ColumnName));
												}
												if (list3 == null || list3.Count == 0)
												{
													mSeniorTagText.LocalStatus = "";
												}
												else
												{
													mSeniorTagText.LocalStatus = JsonHelper.SerializeObject(list3);
												}
												if (mSeniorTagText.Tag == ETagType.Default)
												{
													mSeniorTagText.Tag = ETagType.Update;
												}
												if (aData.NeedBackup)
												{
													// The insert binds every column of the model, not
													// only _UpdateColumns, since it creates a whole row.
													BSeniorTagText.seniorTagTextDal.SetParameter(aUpdateCommand, mSeniorTagText);
													BSeniorTagText.seniorTagTextDal.ExecuteNonQuery(aUpdateCommand);
												}
												else
												{
													BSeniorTagText.seniorTagTextDal.SetParameter(aUpdateCommand, "UUID", mSeniorTagText.UUID);
													BSeniorTagText.seniorTagTextDal.SetParameter(aUpdateCommand, mSeniorTagText, _UpdateColumns.ToArray());
													BSeniorTagText.seniorTagTextDal.ExecuteNonQuery(aUpdateCommand);
													if (EditorConfig.IgnoreTagCheck == 0)
													{
														BSeniorTagText.seniorTagTextDal.SetParameter(defaultTagCommand, "UUID", mSeniorTagText.UUID);
														BSeniorTagText.seniorTagTextDal.ExecuteNonQuery(defaultTagCommand);
													}
												}
												// Only an inserted backup row is a new record, so
												// only then is it added to the grid index.
												if (aData.NeedBackup)
												{
													_GridAgent.Add(EDataType.SeniorTagText, mSeniorTagText.GroupUUID, mSeniorTagText.UUID);
												}
												_TreeStatus.Add(EDataType.SeniorTagText, mSeniorTagText.GroupUUID);
												MyTools.CountIncrement(ref _TaskCurrentCount);
												aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);
												MyTools.CountIncrement(ref _EditResult.SuccessCount);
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
				});
				Done(_TaskResult, _UpdateColumns, _TaskCurrentCount, _TaskTotalCount, _UpdateTime);
				result = (datasByBatch.Count != 0);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			finally
			{
				aComm.ReportValue(-1.0, -1.0, "");
			}
			return result;
		}

#if TAGTEXT_CONDITION_EDIT // ConditionEditModel and ConditionEditFun (the condition edit and its rule): no part holds them; nothing calls ConditionUpdateByMulti
		/// <summary>
		/// Same flow as TagAdvUpdateByMulti but with a condition edit, including the NeedBackup
		/// insert path.
		/// </summary>
		public bool ConditionUpdateByMulti(AdvEditResult _EditResult, DBHelper _DBHelper, TaskCommand aComm, ConditionEditModel aData, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
		{
			bool result;
			try
			{
				aComm.ReportValue(0.0, 0.0, "数据获取中...");
				bool _TaskResult;
				List<string> _UpdateColumns;
				int _TaskCurrentCount;
				int _TaskTotalCount;
				DateTime _UpdateTime;
				Before(out _TaskResult, out _UpdateColumns, out _TaskCurrentCount, out _TaskTotalCount, out _UpdateTime);
				List<long> datasByBatch = BSeniorTagText.seniorTagTextDal.GetDatasByBatch(_DBHelper.Conn, delegate(List<long> taskUuid)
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
						SqlWhere item = BSeniorTagText.seniorTagTextDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
						list.Add(item);
						DbCommand aUpdateCommand;
						if (aData.NeedBackup)
						{
							aUpdateCommand = BSeniorTagText.seniorTagTextDal.GetInsertCommand(_DBHelper.Conn);
						}
						else
						{
							aUpdateCommand = BSeniorTagText.seniorTagTextDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
						}
						using (DbCommand selectCommand = BSeniorTagText.seniorTagTextDal.GetSelectCommand(_DBHelper.Conn, list, null, null, null))
						{
							using (DbCommand defaultTagCommand = BSeniorTagText.seniorTagTextDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
							{
								using (DbDataReader dbDataReader = BSeniorTagText.seniorTagTextDal.ExecuteReader(selectCommand))
								{
									if (dbDataReader != null)
									{
										while (dbDataReader.Read())
										{
											if (!_TaskResult)
											{
												return;
											}
											if (aComm.IsCancel)
											{
												return;
											}
											MSeniorTagText mSeniorTagText = new MSeniorTagText();
											BSeniorTagText.ReaderToModel(dbDataReader, mSeniorTagText, null);
											if (!BSeniorTagText.ConditionEditFun(mSeniorTagText, aData))
											{
												MyTools.CountIncrement(ref _TaskCurrentCount);
												aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);
											}
											else
											{
												// Unlike the word edit, LocalStatus is not restored
												// here, so the merge below starts from whatever
												// SetAddDefault and UpdateBak leave in it.
												if (aData.NeedBackup)
												{
													BSeniorTagText.SetAddDefault(aKey, mSeniorTagText);
													BSeniorTagText.UpdateBak(mSeniorTagText);
												}
												else
												{
													mSeniorTagText.LastUpdateTime = _UpdateTime;
												}
												List<ValidResult> list1 = BSeniorTagText.ToValid(aKey, mSeniorTagText, aData.Coloums, true);
												List<LocalStatusModel> list2 = null;
												if (list1 != null && list1.Count > 0)
												{
													list2 = new List<LocalStatusModel>();
													foreach (ValidResult validResult in list1)
													{
														list2.Add(new LocalStatusModel
														{
															ColumnName = validResult.ColumnName,
															ErrorCode = validResult.ErrorCode
														});
													}
												}
												List<LocalStatusModel> list3 = JsonHelper.Deserialize<List<LocalStatusModel>>(mSeniorTagText.LocalStatus);
												if (list2 != null && list2.Count > 0)
												{
													if (list3 == null)
													{
														list3 = new List<LocalStatusModel>();
													}
													else
													{
														list3.RemoveAll((LocalStatusModel e) => aData.Coloums.Contains(e.ColumnName));
													}
													list3.AddRange(list2);
												}
												else if (list3 != null)
												{
													list3.RemoveAll((LocalStatusModel e) => aData.Coloums.Contains(e.ColumnName));
												}
												if (list3 == null || list3.Count == 0)
												{
													mSeniorTagText.LocalStatus = "";
												}
												else
												{
													mSeniorTagText.LocalStatus = JsonHelper.SerializeObject(list3);
												}
												if (mSeniorTagText.Tag == ETagType.Default)
												{
													mSeniorTagText.Tag = ETagType.Update;
												}
												if (aData.NeedBackup)
												{
													BSeniorTagText.seniorTagTextDal.SetParameter(aUpdateCommand, mSeniorTagText);
													BSeniorTagText.seniorTagTextDal.ExecuteNonQuery(aUpdateCommand);
												}
												else
												{
													BSeniorTagText.seniorTagTextDal.SetParameter(aUpdateCommand, "UUID", mSeniorTagText.UUID);
													BSeniorTagText.seniorTagTextDal.SetParameter(aUpdateCommand, mSeniorTagText, _UpdateColumns.ToArray());
													BSeniorTagText.seniorTagTextDal.ExecuteNonQuery(aUpdateCommand);
													if (EditorConfig.IgnoreTagCheck == 0)
													{
														BSeniorTagText.seniorTagTextDal.SetParameter(defaultTagCommand, "UUID", mSeniorTagText.UUID);
														BSeniorTagText.seniorTagTextDal.ExecuteNonQuery(defaultTagCommand);
													}
												}
												if (aData.NeedBackup)
												{
													_GridAgent.Add(EDataType.SeniorTagText, mSeniorTagText.GroupUUID, mSeniorTagText.UUID);
												}
												_TreeStatus.Add(EDataType.SeniorTagText, mSeniorTagText.GroupUUID);
												MyTools.CountIncrement(ref _TaskCurrentCount);
												aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);
												MyTools.CountIncrement(ref _EditResult.SuccessCount);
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
				});
				Done(_TaskResult, _UpdateColumns, _TaskCurrentCount, _TaskTotalCount, _UpdateTime);
				result = (datasByBatch.Count != 0);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			finally
			{
				aComm.ReportValue(-1.0, -1.0, "");
			}
			return result;
		}
#endif
	}
}
