/*
 * Rewrites the URL fields of a batch of iOS detail rows chosen by UUID and writes them back to the
 * database. For each row read, a URL is built from the template's target URL plus that row's names
 * and ids, applied by URLEditFun, validated, and merged into the row's local status JSON before
 * the update command runs. The caller, cancellation flag, result flag, counters and tree-status
 * collector are shared through public fields. Any exception is logged and clears _TaskResult, so
 * any later call on the same instance returns at once.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorIosDetail
	{
		#region URLEdit

		/// <summary>
		/// Its public fields carry the command, template, connection, key, counters and update
		/// settings that EditBatch reads; only _TaskResult, the counters, _EditResult and
		/// _TreeStatus are changed by it.
		/// </summary>
		private sealed class URLEditBatch
		{
			public TaskCommand aComm;
			public MConditionTemplate aTemplate;
			public DBHelper _DBHelper;
			public DBKey aKey;
			public TreeEditStatusFactory _TreeStatus;
			public AdvEditResult _EditResult;
			/// <summary>
			/// When false, EditBatch stops before or between rows; the catch block sets it to
			/// false.
			/// </summary>
			public bool _TaskResult;
			public List<string> _UpdateColumns;
			/// <summary>
			/// Advanced by reference through MyTools.CountIncrement, only for rows that were
			/// updated.
			/// </summary>
			public int _TaskCurrentCount;
			public int _TaskTotalCount;
			public DateTime _UpdateTime;

			internal void EditBatch(List<long> taskUuid)
			{
				try
				{
					MConditionTemplate _NewTemplate = null;

					// Both checks run before any command is opened, so a stopped or cancelled task
					// opens nothing.
					if (!_TaskResult) { return; }
					if (aComm.IsCancel) { aComm.Complate(null, null, "用户终止！", 0); return; }

					// Per-row URL strings are written into _NewTemplate, not into aTemplate.
					_NewTemplate = new MConditionTemplate();
					_NewTemplate.Copy(aTemplate);

					var _Wheres = new List<SqlWhere>();
					// Limits the select to rows whose UUID is in taskUuid.
					var _WhereUUID = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.UUID), taskUuid);
					_Wheres.Add(_WhereUUID);

					// Tells ReaderToModel which columns to map; PName and GName are read by hand
					// below.
					var _Columns = new SqlColumn[]
								{
					new SqlColumn() {TableName = JW_SeniorIosDetail.TableName, ColumnName = nameof(JW_SeniorIosDetail.UUID) },
					new SqlColumn() {TableName = JW_SeniorIosDetail.TableName, ColumnName = nameof(JW_SeniorIosDetail.PlanUUID) },
					new SqlColumn() {TableName = JW_SeniorIosDetail.TableName, ColumnName = nameof(JW_SeniorIosDetail.GroupUUID) },
					new SqlColumn() {TableName = JW_SeniorIosDetail.TableName, ColumnName = nameof(JW_SeniorIosDetail.AppnameH1) },
					new SqlColumn() {TableName = JW_SeniorIosDetail.TableName, ColumnName = nameof(JW_SeniorIosDetail.TargetUrl) },
					new SqlColumn() {TableName = JW_SeniorIosDetail.TableName, ColumnName = nameof(JW_SeniorIosDetail.LocalStatus) },
					new SqlColumn() {TableName = JW_SeniorIosDetail.TableName, ColumnName = nameof(JW_SeniorIosDetail.Tag) },
								};

					// The three commands are built once and reused for every row by resetting
					// their parameters.
					using (var CommSelect = s_ISeniorIosDetail.GetSelectUnionCommand(_DBHelper.Conn, _Wheres, null, null))
					{
						// The update writes only the columns listed in _UpdateColumns.
						using (var CommUpdateData = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
						{
							using (var _CommandInsertDefaultTag = s_ISeniorIosDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
							{

								using (var _Reader = s_ISeniorIosDetail.ExecuteReader(CommSelect))
								{
									// A null reader leaves the batch with no rows to process.
									if (_Reader != null)
									{
										while (_Reader.Read())
										{
											// Checked per row, so rows updated before a cancel
											// stay updated.
											if (!_TaskResult) { return; }
											if (aComm.IsCancel) { aComm.Complate(null, null, "用户终止！", 0); return; }

											//--------------------
											//--------读取数据1--------
											//--------------------
											var _Model = new MSeniorIosDetail();
											ReaderToModel(_Reader, _Model, _Columns);

											object valueObj = new object();

											// A DBNull value leaves the model's property
											// unchanged.
											valueObj = _Reader[nameof(MSeniorIosDetail.PName)];
											if (valueObj != System.DBNull.Value)
											{
												_Model.PName = valueObj.ToString();
											}
											valueObj = _Reader[nameof(MSeniorIosDetail.GName)];
											if (valueObj != System.DBNull.Value)
											{

												_Model.GName = valueObj.ToString();
											}

											StringBuilder sb = new StringBuilder();
											// Starting from the template's target URL on every row
											// keeps one row's values out of the next.
											sb.Append(_NewTemplate.TargetURL.ToString());

											// Supplies the names and ids the editor puts into the
											// URL; AID comes from aKey.Key.
											ParameterValue row = new ParameterValue()
											{
												GName = _Model.GName,
												PName = _Model.PName,
												AID = MyConvert.ToLong(aKey.Key),
												GID = _Model.GroupID,
												PID = _Model.PlanID
											};

											UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, row, sb);

											_NewTemplate.URLModel.URLString = sb.ToString();

											// On false the row is skipped: progress is reported,
											// but no update runs and no counter moves.
											if (!URLEditFun(_Model, _NewTemplate))
											{
												aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
											}
											else
											{
												// Validates only the edited columns; the results
												// become LocalStatusModel entries.
												var _Valids = ToValid(aKey, _Model, _NewTemplate.URLModel.Coloums, true);
												List<LocalStatusModel> _LocalStatus = null;
												if (_Valids != null && _Valids.Count > 0)
												{
													_LocalStatus = new List<LocalStatusModel>();

													foreach (var _valid in _Valids)
													{
														LocalStatusModel _localStatus = new LocalStatusModel();
														_localStatus.ColumnName = _valid.ColumnName;
														_localStatus.ErrorCode = _valid.ErrorCode;
														_LocalStatus.Add(_localStatus);
													}
												}

												// Old entries for edited columns are replaced by the
												// new errors, or just removed when there are none.
												// Example: stored errors on TargetUrl and Tag,
												// edited columns contain TargetUrl, no new errors,
												// so only Tag remains.
												var _LocalStatusDeserialize = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
												if (_LocalStatus != null && _LocalStatus.Count > 0)
												{
													if (_LocalStatusDeserialize == null)
													{
														_LocalStatusDeserialize = new List<LocalStatusModel>();
													}
													else
													{
														_LocalStatusDeserialize.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
													}
													_LocalStatusDeserialize.AddRange(_LocalStatus);
												}
												else if (_LocalStatusDeserialize != null)
												{
													_LocalStatusDeserialize.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
												}

												// An empty or missing list is stored as an empty
												// string rather than as empty JSON.
												if (_LocalStatusDeserialize == null || _LocalStatusDeserialize.Count == 0)
												{
													_Model.LocalStatus = "";
												}
												else
												{
													_Model.LocalStatus = JsonHelper.SerializeObject(_LocalStatusDeserialize);
												}

												//--状态
												if (_Model.Tag == ETagType.Default)
												{
													// Only Default tags become Update; other tags are
													// kept.
													_Model.Tag = ETagType.Update;
												}
												_Model.LastUpdateTime = _UpdateTime;

												// The UUID parameter picks the row to update.
												s_ISeniorIosDetail.SetParameter(CommUpdateData, nameof(JW_SeniorIosDetail.UUID), _Model.UUID);
												s_ISeniorIosDetail.SetParameter(CommUpdateData, _Model, _UpdateColumns.ToArray());

												s_ISeniorIosDetail.ExecuteNonQuery(CommUpdateData);

												//--------查询是否有重复的颗粒组
												if (EditorConfig.IgnoreTagCheck == 0)
												{
													// Runs only when EditorConfig.IgnoreTagCheck is 0.
													s_ISeniorIosDetail.SetParameter(_CommandInsertDefaultTag, nameof(JW_SeniorIosDetail.UUID), _Model.UUID);
													s_ISeniorIosDetail.ExecuteNonQuery(_CommandInsertDefaultTag);
												}
												//---------------------------
												_TreeStatus.Add(EDataType.SeniorIosDetail, _Model.GroupUUID);

												// Counted as a success only after the update has
												// run.
												MyTools.CountIncrement(ref _TaskCurrentCount);
												aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
												MyTools.CountIncrement(ref _EditResult.SuccessCount);
											}
										}
									}
								}
							}
						}
					}
				}
				catch (Exception e)
				{
					// Logs the error and marks the whole task as failed.
					App.Logging.LogContext.GetLogger().Print.Error(e);
					_TaskResult = false;
				}
			}
		}
		#endregion
	}
}
