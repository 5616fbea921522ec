/*
 * Runs three batch jobs over iOS detail rows picked by a list of UUIDs. Each job opens a select
 * reader, a prepared update command and a default-tag command, rewrites some columns of each row
 * it reads, and reports progress through the TaskCommand. They share the instance flag
 * _TaskResult: each job returns early when it is false or the command is cancelled, and sets it
 * false on any caught exception, so later jobs on the same instance do nothing. LocalStatus holds
 * a JSON list of per-column status entries, which the jobs merge and store as an empty string when
 * none remain.
 */
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using Privonex.MainSDK.V2;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using App.Logging;

namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// IOSX高级详情页		业务逻辑
	/// </summary>
	public partial class BSeniorIosDetail
	{
		#region 重写
		#region 更新

		/// <summary>
		/// 特殊赋值 不包括预览等
		/// </summary>
		/// <param name="aComm"></param>
		/// <param name="taskUuid"></param>
		/// <param name="aColumn"></param>
		/// <param name="aData"></param>
		public void TaskUpdateToSimple(TaskCommand aComm, List<long> taskUuid, string aColumn, string aData)
		{
			try
			{
				// A false _TaskResult means an earlier job on this instance failed, so the method
				// returns without touching the database.
				if (!_TaskResult)
				{
					return;
				}
				if (aComm.IsCancel)
				{
					return;
				}

				// The order matters: the first status type for which BugOut.GetLocalModel returns
				// a model for aColumn is used and the rest are not tried. If none returns one,
				// _ErrorModel stays null and the row loop only removes old entries for aColumn.
				List<EvidenceTypeEnum> list = new List<EvidenceTypeEnum>();
				list.Add(EvidenceTypeEnum.Pending);
				list.Add(EvidenceTypeEnum.To_Validate);
				list.Add(EvidenceTypeEnum.IosMissingField);
				list.Add(EvidenceTypeEnum.DataInError);
				list.Add(EvidenceTypeEnum.AppAndLibMismatch);
				LocalStatusModel _ErrorModel = null;
				foreach (var item in list)
				{
					_ErrorModel = BugOut.GetLocalModel(item, aColumn);
					if (_ErrorModel != null)
					{
						break;
					}
				}

				List<SqlWhere> where = new List<SqlWhere>();
				// Only rows whose UUID is in taskUuid are read. _TaskTotalCount counts the
				// requested UUIDs, so if some are not found, the reported progress stops short of
				// the total.
				SqlWhere whereC = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, MSeniorIosDetail.J_UUID, taskUuid);
				where.Add(whereC);

				SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn(MSeniorIosDetail.J_UUID), new SqlColumn(MSeniorIosDetail.J_GroupUUID), new SqlColumn(MSeniorIosDetail.J_Tag),
				new SqlColumn(MSeniorIosDetail.J_LocalStatus), new SqlColumn(MSeniorIosDetail.J_AppnameH1), new SqlColumn(MSeniorIosDetail.J_AppTag1),
				new SqlColumn(MSeniorIosDetail.J_AppTag2), new SqlColumn(MSeniorIosDetail.J_AppdescText), new SqlColumn(MSeniorIosDetail.J_PicImg), new SqlColumn(MSeniorIosDetail.J_Pic1Img),
				new SqlColumn(MSeniorIosDetail.J_Pic2Img), new SqlColumn(MSeniorIosDetail.J_Pic3Img), new SqlColumn(MSeniorIosDetail.J_Pic4Img), new SqlColumn(MSeniorIosDetail.J_Pic5Img),
				new SqlColumn(MSeniorIosDetail.J_Pic6Img), new SqlColumn(MSeniorIosDetail.J_AppLongDescText),
				new SqlColumn(MSeniorIosDetail.J_IosdownloadUrl), new SqlColumn(MSeniorIosDetail.J_ShowUrl), new SqlColumn(MSeniorIosDetail.J_TargetUrl), new SqlColumn(MSeniorIosDetail.J_Title)
				};

				// LocalStatus, LastUpdateTime and Tag are always written. aColumn is added only
				// when not null, so a null column changes status and tag but no data field.
				List<string> _UpdateColumns = new List<string>() { MSeniorIosDetail.J_LocalStatus, MSeniorIosDetail.J_LastUpdateTime, MSeniorIosDetail.J_Tag};
				if (aColumn != null)
				{
					_UpdateColumns.Add(aColumn);
				}
				// Copied to a local that the RemoveAll lambdas below capture.
				string ValidColumn = aColumn;
				// Taken once, so every row updated by this call gets the same LastUpdateTime.
				DateTime _UpdateTime = DateTime.Now;
				int _TaskCurrentCount = 0;
				int _TaskTotalCount = taskUuid.Count;

				// The select, update and default-tag commands are built once and reused for every
				// row; only their parameters change inside the loop.
				using (DbCommand comm = s_ISeniorIosDetail.GetSelectCommand(_DBHelper.Conn, where, null, null, _SelectColumns))
				{
					using (DbCommand comm2 = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
					{
						using (DbCommand defaultTagComm = s_ISeniorIosDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
						{
							using (DbDataReader dr = s_ISeniorIosDetail.ExecuteReader(comm))
							{
								if (dr != null)
								{
									while (dr.Read())
									{
										// Checked on every row, so a cancel or failure stops the
										// loop midway. Rows already written stay written, because
										// this method opens no transaction.
										if (!_TaskResult)
										{
											return;
										}
										if (aComm.IsCancel)
										{
											return;
										}
										MSeniorIosDetail model = new MSeniorIosDetail();
										ReaderToModel(dr, model, _SelectColumns);
										// A null result, meaning no stored entries, is handled in
										// both branches below.
										List<LocalStatusModel> localTmp = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
										// Example: stored entries [Title:E1, AppTag1:E2] with
										// aColumn = Title. If an error model M was found, the list
										// becomes [AppTag1:E2, M]; if not, it becomes
										// [AppTag1:E2]. Entries for other columns are never
										// touched.
										if (_ErrorModel != null)
										{
											if (localTmp == null)
											{
												localTmp=new List<LocalStatusModel>();
											}
											else
											{
												localTmp.RemoveAll(e => e.ColumnName == ValidColumn);
											}
											localTmp.Add(_ErrorModel);
										}
										else
										{
											if (localTmp != null)
											{
												localTmp.RemoveAll(e => e.ColumnName == ValidColumn);
											}
										}
										// An empty list is stored as an empty string rather than
										// as serialized JSON.
										if (localTmp == null || localTmp.Count == 0)
										{
											model.LocalStatus = "";
										}
										else
										{
											model.LocalStatus = JsonHelper.SerializeObject(localTmp);
										}
										// Any row edited here leaves the Default tag and is marked
										// ByHand. Tag is in _UpdateColumns, so the change is saved
										// with the row.
										if (model.Tag == ETagType.Default)
										{
											model.Tag = ETagType.ByHand;
										}

										if (aColumn != null)
										{
											// A column name not listed here sets no property, so
											// that column is written back with whatever value the
											// model holds after ReaderToModel.
											switch (aColumn)
											{
												case MSeniorIosDetail.J_Title: model.Title = aData; break;
												case MSeniorIosDetail.J_ShowUrl: model.ShowUrl = aData; break;
												case MSeniorIosDetail.J_TargetUrl: model.TargetUrl = aData; break;
												case MSeniorIosDetail.J_AppnameH1: model.AppnameH1 = aData; break;
												case MSeniorIosDetail.J_AppdescText: model.AppdescText = aData; break;
												case MSeniorIosDetail.J_AppTag1: model.AppTag1 = aData; break;
												case MSeniorIosDetail.J_AppTag2: model.AppTag2 = aData; break;
												case MSeniorIosDetail.J_AppLongDescText: model.AppLongDescText = aData; break;
												case MSeniorIosDetail.J_PicImg: model.PicImg = aData; break;
												case MSeniorIosDetail.J_Pic1Img: model.Pic1Img = aData; break;
												case MSeniorIosDetail.J_Pic2Img: model.Pic2Img = aData; break;
												case MSeniorIosDetail.J_Pic3Img: model.Pic3Img = aData; break;
												case MSeniorIosDetail.J_Pic4Img: model.Pic4Img = aData; break;
												case MSeniorIosDetail.J_Pic5Img: model.Pic5Img = aData; break;
												case MSeniorIosDetail.J_Pic6Img: model.Pic6Img = aData; break;
												case MSeniorIosDetail.J_IosdownloadUrl: model.IosdownloadUrl = aData; break;
											}
										}
										model.LastUpdateTime = _UpdateTime;
										// The UUID parameter picks the target row. The second call
										// fills every column in _UpdateColumns from the model.
										s_ISeniorIosDetail.SetParameter(comm2, MSeniorIosDetail.J_UUID, model.UUID);
										s_ISeniorIosDetail.SetParameter(comm2, model, _UpdateColumns.ToArray());
										s_ISeniorIosDetail.ExecuteNonQuery(comm2);
										// When IgnoreTagCheck is 0, the default-tag command runs
										// for the same UUID right after the row update.
										if (EditorConfig.IgnoreTagCheck == 0)
										{
											s_ISeniorIosDetail.SetParameter(defaultTagComm, MSeniorIosDetail.J_UUID, model.UUID);
											s_ISeniorIosDetail.ExecuteNonQuery(defaultTagComm);
										}
										// Called once per written row, so the same GroupUUID can
										// be added several times.
										_TreeStatus.Add(EDataType.SeniorIosDetail, model.GroupUUID);

										MyTools.CountIncrement(ref _TaskCurrentCount);
										// Reports the running count against the number of
										// requested UUIDs.
										aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any exception ends the whole batch. It is logged, and clearing _TaskResult makes
				// later jobs on this instance return at once.
				LogContext.GetLogger().Print.Error(e);
				_TaskResult = false;
			}
		}

		#endregion
		#region Update App Lib关系
		/// <summary>
		/// 指定批量更新app lib关系(存在脏数据)
		/// </summary>
		/// <param name="aComm"></param>
		/// <param name="taskUuid"></param>
		/// <param name="aAppRelation"></param>
		public void TaskUpdateAppLibRelation(TaskCommand aComm, List<long> taskUuid, string aAppRelation)
		{
			// Runs before the try block, so an exception from GetAutoModel reaches the caller and
			// leaves _TaskResult unchanged. It also runs even when the task is already cancelled.
			MIosAuto aData = GetAutoModel(aAppRelation).Datas;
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

				List<SqlColumn> selectColumns = new List<SqlColumn>(new SqlColumn[] { new SqlColumn(MSeniorIosDetail.J_UUID),new SqlColumn(MSeniorIosDetail.J_GroupUUID),new SqlColumn(MSeniorIosDetail.J_LocalStatus),new SqlColumn(MSeniorIosDetail.J_AppLibRelations),
				new SqlColumn(MSeniorIosDetail.J_AppTag1), new SqlColumn(MSeniorIosDetail.J_AppTag2),new SqlColumn(MSeniorIosDetail.J_AppLongDescText),new SqlColumn(MSeniorIosDetail.J_Tag)});
				// PicImg and IosdownloadUrl are written from aData without being selected.
				// AppTag1, AppTag2 and AppLongDescText are read but never written.
				string[] updateColumns = new string[6] { MSeniorIosDetail.J_LocalStatus,MSeniorIosDetail.J_AppLibRelations,
				    MSeniorIosDetail.J_PicImg,MSeniorIosDetail.J_IosdownloadUrl,MSeniorIosDetail.J_LastUpdateTime,MSeniorIosDetail.J_Tag
				};

				List<SqlWhere> where = new List<SqlWhere>();
				SqlWhere whereC = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, MSeniorIosDetail.J_UUID, taskUuid);
				where.Add(whereC);

				// The same relation string, logo and download URL are applied to every qualifying
				// row.
				string _AppRelation = aAppRelation;
				DateTime _UpdateTime = DateTime.Now;
				int _TaskCurrentCount = 0;
				int _TaskTotalCount = taskUuid.Count;
				using (DbCommand comm = s_ISeniorIosDetail.GetSelectCommand(_DBHelper.Conn, where, null, null, selectColumns.ToArray()))
				{
					using (DbCommand comm2 = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, 0, updateColumns))
					{
						using (DbCommand defaultTagComm = s_ISeniorIosDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
						{
							using (DbDataReader dr = s_ISeniorIosDetail.ExecuteReader(comm))
							{
								if (dr != null)
								{
									while (dr.Read())
									{
										if (!_TaskResult)
										{
											return;
										}
										if (aComm.IsCancel)
										{
											return;
										}
										MSeniorIosDetail model = new MSeniorIosDetail();
										ReaderToModel(dr, model, selectColumns.ToArray());
										// Rows with no relation, or with the default relation, are
										// skipped without a progress report, so progress can end
										// below _TaskTotalCount.
										if (string.IsNullOrEmpty(model.AppLibRelations) || model.AppLibRelations.Equals(EditorDBConst.Default_AppLibRelations))
										{
											continue;
										}
										if (model.Tag==ETagType.Default)
										{
											model.Tag = ETagType.ByHand;
										}

										// Overwrites the row's relation with the new one and
										// copies the app logo and download URL from the parsed
										// relation into the row.
										model.AppLibRelations = _AppRelation;
										model.PicImg = aData.App.appLogo;
										model.IosdownloadUrl = aData.App.downloadUrl;
										model.LastUpdateTime = _UpdateTime;
										s_ISeniorIosDetail.SetParameter(comm2, MSeniorIosDetail.J_UUID, model.UUID);
										s_ISeniorIosDetail.SetParameter(comm2, model, updateColumns);
										s_ISeniorIosDetail.ExecuteNonQuery(comm2);
										if (EditorConfig.IgnoreTagCheck == 0)
										{
											s_ISeniorIosDetail.SetParameter(defaultTagComm, MSeniorIosDetail.J_UUID, model.UUID);
											s_ISeniorIosDetail.ExecuteNonQuery(defaultTagComm);
										}
										// Marks the row's group as changed, as the other jobs do,
										// once per written row.
										_TreeStatus.Add(EDataType.SeniorIosDetail, model.GroupUUID);

										MyTools.CountIncrement(ref _TaskCurrentCount);
										aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				LogContext.GetLogger().Print.Error(e);
				// Same failure handling as the other jobs: log the exception and clear
				// _TaskResult.
				_TaskResult = false;
			}
		}
		#endregion
		#region 校验
		/// <summary>
		/// 表数据校验
		/// </summary>
		/// <param name="aCommand"></param>
		/// <param name="taskUuid"></param>
		public void TaskUpdateValid(TaskCommand aCommand, List<long> taskUuid, string para= "RbxtoHe9NY", string aDefaultUrl = "#/newappdetail/")
		{
			// The key comes from the current publish database and is passed to ToValid for every
			// row. It is created outside the try, so an exception here reaches the caller.
			DBKey aKey = ConstInterface.CreatKey(_DBHelper.CurDBPublish);
			try
			{
				// Cancellation and _TaskResult are checked only here, before the query. Once the
				// loop starts, it runs through every row returned.
				if (aCommand.IsCancel || !_TaskResult) { return; }
				List<SqlWhere> where = new List<SqlWhere>();
				SqlWhere whereC = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, MSeniorIosDetail.J_UUID, taskUuid);
				where.Add(whereC);

				// The last entry is a COUNT aggregate over the two relation UUID columns, read
				// alongside the detail columns into each model.
				SqlColumn[] selectColumn = new SqlColumn[] {new SqlColumn(MSeniorIosDetail.J_UUID),new SqlColumn(MSeniorIosDetail.J_Tag),new SqlColumn(MSeniorIosDetail.J_Title),new SqlColumn(MSeniorIosDetail.J_TargetUrl),new SqlColumn(MSeniorIosDetail.J_ShowUrl),
				    new SqlColumn(MSeniorIosDetail.J_GroupUUID),new SqlColumn(MSeniorIosDetail.J_LocalStatus),new SqlColumn(MSeniorIosDetail.J_AppnameH1),new SqlColumn(MSeniorIosDetail.J_AppdescText),
				    new SqlColumn(MSeniorIosDetail.J_AppTag1),new SqlColumn(MSeniorIosDetail.J_AppTag2),new SqlColumn(MSeniorIosDetail.J_AppLongDescText),new SqlColumn(MSeniorIosDetail.J_PicImg),new SqlColumn(MSeniorIosDetail.J_Pic1Img),
				    new SqlColumn(MSeniorIosDetail.J_Pic2Img),	new SqlColumn(MSeniorIosDetail.J_Pic3Img),	new SqlColumn(MSeniorIosDetail.J_Pic4Img),	new SqlColumn(MSeniorIosDetail.J_Pic5Img),
				    new SqlColumn(MSeniorIosDetail.J_Pic6Img),	new SqlColumn(MSeniorIosDetail.J_IosdownloadUrl),	new SqlColumn(ESqlAggregation.COUNT, MUSLRelation.J_UUID,MUAppLibRelation.J_UUID)
				};

				// This is the set of columns written back. Old status entries are replaced for
				// the columns in _ValidColumns.
				string[] updateColumn = new string[] { MSeniorIosDetail.J_UUID,MSeniorIosDetail.J_Title,MSeniorIosDetail.J_TargetUrl,MSeniorIosDetail.J_LocalStatus ,MSeniorIosDetail.J_LastUpdateTime,MSeniorIosDetail.J_Tag};
				// This list is used twice: ToValid checks these columns, and old LocalStatus
				// entries naming any of them are dropped before the new results are stored.
				List<string> _ValidColumns=new List<string>() {MSeniorIosDetail.J_UUID,MSeniorIosDetail.J_Title,MSeniorIosDetail.J_TargetUrl,MSeniorIosDetail.J_GroupUUID,MSeniorIosDetail.J_LocalStatus ,MSeniorIosDetail.J_AppnameH1,
				    MSeniorIosDetail.J_AppTag1,MSeniorIosDetail.J_AppTag2,MSeniorIosDetail.J_AppdescText,MSeniorIosDetail.J_AppLongDescText,MSeniorIosDetail.J_PicImg,MSeniorIosDetail.J_Pic1Img,MSeniorIosDetail.J_Pic2Img,
				    MSeniorIosDetail.J_Pic3Img,MSeniorIosDetail.J_Pic4Img,MSeniorIosDetail.J_Pic5Img,MSeniorIosDetail.J_Pic6Img,MSeniorIosDetail.J_IosdownloadUrl};
				// The counter rises for both skipped and written rows, so here progress can reach
				// the total when every UUID is found.
				int _TaskCurrentCount = 0;
				int _TaskTotalCount = taskUuid.Count;
				DateTime _UpdateTime = DateTime.Now;

				using (DbCommand comm = s_ISeniorIosDetail.GetSelectCommand(_DBHelper.Conn, where, null, null, selectColumn))
				{
					using (DbCommand comm2 = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, 0, updateColumn))
					{
						using (DbCommand defaultTagComm = s_ISeniorIosDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
						{
							using (DbDataReader dr = s_ISeniorIosDetail.ExecuteReader(comm))
							{
								if (dr != null)
								{
									while (dr.Read())
									{
										MSeniorIosDetail model = new MSeniorIosDetail();
										ReaderToModel(dr, model, selectColumn);
										// An empty TargetUrl is replaced by aDefaultUrl before
										// validation. TargetUrl is in updateColumn, so the default
										// is saved, but only for rows that pass ExistLibRelation.
										if (string.IsNullOrEmpty(model.TargetUrl))
										{
											model.TargetUrl = aDefaultUrl;
										}
										// A row that fails ExistLibRelation counts toward progress
										// but is neither validated nor written, so its stored
										// status and tag stay as they were.
										if (!ExistLibRelation(model,_ValidColumns,para))
										{
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
											continue;
										}
										// Each ValidResult becomes one status entry holding only
										// its column name and error code. A null or empty result
										// means the validated columns have no errors.
										List<ValidResult> vResult = ToValid(aKey, model, _ValidColumns, true);

										List<LocalStatusModel> curLocalModel = null;
										if (vResult != null && vResult.Count > 0)
										{
											curLocalModel = new List<LocalStatusModel>();
											foreach (var item in vResult)
											{
												LocalStatusModel aItem = new LocalStatusModel();
												aItem.ColumnName = item.ColumnName;
												aItem.ErrorCode = item.ErrorCode;
												curLocalModel.Add(aItem);
											}
										}
										List<LocalStatusModel> oldLocalModel = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

										// When new errors exist, old entries for the validated
										// columns are dropped, then all new errors are appended.
										// Old entries for other columns are kept.
										if (curLocalModel != null && curLocalModel.Count > 0)
										{
											if (oldLocalModel == null)
											{
												oldLocalModel = new List<LocalStatusModel>();
											}
											else
											{
												oldLocalModel.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
											}
											oldLocalModel.AddRange(curLocalModel);
										}
										else
										{
											// With no new errors, only the old entries for the
											// validated columns are cleared.
											if (oldLocalModel != null)
											{
												oldLocalModel.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
											}
										}
										// As in the other jobs, an empty merged list is stored as
										// an empty string.
										if (oldLocalModel == null || oldLocalModel.Count == 0)
										{
											model.LocalStatus = "";
										}
										else
										{
											model.LocalStatus = JsonHelper.SerializeObject(oldLocalModel);
										}
										// Validated rows also leave the Default tag, just as rows
										// edited by hand do.
										if (model.Tag ==ETagType.Default)
										{
											model.Tag = ETagType.ByHand;
										}

										// All rows validated in one call share this timestamp.
										model.LastUpdateTime = _UpdateTime;
										s_ISeniorIosDetail.SetParameter(comm2, MSeniorIosDetail.J_UUID, model.UUID);
										s_ISeniorIosDetail.SetParameter(comm2, model, updateColumn.ToArray());
										s_ISeniorIosDetail.ExecuteNonQuery(comm2);
										// As in the other jobs, the default-tag command runs for
										// each written row unless IgnoreTagCheck is set.
										if (EditorConfig.IgnoreTagCheck == 0)
										{
											s_ISeniorIosDetail.SetParameter(defaultTagComm, MSeniorIosDetail.J_UUID, model.UUID);
											s_ISeniorIosDetail.ExecuteNonQuery(defaultTagComm);
										}
										_TreeStatus.Add(EDataType.SeniorIosDetail, model.GroupUUID);

										MyTools.CountIncrement(ref _TaskCurrentCount);
										aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Logged under the "Task" label, and _TaskResult is cleared so later jobs on this
				// instance skip their work.
				LogContext.GetLogger().Print.Error("Task", ex);
				_TaskResult = false;
			}
		}
		#endregion
		#endregion
	}
}
