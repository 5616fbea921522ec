using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidDetail
    {
		/// <summary>
		/// Moves every detail of one ad group into another group inside the same database: each row
		/// is copied under a fresh UUID, then the source row is deleted or re-tagged. Returns false
		/// on cancel or on any exception, which is logged and not rethrown.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static bool ParentPaste_Cut_SameKey(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
			try
			{
				if (aComm.IsCancel)
				{
					return false;
				}

				// Only the columns the per-row decision needs are read; the full row is copied
				// inside the database by the copy command, keyed on the old UUID.
				SqlColumn[] _Columns = new SqlColumn[]
				{
					new SqlColumn() {ColumnName = "UUID",TableName = JW_SeniorAndroidDetail.TableName},
					new SqlColumn() {ColumnName = "ID",TableName = JW_SeniorAndroidDetail.TableName},
					new SqlColumn() {ColumnName = "GroupID",TableName = JW_SeniorAndroidDetail.TableName},
					new SqlColumn() {ColumnName = "GroupUUID",TableName = JW_SeniorAndroidDetail.TableName},
					new SqlColumn() {ColumnName = "PlanUUID",TableName = JW_SeniorAndroidDetail.TableName},
					new SqlColumn() {ColumnName = "Tag",TableName = JW_SeniorAndroidDetail.TableName}
				};
				
				string[] _UpdateColumns = new string[]
				{
					"Tag",
					"LastUpdateTime"
				};

				// Used as a set of touched group UUIDs, so a group appears once in the repeat
				// check however many rows it received or lost.
				ConcurrentDictionary<long,long> _Groups = new ConcurrentDictionary<long,long>();

				List<SqlWhere> _Wheres = new List<SqlWhere>();
				SqlWhere _Where = fDal.GetWhereEqual(ESqlConnectionSign.And,"GroupUUID",aOldGroupUUID);
				_Wheres.Add(_Where);

				using (DbCommand _SelectCommand = fDal.GetSelectCommand(aConn,_Wheres,null,null,_Columns))
				{
					using (DbCommand _UpdateCommand = fDal.GetUpdateCommand(aConn,0,_UpdateColumns))
					{
						using (DbCommand _DeleteCommand = fDal.GetDeleteCommand(aConn,0))
						{
							using (DbDataReader _Reader = fDal.ExecuteReader(_SelectCommand))
							{
								if (_Reader != null)
								{
									while (_Reader.Read())
									{
										// A cancel part-way through returns with some rows already
										// copied and updated; this method does not undo them, so
										// any rollback has to come from the caller's connection or
										// transaction.
										if (aComm.IsCancel)
										{
											return false;
										}

										MSeniorAndroidDetail Model = new MSeniorAndroidDetail();
										ReaderToModel(_Reader,Model,_Columns);
										// The new UUID comes from the same key as the source row,
										// so the copy lives in the same database and only its
										// group and plan change.
										long _NewUUID = GuidFactory.GetGuid(aKey);

										DbCommand _CopyCommand = fDal.GetCopyCommand(aConn,Model.UUID,aNewPlanUUID,aNewPlanID,aNewGroupUUID,aNewGroupID,_NewUUID);
										fDal.ExecuteNonQuery(_CopyCommand);

										aGridAgent.Add(EDataType.SeniorAndroidDetail,aNewGroupUUID,_NewUUID);
										aTreeStatus.Add(EDataType.SeniorAndroidDetail,aNewGroupUUID);
										_Groups[aNewGroupUUID] = aNewGroupUUID;

										if (Model.Tag == ETagType.Add)
										{
											// Only rows still tagged Add are removed from the
											// source group; every other row is kept and tagged
											// Delete, so the cut removes it from the old group.
											aGridAgent.Delete(EDataType.SeniorAndroidDetail,Model.UUID);

											fDal.SetParameter(_DeleteCommand,"UUID",Model.UUID);
											fDal.ExecuteNonQuery(_DeleteCommand);
										}
										else
										{
											// Setting the tag to Delete marks the source row as
											// deleted locally; together with LastUpdateTime these
											// are the only columns the update command writes.
											Model.Tag = ETagType.Delete;

											Model.LastUpdateTime = DateTime.Now;

											fDal.SetParameter(_UpdateCommand,"UUID",Model.UUID);
											fDal.SetParameter(_UpdateCommand,Model,_UpdateColumns);
											fDal.ExecuteNonQuery(_UpdateCommand);
										}

										// Both the source and the target group get a tree status
										// mark, because both now hold rows that differ from what
										// they were.
										aTreeStatus.Add(EDataType.SeniorAndroidDetail,Model.GroupUUID);
										_Groups[Model.GroupUUID] = Model.GroupUUID;
									}
								}
							}
						}
					}
				}

				if (aComm.IsCancel)
				{
					return false;
				}

				// Duplicate checking runs only when it is enabled in config, and only when at
				// least one row moved; an empty source group skips it.
				if (EditorConfig.IgnoreRepeatCheck == 0 && _Groups.Count > 0)
				{
					RepeatValid(aConn,_Groups.Keys.ToList());
				}

				return true;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}
		
		/// <summary>
		/// Copies every detail of one ad group into another group in the same database. Source rows
		/// are left untouched, so only the target group is marked and checked for duplicates.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static bool ParentPaste_Copy_SameKey(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
			try
			{
				if (aComm.IsCancel)
				{
					return false;
				}

				// Only the UUID is needed here because the copy command duplicates the rest of the
				// row in the database.
				SqlColumn[] _Columns = new SqlColumn[]
				{
					new SqlColumn() {ColumnName = "UUID",TableName = JW_SeniorAndroidDetail.TableName}
				};

				ConcurrentDictionary<long,long> _Groups = new ConcurrentDictionary<long,long>();

				List<SqlWhere> _Wheres = new List<SqlWhere>();
				SqlWhere _Where = fDal.GetWhereEqual(ESqlConnectionSign.And,"GroupUUID",aOldGroupUUID);
				_Wheres.Add(_Where);

				using (DbCommand _SelectCommand = fDal.GetSelectCommand(aConn,_Wheres,null,null,_Columns))
				{
					using (DbDataReader _Reader = fDal.ExecuteReader(_SelectCommand))
					{
						if (_Reader != null)
						{
							while (_Reader.Read())
							{
								if (aComm.IsCancel)
								{
									return false;
								}

								MSeniorAndroidDetail Model = new MSeniorAndroidDetail();
								ReaderToModel(_Reader,Model,_Columns);
								long _NewUUID = GuidFactory.GetGuid(aKey);

								DbCommand _CopyCommand = fDal.GetCopyCommand(aConn,Model.UUID,aNewPlanUUID,aNewPlanID,aNewGroupUUID,aNewGroupID,_NewUUID);
								fDal.ExecuteNonQuery(_CopyCommand);

								aGridAgent.Add(EDataType.SeniorAndroidDetail,aNewGroupUUID,_NewUUID);
								aTreeStatus.Add(EDataType.SeniorAndroidDetail,aNewGroupUUID);
								_Groups[aNewGroupUUID] = aNewGroupUUID;
							}
						}
					}
				}

				if (aComm.IsCancel)
				{
					return false;
				}

				if (EditorConfig.IgnoreRepeatCheck == 0 && _Groups.Count > 0)
				{
					RepeatValid(aConn,_Groups.Keys.ToList());
				}

				return true;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}
		
		/// <summary>
		/// Copies the details of a group across two databases, for example between accounts. Each
		/// row is read in full from the source, re-pointed at the new plan and group, given target
		/// defaults, re-validated and inserted into the target.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm,DBKey aTargetKey,DBKey aSourceKey,GridIndexFactory aGridAgent,TreeEditStatusFactory aTreeStatus,long aOldGroupUUID,long aNewPlanUUID,long aNewPlanID,long aNewGroupUUID,long aNewGroupID)
		{
			try
			{
				if (aComm.IsCancel)
				{
					return false;
				}

				DBHelper _SourceHelper = new DBHelper(aSourceKey);
				DBHelper _TargetHelper = new DBHelper(aTargetKey);
				List<string> pCols = new List<string>()
				{
					"TargetUrl"
				};
				// The tracking parameter is built from the target key, so copied URLs carry the
				// target account's value and not the source's.
				string pXLPara = string.Format(DafaultValueConfig.DefaultXLPara,aTargetKey.Key);
				ConcurrentDictionary<long,long> _TargetGroup = new ConcurrentDictionary<long,long>();
				DbCommand copyCommand = fDal.GetInsertCommand(_TargetHelper.Conn);

				List<SqlWhere> _Wheres = new List<SqlWhere>();
				SqlWhere _Where = fDal.GetWhereEqual(ESqlConnectionSign.And,"GroupUUID",aOldGroupUUID);
				_Wheres.Add(_Where);

				using (DbCommand _SelectCommand = fDal.GetSelectCommand(_SourceHelper.Conn,_Wheres,null,null))
				{
					using (DbDataReader _Reader = fDal.ExecuteReader(_SelectCommand))
					{
						if (_Reader != null)
						{
							while (_Reader.Read())
							{
								if (aComm.IsCancel)
								{
									return false;
								}

								MSeniorAndroidDetail Model = new MSeniorAndroidDetail();
								ReaderToModel(_Reader,Model,null);

								Model.GroupID = aNewGroupID;
								Model.GroupUUID = aNewGroupUUID;
								Model.PlanID = aNewPlanID;
								Model.PlanUUID = aNewPlanUUID;

								// The incoming LocalStatus is kept so that validation errors on
								// columns outside the three URL columns survive the copy.
								string _LocalStatus = Model.LocalStatus;

								// Target defaults are applied before validation, so the checks see
								// the row as it will exist in the target account.
								SetAddDefault(aTargetKey,Model);

								List<string> _ValidCols = new List<string>()
								{
								   "TargetUrl",
								   "ShowUrl",
								   "AndroiddownloadUrl"
								};

								List<ValidResult> _ValidResults = ToValid(aTargetKey,Model,_ValidCols,true);

								List<LocalStatusModel> _NewStatus = new List<LocalStatusModel>();

								if (_ValidResults != null && _ValidResults.Count > 0)
								{
									foreach (ValidResult ValidItem in _ValidResults)
									{
										LocalStatusModel LocalStatusItem = new LocalStatusModel();
										LocalStatusItem.ColumnName = ValidItem.ColumnName;
										LocalStatusItem.ErrorCode = ValidItem.ErrorCode;

										_NewStatus.Add(LocalStatusItem);
									}
								}

								List<LocalStatusModel> _OldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(Model.LocalStatus);

								if (_NewStatus != null && _NewStatus.Count > 0)
								{
									if (_OldStatus == null)
									{
										_OldStatus = new List<LocalStatusModel>();
									}
									else
									{
										// Old results for the re-checked URL columns are dropped
										// before the new ones are added, so each column keeps only
										// its latest error. For example an old TargetUrl error
										// plus a new ShowUrl error leaves just the ShowUrl error
										// for those columns.
										_OldStatus.RemoveAll(m => _ValidCols.Contains(m.ColumnName));
									}

									_OldStatus.AddRange(_NewStatus);
								}
								else if (_OldStatus != null)
								{
									_OldStatus.RemoveAll(m => _ValidCols.Contains(m.ColumnName));
								}

								// An empty or missing list is stored as an empty string, not as
								// "[]".
								if (_OldStatus == null || _OldStatus.Count == 0)
								{
									_LocalStatus = "";
								}
								else
								{
									_LocalStatus = JsonHelper.SerializeObject(_OldStatus);
								}

								Model.LocalStatus = _LocalStatus;

								// The tracking parameter is added after validation, so the stored
								// URL can differ from the one that was checked.
								UpdateTrackPara(aTargetKey,Model,pCols,pXLPara);

								fDal.SetParameter(copyCommand,Model);
								fDal.ExecuteNonQuery(copyCommand);

								aGridAgent.Add(EDataType.SeniorAndroidDetail,aNewGroupUUID,Model.UUID);
								aTreeStatus.Add(EDataType.SeniorAndroidDetail,aNewGroupUUID);

								_TargetGroup[aNewGroupUUID] = aNewGroupUUID;
							}
						}
					}
				}

				if (aComm.IsCancel)
				{
					return false;
				}

				if (EditorConfig.IgnoreRepeatCheck == 0 && _TargetGroup.Count > 0)
				{
					RepeatValid(_TargetHelper.Conn,_TargetGroup.Keys.ToList());
				}

				return true;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}
		
		// Written for edit models that carry a plan (URLEditModel.PlanID/PlanUUID, which no part's
		// model holds) stamped on every edited row and a list-bound GetSelectByGuidsCommand;
		// nothing in the first commit calls it.
#if BSENIORANDROIDDETAIL_PLAN_EDIT
		/// <summary>
		/// Applies a URL edit to the selected details in one transaction. The whole batch commits
		/// or rolls back together, including on cancel or error.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static AdvEditResult URLEdit(TaskCommand aComm,DBKey aKey,List<long> aSelectedUuid,URLEditModel aData)
		{
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

			AdvEditResult _EditResult = new AdvEditResult();

			try
			{
				if (aComm.IsCancel)
				{
					_EditResult.Result = false;
					return _EditResult;
				}

				List<string> _UpdateColumns = new List<string>()
				{
					"Tag",
					"PlanID",
					"LastUpdateTime"
				};
				_UpdateColumns.AddRange(aData.Coloums);
				DateTime _UpdateTime = DateTime.Now;

				int _TaskTotalCount = aSelectedUuid.Count;
				long _TaskCurrentCount = 0;
				bool _TaskResult = true;

				// The selection is split into chunks of EditorConfig.TaskCount that run in
				// parallel against the same connection and transaction. Each chunk is read again
				// in slices of at most 10000 UUIDs.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid,EditorConfig.TaskCount),aUuid =>
				{
					// _TaskResult is shared across workers, so once one chunk sees a cancel the
					// chunks that have not started yet stop straight away.
					if (aComm.IsCancel || !_TaskResult)
					{
						return;
					}

					List<SqlColumn> _SqlColumns = new List<SqlColumn>()
					{
						new SqlColumn(){ColumnName="UUID",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="AppLibRelations",TableName=JW_SeniorAndroidDetail.TableName}
					};
					_SqlColumns.AddRange(aData.Coloums.Select(m => new SqlColumn()
					{
						ColumnName = m,
						TableName = JW_SeniorAndroidDetail.TableName
					}));

					DbCommand _SelectCommand =
						fDal.GetSelectByGuidsCommand(_DBHelper.Conn,1,_SqlColumns.ToArray());
					DbCommand _UpdateCommand = fDal.GetUpdateCommand(_DBHelper.Conn,0,_UpdateColumns.ToArray());
					foreach (List<long> ids in TaskSplitHelper<long>.SplitCollectionsByPer(aUuid,10000))
					{
						if (aComm.IsCancel)
						{
							break;
						}

						fDal.SetParameter(_SelectCommand,"UUID",ids);
						using (DbDataReader _Reader = fDal.ExecuteReader(_SelectCommand))
						{
							if (_Reader != null)
							{
								while (_Reader.Read())
								{
									if (aComm.IsCancel)
									{
										break;
									}

									MSeniorAndroidDetail Model = new MSeniorAndroidDetail();
									ReaderToModel(_Reader,Model,_SqlColumns.ToArray());

									// Rows the edit does not change are skipped, so they keep
									// their old PlanID, tag and update time.
									if (!URLEditFun(Model,aData))
									{
										continue;
									}

									// The progress counter counts changed rows, not rows read, so
									// progress can stay below the total when some rows are left
									// unchanged.
									Interlocked.Add(ref _TaskCurrentCount,1);

									// Every changed row is stamped with the plan from the edit
									// model and one shared timestamp for the whole batch.
									Model.PlanID = aData.PlanID;
									Model.PlanUUID = aData.PlanUUID;
									Model.LastUpdateTime = _UpdateTime;

									fDal.SetParameter(_UpdateCommand,"UUID",Model.UUID);
									fDal.SetParameter(_UpdateCommand,Model,_UpdateColumns.ToArray());
									fDal.ExecuteNonQuery(_UpdateCommand);
								}
							}
						}
					}

					if (aComm.IsCancel)
					{
						_TaskResult = false;
						return;
					}

					aComm.NotJumpTaskProgress(_TaskTotalCount,(int)Interlocked.Read(ref _TaskCurrentCount));
				});

				// Cancel is checked again after all workers finish, because a worker that breaks
				// early does not throw.
				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					_EditResult.Result = false;
					return _EditResult;
				}

				_DBHelper.Commit();
				// Tree status is committed only after the database commit succeeds, so a rollback
				// leaves no stray tree marks.
				_TreeStatus.Commit();
				_EditResult.Result = true;
				return _EditResult;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				_EditResult.Result = false;
				return _EditResult;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}
#endif

		/// <summary>
		/// Applies the URL edit to each chosen column and returns true if any column changed. An
		/// exception is logged and the changes made so far are still reported.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool URLEditFun(MSeniorAndroidDetail aSource,URLEditModel aModel)
		{
			bool _Changed = false;

			try
			{
				foreach (string Col in aModel.Coloums)
				{
					switch (Col)
					{
						case "AndroiddownloadUrl":
						{
							// With IsSkipNull set, empty download URLs are left as they are.
							if (!aModel.IsSkipNull || !string.IsNullOrEmpty(aSource.AndroiddownloadUrl))
							{
								// A download URL is edited only when the row has no app library
								// relations, meaning null, empty or "[]".
								if (string.IsNullOrEmpty(aSource.AppLibRelations) ||
								    aSource.AppLibRelations.Equals("[]"))
								{
									URLEditResult _URLEditResult =
										URLEditHelper.URLEditHttp(aSource.AndroiddownloadUrl,aModel);
									if (_URLEditResult.Result)
									{
										aSource.AndroiddownloadUrl = _URLEditResult.NewValue;
										_Changed = true;
									}
								}
							}

							break;
						}
						case "TargetUrl":
						{
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
							{
								// Inside the switch, continue moves on to the next column just as
								// break would; nothing is set for this column.
								continue;
							}

							URLEditResult _URLEditResult = URLEditHelper.URLEditHttp(aSource.TargetUrl,aModel);
							if (!_URLEditResult.Result)
							{
								continue;
							}

							aSource.TargetUrl = _URLEditResult.NewValue;
							_Changed = true;
							break;
						}
						case "ShowUrl":
						{
							if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
							{
								continue;
							}

							// ShowUrl goes through URLEdit rather than URLEditHttp, unlike the
							// other two URL columns.
							URLEditResult _URLEditResult = URLEditHelper.URLEdit(aSource.ShowUrl,aModel);
							if (!_URLEditResult.Result)
							{
								continue;
							}

							aSource.ShowUrl = _URLEditResult.NewValue;
							_Changed = true;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}

			return _Changed;
		}
		
		// Written for edit models that carry a plan (WordReplaceEditModel.PlanID/PlanUUID, which no
		// part's model holds) stamped on every edited row, a list-bound GetSelectByGuidsCommand and
		// WordReplaceFun/EWordReplaceOpt.NoOption/AllContent/At of that version; nothing in the first
		// commit calls it.
#if BSENIORANDROIDDETAIL_PLAN_EDIT
		/// <summary>
		/// Replaces text in the chosen columns of the selected details, using one regex built from
		/// the find string and the option, in one transaction.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static AdvEditResult WordReplace(TaskCommand aComm,DBKey aKey,List<long> aSelectedUuid,WordReplaceEditModel aData)
		{
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

			AdvEditResult _EditResult = new AdvEditResult();
			try
			{
				if (aComm.IsCancel)
				{
					_EditResult.Result = false;
					return _EditResult;
				}

				List<string> _UpdateColumns = new List<string>()
				{
					"Tag",
					"PlanID",
					"LastUpdateTime"
				};
				_UpdateColumns.AddRange(aData.Coloums);

				Regex _Regex = null;
				string _Find = Regex.Escape(aData.FindString);
				// IgnoreCase is the default, so any option not listed below matches without regard
				// to case.
				RegexOptions _Options = RegexOptions.IgnoreCase;
				switch (aData.ROpt)
				{
					case EWordReplaceOpt.NoOption:
						_Options = RegexOptions.None;
						break;
					case EWordReplaceOpt.AllContent:
						// AllContent anchors the pattern so it must match the whole value; At does
						// the same with case-sensitive matching. The find string is escaped above,
						// so it matches literally.
						_Find = @"^" + _Find + "$";
						break;
					case EWordReplaceOpt.At:
						_Options = RegexOptions.None;
						_Find = @"^" + _Find + "$";
						break;
					case EWordReplaceOpt.IgnoreCase:
						_Options = RegexOptions.IgnoreCase;
						break;
				}
				_Regex = new Regex(_Find,_Options);

				DateTime _UpdateTime = DateTime.Now;

				int _TaskTotalCount = aSelectedUuid.Count;
				long _TaskCurrentCount = 0;
				bool _TaskResult = true;

				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid,EditorConfig.TaskCount),aUuid =>
				{
					if (aComm.IsCancel || !_TaskResult)
					{
						return;
					}

					// These extra columns are read so the replace logic can see the app and
					// privacy fields as well as the chosen columns. Only the chosen columns plus
					// Tag, PlanID and LastUpdateTime are written back.
					List<SqlColumn> _SqlColumns = new List<SqlColumn>()
					{
						new SqlColumn(){ColumnName="UUID",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="AppVersion",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="ShowUrl",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="TargetUrl",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="PackageID",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="AndroiddownloadUrl",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="AppLibRelations",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="AppStatus",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="Coins",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="IsMandatory",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="updatedescription",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="AppPrivacyPolicyUrl",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="AppPrivacypPolicyStatus",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="AppPrivacyPolicyType",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="AppPrivacyType",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="AppPrivacyTag",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="PictorialStatus",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="CommentStatus",TableName=JW_SeniorAndroidDetail.TableName},
						new SqlColumn(){ColumnName="LocalStatus",TableName=JW_SeniorAndroidDetail.TableName}
					};
					_SqlColumns.AddRange(aData.Coloums.Select(m => new SqlColumn()
					{
						ColumnName = m,
						TableName = JW_SeniorAndroidDetail.TableName
					}));

					DbCommand _SelectCommand =
						fDal.GetSelectByGuidsCommand(_DBHelper.Conn,1,_SqlColumns.ToArray());
					DbCommand _UpdateCommand = fDal.GetUpdateCommand(_DBHelper.Conn,0,_UpdateColumns.ToArray());
					foreach (List<long> ids in TaskSplitHelper<long>.SplitCollectionsByPer(aUuid,10000))
					{
						if (aComm.IsCancel)
						{
							break;
						}

						fDal.SetParameter(_SelectCommand,"UUID",ids);
						using (DbDataReader _Reader = fDal.ExecuteReader(_SelectCommand))
						{
							if (_Reader != null)
							{
								while (_Reader.Read())
								{
									if (aComm.IsCancel)
									{
										break;
									}

									MSeniorAndroidDetail Model = new MSeniorAndroidDetail();
									ReaderToModel(_Reader,Model,_SqlColumns.ToArray());

									if (!WordReplaceFun(Model,aData,_Regex))
									{
										continue;
									}

									Interlocked.Add(ref _TaskCurrentCount,1);

									Model.PlanID = aData.PlanID;
									Model.PlanUUID = aData.PlanUUID;
									Model.LastUpdateTime = _UpdateTime;

									fDal.SetParameter(_UpdateCommand,"UUID",Model.UUID);
									fDal.SetParameter(_UpdateCommand,Model,_UpdateColumns.ToArray());
									fDal.ExecuteNonQuery(_UpdateCommand);
								}
							}
						}
					}

					if (aComm.IsCancel)
					{
						_TaskResult = false;
						return;
					}

					aComm.NotJumpTaskProgress(_TaskTotalCount,(int)Interlocked.Read(ref _TaskCurrentCount));
				});

				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					_EditResult.Result = false;
					return _EditResult;
				}

				_DBHelper.Commit();
				// Grid index changes are committed only when a backup was asked for; tree status
				// is always committed after the database.
				if (aData.NeedBackup)
				{
					_GridAgent.Commit();
				}

				_TreeStatus.Commit();

				_EditResult.Result = true;
				return _EditResult;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				_EditResult.Result = false;
				return _EditResult;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}
#endif
	}
}
