/*
 * Reads slogan-card records from the database into MSeniorGoodsCardSlogan models and can snapshot
 * or roll back their editable fields. The UUID-based overloads turn an id list into one filter and
 * hand it to a condition-based reader. Each reader builds a command through _Basic on a fresh
 * DBHelper connection, reads the rows, fills a model per row through ReaderToModel plus any extra
 * joined or report columns, and calls SetViewValue last. GridLoadData chooses the plain joined
 * read or the date-bounded report read by IsShowReport and puts the rows back into the caller's
 * UUID order. Errors are logged; most readers then return null, while GridLoadData returns its
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Data.SqlClient;
using Pro.Common;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级商品卡片神推荐(SeniorGoodsCardSlogan)
    /// </summary>
    public partial class BSeniorGoodsCardSlogan
    {
        /// <summary>
        /// 备份最近更改的模型内容，用于赋值日志
        /// </summary>
        /// <param name="aSource">要备份的模型</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorGoodsCardSlogan aSource)
        {
            // The snapshot is taken by the model on itself, so it needs no connection or other
            // state; RestoreBak reverses it.
            try
            {
                // A null model is skipped silently, so no Bak field is touched and nothing is
                // logged.
                if (aSource != null)
                {
                    // Each editable field is paired with its Bak counterpart, and RestoreBak
                    // copies the same pairs back the other way; a field added to one method must
                    // be added to the other or a rollback will leave it at its edited value.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.ProTitle1Bak = aSource.ProTitle1;
                    aSource.ProDesc1Bak = aSource.ProDesc1;
                    aSource.ProH11Bak = aSource.ProH11;
                    aSource.ProH12Bak = aSource.ProH12;
                    aSource.ProPrice1Bak = aSource.ProPrice1;
                    aSource.ProUrl1Bak = aSource.ProUrl1;
                    aSource.ProPicImg1Bak = aSource.ProPicImg1;
                    aSource.ProTitle2Bak = aSource.ProTitle2;
                    aSource.ProDesc2Bak = aSource.ProDesc2;
                    aSource.ProH21Bak = aSource.ProH21;
                    aSource.ProH22Bak = aSource.ProH22;
                    aSource.ProPrice2Bak = aSource.ProPrice2;
                    aSource.ProUrl2Bak = aSource.ProUrl2;
                    aSource.ProPicImg2Bak = aSource.ProPicImg2;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    // The three library-relation members are assigned like the scalar fields, so
                    // the Bak member and the live member point at whatever the assignment gives
                    // them.
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 回滚模型内容，用于赋值日志
        /// </summary>
        /// <param name="aSource">要回滚的模型</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorGoodsCardSlogan aSource)
        {
            try
            {
                // A null model is ignored, the same as in UpdateBak.
                if (aSource != null)
                {
                    // Restores from whatever the Bak fields currently hold; if UpdateBak was never
                    // called they hold the model's initial values, and those overwrite the current
                    // edits.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.ProTitle1 = aSource.ProTitle1Bak;
                    aSource.ProDesc1 = aSource.ProDesc1Bak;
                    aSource.ProH11 = aSource.ProH11Bak;
                    aSource.ProH12 = aSource.ProH12Bak;
                    aSource.ProPrice1 = aSource.ProPrice1Bak;
                    aSource.ProUrl1 = aSource.ProUrl1Bak;
                    aSource.ProPicImg1 = aSource.ProPicImg1Bak;
                    aSource.ProTitle2 = aSource.ProTitle2Bak;
                    aSource.ProDesc2 = aSource.ProDesc2Bak;
                    aSource.ProH21 = aSource.ProH21Bak;
                    aSource.ProH22 = aSource.ProH22Bak;
                    aSource.ProPrice2 = aSource.ProPrice2Bak;
                    aSource.ProUrl2 = aSource.ProUrl2Bak;
                    aSource.ProPicImg2 = aSource.ProPicImg2Bak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    // The relation members are restored by plain assignment, in the same order as
                    // they were backed up.
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 表格加载数据
        /// </summary>
        /// <param name="aKey">连接数据库信息</param>
        /// <param name="aUUIDs">数据唯一标记</param>
        /// <param name="aRecordReportFilter">记录报表参数</param>
        /// <param name="aColumns">列名选择（Null：全部列；Count=0：无列）</param>
        /// <returns>查询结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // The result is returned on every path. It is empty for a null or empty id list, when
            // the query finds nothing, or when an exception occurs before rows are copied into it.
            List<object> rslt = new List<object>();
            try
            {
                //初始化 初次显示列表 顺序值
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    // Returns early so that no query is built for an empty id list.
                    return rslt;
                }
                // Maps each UUID to its position in the caller's list so the rows can be sorted
                // back into that order. If a UUID appears twice, the indexer overwrites it and the
                // later position wins: for [7, 3, 7] the map is 7→2, 3→1.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }

                List<MSeniorGoodsCardSlogan> mlist = new List<MSeniorGoodsCardSlogan>();
                //是否显示报表
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Joined read without report figures. Inside GetListUnion a single id becomes
                    // an equality filter and several ids become a contain filter.
                    mlist = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    // Report read over the filter's StartDate..EndDate. It always uses a contain
                    // filter, even for one UUID, and passes no sorts or groups, so the query's own
                    // order is discarded by the sort below.
                    mlist = GetListFull(aKey, new List<SqlWhere> { _Basic.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aUUIDs) }, aRecordReportFilter, null, null, aColumns);
                }
                //按传入顺序排序
                if (mlist != null && mlist.Count > 0)
                {
                    // Sorts rows by their UUID's position in the input. For input [30, 10, 20] and
                    // rows returned as 10, 20, 30, the positions are 1, 2, 0, so the result
                    // becomes 30, 10, 20. Every returned row's UUID must be in dicpost, because
                    // the indexer throws on an unknown key.
                    mlist.Sort((x, y) => dicpost[x.UUID].CompareTo(dicpost[y.UUID]));
                    // The rows are copied into a List<object> because that is the type the grid
                    // loader returns.
                    foreach (MSeniorGoodsCardSlogan m in mlist)
                    {
                        rslt.Add(m);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return rslt;
        }

        /// <summary>
        /// 表格查询索引列的Command
        /// </summary>
        /// <param name="aKey">连接数据库信息</param>
        /// <param name="aRecordReportFilter">记录报表参数</param>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aIndexColumn">索引列名</param>
        /// <returns>查询</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                // The connection comes from aKey. The command is returned unexecuted, so the
                // caller owns it and must run and dispose it.
                DBHelper dbhelper = new DBHelper(aKey);
                DbCommand rslt = null;
                //是否显示报表
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Non-report mode uses the joined select with no groups and aIndexColumn as
                    // the only selected column, so the command yields just the index values under
                    // aWheres and aSorts.
                    rslt = _Basic.GetSelectUnionCommand(dbhelper.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    // Report mode adds the filter's date range but otherwise selects the same
                    // single index column.
                    rslt = _Basic.GetSelectFullCommand(dbhelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate,
                        aWheres, aSorts, null, aIndexColumn);
                }
                return rslt;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // null here means the command could not be built, and the error has already been
                // logged.
                return null;
            }
        }

        /// <summary>
        /// 通过条件获取高级商品卡片神推荐模型
        /// </summary>
        /// <param name="aKey">连接数据库信息</param>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">列名选择</param>
        /// <returns>数据模型列表(不是Null：数据读取成功/Null：数据读取失败)</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSlogan> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // The list starts empty, so a successful query with no rows, or a null reader,
                // gives an empty list rather than null.
                List<MSeniorGoodsCardSlogan> rslt = new List<MSeniorGoodsCardSlogan>();
                DBHelper dbhelper = new DBHelper(aKey);
                // Both the command and the reader are disposed by their using blocks when reading
                // ends or throws.
                using (DbCommand selectCommand = _Basic.GetSelectCommand(dbhelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = _Basic.ExecuteReader(selectCommand))
                    {
                        // ExecuteReader can hand back null; that case is treated as no rows, not
                        // as an error.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorGoodsCardSlogan m = new MSeniorGoodsCardSlogan();
                                // Only the columns in aColumns are mapped, so fields outside that
                                // selection keep the new model's defaults.
                                ReaderToModel(reader, m, aColumns);
                                // Derived display values are set only after the row has been
                                // mapped, because they are computed from the fields just filled.
                                m.SetViewValue();
                                rslt.Add(m);
                            }
                        }
                    }
                }
                return rslt;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // null is kept distinct from an empty list so callers can tell a failed read from
                // a read that found nothing.
                return null;
            }
        }

        /// <summary>
        /// 通过条件获取高级商品卡片神推荐模型
        /// </summary>
        /// <param name="aKey">连接数据库信息</param>
        /// <param name="aUUIDs">数据唯一标记</param>
        /// <param name="aColumns">列名选择</param>
        /// <returns>数据模型列表(不是Null：数据读取成功/Null：数据读取失败)</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSlogan> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null id list gives an empty list without querying, which is not the
                // null that signals failure.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorGoodsCardSlogan>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                //数据是否唯一
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = _Basic.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = _Basic.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aUUIDs);
                    wheres.Add(where);
                }
                // No sort is passed, so rows come back in the query's own order, not the order of
                // aUUIDs; GridLoadData re-sorts for that reason.
                return GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过主键ID获取高级商品卡片神推荐
        /// </summary>
        /// <param name="aKey">连接数据库信息</param>
        /// <param name="aID">主键ID</param>
        /// <param name="aColumns">列名选择</param>
        /// <returns>数据模型(不是Null：数据读取成功/Null：数据读取失败)</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorGoodsCardSlogan GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // ID 0 returns null without querying, so null here can mean a zero ID, no matching
                // row or a failed read.
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // Filters on the ID column, not UUID.
                SqlWhere where = _Basic.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ID, aID);
                wheres.Add(where);
                List<MSeniorGoodsCardSlogan> mList = GetList(aKey, wheres, null, null, aColumns);
                if (mList != null && mList.Count > 0)
                {
                    // Only the first row is returned; any further rows with the same ID are
                    // dropped.
                    return mList[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("通过【条件】获取信息", ex);
                return null;
            }
        }

        /// <summary>
        /// 通过条件获取高级商品卡片神推荐模型
        /// </summary>
        /// <param name="aKey">连接数据库信息</param>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">列名选择</param>
        /// <returns>数据模型列表(不是Null：数据读取成功/Null：数据读取失败)</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSlogan> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorGoodsCardSlogan> rslt = new List<MSeniorGoodsCardSlogan>();
                DBHelper dbhelper = new DBHelper(aKey);
                // The joined select brings in the parent plan and group columns read below along
                // with the model's own columns.
                using (DbCommand selectCommand = _Basic.GetSelectUnionCommand(dbhelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = _Basic.ExecuteReader(selectCommand))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorGoodsCardSlogan m = new MSeniorGoodsCardSlogan();
                                // The joined columns are read by name whatever aColumns holds, so
                                // the union command must always return them. If one is missing,
                                // the reader indexer throws, the exception is logged, and null is
                                // returned.
                                ReaderToModel(reader, m, aColumns);
                                object val = null;
                                // A DBNull value leaves the model property at its default, so an
                                // absent plan or group shows up as unset, not as an error.
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.PName];
                                if (val != DBNull.Value)
                                {
                                    m.PName = val.ToString();
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.PPause];
                                if (val != DBNull.Value)
                                {
                                    // Pause and online-status values are converted to short first
                                    // and then cast to the enum; a number with no matching enum
                                    // member is still stored as is.
                                    m.PPause = (EPause)MyConvert.ToShort(val);
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.GName];
                                if (val != DBNull.Value)
                                {
                                    m.GName = val.ToString();
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.GPause];
                                if (val != DBNull.Value)
                                {
                                    m.GPause = (EPause)MyConvert.ToShort(val);
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.PPlanOnlineStatus];
                                if (val != DBNull.Value)
                                {
                                    m.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(val);
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.GGroupOnlineStatus];
                                if (val != DBNull.Value)
                                {
                                    m.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(val);
                                }
                                // SetViewValue runs after the joined fields are set, so display
                                // values can draw on them.
                                m.SetViewValue();
                                rslt.Add(m);
                            }
                        }
                    }
                }
                // An empty list here means the query ran and matched nothing.
                return rslt;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过条件获取高级商品卡片神推荐模型
        /// </summary>
        /// <param name="aKey">连接数据库信息</param>
        /// <param name="aUUIDs">数据唯一标记</param>
        /// <param name="aColumns">列名选择</param>
        /// <returns>数据模型列表(不是Null：数据读取成功/Null：数据读取失败)</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSlogan> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null id list gives an empty list without querying, the same as
                // GetList.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorGoodsCardSlogan>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                //数据是否唯一
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = _Basic.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = _Basic.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aUUIDs);
                    wheres.Add(where);
                }
                // No sort or group is passed, so callers that need the input order must sort the
                // result themselves, as GridLoadData does.
                return GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过Sql查询条件获取记录报表数据模型
        /// </summary>
        /// <param name="aKey">连接数据库信息</param>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aRecordReportFilter">记录报表参数</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">列名选择</param>
        /// <returns>数据模型列表(不是Null：数据读取成功/Null：数据读取失败)</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSlogan> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorGoodsCardSlogan> rslt = new List<MSeniorGoodsCardSlogan>();
                DBHelper dbhelper = new DBHelper(aKey);
                // The filter's start and end dates bound the report figures that are joined onto
                // each row; aRecordReportFilter must be non-null or the call fails into the catch.
                using (DbCommand selectCommand = _Basic.GetSelectFullCommand(dbhelper.Conn,
                    aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = _Basic.ExecuteReader(selectCommand))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorGoodsCardSlogan m = new MSeniorGoodsCardSlogan();
                                // Besides the model's selected columns, this reader takes the same
                                // plan and group columns as GetListUnion plus the report metrics
                                // below, all by name, so the full command must return every one of
                                // them.
                                ReaderToModel(reader, m, aColumns);
                                object val = null;
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.PName];
                                if (val != DBNull.Value)
                                {
                                    m.PName = val.ToString();
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.PPause];
                                if (val != DBNull.Value)
                                {
                                    m.PPause = (EPause)MyConvert.ToShort(val);
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.GName];
                                if (val != DBNull.Value)
                                {
                                    m.GName = val.ToString();
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.GPause];
                                if (val != DBNull.Value)
                                {
                                    m.GPause = (EPause)MyConvert.ToShort(val);
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.PPlanOnlineStatus];
                                if (val != DBNull.Value)
                                {
                                    m.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(val);
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.GGroupOnlineStatus];
                                if (val != DBNull.Value)
                                {
                                    m.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(val);
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.RCtr];
                                if (val != DBNull.Value)
                                {
                                    m.RCtr = MyConvert.ToDouble(val);
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.RImpression];
                                if (val != DBNull.Value)
                                {
                                    // Impression and click counts are unboxed directly to long, so
                                    // the column must come back as a 64-bit integer; any other
                                    // boxed type throws InvalidCastException, and the method
                                    // returns null after logging it.
                                    m.RImpression = (long)val;
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.RClick];
                                if (val != DBNull.Value)
                                {
                                    m.RClick = (long)val;
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.RCpc];
                                if (val != DBNull.Value)
                                {
                                    // Cost-per-click and cost use the same double conversion as
                                    // the click-through rate; a DBNull leaves each at its default.
                                    m.RCpc = MyConvert.ToDouble(val);
                                }
                                val = reader[MSeniorGoodsCardSlogan.ColumnName.RCost];
                                if (val != DBNull.Value)
                                {
                                    m.RCost = MyConvert.ToDouble(val);
                                }
                                // View values are computed last, once both the joined fields and
                                // the report fields are in place.
                                m.SetViewValue();
                                rslt.Add(m);
                            }
                        }
                    }
                }
                return rslt;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // null marks a failed read; GridLoadData passes it through its own null check and
                // then returns an empty list.
                return null;
            }
        }

    }
}
