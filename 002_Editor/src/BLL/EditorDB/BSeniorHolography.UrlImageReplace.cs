using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
namespace Editor.BLL.EditorDB
{
		public partial class BSeniorHolography
		{
				/// <summary>
				/// Copies every creative of one group from the source database into a new group and
				/// plan in the target database, revalidating the URL columns and merging validation
				/// status. Returns false on cancel or any exception; rows already inserted before
				/// that point are not removed by this method.
				/// </summary>
				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
				{
						try
						{
								if (aComm.IsCancel)
								{
										return false;
								}
								// Source and target are separate helpers because the two keys may
								// point to different account databases.
								DBHelper _sourceDB = new DBHelper(aSourceKey);
								DBHelper _targetDB = new DBHelper(aTargetKey);
								List<string> _Cols = new List<string>()
								{
										"ClkUrl",
										"ProUrl"
            		};
								string _CmdPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);
								ConcurrentDictionary<long, long> _EditGroupUID = new ConcurrentDictionary<long, long>();
								DbCommand _cmd = dal.GetInsertCommand(_targetDB.Conn);
								List<Domain.SQL.Model.SqlWhere> _Wheres = new List<Domain.SQL.Model.SqlWhere>();
								Domain.SQL.Model.SqlWhere _WhereCol = dal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID);
								_Wheres.Add(_WhereCol);
								using (DbCommand _selectCmd = dal.GetSelectCommand(_sourceDB.Conn, _Wheres, null, null))
								{
										using (DbDataReader _reader = ((Editor.DalInterface.Basic.IBasic)dal).ExecuteReader(_selectCmd))
										{
												if (_reader != null)
												{
														while (_reader.Read())
														{
																if (aComm.IsCancel)
																{
																		return false;
																}
																MSeniorHolography _Record = new MSeniorHolography();
																ReaderToModel(_reader, _Record);
																_Record.GroupID = aNewGroupID;
																_Record.GroupUUID = aNewGroupUUID;
																_Record.PlanID = aNewPlanID;
																_Record.PlanUUID = aNewPlanUUID;
																// This copy of LocalStatus is overwritten below
																// before it is written back; the value read from the
																// source is still used through _Record.LocalStatus
																// in the merge.
																string _LocalStatus = _Record.LocalStatus;
																// Defaults for the target account are applied after
																// the group and plan fields are set, so they do not
																// overwrite the new parents.
																SetAddDefault(aTargetKey, _Record);
																List<string> _PasteColumns = new List<string>()
																{
																		"ClkUrl",
																		"ShowUrl",
																		"ProUrl"
                        				};
																// Validation runs against the target key, because
																// the rules that matter are those of the account
																// being pasted into.
																List<ValidResult> _ResultValid = ToValid(aTargetKey, _Record, _PasteColumns, true);
																List<LocalStatusModel> _LSResultValid = new List<LocalStatusModel>();
																if (_ResultValid != null && _ResultValid.Count > 0)
																{
																		foreach (ValidResult item in _ResultValid)
																		{
																				LocalStatusModel _LSModel = new LocalStatusModel();
																				_LSModel.ColumnName = item.ColumnName;
																				_LSModel.ErrorCode = item.ErrorCode;
																				_LSResultValid.Add(_LSModel);
																		}
																}
																// The source record's stored validation list is
																// merged with the fresh results: entries for the
																// three pasted URL columns are dropped and replaced,
																// entries for any other column are kept as they
																// were.
																List<LocalStatusModel> _LSResultValidSource = JsonHelper.Deserialize<List<LocalStatusModel>>(_Record.LocalStatus);
																if (_LSResultValid != null && _LSResultValid.Count > 0)
																{
																		if (_LSResultValidSource == null)
																		{
																				_LSResultValidSource = new List<LocalStatusModel>();
																		}
																		else
																		{
																				// Only the pasted columns are cleared here, so an
																				// error recorded on a column that was not
																				// revalidated survives the copy.
																				_LSResultValidSource.RemoveAll((LocalStatusModel a) => _PasteColumns.Contains(a.ColumnName));
																		}
																		_LSResultValidSource.AddRange(_LSResultValid);
																}
																else if (_LSResultValidSource != null)
																{
																		// No new errors were found for the pasted columns,
																		// so any old errors on those columns are removed
																		// rather than carried into the target account.
																		_LSResultValidSource.RemoveAll((LocalStatusModel a) => _PasteColumns.Contains(a.ColumnName));
																}
																// An empty list is stored as an empty string, not as
																// "[]", so a record with no errors always has a
																// blank LocalStatus.
																if (_LSResultValidSource == null || _LSResultValidSource.Count == 0)
																{
																		_LocalStatus = "";
																}
																else
																{
																		_LocalStatus = JsonHelper.SerializeObject(_LSResultValidSource);
																}
																_Record.LocalStatus = _LocalStatus;
																// Track parameters are rewritten only for ClkUrl and
																// ProUrl, using the target key, so the copied URLs
																// carry the target account's tracking values.
																UpdateTrackPara(aTargetKey, _Record, _Cols, _CmdPara);
																dal.SetParameter(_cmd, _Record);
																((Editor.DalInterface.Basic.IBasic)dal).ExecuteNonQuery(_cmd);
																// Grid and tree updates are only collected here; the
																// caller owns both factories and decides when they
																// are committed.
																aGridAgent.Add(EDataType.SeniorHolography, aNewGroupUUID, _Record.UUID);
																aTreeStatus.Add(EDataType.SeniorHolography, aNewGroupUUID);
																// The dictionary doubles as a set; every row in this
																// call lands in the same new group, so it holds at
																// most one key.
																_EditGroupUID[aNewGroupUUID] = aNewGroupUUID;
														}
												}
										}
								}
								if (aComm.IsCancel)
								{
										return false;
								}
								// The duplicate check runs once after all rows are inserted, and
								// only when at least one row was copied and the check is not
								// disabled in config.
								if (EditorConfig.IgnoreRepeatCheck == 0 && _EditGroupUID.Count > 0)
								{
										RepeatValid(_targetDB.Conn, _EditGroupUID.Keys.ToList());
								}
								return true;
						}
						catch (Exception ex)
						{
								App.Logging.LogContext.GetLogger().Print.Error(ex);
								return false;
						}
				}
