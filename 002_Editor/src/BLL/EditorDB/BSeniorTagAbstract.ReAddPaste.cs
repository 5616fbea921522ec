using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common.Log;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorTagAbstract
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
		{
			// Works on the caller's connection and factories and neither opens nor commits a
			// transaction, so the caller decides whether these writes are kept. Returning false,
			// whether on cancel or on an exception, undoes nothing that was already written here.
			bool result;
			try
			{
				if (aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					SqlColumn[] array = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = "UUID",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "GroupUUID",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "Tag",
							TableName = JW_SeniorTagAbstract.TableName
						}
					};
					string[] updateColumns = new string[]
					{
						"Tag",
						"operationTime"
					};
					ConcurrentDictionary<long, long> concurrentDictionary = new ConcurrentDictionary<long, long>();
					List<SqlWhere> list = new List<SqlWhere>();
					SqlWhere whereEqual = BSeniorTagAbstract.iDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID);
					list.Add(whereEqual);
					using (DbCommand selectCommand = BSeniorTagAbstract.iDal.GetSelectCommand(aConn, list, null, null, array))
					{
						using (DbCommand updateCommand = BSeniorTagAbstract.iDal.GetUpdateCommand(aConn, 0L, updateColumns))
						{
							using (DbCommand deleteCommand = BSeniorTagAbstract.iDal.GetDeleteCommand(aConn, 0L))
							{
								using (DbDataReader dbDataReader = BSeniorTagAbstract.iDal.ExecuteReader(selectCommand))
								{
									// When ExecuteReader returns null, no rows are processed and
									// the method still succeeds.
									if (dbDataReader != null)
									{
										while (dbDataReader.Read())
										{
											if (aComm.IsCancel)
											{
												// A cancel during the read returns at once. The
												// disposals still run, but rows handled before the
												// cancel stay written on aConn.
												return false;
											}
											MSeniorTagAbstract mseniorTagAbstract = new MSeniorTagAbstract();
											BSeniorTagAbstract.ReaderToModel(dbDataReader, mseniorTagAbstract, array);
											long guid = GuidFactory.GetGuid(aKey);
											// Each source row gets a fresh key from GuidFactory
											// for its re-added copy under
											// aNewPlanUUID/aNewGroupUUID. The grid index is told
											// about that new key, not the source UUID.
											DbCommand deleteReAddCommand = BSeniorTagAbstract.iDal.GetDeleteReAddCommand(aConn, mseniorTagAbstract.UUID, aNewPlanUUID, 0L, aNewGroupUUID, 0L, guid);
											BSeniorTagAbstract.iDal.ExecuteNonQuery(deleteReAddCommand);
											aGridAgent.Add(EDataType.SeniorTagAbstract, aNewGroupUUID, guid);
											// A source row already tagged Delete is physically
											// removed once its copy exists. Any other source row
											// stays and is reset to Normal, so it no longer shows
											// as a pending edit.
											if (mseniorTagAbstract.Tag == ETagType.Delete)
											{
												aGridAgent.Delete(EDataType.SeniorTagAbstract, mseniorTagAbstract.UUID);
												BSeniorTagAbstract.iDal.SetParameter(deleteCommand, "UUID", mseniorTagAbstract.UUID);
												BSeniorTagAbstract.iDal.ExecuteNonQuery(deleteCommand);
											}
											else
											{
												mseniorTagAbstract.Tag = ETagType.Default;
												mseniorTagAbstract.LastUpdateTime = DateTime.Now;
												BSeniorTagAbstract.iDal.SetParameter(updateCommand, "UUID", mseniorTagAbstract.UUID);
												BSeniorTagAbstract.iDal.SetParameter(updateCommand, mseniorTagAbstract, updateColumns);
												BSeniorTagAbstract.iDal.ExecuteNonQuery(updateCommand);
											}
											// This records the source row's group, which is always
											// aOldGroupUUID here, so the duplicate check runs over
											// the old group rather than aNewGroupUUID.
											concurrentDictionary[mseniorTagAbstract.GroupUUID] = mseniorTagAbstract.GroupUUID;
											aTreeStatus.Add(EDataType.SeniorTagAbstract, mseniorTagAbstract.GroupUUID);
										}
									}
								}
							}
						}
					}
					// The duplicate check runs only when IgnoreRepeatCheck is 0 and at least one
					// row was read. With an empty source group it is skipped.
					if (EditorConfig.IgnoreRepeatCheck == 0 && concurrentDictionary.Count > 0)
					{
						RepeatValid(aConn, concurrentDictionary.Keys.ToList<long>());
					}
					result = true;
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			return result;
		}

		
