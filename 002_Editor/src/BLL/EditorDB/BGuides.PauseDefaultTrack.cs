using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common.Log;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using EWhereOperate = Editor.Domain.SQL.Enum.ESqlSearchSign;

namespace Editor.BLL.EditorDB
{
	public partial class BGuides
	{
		/// <summary>
		/// Sets the pause value on every selected record and stamps the update time into two
		/// columns. It returns false, with nothing saved, on cancel, on any failed step, or on an
		/// exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
		{
			// The transaction starts before the try block. If BeginTransaction throws, the finally
			// block never runs and no rollback is tried.
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				// A cancel before any work still reaches the finally block and releases the
				// writer. No rollback is needed because nothing has been written yet.
				if (aComm.IsCancel)
				{
					return false;
				}
				SqlColumn[] _SelectColumns = new SqlColumn[3]
				{
					new SqlColumn
					{
						ColumnName = StringTable.StringTable.Get(27442),
						TableName = JW_Guides.TableName
					},
					new SqlColumn
					{
						ColumnName = StringTable.StringTable.Get(52766),
						TableName = JW_Guides.TableName
					},
					new SqlColumn
					{
						ColumnName = StringTable.StringTable.Get(52808),
						TableName = JW_Guides.TableName
					}
				};
				string[] _UpdateColumns = new string[3]
				{
					StringTable.StringTable.Get(58544),
					StringTable.StringTable.Get(52808),
					StringTable.StringTable.Get(65744)
				};
				DateTime _UpdateTime = DateTime.Now;
				int _TaskTotalCount = aSelectedUuid.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				// Each batch holds at most EditorConfig.TaskCount ids. The batches run
				// concurrently, but they all share one DBHelper and its single open transaction,
				// so every write lands in one unit that commits or rolls back together.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), delegate(List<long> selectedUuids)
				{
					foreach (long selectedUuid in selectedUuids)
					{
						// A failure in any batch sets _TaskResult, and cancelling the command
						// makes the other batches stop at their next record. Without this check,
						// work would go on after the outcome is already a rollback.
						if (aComm.IsCancel || !_TaskResult)
						{
							aComm.Cancel();
							break;
						}
						// The row is read before the update so that UpdateLog records the values
						// as they were before this edit.
						DataTable table = _DBHelper.SelectValueByKeyWhere(_SelectColumns, new SqlWhere[1]
						{
							new SqlWhere(StringTable.StringTable.Get(27442), selectedUuid, EWhereOperate.Equal)
						});
						// The three steps run in order for each record: update the row, mark the
						// tree status as Edited, then write the log. A step runs only if the one
						// before it succeeded, and the first failure stops further steps for that
						// record.
						if (!DBEditor.UpdateTableWhere(aKey, StringTable.StringTable.Get(52744), _UpdateColumns, new object[3]
						{
							aData,
							_UpdateTime,
							_UpdateTime
						}, new SqlWhere(StringTable.StringTable.Get(27442), selectedUuid, EWhereOperate.Equal), _DBHelper))
						{
							_TaskResult = false;
						}
						else if (!_TreeStatus.UpdateEditStatus(EEditStatus.Edited, JW_Guides.TableName, selectedUuid.ToString(), 0u, _DBHelper))
						{
							_TaskResult = false;
						}
						else if (!Editor.BLL.EditorDB.BUDBSeries.UpdateLog(EOperate.Edit, table.ToList(), _DBHelper, 0u))
						{
							_TaskResult = false;
						}
						else
						{
							// The progress counter is shared by all batches, so it is incremented
							// atomically. The percent uses double math, so with 3 of 7 done it
							// reports 42 and does not overflow on large counts. It only counts
							// successful records, so a failed run never reaches 100.
							Interlocked.Increment(ref _TaskCurrentCount);
							aComm.CallBack((int)((double)_TaskCurrentCount * 100.0 / (double)_TaskTotalCount));
						}
					}
				});
				// The final check is made after every batch has finished. A late cancel or any
				// single failure discards the whole transaction, so callers never see a partial
				// bulk edit.
				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				// The tree status is committed only after the database commit succeeds, so edit
				// marks are kept only for changes that were saved.
				_TreeStatus.Commit();
				return true;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally
			{
				// The writer is released on every path, including the early return on cancel and
				// the exception path, so the next edit can get the database.
				_DBHelper.ReleaseWriter();
			}
		}