#if BSENIORHOLOGRAPHY_LASTUPDATEVERSION
				// Written for another holography table: its update writes a LastUpdateVersion column (from
				// SystemHelper.GetClientNO) that no holography table holds, through a shared DBHelper.CmdUpdate command
				// and RecordValidEdits, which no part holds; nothing in the first commit calls it.
				/// <summary>
				/// Rewrites URLs on the selected creatives inside a single transaction; any cancel
				/// or exception rolls the whole batch back.
				/// </summary>
				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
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
								// These bookkeeping columns are always revalidated along with
								// whatever columns the user chose.
								List<string> _UpdateColumns = new List<string>
								{
										"LocalStatus",
										"LastUpdateTime",
										"LastUpdateVersion"
            		};
								_UpdateColumns.AddRange(aData.Coloums);
								DateTime _UpdateTime = DateTime.Now;
								int _TaskTotalCount = aSelectedUuid.Count;
								int _TaskCurrentCount = 0;
								bool _TaskResult = true;
								// The selection is split into per-task lists that run one at a time
								// on the shared connection, and each list is split again by the ETS
								// size so each SELECT has a bounded IN list.
								Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, delegate(List<long> taskItems)
								{
										// _TaskResult is shared by all workers; once any one sees
										// a cancel it becomes false and the others stop at their
										// next check.
										if (taskItems != null && taskItems.Count != 0 && _TaskResult)
										{
												List<List<long>> _SubSelectedUuid = TaskSplitHelper<long>.SplitCollectionsByETS(taskItems, EditorConfig.ETS);
												foreach (List<long> subItem in _SubSelectedUuid)
												{
														if (!_TaskResult)
														{
																break;
														}
														List<SqlWhere> _Wheres = new List<SqlWhere>();
														SqlWhere _WhereGroup = dal.GetWhereIn(ESqlConnectionSign.And, "UUID", subItem);
														_Wheres.Add(_WhereGroup);
														using (DbCommand _selectCmd = dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null))
														{
																using (DbDataReader _reader = ((Editor.DalInterface.Basic.IBasic)dal).ExecuteReader(_selectCmd))
																{
																		if (_reader != null)
																		{
																				while (_reader.Read())
																				{
																						if (aComm.IsCancel)
																						{
																								_TaskResult = false;
																								break;
																						}
																						MSeniorHolography _Record = new MSeniorHolography();
																						ReaderToModel(_reader, _Record);
																						string _OldDBValue = _Record.LocalStatus;
																						// A record whose URL edit changed nothing is skipped
																						// entirely, so it keeps its old timestamp, version
																						// and status.
																						if (!URLEditFun(_Record, aData))
																						{
																								continue;
																						}
																						List<ValidResult> _ResultValid = ToValid(aKey, _Record, _UpdateColumns, true);
																						// The status before the edit is passed in so the
																						// change to LocalStatus can be tracked against its
																						// previous value.
																						RecordValidEdits(_ResultValid, aData.Coloums, _Record, _OldDBValue);
																						_Record.LastUpdateTime = _UpdateTime;
																						_Record.LastUpdateVersion = SystemHelper.GetClientNO();
																						// All workers share the helper's single update
																						// command; they run one at a time, so each row's
																						// parameters are set and run before the next row's.
																						dal.SetParameter(_DBHelper.CmdUpdate, _Record);
																						((Editor.DalInterface.Basic.IBasic)dal).ExecuteNonQuery(_DBHelper.CmdUpdate);
																						_TreeStatus.Add(EDataType.SeniorHolography, _Record.GroupUUID);
																				}
																				if (!_TaskResult)
																				{
																						break;
																				}
																		}
																}
														}
														if (!_TaskResult)
														{
																break;
														}
														// Progress is counted per sub-batch with Interlocked,
														// as the workers run on pool threads.
														Interlocked.Add(ref _TaskCurrentCount, subItem.Count);
												}
										}
								});
								// Cancel is checked again after the loop because a cancel during
								// the last reads may only have set _TaskResult.
								if (aComm.IsCancel || !_TaskResult)
								{
										_DBHelper.Rollback();
										_EditResult.Result = false;
										return _EditResult;
								}
								_DBHelper.Commit();
								// Tree status is committed only after the database commit, so the
								// tree never marks edits that were rolled back.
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
								// The writer is released on every path, including early returns
								// and exceptions.
								_DBHelper.ReleaseWriter();
						}
				}
