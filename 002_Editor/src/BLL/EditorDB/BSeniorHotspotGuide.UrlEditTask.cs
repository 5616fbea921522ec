/*
 * Rewrites the target URL of a batch of hotspot guide rows chosen by UUID, revalidates the edited
 * columns, merges the validation errors into each row's stored local status JSON, and writes each
 * changed row back. Run reads the rows through a union select, builds per-row parameters from plan
 * and group names and ids, and lets the URL parameter editor rebuild the template's URL string.
 * URLEditFun decides whether a row is written. The shared _TaskResult flag and cancellation are
 * checked before the query and before each row, and any exception is logged and clears that flag.
 * UrlTemplateScope holds the working template and the lazily created predicates used when merging
 * status entries.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorHotspotGuide
	{
		private sealed partial class UrlEditTask
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void Run(List<long> taskUuid)
			{
				try
				{
					BSeniorHotspotGuide.UrlTemplateScope obj = new BSeniorHotspotGuide.UrlTemplateScope();
					// A false flag ends the task quietly, with no completion report and no
					// database work.
					if (!this._TaskResult)
					{
						return;
					}
					if (this.aComm.IsCancel)
					{
						this.aComm.Complate(default(bool?), null, "操作取消！", 0);
						return;
					}
					// Each row writes its rebuilt URL into this template, so URLString only ever
					// holds the latest row's result.
					obj._NewTemplate = new MConditionTemplate();
					obj._NewTemplate.Copy(this.aTemplate);
					List<SqlWhere> list = new List<SqlWhere>();
					// The query selects only rows whose UUID is in taskUuid.
					SqlWhere item = BSeniorHotspotGuide.IDB.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
					list.Add(item);
					// ReaderToModel fills only these columns; PName and GName come from the union
					// result and are read by name below.
					SqlColumn[] array = new SqlColumn[8];
					array[0] = new SqlColumn
					{
						TableName = JW_SeniorHotspotGuide.TableName,
						ColumnName = "UUID"
					};
					array[1] = new SqlColumn
					{
						TableName = JW_SeniorHotspotGuide.TableName,
						ColumnName = "PlanUUID"
					};
					array[2] = new SqlColumn
					{
						TableName = JW_SeniorHotspotGuide.TableName,
						ColumnName = "GroupUUID"
					};
					array[3] = new SqlColumn
					{
						TableName = JW_SeniorHotspotGuide.TableName,
						ColumnName = "LocalStatus"
					};
					array[4] = new SqlColumn
					{
						TableName = JW_SeniorHotspotGuide.TableName,
						ColumnName = "Key"
					};
					array[5] = new SqlColumn
					{
						TableName = JW_SeniorHotspotGuide.TableName,
						ColumnName = "GroupID"
					};
					array[6] = new SqlColumn
					{
						TableName = JW_SeniorHotspotGuide.TableName,
						ColumnName = "PlanID"
					};
					array[7] = new SqlColumn
					{
						TableName = JW_SeniorHotspotGuide.TableName,
						ColumnName = "TargetUrl"
					};
					SqlColumn[] array2 = array;
					// The update and default-tag commands are built once with id 0 and reused for
					// every row by resetting their UUID parameters.
					using (DbCommand selectUnionComm = BSeniorHotspotGuide.IDB.GetSelectUnionCommand(this._DBHelper.Conn, list, null, null))
					{
						using (DbCommand updateCommand = BSeniorHotspotGuide.IDB.GetUpdateCommand(this._DBHelper.Conn, 0L, this._UpdateColumns.ToArray()))
						{
							using (DbCommand defaultTagCommand = BSeniorHotspotGuide.IDB.GetDefaultTagCommand(this._DBHelper.Conn, 0L))
							{
								using (DbDataReader dbDataReader = BSeniorHotspotGuide.IDB.ExecuteReader(selectUnionComm))
								{
									if (dbDataReader != null)
									{
										while (dbDataReader.Read())
										{
											// Checked per row, so a failure or cancel stops
											// mid-read while rows already updated stay written.
											if (!this._TaskResult)
											{
												return;
											}
											if (this.aComm.IsCancel)
											{
												this.aComm.Complate(default(bool?), null, "操作取消！", 0);
												return;
											}
											MSeniorHotspotGuide mseniorHotspotGuide = new MSeniorHotspotGuide();
											BSeniorHotspotGuide.ReaderToModel(dbDataReader, mseniorHotspotGuide, array2);
											object obj2 = new object();
											obj2 = dbDataReader["PName"];
											if (obj2 != DBNull.Value)
											{
												mseniorHotspotGuide.PName = obj2.ToString();
											}
											obj2 = dbDataReader["GName"];
											if (obj2 != DBNull.Value)
											{
												mseniorHotspotGuide.GName = obj2.ToString();
											}
											StringBuilder stringBuilder = new StringBuilder();
											// Every row starts again from the template's
											// TargetURL, so parameter edits from one row never
											// carry into the next.
											stringBuilder.Append(obj._NewTemplate.TargetURL.ToString());
											ParameterValue parame = new ParameterValue
											{
												GName = mseniorHotspotGuide.GName,
												PName = mseniorHotspotGuide.PName,
												AID = MyConvert.ToLong(this.aKey.Key),
												GID = mseniorHotspotGuide.GroupID,
												PID = mseniorHotspotGuide.PlanID
											};
											UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(obj._NewTemplate, parame, stringBuilder);
											obj._NewTemplate.URLModel.URLString = stringBuilder.ToString();
											if (!BSeniorHotspotGuide.URLEditFun(mseniorHotspotGuide, obj._NewTemplate))
											{
												// A row that URLEditFun rejects is not written and
												// is not counted; progress is reported with the
												// unchanged current count.
												this.aComm.ReportValue((double)this._TaskCurrentCount, (double)this._TaskTotalCount, null);
											}
											else
											{
												// Only the template's edited columns are validated,
												// and each error becomes a column and error-code
												// pair.
												List<ValidResult> list2 = BSeniorHotspotGuide.ToValid(this.aKey, mseniorHotspotGuide, obj._NewTemplate.URLModel.Coloums, true);
												List<LocalStatusModel> list3 = null;
												if (list2 != null && list2.Count > 0)
												{
													list3 = new List<LocalStatusModel>();
													foreach (ValidResult validResult in list2)
													{
														LocalStatusModel localStatusModel = new LocalStatusModel();
														localStatusModel.ColumnName = validResult.ColumnName;
														localStatusModel.ErrorCode = validResult.ErrorCode;
														list3.Add(localStatusModel);
													}
												}
												// With new errors, old entries for edited columns
												// are replaced; with none, those entries are
												// dropped. Example: stored
												// [{TargetUrl,E1},{Title,E2}], edited column
												// TargetUrl, no errors, result [{Title,E2}].
												List<LocalStatusModel> list4 = JsonHelper.Deserialize<List<LocalStatusModel>>(mseniorHotspotGuide.LocalStatus);
												if (list3 != null && list3.Count > 0)
												{
													if (list4 == null)
													{
														list4 = new List<LocalStatusModel>();
													}
													else
													{
														if (obj.RemoveEditedColumn == null)
														{
															obj.RemoveEditedColumn = new Predicate<LocalStatusModel>(obj.IsEditedColumn);
														}
														list4.RemoveAll(obj.RemoveEditedColumn);
													}
													list4.AddRange(list3);
												}
												else if (list4 != null)
												{
													if (obj.ClearEditedColumn == null)
													{
														obj.ClearEditedColumn = new Predicate<LocalStatusModel>(obj.IsClearedColumn);
													}
													list4.RemoveAll(obj.ClearEditedColumn);
												}
												// An empty result is stored as an empty string
												// rather than an empty JSON array.
												if (list4 == null || list4.Count == 0)
												{
													mseniorHotspotGuide.LocalStatus = "";
												}
												else
												{
													mseniorHotspotGuide.LocalStatus = JsonHelper.SerializeObject(list4);
												}
												// Only rows still tagged Default become Update; any
												// other tag is left as it is.
												if (mseniorHotspotGuide.Tag == ETagType.Default)
												{
													mseniorHotspotGuide.Tag = ETagType.Update;
												}
												mseniorHotspotGuide.LastUpdateTime = this._UpdateTime;
												BSeniorHotspotGuide.IDB.SetParameter(updateCommand, "UUID", mseniorHotspotGuide.UUID);
												BSeniorHotspotGuide.IDB.SetParameter(updateCommand, mseniorHotspotGuide, this._UpdateColumns.ToArray());
												BSeniorHotspotGuide.IDB.ExecuteNonQuery(updateCommand);
												// The default-tag command runs for the row only when
												// IgnoreTagCheck is 0.
												if (EditorConfig.IgnoreTagCheck == 0)
												{
													BSeniorHotspotGuide.IDB.SetParameter(defaultTagCommand, "UUID", mseniorHotspotGuide.UUID);
													BSeniorHotspotGuide.IDB.ExecuteNonQuery(defaultTagCommand);
												}
												// The row's group UUID is recorded under the hotspot
												// guide data type in the tree status.
												this._TreeStatus.Add(EDataType.SeniorHotspotGuide, mseniorHotspotGuide.GroupUUID);
												// The counters are incremented by reference through
												// MyTools rather than with ++.
												MyTools.CountIncrement(ref this._TaskCurrentCount);
												this.aComm.ReportValue((double)this._TaskCurrentCount, (double)this._TaskTotalCount, null);
												MyTools.CountIncrement(ref this._EditResult.SuccessCount);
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
					// An exception ends the loop, the using blocks dispose the reader and
					// commands, and the cleared flag marks the task as failed.
					App.Logging.LogContext.GetLogger().Print.Error(ex);
					this._TaskResult = false;
				}
			}
		}

		/// <summary>
		/// Holds the working template for the predicates, which read its column list at the time
		/// RemoveAll calls them.
		/// </summary>
		private sealed class UrlTemplateScope
		{
			public MConditionTemplate _NewTemplate;

			public Predicate<LocalStatusModel> RemoveEditedColumn;

			public Predicate<LocalStatusModel> ClearEditedColumn;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsEditedColumn(LocalStatusModel e)
			{
				// True when the entry's column is among the template's edited columns.
				return this._NewTemplate.URLModel.Coloums.Contains(e.ColumnName);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsClearedColumn(LocalStatusModel e)
			{
				// Uses the same membership test as IsEditedColumn, here to drop entries when
				// validation reports no errors.
				return this._NewTemplate.URLModel.Coloums.Contains(e.ColumnName);
			}
		}
	}
}
