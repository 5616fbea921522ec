using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Editor.Bll;
using Editor.Bll.Validate.Template;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorHolography
	{
		/// <summary>
		/// 数据验证
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aItem"></param>
		/// <param name="aColumns"></param>
		/// <param name="aValidAll"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<ValidResult> ToValid(DBKey aKey, MSeniorHolography aItem, List<string> aColumns,bool aValidAll)
		{
			// Collects one entry per failing column. It is shared across the parallel checks, so
			// every Add goes through the lock below.
			List<ValidResult> ValidationResultList = new List<ValidResult>();
			try
			{
				// When validation is switched off globally, the empty list is returned, so callers
				// see the row as valid.
				if (EditorConfig.IgnoreValidate == 1)
					return ValidationResultList;
				// A null row or a row tagged for deletion yields no errors and is never checked.
				if (aItem == null || aItem.Tag == ETagType.Delete)
					return ValidationResultList;
				if (aColumns == null || aColumns.Count == 0)
				{
					// A null or empty column list means every checked column of the row is
					// validated.
					// (AnchorText, LinkWeight, FromUrl, FilePath, 123, 23, 11, 2 and Nofollow, in no part, are dropped.)
					aColumns = new List<string>
					{
						Editor.Domain.EditorDB.TableColumn.CSeniorHolography.TargetUrl,
						Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ProUrl
					};
				}
				// When not validating all columns, this flag lets later iterations skip their
				// check once one error is found. Iterations already running still finish, so more
				// than one error can come back.
				bool needBreak = false;
				//多线程数据校验
				Parallel.ForEach(aColumns, column =>
				{
					// This is only a skip, not a stop. Columns whose check has already started are
					// not cancelled.
					if (needBreak == true)
						return;
					// Each column is validated on its own against the value read from the row, so
					// the order of results follows thread timing, not column order.
					ValidResult result = SeniorHolographyValidate.Validate(aKey, aItem.Get(column), column);
					if (result.IsError == true)
					{
						if (aValidAll == false)
							needBreak = true;
						// List<T> is not thread-safe, so concurrent adds must be serialised here.
						lock (ValidationResultList)
							ValidationResultList.Add(new ValidResult
							{
								UUID = aItem.UUID,
								ColumnName = column,
								ErrorCode = result.ErrorCode,
								Message = result.Message
							});
					}
				});
			}
			catch (Exception ex)
			{
				// Errors are logged, not rethrown. Whatever was collected before the failure is
				// still returned.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
			return ValidationResultList;
		}
		/// <summary>
		/// 重复数据判断
		/// </summary>
		/// <param name="aConn"></param>
		/// <param name="aParentUuids"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
		{
		}
#if BSENIORHOLOGRAPHY_DATACOMMON
		// Another data layer over another holography table: ConflictValid (SqlQueryBuilder, ValidTemp<>, JW_GoldEgg,
		// FormulaFactory), UpdateDefaultTag (a JW_GapDefault table no part holds), EditPause, EditDefault, AddTrackPara, DelTrackPara and Add (DataCommon<>,
		// MSeniorHolographyFactory, TaskCommand.WriteBar/WriteComplete; JW_SeniorHolography* column names with
		// Complete, ParentName, FilePath, AnchorText, LinkWeight, Nofollow columns that no holography table holds).
		// The written AddTrackPara/DelTrackPara (.TrackPara.cs) answer their callers.
		/// <summary>
		/// 冲突数据判断
		/// </summary>
		/// <param name="aConn"></param>
		/// <param name="aParentUuids"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
		{
			try
			{
				// When validation is off, no conflict entries are written to the shared
				// dictionary.
				if (EditorConfig.IgnoreValidate == 1)
					return;
				// A null or empty parent list leaves the shared conflict results untouched.
				if (aParentUuids == null || aParentUuids.Count == 0)
					return;
				//多线程安检冲突
				Parallel.ForEach(aParentUuids, RowUUID =>
				{
					// A failure for one parent is logged and does not stop the checks for the
					// other parents.
					try
					{
						MSeniorHolography _ReleasePageModel = new MSeniorHolography();
						List<ValidResult> validationResultList = new List<ValidResult>();
						#region 冲突信息获取
						// Every parallel iteration builds its own helper on the same connection,
						// so all queries share that connection.
						DBHelper _DBHelper = new DBHelper(aConn);
						string JW_GoldEggTableName = JW_GoldEgg.TableName;
						string JW_GoldEggUUID = JW_GoldEgg.JW_GoldEggUUID;
						string JW_GoldEggParent = JW_GoldEgg.JW_GoldEggParent;
						string JW_GoldEggAnchorText = JW_GoldEgg.JW_GoldEggAnchorText;

						SqlQueryBuilder _Sqlsb = new SqlQueryBuilder();
						_Sqlsb.FromTable = JW_GoldEggTableName;
						_Sqlsb.SelectColumn.Add(new SqlColumn
						{
							ColumnName = "COUNT(*)",
							FieldAlias = "SyncCount",
						});
						// The anchor texts are concatenated with commas. Only the count is read
						// below.
						_Sqlsb.SelectColumn.Add(new SqlColumn
						{
							ColumnName = "GROUP_CONCAT(" + JW_GoldEggAnchorText + ", ',')",
							FieldAlias = "ANCHORTEXT"
						});
						SqlFilter _Filter = new SqlFilter();
						_Filter.Filters.Add(new SqlFilterCondition
						{
							ColumnName = JW_GoldEggParent,
							Value1 = RowUUID.ToString(),
							Operator = ECompare.Eq
						});
						// Rows with an empty anchor text are left out of both the count and the
						// concatenation.
						_Filter.Filters.Add(new SqlFilterCondition
						{
							ColumnName = JW_GoldEggAnchorText,
							Value1 = "",
							Operator = ECompare.NOTEq
						});
						// Grouping by parent gives at most one result row, because the filter
						// fixes a single parent.
						_Filter.GroupByColumns.Add(JW_GoldEggParent);
						_Sqlsb.Filter = _Filter;
						DataTable _Table = _DBHelper.ExecuteQuery(_Sqlsb.ToSql());
						#endregion
						if (_Table != null && _Table.Rows.Count > 0)
						{
							DataRow _Row = _Table.Rows[0];
							// The number of matching child rows for this parent is passed to the
							// publish check as the sync count.
							long syncTimes = _Row["SyncCount"].ToLong();
							string message = null;
							ValidResult result = SeniorHolographyValidate.ValidatePublish(syncTimes, message, _ReleasePageModel);
							if (result.IsError == true)
							{
								validationResultList.Add(result);
							}
						}

						if (validationResultList != null && validationResultList.Count > 0)
						{
							// The entry is created under the dictionary lock, so two threads
							// cannot both create it for the same parent.
							lock (FormulaFactory.ValidConflictResultDic)
							{
								if (FormulaFactory.ValidConflictResultDic.ContainsKey(RowUUID) == false)
									FormulaFactory.ValidConflictResultDic[RowUUID] = new ValidTemp<ValidResult>
									{
										HasValid = new HashSet<EValidType>(),
										ValidationResultList = new List<ValidResult>()
									};
							}
							// Later writes lock the entry's own set instead of the dictionary, so
							// different parents do not block each other.
							lock (FormulaFactory.ValidConflictResultDic[RowUUID].HasValid)
							{
								// Marks this parent as checked for the Syn type and appends its
								// errors to any that are already stored.
								FormulaFactory.ValidConflictResultDic[RowUUID].HasValid.Add(EValidType.Syn);
								FormulaFactory.ValidConflictResultDic[RowUUID].ValidationResultList.AddRange(validationResultList);
							}
						}
					}
					catch (Exception ex)
					{
						App.Logging.LogContext.GetLogger().Print.Error(ex);
					}
				});
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// 重置Default标签
		/// </summary>
		/// <param name="aConn"></param>
		/// <param name="aIndexs"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
		{
			try
			{
				// A null or empty list runs no update.
				if (aIndexs == null || aIndexs.Count == 0)
					return;
				// Ids are split into chunks of the configured task size. Each chunk runs as one
				// UPDATE with its own helper on the shared connection.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), _Uuids =>
				{
					DBHelper _db = new DBHelper(aConn);
					string _SqlTag = string.Empty;
					// A single id uses the equality form; larger chunks use IN lists of
					// comma-joined ids.
					if (_Uuids.Count == 1)
					{
						long _Temp = _Uuids.First();
						// The analyzer-form SQL checks the link page against this table through a
						// subquery. The plain form compares the link page with the ids directly.
						if (EditorConfig.IsUsingAnalyzerSql)
						{
							_SqlTag = $@"Update {JW_GapDefault.TableName} Set {JW_GapDefault.JW_GapDefaultTag} = Case WHEN {JW_GapDefault.JW_GapDefaultLinkPage} IN(SELECT {JW_SeniorHolography.JW_SeniorHolographyUUID}  FROM {JW_SeniorHolography.TableName} where {JW_SeniorHolography.JW_SeniorHolographyUUID} = { _Temp }) AND {JW_GapDefault.JW_GapDefaultFromPage} IN(SELECT {JW_GapDefault.JW_GapDefaultParent}  FROM {JW_GapDefault.TableName} where {JW_GapDefault.JW_GapDefaultParent} = { _Temp }) THEN{((int)ETagType.Default)} ELSE {((int)ETagType.Update)} END WHERE {JW_GapDefault.JW_GapDefaultParent} = { _Temp }";
						}
						else
						{
							_SqlTag = $@"Update {JW_GapDefault.TableName} Set {JW_GapDefault.JW_GapDefaultTag} = Case WHEN {JW_GapDefault.JW_GapDefaultLinkPage} = {_Temp} AND {JW_GapDefault.JW_GapDefaultFromPage} IN(SELECT {JW_GapDefault.JW_GapDefaultParent}  FROM {JW_GapDefault.TableName} where {JW_GapDefault.JW_GapDefaultParent} = { _Temp }) THEN{((int)ETagType.Default)} ELSE {((int)ETagType.Update)} END WHERE {JW_GapDefault.JW_GapDefaultParent} = { _Temp }";
						}
					}
					else
					{
						string RoweUUIDs = string.Join(",", _Uuids);
						if (EditorConfig.IsUsingAnalyzerSql)
						{
							_SqlTag = $@"Update {JW_GapDefault.TableName} Set {JW_GapDefault.JW_GapDefaultTag} = Case WHEN {JW_GapDefault.JW_GapDefaultLinkPage} IN(SELECT {JW_SeniorHolography.JW_SeniorHolographyUUID}  FROM {JW_SeniorHolography.TableName} where {JW_SeniorHolography.JW_SeniorHolographyUUID} IN({RoweUUIDs})) AND {JW_GapDefault.JW_GapDefaultFromPage} IN(SELECT {JW_GapDefault.JW_GapDefaultParent}  FROM {JW_GapDefault.TableName} where {JW_GapDefault.JW_GapDefaultParent} IN({RoweUUIDs})) THEN{((int) ETagType.Default)} ELSE {((int) ETagType.Update)} END WHERE {JW_GapDefault.JW_GapDefaultParent} IN({RoweUUIDs})";
						}
						else
						{
							// Rows under these parents get the Default tag only when their link
							// page is one of the ids and their from page is itself a parent within
							// the same set. Every other row under these parents is reset to
							// UnDefault.
							_SqlTag = $@"UPDATE {JW_GapDefault.TableName} SET {JW_GapDefault.JW_GapDefaultTag}=(CASE WHEN {JW_GapDefault.JW_GapDefaultLinkPage} IN ({RoweUUIDs}) AND {JW_GapDefault.JW_GapDefaultFromPage} IN (SELECT {JW_GapDefault.JW_GapDefaultParent} FROM {JW_GapDefault.TableName} WHERE {JW_GapDefault.JW_GapDefaultParent} IN ({RoweUUIDs})) THEN {((int) ETagType.Default)} ELSE {((int) ETagType.Update)} END) WHERE {JW_GapDefault.JW_GapDefaultParent} IN ({RoweUUIDs})";
						}
					}
					Console.WriteLine("[EditRow] SQL:" + Environment.NewLine + _SqlTag);
					_db.ExecuteNonQuery(_SqlTag);
				});
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}

	/// <summary>
	/// 编辑暂停
	/// </summary>
	/// <param name="aComm"></param>
	/// <param name="aKey"></param>
	/// <param name="aSelectedUuid"></param>
	/// <param name="aData"></param>
	/// <returns></returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
		{
			// The transaction begins before the try block, so the catch can always roll it back
			// and the finally can always release the writer.
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				// A cancel seen before any work returns false. The finally block still releases
				// the writer.
				if (aComm.IsCancel) return false;
				#region 变量赋值

				SqlColumn[] _SelectColumns = {
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyUUID, TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyParentName,
						TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyUpdateTime,
						TableName = JW_SeniorHolography.TableName
					}
				};
				string[] _UpdateColumns = {
					JW_SeniorHolography.JW_SeniorHolographyPause,
					JW_SeniorHolography.JW_SeniorHolographyUpdateTime,
					JW_SeniorHolography.JW_SeniorHolographyComplete
				};
				// One timestamp is taken up front, so every row edited in this batch gets the same
				// update time.
				DateTime _UpdateTime = DateTime.Now;

				int _TaskTotalCount = aSelectedUuid.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				#endregion

				// Each chunk loads only the columns listed above, then writes back just the update
				// columns.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Uuids =>
				{
					MSeniorHolography _Temp = new DataCommon<MSeniorHolography>(aKey).GetDetail(_Uuids[0], _SelectColumns);
					if (_Temp == null)
						return;
					_Temp.Pause = aData;
					_Temp.UpdateTime = _UpdateTime;
					// Clearing Complete marks the row as changed and not yet finished.
					_Temp.Complete = 0;
					//最终执行编辑行
					if (MSeniorHolographyFactory.RowEdit(aKey, _Temp, _UpdateColumns) == false)
					{
						// A failed write still advances the counter but makes the whole batch roll
						// back after the loop.
						Interlocked.Increment(ref _TaskCurrentCount);
						_TaskResult = false;
						return;
					}

					Interlocked.Increment(ref _TaskCurrentCount);
					// The multiplication is done in int before the float division. For example, 3
					// of 4 gives 300 / 4f = 75.
					int percent = (int)Math.Round(100 * _TaskCurrentCount / (float)_TaskTotalCount);
					if (_TaskCurrentCount == _TaskTotalCount)
						aComm.WriteComplete();
					aComm.WriteBar(percent);
				});
				// Cancelling during the loop or any failed row discards every change made in the
				// batch.
				if (aComm.IsCancel || _TaskResult == false)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				// Tree edit status is committed only after the database commit succeeds.
				_TreeStatus.Commit();
				return true;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
			return false;
		}

		/// <summary>
		/// 编辑Default
		/// </summary>
		/// <param name="aComm"></param>
		/// <param name="aKey"></param>
		/// <param name="aSelectedUuid"></param>
		/// <param name="aData"></param>
		/// <param name="aColumn"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
		{
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aComm.IsCancel) return false;
				#region 变量赋值

				SqlColumn[] _SelectColumns = {
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyUUID, TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyParentName,
						TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyUpdateTime,
						TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyTag,
						TableName = JW_SeniorHolography.TableName
					}
				};
				List<string> _UpdateColumns = new List<string>
				{
					aColumn,
					JW_SeniorHolography.JW_SeniorHolographyUpdateTime,
					JW_SeniorHolography.JW_SeniorHolographyTag,
					JW_SeniorHolography.JW_SeniorHolographyComplete
				};
				// The value is validated once for the whole batch, because the same value goes
				// into every row.
				string ValidColumn = aColumn;
				ValidResult _Result = SeniorHolographyValidate.Validate(aKey, aData, aColumn);
				LocalStatusModel _ErrorModel = null;
				if (_Result.IsError == true)
				{
					_ErrorModel = new LocalStatusModel();
					_ErrorModel.ColumnName = ValidColumn;
					_ErrorModel.ErrorCode = _Result.ErrorCode;
				}
				DateTime _UpdateTime = DateTime.Now;

				int _TaskTotalCount = aSelectedUuid.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				#endregion

				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Uuids =>
				{
					MSeniorHolography _Temp = new DataCommon<MSeniorHolography>(aKey).GetDetail(_Uuids[0], _SelectColumns);
					if (_Temp == null)
						return;
					_Temp.Set(aColumn, aData);
					_Temp.UpdateTime = _UpdateTime;
					_Temp.Complete = 0;
					// The row's tag is recomputed from its current tag and whether the new value
					// failed validation.
					_Temp.Tag = CommCommand.ValueToTag(_Temp.Tag, _ErrorModel != null);
					//最终执行编辑行
					if (MSeniorHolographyFactory.RowEdit(aKey, _Temp, _UpdateColumns) == false)
					{
						Interlocked.Increment(ref _TaskCurrentCount);
						_TaskResult = false;
						return;
					}

					Interlocked.Increment(ref _TaskCurrentCount);
					int percent = (int)Math.Round(100 * _TaskCurrentCount / (float)_TaskTotalCount);
					if (_TaskCurrentCount == _TaskTotalCount)
						aComm.WriteComplete();
					aComm.WriteBar(percent);
				});
				if (aComm.IsCancel || _TaskResult == false)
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
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
			return false;
		}

		/// <summary>
		/// 追加追踪参数
		/// </summary>
		/// <param name="aCommand"></param>
		/// <param name="aKey"></param>
		/// <param name="aUUIDs"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
		{
			#region 锁区域
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aCommand.IsCancel) return false;
				#region 变量赋值
				SqlColumn[] _SelectColumn =
				{
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyTargetUrl,
						TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyProUrl,
						TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyUUID,
						TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyParent,
						TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyParentName,
						TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyUpdateTime,
						TableName = JW_SeniorHolography.TableName

					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyTag,
						TableName = JW_SeniorHolography.TableName

					}
				};
				string[] _UpdateColumn =
				{
					JW_SeniorHolography.JW_SeniorHolographyTargetUrl,
					JW_SeniorHolography.JW_SeniorHolographyProUrl,
					JW_SeniorHolography.JW_SeniorHolographyUpdateTime,
					JW_SeniorHolography.JW_SeniorHolographyTag,
					JW_SeniorHolography.JW_SeniorHolographyComplete
				};
			    List<string> _ValidColumns = new List<string>
				{
					JW_SeniorHolography.JW_SeniorHolographyTargetUrl,
					JW_SeniorHolography.JW_SeniorHolographyProUrl
				}; 

				// The first allowed PC domain is read here but is not used below. An empty domain
				// list would throw, and the catch would then roll the batch back.
				string _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
				// The tracking parameter text is formatted with the database key and is the same
				// for every row.
				string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
				DateTime _UpdateTime = DateTime.Now;

				int _TaskTotalCount = aUUIDs.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				#endregion
				// At most eight chunks are edited at the same time.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, _Uuids =>
				{
					MSeniorHolography _Temp = new DataCommon<MSeniorHolography>(aKey).GetDetail(_Uuids[0], _SelectColumn);
					if (_Temp == null)
						return;
					_Temp.UpdateTime = _UpdateTime;
					_Temp.Complete = 0;

					// A row whose URLs need no change is skipped without counting toward progress
					// or failing the batch.
					if (!_SetValue(_Temp, _ValidColumns, _Para))
						return;

					DbConnection conn = _DBHelper.Current;
					//计算标签
					_Temp.Tag = BTags.ComputeFormulaTags(conn, _Temp, _UpdateColumn);

					//最终执行编辑行
					if (MSeniorHolographyFactory.RowEdit(aKey, _Temp, _UpdateColumn) == false)
					{
						Interlocked.Increment(ref _TaskCurrentCount);
						_TaskResult = false;
						return;
					}

					Interlocked.Increment(ref _TaskCurrentCount);
					int percent = (int)Math.Round(100 * _TaskCurrentCount / (float)_TaskTotalCount);
					if (_TaskCurrentCount == _TaskTotalCount)
						aCommand.WriteComplete();
					aCommand.WriteBar(percent);
				});
				if (aCommand.IsCancel || _TaskResult == false)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				_TreeStatus.Commit();
				#endregion
				return true;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error("追加追踪错误", ex);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static bool _SetValue(MSeniorHolography aRow, List<string> aColumns, string defaultUrl)
		{
			try
			{
				bool _Change = false;
				if (aRow == null)
					return false;

				foreach (string column in aColumns)
				{
					switch (column)
					{
						case JW_SeniorHolography.JW_SeniorHolographyTargetUrl://编辑行支持自定义字段参数追加
							// When the helper reports no change, this column is skipped and the
							// row keeps its old value.
							URLEditResult _Result = JW_SeniorHolographyBll.AddTrackPara(aRow.TargetUrl, defaultUrl);
							if (_Result.Result == false)
								continue;
							aRow.TargetUrl = _Result.NewValue;
							_Change = true;
							break;
						case JW_SeniorHolography.JW_SeniorHolographyProUrl:
							URLEditResult _AccesoriesResult = JW_SeniorHolographyBll.AddTrackPara(aRow.ProUrl, defaultUrl);
							if (_AccesoriesResult.Result == true)
							{
								aRow.ProUrl = _AccesoriesResult.NewValue;
								_Change = true;
							}
							break;
						default:
							break;
					}
				}
				return _Change;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error("_SetPCLocation错误", ex);
				return false;
			}
		}

		/// <summary>
		/// 删除追踪参数
		/// </summary>
		/// <param name="aCommand"></param>
		/// <param name="aKey"></param>
		/// <param name="aUUIDs"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
		{

			#region 锁区域
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aCommand.IsCancel) return false;
				#region 变量赋值
				SqlColumn[] _SelectColumn =
				{
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyTargetUrl,
						TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyProUrl,
						TableName = JW_SeniorHolography.TableName
					},

					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyUUID,
						TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyParentName,
						TableName = JW_SeniorHolography.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyUpdateTime,
						TableName = JW_SeniorHolography.TableName

					},
					new SqlColumn
					{
						ColumnName = JW_SeniorHolography.JW_SeniorHolographyTag,
						TableName = JW_SeniorHolography.TableName

					}
				};
				string[] _UpdateColumn =
				{
					JW_SeniorHolography.JW_SeniorHolographyTargetUrl,
					JW_SeniorHolography.JW_SeniorHolographyProUrl,
					JW_SeniorHolography.JW_SeniorHolographyUpdateTime,
					JW_SeniorHolography.JW_SeniorHolographyTag,
					JW_SeniorHolography.JW_SeniorHolographyComplete
				};
			    List<string> _ValidColumns = new List<string>
				{
					JW_SeniorHolography.JW_SeniorHolographyTargetUrl,
					JW_SeniorHolography.JW_SeniorHolographyProUrl
				}; 

				DateTime _UpdateTime = DateTime.Now;

				int _TaskTotalCount = aUUIDs.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				#endregion

				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, _Uuids =>
				{
					MSeniorHolography _Temp = new DataCommon<MSeniorHolography>(aKey).GetDetail(_Uuids[0], _SelectColumn);
					if (_Temp == null)
						return;
					_Temp.UpdateTime = _UpdateTime;
					_Temp.Complete = 0;

					// A row with nothing to remove is skipped and does not fail the batch.
					if (!_RemoveValue(_Temp, _ValidColumns))
					{
						Interlocked.Increment(ref _TaskCurrentCount);
						return;
					}

					DbConnection conn = _DBHelper.Current;
					//计算标签
					_Temp.Tag = BTags.ComputeFormulaTags(conn, _Temp, _UpdateColumn);
					//最终执行编辑行
					if (MSeniorHolographyFactory.RowEdit(aKey, _Temp, _UpdateColumn) == false)
					{
						Interlocked.Increment(ref _TaskCurrentCount);
						_TaskResult = false;
						return;
					}

					Interlocked.Increment(ref _TaskCurrentCount);
					int percent = (int)Math.Round(100 * _TaskCurrentCount / (float)_TaskTotalCount);
					if (_TaskCurrentCount == _TaskTotalCount)
						aCommand.WriteComplete();
					aCommand.WriteBar(percent);
				});
				if (aCommand.IsCancel || _TaskResult == false)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				_TreeStatus.Commit();
				#endregion

				return true;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error("删除追踪错误", ex);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}