#endif
				/// <summary>
				/// Applies the URL edit to each chosen column and returns true if at least one
				/// field changed. Exceptions are logged and the flag reached so far is returned, so
				/// a partial edit can still be saved.
				/// </summary>
				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public static bool URLEditFun(MSeniorHolography aSource, URLEditModel aModel)
				{
						bool _FindEdit = false;
						try
						{
								foreach (string col in aModel.Coloums)
								{
										if (col == null)
										{
												continue;
										}
										switch (col)
										{
										case "ShowUrl":
										{
												// With IsSkipNull set, empty URLs stay empty instead
												// of being built from the edit pattern.
												if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
												{
														continue;
												}
												URLEditResult _URLEditResult = URLEditHelper.URLEdit(aSource.ShowUrl, aModel);
												if (!_URLEditResult.Result)
												{
														continue;
												}
												aSource.ShowUrl = _URLEditResult.NewValue;
												_FindEdit = true;
										}
												break;
										// The ClkUrl column is stored in TargetUrl, and it and
										// ProUrl use the http-aware edit, while ShowUrl uses the
										// plain one.
										case "ClkUrl":
										{
												if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
												{
														continue;
												}
												URLEditResult _URLEditResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
												if (!_URLEditResult.Result)
												{
														continue;
												}
												aSource.TargetUrl = _URLEditResult.NewValue;
												_FindEdit = true;
										}
												break;
										case "ProUrl":
										{
												if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ProUrl))
												{
														continue;
												}
												URLEditResult _URLEditResult = URLEditHelper.URLEditHttp(aSource.ProUrl, aModel);
												if (_URLEditResult.Result)
												{
														aSource.ProUrl = _URLEditResult.NewValue;
														_FindEdit = true;
												}
										}
												break;
										}
								}
						}
						catch (Exception ex)
						{
								App.Logging.LogContext.GetLogger().Print.Error(ex);
						}
						return _FindEdit;
				}