		/// <summary>
		/// Writes aData into the column named by aColumn on each selected record, together with
		/// three timestamp columns. aColumn is passed through as the column name with no check
		/// against a list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
		{
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aComm.IsCancel)
				{
					return false;
				}
				List<string> _UpdateColumns = new List<string>
				{
					aColumn,
					StringTable.StringTable.Get(52808),
					StringTable.StringTable.Get(52818),
					StringTable.StringTable.Get(65744)
				};
				DateTime _UpdateTime = DateTime.Now;
				int _TaskTotalCount = aSelectedUuid.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), delegate(List<long> selectedUuids)
				{
					foreach (long selectedUuid in selectedUuids)
					{
						if (aComm.IsCancel || !_TaskResult)
						{
							aComm.Cancel();
							break;
						}
						// The pre-edit snapshot selects only the key column, so the log entry for
						// this edit holds less data than the one in EditPause.
						DataTable table = _DBHelper.SelectValueByKeyWhere(new SqlColumn[1]
						{
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(27442),
								TableName = StringTable.StringTable.Get(52744)
							}
						}, new SqlWhere[1]
						{
							new SqlWhere(StringTable.StringTable.Get(27442), selectedUuid, EWhereOperate.Equal)
						});
						// The values line up by position with _UpdateColumns: aData first, then
						// the same timestamp for all three time columns.
						if (!DBEditor.UpdateTableWhere(aKey, StringTable.StringTable.Get(52744), _UpdateColumns.ToArray(), new object[4]
						{
							aData,
							_UpdateTime,
							_UpdateTime,
							_UpdateTime
						}, new SqlWhere(StringTable.StringTable.Get(27442), selectedUuid, EWhereOperate.Equal), _DBHelper))
						{
							_TaskResult = false;
						}
						else if (!_TreeStatus.UpdateEditStatus(EEditStatus.Edited, JW_Guides.TableName, selectedUuid.ToString(), 0u, _DBHelper))
						{
							_TaskResult = false;
						}
						else if (!Editor.BLL.EditorDB.BUDBSeries.UpdateLog(EOperate.Edit, table.ToList(), _DBHelper, 0u))
						{
							_TaskResult = false;
						}
						else
						{
							Interlocked.Increment(ref _TaskCurrentCount);
							aComm.CallBack((int)((double)_TaskCurrentCount * 100.0 / (double)_TaskTotalCount));
						}
					}
				});
				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				_TreeStatus.Commit();
				return true;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}