#endif
		// _RemoveValue is in the build: its columns stand as CSeniorHolography.TargetUrl/ProUrl, its removal as
		// UrlParameterEditor.RemoveUrlParameter; UpdateTrackPara (.WordTrackCheck) reaches it through RemoveTrackParaFromColumns.
		[MethodImpl(MethodImplOptions.NoInlining)]
		static bool _RemoveValue(MSeniorHolography aRow, List<string> aColumns)
		{
			try
			{
				bool _Change = false;
				if (aRow == null)
					return false;

				foreach (string column in aColumns)
				{
					switch (column)
					{
						case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.TargetUrl:
							URLEditResult _Result = UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aRow.TargetUrl);
							if (_Result.Result == false)
								continue;
							aRow.TargetUrl = _Result.NewValue;
							_Change = true;
							break;
						case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ProUrl:
							URLEditResult _AccesoriesResult = UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aRow.ProUrl);
							if (_AccesoriesResult.Result == true)
							{
								aRow.ProUrl = _AccesoriesResult.NewValue;
								_Change = true;
							}
							break;
						default:
							break;
					}
				}
				return _Change;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error("_SetPCLocation错误", ex);
				return false;
			}
		}


#if BSENIORHOLOGRAPHY_DATACOMMON
		/// <summary>
		/// 插入行
		/// </summary>
		/// <param name="aComm"></param>
		/// <param name="aKey"></param>
		/// <param name="aParents"></param>
		/// <param name="aData"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorHolography aData)
		{
			DBHelper _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			// Grid index and tree status changes are applied only after the database commit, in
			// that order.
			GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aComm.IsCancel) return false;
				#region 变量赋值
				SqlColumn[] _ParentSelectColumns =
				{
					new SqlColumn
					{
						ColumnName = JW_Group.JW_GroupUUID, TableName = JW_Group.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_Group.JW_GroupTag, TableName = JW_Group.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_Group.JW_GroupName, TableName = JW_Group.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_Group.JW_GroupCCAlias, TableName = JW_Group.TableName
					},
				};
				int _TaskTotalCount = aParents.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				#endregion

				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), _Uuids =>
				{
					MGroup _Parent = new DataCommon<MGroup>(aKey).GetDetail(_Uuids[0], _ParentSelectColumns);
					// Each parent gets its own clone, so the shared template row is never changed.
					MSeniorHolography _Temp = aData.CloneAs();
					_Temp.Parent = _Uuids[0];
					if (_Parent != null)
					{
						PMA _PMA = new PMA(aKey);
						_PMA.PSS.JW_SeniorHolographyNS.Model = _Temp;
						_Parent.Current = _PMA;
						CCA cca = new CCA(_Parent, _PMA);
						// Setting 0 copies the parent group's name. Any other value builds the
						// name with the configured generate mode.
						switch (EditorConfig.JW_SeniorHolographyAddAccording)
						{
							case 0:
								_Temp.ParentName = _Parent.Name;
								break;
							default:
								_Temp.ParentName = cca.Run(EditorConfig.JW_SeniorHolographyNameGenerateMode);
								break;
						}
					}
					else
					{
						// When no parent group is found, the row is still inserted, with an empty
						// parent name.
						_Temp.ParentName = "";
					}

					//计算标签
					_Temp.Tag = BTags.ComputeFormulaTags(_DBHelper.Current, _Temp, new List<string>());

					//最终执行编辑行
					if (MSeniorHolographyFactory.RowAdd(aKey, _Temp) == false)
					{
						Interlocked.Increment(ref _TaskCurrentCount);
						_TaskResult = false;
						return;
					}
					// The parent is flagged as edited only after the row has been inserted.
					_TreeStatus.SetEditStatus(_Temp.Parent);

					//补充格位表
					_GridAgent.SetAddInfo(_Temp.UUID, ProcessStatusFactory.GetMode(_Temp.Tag), _Uuids.Count);
					Interlocked.Increment(ref _TaskCurrentCount);
					int percent = (int)Math.Round(100 * _TaskCurrentCount / (float)_TaskTotalCount);
					if (_TaskCurrentCount == _TaskTotalCount)
						aComm.WriteComplete();
					aComm.WriteBar(percent);
				});

				if (aComm.IsCancel || _TaskResult == false)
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
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
			return false;
		}
#endif
	}
}