#if BSENIORHOLOGRAPHY_LASTUPDATEVERSION
				// Written for another holography table: its update writes a LastUpdateVersion column (from
				// SystemHelper.GetClientNO) that no holography table holds, through a shared DBHelper.CmdUpdate command
				// and RecordValidEdits, which no part holds; nothing in the first commit calls it.
				/// <summary>
				/// Replaces the image on the selected creatives, with the same transaction,
				/// batching and cancel rules as URLEdit.
				/// </summary>
				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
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
								List<string> _UpdateColumns = new List<string>
								{
										"LocalStatus",
										"LastUpdateTime",
										"LastUpdateVersion"
            		};
								_UpdateColumns.AddRange(aData.Coloums);
								DateTime _UpdateTime = DateTime.Now;
								int _TaskTotalCount = aSelectedUuid.Count;
								int _TaskCurrentCount = 0;
								bool _TaskResult = true;
								Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, delegate(List<long> taskItems)
								{
										if (taskItems != null && taskItems.Count != 0 && _TaskResult)
										{
												List<List<long>> _SubSelectedUuid = TaskSplitHelper<long>.SplitCollectionsByETS(taskItems, EditorConfig.ETS);
												foreach (List<long> subItem in _SubSelectedUuid)
												{
														if (!_TaskResult)
														{
																break;
														}
														List<SqlWhere> _Wheres = new List<SqlWhere>();
														SqlWhere _WhereGroup = dal.GetWhereIn(ESqlConnectionSign.And, "UUID", subItem);
														_Wheres.Add(_WhereGroup);
														using (DbCommand _selectCmd = dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null))
														{
																using (DbDataReader _reader = ((Editor.DalInterface.Basic.IBasic)dal).ExecuteReader(_selectCmd))
																{
																		if (_reader != null)
																		{
																				while (_reader.Read())
																				{
																						if (aComm.IsCancel)
																						{
																								_TaskResult = false;
																								break;
																						}
																						MSeniorHolography _Record = new MSeniorHolography();
																						ReaderToModel(_reader, _Record);
																						string _OldDBValue = _Record.LocalStatus;
																						if (!ImageEditFun(_Record, aData))
																						{
																								continue;
																						}
																						List<ValidResult> _ResultValid = ToValid(aKey, _Record, _UpdateColumns, true);
																						RecordValidEdits(_ResultValid, aData.Coloums, _Record, _OldDBValue);
																						_Record.LastUpdateTime = _UpdateTime;
																						_Record.LastUpdateVersion = SystemHelper.GetClientNO();
																						dal.SetParameter(_DBHelper.CmdUpdate, _Record);
																						((Editor.DalInterface.Basic.IBasic)dal).ExecuteNonQuery(_DBHelper.CmdUpdate);
																						_TreeStatus.Add(EDataType.SeniorHolography, _Record.GroupUUID);
																				}
																				if (!_TaskResult)
																				{
																						break;
																				}
																		}
																}
														}
														if (!_TaskResult)
														{
																break;
														}
														Interlocked.Add(ref _TaskCurrentCount, subItem.Count);
												}
										}
								});
								if (aComm.IsCancel || !_TaskResult)
								{
										_DBHelper.Rollback();
										_EditResult.Result = false;
										return _EditResult;
								}
								_DBHelper.Commit();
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
				/// Only the PicUrl column is acted on, and a record already holding the requested
				/// image path counts as unchanged and is not rewritten.
				/// </summary>
				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public static bool ImageEditFun(MSeniorHolography aSource, ImageEditModel aModel)
				{
						bool _FindEdit = false;
						try
						{
								foreach (string col in aModel.Coloums)
								{
										if (col != null && col == "PicUrl" && aSource.PicImg != aModel.ImagePath)
										{
												aSource.PicImg = aModel.ImagePath;
												_FindEdit = true;
										}
								}
						}
						catch (Exception ex)
						{
								App.Logging.LogContext.GetLogger().Print.Error(ex);
						}
						return _FindEdit;
				}
