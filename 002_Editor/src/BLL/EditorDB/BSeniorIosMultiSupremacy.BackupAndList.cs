/*
 * Business-layer operations on SeniorIosMultiSupremacy records: snapshotting editable fields into
 * their Bak twins and restoring them, and loading records through _Dal. There are three query
 * shapes. GetList is a plain select. GetListUnion also reads plan and group names, pause flags and
 * online states. GetListFull is bounded by a report filter's start and end dates and adds
 * statistics columns. UUID-list overloads turn the list into one WHERE clause and delegate to the
 * condition overloads, while GridLoadData picks union or full by IsShowReport and reorders the
 * rows to the requested UUID order.
 */
using System;
using System.Collections.Generic;


using System.Data.Common;
using System.Runtime.CompilerServices;
using Pro.Common;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using Editor.BLL.EditorDB;
using Editor.DalInterface.Basic;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.DalInterface.EditorDB;
using System.Collections.Concurrent;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;

using System.Data.SQLite;


namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 表[SeniorIosMultiSupremacy]操作类,此类为[业务逻辑]层<br />
    /// 方法命名规则:insert,update,delete(以Sql为结尾表示直接通过已有的增,删,改Sql进行操作)
    /// </summary>
    public partial class BSeniorIosMultiSupremacy
    {

        /// <summary>
        /// 更新备份信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //防止被内联
        public static void UpdateBak(MSeniorIosMultiSupremacy aSource)
        {
            // Any exception is logged and swallowed, so the caller gets no sign that the snapshot
            // was incomplete.
            try
            {
                // A null model is ignored rather than treated as an error.
                if (aSource != null)
                { 
                    // Each assignment here has a mirror in RestoreBak; a field added to one method
                    // must be added to the other, or a restore will leave that field with its
                    // edited value.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.DescTextBak = aSource.DescText;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.App1DescBak = aSource.App1Desc;
                    aSource.App2DescBak = aSource.App2Desc;
                    aSource.App3DescBak = aSource.App3Desc;
                    aSource.MoreBak = aSource.More;
                    aSource.PicImgBak = aSource.PicImg;
                    aSource.App1NameBak = aSource.App1Name;
                    aSource.Pic1ImgBak = aSource.Pic1Img;
                    aSource.App1DownloadUrlBak = aSource.App1DownloadUrl;
                    aSource.App2NameBak = aSource.App2Name;
                    aSource.Pic2ImgBak = aSource.Pic2Img;
                    aSource.App2DownloadUrlBak = aSource.App2DownloadUrl;
                    aSource.App3NameBak = aSource.App3Name;
                    aSource.Pic3ImgBak = aSource.Pic3Img;
                    aSource.App3DownloadUrlBak = aSource.App3DownloadUrl;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    // The three relation properties are included so a restore also brings back the
                    // phone, app and image library links, not just the text and URL fields.
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;

                    aSource.AppLibRelationsBak = aSource.AppLibRelations;

                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;

                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 还原备份信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //防止被内联
        public static void RestoreBak(MSeniorIosMultiSupremacy aSource)
        {
            // Failures are logged only; a partly restored model can result if a setter throws
            // midway.
            try
            {
                // Null input is a no-op, matching UpdateBak.
                if (aSource != null)
                {
                    // Exact inverse of UpdateBak: every property takes the value its Bak twin held
                    // at the last UpdateBak call, or the Bak default if UpdateBak was never
                    // called.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.DescText = aSource.DescTextBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.App1Desc = aSource.App1DescBak;
                    aSource.App2Desc = aSource.App2DescBak;
                    aSource.App3Desc = aSource.App3DescBak;
                    aSource.More = aSource.MoreBak;
                    aSource.PicImg = aSource.PicImgBak;
                    aSource.App1Name = aSource.App1NameBak;
                    aSource.Pic1Img = aSource.Pic1ImgBak;
                    aSource.App1DownloadUrl = aSource.App1DownloadUrlBak;
                    aSource.App2Name = aSource.App2NameBak;
                    aSource.Pic2Img = aSource.Pic2ImgBak;
                    aSource.App2DownloadUrl = aSource.App2DownloadUrlBak;
                    aSource.App3Name = aSource.App3NameBak;
                    aSource.Pic3Img = aSource.Pic3ImgBak;
                    aSource.App3DownloadUrl = aSource.App3DownloadUrlBak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;

                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Loads the rows for one grid page of UUIDs and returns them in the same order as aUUIDs,
        /// boxed as objects for the grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //防止被内联
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // Created before the try so every exit, including a caught exception, returns a list
            // rather than null.
            List<object> list = new List<object>();
            try
            {
                #region ----- 得到数据集合
                // Nothing requested means nothing queried; the empty list is returned directly.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return list;
                }
                // Maps each UUID to its position in the request, e.g. [30, 10, 20] gives 30→0,
                // 10→1, 20→2. A UUID listed twice keeps its last index.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                List<MSeniorIosMultiSupremacy> list_temp = new List<MSeniorIosMultiSupremacy>();
                // Without a report the union query supplies the joined plan and group fields; with
                // a report the full query also supplies the statistics columns for the filter's
                // date range. A null filter throws here and yields an empty list.
                if (!aRecordReportFilter.IsShowReport)
                {
                    list_temp = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    list_temp = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }
                
                // A null list_temp means the query method failed and logged; the grid then gets an
                // empty list.
                if (list_temp != null && list_temp.Count > 0)
                {
                    // Database order is not guaranteed to follow the request, so rows are
                    // re-sorted by requested position. With the map above, rows returned as 10,
                    // 20, 30 become 30, 10, 20. A returned UUID missing from the map makes Sort
                    // throw, and nothing is added to list.
                    list_temp.Sort((e0, e1) => dicpost[e0.UUID].CompareTo(dicpost[e1.UUID]));
                    foreach (var item in list_temp)
                    {   
                        list.Add(item);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Builds, but does not run, a command that selects only aIndexColumn under the given
        /// conditions and sorts. The caller owns the command and must execute and dispose it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //防止被内联
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres,
            List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                DBHelper dbHelper = new DBHelper(aKey);
                DbCommand dbCommand = null;
                // Same branch as GridLoadData, so the index query and the page load agree on which
                // rows exist. Grouping is always null here.
                if (!aRecordReportFilter.IsShowReport)
                {
                    dbCommand = _Dal.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn }); 
                }
                else
                {
                    dbCommand = _Dal.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                return dbCommand;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                // Null signals failure, so callers must check before executing. A null filter also
                // ends here.
                return null;
            }
        }


        /// <summary>
        /// 通过查询条件获取相应的信息列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //防止被内联
        public static List<MSeniorIosMultiSupremacy> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Returns null on any exception and an empty list when the reader is null or has no
            // rows, so null and empty mean different things.
            try
            {
                List<MSeniorIosMultiSupremacy> list = new List<MSeniorIosMultiSupremacy>();
                DBHelper dbHelper = new DBHelper(aKey);
                // Both the command and the reader are disposed when the loop ends, even if mapping
                // a row throws.
                using (DbCommand dbCommand = _Dal.GetSelectCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = _Dal.ExecuteReader(dbCommand))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorIosMultiSupremacy jw_SeniorIosMultiSupremacy = new MSeniorIosMultiSupremacy();
                                // Only the columns in aColumns are mapped; properties outside that
                                // set keep their defaults.
                                ReaderToModel(reader, jw_SeniorIosMultiSupremacy, aColumns);
                                // Runs after ReaderToModel so it sees the loaded values.
                                jw_SeniorIosMultiSupremacy.SetViewValue();
                                list.Add(jw_SeniorIosMultiSupremacy);
                            }
                        }
                    }
                }

                return list;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 通过主表标识符获取相应的信息列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //防止被内联
        public static List<MSeniorIosMultiSupremacy> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            // Returns an empty list, not null, for no UUIDs, so callers can tell nothing requested
            // apart from a failed query.
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIosMultiSupremacy>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // A single UUID becomes an equality condition; two or more become one containment
                // condition over the whole list, so a very long list makes one large IN clause.
                if (aUUIDs.Count == 1) //只有一条数据用=判断
                {
                    SqlWhere where1 = _Dal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosMultiSupremacy.UUID), aUUIDs[0]);
                    wheres.Add(where1);
                }
                else  //对多数据用in判断
                {
                    SqlWhere where2 = _Dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosMultiSupremacy.UUID), aUUIDs);
                    wheres.Add(where2);
                }
                // Delegates with no sorting or grouping, so row order is whatever the database
                // returns.
                return GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 通过标识符获取相应的信息(一条)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //防止被内联
        public static MSeniorIosMultiSupremacy GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // Zero is treated as no record and returns null without a query.
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // Filters on ID, not UUID, unlike the list overloads.
                SqlWhere where1 = _Dal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosMultiSupremacy.ID), aID);
                wheres.Add(where1);
                List<MSeniorIosMultiSupremacy> list = GetList(aKey, wheres, null, null, aColumns);
                if (list != null && list.Count > 0)
                {
                    // Only the first row is returned; if several rows matched, the rest are
                    // dropped.
                    return list[0];
                }
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error("调用BSeniorIosMultiSupremacy.GetModelByID方法报错", e);
                return null;
            }
            // Reached when the query failed inside GetList (null) or matched nothing, so both
            // cases return null.
            return null;
        }

        /// <summary>
        /// 通过查询条件获取相应的信息列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //防止被内联
        public static List<MSeniorIosMultiSupremacy> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {

            // Same flow as the condition-based GetList, but through the union command, whose rows
            // must also carry the plan and group columns read below.
            try
            {
                List<MSeniorIosMultiSupremacy> list = new List<MSeniorIosMultiSupremacy>();
                DBHelper dbHelper = new DBHelper(aKey);
                using (DbCommand dbCommand = _Dal.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = _Dal.ExecuteReader(dbCommand))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorIosMultiSupremacy jw_SeniorIosMultiSupremacy = new MSeniorIosMultiSupremacy();
                                // ReaderToModel fills the record's own columns; the joined columns
                                // are read by name afterwards.
                                ReaderToModel(reader, jw_SeniorIosMultiSupremacy, aColumns);
                                //读取关联的属性
                                object result = null;
                                // Reading by name requires these columns in the union select
                                // whatever aColumns holds; a missing column makes the indexer
                                // throw, and the whole call returns null.
                                result = reader[nameof(MSeniorIosMultiSupremacy.PName)];//{P:计划Name}
                                // A DBNull value, such as a record with no matching plan or group,
                                // leaves the property at its default instead of failing the
                                // conversion.
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.PName = result.ToString();

                                result = reader[nameof(MSeniorIosMultiSupremacy.PPause)];//{P:计划Pause}
                                // Pause and online-status values are read as short and cast to
                                // their enums, so the stored numbers must match the enum values.
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.PPause = (EPause)MyConvert.ToShort(result);

                                result = reader[nameof(MSeniorIosMultiSupremacy.GName)];//{G:分组Name}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.GName = result.ToString();

                                result = reader[nameof(MSeniorIosMultiSupremacy.GPause)];//{G:分组Pause}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.GPause = (EPause)MyConvert.ToShort(result);

                                result = reader[nameof(MSeniorIosMultiSupremacy.PPlanOnlineStatus)];//{PPlanOnlineStatus:任务PlanOnlineStatus}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(result);

                                result = reader[nameof(MSeniorIosMultiSupremacy.GGroupOnlineStatus)];//{GGroupOnlineStatus:任务GroupOnlineStatus}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(result);

                                // Called once every joined field is set, so the view values can
                                // use them.
                                jw_SeniorIosMultiSupremacy.SetViewValue();
                                list.Add(jw_SeniorIosMultiSupremacy);
                            }
                        }
                    }
                }

                // Null on exception and empty on no rows, as in GetList.
                return list;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }

        }

        /// <summary>
        /// 通过主表标识符获取相应的信息列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //防止被内联
        public static List<MSeniorIosMultiSupremacy> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            // Same contract as the UUID GetList overload: empty list for no UUIDs, null on
            // failure.
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIosMultiSupremacy>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // Same equality-or-containment choice as GetList, so both query shapes filter
                // UUIDs the same way.
                if (aUUIDs.Count == 1) //只有一条数据用=判断
                {
                    SqlWhere where1 = _Dal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosMultiSupremacy.UUID), aUUIDs[0]);
                    wheres.Add(where1);
                }
                else  //对多数据用in判断
                {
                    SqlWhere where2 = _Dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosMultiSupremacy.UUID), aUUIDs);
                    wheres.Add(where2);
                }
                // Passes null sorts and groups, so callers that need a fixed order must reorder,
                // as GridLoadData does.
                return GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Like GetListUnion, but the command is bounded by the filter's StartDate and EndDate and
        /// each row also carries report statistics. A null filter throws and returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //防止被内联
        public static List<MSeniorIosMultiSupremacy> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorIosMultiSupremacy> list = new List<MSeniorIosMultiSupremacy>();
                DBHelper dbHelper = new DBHelper(aKey);

                // The date range is passed to the command builder, so the statistics columns
                // reflect only that period.
                using (DbCommand dbCommand = _Dal.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = _Dal.ExecuteReader(dbCommand))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorIosMultiSupremacy jw_SeniorIosMultiSupremacy = new MSeniorIosMultiSupremacy();
                                // Record columns come first, then the joined and report columns by
                                // name; every one read below must be present in the full select.
                                ReaderToModel(reader, jw_SeniorIosMultiSupremacy, aColumns);
                                //读取关联的属性
                                object result = null;
                                // These six joined reads repeat GetListUnion; keep both in step
                                // when a joined field changes.
                                result = reader[nameof(MSeniorIosMultiSupremacy.PName)];//{P:计划Name}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.PName = result.ToString();

                                result = reader[nameof(MSeniorIosMultiSupremacy.PPause)];//{P:计划Pause}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.PPause = (EPause)MyConvert.ToShort(result);

                                result = reader[nameof(MSeniorIosMultiSupremacy.GName)];//{G:分组Name}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.GName = result.ToString();

                                result = reader[nameof(MSeniorIosMultiSupremacy.GPause)];//{G:分组Pause}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.GPause = (EPause)MyConvert.ToShort(result);

                                result = reader[nameof(MSeniorIosMultiSupremacy.PPlanOnlineStatus)];//{PPlanOnlineStatus:任务PlanOnlineStatus}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(result);

                                result = reader[nameof(MSeniorIosMultiSupremacy.GGroupOnlineStatus)];//{GGroupOnlineStatus:任务GroupOnlineStatus}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(result);

                                result = reader[nameof(MSeniorIosMultiSupremacy.RCtr)];//{RCtr:报表StatCtr}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.RCtr = MyConvert.ToDouble(result);

                                result = reader[nameof(MSeniorIosMultiSupremacy.RImpression)];//{RImpression:报表StatImpression}
                                // Impressions and clicks are unboxed directly, so the provider
                                // must return a boxed Int64. Any other numeric type throws
                                // InvalidCastException, and the whole list becomes null.
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.RImpression = (long)result;

                                result = reader[nameof(MSeniorIosMultiSupremacy.RClick)];//{RClick:报表StatClick}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.RClick = (long)result;

                                result = reader[nameof(MSeniorIosMultiSupremacy.RCpc)];//{RCpc:报表StatCpc}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.RCpc = MyConvert.ToDouble(result);

                                result = reader[nameof(MSeniorIosMultiSupremacy.RCost)];//{RCost:报表StatCost}
                                if (result != DBNull.Value)
                                    jw_SeniorIosMultiSupremacy.RCost = MyConvert.ToDouble(result);

                                // Runs last so the view values can use both the joined fields and
                                // the statistics.
                                jw_SeniorIosMultiSupremacy.SetViewValue();
                                list.Add(jw_SeniorIosMultiSupremacy);
                            }
                        }
                    }
                }
                // The row order is the database's order; GridLoadData reorders it to match the
                // request.
                return list;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
      
    }
}