#if BGUIDES_TRACKPARA_FIELDS
		// Written for another product's layout: the 33 columns it writes are the guides' (the same StringTable names
		// BGuides.DelTrackPara and .TrackAddRestoreWorkers's GuideValidationTask write: Url11-Url310 and three more), but it fills them with tracking
		// parameter fields and domain parts (TrackParaHelper.GetParaField1-5/GetUrlField1-10, DomainHelper), a key and a
		// uid, read from 19 columns (StringTable 66440-66752) that no other file names and no guides table holds;
		// DafaultValueConfig.DefaultUrlKey and a 7-argument DBEditor.UpdateTableWhere stand nowhere either.
		// BGuides.TrackPara's AddTrackPara runs the job through the first commit's GuideValidationTask.ProcessGuideBatch (.TrackAddRestoreWorkers).
		/// <summary>
		/// Fills the PC and mobile tracking parameters and the derived URL and domain parts for
		/// each record. Stored values are reused where they exist, and the defaults are used
		/// otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
		{
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aCommand.IsCancel)
				{
					return false;
				}
				string[] _UpdateColumn = new string[33]
				{
					StringTable.StringTable.Get(65992),
					StringTable.StringTable.Get(66006),
					StringTable.StringTable.Get(66020),
					StringTable.StringTable.Get(66034),
					StringTable.StringTable.Get(66048),
					StringTable.StringTable.Get(66062),
					StringTable.StringTable.Get(66076),
					StringTable.StringTable.Get(66090),
					StringTable.StringTable.Get(66104),
					StringTable.StringTable.Get(66118),
					StringTable.StringTable.Get(66134),
					StringTable.StringTable.Get(66148),
					StringTable.StringTable.Get(66162),
					StringTable.StringTable.Get(66176),
					StringTable.StringTable.Get(66190),
					StringTable.StringTable.Get(66204),
					StringTable.StringTable.Get(66218),
					StringTable.StringTable.Get(66232),
					StringTable.StringTable.Get(66246),
					StringTable.StringTable.Get(66260),
					StringTable.StringTable.Get(66276),
					StringTable.StringTable.Get(66290),
					StringTable.StringTable.Get(66304),
					StringTable.StringTable.Get(66318),
					StringTable.StringTable.Get(66332),
					StringTable.StringTable.Get(66346),
					StringTable.StringTable.Get(66360),
					StringTable.StringTable.Get(66374),
					StringTable.StringTable.Get(66388),
					StringTable.StringTable.Get(66402),
					StringTable.StringTable.Get(52808),
					StringTable.StringTable.Get(52818),
					StringTable.StringTable.Get(65744)
				};
				// These are the 30 tracking and domain columns, which are _UpdateColumn without
				// the last three. They are passed to UpdateTableWhere as a separate column set.
				List<string> _ValidColumns = new List<string>
				{
					StringTable.StringTable.Get(65992),
					StringTable.StringTable.Get(66006),
					StringTable.StringTable.Get(66020),
					StringTable.StringTable.Get(66034),
					StringTable.StringTable.Get(66048),
					StringTable.StringTable.Get(66062),
					StringTable.StringTable.Get(66076),
					StringTable.StringTable.Get(66090),
					StringTable.StringTable.Get(66104),
					StringTable.StringTable.Get(66118),
					StringTable.StringTable.Get(66134),
					StringTable.StringTable.Get(66148),
					StringTable.StringTable.Get(66162),
					StringTable.StringTable.Get(66176),
					StringTable.StringTable.Get(66190),
					StringTable.StringTable.Get(66204),
					StringTable.StringTable.Get(66218),
					StringTable.StringTable.Get(66232),
					StringTable.StringTable.Get(66246),
					StringTable.StringTable.Get(66260),
					StringTable.StringTable.Get(66276),
					StringTable.StringTable.Get(66290),
					StringTable.StringTable.Get(66304),
					StringTable.StringTable.Get(66318),
					StringTable.StringTable.Get(66332),
					StringTable.StringTable.Get(66346),
					StringTable.StringTable.Get(66360),
					StringTable.StringTable.Get(66374),
					StringTable.StringTable.Get(66388),
					StringTable.StringTable.Get(66402)
				};
				// Only the first PC allowed domain is used, and it is the fallback for both the PC
				// and the mobile URL when the record yields no row. An empty domain list makes the
				// indexer throw; the catch then rolls back and the method returns false.
				string _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
				_ = AllowDomainFactory.GetMobileAllowDomain(aKey)[0];
				string _PCPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
				string _MPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 2);
				DateTime _UpdateTime = DateTime.Now;
				int _TaskTotalCount = aUUIDs.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				// Unlike the other edits, this one caps parallelism at 8 batches, because each
				// record runs a 21-column select and a 33-column update.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions
				{
					MaxDegreeOfParallelism = 8
				}, delegate(List<long> selectedUuids)
				{
					foreach (long selectedUuid in selectedUuids)
					{
						if (aCommand.IsCancel || !_TaskResult)
						{
							aCommand.Cancel();
							break;
						}
						DataTable table = _DBHelper.SelectValueByKeyWhere(new SqlColumn[21]
						{
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(27442),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66440),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66460),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66480),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66500),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66518),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66536),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66552),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66568),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66588),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66604),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66620),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66636),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66656),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66668),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66684),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66702),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66720),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66736),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(66752),
								TableName = StringTable.StringTable.Get(52744)
							},
							new SqlColumn
							{
								ColumnName = StringTable.StringTable.Get(52808),
								TableName = StringTable.StringTable.Get(52744)
							}
						}, new SqlWhere[1]
						{
							new SqlWhere(StringTable.StringTable.Get(27442), selectedUuid, EWhereOperate.Equal)
						});
						// These defaults cover a record whose select returns no rows. In that case
						// the PC and mobile parameters come from the shared format with suffix 1
						// or 2, and both URLs start as the first PC allowed domain.
						string key = string.Format(DafaultValueConfig.DefaultUrlKey, aKey.Key);
						string pcTrackingPara = _PCPara;
						string mobileTrackingPara = _MPara;
						string url = _DefaultUrl;
						string mObileUrl = _DefaultUrl;
						if (table.Rows.Count > 0)
						{
							// The filter is built from the StringTable format with the record id.
							// If it matches nothing, _Rows[0] throws, and the whole edit rolls
							// back through the catch.
							DataRow[] _Rows = table.Select(string.Format(StringTable.StringTable.Get(66800), selectedUuid));
							key = _Rows[0][StringTable.StringTable.Get(52808)].ToStringOrEmpty();
							pcTrackingPara = _Rows[0][StringTable.StringTable.Get(66440)].ToStringOrEmpty();
							mobileTrackingPara = _Rows[0][StringTable.StringTable.Get(66460)].ToStringOrEmpty();
							url = _Rows[0][StringTable.StringTable.Get(66480)].ToStringOrEmpty();
							mObileUrl = _Rows[0][StringTable.StringTable.Get(66500)].ToStringOrEmpty();
						}
						// The TryParse result is ignored on purpose. A missing or non-numeric key
						// leaves _Key at 0, and 0 is written instead of the edit failing.
						uint.TryParse(key, out uint _Key);
						string _Uid = aKey.Uid;
						// The 33 values must line up one to one with _UpdateColumn. The first 20
						// come from the PC parameter and URL, the next 10 from the mobile
						// parameter and URL, and the last three are the key, the uid and the
						// update time. Reordering either array writes values into the wrong
						// columns.
						if (!DBEditor.UpdateTableWhere(aKey, StringTable.StringTable.Get(52744), _UpdateColumn, new object[33]
						{
							pcTrackingPara,
							TrackParaHelper.GetParaField1(pcTrackingPara),
							TrackParaHelper.GetParaField2(pcTrackingPara),
							TrackParaHelper.GetParaField3(pcTrackingPara),
							TrackParaHelper.GetParaField4(pcTrackingPara),
							TrackParaHelper.GetParaField5(pcTrackingPara),
							DomainHelper.GetMainDoamin(url),
							DomainHelper.GetNoProtocolPara(url),
							DomainHelper.GetProtocol(url),
							DomainHelper.GetProtocolHead(url),
							TrackParaHelper.GetUrlField1(url),
							TrackParaHelper.GetUrlField2(url),
							TrackParaHelper.GetUrlField3(url),
							TrackParaHelper.GetUrlField4(url),
							TrackParaHelper.GetUrlField5(url),
							TrackParaHelper.GetUrlField6(url),
							TrackParaHelper.GetUrlField7(url),
							TrackParaHelper.GetUrlField8(url),
							TrackParaHelper.GetUrlField9(url),
							TrackParaHelper.GetUrlField10(url),
							mobileTrackingPara,
							TrackParaHelper.GetParaField1(mobileTrackingPara),
							TrackParaHelper.GetParaField2(mobileTrackingPara),
							TrackParaHelper.GetParaField3(mobileTrackingPara),
							TrackParaHelper.GetParaField4(mobileTrackingPara),
							TrackParaHelper.GetParaField5(mobileTrackingPara),
							DomainHelper.GetMainDoamin(mObileUrl),
							DomainHelper.GetNoProtocolPara(mObileUrl),
							DomainHelper.GetProtocol(mObileUrl),
							DomainHelper.GetProtocolHead(mObileUrl),
							_Key,
							_Uid,
							_UpdateTime
						}, new SqlWhere(StringTable.StringTable.Get(27442), selectedUuid, EWhereOperate.Equal), _DBHelper, _ValidColumns.ToArray()))
						{
							_TaskResult = false;
						}
						else if (!_TreeStatus.UpdateEditStatus(EEditStatus.Edited, JW_Guides.TableName, selectedUuid.ToString(), 0u, _DBHelper))
						{
							_TaskResult = false;
						}
						else if (!Editor.BLL.EditorDB.BUDBSeries.UpdateLog(EOperate.Edit, table.ToList(), _DBHelper, 0u))
						{
							_TaskResult = false;
						}
						else
						{
							Interlocked.Increment(ref _TaskCurrentCount);
							aCommand.CallBack((int)((double)_TaskCurrentCount * 100.0 / (double)_TaskTotalCount));
						}
					}
				});
				if (aCommand.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				_TreeStatus.Commit();
				return true;
			}
			catch (Exception e)
			{
				_DBHelper.Rollback();
				LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(160248), e);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}
#endif
	}
}
