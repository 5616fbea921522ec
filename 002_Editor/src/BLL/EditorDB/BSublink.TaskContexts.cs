/*
 * Runs batch jobs over sublink rows chosen by a list of task ids. One job copies each matching row
 * under a parent group on one connection. One reads rows from a source connection and inserts them
 * into a target connection after revalidating chosen columns. One rebuilds each row's URL from a
 * condition template and writes back a set of columns. Every loop reads row by row, stops when the
 * shared result flag turns false or the task command reports cancel, and reports a current count
 * against a total after each written row; any exception is logged and turns the flag false.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
	public partial class BSublink
	{
		private sealed partial class CopyGroupSublinksContext
		{
			/// <summary>
			/// Copies each sublink row whose key column is in taskUuid into _ParentGroup, one copy
			/// command per row, with a fresh id from GuidFactory for aKey as the copy's key. The
			/// select reads only TaskState._SelectColumns, and of the filled model only
			/// msublink.UUID is passed on to the copy command.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void CopySublinks(List<long> taskUuid)
			{
				// A failure on any row ends the whole loop; the catch logs it and sets _TaskResult
				// false so other work sharing TaskState sees the failure and skips.
				try
				{
					List<SqlWhere> list = new List<SqlWhere>();
					SqlWhere whereContain = BSublink.sublinkDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(27442), taskUuid);
					list.Add(whereContain);
					using (DbCommand dbCommand = BSublink.sublinkDal.GetSelectCommand(this.TaskState._DBHelper.Conn, list, null, null, this.TaskState._SelectColumns))
					{
						using (DbDataReader dbDataReader = BSublink.sublinkDal.ExecuteReader(dbCommand))
						{
							// A null reader is treated as no rows: nothing is copied and no
							// progress is reported.
							if (dbDataReader != null)
							{
								while (dbDataReader.Read())
								{
									// Checked on every row, so a failure recorded elsewhere on the
									// shared state, or a cancel, stops the loop before the next
									// copy.
									if (!this.TaskState._TaskResult)
									{
										break;
									}
									if (this.TaskState.aComm.IsCancel)
									{
										break;
									}
									MSublink msublink = new MSublink();
									BSublink.ReaderToModel(dbDataReader, msublink, this.TaskState._SelectColumns);
									long guid = GuidFactory.GetGuid(this.TaskState.aKey);
									DbCommand copyCommand = BSublink.sublinkDal.GetCopyCommand(this.TaskState._DBHelper.Conn, msublink.UUID, this._ParentGroup.PlanUUID, this._ParentGroup.PlanID, this._ParentGroup.UUID, this._ParentGroup.ID, guid);
									BSublink.sublinkDal.ExecuteNonQuery(copyCommand);
									// Records the new id in the grid index under the parent group
									// and marks the parent group's tree node as changed.
									// _ParentDic maps the parent UUID to itself, so many rows
									// overwrite one entry.
									this.TaskState._GridAgent.Add(EDataType.Sublink, this._ParentGroup.UUID, guid);
									this.TaskState._TreeStatus.Add(EDataType.Sublink, this._ParentGroup.UUID);
									this.TaskState._ParentDic[this._ParentGroup.UUID] = this._ParentGroup.UUID;
									// The counter is passed by ref, so the shared TaskState field
									// itself grows; progress is current over total, e.g. 3 and 10
									// after the third of ten rows.
									Pro.Common.MyTools.CountIncrement(ref this.TaskState._TaskCurrentCount);
									this.TaskState.aComm.ReportValue((double)this.TaskState._TaskCurrentCount, (double)this.TaskState._TaskTotalCount, null);
								}
							}
						}
					}
				}
				catch (Exception e)
				{
					LogContext.GetLogger().Print.Error(e);
					this.TaskState._TaskResult = false;
				}
			}
		}

		/// <summary>
		/// Shared state for one import run: source and target connections, the key used for ids and
		/// defaults, the grid index collecting inserted rows, the result flag and the progress
		/// counters. Each ImportSublinksContext reaches it through TaskState, so a failure or count
		/// from one context is seen by the others.
		/// </summary>
		private sealed class CopyTaskState
		{
			public TaskCommand aComm;

			public DBHelper _SourceDBHelper;

			public DBHelper _TargetDBHelper;

			public DBKey aKey;

			public GridIndexFactory _GridAgent;

			/// <summary>
			/// Loops only proceed while this is true; any caught exception sets it false.
			/// </summary>
			public bool _TaskResult;

			public int _TaskCurrentCount;

			/// <summary>
			/// Denominator for progress reports; it is only read here, never changed.
			/// </summary>
			public int _TaskTotalCount;
		}

		/// <summary>
		/// Holds the target group for one import batch plus the shared run state.
		/// </summary>
		private sealed class ImportSublinksContext
		{
			/// <summary>
			/// Reads matching rows with all columns from the source, moves each to _ParentGroup,
			/// applies add defaults, revalidates five fixed columns, merges the errors into
			/// LocalStatus and inserts the row on the target connection.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void ImportSublinks(List<long> taskUuid)
			{
				try
				{
					// Checked before any command is built, so a failed or cancelled run issues no
					// query.
					if (!this.TaskState._TaskResult)
					{
						return;
					}
					if (this.TaskState.aComm.IsCancel)
					{
						return;
					}
					List<SqlWhere> list = new List<SqlWhere>();
					SqlWhere whereContain = BSublink.sublinkDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(27442), taskUuid);
					list.Add(whereContain);
					using (DbCommand dbCommand = BSublink.sublinkDal.GetSelectCommand(this.TaskState._SourceDBHelper.Conn, list, null, null, null))
					{
						// Built once; SetParameter rewrites its parameters from each row's model,
						// so every ExecuteNonQuery inserts the current row.
						using (DbCommand dbCommand2 = BSublink.sublinkDal.GetInsertCommand(this.TaskState._TargetDBHelper.Conn))
						{
							using (DbDataReader dbDataReader = BSublink.sublinkDal.ExecuteReader(dbCommand))
							{
								if (dbDataReader != null)
								{
									while (dbDataReader.Read())
									{
										BSublink.ColumnFilter columnFilter = new BSublink.ColumnFilter();
										if (!this.TaskState._TaskResult)
										{
											break;
										}
										if (this.TaskState.aComm.IsCancel)
										{
											break;
										}
										MSublink msublink = new MSublink();
										BSublink.ReaderToModel(dbDataReader, msublink, null);
										// Overwrites the row's group and plan ids, so the inserted
										// row belongs to the target group and plan whatever the
										// source row held.
										msublink.GroupID = this._ParentGroup.ID;
										msublink.GroupUUID = this._ParentGroup.UUID;
										msublink.PlanID = this._ParentGroup.PlanID;
										msublink.PlanUUID = this._ParentGroup.PlanUUID;
										string text = msublink.LocalStatus;
										BSublink.SetAddDefaultBase(this.TaskState.aKey, msublink);
										columnFilter._Cols = new List<string>
										{
											StringTable.StringTable.dFpVGWpYY4(59444),
											StringTable.StringTable.dFpVGWpYY4(79478),
											StringTable.StringTable.dFpVGWpYY4(79568),
											StringTable.StringTable.dFpVGWpYY4(79658),
											StringTable.StringTable.dFpVGWpYY4(79748)
										};
										// Only the five listed columns are validated; each result
										// becomes a status entry of column name and error code.
										List<ValidResult> list2 = BSublink.ToValid(this.TaskState.aKey, msublink, columnFilter._Cols, true);
										List<LocalStatusModel> list3 = new List<LocalStatusModel>();
										if (list2 != null && list2.Count > 0)
										{
											foreach (ValidResult validResult in list2)
											{
												LocalStatusModel localStatusModel = new LocalStatusModel();
												localStatusModel.ColumnName = validResult.ColumnName;
												localStatusModel.ErrorCode = validResult.ErrorCode;
												list3.Add(localStatusModel);
											}
										}
										// Merges with the stored JSON status. With new errors, old
										// entries for the five columns are dropped and the new
										// ones appended; without, entries for those columns are
										// dropped. Entries for other columns stay either way. E.g.
										// stored [{A,e1},{X,e2}] with A validated: a new error e3
										// gives [{X,e2},{A,e3}], no error gives [{X,e2}].
										List<LocalStatusModel> list4 = JsonHelper.Deserialize<List<LocalStatusModel>>(msublink.LocalStatus);
										if (list3 != null && list3.Count > 0)
										{
											// With no stored list, the new errors start a fresh
											// list.
											if (list4 == null)
											{
												list4 = new List<LocalStatusModel>();
											}
											else
											{
												list4.RemoveAll(columnFilter.IsListedColumn);
											}
											list4.AddRange(list3);
										}
										else if (list4 != null)
										{
											list4.RemoveAll(columnFilter.IsListedColumnForRemoval);
										}
										// An empty merge is stored as an empty string, not as an
										// empty JSON array.
										if (list4 == null || list4.Count == 0)
										{
											text = "";
										}
										else
										{
											text = JsonHelper.SerializeObject(list4);
										}
										msublink.LocalStatus = text;
										BSublink.sublinkDal.SetParameter(dbCommand2, msublink);
										BSublink.sublinkDal.ExecuteNonQuery(dbCommand2);
										this.TaskState._GridAgent.Add(EDataType.Sublink, msublink.GroupUUID, msublink.UUID);
										Pro.Common.MyTools.CountIncrement(ref this.TaskState._TaskCurrentCount);
										this.TaskState.aComm.ReportValue((double)this.TaskState._TaskCurrentCount, (double)this.TaskState._TaskTotalCount, null);
									}
								}
							}
						}
					}
				}
				catch (Exception e2)
				{
					LogContext.GetLogger().Print.Error(e2);
					this.TaskState._TaskResult = false;
				}
			}

			public MGroup _ParentGroup;

			public BSublink.CopyTaskState TaskState;
		}

		/// <summary>
		/// Holds the columns validated on import. Both methods test exact membership in _Cols and
		/// serve as RemoveAll predicates, one when new errors replace old entries and one when
		/// clearing them.
		/// </summary>
		private sealed class ColumnFilter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsListedColumn(LocalStatusModel e)
			{
				return this._Cols.Contains(e.ColumnName);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsListedColumnForRemoval(LocalStatusModel e)
			{
				return this._Cols.Contains(e.ColumnName);
			}

			/// <summary>
			/// Must be set before either predicate runs, since both call Contains on it.
			/// </summary>
			public List<string> _Cols;
		}

		/// <summary>
		/// Same membership test as ColumnFilter, over its own _Cols.
		/// </summary>
		private sealed class ColumnMatcher
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesColumn(LocalStatusModel e)
			{
				return this._Cols.Contains(e.ColumnName);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesColumnForRemoval(LocalStatusModel e)
			{
				return this._Cols.Contains(e.ColumnName);
			}

			public List<string> _Cols;
		}

		private sealed class UrlTrackUpdateContext
		{
			/// <summary>
			/// For each matching row, builds a URL from a copy of aTemplate and the row's plan and
			/// group names, then calls URLTrackFun. When it returns true, the row is revalidated on
			/// the template's columns, its status and tag updated, and _UpdateColumns written
			/// through one reused update command.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void UpdateTrackedUrls(List<long> taskUuid)
			{
				try
				{
					BSublink.TemplateColumnFilter templateFilter = new BSublink.TemplateColumnFilter();
					if (!this._TaskResult)
					{
						return;
					}
					// On cancel, aComm is completed with a null result and a string-table message
					// before returning; the loop below does the same.
					if (this.aComm.IsCancel)
					{
						this.aComm.Complate(default(bool?), null, StringTable.StringTable.dFpVGWpYY4(91940), 0);
						return;
					}
					// A working copy, so aTemplate is not altered; the same copy serves every row,
					// with its URLString overwritten each time.
					templateFilter._NewTemplate = new MConditionTemplate();
					templateFilter._NewTemplate.Copy(this.aTemplate);
					List<SqlWhere> list = new List<SqlWhere>();
					SqlWhere whereContain = BSublink.sublinkDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(27442), taskUuid);
					list.Add(whereContain);
					// Only these five sublink columns are mapped by ReaderToModel; PName and GName
					// are read by name from the reader further down.
					SqlColumn[] array = new SqlColumn[]
					{
						new SqlColumn
						{
							TableName = JW_Sublink.TableName,
							ColumnName = StringTable.StringTable.dFpVGWpYY4(27442)
						},
						new SqlColumn
						{
							TableName = JW_Sublink.TableName,
							ColumnName = StringTable.StringTable.dFpVGWpYY4(52808)
						},
						new SqlColumn
						{
							TableName = JW_Sublink.TableName,
							ColumnName = StringTable.StringTable.dFpVGWpYY4(52818)
						},
						new SqlColumn
						{
							TableName = JW_Sublink.TableName,
							ColumnName = StringTable.StringTable.dFpVGWpYY4(52766)
						},
						new SqlColumn
						{
							TableName = JW_Sublink.TableName,
							ColumnName = StringTable.StringTable.dFpVGWpYY4(59444)
						}
					};
					using (DbCommand dbCommand = BSublink.sublinkDal.GetSelectUnionComm(this._DBHelper.Conn, list, null, null))
					{
						// Both commands are built with id 0; the key parameter is set from each
						// row's UUID before they run.
						using (DbCommand dbCommand2 = BSublink.sublinkDal.GetUpdateCommand(this._DBHelper.Conn, 0L, this._UpdateColumns.ToArray()))
						{
							using (DbCommand dbCommand3 = BSublink.sublinkDal.GetDefaultTagCommand(this._DBHelper.Conn, 0L))
							{
								using (DbDataReader dbDataReader = BSublink.sublinkDal.ExecuteReader(dbCommand))
								{
									if (dbDataReader != null)
									{
										while (dbDataReader.Read())
										{
											if (!this._TaskResult)
											{
												break;
											}
											if (this.aComm.IsCancel)
											{
												this.aComm.Complate(default(bool?), null, StringTable.StringTable.dFpVGWpYY4(91940), 0);
												break;
											}
											MSublink msublink = new MSublink();
											BSublink.ReaderToModel(dbDataReader, msublink, array);
											object obj = new object();
											obj = dbDataReader[StringTable.StringTable.dFpVGWpYY4(50430)];
											// A DBNull value leaves the name as the new model had
											// it.
											if (obj != DBNull.Value)
											{
												msublink.PName = obj.ToString();
											}
											obj = dbDataReader[StringTable.StringTable.dFpVGWpYY4(50416)];
											if (obj != DBNull.Value)
											{
												msublink.GName = obj.ToString();
											}
											StringBuilder stringBuilder = new StringBuilder();
											// Starts from the template's TargetURL;
											// ApplyConditionEdit then edits the builder using the
											// row's names and the numeric form of aKey.Key.
											stringBuilder.Append(templateFilter._NewTemplate.TargetURL.ToString());
											ParameterValue pv = new ParameterValue
											{
												GName = msublink.GName,
												PName = msublink.PName,
												AID = Pro.Common.MyConvert.ToLong(this.aKey.Key)
											};
											UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(templateFilter._NewTemplate, pv, stringBuilder);
											templateFilter._NewTemplate.URLModel.URLString = stringBuilder.ToString();
											// On false the row is not written, the current count
											// does not grow, and the same progress values are
											// reported again.
											if (!BSublink.URLTrackFun(msublink, templateFilter._NewTemplate))
											{
												this.aComm.ReportValue((double)this._TaskCurrentCount, (double)this._TaskTotalCount, null);
											}
											else
											{
												List<ValidResult> list2 = BSublink.ToValid(this.aKey, msublink, templateFilter._NewTemplate.URLModel.Coloums, true);
												// Stays null when validation finds nothing, which
												// sends the merge to the clearing branch.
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
												List<LocalStatusModel> list4 = JsonHelper.Deserialize<List<LocalStatusModel>>(msublink.LocalStatus);
												if (list3 != null && list3.Count > 0)
												{
													if (list4 == null)
													{
														list4 = new List<LocalStatusModel>();
													}
													else
													{
														// The predicate is stored in templateFilter on first
														// use, so one delegate serves all rows of this call.
														list4.RemoveAll(templateFilter.ColumnsPredicate ?? (templateFilter.ColumnsPredicate = templateFilter.IsTemplateColumn));
													}
													list4.AddRange(list3);
												}
												else if (list4 != null)
												{
													list4.RemoveAll(templateFilter.RemovalPredicate ?? (templateFilter.RemovalPredicate = templateFilter.IsTemplateColumnForRemoval));
												}
												if (list4 == null || list4.Count == 0)
												{
													msublink.LocalStatus = "";
												}
												else
												{
													msublink.LocalStatus = JsonHelper.SerializeObject(list4);
												}
												// Only a Default tag becomes Update; any other tag
												// stays as read.
												if (msublink.Tag == ETagType.Default)
												{
													msublink.Tag = ETagType.Update;
												}
												msublink.LastUpdateTime = this._UpdateTime;
												BSublink.sublinkDal.SetParameter(dbCommand2, StringTable.StringTable.dFpVGWpYY4(27442), msublink.UUID);
												BSublink.sublinkDal.SetParameter(dbCommand2, msublink, this._UpdateColumns.ToArray());
												BSublink.sublinkDal.ExecuteNonQuery(dbCommand2);
												// When IgnoreTagCheck is 0, the second command runs
												// for the same UUID right after the update.
												if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
												{
													BSublink.sublinkDal.SetParameter(dbCommand3, StringTable.StringTable.dFpVGWpYY4(27442), msublink.UUID);
													BSublink.sublinkDal.ExecuteNonQuery(dbCommand3);
												}
												this._TreeStatus.Add(EDataType.Sublink, msublink.GroupUUID);
												Pro.Common.MyTools.CountIncrement(ref this._TaskCurrentCount);
												this.aComm.ReportValue((double)this._TaskCurrentCount, (double)this._TaskTotalCount, null);
												// SuccessCount counts only rows that were written.
												Pro.Common.MyTools.CountIncrement(ref this._EditResult.SuccessCount);
											}
										}
									}
								}
							}
						}
					}
				}
				catch (Exception e2)
				{
					LogContext.GetLogger().Print.Error(e2);
					this._TaskResult = false;
				}
			}

			public TaskCommand aComm;

			public MConditionTemplate aTemplate;

			public DBHelper _DBHelper;

			public DBKey aKey;

			public TreeEditStatusFactory _TreeStatus;

			public AdvEditResult _EditResult;

			public bool _TaskResult;

			/// <summary>
			/// Columns written by the update command; turned into a new array at each use.
			/// </summary>
			public List<string> _UpdateColumns;

			public int _TaskCurrentCount;

			public int _TaskTotalCount;

			public DateTime _UpdateTime;
		}

		/// <summary>
		/// Gives RemoveAll predicates that test membership in the working template's URL column
		/// list; both methods run the same test.
		/// </summary>
		private sealed class TemplateColumnFilter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsTemplateColumn(LocalStatusModel e)
			{
				return this._NewTemplate.URLModel.Coloums.Contains(e.ColumnName);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsTemplateColumnForRemoval(LocalStatusModel e)
			{
				return this._NewTemplate.URLModel.Coloums.Contains(e.ColumnName);
			}

			public MConditionTemplate _NewTemplate;

			/// <summary>
			/// Cached delegates; left null until first needed by the update loop.
			/// </summary>
			public Predicate<LocalStatusModel> ColumnsPredicate;

			public Predicate<LocalStatusModel> RemovalPredicate;
		}
	}
}
