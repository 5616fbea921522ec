/*
 * Copies an MGuides' editable fields to and from their matching Bak fields, and loads guide rows
 * through guideDal for grids and plain lists. UpdateBak takes a snapshot of the current values and
 * RestoreBak writes that snapshot back, so the two are used as a pair to undo edits. GridLoadData
 * chooses a union or a full query from IsShowReport, then reorders the rows to follow the caller's
 * UUID order. GridSelectIndexCommand builds the matching command but does not run it. The UUID
 * overload of GetList turns the ids into a where clause and hands it to the general GetList, which
 * turns each reader row into a model. Every method logs and swallows exceptions: GridLoadData then
 * returns an empty list, and the other query methods return null.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common.Report;
using Editor.Domain.SQL.Enum;
using Editor.DalInterface.EditorDB;
using System.Data.Common;
using System.Data.SQLite;
using Editor.BLL.Factory;
using System.Collections.Concurrent;
using Pro.Common;
using Editor.Domain.SQL.Model;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 指引表。
    /// </summary>
    public partial class BGuides
    {
        #region 更新

        /// <summary>
        /// 更新备份
        /// </summary>
        public static void UpdateBak(MGuides aSource)
        {
            // Any exception thrown during the copy is logged and swallowed, so fields copied
            // before the failure keep their new Bak values and the caller is not told.
            try
            {
                // A null model is a silent no-op.
                if (aSource == null) { return; }

                // Copies Tag, Pause and Repeat, then three blocks, each with a Title and ten
                // Text/Url pairs (suffixes 1 to 10, so block 1 runs Text11 to Text110). A field
                // added here must also get its mirror line in RestoreBak, or it will be backed up
                // but never restored.
                aSource.TagBak = aSource.Tag;
                aSource.PauseBak = aSource.Pause;
                aSource.RepeatBak = aSource.Repeat;
                aSource.Title1Bak = aSource.Title1;
                aSource.Text11Bak = aSource.Text11;
                aSource.Url11Bak = aSource.Url11;
                aSource.Text12Bak = aSource.Text12;
                aSource.Url12Bak = aSource.Url12;
                aSource.Text13Bak = aSource.Text13;
                aSource.Url13Bak = aSource.Url13;
                aSource.Text14Bak = aSource.Text14;
                aSource.Url14Bak = aSource.Url14;
                aSource.Text15Bak = aSource.Text15;
                aSource.Url15Bak = aSource.Url15;
                aSource.Text16Bak = aSource.Text16;
                aSource.Url16Bak = aSource.Url16;
                aSource.Text17Bak = aSource.Text17;
                aSource.Url17Bak = aSource.Url17;
                aSource.Text18Bak = aSource.Text18;
                aSource.Url18Bak = aSource.Url18;
                aSource.Text19Bak = aSource.Text19;
                aSource.Url19Bak = aSource.Url19;
                aSource.Text110Bak = aSource.Text110;
                aSource.Url110Bak = aSource.Url110;
                aSource.Title2Bak = aSource.Title2;
                aSource.Text21Bak = aSource.Text21;
                aSource.Url21Bak = aSource.Url21;
                aSource.Text22Bak = aSource.Text22;
                aSource.Url22Bak = aSource.Url22;
                aSource.Text23Bak = aSource.Text23;
                aSource.Url23Bak = aSource.Url23;
                aSource.Text24Bak = aSource.Text24;
                aSource.Url24Bak = aSource.Url24;
                aSource.Text25Bak = aSource.Text25;
                aSource.Url25Bak = aSource.Url25;
                aSource.Text26Bak = aSource.Text26;
                aSource.Url26Bak = aSource.Url26;
                aSource.Text27Bak = aSource.Text27;
                aSource.Url27Bak = aSource.Url27;
                aSource.Text28Bak = aSource.Text28;
                aSource.Url28Bak = aSource.Url28;
                aSource.Text29Bak = aSource.Text29;
                aSource.Url29Bak = aSource.Url29;
                aSource.Text210Bak = aSource.Text210;
                aSource.Url210Bak = aSource.Url210;
                aSource.Title3Bak = aSource.Title3;
                aSource.Text31Bak = aSource.Text31;
                aSource.Url31Bak = aSource.Url31;
                aSource.Text32Bak = aSource.Text32;
                aSource.Url32Bak = aSource.Url32;
                aSource.Text33Bak = aSource.Text33;
                aSource.Url33Bak = aSource.Url33;
                aSource.Text34Bak = aSource.Text34;
                aSource.Url34Bak = aSource.Url34;
                aSource.Text35Bak = aSource.Text35;
                aSource.Url35Bak = aSource.Url35;
                aSource.Text36Bak = aSource.Text36;
                aSource.Url36Bak = aSource.Url36;
                aSource.Text37Bak = aSource.Text37;
                aSource.Url37Bak = aSource.Url37;
                aSource.Text38Bak = aSource.Text38;
                aSource.Url38Bak = aSource.Url38;
                aSource.Text39Bak = aSource.Text39;
                aSource.Url39Bak = aSource.Url39;
                aSource.Text310Bak = aSource.Text310;
                aSource.Url310Bak = aSource.Url310;
            }
            catch (System.Exception ex)
            {
                // Logged only; nothing is rethrown.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 恢复

        /// <summary>
        /// 恢复
        /// </summary>
        public static void RestoreBak(MGuides aSource)
        {
            try
            {
                if (aSource == null) { return; }

                // Same field list as UpdateBak, copied the other way. If UpdateBak was never
                // called, the live fields take whatever the Bak fields hold at that moment.
                aSource.Tag = aSource.TagBak;
                aSource.Pause = aSource.PauseBak;
                aSource.Repeat = aSource.RepeatBak;
                aSource.Title1 = aSource.Title1Bak;
                aSource.Text11 = aSource.Text11Bak;
                aSource.Url11 = aSource.Url11Bak;
                aSource.Text12 = aSource.Text12Bak;
                aSource.Url12 = aSource.Url12Bak;
                aSource.Text13 = aSource.Text13Bak;
                aSource.Url13 = aSource.Url13Bak;
                aSource.Text14 = aSource.Text14Bak;
                aSource.Url14 = aSource.Url14Bak;
                aSource.Text15 = aSource.Text15Bak;
                aSource.Url15 = aSource.Url15Bak;
                aSource.Text16 = aSource.Text16Bak;
                aSource.Url16 = aSource.Url16Bak;
                aSource.Text17 = aSource.Text17Bak;
                aSource.Url17 = aSource.Url17Bak;
                aSource.Text18 = aSource.Text18Bak;
                aSource.Url18 = aSource.Url18Bak;
                aSource.Text19 = aSource.Text19Bak;
                aSource.Url19 = aSource.Url19Bak;
                aSource.Text110 = aSource.Text110Bak;
                aSource.Url110 = aSource.Url110Bak;
                aSource.Title2 = aSource.Title2Bak;
                aSource.Text21 = aSource.Text21Bak;
                aSource.Url21 = aSource.Url21Bak;
                aSource.Text22 = aSource.Text22Bak;
                aSource.Url22 = aSource.Url22Bak;
                aSource.Text23 = aSource.Text23Bak;
                aSource.Url23 = aSource.Url23Bak;
                aSource.Text24 = aSource.Text24Bak;
                aSource.Url24 = aSource.Url24Bak;
                aSource.Text25 = aSource.Text25Bak;
                aSource.Url25 = aSource.Url25Bak;
                aSource.Text26 = aSource.Text26Bak;
                aSource.Url26 = aSource.Url26Bak;
                aSource.Text27 = aSource.Text27Bak;
                aSource.Url27 = aSource.Url27Bak;
                aSource.Text28 = aSource.Text28Bak;
                aSource.Url28 = aSource.Url28Bak;
                aSource.Text29 = aSource.Text29Bak;
                aSource.Url29 = aSource.Url29Bak;
                aSource.Text210 = aSource.Text210Bak;
                aSource.Url210 = aSource.Url210Bak;
                aSource.Title3 = aSource.Title3Bak;
                aSource.Text31 = aSource.Text31Bak;
                aSource.Url31 = aSource.Url31Bak;
                aSource.Text32 = aSource.Text32Bak;
                aSource.Url32 = aSource.Url32Bak;
                aSource.Text33 = aSource.Text33Bak;
                aSource.Url33 = aSource.Url33Bak;
                aSource.Text34 = aSource.Text34Bak;
                aSource.Url34 = aSource.Url34Bak;
                aSource.Text35 = aSource.Text35Bak;
                aSource.Url35 = aSource.Url35Bak;
                aSource.Text36 = aSource.Text36Bak;
                aSource.Url36 = aSource.Url36Bak;
                aSource.Text37 = aSource.Text37Bak;
                aSource.Url37 = aSource.Url37Bak;
                aSource.Text38 = aSource.Text38Bak;
                aSource.Url38 = aSource.Url38Bak;
                aSource.Text39 = aSource.Text39Bak;
                aSource.Url39 = aSource.Url39Bak;
                aSource.Text310 = aSource.Text310Bak;
                aSource.Url310 = aSource.Url310Bak;
            }
            catch (System.Exception ex)
            {
                // Logged and swallowed, just as in UpdateBak.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 表格分页查询数据

        /// <summary>
        /// 表格分页查询数据
        /// </summary>
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // Created outside the try, so the catch path still returns this list: callers get an
            // empty list on failure, never null.
            List<object> results = new List<object>();

            try
            {
                // A null or empty id list returns the empty list without querying.
                if (aUUIDs == null || aUUIDs.Count == 0) { return results; }

                // Maps each UUID to its position in the caller's list. With duplicate ids the
                // later index wins; for [7, 3, 7] the map is 7→2 and 3→1.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                List<MGuides> mList = new List<MGuides>();
                // A null filter throws here; the catch logs it and the empty list is returned.
                if (!aRecordReportFilter.IsShowReport)
                {
                    // 联合数据查询。
                    mList = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    // 全部数据查询。
                    mList = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }
                // A null or empty result leaves the list empty.
                if (mList != null && mList.Count > 0)
                {
                    // Orders rows by the caller's positions. Example: for ids [30, 10, 20], rows
                    // returned as 10, 20, 30 end up as 30, 10, 20. If a returned row has a UUID
                    // that is not in the map, the lookup throws; the catch then returns the empty
                    // list.
                    mList.Sort((a, b) =>
                    {
                        if (dicpost[a.UUID] < dicpost[b.UUID]) { return -1; }
                        if (dicpost[a.UUID] > dicpost[b.UUID]) { return 1; }
                        return 0;
                    });
                    // Copied into List<object> one by one, so the grid receives the models as
                    // plain objects.
                    foreach (MGuides model in mList)
                    {
                        results.Add(model);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            return results;
        }

        /// <summary>
        /// 构建查询命令。
        /// </summary>
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            // The command is returned without being run; the caller executes it and must dispose
            // of it.
            try
            {
                // 组DAL执行对象
                DBHelper dbhelp = new DBHelper(aKey);
                DbCommand cmd = null;
                // Uses the same IsShowReport branch as GridLoadData, so both methods take the
                // union or full path for the same filter. The full path also passes StartDate,
                // EndDate and DeviceType. Both paths pass null in the slot after the sorts.
                if (!aRecordReportFilter.IsShowReport)
                {
                    // 非全部数据查询。
                    cmd = guideDal.GetSelectUnionCommand(dbhelp.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    // 全部数据查询。
                    cmd = guideDal.GetSelectFullCommand(dbhelp.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, null, aIndexColumn);
                }
                // Returned as soon as it is built; it is not executed here.
                return cmd;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            // Reached only after a logged exception.
            return null;
        }

        #endregion

        #region 基本查询 - GetList

        /// <summary>
        /// 查询返回实体类列表
        /// </summary>
        public static List<MGuides> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // Starts empty, so a query that returns no rows gives an empty list rather than
                // null.
                List<MGuides> mList = new List<MGuides>();
                DBHelper dbhelp = new DBHelper(aKey);

                // Both using blocks dispose of the command and the reader, even when reading a row
                // throws.
                using (DbCommand cmd = guideDal.GetSelectCommand(dbhelp.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader ddr = guideDal.ExecuteReader(cmd))
                    {
                        // A null reader is treated as no rows.
                        if (ddr != null)
                        {
                            while (ddr.Read())
                            {
                                // Each row gets its own model. ReaderToModel fills it, limited to
                                // aColumns, and SetViewValue runs before it is added.
                                MGuides model = new MGuides();
                                ReaderToModel(ddr, model, aColumns);
                                model.SetViewValue();
                                mList.Add(model);
                            }
                        }
                    }
                }
                // The list keeps the reader's row order, which comes from aSorts.
                return mList;
            }
            catch (System.Exception ex)
            {
                // Failures give null here, unlike GridLoadData, so callers must check for null.
                LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        #endregion

        #region 基本查询 - GetList - UUIDs

        /// <summary>
        /// 查询返回实体类列表
        /// </summary>
        public static List<MGuides> GetList(DBKey aKey, List<long> aUUIDs, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // No ids means an empty list and no database call.
                if (aUUIDs == null || aUUIDs.Count == 0) { return new List<MGuides>(); }

                List<SqlWhere> aWheres = new List<SqlWhere>();
                // One id builds an equality condition; two or more build a single contains
                // condition over the whole list.
                if (aUUIDs.Count == 1)
                {
                    var where = guideDal.GetWhereEqual(ESqlConnectionSign.And, JW_GuidesEN.UUID, aUUIDs[0]);
                    aWheres.Add(where);
                }
                else
                {
                    var where = guideDal.GetWhereContain(ESqlConnectionSign.And, JW_GuidesEN.UUID, aUUIDs);
                    aWheres.Add(where);
                }
                // Passes no sorts or groups, so the rows come back in whatever order the query
                // gives, not in the order of aUUIDs.
                return GetList(aKey, aWheres, null, null, aColumns);
            }
            catch (System.Exception ex)
            {
                // Errors from building the where clause are logged here.
                LogContext.GetLogger().Print.Error(ex);
            }
            // Null only after an exception; an empty id list returns an empty list at the top
            // instead.
            return null;
        }

        #endregion
    }
}
