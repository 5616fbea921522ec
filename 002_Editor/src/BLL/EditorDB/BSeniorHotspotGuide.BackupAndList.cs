/*
 * Gives BSeniorHotspotGuide static helpers that snapshot and restore a model's editable fields and
 * that load lists of models from the database. UpdateBak copies each live field into its Bak twin
 * and RestoreBak copies the same fields back, so calling UpdateBak before editing and RestoreBak
 * on cancel returns the model to its snapshot. GridLoadData chooses GetListUnion or GetListFull
 * from the report filter, then reorders the rows to match the order of the requested UUIDs. The
 * GetList and GetListUnion overloads turn UUIDs into where clauses, read each row into a new model
 * through ReaderToModel and then call SetViewValue; the union variant also fills fields from
 * joined tables. Every method catches its exceptions and logs them, then returns an empty list,
 * null or nothing instead of throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
        #region 操作方法


        /// <summary>
        /// 更新临时备份数据
        /// </summary>
        /// <param name="aSource"></param>
        public static void UpdateBak(MSeniorHotspotGuide aSource)
        {
            // Any exception is logged and swallowed, so a failure partway through leaves some Bak
            // fields updated and others holding their earlier values.
            try
            {
                // A null model is skipped silently and nothing is logged.
                if (aSource != null)
                {
                    // This list of copies must match RestoreBak field for field; a field added to
                    // only one of the two methods would not survive a snapshot and restore.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.PicImgBak = aSource.PicImg;
                    aSource.DescTextBak = aSource.DescText;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.H11Bak = aSource.H11;
                    aSource.SubpathText11Bak = aSource.SubpathText11;
                    aSource.SubpathText12Bak = aSource.SubpathText12;
                    aSource.SubpathText13Bak = aSource.SubpathText13;
                    aSource.TargetUrl1Bak = aSource.TargetUrl1;
                    aSource.H21Bak = aSource.H21;
                    aSource.SubpathText21Bak = aSource.SubpathText21;
                    aSource.SubpathText22Bak = aSource.SubpathText22;
                    aSource.SubpathText23Bak = aSource.SubpathText23;
                    aSource.TargetUrl2Bak = aSource.TargetUrl2;
                    aSource.H31Bak = aSource.H31;
                    aSource.SubpathText31Bak = aSource.SubpathText31;
                    aSource.SubpathText32Bak = aSource.SubpathText32;
                    aSource.SubpathText33Bak = aSource.SubpathText33;
                    aSource.TargetUrl3Bak = aSource.TargetUrl3;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    // The relation properties are backed up by plain assignment like the scalar
                    // fields; if they are reference types, both properties point at the same
                    // object and later edits to it show in both.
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
        /// 返回临时备份数据
        /// </summary>
        /// <param name="aSource"></param>
        public static void RestoreBak(MSeniorHotspotGuide aSource)
        {
            try
            {
                // A null model is ignored here as in UpdateBak.
                if (aSource != null)
                {
                    // This is the reverse of UpdateBak; calling it without an earlier UpdateBak
                    // writes whatever the Bak properties held, such as their defaults.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.PicImg = aSource.PicImgBak;
                    aSource.DescText = aSource.DescTextBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.H11 = aSource.H11Bak;
                    aSource.SubpathText11 = aSource.SubpathText11Bak;
                    aSource.SubpathText12 = aSource.SubpathText12Bak;
                    aSource.SubpathText13 = aSource.SubpathText13Bak;
                    aSource.TargetUrl1 = aSource.TargetUrl1Bak;
                    aSource.H21 = aSource.H21Bak;
                    aSource.SubpathText21 = aSource.SubpathText21Bak;
                    aSource.SubpathText22 = aSource.SubpathText22Bak;
                    aSource.SubpathText23 = aSource.SubpathText23Bak;
                    aSource.TargetUrl2 = aSource.TargetUrl2Bak;
                    aSource.H31 = aSource.H31Bak;
                    aSource.SubpathText31 = aSource.SubpathText31Bak;
                    aSource.SubpathText32 = aSource.SubpathText32Bak;
                    aSource.SubpathText33 = aSource.SubpathText33Bak;
                    aSource.TargetUrl3 = aSource.TargetUrl3Bak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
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
        /// 表格加载前的统一处理
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs,
            GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // The list is created outside the try so the catch can return it; callers therefore
            // always get a list, never null, possibly empty or partly filled.
            List<object> result = new List<object>();
            try
            {
                // A null or empty UUID list returns at once without a database call.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return result;
                }
                // This maps each UUID to its position in aUUIDs, for example [7, 3, 9] gives 7→0,
                // 3→1, 9→2; a UUID listed twice keeps its last index because later writes
                // overwrite earlier ones.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                List<MSeniorHotspotGuide> mlist = new List<MSeniorHotspotGuide>();
                // When IsShowReport is false, joined current data comes from GetListUnion; when it
                // is true, GetListFull receives the whole filter. A null filter throws here, and
                // the catch then returns the empty list.
                if (!aRecordReportFilter.IsShowReport)
                {
                    mlist = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    mlist = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                if (mlist != null && mlist.Count > 0)
                {
                    // The database order is not the caller's order, so rows are sorted by their
                    // UUID's position: rows returned as 9, 7, 3 end up as 7, 3, 9. A UUID missing
                    // from dicpost gets 0 from TryGetValue and sorts with the first position.
                    // List.Sort is not stable, so the order of tied rows is not fixed.
                    mlist.Sort((a, b) =>
                    {
                        dicpost.TryGetValue(a.UUID, out var intA);
                        dicpost.TryGetValue(b.UUID, out var intB);
                        return intA.CompareTo(intB);
                    });

                    // Models are added as object because the grid loader returns List<object>.
                    foreach (var it in mlist)
                    {
                        result.Add(it);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return result;
            }
        }

        /// <summary>
        /// 获取加载描述表格的语句
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aIndexColumn"></param>
        /// <returns></returns>
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter,
            List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                // The DBHelper built from aKey supplies the connection the command is bound to.
                DBHelper db = new DBHelper(aKey);
                DbCommand cmd = null;
                // This follows the same branch as GridLoadData. Only the report branch passes
                // StartDate and EndDate. Groups are null and only aIndexColumn is selected.
                if (!aRecordReportFilter.IsShowReport)
                {
                    cmd = IDB.GetSelectUnionCommand(db.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    cmd = IDB.GetSelectFullCommand(db.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres,
                        aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                // The command is returned without being disposed, so the caller owns it and must
                // dispose it. On an exception the method returns null instead.
                return cmd;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #region 获取数据函数
        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MSeniorHotspotGuide> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // The list is created before the query, so a reader that comes back null gives an
                // empty list, while an exception gives null.
                List<MSeniorHotspotGuide> mlist = new List<MSeniorHotspotGuide>();
                DBHelper db = new DBHelper(aKey);
                // The using blocks dispose the command and the reader even when mapping a row
                // throws.
                using (DbCommand cmd = IDB.GetSelectCommand(db.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = IDB.ExecuteReader(cmd))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MSeniorHotspotGuide mobj = new MSeniorHotspotGuide();
                                // ReaderToModel fills only the requested columns. SetViewValue
                                // runs afterwards so any values it derives see the loaded fields.
                                ReaderToModel(dr, mobj, aColumns);
                                mobj.SetViewValue();
                                mlist.Add(mobj);
                            }
                        }
                    }
                }
                return mlist;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MSeniorHotspotGuide> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty UUID list gives an empty list rather than null and skips the
                // query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorHotspotGuide>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // One UUID becomes an equality condition and several become a contain condition,
                // both on the same column name from the string table.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = IDB.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.Get(42344), aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = IDB.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.Get(42344), aUUIDs);
                    wheres.Add(where);
                }
                // No sorts or groups are passed, so rows come back in whatever order the database
                // returns them.
                return GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aID"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static MSeniorHotspotGuide GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // An ID of 0 is treated as no record and returns null without a query. The key
                // column here comes from a different string-table entry than the one the UUID
                // overloads use.
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where = IDB.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.Get(117902), aID);
                wheres.Add(where);
                // Only the first row is returned and any further matches are dropped. With no sort
                // given, which row comes first depends on the database.
                List<MSeniorHotspotGuide> mlist = GetList(aKey, wheres, null, null, aColumns);
                if (mlist != null && mlist.Count > 0)
                {
                    return mlist[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one logs a message string together with the
                // exception.
                App.Logging.LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(190818), ex);
                return null;
            }
        }

        /// <summary>
        /// 获取数据集(关联其它表查询)
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MSeniorHotspotGuide> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorHotspotGuide> mlist = new List<MSeniorHotspotGuide>();
                DBHelper db = new DBHelper(aKey);
                // The union command adds joined columns to aColumns, and those columns are read by
                // name below.
                using (DbCommand cmd = IDB.GetSelectUnionCommand(db.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = IDB.ExecuteReader(cmd))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MSeniorHotspotGuide mobj = new MSeniorHotspotGuide();
                                ReaderToModel(dr, mobj, aColumns);
                                // For each joined column, a DBNull value leaves the model property
                                // at its default. A column absent from the result set makes the
                                // name indexer throw, and the whole call then returns null.
                                object obj = null;
                                //关联查询字段
                                obj = dr[StringTable.StringTable.Get(116294)];
                                if (obj != DBNull.Value)
                                {
                                    mobj.PName = obj.ToString();
                                }
                                obj = dr[StringTable.StringTable.Get(190846)];
                                if (obj != DBNull.Value)
                                {
                                    // Stored numbers are converted with MyConvert.ToShort and then
                                    // cast to the enum. A C# enum cast does not fail for values
                                    // outside the defined members.
                                    mobj.PPause = (EPause)MyConvert.ToShort(obj);
                                }
                                obj = dr[StringTable.StringTable.Get(116280)];
                                if (obj != DBNull.Value)
                                {
                                    mobj.GName = obj.ToString();
                                }
                                obj = dr[StringTable.StringTable.Get(190862)];
                                if (obj != DBNull.Value)
                                {
                                    mobj.GPause = (EPause)MyConvert.ToShort(obj);
                                }
                                obj = dr[StringTable.StringTable.Get(172966)];
                                if (obj != DBNull.Value)
                                {
                                    mobj.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(obj);
                                }
                                obj = dr[StringTable.StringTable.Get(173050)];
                                if (obj != DBNull.Value)
                                {
                                    mobj.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(obj);
                                }
                                // SetViewValue runs after the joined fields are set, so any values
                                // it derives can use them as well.
                                mobj.SetViewValue();
                                mlist.Add(mobj);
                            }
                        }
                    }
                }
                return mlist;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取数据集(关联其它表查询)
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MSeniorHotspotGuide> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty UUID list returns an empty list without a query, matching
                // GetList.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorHotspotGuide>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // The single-UUID equality and multi-UUID contain choice is the same as in
                // GetList, on the same column.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = IDB.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.Get(42344), aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = IDB.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.Get(42344), aUUIDs);
                    wheres.Add(where);
                }
                // The query gets no sorts or groups, so callers such as GridLoadData must reorder
                // the result themselves.
                return GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion
        #endregion
    }
}
