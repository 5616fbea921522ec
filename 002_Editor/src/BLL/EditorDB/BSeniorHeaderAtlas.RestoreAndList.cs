/*
 * Loads MSeniorHeaderAtlas records through the dal object in three query shapes. A plain select
 * reads only the table columns; a "union" select also fills the plan and group name, pause and
 * online-status fields; a "full" select adds those plus report statistics (RCtr, RImpression,
 * RClick, RCpc, RCost) for the filter's StartDate to EndDate range. Each UUID-based overload turns
 * its UUID list into one condition and delegates to its condition-based twin, and GridLoadData
 * chooses union or full from IsShowReport and puts the rows back into the caller's UUID order. The
 * cursor methods build the same commands but hand them to GetDataReader with a callback instead of
 * building models, and most methods log exceptions and return an empty list, null or nothing
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Pro.Common;

using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common.Report;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// *.cs业务逻辑层类
    /// </summary>
    public partial class BSeniorHeaderAtlas
    {
        #region 后备相关

        /// <summary>
        /// 从数据库还原
        /// </summary>
        /// <param name="aSource">对象数据源</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorHeaderAtlas aSource)
        {
            try
            {
                // A null source is ignored, so nothing is restored and nothing is logged.
                if (aSource != null)
                {

                    // Each live property takes the value of its matching Bak property, discarding
                    // edits made since the backup was taken; the assignments run in order, so an
                    // exception partway leaves earlier properties restored and later ones
                    // unchanged.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.DescText = aSource.DescTextBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.Text1 = aSource.Text1Bak;
                    aSource.Text2 = aSource.Text2Bak;
                    aSource.Text3 = aSource.Text3Bak;
                    aSource.PicImg1 = aSource.PicImg1Bak;
                    aSource.PicImg2 = aSource.PicImg2Bak;
                    aSource.PicImg3 = aSource.PicImg3Bak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so a caller cannot tell a partial restore from a
                // full one.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 获取最单表数据源列表
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aUUIDs">要显示的编号集合</param>
        /// <param name="aRecordReportFilter">当前统计筛选（true:【统计表】 false:【数据表】）</param>
        /// <param name="aColumns">返回的子段列集合</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // The result is created first and returned on every path, so callers get an empty
            // list, never null, for empty input, no rows or a logged failure.
            List<object> lSource = new List<object>();

            try
            {
                // Null or empty UUID input returns at once without building a database helper or
                // running a query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return lSource;
                }

                // Maps each requested UUID to its position in aUUIDs, used below to restore
                // request order; with duplicates the later position wins, e.g. [7, 3, 7] gives 7→2
                // and 3→1.
                System.Collections.Concurrent.ConcurrentDictionary<long, int> dicpost = new System.Collections.Concurrent.ConcurrentDictionary<long, int>();
                for (int n = 0; n < aUUIDs.Count; n++)
                {
                    dicpost[aUUIDs[n]] = n;
                }

                List<MSeniorHeaderAtlas> lmodels = new List<MSeniorHeaderAtlas>();
                // IsShowReport false reads the union query without statistics; true reads the full
                // query with statistics limited to the filter's date range.
                if (!aRecordReportFilter.IsShowReport)
                {
                    // The UUID overloads return null when they log an error, which the count check
                    // below treats the same as no rows.
                    lmodels = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    lmodels = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                if (lmodels != null && lmodels.Count > 0)
                {
                    // Sorts rows by their requested position so the grid shows them in aUUIDs
                    // order rather than database order, e.g. request [30, 10, 20] gives positions
                    // 30→0, 10→1, 20→2, so rows come back as 30, 10, 20 whatever order the query
                    // produced; List.Sort is not stable, so rows sharing a position may come in
                    // either order.
                    lmodels.Sort((a, b) =>
                    {
                        return dicpost[a.UUID].CompareTo(dicpost[b.UUID]);
                    });
                    // Copies the typed models into the object list the grid method returns.
                    foreach (var lmodel in lmodels)
                    {
                        lSource.Add(lmodel);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return lSource;
        }
        /// <summary>
        /// 获取【重建索引命令】分页数据游标命令DbCommand（from）
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aRecordReportFilter">当前统计筛选（true:【统计表】 false:【数据表】）</param>
        /// <param name="aWheres">筛选条件列表</param>
        /// <param name="aSorts">排序条件列表</param>
        /// <param name="aIndexColumn">排序的子段</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            // Builds, but does not run, a command that selects only aIndexColumn with the caller's
            // conditions and sorts; the command is returned undisposed, so the caller owns it and
            // must dispose it.
            try
            {
                Editor.BLL.Factory.DBHelper lhp = new Editor.BLL.Factory.DBHelper(aKey);
                DbCommand lDbCommand = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    // The union command gets no groups and a one-element column array holding just
                    // the index column.
                    lDbCommand = dal.GetSelectUnionCommand(lhp.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    // The full command also takes StartDate and EndDate from the filter, so a null
                    // filter throws here and the method logs and returns null.
                    lDbCommand = dal.GetSelectFullCommand(lhp.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                return lDbCommand;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            // Reached only after an exception, so null means the command could not be built.
            return null;
        }
        /// <summary>
        /// 按筛选条件获取模型列表【数据表】查询编辑结构
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aWheres">筛选条件列表</param>
        /// <param name="aSorts">排序条件列表</param>
        /// <param name="aGroups">组合条件列表</param>
        /// <param name="aColumns">返回的字段列表</param>
        /// <returns></returns>
        /// 注：数据表对应模型
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorHeaderAtlas> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Each row becomes a new model filled by ReaderToModel with only the requested
                // columns; properties for other columns keep their defaults.
                List<MSeniorHeaderAtlas> lSource = new List<MSeniorHeaderAtlas>();
                Editor.BLL.Factory.DBHelper lhp = new Editor.BLL.Factory.DBHelper(aKey);
                DbCommand lDbCommand = dal.GetSelectCommand(lhp.Conn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader sdr = dal.ExecuteReader(lDbCommand))
                {
                    // A null reader is treated as no rows and yields an empty list rather than
                    // null.
                    if (sdr != null)
                    {
                        while (sdr.Read())
                        {
                            MSeniorHeaderAtlas lmodel = new MSeniorHeaderAtlas();
                            ReaderToModel(sdr, lmodel, aColumns);

                            // SetViewValue runs after ReaderToModel so it works on the values just
                            // loaded from the row.
                            lmodel.SetViewValue();
                            lSource.Add(lmodel);
                        }
                    }
                }
                return lSource;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Null here, unlike an empty list, tells the caller the query failed rather than
                // matched nothing.
                return null;
            }
        }
        /// <summary>
        /// UUID集合获取数据源【数据表】
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aUUIDs">行编码UUID集合</param>
        /// <param name="aColumns">返回的字段集合</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorHeaderAtlas> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Null or empty input returns an empty list without querying.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorHeaderAtlas>();
                }

                List<SqlWhere> lwheres = new List<SqlWhere>();
                // One UUID becomes an equality condition on the UUID column and several become a
                // single contains condition over the whole list; the OR sign is the only connector
                // because just one condition is added.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere lwhere = dal.GetWhereEqual(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, aUUIDs[0]);
                    lwheres.Add(lwhere);
                }
                else
                {
                    SqlWhere lwhere = dal.GetWhereContain(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, aUUIDs);
                    lwheres.Add(lwhere);
                }
                // No sorts or groups are passed, so rows come back in whatever order the database
                // returns them.
                return GetList(aKey, lwheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 按ID获取模型获取数据源【数据表】
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aID">行编号</param>
        /// <param name="aColumns">返回的字段集合</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorHeaderAtlas GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // An ID of 0 is treated as no record and returns null without a query.
                if (aID == 0)
                {
                    return null;
                }

                List<SqlWhere> lwheres = new List<SqlWhere>();
                // Filters on the ID column, not UUID, so this finds a row by its numeric row ID.
                SqlWhere lwhere = dal.GetWhereEqual(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.ID, aID);
                lwheres.Add(lwhere);
                var ldata = GetList(aKey, lwheres, null, null, aColumns);
                if (ldata != null && ldata.Count > 0)
                {
                    // If several rows match, only the first returned by the query is used.
                    return ldata[0];
                }
            }
            catch (Exception ex)
            {
                // Logged with a label naming the lookup, then the method falls through to return
                // null like the not-found case.
                LogContext.GetLogger().Print.Error("按ID获取模型", ex);
            }
            return null;
        }

        /// <summary> 
        /// 按筛选条件获取模型列表【数据表联合】
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aWheres">筛选条件列表</param>
        /// <param name="aSorts">排序条件列表</param>
        /// <param name="aGroups">组合条件列表</param>
        /// <param name="aColumns">返回的字段列表</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorHeaderAtlas> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Works like the table GetList but uses the union command, which also yields plan
                // and group columns read below by name.
                List<MSeniorHeaderAtlas> lSource = new List<MSeniorHeaderAtlas>();
                Editor.BLL.Factory.DBHelper lhp = new Editor.BLL.Factory.DBHelper(aKey);
                // Both the command and the reader are disposed when reading finishes.
                using (DbCommand lDbCommand = dal.GetSelectUnionCommand(lhp.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader sdr = dal.ExecuteReader(lDbCommand))
                    {
                        if (sdr != null)
                        {
                            while (sdr.Read())
                            {
                                MSeniorHeaderAtlas lmodel = new MSeniorHeaderAtlas();
                                ReaderToModel(sdr, lmodel, aColumns);
                                // These six columns are read by name whatever aColumns holds, so
                                // the union command must always return PName, PPause, GName,
                                // GPause, PPlanOnlineStatus and GGroupOnlineStatus; a missing name
                                // makes the reader indexer throw, which is caught and turns the
                                // whole result into null.
                                object obj = null;

                                obj = sdr["PName"];
                                // A DBNull value leaves the property at its default instead of
                                // converting it.
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.PName = obj.ToString();
                                }
                                obj = sdr["PPause"];
                                if (obj != System.DBNull.Value)
                                {
                                    // The stored number goes through MyConvert.ToShort and is then
                                    // cast to EPause; the online-status columns below take the
                                    // same route into EOnlineStatus.
                                    lmodel.PPause = (Editor.Domain.CommEnum.EPause)(MyConvert.ToShort(obj));
                                }
                                obj = sdr["GName"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.GName = obj.ToString();
                                }
                                obj = sdr["GPause"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.GPause = (Editor.Domain.CommEnum.EPause)(MyConvert.ToShort(obj));
                                }
                                obj = sdr["PPlanOnlineStatus"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(MyConvert.ToShort(obj));
                                }
                                obj = sdr["GGroupOnlineStatus"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(MyConvert.ToShort(obj));
                                }

                                // Called after both the table and the union fields are set so it
                                // sees all of them.
                                lmodel.SetViewValue();
                                lSource.Add(lmodel);
                            }
                        }
                    }
                }
                return lSource;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary> 
        /// UUID集合获取数据源【数据表联合】
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aUUIDs">行编码UUID集合</param>
        /// <param name="aColumns">返回的字段集合</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorHeaderAtlas> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Null or empty input returns an empty list without querying.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorHeaderAtlas>();
                }

                List<SqlWhere> lwheres = new List<SqlWhere>();
                // Same condition choice as the table overload: equality for one UUID, one contains
                // condition for several.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere lwhere = dal.GetWhereEqual(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, aUUIDs[0]);
                    lwheres.Add(lwhere);
                }
                else
                {
                    SqlWhere lwhere = dal.GetWhereContain(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, aUUIDs);
                    lwheres.Add(lwhere);
                }
                // No sorts or groups, so row order is left to the database; GridLoadData reorders
                // afterwards.
                return GetListUnion(aKey, lwheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary> 
        /// 按筛选条件获取模型列表(统计表联合)
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aWheres">筛选条件列表</param>
        /// <param name="aRecordReportFilter">当前统计筛选（true:【统计表】 false:【数据表】）</param>
        /// <param name="aSorts">排序条件列表</param>
        /// <param name="aGroups">组合条件列表</param>
        /// <param name="aColumns">返回的字段列表</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorHeaderAtlas> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Same reading as GetListUnion plus the statistic columns, all from one command
                // limited to the filter's date range.
                List<MSeniorHeaderAtlas> lSource = new List<MSeniorHeaderAtlas>();
                Editor.BLL.Factory.DBHelper lhp = new Editor.BLL.Factory.DBHelper(aKey);
                // StartDate and EndDate are read from the filter before the query runs, so a null
                // filter throws and the method returns null.
                using (DbCommand lDbCommand = dal.GetSelectFullCommand(lhp.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader sdr = dal.ExecuteReader(lDbCommand))
                    {
                        if (sdr != null)
                        {
                            while (sdr.Read())
                            {
                                MSeniorHeaderAtlas lmodel = new MSeniorHeaderAtlas();
                                ReaderToModel(sdr, lmodel, aColumns);
                                object obj = null;

                                // The six plan and group columns are read exactly as in
                                // GetListUnion, so the full command must return them as well.
                                obj = sdr["PName"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.PName = obj.ToString();
                                }
                                obj = sdr["PPause"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.PPause = (Editor.Domain.CommEnum.EPause)(MyConvert.ToShort(obj));
                                }
                                obj = sdr["GName"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.GName = obj.ToString();
                                }
                                obj = sdr["GPause"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.GPause = (Editor.Domain.CommEnum.EPause)(MyConvert.ToShort(obj));
                                }
                                obj = sdr["PPlanOnlineStatus"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(MyConvert.ToShort(obj));
                                }
                                obj = sdr["GGroupOnlineStatus"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(MyConvert.ToShort(obj));
                                }
                                /////////////////////////统计字段

                                obj = sdr["RCtr"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.RCtr = MyConvert.ToDouble(obj);
                                }
                                obj = sdr["RImpression"];
                                if (obj != System.DBNull.Value)
                                {
                                    // RImpression and RClick are unboxed directly with a long cast
                                    // rather than converted, so the provider must return them as
                                    // 64-bit integers; any other boxed type throws
                                    // InvalidCastException, which is caught and makes the whole
                                    // list null.
                                    lmodel.RImpression = (long)(obj);
                                }
                                obj = sdr["RClick"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.RClick = (long)(obj);
                                }
                                obj = sdr["RCpc"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.RCpc = MyConvert.ToDouble(obj);
                                }
                                obj = sdr["RCost"];
                                if (obj != System.DBNull.Value)
                                {
                                    lmodel.RCost = MyConvert.ToDouble(obj);
                                }

                                // Runs last so it sees table, union and statistic values alike.
                                lmodel.SetViewValue();
                                lSource.Add(lmodel);
                            }
                        }
                    }
                }
                return lSource;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary> 
        /// UUID集合获取数据源【统计报表】
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aUUIDs">行编码UUID集合</param>
        /// <param name="aRecordReportFilter">当前统计筛选（true:【统计表】 false:【数据表】）</param>
        /// <param name="aColumns">返回的字段集合</param>
        /// 注：包含分组统计
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorHeaderAtlas> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // Null or empty input returns an empty list without querying.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorHeaderAtlas>();
                }

                List<SqlWhere> lwheres = new List<SqlWhere>();
                // Equality for a single UUID, one contains condition for several, as in the other
                // UUID overloads.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere lwhere = dal.GetWhereEqual(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, aUUIDs[0]);
                    lwheres.Add(lwhere);
                }
                else
                {
                    SqlWhere lwhere = dal.GetWhereContain(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, aUUIDs);
                    lwheres.Add(lwhere);
                }
                // The filter is passed through unchanged so the statistics cover the same date
                // range; sorts and groups are left null.
                return GetListFull(aKey, lwheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary> 
        /// 按筛选条件获取数据源迭代器（数据表）
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aWheres">筛选条件列表</param>
        /// <param name="aSorts">排序条件列表</param>
        /// <param name="aGroups">组合条件列表</param>
        /// <param name="aCallback">游标滚动的回调方法</param>
        /// <param name="aColumns">返回的字段列表</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // Streams rows to aCallback instead of building models.
            try
            {
                Editor.BLL.Factory.DBHelper lhp = new Editor.BLL.Factory.DBHelper(aKey);
                // The command is disposed as soon as the command-based GetDataReader returns, so
                // the callback must finish with the reader during that call.
                using (DbCommand lDbCommand = dal.GetSelectCommand(lhp.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // Calls the command-based overload on this class, which does the reading and
                    // the callback calls.
                    BSeniorHeaderAtlas.GetDataReader(lDbCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary> 
        /// 按筛选条件获取数据源迭代器（数据表联合）
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aWheres">筛选条件列表</param>
        /// <param name="aSorts">排序条件列表</param>
        /// <param name="aGroups">组合条件列表</param>
        /// <param name="aCallback">游标滚动的回调方法</param>
        /// <param name="aColumns">返回的字段列表</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                // Same streaming flow as GetDataReader but with the union command, so the reader
                // also exposes the plan and group columns.
                Editor.BLL.Factory.DBHelper lhp = new Editor.BLL.Factory.DBHelper(aKey);
                using (DbCommand lDbCommand = dal.GetSelectUnionCommand(lhp.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // As above, the command is disposed when this call returns.
                    BSeniorHeaderAtlas.GetDataReader(lDbCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 按筛选条件获取数据源迭代器（统计表）
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aWheres">筛选条件列表</param>
        /// <param name="aRecordReportFilter">当前统计筛选（true:【统计表】 false:【数据表】）</param>
        /// <param name="aSorts">排序条件列表</param>
        /// <param name="aGroups">组合条件列表</param>
        /// <param name="aCallback">游标滚动的回调方法</param>
        /// <param name="aColumns">返回的字段列表</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                // Same streaming flow with the full command; the filter's StartDate and EndDate
                // are read first, so a null filter is logged and nothing is streamed.
                Editor.BLL.Factory.DBHelper lhp = new Editor.BLL.Factory.DBHelper(aKey);
                using (DbCommand lDbCommand = dal.GetSelectFullCommand(lhp.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    // As above, the command is disposed when this call returns.
                    BSeniorHeaderAtlas.GetDataReader(lDbCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 按索引获取模型
        /// </summary>
        /// <param name="aKey">数据库连接设置(测试或者正式数据库)</param>
        /// <param name="aUUID">行编码UUID</param>
        /// <param name="aColumns">要读取的字段</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorHeaderAtlas GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            // Wraps the connection-based GetByIndex by building a helper for aKey and passing its
            // Conn; any failure is logged and returns null.
            try
            {
                BLL.Factory.DBHelper lhp = new Editor.BLL.Factory.DBHelper(aKey);
                return GetByIndex(lhp.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 添加记录设置默认值
        /// </summary>
        /// <param name="aSource">资源对象（列表、字典、单体对象、）</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorHeaderAtlas aSource)
        {
            try
            {
                // A null source is skipped; otherwise defaults come from SetAddDefaultBase, which
                // also receives aKey.
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary> 
        /// 更新记录集是不是有排斥值s
        /// </summary>
        /// <param name="aColumns">要更新的子段列表</param>
        /// <returns>true：有排斥</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // Always returns false whatever columns are passed.
            return false;
        }

        /// <summary>
        /// 彼此相互排斥字段的删掉那个
        /// </summary>
        /// <param name="aSource">资源对象</param>
        /// 注：排斥的时候有定义的标识不需要相互排斥
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorHeaderAtlas aSource)
        {
        }

        /// <summary>
        /// 获取指定对象的验证实体
        /// </summary>
        /// <returns></returns>
        /// 注： 需要验证
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorHeaderAtlas aItem)
        {
            // Delegates to the four-argument ToValid, passing null and true for the last two
            // arguments; this wrapper has no try/catch, so exceptions reach the caller.
            return ToValid(aKey, aItem, null, true);
        }
    }
}
