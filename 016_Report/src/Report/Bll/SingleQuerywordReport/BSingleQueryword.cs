/*
 * Reads and writes rows of the SingleQueryword table through one shared data-access object, plus
 * queries for a top search-term list and for paged grids. Each call gets a connection from its
 * DBKey (GetByIndex takes one directly), asks the data-access object for a command, binds model
 * values and runs it. Write methods add up the affected-row counts and return -1 on any exception.
 * Read methods build MSingleQueryword models through ReaderToModel. GridLoadData takes an ordered
 * ID list, loads the matching rows through GetListData and re-sorts them back into the order of
 * that list. Every exception is logged and swallowed rather than rethrown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.DataInterface.Basic;
using Report.DataInterface.ReportDB.Basic;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.Config;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Report.MainReport.Model;
using Report.Model.Log;
// ReSharper disable CanSimplifyDictionaryTryGetValueWithGetValueOrDefault

namespace Report.Bll.SingleQuerywordReport
{
	/// <summary>
	/// 单层关键词数据表：单层关键词数据表，包括：账户，推广计划，推广组，创意，关键词
	/// 返回：MSingleQueryword
	/// </summary>
	public class BSingleQueryword
	{
		/// <summary>
		/// The data-access object every method goes through. It is set once by the static
		/// constructor, so all calls share one instance and none of them checks it for null.
		/// </summary>
		private static readonly ISingleQueryword dal;

		/// <summary>
		/// Runs before the first use of any member. If BLLFactory.SingleQueryword throws here, the
		/// type cannot be initialised and every later call to this class fails with a
		/// TypeInitializationException.
		/// </summary>
		static BSingleQueryword()
		{
			dal = BLLFactory.SingleQueryword;
		}

#region DBSQLite
		/// <summary>
		/// 连接
		/// </summary>
		/// <param name="aKey"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static DbConnection getConn(DBKey aKey)
		{
			// The connection is looked up again on each call from the DBKey. Nothing in this class
			// closes or disposes it, so its lifetime stays with the connection manager.
			return BLLFactory.DBManager.DbCon.GetConn(aKey);
		}
		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aList"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Insert(DBKey aKey, List<MSingleQueryword> aList)
		{
			// One insert command is built once and reused for the whole list, with its parameters
			// rebound for each model. Three models that each insert one row return 3. An empty
			// list returns 0 without running any statement. If a later row fails, -1 is returned
			// and does not say how many rows were already written.
			try
			{
				int rowCount = 0;

				DbConnection conn = getConn(aKey);
				DbCommand aComm = dal.GetInsertCommand(conn);

				foreach (MSingleQueryword model in aList)
				{
					dal.SetParameter(aComm, model);
					int rows = dal.ExecuteNonQuery(aComm);
					rowCount = rowCount + rows;
				}
				return rowCount;
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
				return -1;
			}
		}
		/// <summary>
		/// 替换
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aList"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Replace(DBKey aKey, List<MSingleQueryword> aList)
		{
			try
			{
				int rowCount = 0;

				DbConnection conn = getConn(aKey);
				// Same flow as Insert, but with the replace command. The result is the sum of
				// whatever ExecuteNonQuery reports for each statement, so a replace that removes a
				// row and inserts one may count differently from a plain insert.
				DbCommand aComm = dal.GetReplaceCommand(conn);

				foreach (MSingleQueryword model in aList)
				{
					dal.SetParameter(aComm, model);
					int rows = dal.ExecuteNonQuery(aComm);
					rowCount = rowCount + rows;
				}
				return rowCount;
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
				return -1;
			}
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aWheres"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Delete(DBKey aKey, List<SqlWhere> aWheres)
		{
			try
			{
				DbConnection conn = getConn(aKey);
				// A single statement whose conditions come entirely from aWheres. The affected-row
				// count is returned, or -1 if building or running the command threw.
				DbCommand aComm = dal.GetDeleteCommand(conn, aWheres);

				return dal.ExecuteNonQuery(aComm);
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
				return -1;
			}
		}
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aWheres"></param>
		/// <param name="aValueList"></param>
		/// <param name="aValueColumns"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Update(DBKey aKey, List<SqlWhere> aWheres, List<MSingleQueryword> aValueList, params string[] aValueColumns)
		{
			try
			{
				int rowCount = 0;

				DbConnection conn = getConn(aKey);
				// The where conditions are only given when the command is built. Each model then
				// binds just the values of aValueColumns before its execution, so every iteration
				// targets the rows matched by the same aWheres, and the counts are summed.
				DbCommand aComm = dal.GetUpdateCommand(conn, aWheres, aValueColumns);

				foreach (MSingleQueryword model in aValueList)
				{
					dal.SetParameter(aComm, model, aValueColumns);
					int rows = dal.ExecuteNonQuery(aComm);
					rowCount = rowCount + rows;
				}
				return rowCount;
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
				return -1;
			}
		}
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aWheres"></param>
		/// <param name="aValue"></param>
		/// <param name="aValueColumn"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)

		{
			try
			{
				DbConnection conn = getConn(aKey);
				// Single-column update: the one column name is wrapped in an array so it can use
				// the same command builder as the multi-column overload, and the value is then
				// bound by column name.
				DbCommand aComm = dal.GetUpdateCommand(conn, aWheres, new[] { aValueColumn });
				dal.SetParameter(aComm, aValueColumn, aValue);
				return dal.ExecuteNonQuery(aComm);
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
				return -1;
			}
		}
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aIndexs"></param>
		/// <param name="aValue"></param>
		/// <param name="aValueColumn"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Update(DBKey aKey, List<string> aIndexs, object aValue, string aValueColumn)
		{
			try
			{
				List<SqlWhere> wheres = new List<SqlWhere>();
				// With a null or empty index list there is no row to update: without a condition
				// the update would change every row.
				if (aIndexs != null && aIndexs.Count > 0)
				{
					// One ID gives an equality condition on ReportUuid. Two or more give a contain
					// condition over the whole list, so ["a"] matches ReportUuid = a and ["a","b"]
					// matches either value in one statement.
					if (aIndexs.Count == 1)
					{
						SqlWhere where = dal.GetWhereEqual(ESqlConnectionSign.And, MSingleQueryword.P_ReportUuid, aIndexs[0]);
						wheres.Add(where);
					}
					else
					{
						SqlWhere where = dal.GetWhereContain(ESqlConnectionSign.And, MSingleQueryword.P_ReportUuid, aIndexs);
						wheres.Add(where);
					}
				}
				else
				{
					return 0;
				}

				DbConnection conn = getConn(aKey);
				DbCommand aComm = dal.GetUpdateCommand(conn, wheres, new[] { aValueColumn });
				dal.SetParameter(aComm, aValueColumn, aValue);
				return dal.ExecuteNonQuery(aComm);
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
				return -1;
			}
		}
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aIndex"></param>
		/// <param name="aValue"></param>
		/// <param name="aValueColumn"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Update(DBKey aKey, string aIndex, object aValue, string aValueColumn)
		{
			try
			{
				List<SqlWhere> wheres = new List<SqlWhere>();
				// Matches rows whose ReportUuid equals aIndex. Unlike the list overload, there is
				// no empty check here, so aIndex is handed to GetWhereEqual as it is.
				SqlWhere where = dal.GetWhereEqual(ESqlConnectionSign.And, MSingleQueryword.P_ReportUuid, aIndex);
				wheres.Add(where);

				DbConnection conn = getConn(aKey);
				DbCommand aComm = dal.GetUpdateCommand(conn, wheres, new[] { aValueColumn });
				dal.SetParameter(aComm, aValueColumn, aValue);
				return dal.ExecuteNonQuery(aComm);
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
				return -1;
			}
		}
		/// <summary>
		/// 读取一条数据
		/// </summary>
		/// <param name="aConn"></param>
		/// <param name="aReportUuid">报告编号</param>
		/// <param name="aColumns"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static MSingleQueryword GetByIndex(DbConnection aConn, string aReportUuid, params SqlColumn[] aColumns)
		{
			// Uses the caller's connection instead of a DBKey, so the caller controls which
			// database is read and owns that connection.
			try
			{
				List<SqlWhere> wheres = new List<SqlWhere>();
				SqlWhere where = dal.GetWhereEqual(ESqlConnectionSign.And, MSingleQueryword.P_ReportUuid, aReportUuid);
				wheres.Add(where);

				List<MSingleQueryword> list = new List<MSingleQueryword>();

				// Sorts and groups are passed as null, so the order of matching rows is up to the
				// database, and "first" means whichever row the reader returns first.
				DbCommand aComm = dal.GetSelectCommand(aConn, wheres, null, null, aColumns);
				using (DbDataReader reader = dal.ExecuteReader(aComm))
				{
					if (reader != null)
					{
						while (reader.Read())
						{
							MSingleQueryword item = new MSingleQueryword();

							ReaderToModel(reader, item, aColumns);
							list.Add(item);
							// Stops after the first row, so any further rows with the same
							// ReportUuid are ignored.
							break;
						}
					}
				}
				if (list.Count > 0)
				{
					return list[0];
				}


				// Both no match and an exception (below) give null, so a caller cannot tell the
				// two apart from the result.
				return null;
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
				return null;
			}
		}
		/// <summary>
		/// 查询数据
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aWheres"></param>
		/// <param name="aSorts"></param>
		/// <param name="aGroups"></param>
		/// <param name="aColumns"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<MSingleQueryword> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				// An empty list means the query ran and matched nothing. Null is returned only
				// when an exception was caught, so callers should check for null before iterating.
				List<MSingleQueryword> list = new List<MSingleQueryword>();

				DbConnection conn = getConn(aKey);
				DbCommand aComm = dal.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
				using (DbDataReader reader = dal.ExecuteReader(aComm))
				{
					if (reader != null)
					{
						while (reader.Read())
						{
							MSingleQueryword item = new MSingleQueryword();

							ReaderToModel(reader, item, aColumns);
							list.Add(item);
						}
					}
				}

				return list;
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
				return null;
			}
		}
		/// <summary>
		/// 获取首行数据
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aWheres"></param>
		/// <param name="aSorts"></param>
		/// <param name="aGroups"></param>
		/// <param name="aColumns"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static Object GetScalar(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				DbConnection conn = getConn(aKey);
				DbCommand aComm = dal.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);

				// Returns whatever dal.ExecuteScalar yields for the built select, or null on
				// exception.
				return dal.ExecuteScalar(aComm);
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
				return null;
			}
		}
		/// <summary>
		///  获取查询数据
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aWheres"></param>
		/// <param name="aSorts"></param>
		/// <param name="aGroups"></param>
		/// <param name="aCallback"></param>
		/// <param name="aColumns"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				DbConnection conn = getConn(aKey);
				DbCommand aComm = dal.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
				// The reader is handed to the callback while it is open and is disposed as soon as
				// the callback returns. The callback must therefore read every row it needs before
				// returning and must not keep the reader.
				using (DbDataReader reader = dal.ExecuteReader(aComm))
				{
					if (reader != null)
					{
						//首次遍历
						aCallback(reader);
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions thrown by the callback are also caught and logged here. The caller
				// gets no signal that reading stopped early.
				BllLog.Bll.Print.Error(ex);
			}
		}
		/// <summary>
		/// 查询
		/// </summary>
		/// <param name="_Comm"></param>
		/// <param name="aCallback"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
		{
			try
			{
				// Runs a command the caller has already built, such as the one
				// GridSelectIndexCommand returns. The reader is disposed after the callback, but
				// the command itself is not disposed here.
				using (DbDataReader reader = dal.ExecuteReader(_Comm))
				{
					if (reader != null)
					{
						//首次遍历
						aCallback(reader);
					}
				}
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
			}
		}
		/// <summary>
		/// 赋值数据状态(Model)
		/// </summary>
		/// <param name="aReader"></param>
		/// <param name="aTargetModel"></param>
		/// <param name="aColumns"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ReaderToModel(DbDataReader aReader, MSingleQueryword aTargetModel, params SqlColumn[] aColumns)
		{
			try
			{
				// A null target model is skipped silently, leaving the reader untouched.
				if (aTargetModel != null)
				{
					// With no column list, a fixed set of columns is read by name. Every one of
					// them must be in the reader's result; otherwise the indexer throws, and the
					// model is left filled only up to the failing column.
					if (aColumns == null || aColumns.Length == 0)
					{
						aTargetModel.SetID(aReader[MSingleQueryword.P_ID]);
						aTargetModel.SetReportUuid(aReader[MSingleQueryword.P_ReportUuid]);
						aTargetModel.SetRDate(aReader[MSingleQueryword.P_RDate]);
						aTargetModel.SetQueryword(aReader[MSingleQueryword.P_Queryword]);
						aTargetModel.SetKeyword(aReader[MSingleQueryword.P_Keyword]);
						aTargetModel.SetTriggerType(aReader[MSingleQueryword.P_TriggerType]);
						aTargetModel.SetAccountID(aReader[MSingleQueryword.P_AccountID]);
						aTargetModel.SetPlanID(aReader[MSingleQueryword.P_PlanID]);
						aTargetModel.SetPlanName(aReader[MSingleQueryword.P_PlanName]);
						aTargetModel.SetGroupID(aReader[MSingleQueryword.P_GroupID]);
						aTargetModel.SetGroupName(aReader[MSingleQueryword.P_GroupName]);
						aTargetModel.SetIdeaID(aReader[MSingleQueryword.P_IdeaID]);
						aTargetModel.SetIdeaName(aReader[MSingleQueryword.P_IdeaName]);
						aTargetModel.SetRType(aReader[MSingleQueryword.P_RType]);
						aTargetModel.SetRCost(aReader[MSingleQueryword.P_RCost]);
						aTargetModel.SetRImpression(aReader[MSingleQueryword.P_RImpression]);
						aTargetModel.SetRClick(aReader[MSingleQueryword.P_RClick]);
						aTargetModel.SetRCtr(aReader[MSingleQueryword.P_RCtr]);
						aTargetModel.SetRCpc(aReader[MSingleQueryword.P_RCpc]);
					}
					else
					{
						// Each requested column is read by name before the switch, so a name
						// missing from the result throws at once. A name with no matching case is
						// read but not assigned.
						foreach (SqlColumn column in aColumns)
						{
							object valueObj = null;
							valueObj = aReader[column.ColumnName];

							switch (column.ColumnName)
							{
								case MSingleQueryword.P_ReportUuid:
									aTargetModel.SetReportUuid(valueObj);
									break;
								case MSingleQueryword.P_RDate:
									aTargetModel.SetRDate(valueObj);
									break;
								case MSingleQueryword.P_Queryword:
									aTargetModel.SetQueryword(valueObj);
									break;
								case MSingleQueryword.P_Keyword:
									aTargetModel.SetKeyword(valueObj);
									break;
								case MSingleQueryword.P_TriggerType:
									aTargetModel.SetTriggerType(valueObj);
									break;
								case MSingleQueryword.P_AccountID:
									aTargetModel.SetAccountID(valueObj);
									break;
								case MSingleQueryword.P_AccountName:
									aTargetModel.SetAccountName(valueObj);
									break;
								case MSingleQueryword.P_PlanID:
									aTargetModel.SetPlanID(valueObj);
									break;
								case MSingleQueryword.P_PlanName:
									aTargetModel.SetPlanName(valueObj);
									break;
								case MSingleQueryword.P_GroupID:
									aTargetModel.SetGroupID(valueObj);
									break;
								case MSingleQueryword.P_GroupName:
									aTargetModel.SetGroupName(valueObj);
									break;
								case MSingleQueryword.P_IdeaID:
									aTargetModel.SetIdeaID(valueObj);
									break;
								case MSingleQueryword.P_IdeaName:
									aTargetModel.SetIdeaName(valueObj);
									break;
								case MSingleQueryword.P_RType:
									aTargetModel.SetRType(valueObj);
									break;
								case MSingleQueryword.P_RCost:
									aTargetModel.SetRCost(valueObj);
									break;
								case MSingleQueryword.P_RImpression:
									aTargetModel.SetRImpression(valueObj);
									break;
								case MSingleQueryword.P_RClick:
									aTargetModel.SetRClick(valueObj);
									break;
								case MSingleQueryword.P_RCtr:
									aTargetModel.SetRCtr(valueObj);
									break;
								case MSingleQueryword.P_RCpc:
									aTargetModel.SetRCpc(valueObj);
									break;
							}

						}
					}
				}
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
			}
		}
		/// <summary>
		/// 赋值数据状态(Model)
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aSource"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void SetAddDefault(DBKey aKey, MSingleQueryword aSource)
		{
			try
			{
				// Text fields become empty, RDate becomes the current local time and the counters
				// and amounts become zero. Properties not listed here keep whatever value they
				// already had.
				if (aSource != null)
				{
					aSource.ReportUuid = string.Empty;
					aSource.RDate = DateTime.Now;
					aSource.Queryword = string.Empty;
					aSource.Keyword = string.Empty;
					aSource.TriggerType = string.Empty;
					aSource.PlanName = string.Empty;
					aSource.GroupName = string.Empty;
					aSource.IdeaID = 0;
					aSource.IdeaName = string.Empty;
					aSource.RType = 0;
					aSource.RCost = 0d;
					aSource.RImpression = 0L;
					aSource.RClick = 0L;
					aSource.RCtr = 0L;
					aSource.RCpc = 0d;
				}
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
			}
		}
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="aSource"></param>
		/// <param name="aValue"></param>
		/// <param name="aValueColumns"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Edit(MSingleQueryword aSource, MSingleQueryword aValue, params string[] aValueColumns)
		{
			try
			{
				// Copies only the named properties from aValue onto aSource. Unknown names are
				// ignored and a repeated name just copies the same value again. Calling with no
				// names passes an empty array, so nothing changes. An explicit null array makes
				// the foreach throw, which is caught and logged.
				if (aSource != null && aValue != null)
				{
					foreach (string valueColumn in aValueColumns)
					{
						switch (valueColumn)
						{
							case MSingleQueryword.P_ReportUuid:
								aSource.ReportUuid = aValue.ReportUuid;
								break;
							case MSingleQueryword.P_RDate:
								aSource.RDate = aValue.RDate;
								break;
							case MSingleQueryword.P_Queryword:
								aSource.Queryword = aValue.Queryword;
								break;
							case MSingleQueryword.P_Keyword:
								aSource.Keyword = aValue.Keyword;
								break;
							case MSingleQueryword.P_TriggerType:
								aSource.TriggerType = aValue.TriggerType;
								break;
							case MSingleQueryword.P_AccountID:
								aSource.AccountID = aValue.AccountID;
								break;
							case MSingleQueryword.P_AccountName:
								aSource.AccountName = aValue.AccountName;
								break;
							case MSingleQueryword.P_PlanID:
								aSource.PlanID = aValue.PlanID;
								break;
							case MSingleQueryword.P_PlanName:
								aSource.PlanName = aValue.PlanName;
								break;
							case MSingleQueryword.P_GroupID:
								aSource.GroupID = aValue.GroupID;
								break;
							case MSingleQueryword.P_GroupName:
								aSource.GroupName = aValue.GroupName;
								break;
							case MSingleQueryword.P_IdeaID:
								aSource.IdeaID = aValue.IdeaID;
								break;
							case MSingleQueryword.P_IdeaName:
								aSource.IdeaName = aValue.IdeaName;
								break;
							case MSingleQueryword.P_RType:
								aSource.RType = aValue.RType;
								break;
							case MSingleQueryword.P_RCost:
								aSource.RCost = aValue.RCost;
								break;
							case MSingleQueryword.P_RImpression:
								aSource.RImpression = aValue.RImpression;
								break;
							case MSingleQueryword.P_RClick:
								aSource.RClick = aValue.RClick;
								break;
							case MSingleQueryword.P_RCtr:
								aSource.RCtr = aValue.RCtr;
								break;
							case MSingleQueryword.P_RCpc:
								aSource.RCpc = aValue.RCpc;
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
			}
		}
		/// <summary>
		/// 快照
		/// </summary>
		/// <param name="aSource"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void UpdateBak(MSingleQueryword aSource)
		{
			try
			{

			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
			}
		}
		/// <summary>
		/// 回滚快照
		/// </summary>
		/// <param name="aSource"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RestoreBak(MSingleQueryword aSource)
		{
			try
			{

			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
			}
		}
#endregion DBSQLite

#region 自定义
		/// <summary>
		/// 搜索词(Top20)
		/// </summary>
		/// <param name="akey"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<MQueryword> GetTop20(DBKey akey, DateTime startDate, DateTime endDate)
		{
			// A range starting today returns an empty list without querying. Both sides use the
			// same current-culture short date format, so this compares calendar days and ignores
			// the time of day.
			if (startDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
				return new List<MQueryword>();
			// ReSharper disable once RedundantAssignment
			string sql = string.Empty;
			// If the range ends today, it is moved back one day so the query stops at the previous
			// day.
			if (endDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
			{
				endDate = endDate.AddDays(-1);
			}
			// The dates are formatted as yyyy-MM-dd text and compared as strings against RDate, so
			// ordering relies on RDate being stored in that same sortable form. Rows are grouped
			// per search term with the largest single-day click count, then sorted by clicks,
			// and cut to ReportConfig.Report_QuerywordTopNum rows.
			sql = "select * from (select SQ.Queryword,max(SQ.RClick) as RClick, SQ.RDate AS RDate from SingleQueryword SQ where SQ.RDate>='"+startDate.ToString("yyyy-MM-dd")+"' and SQ.RDate<='"+endDate.ToString("yyyy-MM-dd")+"'" + " group by SQ.Queryword) AA ORDER BY RClick DESC LIMIT " + ReportConfig.Report_QuerywordTopNum;
			// ReSharper disable once TooWideLocalVariableScope
			List<MQueryword> list = null;
			try
			{
				DbConnection conn = getConn(akey);
				var aComm = dal.GetCustomCommand(conn, sql, null);
				using (var reader = dal.ExecuteReader(aComm))
				{
					if (reader != null)
					{
						list = new List<MQueryword>();
						while (reader.Read())
						{
							var item = new MQueryword();
							// Only the search term and its click count are copied. The RDate
							// column the query also returns is not used.
							item.SetQueryword(reader[MSingleQueryword.P_Queryword]);
							item.SetRClick(reader[MSingleQueryword.P_RClick]);
							list.Add(item);
						}
					}
				}
			}
			catch (Exception ex)
			{
				BllLog.Bll.Print.Error(ex);
				return null;
			}
			return list;
		}
		/// <summary>
		/// 加载Grid(分页)
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aUUIDs"></param>
		/// <param name="aRecordReportFilter"></param>
		/// <param name="aColumns"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<Object> GridLoadData(DBKey aKey, List<long> aUUIDs, BaseReportFileFilter aRecordReportFilter, SqlColumn[] aColumns)
		{
			List<Object> list = new List<Object>();
			try
			{
				// No IDs means no rows to show, so an empty list is returned without touching the
				// database.
				if (aUUIDs == null || aUUIDs.Count == 0)
				{
					return list;
				}
				//分页重排
				var dicpost = new ConcurrentDictionary<long, int>();
				//分页重排
				for (int i = 0; i < aUUIDs.Count; i++)
				{
					// Maps each ID to its position in the caller's list so the rows loaded
					// afterwards can be put back into that order. For [30,10,20] the map is {30:0,
					// 10:1, 20:2}. A repeated ID keeps its last position.
					dicpost[aUUIDs[i]] = i;
				}
				List<VQueryword> newList = new List<VQueryword>();

				// GetListData returns null on failure, which the check below treats the same as no
				// rows.
				newList = GetListData(aKey, aRecordReportFilter, aUUIDs, aColumns);
				if (newList != null && newList.Count > 0)
				{
					//分页重排
					newList.Sort((xm, ym) =>
					{
						// An ID missing from the map keeps -1, so such rows sort ahead of every
						// listed ID.
						int rxm = -1;
						int rym = -1;
						int position;

						if (dicpost.TryGetValue(xm.ID, out position))
						{
							rxm = position;
						}
						if (dicpost.TryGetValue(ym.ID, out position))
						{
							rym = position;
						}

						// Ascending by position: with the map above, rows come out as 30, 10, 20
						// whatever order the database returned them in. List.Sort is not stable,
						// so rows with equal positions can end up in any order.
						if (rxm > rym)
						{
							return 1;
						}
						else if (rxm < rym)
						{
							return -1;
						}
						return 0;
					});
					//分页重排

					foreach (VQueryword model in newList)
					{
						list.Add(model);
					}
				}

			}
			catch (Exception ex)
			{
				// Errors here go to MyLog rather than BllLog. Whatever has been added so far is
				// still returned, and it is never null.
				MyLog.Log.Print.Error(ex);
			}

			return list;
		}
		/// <summary>
		/// 加载索引
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="fileFilter"></param>
		/// <param name="aWheres"></param>
		/// <param name="aSorts"></param>
		/// <param name="aIndexColumn"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DbCommand GridSelectIndexCommand(DBKey aKey, BaseReportFileFilter fileFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
		{
			try
			{
				DbConnection conn = getConn(aKey);
				// IDs and groups are passed as null, so this selects only the index column for the
				// file filter, conditions and sort order. The command is returned without being
				// run, and null is returned if building it threw.
				return dal.GetSelectSingleCommand(conn, fileFilter, null, aWheres, aSorts, null, aIndexColumn);
			}
			catch (Exception ex)
			{
				MyLog.Log.Print.Error(ex);
				return null;
			}
		}

		
		/// <summary>
		/// 查询报告(Gird)
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="fileFilter"></param>
		/// <param name="IDs"></param>
		/// <param name="aColumns"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<VQueryword> GetListData(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, params SqlColumn[] aColumns)
		{
			try
			{
				if (IDs == null || IDs.Count == 0)
				{
					return new List<VQueryword>();
				}
				List<VQueryword> list = new List<VQueryword>();

				DbConnection conn = getConn(aKey);
				// The command restricts the rows to IDs and the file filter and selects aColumns.
				// Rows are still mapped with ReaderToModel and no column list, so the result must
				// contain the whole fixed column set.
				DbCommand aComm = dal.GetSelectSingleCommand(conn, fileFilter, IDs, null, null, null, aColumns);
				using (DbDataReader reader = dal.ExecuteReader(aComm))
				{
					if (reader != null)
					{
						while (reader.Read())
						{
							VQueryword target = new VQueryword();
							MSingleQueryword item = new MSingleQueryword();
							ReaderToModel(reader, item, null);
							target.CopySingleNew(item);
							// Every row gets the filter's account name and a date range built from
							// the start and end short dates joined by a hyphen, instead of values
							// read from the database.
							target.VAccountName = fileFilter.AccountName;
							target.VDateRange = fileFilter.StartDate.ToShortDateString() + "-" + fileFilter.EndDate.ToShortDateString();

							list.Add(target);
						}
					}
				}


				return list;
			}
			catch (Exception ex)
			{
				// Null, unlike the empty list used when there are no IDs, tells the caller that
				// the query failed.
				MyLog.Log.Print.Error(ex);
				return null;
			}
		}
#endregion 自定义
	}
}