#if BSENIORHOLOGRAPHY_LASTUPDATEVERSION
				// Written for another holography table: as URLEdit (the LastUpdateVersion column), over replace options
				// EWordReplaceOpt.PlainText/PlainTextNotCaseSensitive/RegularExpression/RegularExpressionIgnoreCase that
				// this product's EWordReplaceOpt (Normal, FullWord, NVFullWord) does not hold; nothing calls it.
				/// <summary>
				/// Find-and-replace over text and URL fields of the selected creatives, in one
				/// transaction with the same batching and cancel rules as URLEdit.
				/// </summary>
				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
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
								List<string> _UpdateColumns = new List<string>
								{
										"LocalStatus",
										"LastUpdateTime",
										"LastUpdateVersion"
            		};
								_UpdateColumns.AddRange(aData.Coloums);
								Regex _Regex = null;
								string _FindTxt = aData.FindString;
								// IgnoreCase is the starting value, so any option not listed below
								// matches without regard to case.
								RegexOptions _Option = RegexOptions.IgnoreCase;
								switch (aData.ROpt)
								{
								case EWordReplaceOpt.PlainText:
										_Option = RegexOptions.None;
										_FindTxt = Regex.Escape(_FindTxt);
										break;
								case EWordReplaceOpt.PlainTextNotCaseSensitive:
										// Inline (?i) ... (?-i) makes the search text itself
										// case-insensitive; the text is escaped, so regex
										// metacharacters in it match literally.
										_FindTxt = "(?i)" + Regex.Escape(_FindTxt) + "(?-i)";
										break;
								// Here the regex is wrapped in inline case-insensitive flags even
								// though the options are None, so it also matches without regard
								// to case.
								case EWordReplaceOpt.RegularExpression:
										_Option = RegexOptions.None;
										_FindTxt = "(?i)" + _FindTxt + "(?-i)";
										break;
								case EWordReplaceOpt.RegularExpressionIgnoreCase:
										_Option = RegexOptions.IgnoreCase;
										break;
								}
								// The pattern is compiled once and shared by all workers; Regex
								// instances are safe for concurrent matching.
								_Regex = new Regex(_FindTxt, _Option);
								DateTime _UpdateTime = DateTime.Now;
								int _TaskTotalCount = aSelectedUuid.Count;
								int _TaskCurrentCount = 0;
								bool _TaskResult = true;
								Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, delegate(List<long> taskItems)
								{
										if (taskItems != null && taskItems.Count != 0 && _TaskResult)
										{
												List<List<long>> _SubSelectedUuid = TaskSplitHelper<long>.SplitCollectionsByETS(taskItems, EditorConfig.ETS);
												foreach (List<long> subItem in _SubSelectedUuid)
												{
														if (!_TaskResult)
														{
																break;
														}
														List<SqlWhere> _Wheres = new List<SqlWhere>();
														SqlWhere _WhereGroup = dal.GetWhereIn(ESqlConnectionSign.And, "UUID", subItem);
														_Wheres.Add(_WhereGroup);
														using (DbCommand _selectCmd = dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null))
														{
																using (DbDataReader _reader = ((Editor.DalInterface.Basic.IBasic)dal).ExecuteReader(_selectCmd))
																{
																		if (_reader != null)
																		{
																				while (_reader.Read())
																				{
																						if (aComm.IsCancel)
																						{
																								_TaskResult = false;
																								break;
																						}
																						MSeniorHolography _Record = new MSeniorHolography();
																						ReaderToModel(_reader, _Record);
																						string _OldDBValue = _Record.LocalStatus;
																						if (!WordReplaceEditFun(_Record, _Regex, aData))
																						{
																								continue;
																						}
																						List<ValidResult> _ResultValid = ToValid(aKey, _Record, _UpdateColumns, true);
																						RecordValidEdits(_ResultValid, aData.Coloums, _Record, _OldDBValue);
																						_Record.LastUpdateTime = _UpdateTime;
																						_Record.LastUpdateVersion = SystemHelper.GetClientNO();
																						dal.SetParameter(_DBHelper.CmdUpdate, _Record);
																						((Editor.DalInterface.Basic.IBasic)dal).ExecuteNonQuery(_DBHelper.CmdUpdate);
																						// Grid entries are collected, and committed below,
																						// only when backup is requested; they are keyed by
																						// plan rather than group.
																						if (aData.NeedBackup)
																						{
																								_GridAgent.Add(EDataType.SeniorHolography, _Record.PlanUUID, _Record.UUID);
																						}
																						_TreeStatus.Add(EDataType.SeniorHolography, _Record.GroupUUID);
																				}
																				if (!_TaskResult)
																				{
																						break;
																				}
																		}
																}
														}
														if (!_TaskResult)
														{
																break;
														}
														Interlocked.Add(ref _TaskCurrentCount, subItem.Count);
												}
										}
								});
								if (aComm.IsCancel || !_TaskResult)
								{
										_DBHelper.Rollback();
										_EditResult.Result = false;
										return _EditResult;
								}
								_DBHelper.Commit();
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
				/// <summary>
				/// Runs the shared regex over each chosen column and returns true if any field
				/// changed. Desc maps to DescText and ClkUrl to TargetUrl; the two URL columns use
				/// the http-aware replace. Exceptions are logged and the flag so far is returned.
				/// </summary>
				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				private static bool WordReplaceEditFun(MSeniorHolography aSource, Regex aRegex, WordReplaceEditModel aModel)
				{
						bool _FindEdit = false;
						string _Replace = aModel.ReplaceString;
						try
						{
								foreach (string col in aModel.Coloums)
								{
										if (col == null)
										{
												continue;
										}
										switch (col)
										{
										case "Title":
										{
												WordEditResult _WordEditResult = WordEditHelper.WordEditReplace(aSource.Title, _Replace, aRegex);
												if (!_WordEditResult.Result)
												{
														continue;
												}
												aSource.Title = _WordEditResult.NewValue;
												_FindEdit = true;
										}
												break;
										case "Desc":
										{
												WordEditResult _WordEditResult = WordEditHelper.WordEditReplace(aSource.DescText, _Replace, aRegex);
												if (!_WordEditResult.Result)
												{
														continue;
												}
												aSource.DescText = _WordEditResult.NewValue;
												_FindEdit = true;
										}
												break;
										case "ShowUrl":
										{
												WordEditResult _WordEditResult = WordEditHelper.WordEditReplace(aSource.ShowUrl, _Replace, aRegex);
												if (!_WordEditResult.Result)
												{
														continue;
												}
												aSource.ShowUrl = _WordEditResult.NewValue;
												_FindEdit = true;
										}
												break;
										case "ClkUrl":
										{
												WordEditResult _WordEditResult = WordEditHelper.WordEditReplaceHttp(aSource.TargetUrl, _Replace, aRegex);
												if (!_WordEditResult.Result)
												{
														continue;
												}
												aSource.TargetUrl = _WordEditResult.NewValue;
												_FindEdit = true;
										}
												break;
										case "Price":
										{
												WordEditResult _WordEditResult = WordEditHelper.WordEditReplace(aSource.Price, _Replace, aRegex);
												if (!_WordEditResult.Result)
												{
														continue;
												}
												aSource.Price = _WordEditResult.NewValue;
												_FindEdit = true;
										}
												break;
										case "Text2":
										{
												WordEditResult _WordEditResult = WordEditHelper.WordEditReplace(aSource.Text2, _Replace, aRegex);
												if (!_WordEditResult.Result)
												{
														continue;
												}
												aSource.Text2 = _WordEditResult.NewValue;
												_FindEdit = true;
										}
												break;
										case "Text3":
										{
												WordEditResult _WordEditResult = WordEditHelper.WordEditReplace(aSource.Text3, _Replace, aRegex);
												if (!_WordEditResult.Result)
												{
														continue;
												}
												aSource.Text3 = _WordEditResult.NewValue;
												_FindEdit = true;
										}
												break;
										case "Attribute2":
										{
												WordEditResult _WordEditResult = WordEditHelper.WordEditReplace(aSource.Attribute2, _Replace, aRegex);
												if (!_WordEditResult.Result)
												{
														continue;
												}
												aSource.Attribute2 = _WordEditResult.NewValue;
												_FindEdit = true;
										}
												break;
										case "Attribute3":
										{
												WordEditResult _WordEditResult = WordEditHelper.WordEditReplace(aSource.Attribute3, _Replace, aRegex);
												if (!_WordEditResult.Result)
												{
														continue;
												}
												aSource.Attribute3 = _WordEditResult.NewValue;
												_FindEdit = true;
										}
												break;
										case "ProUrl":
										{
												WordEditResult _WordEditResult = WordEditHelper.WordEditReplaceHttp(aSource.ProUrl, _Replace, aRegex);
												if (_WordEditResult.Result)
												{
														aSource.ProUrl = _WordEditResult.NewValue;
														_FindEdit = true;
												}
										}
												break;
										}
								}
						}
						catch (Exception ex)
						{
								App.Logging.LogContext.GetLogger().Print.Error(ex);
						}
						return _FindEdit;
				}
		}
}
