using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorSubChain
	{
#if SUBCHAIN_GROUPTYPE_POS
        // DelTrackPara, Update and Add rest on columns no part holds: UpdateDescription (UpdateWhat), GroupType,
        // JW_Group Type/Pos (PosPairFactory), and on BSubTrackPara/CommonLogic; the DelTrackPara that stands is
        // BSeniorSubChain.TrackPara.cs.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
		{
			var _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			var _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aCommand.IsCancel) return false;
				var _SelectColumn = new SqlColumn[] { new SqlColumn { ColumnName= JW_SeniorSubChain.F_TargetUrl, TableName= JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName= JW_SeniorSubChain.F_Target1, TableName= JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName= JW_SeniorSubChain.F_Target2, TableName= JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName= JW_SeniorSubChain.F_Target3, TableName= JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName= JW_SeniorSubChain.F_UUID, TableName= JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName= JW_SeniorSubChain.F_GroupUUID, TableName= JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName= JW_SeniorSubChain.F_Tag, TableName= JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName= JW_SeniorSubChain.F_UpdateDescription, TableName= JW_SeniorSubChain.TableName } };
				var _UpdateColumn = new string[] { JW_SeniorSubChain.F_TargetUrl, JW_SeniorSubChain.F_Target1, JW_SeniorSubChain.F_Target2, JW_SeniorSubChain.F_Target3, JW_SeniorSubChain.F_Tag, JW_SeniorSubChain.F_UpdateDescription, JW_SeniorSubChain.F_LastUpdateTime };
                var _ValidColumns = new List<string>() { JW_SeniorSubChain.F_TargetUrl, JW_SeniorSubChain.F_Target1, JW_SeniorSubChain.F_Target2, JW_SeniorSubChain.F_Target3 };
                var _UpdateTime = DateTime.Now;
				var _TaskTotalCount = aUUIDs.Count;
				var _TaskCurrentCount = 0;
				var _TaskResult = true;

				// Batches of EditorConfig.TaskCount UUIDs run on at most 8 threads, all sharing
				// the one transaction opened above. For example, 2,500 UUIDs with a TaskCount of
				// 1,000 give three batches of 1,000, 1,000 and 500.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, (item) =>
				{
					if (EditorConfig.OpenLogDetail == 1)
					{
						App.Logging.LogContext.GetLogger().Print.Info($"(DelTrackPara)进度===>{_TaskCurrentCount}/{_TaskTotalCount}  当前线程ID:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
					}
					DbConnection _Conn = null;
					DbCommand _SelectCommand = null;
					DbCommand _UpdateCommand = null;
					try
					{
						// The check is repeated inside each batch because the work can be
						// cancelled, or another batch can fail, after Parallel.ForEach has
						// started.
						if (aCommand.IsCancel || !_TaskResult) return;
						_Conn = _DBHelper.Conn;

						var _SelectWheres = new List<SqlWhere>() { new SqlWhere { DBUnionType = ESqlDBUnionType.And, FieldName1 = JW_SeniorSubChain.F_UUID, FieldValues = new List<object>(item) } };

						_SelectCommand = mData.GetSelectCommand(_Conn, _SelectWheres, null, null, _SelectColumn);
						// One update command is built per batch and reused for every row. Only its
						// parameters change between rows.
						_UpdateCommand = mData.GetUpdateCommand(_Conn, 0L, _UpdateColumn);
						using (var _Reader = mData.ExecuteReader(_SelectCommand))
						{
							if (_Reader != null)
							{
								while (_Reader.Read())
								{
									if (aCommand.IsCancel || !_TaskResult) break;
									var _DataModel = new MSeniorSubChain();
									ReaderToModel(_Reader, _DataModel, _SelectColumn);
									// A row is written only when at least one URL column actually
									// changed. Rows with nothing to strip keep their tag and
									// update time.
									bool _Update = Update(_DataModel, _ValidColumns);
									if (_Update)
									{
										_DataModel.LastUpdateTime = _UpdateTime;
										_DataModel.Tag = ETagType.Update;
										// The tag is set to Update so the row is recorded as a
										// pending edit, and the description records what kind of
										// change was made.
										_DataModel.UpdateDescription = UpdateWhat.THREECOVERCHAIN.Description();
										mData.SetParameter(_UpdateCommand, JW_SeniorSubChain.F_UUID, _DataModel.UUID);
										mData.SetParameter(_UpdateCommand, _DataModel, _UpdateColumn);
										mData.ExecuteNonQuery(_UpdateCommand);
										// The parent group is marked as edited so the tree can
										// show that it holds pending changes.
										_TreeStatus.Add((EDataType)_DataModel.GroupType, _DataModel.GroupUUID);
									}
								}
							}
						}

					}
					catch (Exception ex)
					{
						// Clearing this flag stops every other batch at its next check, and the
						// whole transaction is rolled back after the loop, so no partial edit is
						// kept.
						_TaskResult = false;
						App.Logging.LogContext.GetLogger().Print.Error("(DelTrackPara)异常", ex);
					}
					finally
					{
						DbHelperSQLite.CloseCommand(_SelectCommand);
						DbHelperSQLite.CloseCommand(_UpdateCommand);
						if (EditorConfig.OpenLogDetail == 1)
						{
							App.Logging.LogContext.GetLogger().Print.Info($"(DelTrackPara)进度===>*结束*" + System.Threading.Thread.CurrentThread.ManagedThreadId);
						}
					}
				});
				// Commit only when no batch failed and the task was not cancelled. Otherwise every
				// batch's writes are undone together, because they share one transaction.
				if (aCommand.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				// The tree edit status is committed only after the database commit, so the tree
				// never shows groups as edited when their rows were rolled back.
				_TreeStatus.Commit();
				return true;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error("(DelTrackPara) 回滚", ex);
				return false;
			}
			finally
			{
				// The writer is released on every path, including the early cancel return, which
				// makes no Rollback call; the release rolls its transaction back.
				_DBHelper.ReleaseWriter();
			}
		}

		/// <summary>
		/// 更新对象
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool Update(MSeniorSubChain aSeniorSubChain, List<string> aColumns)
		{
			try
			{
				bool _Change = false;
				// A null model reports "no change" instead of throwing.
				if (aSeniorSubChain == null) return false;
				// Each requested column is handled on its own. A column name not listed in the
				// switch is ignored, and one changed column is enough to return true.
				foreach (string _Column in aColumns)
				{
					switch (_Column)
					{
						case JW_SeniorSubChain.F_TargetUrl:
							var _TargetUrlResult = CommonLogic.HandleResourceURL(aSeniorSubChain.TargetUrl);
							// The field is replaced only when HandleResourceURL reports a change,
							// so untouched URLs are left exactly as they were.
							if (_TargetUrlResult.Result)
							{
								aSeniorSubChain.TargetUrl = _TargetUrlResult.NewValue;
								_Change = true;
							}
							break;
						case JW_SeniorSubChain.F_Target1:
							var _Target1Result = CommonLogic.HandleResourceURL(aSeniorSubChain.Target1);
							if (_Target1Result.Result)
							{
								aSeniorSubChain.Target1 = _Target1Result.NewValue;
								_Change = true;
							}
							break;
						case JW_SeniorSubChain.F_Target2:
							var _Target2Result = CommonLogic.HandleResourceURL(aSeniorSubChain.Target2);
							if (_Target2Result.Result)
							{
								aSeniorSubChain.Target2 = _Target2Result.NewValue;
								_Change = true;
							}
							break;
						case JW_SeniorSubChain.F_Target3:
							var _Target3Result = CommonLogic.HandleResourceURL(aSeniorSubChain.Target3);
							if (_Target3Result.Result)
							{
								aSeniorSubChain.Target3 = _Target3Result.NewValue;
								_Change = true;
							}
							break;
					}
				}
				return _Change;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error("(Update)异常", ex);
				return false;
			}
		}

		/// <summary>
		/// 添加
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorSubChain aData)
		{
			var _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			var _GridAgent = new GridIndexFactory(aKey);
			var _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aComm.IsCancel) return false;
				var _ParentSelectColumns = new SqlColumn[] { new SqlColumn { ColumnName = JW_Group.F_UUID, TableName = JW_Group.TableName }
					, new SqlColumn { ColumnName = JW_Group.F_Type, TableName = JW_Group.TableName }
					, new SqlColumn { ColumnName = JW_Group.F_Name, TableName = JW_Group.TableName }
					, new SqlColumn { ColumnName = JW_Group.F_Pos, TableName = JW_Group.TableName } };

				var _TaskTotalCount = aParents.Count;
				var _TaskCurrentCount = 0;
				var _TaskResult = true;
				// Each batch holds parent group UUIDs. The same aData instance is reused for every
				// parent, so its group fields hold the last parent read when the loop ends.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), (subtask) =>
				{
					if (EditorConfig.OpenLogDetail == 1)
					{
						App.Logging.LogContext.GetLogger().Print.Info($"【(Add)进度==>{_TaskCurrentCount}/{_TaskTotalCount}】  当前线程ID:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
					}
					DbConnection _ParentConn = null;
					DbCommand _ParentSelectCommand = null;
					try
					{
						var _ParentWheres = new List<SqlWhere>();
						var _ParentWhere = mData.GetWhereIn(ESqlConnectionSign.And, JW_Group.F_UUID, subtask);
						_ParentWheres.Add(_ParentWhere);

						_ParentConn = _DBHelper.Conn;
						_ParentSelectCommand = mData.GetSelectCommand(_ParentConn, _ParentWheres, null, null, _ParentSelectColumns);

						var _PosPairFactory = new PosPairFactory();
						using (var _Reader = mData.ExecuteReader(_ParentSelectCommand))
						{
							if (_Reader != null)
							{
								while (_Reader.Read())
								{
									if (aComm.IsCancel || !_TaskResult) break;

									var _Parent = new MGroup();
									ReaderToModel(_Reader, _Parent, _ParentSelectColumns);

									// The parent's Pos is passed through the position helper
									// before the record is attached to that group.
									_PosPairFactory.JudgeComputePos(_Parent.Pos);

                                    aData.GroupType = (int)_Parent.Type;
									aData.GroupUUID = _Parent.UUID;
									aData.Tag = ETagType.Add;
									// The grid index for the group type is updated only when
									// InsertTrackPara returns true.
									if (BSubTrackPara.InsertTrackPara((EDataType)aData.GroupType, _Parent.Type, aData.TargetUrl))
									{
										_GridAgent.Add((EDataType)aData.GroupType, _Parent.Type);
									}

									// Every parent that is read is marked as edited, and the new
									// record's UUID is added to the grid index for this table.
									_TreeStatus.Add((EDataType)aData.GroupType, _Parent.UUID);
									_GridAgent.Add((EDataType)JW_SeniorSubChain.GridType, aData.UUID);
								}
							}
						}

					}
					catch (Exception ex)
					{
						// A failed batch sets the shared flag, so the whole transaction is rolled
						// back after the loop.
						_TaskResult = false;
						App.Logging.LogContext.GetLogger().Print.Info($"【(Add)异常】当前线程ID:" + System.Threading.Thread.CurrentThread.ManagedThreadId, ex);
					}
					finally
					{
						DbHelperSQLite.CloseCommand(_ParentSelectCommand);
						if (EditorConfig.OpenLogDetail == 1)
						{
							App.Logging.LogContext.GetLogger().Print.Info($"【(Add)进度==>*结束*  当前线程ID:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
						}
					}
				});
				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				// The grid index and the tree status are committed only after the database commit
				// succeeds, which keeps them in line with the stored rows.
				_GridAgent.Commit();
				_TreeStatus.Commit();
				return true;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}
