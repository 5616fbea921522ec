/*
 * Re-tracks the stored iOS records listed in a batch of UUIDs. For each record with no app-library
 * relations, it rebuilds the tracking URL from a copy of the template and validates it. It then
 * merges the results into the record's LocalStatus JSON and writes the record back. The method
 * depends on shared task state (_TaskResult, aComm, the progress and success counters,
 * _TreeStatus) and stops early once a failure has cleared _TaskResult or the user has cancelled.
 * Exceptions are logged and turn _TaskResult false, so later batches return at once.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Editor.DalInterface.Basic;
using System.Data.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
	public partial class BIos
	{
		private sealed partial class AdvUpdatePhoneState
		{
			internal void UpdatePhoneByTask(List<long> taskUuid)
			{
				try
				{
					// A failure in any earlier batch leaves _TaskResult false, so this batch does
					// no work.
					if (!_TaskResult)
					{
						return;
					}
					if (aComm.IsCancel)
					{
						aComm.Complate(null, null, "AdvUpdatePhoneByTask_操作取消", 0);
						return;
					}
					// The template is copied once per batch and reused for every row. Each row
					// overwrites URLModel.URLString, so no state leaks between rows through the
					// URL.
					MConditionTemplate _NewTemplate = new MConditionTemplate();
					_NewTemplate.Copy(aTemplate);
					List<SqlWhere> _FinalWhereList = new List<SqlWhere>();
					// The only filter is UUID IN taskUuid, so an empty list selects no rows.
					SqlWhere sqlWhere = _iosDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Ios.UUID), taskUuid);
					_FinalWhereList.Add(sqlWhere);
					// Only these columns are mapped into MIos by ReaderToModel. PName and GName
					// are read separately by column name further down.
					SqlColumn[] _IosColumns = new SqlColumn[]
					{
						new SqlColumn
						{
							TableName = JW_Ios.TableName,
							ColumnName = nameof(JW_Ios.UUID)
						},
						new SqlColumn
						{
							TableName = JW_Ios.TableName,
							ColumnName = nameof(JW_Ios.ID)
						},
						new SqlColumn
						{
							TableName = JW_Ios.TableName,
							ColumnName = nameof(JW_Ios.GroupUUID)
						},
						new SqlColumn
						{
							TableName = JW_Ios.TableName,
							ColumnName = nameof(JW_Ios.PlanUUID)
						},
						new SqlColumn
						{
							TableName = JW_Ios.TableName,
							ColumnName = nameof(JW_Ios.AppLibRelations)
						},
						new SqlColumn
						{
							TableName = JW_Ios.TableName,
							ColumnName = nameof(JW_Ios.Tag)
						},
						new SqlColumn { TableName = JW_Ios.TableName, ColumnName = nameof(JW_Ios.IosdownloadUrl) },
						new SqlColumn { TableName = JW_Ios.TableName, ColumnName = nameof(JW_Ios.LocalStatus) },
						new SqlColumn { TableName = JW_Ios.TableName, ColumnName = nameof(JW_Ios.PlanID) },
						new SqlColumn { TableName = JW_Ios.TableName, ColumnName = nameof(JW_Ios.GroupID) }
					};
					// All three commands are built once with a placeholder id of 0. Each row sets
					// its UUID and values as parameters before the command is executed.
					using (DbCommand cmdSelect = _iosDal.GetSelectUnionComm(_DBHelper.Conn, _FinalWhereList, null, null))
					{
						using (DbCommand cmdUpdate = _iosDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
						{
							using (DbCommand cmdTag = _iosDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
							{
								using (DbDataReader reader = _iosDal.ExecuteReader(cmdSelect))
								{
									if (reader != null)
									{
										while (reader.Read())
										{
											// Failure and cancellation are checked again on every
											// row, so a long batch stops quickly.
											if (!_TaskResult)
											{
												return;
											}
											if (aComm.IsCancel)
											{
												aComm.Complate(null, null, "AdvUpdatePhoneByTask_操作取消", 0);
												return;
											}
											MIos aModel = new MIos();
											BIos.ReaderToModel(reader, aModel, _IosColumns);
											// Records that already have app-library relations are
											// skipped without any report or count change. An empty
											// string, null or "[]" counts as having none.
											if (string.IsNullOrEmpty(aModel.AppLibRelations) || aModel.AppLibRelations.Equals("[]"))
											{
												object value = new object();
												value = reader["PName"];
												// PName and GName can be NULL when nothing is joined
												// for the record. In that case the model keeps its
												// default values.
												if (value != DBNull.Value)
												{
													aModel.PName = value.ToString();
												}
												value = reader["GName"];
												if (value != DBNull.Value)
												{
													aModel.GName = value.ToString();
												}
												StringBuilder aNewUrl = new StringBuilder();
												// The URL is rebuilt from TargetURL on every row, so
												// condition edits from an earlier record are never
												// applied twice.
												aNewUrl.Append(_NewTemplate.TargetURL.ToString());
												ParameterValue aParameterValue = new ParameterValue
												{
													GName = aModel.GName,
													PName = aModel.PName,
													AID = MyConvert.ToLong(aKey.Key),
													GID = aModel.GroupID,
													PID = aModel.PlanID
												};
												UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, aParameterValue, aNewUrl);
												_NewTemplate.URLModel.URLString = aNewUrl.ToString();
												// When tracking fails, progress is reported with the
												// counter unchanged and nothing is written.
												if (!BIos.URLTrackFun(aModel, _NewTemplate))
												{
													aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);
												}
												else
												{
													List<ValidResult> aValidResult = BIos.ToValid(aKey, aModel, _NewTemplate.URLModel.Coloums, true);
													List<LocalStatusModel> aNewStatusList = null;
													if (aValidResult != null && aValidResult.Count > 0)
													{
														aNewStatusList = new List<LocalStatusModel>();
														foreach (ValidResult aItem in aValidResult)
														{
															LocalStatusModel aNewModel = new LocalStatusModel();
															aNewModel.ColumnName = aItem.ColumnName;
															aNewModel.ErrorCode = aItem.ErrorCode;
															aNewStatusList.Add(aNewModel);
														}
													}
													// Old entries for the template's columns are
													// replaced and all others are kept. For example, old
													// [A:1, B:2], template columns [A] and new [A:3]
													// give [B:2, A:3]. With no new errors the same
													// entries for A are just removed.
													List<LocalStatusModel> aOldStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
													if (aNewStatusList != null && aNewStatusList.Count > 0)
													{
														if (aOldStatusList == null)
														{
															aOldStatusList = new List<LocalStatusModel>();
														}
														else
														{
															aOldStatusList.RemoveAll((LocalStatusModel aStatus) => _NewTemplate.URLModel.Coloums.Contains(aStatus.ColumnName));
														}
														aOldStatusList.AddRange(aNewStatusList);
													}
													else if (aOldStatusList != null)
													{
														aOldStatusList.RemoveAll((LocalStatusModel aStatus) => _NewTemplate.URLModel.Coloums.Contains(aStatus.ColumnName));
													}
													if (aOldStatusList == null || aOldStatusList.Count == 0)
													{
														// An empty status list is stored as an empty string
														// rather than "[]".
														aModel.LocalStatus = "";
													}
													else
													{
														aModel.LocalStatus = JsonHelper.SerializeObject(aOldStatusList);
													}
													// An existing tag is kept; only an untagged record
													// becomes Update.
													if (aModel.Tag == ETagType.Default)
													{
														aModel.Tag = ETagType.Update;
													}
													aModel.LastUpdateTime = _UpdateTime;
													_iosDal.SetParameter(cmdUpdate, nameof(JW_Ios.UUID), aModel.UUID);
													// The UUID is set first as the key, then the value
													// parameters named in _UpdateColumns.
													_iosDal.SetParameter(cmdUpdate, aModel, _UpdateColumns.ToArray<string>());
													_iosDal.ExecuteNonQuery(cmdUpdate);
													// The default-tag command runs only when
													// EditorConfig.IgnoreTagCheck is 0.
													if (EditorConfig.IgnoreTagCheck == 0)
													{
														_iosDal.SetParameter(cmdTag, nameof(JW_Ios.UUID), aModel.UUID);
														_iosDal.ExecuteNonQuery(cmdTag);
													}
													// The record's group UUID is recorded so the tree
													// status for that group can be refreshed later.
													_TreeStatus.Add(EDataType.Ios, aModel.GroupUUID);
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
				}
				catch (Exception ex)
				{
					LogContext.GetLogger().Print.Error(ex);
					// Clearing _TaskResult also halts every later call that shares this state.
					_TaskResult = false;
				}
			}
		}
	}
}
