/*
 * Batch workers for MSeniorAndroidMultiSupremacy records, each nested class holding the state of
 * one job and a method that handles one list of UUIDs. AddTrackParaTask and DelTrackParaTask
 * reload the matching rows and apply AddTrackParaToColumns or RemoveTrackParaFromColumns. They
 * then re-validate, merge the errors into LocalStatus and write each changed row back with a new
 * tag and update time. CopyTaskContext selects the target groups and, through the
 * CopyReaderContext callback, inserts a copy of one record into each of them. RestoreTaskContext
 * deletes rows tagged Add and runs the restore command for the rest. Every worker returns at once
 * when its _TaskResult flag is false, clears the flag when a batch throws, and reports
 * current/total progress to its TaskCommand after each row.
 */
#region Head
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SqlClient;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Pro.Common;
using Editor.Domain;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.DalInterface.EditorDB;
using Editor.DalInterface.Basic;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using Jw.Common;
#endregion


namespace Editor.BLL.EditorDB
{
	public partial class BSeniorAndroidMultiSupremacy
	{
		private sealed partial class AddTrackParaTask
		{
            /// <summary>
            /// Handles one batch of record UUIDs. It reads those rows, applies the track
            /// parameters, re-validates the valid columns and writes back LocalStatus, Tag,
            /// LastUpdateTime and the other _UpdateColumn values for every row that changed.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
			internal void ProcessBatch(List<long> taskUuid)
			{
				try
				{
					// Cancellation and an earlier failure are checked once per batch, not per row,
					// so a batch that has started runs to its last row unless it throws.
					bool flag = this.aCommand.IsCancel || !this._TaskResult;
					if (!flag)
					{
						List<SqlWhere> list = new List<SqlWhere>();
						// One OR-joined contain condition on the UUID column, so the select
						// returns only the rows whose UUID is in this batch.
						SqlWhere item = BSeniorAndroidMultiSupremacy.mDal.GetWhereContain(ESqlConnectionSign.OR, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
						list.Add(item);
						// The update and default-tag commands are built once per batch with a
						// placeholder 0 and then reused for each row by setting their parameters
						// again, instead of building a command per row.
						using (DbCommand selectCommand = BSeniorAndroidMultiSupremacy.mDal.GetSelectCommand(this._DBHelper.Conn, list, null, null, this._SelectColumn))
						{
							using (DbCommand updateCommand = BSeniorAndroidMultiSupremacy.mDal.GetUpdateCommand(this._DBHelper.Conn, 0L, this._UpdateColumn))
							{
								using (DbCommand defaultTagCommand = BSeniorAndroidMultiSupremacy.mDal.GetDefaultTagCommand(this._DBHelper.Conn, 0L))
								{
									using (DbDataReader dbDataReader = BSeniorAndroidMultiSupremacy.mDal.ExecuteReader(selectCommand))
									{
										// A null reader leaves the batch with no rows processed
										// and no progress reported.
										bool flag2 = dbDataReader != null;
										if (flag2)
										{
											while (dbDataReader.Read())
											{
												MSeniorAndroidMultiSupremacy mSeniorAndroidMultiSupremacy = new MSeniorAndroidMultiSupremacy();
												// Only the _SelectColumn columns are filled, so any
												// column AddTrackParaToColumns or ToValid reads must
												// be among them.
												BSeniorAndroidMultiSupremacy.ReaderToModel(dbDataReader, mSeniorAndroidMultiSupremacy, this._SelectColumn);
												// The empty TargetUrl is replaced before the
												// AddTrackParaToColumns check, so the default value is both
												// tested and written back.
												bool flag3 = string.IsNullOrEmpty(mSeniorAndroidMultiSupremacy.TargetUrl);
												if (flag3)
												{
													mSeniorAndroidMultiSupremacy.TargetUrl = this._DefaultUrl;
												}
												// Rows for which AddTrackParaToColumns returns false are not
												// written, but they are still counted. Progress
												// therefore reaches the total even when rows are
												// skipped. For example, a batch of 50 rows with 10
												// skipped still advances the count by 50.
												bool flag4 = !BSeniorAndroidMultiSupremacy.AddTrackParaToColumns(mSeniorAndroidMultiSupremacy, this._ValidColumns, this._Para);
												if (flag4)
												{
													MyTools.CountIncrement(ref this._TaskCurrentCount);
													this.aCommand.ReportValue((double)this._TaskCurrentCount, (double)this._TaskTotalCount, null);
												}
												else
												{
													// Validation covers only _ValidColumns, and its
													// results become the new LocalStatus entries for
													// this row.
													List<ValidResult> list2 = BSeniorAndroidMultiSupremacy.ToValid(this.aKey, mSeniorAndroidMultiSupremacy, this._ValidColumns, true);
													List<LocalStatusModel> list3 = null;
													bool flag5 = list2 != null && list2.Count > 0;
													if (flag5)
													{
														// Only ColumnName and ErrorCode are carried over
														// from each ValidResult.
														list3 = new List<LocalStatusModel>();
														foreach (ValidResult validResult in list2)
														{
															LocalStatusModel item2 = new LocalStatusModel();
															item2.ColumnName = validResult.ColumnName;
															item2.ErrorCode = validResult.ErrorCode;
															list3.Add(item2);
														}
													}
													// Merge example: stored status [{A,e1},{B,e2}],
													// update columns [A], new errors [{A,e3}] gives
													// [{B,e2},{A,e3}]. With no new errors the A entry is
													// dropped and [{B,e2}] is left.
													List<LocalStatusModel> list4 = JsonHelper.Deserialize<List<LocalStatusModel>>(mSeniorAndroidMultiSupremacy.LocalStatus);
													bool flag6 = list3 != null && list3.Count > 0;
													if (flag6)
													{
														bool flag7 = list4 == null;
														if (flag7)
														{
															list4 = new List<LocalStatusModel>();
														}
														else
														{
															List<LocalStatusModel> list5 = list4;
															bool flag8 = this._UpdateColumnFilter == null;
															if (flag8)
															{
																// The predicate is created on first use and kept in
																// a field, so the delegate is allocated once per
																// task instance, not once per row.
																this._UpdateColumnFilter = new Predicate<LocalStatusModel>(this.IsUpdateColumn);
															}
															list5.RemoveAll(this._UpdateColumnFilter);
														}
														list4.AddRange(list3);
													}
													else
													{
														// No new errors: stale entries for the update
														// columns are removed, and a null list stays null.
														bool flag9 = list4 != null;
														if (flag9)
														{
															List<LocalStatusModel> list6 = list4;
															bool flag10 = this._ClearedColumnFilter == null;
															if (flag10)
															{
																this._ClearedColumnFilter = new Predicate<LocalStatusModel>(this.IsClearedColumn);
															}
															list6.RemoveAll(this._ClearedColumnFilter);
														}
													}
													bool flag11 = list4 == null || list4.Count == 0;
													if (flag11)
													{
														// An empty or missing status list is stored as an
														// empty string rather than as serialized "[]".
														mSeniorAndroidMultiSupremacy.LocalStatus = "";
													}
													else
													{
														mSeniorAndroidMultiSupremacy.LocalStatus = JsonHelper.SerializeObject(list4);
													}
													// Only Default becomes Update; any other tag, such
													// as Add, is kept so the row's earlier state is not
													// lost.
													bool flag12 = mSeniorAndroidMultiSupremacy.Tag == ETagType.Default;
													if (flag12)
													{
														mSeniorAndroidMultiSupremacy.Tag = ETagType.Update;
													}
													mSeniorAndroidMultiSupremacy.LastUpdateTime = this._UpdateTime;
													// The UUID parameter picks the target row, and the
													// second call fills the SET values from the model
													// for each _UpdateColumn name.
													BSeniorAndroidMultiSupremacy.mDal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorAndroidMultiSupremacy.UUID);
													BSeniorAndroidMultiSupremacy.mDal.SetParameter(updateCommand, mSeniorAndroidMultiSupremacy, this._UpdateColumn.ToArray<string>());
													BSeniorAndroidMultiSupremacy.mDal.ExecuteNonQuery(updateCommand);
													// The default-tag command runs only when
													// EditorConfig.IgnoreTagCheck is 0, again keyed by
													// this row's UUID.
													bool flag13 = EditorConfig.IgnoreTagCheck == 0;
													if (flag13)
													{
														BSeniorAndroidMultiSupremacy.mDal.SetParameter(defaultTagCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorAndroidMultiSupremacy.UUID);
														BSeniorAndroidMultiSupremacy.mDal.ExecuteNonQuery(defaultTagCommand);
													}
													// The tree is told about the group only for rows
													// that were written; skipped rows mark nothing.
													this._TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, mSeniorAndroidMultiSupremacy.GroupUUID);
													MyTools.CountIncrement(ref this._TaskCurrentCount);
													this.aCommand.ReportValue((double)this._TaskCurrentCount, (double)this._TaskTotalCount, null);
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
					// After a failure _TaskResult is false, so later ProcessBatch calls on this
					// instance return at once; updates already run in this batch are not undone
					// here.
					App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191468), ex);
					this._TaskResult = false;
				}
			}

            [MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsUpdateColumn(LocalStatusModel e)
			{
				// True when the status entry belongs to a column this task rewrites.
				return this._UpdateColumn.Contains(e.ColumnName);
			}

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsClearedColumn(LocalStatusModel e)
			{
				// Applies the same test as IsUpdateColumn: an entry is cleared when its column is
				// one of _UpdateColumn.
				return this._UpdateColumn.Contains(e.ColumnName);
			}
		}
        /// <summary>
        /// Same batch re-check as ProcessBatch, except there is no default URL fill, and the skip test is
        /// RemoveTrackParaFromColumns on the valid columns alone.
        /// </summary>
        private sealed class DelTrackParaTask
        {
            /// <summary>
            /// Source of the cancel flag and receiver of progress reports.
            /// </summary>
            public TaskCommand aCommand;

            public DBHelper _DBHelper;

            public DBKey aKey;

            public TreeEditStatusFactory _TreeStatus;

            /// <summary>
            /// Shared success flag; it must be true before the first batch or every batch does
            /// nothing.
            /// </summary>
            public bool _TaskResult;

            public SqlColumn[] _SelectColumn;

            /// <summary>
            /// Columns written by the update command; also the set whose LocalStatus entries are
            /// replaced or cleared.
            /// </summary>
            public string[] _UpdateColumn;

            public List<string> _ValidColumns;

            /// <summary>
            /// Rows handled so far across all batches, passed by reference to
            /// MyTools.CountIncrement and reported against _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;

            public int _TaskTotalCount;

            public DateTime _UpdateTime;

            /// <summary>
            /// Cached predicates, filled lazily on the first merge that needs them.
            /// </summary>
            public Predicate<LocalStatusModel> _UpdateColumnFilter;

            public Predicate<LocalStatusModel> _ClearedColumnFilter;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DelTrackParaTask()
            {
                NJexmoPeeBQTXfhhygw.TPF3WPP1a9VANXKtexs.iW35GyhzjxjSR();
            }

            /// <summary>
            /// Delete counterpart of AddTrackParaTask.ProcessBatch: same select, validation, status
            /// merge, tag change, write and progress steps.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
			internal void ProcessBatch(List<long> taskUuid)
			{
				try
				{
					// As in the add task, cancel and failure are tested once at the start of the
					// batch.
					bool flag = this.aCommand.IsCancel || !this._TaskResult;
					if (!flag)
					{
						List<SqlWhere> list = new List<SqlWhere>();
						SqlWhere item = BSeniorAndroidMultiSupremacy.mDal.GetWhereContain(ESqlConnectionSign.OR, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
						list.Add(item);
						using (DbCommand selectCommand = BSeniorAndroidMultiSupremacy.mDal.GetSelectCommand(this._DBHelper.Conn, list, null, null, this._SelectColumn))
						{
							using (DbCommand updateCommand = BSeniorAndroidMultiSupremacy.mDal.GetUpdateCommand(this._DBHelper.Conn, 0L, this._UpdateColumn))
							{
								using (DbCommand defaultTagCommand = BSeniorAndroidMultiSupremacy.mDal.GetDefaultTagCommand(this._DBHelper.Conn, 0L))
								{
									using (DbDataReader dbDataReader = BSeniorAndroidMultiSupremacy.mDal.ExecuteReader(selectCommand))
									{
										bool flag2 = dbDataReader != null;
										if (flag2)
										{
											while (dbDataReader.Read())
											{
												MSeniorAndroidMultiSupremacy mSeniorAndroidMultiSupremacy = new MSeniorAndroidMultiSupremacy();
												BSeniorAndroidMultiSupremacy.ReaderToModel(dbDataReader, mSeniorAndroidMultiSupremacy, this._SelectColumn);
												// Rows for which RemoveTrackParaFromColumns returns
												// false are not written but still advance progress.
												bool flag3 = !BSeniorAndroidMultiSupremacy.RemoveTrackParaFromColumns(mSeniorAndroidMultiSupremacy, this._ValidColumns);
												if (flag3)
												{
													MyTools.CountIncrement(ref this._TaskCurrentCount);
													this.aCommand.ReportValue((double)this._TaskCurrentCount, (double)this._TaskTotalCount, null);
												}
												else
												{
													// Re-validation runs on the row after removal, so
													// errors from columns that are now valid disappear
													// from LocalStatus.
													List<ValidResult> list2 = BSeniorAndroidMultiSupremacy.ToValid(this.aKey, mSeniorAndroidMultiSupremacy, this._ValidColumns, true);
													List<LocalStatusModel> list3 = null;
													bool flag4 = list2 != null && list2.Count > 0;
													if (flag4)
													{
														list3 = new List<LocalStatusModel>();
														foreach (ValidResult validResult in list2)
														{
															LocalStatusModel item2 = new LocalStatusModel();
															item2.ColumnName = validResult.ColumnName;
															item2.ErrorCode = validResult.ErrorCode;
															list3.Add(item2);
														}
													}
													// The status merge works as in ProcessBatch. Entries for the
													// update columns are replaced by the new errors, or
													// removed when there are none, and other columns are
													// kept.
													List<LocalStatusModel> list4 = JsonHelper.Deserialize<List<LocalStatusModel>>(mSeniorAndroidMultiSupremacy.LocalStatus);
													bool flag5 = list3 != null && list3.Count > 0;
													if (flag5)
													{
														bool flag6 = list4 == null;
														if (flag6)
														{
															list4 = new List<LocalStatusModel>();
														}
														else
														{
															List<LocalStatusModel> list5 = list4;
															bool flag7 = this._UpdateColumnFilter == null;
															if (flag7)
															{
																this._UpdateColumnFilter = new Predicate<LocalStatusModel>(this.IsUpdateColumn);
															}
															list5.RemoveAll(this._UpdateColumnFilter);
														}
														list4.AddRange(list3);
													}
													else
													{
														bool flag8 = list4 != null;
														if (flag8)
														{
															List<LocalStatusModel> list6 = list4;
															bool flag9 = this._ClearedColumnFilter == null;
															if (flag9)
															{
																this._ClearedColumnFilter = new Predicate<LocalStatusModel>(this.IsClearedColumn);
															}
															list6.RemoveAll(this._ClearedColumnFilter);
														}
													}
													// Same empty-to-empty-string rule as the add task.
													bool flag10 = list4 == null || list4.Count == 0;
													if (flag10)
													{
														mSeniorAndroidMultiSupremacy.LocalStatus = "";
													}
													else
													{
														mSeniorAndroidMultiSupremacy.LocalStatus = JsonHelper.SerializeObject(list4);
													}
													// Default becomes Update and other tags are kept, as
													// in the add task.
													bool flag11 = mSeniorAndroidMultiSupremacy.Tag == ETagType.Default;
													if (flag11)
													{
														mSeniorAndroidMultiSupremacy.Tag = ETagType.Update;
													}
													mSeniorAndroidMultiSupremacy.LastUpdateTime = this._UpdateTime;
													BSeniorAndroidMultiSupremacy.mDal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorAndroidMultiSupremacy.UUID);
													BSeniorAndroidMultiSupremacy.mDal.SetParameter(updateCommand, mSeniorAndroidMultiSupremacy, this._UpdateColumn.ToArray<string>());
													BSeniorAndroidMultiSupremacy.mDal.ExecuteNonQuery(updateCommand);
													// Default-tag command runs only when IgnoreTagCheck
													// is 0.
													bool flag12 = EditorConfig.IgnoreTagCheck == 0;
													if (flag12)
													{
														BSeniorAndroidMultiSupremacy.mDal.SetParameter(defaultTagCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorAndroidMultiSupremacy.UUID);
														BSeniorAndroidMultiSupremacy.mDal.ExecuteNonQuery(defaultTagCommand);
													}
													this._TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, mSeniorAndroidMultiSupremacy.GroupUUID);
													MyTools.CountIncrement(ref this._TaskCurrentCount);
													this.aCommand.ReportValue((double)this._TaskCurrentCount, (double)this._TaskTotalCount, null);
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
					// Logged and flagged as failed, so the remaining batches of this task are
					// skipped.
					App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191550), ex);
					this._TaskResult = false;
				}
			}

            [MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsUpdateColumn(LocalStatusModel e)
			{
				// Matches status entries whose column is in _UpdateColumn.
				return this._UpdateColumn.Contains(e.ColumnName);
			}

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsClearedColumn(LocalStatusModel e)
			{
				// Same column test as IsUpdateColumn, used on the no-errors path.
				return this._UpdateColumn.Contains(e.ColumnName);
			}
		}
        /// <summary>
        /// Copies aData into every group whose UUID is in the batch. It holds the counters and
        /// flags shared with the CopyReaderContext reader callback.
        /// </summary>
        private sealed class CopyTaskContext
        {
            public TaskCommand aComm;

            public DBHelper _DBHelper;

            /// <summary>
            /// Template record; every inserted copy starts from BaseCopy of this object.
            /// </summary>
            public MSeniorAndroidMultiSupremacy aData;

            public DBKey aKey;

            public GridIndexFactory _GridAgent;

            public TreeEditStatusFactory _TreeStatus;

            public bool _TaskResult;

            public int _TaskCurrentCount;

            public int _TaskTotalCount;

            /// <summary>
            /// Group columns to select; they must include the ones ReadGroups reads for GroupID,
            /// GroupUUID, PlanID and PlanUUID.
            /// </summary>
            public SqlColumn[] _ParentSelectColumns;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CopyTaskContext()
            {
                NJexmoPeeBQTXfhhygw.TPF3WPP1a9VANXKtexs.iW35GyhzjxjSR();
            }

            /// <summary>
            /// Copies aData once into each group whose UUID is in the batch. The rows are read
            /// through BGroup.GetDataReader, and CopyReaderContext.ReadGroups does the inserts.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
			internal void CopyBatch(List<long> taskUuid)
			{
				try
				{
					// A batch that starts after a failure or a cancel does nothing.
					bool flag = !this._TaskResult;
					if (!flag)
					{
						bool isCancel = this.aComm.IsCancel;
						if (!isCancel)
						{
							List<SqlWhere> list = new List<SqlWhere>();
							// The condition uses the Group DAL because the batch UUIDs are group
							// UUIDs, not record UUIDs.
							SqlWhere item = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.OR, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
							list.Add(item);
							CopyReaderContext groupReader = new CopyReaderContext();
							groupReader.Owner = this;
							// One insert command per batch, shared by every row through the reader
							// context.
							groupReader._InsertComm = BSeniorAndroidMultiSupremacy.mDal.GetInsertCommand(this._DBHelper.Conn);
							try
							{
								// A copy of the column array is passed to the reader.
								BGroup.GetDataReader(this._DBHelper.Conn, list, null, null, new IDbDataReaderCallBack(groupReader.ReadGroups), this._ParentSelectColumns.ToArray<SqlColumn>());
							}
							finally
							{
								// The insert command is disposed here even when reading the groups
								// throws, since the reader context does not dispose it.
								bool flag2 = groupReader._InsertComm != null;
								if (flag2)
								{
									((IDisposable)groupReader._InsertComm).Dispose();
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Any failure, including one inside ReadGroups, clears _TaskResult so later
					// batches stop.
					App.Logging.LogContext.GetLogger().Print.Error(ex);
					this._TaskResult = false;
				}
			}
		}
        /// <summary>
        /// Reader callback for CopyTaskContext. It inserts one copy of Owner.aData for each group row, reusing
        /// one insert command.
        /// </summary>
        private sealed class CopyReaderContext
        {
            /// <summary>
            /// Insert command reused for every group row; CopyTaskContext.CopyBatch creates and
            /// disposes it.
            /// </summary>
            public DbCommand _InsertComm;

            /// <summary>
            /// Task whose template, flag, counters and factories this callback reads and updates.
            /// </summary>
            public CopyTaskContext Owner;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CopyReaderContext()
            {
                NJexmoPeeBQTXfhhygw.TPF3WPP1a9VANXKtexs.iW35GyhzjxjSR();
            }

            /// <summary>
            /// Reads the group rows and inserts one copy per row, checking failure and cancel
            /// before each row so a cancel stops mid-batch.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ReadGroups(DbDataReader _Reader)
            {
                bool flag = _Reader != null;
                if (flag)
                {
                    while (_Reader.Read())
                    {
                        // A failure flagged elsewhere on the owner stops the loop before the next
                        // insert.
                        bool flag2 = !Owner._TaskResult;
                        if (flag2)
                        {
                            break;
                        }
                        bool isCancel2 = Owner.aComm.IsCancel;
                        if (isCancel2)
                        {
                            break;
                        }
                        MSeniorAndroidMultiSupremacy mSeniorAndroidMultiSupremacy = new MSeniorAndroidMultiSupremacy();
                        // BaseCopy fills the record's values, then the group and plan links are
                        // replaced from the current group row.
                        mSeniorAndroidMultiSupremacy.BaseCopy(Owner.aData);
                        mSeniorAndroidMultiSupremacy.GroupID = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902)].ToLong();
                        mSeniorAndroidMultiSupremacy.GroupUUID = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344)].ToLong();
                        mSeniorAndroidMultiSupremacy.PlanID = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928)].ToLong();
                        mSeniorAndroidMultiSupremacy.PlanUUID = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762)].ToLong();
                        // ID is reset to 0 and a new UUID is taken from GuidFactory for aKey, so
                        // each copy is a distinct record.
                        mSeniorAndroidMultiSupremacy.ID = 0L;
                        mSeniorAndroidMultiSupremacy.UUID = GuidFactory.GetGuid(Owner.aKey);
                        BSeniorAndroidMultiSupremacy.mDal.SetParameter(_InsertComm, mSeniorAndroidMultiSupremacy);
                        BSeniorAndroidMultiSupremacy.mDal.ExecuteNonQuery(_InsertComm);
                        // The new record is added to the grid index under its group, and the group
                        // is marked changed in the tree.
                        Owner._GridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, mSeniorAndroidMultiSupremacy.GroupUUID, mSeniorAndroidMultiSupremacy.UUID);
                        Owner._TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, mSeniorAndroidMultiSupremacy.GroupUUID);
                        // Progress counts inserted copies, so the total is expected to be in
                        // copies, not in batches.
                        MyTools.CountIncrement(ref Owner._TaskCurrentCount);
                        Owner.aComm.ReportValue((double)Owner._TaskCurrentCount, (double)Owner._TaskTotalCount, null);
                    }
                }
            }
        }
        /// <summary>
        /// Undoes pending edits for a batch of record UUIDs: rows tagged Add are deleted and other
        /// rows are restored. It collects the affected groups in _ParentDic.
        /// </summary>
        private sealed class RestoreTaskContext
        {
            public TaskCommand aComm;

            public DBHelper _DBHelper;

            public GridIndexFactory _GridAgent;

            public TreeEditStatusFactory _TreeStatus;

            public bool _TaskResult;

            public SqlColumn[] _SelectColumns;

            /// <summary>
            /// Group UUIDs touched by the restore, stored as key and value; the indexer overwrites,
            /// so each group appears once however many of its rows were handled.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            public int _TaskCurrentCount;

            public int _TaskTotalCount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public RestoreTaskContext()
            {
                NJexmoPeeBQTXfhhygw.TPF3WPP1a9VANXKtexs.iW35GyhzjxjSR();
            }

            /// <summary>
            /// Reads the batch rows and, for each, either deletes it or runs the restore command.
            /// It stops early on failure or cancel, checked both before the batch and before each
            /// row.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
			internal void RestoreBatch(List<long> taskUuid)
			{
				try
				{
					bool flag = !this._TaskResult;
					if (!flag)
					{
						bool isCancel = this.aComm.IsCancel;
						if (!isCancel)
						{
							List<SqlWhere> list = new List<SqlWhere>();
							SqlWhere item = BSeniorAndroidMultiSupremacy.mDal.GetWhereContain(ESqlConnectionSign.OR, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
							list.Add(item);
							using (DbCommand selectCommand = BSeniorAndroidMultiSupremacy.mDal.GetSelectCommand(this._DBHelper.Conn, list, null, null, this._SelectColumns))
							{
								using (DbCommand restoreCommand = BSeniorAndroidMultiSupremacy.mDal.GetRestoreCommand(this._DBHelper.Conn, 0L))
								{
									// Restore and delete commands are built once with a
									// placeholder 0 and re-parameterized with each row's UUID.
									using (DbCommand deleteCommand = BSeniorAndroidMultiSupremacy.mDal.GetDeleteCommand(this._DBHelper.Conn, 0L))
									{
										using (DbDataReader dbDataReader = BSeniorAndroidMultiSupremacy.mDal.ExecuteReader(selectCommand))
										{
											bool flag2 = dbDataReader != null;
											if (flag2)
											{
												while (dbDataReader.Read())
												{
													// Per-row check, so a failure or cancel stops the
													// rest of the batch.
													bool flag3 = !this._TaskResult;
													if (flag3)
													{
														break;
													}
													bool isCancel2 = this.aComm.IsCancel;
													if (isCancel2)
													{
														break;
													}
													MSeniorAndroidMultiSupremacy mSeniorAndroidMultiSupremacy = new MSeniorAndroidMultiSupremacy();
													BSeniorAndroidMultiSupremacy.ReaderToModel(dbDataReader, mSeniorAndroidMultiSupremacy, this._SelectColumns);
													// A row tagged Add is new, so undoing it removes it
													// from the grid index and from the table.
													bool flag4 = mSeniorAndroidMultiSupremacy.Tag == ETagType.Add;
													if (flag4)
													{
														this._GridAgent.Delete(EDataType.SeniorAndroidMultiSupremacy, mSeniorAndroidMultiSupremacy.UUID);
														BSeniorAndroidMultiSupremacy.mDal.SetParameter(deleteCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorAndroidMultiSupremacy.UUID);
														BSeniorAndroidMultiSupremacy.mDal.ExecuteNonQuery(deleteCommand);
													}
													else
													{
														// Every other tag goes through the restore command
														// for this UUID.
														BSeniorAndroidMultiSupremacy.mDal.SetParameter(restoreCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorAndroidMultiSupremacy.UUID);
														BSeniorAndroidMultiSupremacy.mDal.ExecuteNonQuery(restoreCommand);
													}
													// Recorded for both deletes and restores, so callers
													// see every group touched.
													this._ParentDic[mSeniorAndroidMultiSupremacy.GroupUUID] = mSeniorAndroidMultiSupremacy.GroupUUID;
													this._TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, mSeniorAndroidMultiSupremacy.GroupUUID);
													MyTools.CountIncrement(ref this._TaskCurrentCount);
													this.aComm.ReportValue((double)this._TaskCurrentCount, (double)this._TaskTotalCount, null);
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
					// Logged and flagged as failed, so later batches of this restore return at
					// once.
					App.Logging.LogContext.GetLogger().Print.Error(ex);
					this._TaskResult = false;
				}
			}
		}
	}
}