#if TAGABSTRACT_BASEUUID_POINTS // row paste over StartPoint/EndPoint/BaseUUID/Json columns, DBHelper.Trans/ConnReader, GetByUUIDPara/DeleteByUUID, ESqlChooseSign, EditorConfig.PreviewCommitCount, CommHelper, BMacroTag: no part holds them; nothing calls Paste
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
		{
			bool result;
			try
			{
				if (aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					// A copy within the same account key goes to BCopy, and a copy across account
					// keys goes to DifCopy. A cut always goes to BCut. Any other edit type
					// succeeds without doing anything.
					switch (aData.EditType)
					{
					case CopyCutPasteType.Copy:
						if (aData.Key.Key == aKey.Key)
						{
							result = BSeniorTagAbstract.BCopy(aComm, aKey, aNewGroupUUIDList, aData);
						}
						else
						{
							result = BSeniorTagAbstract.DifCopy(aComm, aKey, aNewGroupUUIDList, aData);
						}
						break;
					case CopyCutPasteType.Cut:
						result = BSeniorTagAbstract.BCut(aComm, aKey, aNewGroupUUIDList, aData);
						break;
					default:
						result = true;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			return result;
		}

		
		/// <summary>
		/// Moves the selected rows into each target group inside one writer transaction. Database
		/// changes, grid index changes and tree status changes are committed together only when
		/// nothing failed and nothing was cancelled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool BCut(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
		{
			DBHelper dbhelper = new DBHelper(aKey);
			dbhelper.BeginTransaction();
			GridIndexFactory gridIndexFactory = new GridIndexFactory(aKey);
			TreeEditStatusFactory treeEditStatusFactory = new TreeEditStatusFactory(aKey);
			bool result;
			try
			{
				if (aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					SqlColumn[] selectColumns = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = "UUID",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "StartPoint",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "EndPoint",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "GroupUUID",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "BaseUUID",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "Tag",
							TableName = JW_SeniorTagAbstract.TableName
						}
					};
					string[] updateColumns = new string[]
					{
						"GroupUUID",
						"Tag",
						"operationTime"
					};
					ConcurrentDictionary<long, long> concurrentDictionary = new ConcurrentDictionary<long, long>();
					// Progress counts every source row once per target group. For example, 100
					// selected rows pasted into 3 groups give a total of 300.
					int taskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
					int taskCurrentCount = 0;
					// This flag is shared by all workers and all target groups. The first worker
					// that throws clears it, which makes the others stop at their next check and
					// leads to a rollback.
					bool taskResult = true;
					foreach (long current in aNewGroupUUIDList)
					{
						if (!taskResult || aComm.IsCancel)
						{
							break;
						}
						JW_Group parentGroup = BGroup.GetByIndex(dbhelper.Conn, current, new SqlColumn[0]);
						// The selection is cut into chunks of TaskCount for the parallel workers,
						// with at most 8 running at once. Each worker cuts its chunk again into
						// PreviewCommitCount batches for reading and writing.
						IEnumerable<List<long>> splitIndexs = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);
						ParallelOptions parallelOptions = new ParallelOptions
						{
							MaxDegreeOfParallelism = 8
						};
						Action<List<long>> action = delegate(List<long> ib)
						{
							if (!taskResult)
							{
								return;
							}
							// Each worker builds its own update command, so parameter values are
							// never shared between threads. The command is bound to the one shared
							// transaction so its writes roll back with the rest.
							DbCommand updateCommand = BSeniorTagAbstract.iDal.GetUpdateCommand(dbhelper.Conn, 0L, updateColumns);
							try
							{
								IEnumerable<List<long>> enumerable = TaskSplitHelper<long>.SplitCollectionsByPer(ib, EditorConfig.PreviewCommitCount);
								updateCommand.Transaction = dbhelper.Trans;
								foreach (List<long> current2 in enumerable)
								{
									List<long> rawUUIDList = current2 ?? new List<long>();
									List<MSeniorTagAbstract> list2 = BSeniorTagAbstract.GetByUUIDPara<MSeniorTagAbstract>(aComm.IsCancel, dbhelper.ConnReader, rawUUIDList, ESqlChooseSign.All);
									ConcurrentDictionary<long, List<MSeniorTagAbstract>> dictionary = new ConcurrentDictionary<long, List<MSeniorTagAbstract>>();
									foreach (MSeniorTagAbstract current3 in list2)
									{
										if (!taskResult)
										{
											break;
										}
										current3.LastUpdateTime = DateTime.Now;
										if (!dictionary.ContainsKey(current3.GroupUUID))
										{
											dictionary[current3.GroupUUID] = new List<MSeniorTagAbstract>();
										}
										// The row is filed under its group before GroupUUID is
										// overwritten below. The grid update therefore receives
										// rows grouped by the group they came from.
										List<MSeniorTagAbstract> source = dictionary[current3.GroupUUID];
										source.Add(current3);
										dictionary[current3.GroupUUID] = source;
										// The move itself is only the new GroupUUID plus Tag and
										// operationTime written back. The row keeps its UUID, so
										// no new key is created for a cut.
										current3.GroupUUID = parentGroup.UUID;
										// Target groups are collected for the duplicate check and
										// marked as edited in the tree.
										concurrentDictionary[current3.GroupUUID] = current3.GroupUUID;
										treeEditStatusFactory.Add(EDataType.SeniorTagAbstract, current3.GroupUUID);
										BSeniorTagAbstract.iDal.SetParameter(updateCommand, "UUID", current3.UUID);
										BSeniorTagAbstract.iDal.SetParameter(updateCommand, current3, updateColumns);
										BSeniorTagAbstract.iDal.ExecuteNonQuery(updateCommand);
									}
									foreach (List<MSeniorTagAbstract> current4 in dictionary.Values)
									{
										gridIndexFactory.Update(EDataType.SeniorTagAbstract, parentGroup.UUID, current4);
										Interlocked.Add(ref taskCurrentCount, current4.Count);
										// Reading the counter through CompareExchange gets the
										// value other workers have added so far, so the progress
										// shown is the shared total and not this worker's own
										// share.
										CommHelper.UpdateProgress(aComm, Interlocked.CompareExchange(ref taskCurrentCount, 0, 0), taskTotalCount, false);
									}
								}
							}
							catch (Exception ex)
							{
								App.Logging.LogContext.GetLogger().Print.Error(ex);
								taskResult = false;
							}
						};
						Parallel.ForEach(splitIndexs, parallelOptions, action);
					}
					// The duplicate check runs inside the still-open transaction, before the
					// decision to commit or roll back.
					if (EditorConfig.IgnoreRepeatCheck == 0 && concurrentDictionary.Count > 0)
					{
						RepeatValid(dbhelper.Conn, concurrentDictionary.Keys.ToList<long>());
					}
					if (aComm.IsCancel || !taskResult)
					{
						dbhelper.Rollback();
						result = false;
					}
					else
					{
						// The database commits first. The grid and tree factories commit only
						// after that, so they never publish changes for a transaction that was
						// rolled back.
						dbhelper.Commit();
						gridIndexFactory.Commit();
						treeEditStatusFactory.Commit();
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				dbhelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			finally
			{
				// The writer is released on every path, including cancel and exceptions.
				dbhelper.ReleaseWriter();
			}
			return result;
		}

		
		/// <summary>
		/// Copies the selected rows into each target group of the same account as new rows. The
		/// commit and rollback rules are the same as for the cut.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool BCopy(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
		{
			DBHelper dbhelper = new DBHelper(aKey);
			dbhelper.BeginTransaction();
			GridIndexFactory gridIndexFactory = new GridIndexFactory(aKey);
			TreeEditStatusFactory treeEditStatusFactory = new TreeEditStatusFactory(aKey);
			bool result;
			try
			{
				if (aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					SqlColumn[] selectColumns = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = "UUID",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "Tag",
							TableName = JW_SeniorTagAbstract.TableName
						}
					};
					ConcurrentDictionary<long, long> concurrentDictionary = new ConcurrentDictionary<long, long>();
					int taskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
					int taskCurrentCount = 0;
					bool taskResult = true;
					foreach (long current in aNewGroupUUIDList)
					{
						if (!taskResult || aComm.IsCancel)
						{
							break;
						}
						JW_Group parentGroup = BGroup.GetByIndex(dbhelper.Conn, current, new SqlColumn[0]);
						IEnumerable<List<long>> splitIndexs = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);
						ParallelOptions parallelOptions = new ParallelOptions
						{
							MaxDegreeOfParallelism = 8
						};
						Action<List<long>> action = delegate(List<long> ib)
						{
							if (!taskResult)
							{
								return;
							}
							try
							{
								IEnumerable<List<long>> enumerable = TaskSplitHelper<long>.SplitCollectionsByPer(ib, EditorConfig.PreviewCommitCount);
								foreach (List<long> current2 in enumerable)
								{
									List<long> rawUUIDList = current2 ?? new List<long>();
									List<MSeniorTagAbstract> list2 = BSeniorTagAbstract.GetByUUIDPara<MSeniorTagAbstract>(aComm.IsCancel, dbhelper.ConnReader, rawUUIDList, ESqlChooseSign.All);
									List<MSeniorTagAbstract> list3 = new List<MSeniorTagAbstract>();
									foreach (MSeniorTagAbstract current3 in list2)
									{
										if (!taskResult)
										{
											break;
										}
										// A source row tagged Delete is not copied. It is removed
										// from the database and from the grid index, and this
										// removal is part of the same transaction.
										if (current3.Tag == ETagType.Delete)
										{
											gridIndexFactory.Delete(EDataType.SeniorTagAbstract, current3.UUID);
											BSeniorTagAbstract.DeleteByUUID(aComm.IsCancel, dbhelper.Conn, current3.UUID, ESqlChooseSign.All);
										}
										else
										{
											MSeniorTagAbstract mseniorTagAbstract = new MSeniorTagAbstract();
											// The copy gets a new key and the tag New. Points,
											// BaseUUID and Json are carried over unchanged.
											mseniorTagAbstract.UUID = GuidFactory.GetGuid(aKey);
											mseniorTagAbstract.StartPoint = current3.StartPoint;
											mseniorTagAbstract.EndPoint = current3.EndPoint;
											mseniorTagAbstract.BaseUUID = current3.BaseUUID;
											mseniorTagAbstract.Json = current3.Json;
											mseniorTagAbstract.GroupUUID = parentGroup.UUID;
											mseniorTagAbstract.Tag = ETagType.Add;
											mseniorTagAbstract.LastUpdateTime = DateTime.Now;
											list3.Add(mseniorTagAbstract);
										}
									}
									IEnumerable<List<MSeniorTagAbstract>> enumerable2 = TaskSplitHelper<MSeniorTagAbstract>.SplitCollectionsByPer(list3, EditorConfig.PreviewCommitCount);
									foreach (List<MSeniorTagAbstract> current4 in enumerable2)
									{
										BSeniorTagAbstract.TableHandle.InsertBeans(dbhelper.Conn, dbhelper.Trans, current4);
										// Every row in a batch has GroupUUID set to
										// parentGroup.UUID, so the last row's group applies to the
										// whole batch.
										gridIndexFactory.Add(EDataType.SeniorTagAbstract, current4.Last<MSeniorTagAbstract>().GroupUUID, current4);
									}
									treeEditStatusFactory.Add(EDataType.SeniorTagAbstract, parentGroup.UUID);
									concurrentDictionary[parentGroup.UUID] = parentGroup.UUID;
									// Progress advances by the rows read, including those tagged
									// Delete that were removed instead of copied, so the count can
									// still reach the total.
									Interlocked.Add(ref taskCurrentCount, list2.Count);
									CommHelper.UpdateProgress(aComm, Interlocked.CompareExchange(ref taskCurrentCount, 0, 0), taskTotalCount, false);
								}
							}
							catch (Exception ex)
							{
								App.Logging.LogContext.GetLogger().Print.Error(ex);
								taskResult = false;
							}
						};
						Parallel.ForEach(splitIndexs, parallelOptions, action);
					}
					if (EditorConfig.IgnoreRepeatCheck == 0 && concurrentDictionary.Count > 0)
					{
						RepeatValid(dbhelper.Conn, concurrentDictionary.Keys.ToList<long>());
					}
					if (aComm.IsCancel || !taskResult)
					{
						dbhelper.Rollback();
						result = false;
					}
					else
					{
						dbhelper.Commit();
						gridIndexFactory.Commit();
						treeEditStatusFactory.Commit();
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				dbhelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			finally
			{
				dbhelper.ReleaseWriter();
			}
			return result;
		}

		
		/// <summary>
		/// Copies rows from another account's database into this one. Rows are read through the
		/// source key's reader connection, and all writes go through the target key's transaction
		/// only.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool DifCopy(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
		{
			DBHelper dbhelper = new DBHelper(aData.Key);
			DBHelper dbhelper2 = new DBHelper(aKey);
			dbhelper2.BeginTransaction();
			GridIndexFactory gridIndexFactory = new GridIndexFactory(aKey);
			TreeEditStatusFactory treeEditStatusFactory = new TreeEditStatusFactory(aKey);
			bool result;
			try
			{
				if (aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					List<string> validColumns = new List<string>
					{
						"StartPoint",
						"EndPoint",
						"Json"
					};
					// The target-update parameter is built from the target account key.
					string para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
					ConcurrentDictionary<long, long> concurrentDictionary = new ConcurrentDictionary<long, long>();
					int taskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
					int taskCurrentCount = 0;
					bool taskResult = true;
					foreach (long current in aNewGroupUUIDList)
					{
						if (!taskResult || aComm.IsCancel)
						{
							break;
						}
						JW_Group parentGroup = BGroup.GetByIndex(dbhelper2.Conn, current, new SqlColumn[0]);
						IEnumerable<List<long>> splitIndexs = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);
						ParallelOptions parallelOptions = new ParallelOptions
						{
							MaxDegreeOfParallelism = 8
						};
						Action<List<long>> action = delegate(List<long> ib)
						{
							if (!taskResult)
							{
								return;
							}
							try
							{
								IEnumerable<List<long>> enumerable = TaskSplitHelper<long>.SplitCollectionsByPer(ib, EditorConfig.PreviewCommitCount);
								foreach (List<long> current2 in enumerable)
								{
									List<long> rawUUIDList = current2 ?? new List<long>();
									List<MSeniorTagAbstract> source = BSeniorTagAbstract.GetByUUIDPara<MSeniorTagAbstract>(aComm.IsCancel, dbhelper.ConnReader, rawUUIDList, ESqlChooseSign.All);
									List<long> uuidList = (from t in source
									select t.UUID).ToList<long>();
									// BaseUUIDs are looked up against the target database so that
									// the assembled rows refer to entries that exist in this
									// account.
									List<long> baseUUIDList = BMacroTag.GetBaseUUIDList(uuidList, ESqlConnectionSign.And, dbhelper2.Conn);
									List<MSeniorTagAbstract> list2 = BSeniorTagAbstract.AssemblerNewMSenior(aComm, baseUUIDList, source);
									if (aComm.IsCancel || !taskResult)
									{
										break;
									}
									List<MSeniorTagAbstract> list3 = new List<MSeniorTagAbstract>();
									foreach (MSeniorTagAbstract current3 in list2)
									{
										if (!taskResult || aComm.IsCancel)
										{
											break;
										}
										current3.GroupUUID = parentGroup.UUID;
										// The assembled rows are reused as they are, each getting
										// the target group, a new key from the target account and
										// the tag New.
										current3.UUID = GuidFactory.GetGuid(aKey);
										current3.Tag = ETagType.Add;
										current3.LastUpdateTime = DateTime.Now;
										list3.Add(current3);
									}
									IEnumerable<List<MSeniorTagAbstract>> enumerable2 = TaskSplitHelper<MSeniorTagAbstract>.SplitCollectionsByPer(list3, EditorConfig.PreviewCommitCount);
									foreach (List<MSeniorTagAbstract> current4 in enumerable2)
									{
										BSeniorTagAbstract.TableHandle.InsertBeans(dbhelper2.Conn, dbhelper2.Trans, current4);
										// A new command is built for each batch and attached to
										// the target transaction. Only StartPoint, EndPoint and
										// Json are written through it.
										DbCommand targetUpdateCommand = BSeniorTagAbstract.iDal.GetTargetUpdateCommand(dbhelper2.Conn, 0L, validColumns, para);
										targetUpdateCommand.Transaction = dbhelper2.Trans;
										foreach (MSeniorTagAbstract current5 in current4)
										{
											BSeniorTagAbstract.iDal.SetParameter(targetUpdateCommand, "UUID", current5.UUID);
											BSeniorTagAbstract.iDal.SetParameter(targetUpdateCommand, current5, validColumns);
											BSeniorTagAbstract.iDal.ExecuteNonQuery(targetUpdateCommand);
										}
										gridIndexFactory.Add(EDataType.SeniorTagAbstract, current4.Last<MSeniorTagAbstract>().GroupUUID, current4);
									}
									Interlocked.Add(ref taskCurrentCount, list2.Count);
									CommHelper.UpdateProgress(aComm, Interlocked.CompareExchange(ref taskCurrentCount, 0, 0), taskTotalCount, false);
								}
							}
							catch (Exception ex)
							{
								App.Logging.LogContext.GetLogger().Print.Error(ex);
								taskResult = false;
							}
						};
						Parallel.ForEach(splitIndexs, parallelOptions, action);
						// Tree status and the duplicate-check set are updated once per target
						// group, after all its workers finish.
						treeEditStatusFactory.Add(EDataType.SeniorTagAbstract, parentGroup.UUID);
						concurrentDictionary[parentGroup.UUID] = parentGroup.UUID;
					}
					if (EditorConfig.IgnoreRepeatCheck == 0 && concurrentDictionary.Count > 0)
					{
						RepeatValid(dbhelper2.Conn, concurrentDictionary.Keys.ToList<long>());
					}
					if (aComm.IsCancel || !taskResult)
					{
						dbhelper2.Rollback();
						result = false;
					}
					else
					{
						dbhelper2.Commit();
						gridIndexFactory.Commit();
						treeEditStatusFactory.Commit();
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				dbhelper2.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			finally
			{
				// Only the target writer is released, because the source helper never opens a
				// transaction.
				dbhelper2.ReleaseWriter();
			}
			return result;
		}
#endif

		
		/// <summary>
		/// Dispatches by edit type to the overloads that work on the caller's connection and
		/// factories. Any other edit type succeeds without doing anything.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
		{
			bool result;
			try
			{
				if (aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					switch (aEditType)
					{
					case CopyCutPasteType.Copy:
						result = BSeniorTagAbstract.ParentPaste_Copy_SameKey(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
						break;
					case CopyCutPasteType.Cut:
						result = BSeniorTagAbstract.BCut(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
						break;
					default:
						result = true;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			return result;
		}

		
		/// <summary>
		/// Copies every row of aOldGroupUUID into the new group with GetCopyCommand and a fresh
		/// key. Each source row is then deleted if it is tagged Delete, or otherwise reset to
		/// Normal. Nothing is committed here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool BCut(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
		{
			bool result;
			try
			{
				if (aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					SqlColumn[] array = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = "UUID",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "StartPoint",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "EndPoint",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "GroupUUID",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "BaseUUID",
							TableName = JW_SeniorTagAbstract.TableName
						},
						new SqlColumn
						{
							ColumnName = "Tag",
							TableName = JW_SeniorTagAbstract.TableName
						}
					};
					string[] updateColumns = new string[]
					{
						"Tag",
						"operationTime"
					};
					ConcurrentDictionary<long, long> concurrentDictionary = new ConcurrentDictionary<long, long>();
					List<SqlWhere> list = new List<SqlWhere>();
					SqlWhere whereEqual = BSeniorTagAbstract.iDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID);
					list.Add(whereEqual);
					using (DbCommand selectCommand = BSeniorTagAbstract.iDal.GetSelectCommand(aConn, list, null, null, array))
					{
						using (DbCommand updateCommand = BSeniorTagAbstract.iDal.GetUpdateCommand(aConn, 0L, updateColumns))
						{
							using (DbCommand deleteCommand = BSeniorTagAbstract.iDal.GetDeleteCommand(aConn, 0L))
							{
								using (DbDataReader dbDataReader = BSeniorTagAbstract.iDal.ExecuteReader(selectCommand))
								{
									if (dbDataReader != null)
									{
										while (dbDataReader.Read())
										{
											if (aComm.IsCancel)
											{
												return false;
											}
											MSeniorTagAbstract mseniorTagAbstract = new MSeniorTagAbstract();
											BSeniorTagAbstract.ReaderToModel(dbDataReader, mseniorTagAbstract, array);
											long guid = GuidFactory.GetGuid(aKey);
											DbCommand copyCommand = BSeniorTagAbstract.iDal.GetCopyCommand(aConn, mseniorTagAbstract.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, guid);
											BSeniorTagAbstract.iDal.ExecuteNonQuery(copyCommand);
											aGridAgent.Add(EDataType.SeniorTagAbstract, aNewGroupUUID, guid);
											aTreeStatus.Add(EDataType.SeniorTagAbstract, aNewGroupUUID);
											// Both the new group and the old group are recorded,
											// so the duplicate check covers the two sides.
											concurrentDictionary[aNewGroupUUID] = aNewGroupUUID;
											if (mseniorTagAbstract.Tag == ETagType.Delete)
											{
												aGridAgent.Delete(EDataType.SeniorTagAbstract, mseniorTagAbstract.UUID);
												BSeniorTagAbstract.iDal.SetParameter(deleteCommand, "UUID", mseniorTagAbstract.UUID);
												BSeniorTagAbstract.iDal.ExecuteNonQuery(deleteCommand);
											}
											else
											{
												mseniorTagAbstract.Tag = ETagType.Default;
												mseniorTagAbstract.LastUpdateTime = DateTime.Now;
												BSeniorTagAbstract.iDal.SetParameter(updateCommand, "UUID", mseniorTagAbstract.UUID);
												BSeniorTagAbstract.iDal.SetParameter(updateCommand, mseniorTagAbstract, updateColumns);
												BSeniorTagAbstract.iDal.ExecuteNonQuery(updateCommand);
											}
											aTreeStatus.Add(EDataType.SeniorTagAbstract, mseniorTagAbstract.GroupUUID);
											concurrentDictionary[mseniorTagAbstract.GroupUUID] = mseniorTagAbstract.GroupUUID;
										}
									}
								}
							}
						}
					}
					// A cancel after the read loop skips the duplicate check and reports failure.
					if (aComm.IsCancel)
					{
						return false;
					}
					if (EditorConfig.IgnoreRepeatCheck == 0 && concurrentDictionary.Count > 0)
					{
						RepeatValid(aConn, concurrentDictionary.Keys.ToList<long>());
					}
					result = true;
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			return result;
		}
	}
}