#endif
		/// <summary>
		/// 还原
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
		{
			var _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			var _GridAgent = new GridIndexFactory(aKey);
			var _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aComm.IsCancel) return false;

				var _SelectColumns = new SqlColumn[] { new SqlColumn { ColumnName = nameof(JW_SeniorSubChain.UUID), TableName = JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName = nameof(JW_SeniorSubChain.GroupUUID), TableName = JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName = nameof(JW_SeniorSubChain.Tag), TableName = JW_SeniorSubChain.TableName } };

				var _ParentDic = new ConcurrentDictionary<long, long>();
				var _TaskTotalCount = aSelectUuids.Count;
				var _TaskCurrentCount = 0;
				var _TaskResult = true;
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), (subtask) =>
				{
					if (EditorConfig.OpenLogDetail == 1)
					{
						App.Logging.LogContext.GetLogger().Print.Info($"【(Restore)进度==>{_TaskCurrentCount}/{_TaskTotalCount}】  当前线程ID:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
					}
					DbConnection _Conn = null;
					DbCommand _SelectCommand = null;
					DbCommand _RestoreCommand = null;
					DbCommand _DelCommand = null;
					try
					{
						_Conn = _DBHelper.Conn;
						// Each selected UUID is a record's own UUID, as in Delete: a record still
						// tagged Add is removed, any other is restored, and its group is recorded.
						var _SelectWheres = new List<SqlWhere>() { mData.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorSubChain.UUID), subtask) };
						_SelectCommand = mData.GetSelectCommand(_Conn, _SelectWheres, null, null, _SelectColumns);
						_RestoreCommand = mData.GetRestoreCommand(_Conn, 0L);
						_DelCommand = mData.GetDeleteCommand(_Conn, 0L);
						using (var _Reader = mData.ExecuteReader(_SelectCommand))
						{
							while (_Reader != null && _Reader.Read())
							{
								if (aComm.IsCancel)
								{
									_TaskResult = false;
									return;
								}
								var _DataModel = new MSeniorSubChain();
								ReaderToModel(_Reader, _DataModel, _SelectColumns);
								if (_DataModel.Tag == ETagType.Add)
								{
									_GridAgent.Delete(EDataType.SeniorSubChain, _DataModel.UUID);
									mData.SetParameter(_DelCommand, nameof(JW_SeniorSubChain.UUID), _DataModel.UUID);
									mData.ExecuteNonQuery(_DelCommand);
								}
								else
								{
									mData.SetParameter(_RestoreCommand, nameof(JW_SeniorSubChain.UUID), _DataModel.UUID);
									mData.ExecuteNonQuery(_RestoreCommand);
								}
								_ParentDic[_DataModel.GroupUUID] = _DataModel.GroupUUID;
								_TreeStatus.Add(EDataType.SeniorSubChain, _DataModel.GroupUUID);
							}
						}
					}
					catch (Exception ex)
					{
						_TaskResult = false;
						App.Logging.LogContext.GetLogger().Print.Error($"【(Restore)异常】当前线程ID:" + System.Threading.Thread.CurrentThread.ManagedThreadId, ex);
					}
					finally
					{
						_SelectCommand?.Dispose();
						_RestoreCommand?.Dispose();
						_DelCommand?.Dispose();
						if (EditorConfig.OpenLogDetail == 1)
						{
							App.Logging.LogContext.GetLogger().Print.Info($"【(Restore)进度==>*结束*  当前线程ID:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
						}
					}
				});
				// This duplicate check runs before the commit decision, so its changes are also
				// rolled back if the run fails.
				if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
				{
					RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
				}
				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				_GridAgent.Commit();
				_TreeStatus.Commit();
				return true;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}

		/// <summary>
		/// 向上级还原
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
		{
			try
			{
				if (aComm.IsCancel) return false;
				var _SelectColumns = new SqlColumn[] { new SqlColumn { ColumnName = nameof(JW_SeniorSubChain.UUID), TableName = JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName = nameof(JW_SeniorSubChain.GroupUUID), TableName = JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName = nameof(JW_SeniorSubChain.Tag), TableName = JW_SeniorSubChain.TableName } };

                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _SelectWheres = new List<SqlWhere>();
				var _ParentWhere = mData.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSubChain.GroupUUID), aUUID);
				_SelectWheres.Add(_ParentWhere);

				using (var _Command = mData.GetSelectCommand(aConn, _SelectWheres, null, null, _SelectColumns))
				using (var _RestoreCommand = mData.GetRestoreCommand(aConn, 0L))
				using (var _DelCommand = mData.GetDeleteCommand(aConn, 0L))
				using (var _Reader = mData.ExecuteReader(_Command))
				{
					if (_Reader != null)
					{
						while (_Reader.Read())
						{
							if (aComm.IsCancel) return false;
							var _DataModel = new MSeniorSubChain();
							ReaderToModel(_Reader, _DataModel, _SelectColumns);

							//处于添加状态
							if (_DataModel.Tag == ETagType.Add)
							{
								aGridAgent.Delete(EDataType.SeniorSubChain, _DataModel.UUID);
								mData.SetParameter(_DelCommand, nameof(JW_SeniorSubChain.UUID), _DataModel.UUID);
								mData.ExecuteNonQuery(_DelCommand);
							}
							else
							{
								mData.SetParameter(_RestoreCommand, nameof(JW_SeniorSubChain.UUID), _DataModel.UUID);
								mData.ExecuteNonQuery(_RestoreCommand);
							}
							// Each parent group is recorded once, however many of its records were
							// touched, so the duplicate check below runs once per group.
							_ParentDic[_DataModel.GroupUUID] = _DataModel.GroupUUID;
							aTreeStatus.Add(EDataType.SeniorSubChain, _DataModel.GroupUUID);
						}
					}
				}
				if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
				{
					RepeatValid(aConn, _ParentDic.Keys.ToList());
				}
				// The caller owns the transaction, so this method neither commits nor rolls back.
				// It only reports success or failure.
				return true;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}
		/// <summary>
		/// 删除
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
		{
			var _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			var _GridAgent = new GridIndexFactory(aKey);
			var _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aComm.IsCancel) return false;
				var _SelectColumns = new SqlColumn[] { new SqlColumn { ColumnName = nameof(JW_SeniorSubChain.UUID), TableName = JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName = nameof(JW_SeniorSubChain.GroupUUID), TableName = JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName = nameof(JW_SeniorSubChain.Tag), TableName = JW_SeniorSubChain.TableName } };

				var _UpdateColumns = new string[] { nameof(JW_SeniorSubChain.Tag), nameof(JW_SeniorSubChain.LastUpdateTime) };
				var _ParentDic = new ConcurrentDictionary<long, long>();
				var _TaskTotalCount = aSelectUuids.Count;
				var _TaskCurrentCount = 0;
				var _TaskResult = true;
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), (subtask) =>
				{
					if (EditorConfig.OpenLogDetail == 1)
					{
						App.Logging.LogContext.GetLogger().Print.Info($"【(Delete)进度==>{_TaskCurrentCount}/{_TaskTotalCount}】  当前线程ID:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
					}
					DbConnection _Conn = null;
					DbCommand _SelectCommand = null;
					DbCommand _UpdateCommand = null;
					DbCommand _DelCommand = null;
                    
                    try
					{
						if (aComm.IsCancel || !_TaskResult) return;
						_Conn = _DBHelper.Conn;

						var _SelectWheres = new List<SqlWhere>() { mData.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorSubChain.UUID), subtask) };

						_SelectCommand = mData.GetSelectCommand(_Conn, _SelectWheres, null, null, _SelectColumns);
						_UpdateCommand = mData.GetUpdateCommand(_Conn, 0L, _UpdateColumns);
						_DelCommand = mData.GetDeleteCommand(_Conn, 0L);
						using (var _Reader = mData.ExecuteReader(_SelectCommand))
						{
							if (_Reader != null)
							{
								while (_Reader.Read())
								{
									// On cancel the shared flag is cleared as well, so the other
									// batches stop and the run rolls back.
									if (aComm.IsCancel)
									{
										_TaskResult = false;
										return;
									}
									var _DataModel = new MSeniorSubChain();
									ReaderToModel(_Reader, _DataModel, _SelectColumns);
									// A record that exists only locally has nothing to mark as
									// deleted remotely, so its row and its grid index entry are
									// removed.
									if (_DataModel.Tag == ETagType.Add)
									{
										_GridAgent.Delete(EDataType.SeniorSubChain, _DataModel.UUID);
										mData.SetParameter(_DelCommand, nameof(JW_SeniorSubChain.UUID), _DataModel.UUID);
                                        mData.ExecuteNonQuery(_DelCommand);

                                    }
									else
									{
                                    
										// The row is kept and its tag is set to Delete, with a
										// fresh update time, so the deletion stays a pending edit
										// that Restore can revert.
										_DataModel.Tag = ETagType.Delete;
										_DataModel.LastUpdateTime = DateTime.Now;

										mData.SetParameter(_UpdateCommand, nameof(JW_SeniorSubChain.UUID), _DataModel.UUID);
										mData.SetParameter(_UpdateCommand, _DataModel, _UpdateColumns);
										mData.ExecuteNonQuery(_UpdateCommand);
									}
									// Each affected group is collected once, so that duplicate
									// checking after the loop covers every touched parent exactly
									// once.
									_ParentDic[_DataModel.GroupUUID] = _DataModel.GroupUUID;
									_TreeStatus.Add(EDataType.SeniorSubChain, _DataModel.GroupUUID);
								}
							}
						}
						
                    }
					catch (Exception ex)
					{
						_TaskResult = false;
						App.Logging.LogContext.GetLogger().Print.Error("【(Delete)异常】:" + System.Threading.Thread.CurrentThread.ManagedThreadId, ex);
					}
					finally
					{
						_SelectCommand?.Dispose();
						_DelCommand?.Dispose();
						_UpdateCommand?.Dispose();
						if (EditorConfig.OpenLogDetail == 1)
						{
							App.Logging.LogContext.GetLogger().Print.Info($"【(Delete)进度==>*结束*  当前线程ID:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
						}
					}
				});

				// The duplicate check runs on the transaction's connection before the commit
				// decision, so a rollback also undoes anything it writes.
				if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
				{
					RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
				}

				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				_GridAgent.Commit();
				_TreeStatus.Commit();
				return true;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}

		/// <summary>
		/// 向上级删除
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ParentDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
		{
			try
			{
				if (aComm.IsCancel) return false;
				var _SelectColumns = new SqlColumn[] { new SqlColumn { ColumnName = nameof(JW_SeniorSubChain.UUID), TableName = JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName = nameof(JW_SeniorSubChain.GroupUUID), TableName = JW_SeniorSubChain.TableName }
					, new SqlColumn { ColumnName = nameof(JW_SeniorSubChain.Tag), TableName = JW_SeniorSubChain.TableName } };

				var _UpdateColumns = new string[] { nameof(JW_SeniorSubChain.Tag), nameof(JW_SeniorSubChain.LastUpdateTime) };
				var _ParentDic = new ConcurrentDictionary<long, long>();
				var _SelectWheres = new List<SqlWhere>();
				var _ParentWhere = mData.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSubChain.GroupUUID), aUUID);
				_SelectWheres.Add(_ParentWhere);

				using (var _Command = mData.GetSelectCommand(aConn, _SelectWheres, null, null, _SelectColumns))
				using (var _UpdateCommand = mData.GetUpdateCommand(aConn, 0L, _UpdateColumns))
				using (var _DelCommand = mData.GetDeleteCommand(aConn, 0L))
				using (var _Reader = mData.ExecuteReader(_Command))
				{
					if (_Reader != null)
					{
						while (_Reader.Read())
						{
							// Returning on cancel leaves the rows already changed in this call in
							// place, and the caller's rollback undoes them.
							if (aComm.IsCancel) return false;
							var _DataModel = new MSeniorSubChain();
							ReaderToModel(_Reader, _DataModel, _SelectColumns);

							//处于添加状态
							if (_DataModel.Tag == ETagType.Add)
							{
								aGridAgent.Delete(EDataType.SeniorSubChain, _DataModel.UUID);
								mData.SetParameter(_DelCommand, nameof(JW_SeniorSubChain.UUID), _DataModel.UUID);
								mData.ExecuteNonQuery(_DelCommand);
							}
							else
							{
								_DataModel.Tag = ETagType.Delete;
								_DataModel.LastUpdateTime = DateTime.Now;

								mData.SetParameter(_UpdateCommand, nameof(JW_SeniorSubChain.UUID), _DataModel.UUID);
								mData.SetParameter(_UpdateCommand, _DataModel, _UpdateColumns);
								mData.ExecuteNonQuery(_UpdateCommand);
							}
							_ParentDic[_DataModel.GroupUUID] = _DataModel.GroupUUID;
							aTreeStatus.Add(EDataType.SeniorSubChain, _DataModel.GroupUUID);
						}
					}
				}
				if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
				{
					RepeatValid(aConn, _ParentDic.Keys.ToList());
				}
				if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
				{
					RepeatValid(aConn, _ParentDic.Keys.ToList());
				}
				return true;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}
	}
}
