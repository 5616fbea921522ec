/*
 * Reads rows of the JW_SeniorImgLink table into MSeniorImgLink models for grids, exports and
 * single-row lookups. Every query is built by the shared data-access object in _dal, in one of
 * three shapes: a plain select, a "Union" select that adds plan and group name, pause and
 * online-status columns, and a "Full" select that also adds report figures for a date range. The
 * UUID overloads turn an id list into one where-condition and pass it to the condition-based
 * overloads, and GridLoadData chooses Union or Full by the report flag before restoring the
 * caller's row order. Each public method catches its own exceptions, logs them and returns null,
 * an empty list or nothing, so callers see a failure only as a missing result. Validation and
 * defaulting entry points come last.
 */
using CsvHelper;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Filter;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Jw.Common;
using log4net;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using JW_SeniorImgLink = Editor.Domain.EditorDB.JW_SeniorImgLink;

namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// 文件名：BSeniorImgLink.cs
	/// 程序集：Editor.BLL
	/// 类名：BSeniorImgLink
	/// 类型：BLL
	/// 创建时间：2025/11/6
	/// 功能说明：组件图片管理(图片组件表)，主要负责JW_SeniorImgLink数据表的业务逻辑处理
	/// 自动生成，任何时候修改数据库后都需要及时自动更新这里。
	/// </summary>
	public partial class BSeniorImgLink
	{
		/// <summary>
		/// Data-access object created once for the whole class and shared by every method here; all
		/// commands and where-conditions are built through it, so a different backend is chosen by
		/// the factory, not in this class.
		/// </summary>
		private static ISeniorImgLink _dal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorImgLink;

		/// <summary>
		/// 网格加载数据
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aUUIDs">加载的行UUId集合</param>
		/// <param name="aRecordReportFilter"></param>
		/// <param name="aColumns">加载的列Id集合 e.g. select lcol1003,lcol1001 from JW_RoleDetail</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
		{
			// Created before the try so that the caller gets an empty list, never null, on empty
			// input or on any failure inside.
			List<object> models = new List<object>();
			try
			{
				// An empty or null UUID list returns without touching the database.
				if (aUUIDs == null || aUUIDs.Count == 0) return models;

				//服务器端排序
				var dicpost = new ConcurrentDictionary<long, int>();
				for (int i = 0; i < aUUIDs.Count; i++)
				{
					// Maps each UUID to its position in the request so the rows can be put back in
					// that order later; if a UUID appears twice, the later index overwrites the
					// earlier one.
					dicpost[aUUIDs[i]] = i;
				}

				List<MSeniorImgLink> list = new List<MSeniorImgLink>();
				// The report flag picks the query shape: without it the Union query with joined
				// plan and group columns, with it the Full query that also carries the statistics
				// for the filter's date range.
				if (!aRecordReportFilter.IsShowReport)
				{
					list = BSeniorImgLink.GetListUnion(aKey, aUUIDs, aColumns);
				}
				else
				{
					list = BSeniorImgLink.GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
				}

				// Either branch may return null when it failed and logged its own error; that
				// case, like zero rows, leaves models empty.
				if (list != null && list.Count > 0)
				{
					// The database returns rows in its own order, so they are re-sorted by
					// requested position. Example: aUUIDs [30, 10, 20] gives positions {30:0,
					// 10:1, 20:2}; rows read back as 10, 20, 30 are sorted to 30, 10, 20.
					list.Sort((left, right) => dicpost[left.UUID].CompareTo(dicpost[right.UUID]));

					foreach (var d in list)
					{
						// Models are added as object so the grid can take rows of any table
						// through the same signature.
						models.Add(d);
					}
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}

			return models;
		}

		/// <summary>
		/// 获取查询首列的数据选择命令
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aRecordReportFilter">报表过滤条件</param>
		/// <param name="aWheres">检索条件集合</param>
		/// <param name="aSorts">排序条件集合</param>
		/// <param name="aIndexColumn">索引列</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
		{
			try
			{
				// A new helper is built from the key for each call, and its connection is handed
				// to the command.
				DBHelper db = new DBHelper(aKey);
				DbCommand cmd = null;
				if (!aRecordReportFilter.IsShowReport)
				{
					// Selects only the index column, with no grouping, under the same conditions
					// and sorts as the grid, so the grid can page over the row identifiers without
					// loading whole rows.
					cmd = _dal.GetSelectUnionCommand(db.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
				}
				else
				{
					cmd = _dal.GetSelectFullCommand(db.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
				}

				// The command is returned undisposed; the caller owns it and must dispose it after
				// running it.
				return cmd;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}

			// Reached only after an exception was logged, so null here means that building the
			// command failed.
			return null;
		}

		/// <summary>
		/// 根据条件获取信息
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aWheres">检索条件集合 e.g. [where lcol1003=11] and [where lcol1001='xxx']</param>
		/// <param name="aSorts">排序条件集合 e.g. [order by lcol1003] asc, [order by lcol1001] desc </param>
		/// <param name="aGroups">分组条件集合 e.g. group by lcol1003, lcol1001</param>
		/// <param name="aColumns">查询的列名集合 e.g. select lcol1024,lcol1001 from JW_Role</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<MSeniorImgLink> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				List<MSeniorImgLink> list = new List<MSeniorImgLink>();
				DBHelper db = new DBHelper(aKey);
				// The command and the reader are both disposed when the loop ends, so the models
				// are fully built before this method returns.
				using (DbCommand cmd = _dal.GetSelectCommand(db.Conn, aWheres, aSorts, aGroups, aColumns))
				{
					using (DbDataReader reader = _dal.ExecuteReader(cmd))
					{
						// A null reader from ExecuteReader is treated as zero rows.
						if (reader != null)
						{
							while (reader.Read())
							{
								MSeniorImgLink model = new MSeniorImgLink();
								// Only the requested columns are copied into the model; other
								// properties keep their defaults.
								BSeniorImgLink.ReaderToModel(reader, model, aColumns);
								// Fills the display values after all columns are set, so it must
								// stay after ReaderToModel.
								model.SetViewValue();
								list.Add(model);
							}
						}
					}
				}

				// An empty list means no rows matched, while the null returned below means that
				// the query threw; callers should tell the two apart.
				return list;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}

			return null;
		}

		/// <summary>
		/// 根据唯一Id属性获取与之关联的列表信息
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aUUIDs">唯一Id集合</param>
		/// <param name="aColumns">查询的列名集合 e.g. select lcol1024,lcol1001 from JW_Role</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<MSeniorImgLink> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
		{
			try
			{
				if (aUUIDs == null || aUUIDs.Count == 0) return new List<MSeniorImgLink>();

				List<SqlWhere> wheres = new List<SqlWhere>();
				// One UUID becomes an equality condition and several become a contain (list)
				// condition on UUID; both paths then call the same condition-based overload.
				if (aUUIDs.Count == 1)
				{
					SqlWhere where1 = _dal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorImgLink.UUID), aUUIDs[0]);
					wheres.Add(where1);
				}
				else
				{
					SqlWhere where1 = _dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorImgLink.UUID), aUUIDs);
					wheres.Add(where1);
				}

				return BSeniorImgLink.GetList(aKey, wheres, null, null, aColumns);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}

			return null;
		}

		/// <summary>
		/// 根据唯一Id获取一个Model
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aID">内部编号</param>
		/// <param name="aColumns">查询的列名集合 e.g. select JW_SeniorImgLink.lcaption,JW_SeniorImgLink.lName from JW_SeniorImgLink</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MSeniorImgLink GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
		{
			try
			{
				// An ID of zero returns null without a query.
				if (aID == 0) return null;

				List<SqlWhere> wheres = new List<SqlWhere>();
				// The match is on ID, not on UUID. If several rows share the value, only the
				// first row returned is used.
				var where1 = _dal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorImgLink.ID), aID);
				wheres.Add(where1);

				var models = BSeniorImgLink.GetList(aKey, wheres, null, null, aColumns);
				if (models != null && models.Count > 0)
				{
					// Only the first returned row is used, with no sort applied.
					return models[0];
				}
			}
			catch (Exception ex)
			{
				// Unlike the other methods, the log entry names this method.
				App.Logging.LogContext.GetLogger().Print.Error("BSeniorImgLink_GetModelByID", ex);
			}

			return null;
		}

		/// <summary>
		/// 根据条件获取信息（多关联表查询）
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aWheres">检索条件集合 e.g. [where JW_SeniorImgLink.lcaption=11] and [where JW_SeniorImgLink.lName='xxx']</param>
		/// <param name="aSorts">排序条件集合 e.g. [order by JW_SeniorImgLink.lcaption] asc, [order by JW_SeniorImgLink.lName] desc </param>
		/// <param name="aGroups">分组条件集合 e.g. group by JW_SeniorImgLink.lcaption, JW_SeniorImgLink.lName</param>
		/// <param name="aColumns">查询的列名集合 e.g. select JW_SeniorImgLink.lcaption,JW_SeniorImgLink.lName from JW_SeniorImgLink</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<MSeniorImgLink> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				List<MSeniorImgLink> list = new List<MSeniorImgLink>();
				DBHelper db = new DBHelper(aKey);
				// The Union command joins in plan and group data on top of the table's own
				// columns.
				using (DbCommand cmd = _dal.GetSelectUnionCommand(db.Conn, aWheres, aSorts, aGroups, aColumns))
				{
					using (DbDataReader reader = _dal.ExecuteReader(cmd))
					{
						if (reader != null)
						{
							while (reader.Read())
							{
								MSeniorImgLink model = new MSeniorImgLink();
								ReaderToModel(reader, model, aColumns);
								Object oValue = null;
								// The joined fields are read by column name regardless of
								// aColumns, so the Union command must always select them. A name
								// missing from the result makes the reader's indexer throw, and
								// the whole call then ends in the catch and returns null.
								oValue = reader["PName"];
								// A database null leaves the property at its default instead of
								// converting the null.
								if (oValue != DBNull.Value)
								{
									model.PName = oValue.ToString();
								}
								oValue = reader["PPause"];
								if (oValue != DBNull.Value)
								{
									// Pause and online-status values are read as short integers
									// and cast to their enums, so a stored value outside the enum
									// still casts without error.
									model.PPause = (EPause)MyConvert.ToShort(oValue);
								}
								oValue = reader["GName"];
								if (oValue != DBNull.Value)
								{
									model.GName = oValue.ToString();
								}
								oValue = reader["GPause"];
								if (oValue != DBNull.Value)
								{
									model.GPause = (EPause)MyConvert.ToShort(oValue);
								}
								oValue = reader["PPlanOnlineStatus"];
								if (oValue != DBNull.Value)
								{
									model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(oValue);
								}
								oValue = reader["GGroupOnlineStatus"];
								if (oValue != DBNull.Value)
								{
									model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(oValue);
								}
								// SetViewValue runs after the joined fields are filled, so display
								// values can draw on them.
								model.SetViewValue();
								list.Add(model);
							}
						}
					}
				}

				return list;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}

			return null;
		}

		/// <summary>
		/// 根据唯一Id集合获取与之关联的交叉列表信息（多关联表查询）
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aUUIDs">唯一Id集合</param>
		/// <param name="aColumns">查询的列名集合 e.g. select JW_SeniorImgLink.lcaption,JW_SeniorImgLink.lName from JW_SeniorImgLink</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<MSeniorImgLink> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
		{
			try
			{
				// Empty input gives an empty list, and the UUID condition is built as in the plain
				// GetList overload before the Union query is run.
				if (aUUIDs == null || aUUIDs.Count == 0) return new List<MSeniorImgLink>();

				List<SqlWhere> wheres = new List<SqlWhere>();
				if (aUUIDs.Count == 1)
				{
					SqlWhere where1 = _dal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorImgLink.UUID), aUUIDs[0]);
					wheres.Add(where1);
				}
				else
				{
					SqlWhere where1 = _dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorImgLink.UUID), aUUIDs);
					wheres.Add(where1);
				}

				return BSeniorImgLink.GetListUnion(aKey, wheres, null, null, aColumns);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}

			return null;
		}

		/// <summary>
		/// 根据条件获取信息（多关联表查询）
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aWheres">检索条件集合 e.g. [where JW_SeniorImgLink.lcaption=11] and [where JW_SeniorImgLink.lName='xxx']</param>
		/// <param name="aSorts">排序条件集合 e.g. [order by JW_SeniorImgLink.lcaption] asc, [order by JW_SeniorImgLink.lName] desc </param>
		/// <param name="aGroups">分组条件集合 e.g. group by JW_SeniorImgLink.lcaption, JW_SeniorImgLink.lName</param>
		/// <param name="aColumns">查询的列名集合 e.g. select JW_SeniorImgLink.lcaption,JW_SeniorImgLink.lName from JW_SeniorImgLink</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<MSeniorImgLink> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				List<MSeniorImgLink> list = new List<MSeniorImgLink>();
				DBHelper db = new DBHelper(aKey);
				// The filter's StartDate and EndDate go to the Full command as the report period,
				// next to the usual conditions, sorts and groups.
				using (DbCommand cmd = _dal.GetSelectFullCommand(db.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
				{
					using (DbDataReader reader = _dal.ExecuteReader(cmd))
					{
						if (reader != null)
						{
							while (reader.Read())
							{
								MSeniorImgLink model = new MSeniorImgLink();
								ReaderToModel(reader, model, aColumns);
								Object oValue = null;
								oValue = reader["PName"];
								if (oValue != DBNull.Value)
								{
									model.PName = oValue.ToString();
								}
								oValue = reader["PPause"];
								if (oValue != DBNull.Value)
								{
									model.PPause = (EPause)MyConvert.ToShort(oValue);
								}
								oValue = reader["GName"];
								if (oValue != DBNull.Value)
								{
									model.GName = oValue.ToString();
								}
								oValue = reader["GPause"];
								if (oValue != DBNull.Value)
								{
									model.GPause = (EPause)MyConvert.ToShort(oValue);
								}
								oValue = reader["PPlanOnlineStatus"];
								if (oValue != DBNull.Value)
								{
									model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(oValue);
								}
								oValue = reader["GGroupOnlineStatus"];
								if (oValue != DBNull.Value)
								{
									model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(oValue);
								}
								// From here on the report figures are read; click-through rate,
								// cost per click and cost are converted to double whatever numeric
								// type the provider returns.
								oValue = reader["RCtr"];
								if (oValue != DBNull.Value)
								{
									model.RCtr = MyConvert.ToDouble(oValue);
								}
								oValue = reader["RImpression"];
								if (oValue != DBNull.Value)
								{
									// Impressions and clicks are unboxed straight to long, so the
									// provider must return these columns as 64-bit integers; any
									// other boxed type throws and the call returns null.
									model.RImpression = (long)oValue;
								}
								oValue = reader["RClick"];
								if (oValue != DBNull.Value)
								{
									model.RClick = (long)oValue;
								}
								oValue = reader["RCpc"];
								if (oValue != DBNull.Value)
								{
									model.RCpc = MyConvert.ToDouble(oValue);
								}
								oValue = reader["RCost"];
								if (oValue != DBNull.Value)
								{
									model.RCost = MyConvert.ToDouble(oValue);
								}
								model.SetViewValue();
								list.Add(model);
							}
						}
					}
				}

				return list;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}

			return null;
		}

		/// <summary>
		/// 根据唯一Id集合获取与之关联的交叉列表信息（多关联表查询）
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aUUIDs">唯一Id集合</param>
		/// <param name="aColumns">查询的列名集合 e.g. select JW_SeniorImgLink.lcaption,JW_SeniorImgLink.lName from JW_SeniorImgLink</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<MSeniorImgLink> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
		{
			try
			{
				// Empty input gives an empty list; otherwise the UUID condition is built as above
				// and the report filter is passed through to the Full query.
				if (aUUIDs == null || aUUIDs.Count == 0) return new List<MSeniorImgLink>();

				List<SqlWhere> wheres = new List<SqlWhere>();
				if (aUUIDs.Count == 1)
				{
					SqlWhere where1 = _dal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorImgLink.UUID), aUUIDs[0]);
					wheres.Add(where1);
				}
				else
				{
					SqlWhere where1 = _dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorImgLink.UUID), aUUIDs);
					wheres.Add(where1);
				}

				return BSeniorImgLink.GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}

			return null;
		}

		/// <summary>
		/// 根据条件获取数据读取器（常用于数据导出处理）
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aWheres">检索条件</param>
		/// <param name="aSorts">排序条件</param>
		/// <param name="aGroups">分组条字段</param>
		/// <param name="aCallback">回调</param>
		/// <param name="aColumns">查询的列名集合 e.g. select JW_SeniorImgLink.lcaption,JW_SeniorImgLink.lName from JW_SeniorImgLink</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				DBHelper db = new DBHelper(aKey);
				// Builds a plain select and hands it to the overload that streams rows to the
				// callback, for exports too large to hold as models.
				using (DbCommand cmd = _dal.GetSelectCommand(db.Conn, aWheres, aSorts, aGroups, aColumns))
				{
					// The command is disposed as soon as that call returns, so the callback has to
					// finish its reading within it.
					BSeniorImgLink.GetDataReader(cmd, aCallback);
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// 根据条件获取数据读取器（常用于数据导出处理）
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aWheres">检索条件</param>
		/// <param name="aSorts">排序条件</param>
		/// <param name="aGroups">分组条字段</param>
		/// <param name="aCallback">回调</param>
		/// <param name="aColumns">查询的列名集合 e.g. select JW_SeniorImgLink.lcaption,JW_SeniorImgLink.lName from JW_SeniorImgLink</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				DBHelper db = new DBHelper(aKey);
				// The same streaming path as GetDataReader, but over the Union query with the
				// joined plan and group columns.
				using (DbCommand cmd = _dal.GetSelectUnionCommand(db.Conn, aWheres, aSorts, aGroups, aColumns))
				{
					BSeniorImgLink.GetDataReader(cmd, aCallback);
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// 根据条件获取数据读取器（常用于数据导出处理）
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aWheres">检索条件</param>
		/// <param name="aSorts">排序条件</param>
		/// <param name="aGroups">分组条字段</param>
		/// <param name="aCallback">回调</param>
		/// <param name="aColumns">查询的列名集合 e.g. select JW_SeniorImgLink.lcaption,JW_SeniorImgLink.lName from JW_SeniorImgLink</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				DBHelper db = new DBHelper(aKey);
				// The same streaming path, over the Full query limited to the filter's date range.
				using (DbCommand cmd = _dal.GetSelectFullCommand(db.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
				{
					BSeniorImgLink.GetDataReader(cmd, aCallback);
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// 根据唯一标识获取组件图片管理(图片组件表)的一条数据
		/// </summary>
		/// <param name="aKey">数据库连线key</param>
		/// <param name="aUUID">行唯一标识</param>
		/// <param name="aColumns">查询的列名集合 e.g. select JW_SeniorImgLink.lcaption,JW_SeniorImgLink.lName from JW_SeniorImgLink</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MSeniorImgLink GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
		{
			try
			{
				// Opens a helper for the key and delegates to the overload that takes a
				// connection; null comes back only when an exception was logged here.
				DBHelper db = new DBHelper(aKey);

				return BSeniorImgLink.GetByIndex(db.Conn, aUUID, aColumns);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}

			return null;
		}

		/// <summary>
		/// Fills add-time defaults on a new model through SetAddDefaultBase; a null model is
		/// ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetAddDefault(DBKey aKey, MSeniorImgLink aSource)
		{
			try
			{
				if (aSource == null) return;

				BSeniorImgLink.SetAddDefaultBase(aKey, aSource);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Returns false for any column list, so callers need no repeat-data handling for this
		/// table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool NeedRepeat(List<string> aColumns)
		{
			return false;
		}

		/// <summary>
		/// Takes a model and changes nothing in it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateRepeat(MSeniorImgLink aSource)
		{
		}

		/// <summary>
		/// 验证
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aItem"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<ValidResult> ToValid(DBKey aKey, MSeniorImgLink aItem)
		{
			// Validates every default field and does not stop at the first failure.
			return ToValid(aKey, aItem, null, true);
		}

		/// <summary>
		/// Returns validation results for the named fields of one item; an empty list means nothing
		/// was reported.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<ValidResult> ToValid(DBKey aKey, MSeniorImgLink aItem, List<string> aColumns, bool aValidAll)
		{
			List<ValidResult> ValidationResultList = new List<ValidResult>();
			try
			{
				//记录基础数据组件编辑不需要验证
				if (EditorConfig.IgnoreValidate == 1) return ValidationResultList;

				// Null items and items tagged for deletion are not validated.
				if (aItem == null || aItem.Tag == ETagType.Delete) return ValidationResultList;

				if (aColumns == null || aColumns.Count == 0)
				{
					// When no columns are named, this fixed list of fields is checked.
					aColumns = new List<string>
					{
						"GroupName",
						"LinkType",
						"ImgType",
						"lfileresource",
						"ENGuid",
						"lEditorEnableClickAction",
						"lEditorEnableEdit",
						"ScriptDatas",
						"Guid"
					};
				}

				// needBreak lets a failing field stop the remaining checks when aValidAll is
				// false.
				bool needBreak = false;
				// Fields are checked in parallel, so the order of the results does not follow the
				// order of the fields.
				Parallel.ForEach(aColumns, fieldName =>
				{
					if (needBreak && !aValidAll) return;
                    // Every field name reaches the default branch, which adds no result.
                    switch (fieldName)
                    {
						default:
							break;
					}
				});
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}

			// The list is returned even after an exception, holding whatever results were added
			// before it.
			return ValidationResultList;
		}

		/// <summary>
		/// 重复验证
		/// </summary>
		/// <param name="aParentUuids"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
		{
		}

		/// <summary>
		/// 冲突验证
		/// </summary>
		/// <param name="aParentUuids"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
		{
			// Checks the children of each given parent UUID for conflicts; exceptions are logged
			// and not rethrown.
			try
			{
				//记录基础数据组件编辑不需要验证
				if (EditorConfig.IgnoreValidate == 1) return;

				// A null or empty parent list returns at once.
				if (aParentUuids == null || aParentUuids.Count == 0) return;

				// Each parent UUID is visited in parallel, and the body does no work for any of
				// them.
				Parallel.ForEach(aParentUuids, aParentUuid => 
				{ 
				});
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}
	}
}
