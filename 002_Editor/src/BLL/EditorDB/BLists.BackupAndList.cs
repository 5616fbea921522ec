/*
 * Keeps an undo snapshot of the editable fields of an MLists item and loads MLists lists from the
 * database for grids. UpdateBak copies the live fields into their Bak twins, and RestoreBak copies
 * them back. GetList, GetListUnion and GetListFull each have two overloads, and the UUID overload
 * turns the ids into a single where clause and hands it to the query overload. The union query
 * adds the P and G name, pause and online-status columns, and the full query also adds the R
 * report metrics for a date range and device type. GridLoadData chooses union or full from the
 * report filter and returns rows in the order of the requested ids. Every method logs and swallows
 * its exceptions, so callers see null or an empty list instead of an error.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Editor.BLL.EditorDB;
using System.Data.Common;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Pro.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Report;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 明细
    /// </summary>
    public partial class BLists
    {
        /// <summary>
        /// 更新备份数据
        /// </summary>
        /// <param name="aSource"></param>
        public static void UpdateBak(MLists aSource)
        {
            // Snapshots Tag, Pause, Repeat and the Title, Description, Text, Url and ClickTitle
            // fields of slots 1 to 6 into the matching Bak properties on the same object, so
            // RestoreBak can later undo edits. A null item is ignored.
            try
            {
                if (aSource != null)
                {
                    // Each pair is copied on its own, so their order does not matter. If a setter
                    // throws partway, the fields copied before it keep their new Bak values and
                    // the rest keep their old ones.
                    aSource.TagBak = aSource.Tag;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    aSource.Title1Bak = aSource.Title1;
                    aSource.Description1Bak = aSource.Description1;
                    aSource.Text1Bak = aSource.Text1;
                    aSource.Url1Bak = aSource.Url1;
                    aSource.ClickTitle1Bak = aSource.ClickTitle1;
                    aSource.Title2Bak = aSource.Title2;
                    aSource.Description2Bak = aSource.Description2;
                    aSource.Text2Bak = aSource.Text2;
                    aSource.Url2Bak = aSource.Url2;
                    aSource.ClickTitle2Bak = aSource.ClickTitle2;
                    aSource.Title3Bak = aSource.Title3;
                    aSource.Description3Bak = aSource.Description3;
                    aSource.Text3Bak = aSource.Text3;
                    aSource.Url3Bak = aSource.Url3;
                    aSource.ClickTitle3Bak = aSource.ClickTitle3;
                    aSource.Title4Bak = aSource.Title4;
                    aSource.Description4Bak = aSource.Description4;
                    aSource.Text4Bak = aSource.Text4;
                    aSource.Url4Bak = aSource.Url4;
                    aSource.ClickTitle4Bak = aSource.ClickTitle4;
                    aSource.Title5Bak = aSource.Title5;
                    aSource.Description5Bak = aSource.Description5;
                    aSource.Text5Bak = aSource.Text5;
                    aSource.Url5Bak = aSource.Url5;
                    aSource.ClickTitle5Bak = aSource.ClickTitle5;
                    aSource.Title6Bak = aSource.Title6;
                    aSource.Description6Bak = aSource.Description6;
                    aSource.Text6Bak = aSource.Text6;
                    aSource.Url6Bak = aSource.Url6;
                    aSource.ClickTitle6Bak = aSource.ClickTitle6;
                }
            }
            catch (Exception ex)
            {
                // The error is only logged, and the caller gets no sign that the snapshot may be
                // incomplete.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 恢复备份数据
        /// </summary>
        /// <param name="aSource"></param>
        public static void RestoreBak(MLists aSource)
        {
            // The inverse of UpdateBak: it overwrites the live fields with the Bak values. It
            // reverts to the most recent UpdateBak snapshot when UpdateBak is the only code that
            // set those Bak properties.
            try
            {
                if (aSource != null)
                {
                    // The field list must match UpdateBak exactly. A field added to one method but
                    // not the other would be snapshotted but never restored, or restored from a
                    // stale value.
                    aSource.Tag = aSource.TagBak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.Title1 = aSource.Title1Bak;
                    aSource.Description1 = aSource.Description1Bak;
                    aSource.Text1 = aSource.Text1Bak;
                    aSource.Url1 = aSource.Url1Bak;
                    aSource.ClickTitle1 = aSource.ClickTitle1Bak;
                    aSource.Title2 = aSource.Title2Bak;
                    aSource.Description2 = aSource.Description2Bak;
                    aSource.Text2 = aSource.Text2Bak;
                    aSource.Url2 = aSource.Url2Bak;
                    aSource.ClickTitle2 = aSource.ClickTitle2Bak;
                    aSource.Title3 = aSource.Title3Bak;
                    aSource.Description3 = aSource.Description3Bak;
                    aSource.Text3 = aSource.Text3Bak;
                    aSource.Url3 = aSource.Url3Bak;
                    aSource.ClickTitle3 = aSource.ClickTitle3Bak;
                    aSource.Title4 = aSource.Title4Bak;
                    aSource.Description4 = aSource.Description4Bak;
                    aSource.Text4 = aSource.Text4Bak;
                    aSource.Url4 = aSource.Url4Bak;
                    aSource.ClickTitle4 = aSource.ClickTitle4Bak;
                    aSource.Title5 = aSource.Title5Bak;
                    aSource.Description5 = aSource.Description5Bak;
                    aSource.Text5 = aSource.Text5Bak;
                    aSource.Url5 = aSource.Url5Bak;
                    aSource.ClickTitle5 = aSource.ClickTitle5Bak;
                    aSource.Title6 = aSource.Title6Bak;
                    aSource.Description6 = aSource.Description6Bak;
                    aSource.Text6 = aSource.Text6Bak;
                    aSource.Url6 = aSource.Url6Bak;
                    aSource.ClickTitle6 = aSource.ClickTitle6Bak;
                }
            }
            catch (Exception ex)
            {
                // As in UpdateBak, a failure is logged and a partial restore is left in place.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #region 表格用方法
        /// <summary>
        /// 直接获取表格加载所需的数据，可能是MLists，也可能是MListsViewReportRecord,根据报告条件获取
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <returns></returns>
        public static List<Object> GridLoadData(DBKey aKey, List<Int64> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // The list is created outside the try, so every path returns a non-null list, even on
            // error. The caller gets an empty list rather than null.
            List<Object> list = new List<object>();
            try
            {
                // A null or empty id list returns at once, with no database round trip.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return list;
                }

                // Maps each requested UUID to its position so the query result can be reordered to
                // match the caller's list. For example, [30, 10, 20] gives {30:0, 10:1, 20:2}. If
                // an id appears twice, the later index overwrites the earlier one, so the id sorts
                // by its last position.
                ConcurrentDictionary<Int64, int> dictPost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dictPost[aUUIDs[i]] = i;
                }

                List<MLists> joinList = new List<MLists>();
                // Without report display, rows come from the union query, which has no metric
                // columns. With it, the full query also applies the filter's StartDate, EndDate
                // and DeviceType. A null filter throws here, and the catch below turns that into
                // an empty list.
                if (!aRecordReportFilter.IsShowReport)
                {
                    joinList = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    joinList = GetListFull(aKey, aUUIDs,aRecordReportFilter,aColumns);
                }
                // A lower-level loader returns null when it fails, and this check turns that into
                // an empty result.
                if (joinList != null && joinList.Count > 0)
                {
                    //排序作为列表
                    joinList.Sort((o1, o2) =>
                    {
                        // Rows are sorted by their position in the caller's id list, because the
                        // underlying queries get no sort. Returned rows 10, 20, 30 with the
                        // request [30, 10, 20] become 30, 10, 20. A row whose UUID is not in the
                        // map gets position 0 from TryGetValue and sorts with the first requested
                        // id.
                        int po1, po2;
                        dictPost.TryGetValue(o1.UUID, out po1);
                        dictPost.TryGetValue(o2.UUID, out po2);
                        return po1.CompareTo(po2);
                    }
                    );
                    // Copied one by one into a List of Object, which is the type the grid loader
                    // returns.
                    foreach (MLists item in joinList)
                    {
                        list.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            return list;
        }
        /// <summary>
        /// 获取查询重要顺序值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aIndexColumn"></param>
        /// <returns></returns>
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            // Builds a command for the grid that selects only aIndexColumn, filtered and sorted by
            // aWheres and aSorts, with no grouping. The command is returned unexecuted, so the
            // caller is responsible for running and disposing it.
            try
            {
                DBHelper helper = new DBHelper(aKey);
                DbCommand cmd = null;
                // The branch mirrors GridLoadData, so the index query runs against the same union
                // or full source as the rows it will index.
                if (!aRecordReportFilter.IsShowReport)
                {
                    cmd = listsDal.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn});
                }
                else
                {
                    cmd = listsDal.GetSelectFullCommand(helper.Conn,aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType,aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                return cmd;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Returns null on failure, including a null aRecordReportFilter, so callers must
                // check for it before executing.
                return null;
            }
        }

        #endregion

        #region 模型方法

        /// <summary>
        /// 根据查询条件，获取数据数模型列表
        /// </summary>
        /// <param name="aKey">数据库对象</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序集合</param>
        /// <returns>数据模型列表</returns>
        public static List<MLists> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Runs the plain select and builds one MLists per row. ReaderToModel fills the fields
            // named by aColumns, and SetViewValue runs after the fields are filled. Both the
            // command and the reader are disposed by using blocks.
            try
            {
                List<MLists> list = new List<MLists>();
                DBHelper helper = new DBHelper(aKey);
                using (DbCommand cmd = listsDal.GetSelectCommand(helper.Conn, aWheres, aSorts,aGroups, aColumns))
                {
                    using (DbDataReader dr = listsDal.ExecuteReader(cmd))
                    {
                        // A null reader from ExecuteReader yields an empty list rather than null.
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MLists model = new MLists();
                                ReaderToModel(dr, model, aColumns);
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
                // Any exception, such as a failed query or conversion, discards the rows read so
                // far and returns null.
                return null;
            }
        }
        /// <summary>
        /// 直接根据ID获取一个列表，非连接查询
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MLists> GetList(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty id list returns an empty list, not null, so null from this
                // overload means a failure further down.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MLists>();
                }
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // One id uses an equality condition on UUID, and more than one uses a contain
                // condition. For example, [5] gives UUID equal to 5, and [5, 7] gives UUID
                // contained in {5, 7}.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = listsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.UUID, aUUIDs[0]);
                    aWheres.Add(where);
                }
                else
                {
                    SqlWhere where = listsDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.UUID, aUUIDs);
                    aWheres.Add(where);
                }
                // No sorts or groups are passed, so row order is whatever the database returns.
                // Callers that need an order, such as GridLoadData, sort the result themselves.
                return GetList(aKey, aWheres, null,null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取连接数据库后的完整络胶列表，用于查看重复关键字
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MLists> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Works like the plain GetList, except the command comes from
                // GetSelectUnionCommand and each row also carries the P and G columns.
                List<MLists> list = new List<MLists>();
                DBHelper helper = new DBHelper(aKey);
                using (DbCommand cmd = listsDal.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = listsDal.ExecuteReader(cmd))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MLists model = new MLists();
                                ReaderToModel(dr, model, aColumns);
                                // The extra columns are read by name after ReaderToModel. Reading
                                // a name the result set lacks throws, so the whole call returns
                                // null. A DBNull value leaves the model's property unchanged.
                                object o = null;
                                o = dr[MListsPNameColumn];
                                if (o != DBNull.Value)
                                {
                                    model.PName = o.ToString();
                                }
                                o = dr[MListsPPauseColumn];
                                if (o != DBNull.Value)
                                {
                                    // Pause and online-status values go through MyConvert.ToShort
                                    // and are then cast to the enum, so a number with no named
                                    // member still becomes an enum value.
                                    model.PPause = (EPause)MyConvert.ToShort(o);
                                }
                                o = dr[MListsGNameColumn];
                                if (o != DBNull.Value)
                                {
                                    model.GName = o.ToString();
                                }
                                o = dr[MListsGPauseColumn];
                                if (o != DBNull.Value)
                                {
                                    model.GPause = (EPause)MyConvert.ToShort(o);
                                }
                                o = dr[MListsPPlanOnlineStatusColumn];
                                if (o != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(o);
                                }
                                o = dr[MListsGGroupOnlineStatusColumn];
                                if (o != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(o);
                                }
                                // SetViewValue runs only after both the base fields and the extra
                                // P and G fields are set.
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
                // On failure the partly built list is dropped and null is returned.
                return null;
            }
        }
        /// <summary>
        /// 直接根据ID获取一个列表，连接数据库后的完整络胶列表，用于查看重复关键字
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MLists> GetListUnion(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    // Same empty-input rule as GetList: an empty list with no query.
                    return new List<MLists>();
                }
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // Builds the same one-id or many-id condition as GetList and then delegates to the
                // union query overload.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = listsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.UUID, aUUIDs[0]);
                    aWheres.Add(where);
                }
                else
                {
                    SqlWhere where = listsDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.UUID, aUUIDs);
                    aWheres.Add(where);
                }
                // Nulls are passed for sorts and groups, so the rows come back unordered.
                return GetListUnion(aKey, aWheres, null,null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取连接数据库，连接报告记录表后的完整络胶列表，用于查看重复关键字
        /// 这里返回的是统计报告记录，没有App信息
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MLists> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter  aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Works like GetListUnion, but the command from GetSelectFullCommand also receives
                // StartDate, EndDate and DeviceType from aRecordReportFilter. Each row then gets
                // the R metrics in addition to the P and G fields.
                List<MLists> list = new List<MLists>();
                DBHelper helper = new DBHelper(aKey);
                   // aRecordReportFilter is dereferenced here, so a null filter ends the call in
                   // the catch with a null result.
                   using (DbCommand cmd = listsDal.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType,  aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = listsDal.ExecuteReader(cmd))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MLists model = new MLists();
                                ReaderToModel(dr, model, aColumns);
                                object o = null;
                                o = dr[MListsPNameColumn];
                                if (o != DBNull.Value)
                                {
                                    model.PName = o.ToString();
                                }
                                o = dr[MListsPPauseColumn];
                                if (o != DBNull.Value)
                                {
                                    model.PPause = (EPause)MyConvert.ToShort(o);
                                }
                                o = dr[MListsGNameColumn];
                                if (o != DBNull.Value)
                                {
                                    model.GName = o.ToString();
                                }
                                o = dr[MListsGPauseColumn];
                                if (o != DBNull.Value)
                                {
                                    model.GPause = (EPause)MyConvert.ToShort(o);
                                }
                                o = dr[MListsPPlanOnlineStatusColumn];
                                if (o != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(o);
                                }
                                o = dr[MListsGGroupOnlineStatusColumn];
                                if (o != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(o);
                                }
                                o = dr[MListsRCtrColumn];
                                if (o != DBNull.Value)
                                {
                                    model.RCtr = MyConvert.ToDouble(o);
                                }
                                o = dr[MListsRImpressionColumn];
                                if (o != DBNull.Value)
                                {
                                    // Impression and click are unboxed directly as Int64, so the
                                    // column's runtime type must be long. Any other numeric type
                                    // throws InvalidCastException, and the whole call returns
                                    // null.
                                    model.RImpression = (Int64)o;
                                }
                                o = dr[MListsRClickColumn];
                                if (o != DBNull.Value)
                                {
                                    model.RClick = (Int64)o;
                                }
                                o = dr[MListsRCpcColumn];
                                if (o != DBNull.Value)
                                {
                                    model.RCpc = MyConvert.ToDouble(o);
                                }
                                o = dr[MListsRCostColumn];
                                if (o != DBNull.Value)
                                {
                                    model.RCost = MyConvert.ToDouble(o);
                                }
                                // SetViewValue runs after the report metrics are set.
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
                return null;
            }
        }
        /// <summary>
        /// 获取连接数据库，连接报告记录表后的完整络胶列表，用于查看重复关键字
        /// 这里返回的是统计报告记录，没有App信息
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MLists> GetListFull(DBKey aKey, List<Int64> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty id list returns an empty list before the filter is touched, so a null
                // filter with no ids does not fail.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MLists>();
                }
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // Builds the same equality or contain condition as the other UUID overloads, then
                // delegates with the report filter and no sorts or groups.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = listsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.UUID, aUUIDs[0]);
                    aWheres.Add(where);
                }
                else
                {
                    SqlWhere where = listsDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.UUID, aUUIDs);
                    aWheres.Add(where);
                }
                return GetListFull(aKey, aWheres, aRecordReportFilter, null,null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Returns null on failure. GridLoadData treats that as no rows.
                return null;
            }
        }

        #endregion

    }
}
