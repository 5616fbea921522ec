/*
 * Pastes guide records that were copied or cut into other groups, either within one database key
 * or from a source key into a target key. The two task entry points open a writer transaction on
 * the target and fan each target group's work out over Parallel.ForEach with at most eight
 * workers. They then either commit the database, grid index and tree status together, or roll the
 * database back. ParentPaste and ParentPaste_Copy_DiffKey instead work on a connection or
 * factories that the caller supplies, and leave committing to the caller. Every path checks
 * aComm.IsCancel, logs exceptions and returns false instead of throwing, and the touched groups
 * are passed to RepeatValid unless EditorConfig.IgnoreRepeatCheck is nonzero.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
	public partial class BGuides
	{
		/// <summary>
		/// Pastes the guides listed in aModel.Indexs into every group in aTargetGroups within the
		/// single key aKey. One CopyGuidesContext is shared across all groups and parallel chunks,
		/// so they work through one DBHelper transaction and one pair of factories. Returns true
		/// only when _TaskResult is still true and the command was not cancelled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool PasteGuidesInTask(TaskCommand aComm, DBKey aKey, List<long> aTargetGroups, CopyCutPasteModel aModel)
		{
			BGuides.CopyGuidesContext context = new BGuides.CopyGuidesContext();
			context.aComm = aComm;
			context.aKey = aKey;
			context._DBHelper = new DBHelper(context.aKey);
			// The transaction is opened before the try. Once the try is entered, the finally's
			// ReleaseWriter runs on every exit, including the early cancel return just below.
			context._DBHelper.BeginTransaction();
			context._GridAgent = new GridIndexFactory(context.aKey);
			context._TreeStatus = new TreeEditStatusFactory(context.aKey);
			bool result;
			try
			{
				// A cancel seen here returns false before any group is touched.
				if (context.aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					// This column list is placed on the context for the per-chunk workers, and it
					// names only UUID and PUUID.
					context._SelectColumns = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = "UUID",
							TableName = JW_Guides.TableName
						},
						new SqlColumn
						{
							ColumnName = "PUUID",
							TableName = JW_Guides.TableName
						}
					};
					// The keys of this dictionary feed the RepeatValid check after the loop. A
					// ConcurrentDictionary tolerates writes from the parallel chunks that share
					// this context.
					context._ParentDic = new ConcurrentDictionary<long, long>();
					// This is the progress denominator, one unit per source guide per target
					// group; for example, 120 indexes pasted into 3 groups give 360.
					context._TaskTotalCount = aModel.Indexs.Count * aTargetGroups.Count;
					context._TaskCurrentCount = 0;
					context._TaskResult = true;
					// Groups are handled one after another, and parallelism exists only among the
					// chunks of a single group.
					foreach (long aOldGroupUUID in aTargetGroups)
					{
						// A fresh scope for each group carries that group's parent record while
						// pointing back to the shared context.
						BGuides.CopyGuidesScope scope = new BGuides.CopyGuidesScope();
						scope.CopyContext = context;
						// This is checked before each group, so a failure or cancel raised by one
						// group's workers stops later groups from starting.
						if (!context._TaskResult || context.aComm.IsCancel)
						{
							break;
						}
						scope._ParentGroup = BGroup.GetByIndex(context._DBHelper.Conn, aOldGroupUUID, new SqlColumn[0]);
						ParallelOptions options = new ParallelOptions
						{
							MaxDegreeOfParallelism = 8
						};
						// Splits aModel.Indexs into lists according to EditorConfig.TaskCount and
						// runs scope.CopyGuides on up to eight lists at once. ForEach returns only
						// after every list finishes, so the work of two groups never overlaps.
						Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount), options, new Action<List<long>>(scope.CopyGuides));
					}
					// The check is skipped when IgnoreRepeatCheck is nonzero or when no group key
					// was recorded.
					if (EditorConfig.IgnoreRepeatCheck == 0 && context._ParentDic.Count > 0)
					{
						BGuides.RepeatValid(context._DBHelper.Conn, context._ParentDic.Keys.ToList<long>());
					}
					// The database, grid index and tree status are committed only together. On
					// failure only the database is rolled back, and the two factories are simply
					// left uncommitted.
					if (!context.aComm.IsCancel && context._TaskResult)
					{
						context._DBHelper.Commit();
						context._GridAgent.Commit();
						context._TreeStatus.Commit();
						result = true;
					}
					else
					{
						context._DBHelper.Rollback();
						result = false;
					}
				}
			}
			catch (Exception exception)
			{
				// Any exception rolls back and reports false, including one thrown inside a
				// worker, which Parallel.ForEach rethrows as an AggregateException.
				context._DBHelper.Rollback();
				LogContext.GetLogger().Print.Error(exception);
				result = false;
			}
			finally
			{
				context._DBHelper.ReleaseWriter();
			}
			return result;
		}

		/// <summary>
		/// Cross-key variant that takes guides from the source key aModel.Key and writes them into
		/// groups of aKey, with a transaction opened only on the target helper. The tree status
		/// factory stays local to this method and is marked here once per group, rather than being
		/// placed on the context.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool PasteGuidesBetweenKeys(TaskCommand aComm, DBKey aKey, List<long> aTargetGroups, CopyCutPasteModel aModel)
		{
			BGuides.CrossKeyPasteContext context = new BGuides.CrossKeyPasteContext();
			context.aComm = aComm;
			context.aKey = aKey;
			context._SourceDBHelper = new DBHelper(aModel.Key);
			context._TargetDBHelper = new DBHelper(context.aKey);
			context._TargetDBHelper.BeginTransaction();
			context._GridAgent = new GridIndexFactory(context.aKey);
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(context.aKey);
			// Two tracking parameters are built from the same format with the target key and the
			// arguments 1 and 2, and are stored on the context for the workers.
			context._PCPara = string.Format(DafaultValueConfig.DefaultXLPara, context.aKey.Key, 1);
			context._MPara = string.Format(DafaultValueConfig.DefaultXLPara, context.aKey.Key, 2);
			// These column names go to the workers through the context. ParentPaste_Copy_DiffKey
			// builds the same list and hands it to UpdateTrackPara.
			context._ValidColumns = new List<string>
			{
				"UUID",
				"LocalStatus",
				"Version",
				"Tag",
				"GroupUUID",
				"PlanUUID",
				"CreateUser",
				"CreateTime",
				"LastUpdateTime",
				"LastUpdateUser",
				"GroupID",
				"PlanID",
				"CreateUserUUID",
				"LastUpdateUserUUID",
				"CreateSource",
				"LastUpdateSource",
				"NewPCStatus",
				"NewMStatus",
				"FeatClass",
				"PlanUUIDVersion",
				"Z",
				"CZ",
				"PZ",
				"X",
				"CX",
				"PX",
				"Y",
				"CY",
				"PY",
				"Other"
			};
			bool result;
			try
			{
				if (context.aComm.IsCancel)
				{
					result = false;
				}
				else
				{
					// Unlike in PasteGuidesInTask, this dictionary is local. Below, it receives
					// each parent group UUID after that group's chunks have finished.
					ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
					context._TaskTotalCount = aModel.Indexs.Count * aTargetGroups.Count;
					context._TaskCurrentCount = 0;
					context._TaskResult = true;
					foreach (long aOldGroupUUID in aTargetGroups)
					{
						BGuides.CrossKeyGroupStep step = new BGuides.CrossKeyGroupStep();
						step.ImportContext = context;
						if (!context._TaskResult || context.aComm.IsCancel)
						{
							break;
						}
						// The group row is read from the target connection, because the paste
						// destination lives under aKey.
						step._ParentGroup = BGroup.GetByIndex(context._TargetDBHelper.Conn, aOldGroupUUID, new SqlColumn[0]);
						ParallelOptions options = new ParallelOptions
						{
							MaxDegreeOfParallelism = 8
						};
						Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount), options, new Action<List<long>>(step.ImportGuides));
						// The group is marked only after Parallel.ForEach returns. This way each
						// group gets one tree status mark and one repeat-check key, however many
						// chunks wrote into it.
						_TreeStatus.Add(EDataType.Guides, step._ParentGroup.UUID);
						_ParentDic[step._ParentGroup.UUID] = step._ParentGroup.UUID;
					}
					if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
					{
						BGuides.RepeatValid(context._TargetDBHelper.Conn, _ParentDic.Keys.ToList<long>());
					}
					if (!context.aComm.IsCancel && context._TaskResult)
					{
						context._TargetDBHelper.Commit();
						context._GridAgent.Commit();
						_TreeStatus.Commit();
						result = true;
					}
					else
					{
						context._TargetDBHelper.Rollback();
						result = false;
					}
				}
			}
			catch (Exception exception)
			{
				// Only the target connection is rolled back, because no transaction was opened on
				// the source helper.
				context._TargetDBHelper.Rollback();
				LogContext.GetLogger().Print.Error(exception);
				result = false;
			}
			finally
			{
				context._TargetDBHelper.ReleaseWriter();
			}
			return result;
		}

		/// <summary>
		/// Dispatches the paste of one parent's guides onto a new plan and group according to the
		/// edit type. Copy and Cut go to their helpers, and any other type does nothing and returns
		/// true. It runs on the caller's connection and factories, so committing or rolling back is
		/// left to the caller.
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
						result = BGuides.CopyGuides(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
						break;
					case CopyCutPasteType.Cut:
						result = BGuides.CutGuides(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
						break;
					default:
						result = true;
						break;
					}
				}
			}
			catch (Exception exception)
			{
				LogContext.GetLogger().Print.Error(exception);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Moves the guides whose PUUID equals aOldGroupUUID. Each one is copied under a new UUID
		/// into the new plan and group, and then the original is retired: a row already tagged
		/// Delete is deleted outright, and any other row is tagged Delete. Both the new group and
		/// each original GroupUUID are queued for the repeat check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool CutGuides(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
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
					SqlColumn[] _SelectColumns = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = "UUID",
							TableName = JW_Guides.TableName
						},
						new SqlColumn
						{
							ColumnName = "LineType",
							TableName = JW_Guides.TableName
						},
						new SqlColumn
						{
							ColumnName = "Tag",
							TableName = JW_Guides.TableName
						},
						new SqlColumn
						{
							ColumnName = "PlanUUID",
							TableName = JW_Guides.TableName
						},
						new SqlColumn
						{
							ColumnName = "GroupUUID",
							TableName = JW_Guides.TableName
						},
						new SqlColumn
						{
							ColumnName = "PUUID",
							TableName = JW_Guides.TableName
						}
					};
					// These columns are given both to the update command and to the SetParameter
					// call that binds each row's model values.
					string[] _DefaultColumns = new string[]
					{
						"PUUID",
						"GroupUUID"
					};
					ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
					List<SqlWhere> _Wheres = new List<SqlWhere>();
					SqlWhere item = guideDal.GetWhereEqual(ESqlConnectionSign.And, "PUUID", aOldGroupUUID);
					_Wheres.Add(item);
					// The update and delete commands are built once with 0L and rebound to each
					// row's UUID through SetParameter, so no new command is created per guide.
					using (DbCommand _SelectCommand = guideDal.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
					{
						using (DbCommand _UpdateCommand = guideDal.GetUpdateCommand(aConn, 0L, _DefaultColumns))
						{
							using (DbCommand _DeleteCommand = guideDal.GetDeleteCommand(aConn, 0L))
							{
								using (DbDataReader _Reader = guideDal.ExecuteReader(_SelectCommand))
								{
									// A null reader is treated as having no rows, and the method
									// still reports success.
									if (_Reader != null)
									{
										while (_Reader.Read())
										{
											if (aComm.IsCancel)
											{
												// Returning here disposes the reader and the
												// commands through the using blocks, but skips
												// RepeatValid. Rows already written stay on aConn
												// for the caller to handle.
												return false;
											}
											MGuides _Guide = new MGuides();
											BGuides.ReaderToModel(_Reader, _Guide, _SelectColumns);
											// The copy command is given the source UUID, the new
											// plan and group ids and this newly generated UUID.
											// The grid index then registers the new UUID under
											// aNewGroupUUID.
											long uuid = GuidFactory.GetGuid(aKey);
											DbCommand _CopyCommand = guideDal.GetCopyCommand(aConn, _Guide.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, uuid);
											guideDal.ExecuteNonQuery(_CopyCommand);
											aGridAgent.Add(EDataType.Guides, aNewGroupUUID, uuid);
											aTreeStatus.Add(EDataType.Guides, aNewGroupUUID);
											_ParentDic[aNewGroupUUID] = aNewGroupUUID;
											// When the original is already tagged Delete, it is
											// dropped from the grid index and removed with the
											// prepared delete command.
											if (_Guide.Tag == ETagType.Delete)
											{
												aGridAgent.Delete(EDataType.Guides, _Guide.UUID);
												guideDal.SetParameter(_DeleteCommand, "UUID", _Guide.UUID);
												guideDal.ExecuteNonQuery(_DeleteCommand);
											}
											else
											{
												// Otherwise the original row is kept, its model is
												// tagged Delete with a fresh LastUpdateTime, and the
												// prepared update runs for its UUID with the
												// _DefaultColumns values.
												_Guide.Tag = ETagType.Delete;
												_Guide.LastUpdateTime = DateTime.Now;
												guideDal.SetParameter(_UpdateCommand, "UUID", _Guide.UUID);
												guideDal.SetParameter(_UpdateCommand, _Guide, _DefaultColumns);
												guideDal.ExecuteNonQuery(_UpdateCommand);
											}
											// The source group has changed as well, so it also
											// gets a tree status mark and a repeat check. For
											// example, cutting from group 7 into group 9 leaves
											// the keys 9 and 7 in _ParentDic.
											aTreeStatus.Add(EDataType.Guides, _Guide.GroupUUID);
											_ParentDic[_Guide.GroupUUID] = _Guide.GroupUUID;
										}
									}
								}
							}
						}
					}
					// A cancel noticed after the loop still reports false and skips the repeat
					// check.
					if (aComm.IsCancel)
					{
						result = false;
					}
					else
					{
						if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
						{
							BGuides.RepeatValid(aConn, _ParentDic.Keys.ToList<long>());
						}
						result = true;
					}
				}
			}
			catch (Exception exception)
			{
				LogContext.GetLogger().Print.Error(exception);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Same-key copy, which works like CutGuides except that only UUID is read and the
		/// originals are left untouched. As a result, only aNewGroupUUID ends up in _ParentDic,
		/// stored once however many rows are copied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool CopyGuides(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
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
					SqlColumn[] _SelectColumns = new SqlColumn[]
					{
						new SqlColumn
						{
							ColumnName = "UUID",
							TableName = JW_Guides.TableName
						}
					};
					ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
					List<SqlWhere> _Wheres = new List<SqlWhere>();
					SqlWhere item = guideDal.GetWhereEqual(ESqlConnectionSign.And, "PUUID", aOldGroupUUID);
					_Wheres.Add(item);
					using (DbCommand _SelectCommand = guideDal.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
					{
						using (DbDataReader _Reader = guideDal.ExecuteReader(_SelectCommand))
						{
							if (_Reader != null)
							{
								while (_Reader.Read())
								{
									if (aComm.IsCancel)
									{
										return false;
									}
									MGuides _Guide = new MGuides();
									BGuides.ReaderToModel(_Reader, _Guide, _SelectColumns);
									long uuid = GuidFactory.GetGuid(aKey);
									DbCommand _CopyCommand = guideDal.GetCopyCommand(aConn, _Guide.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, uuid);
									guideDal.ExecuteNonQuery(_CopyCommand);
									aGridAgent.Add(EDataType.Guides, aNewGroupUUID, uuid);
									aTreeStatus.Add(EDataType.Guides, aNewGroupUUID);
									_ParentDic[aNewGroupUUID] = aNewGroupUUID;
								}
							}
						}
					}
					if (aComm.IsCancel)
					{
						result = false;
					}
					else
					{
						if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
						{
							BGuides.RepeatValid(aConn, _ParentDic.Keys.ToList<long>());
						}
						result = true;
					}
				}
			}
			catch (Exception exception)
			{
				LogContext.GetLogger().Print.Error(exception);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Copies guides between two database keys by reading rows by GroupUUID from aSourceKey and
		/// inserting rebuilt models into aTargetKey. It uses the factories supplied by the caller
		/// and opens no transaction of its own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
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
					string PCPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 1);
					string MPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 2);
					List<string> _ValidColumns = new List<string>
					{
						"UUID",
						"LocalStatus",
						"Version",
						"Tag",
						"GroupUUID",
						"PlanUUID",
						"CreateUser",
						"CreateTime",
						"LastUpdateTime",
						"LastUpdateUser",
						"GroupID",
						"PlanID",
						"CreateUserUUID",
						"LastUpdateUserUUID",
						"CreateSource",
						"LastUpdateSource",
						"NewPCStatus",
						"NewMStatus",
						"FeatClass",
						"PlanUUIDVersion",
						"Z",
						"CZ",
						"PZ",
						"X",
						"CX",
						"PX",
						"Y",
						"CY",
						"PY",
						"Other"
					};
					DBHelper _SourceDBHelper = new DBHelper(aSourceKey);
					DBHelper _TargetDBHelper = new DBHelper(aTargetKey);
					ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
					// A single insert command on the target connection is rebound with each
					// model's values.
					DbCommand _InsertCommand = guideDal.GetInsertCommand(_TargetDBHelper.Conn);
					List<SqlWhere> _Wheres = new List<SqlWhere>();
					// Rows are matched on GroupUUID here, whereas the same-key copy and cut match
					// on PUUID.
					SqlWhere item = guideDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID);
					_Wheres.Add(item);
					// No columns are named here, unlike the same-key paths, which list only the
					// columns they need.
					using (DbCommand _SelectCommand = guideDal.GetSelectCommand(_SourceDBHelper.Conn, _Wheres, null, null, new SqlColumn[0]))
					{
						using (DbDataReader _Reader = guideDal.ExecuteReader(_SelectCommand))
						{
							if (_Reader != null)
							{
								while (_Reader.Read())
								{
									if (aComm.IsCancel)
									{
										return false;
									}
									MGuides _Guide = new MGuides();
									BGuides.ReaderToModel(_Reader, _Guide, null);
									// The model is moved onto the new plan and group before the
									// defaults are applied.
									_Guide.GroupID = aNewGroupID;
									_Guide.GroupUUID = aNewGroupUUID;
									_Guide.PlanID = aNewPlanID;
									_Guide.PlanUUID = aNewPlanUUID;
									// LocalStatus is saved before SetAddDefault and written back
									// after it, so the inserted row keeps the source value
									// whatever SetAddDefault sets.
									string LocalStatus = _Guide.LocalStatus;
									BGuides.SetAddDefault(aTargetKey, _Guide);
									_Guide.LocalStatus = LocalStatus;
									// Applies the target key's tracking parameters over the listed
									// columns before the insert.
									BGuides.UpdateTrackPara(aTargetKey, _Guide, _ValidColumns, PCPara, MPara);
									guideDal.SetParameter(_InsertCommand, _Guide);
									guideDal.ExecuteNonQuery(_InsertCommand);
									// The grid entry uses whatever UUID the model holds after
									// SetAddDefault and UpdateTrackPara.
									aGridAgent.Add(EDataType.Guides, aNewGroupUUID, _Guide.UUID);
									aTreeStatus.Add(EDataType.Guides, aNewGroupUUID);
									_ParentDic[aNewGroupUUID] = aNewGroupUUID;
								}
							}
						}
					}
					if (aComm.IsCancel)
					{
						result = false;
					}
					else
					{
						if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
						{
							BGuides.RepeatValid(_TargetDBHelper.Conn, _ParentDic.Keys.ToList<long>());
						}
						result = true;
					}
				}
			}
			catch (Exception exception)
			{
				LogContext.GetLogger().Print.Error(exception);
				result = false;
			}
			return result;
		}
	}
}
