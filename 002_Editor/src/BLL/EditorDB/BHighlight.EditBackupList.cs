/*
 * Static helpers for MHighlight records: copying chosen properties between models by column name,
 * saving and restoring a set of backup ("Bak") fields, and reading rows into models through the
 * data-access object BHighlight.highlight. Grid loading takes an ordered UUID list and fetches the
 * rows either through the union query or, when GridReportFilter.IsShowReport is set, through the
 * date-ranged full query. It then reorders the rows to match the requested UUID order. Every
 * method catches and logs its own exceptions: query methods return null on failure, GridLoadData
 * returns an empty list, and the void methods leave the model as far as they got.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;

namespace Editor.BLL.EditorDB
{
    public partial class BHighlight
    {
        #region Edit 编辑

        /// <summary>
        /// Copies from aValue to aSource only the properties whose names appear in aValueColumns,
        /// in the order given. For example, Edit(a, b, "Tag", "Pause") changes only a.Tag and
        /// a.Pause. Names are matched exactly and case-sensitively, unknown names are ignored, and
        /// a repeated name just copies again. Calling it with no names does nothing; a null array
        /// makes the foreach throw, which is logged.
        /// </summary>
        public static void Edit(MHighlight aSource, MHighlight aValue, params string[] aValueColumns)
        {
            try
            {
                // If either model is null the method returns without copying anything, so a caller
                // cannot tell a skipped edit from a finished one.
                if (aSource != null && aValue != null)
                {
                    foreach (string vValueColumn in aValueColumns)
                    {
                        switch (vValueColumn)
                        {
                            case "UUID":
                                aSource.UUID = aValue.UUID;
                                break;
                            case "ID":
                                aSource.ID = aValue.ID;
                                break;
                            case "PlanUUID":
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case "PlanID":
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case "GroupUUID":
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case "GroupID":
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case "ConflictsStatus":
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case "RepeatStatus":
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case "OnlineStatus":
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case "LocalStatus":
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            case "Tag":
                                aSource.Tag = aValue.Tag;
                                break;
                            // Each value and its Bak counterpart are separate cases, so a caller
                            // can copy the current value, the backup, or both independently.
                            case "TagBak":
                                aSource.TagBak = aValue.TagBak;
                                break;
                            case "LogoImg":
                                aSource.LogoImg = aValue.LogoImg;
                                break;
                            case "LogoImgBak":
                                aSource.LogoImgBak = aValue.LogoImgBak;
                                break;
                            case "Pause":
                                aSource.Pause = aValue.Pause;
                                break;
                            case "PauseBak":
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case "Repeat":
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case "RepeatBak":
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            case "Reason":
                                aSource.Reason = aValue.Reason;
                                break;
                            case "PhoneLibRelationsBak":
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            case "PhoneLibRelations":
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            case "AppLibRelationsBak":
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            case "AppLibRelations":
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            case "ImageLibRelationsBak":
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            case "ImageLibRelations":
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            // LastUpdateTime changes only when it is named explicitly; other
                            // copies do not touch it.
                            case "LastUpdateTime":
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion Edit 编辑

        #region UpdateBak 更新备份值

        /// <summary>
        /// Snapshots the seven editable values (Tag, LogoImg, Pause, Repeat and the three
        /// library-relation fields) into their Bak fields, making the current state the baseline
        /// that RestoreBak returns to. IDs, statuses, Reason and LastUpdateTime have no backup and
        /// are untouched.
        /// </summary>
        public static void UpdateBak(MHighlight aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.TagBak = aSource.Tag;
                    aSource.LogoImgBak = aSource.LogoImg;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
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

        #endregion UpdateBak 更新备份值

        #region RestoreBak 恢复备份值

        /// <summary>
        /// Mirror of UpdateBak: overwrites the same seven current values with their Bak copies,
        /// discarding edits made since the last UpdateBak. A null model is ignored.
        /// </summary>
        public static void RestoreBak(MHighlight aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.Tag = aSource.TagBak;
                    aSource.LogoImg = aSource.LogoImgBak;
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

        #endregion RestoreBak 恢复备份值

        #region GridLoadData 表格加载数据

        /// <summary>
        /// Returns the rows for aUUIDs as objects in the same order as the list, which the database
        /// query alone does not guarantee. An empty or null UUID list returns an empty list without
        /// querying. Any failure, including a null filter, is logged and also yields an empty list.
        /// </summary>
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            List<object> vResults = new List<object>();
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return vResults;
                }
                // Maps each UUID to its position in the request. For a duplicate UUID the later
                // index wins; for example, [7, 3, 7] maps 7→2 and 3→1.
                ConcurrentDictionary<long, int> vDicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    vDicpost[aUUIDs[i]] = i;
                }
                List<MHighlight> vDatas = new List<MHighlight>();
                // Without a report the plain union query is used; with a report GetListFull also
                // receives the filter, which supplies the date range.
                if (!aRecordReportFilter.IsShowReport)
                {
                    vDatas = BHighlight.GetListUnion(aKey, aUUIDs, aColumns); ;
                }
                else
                {
                    vDatas = BHighlight.GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }
                //排序
                if (vDatas != null && vDatas.Count > 0)
                {
                    // Sorts rows by their requested position. For example, for aUUIDs [30, 10, 20]
                    // and rows returned as 10, 20, 30, the positions are 1, 2, 0, so the result is
                    // 30, 10, 20. A returned row whose UUID is not in the map makes the lookup
                    // throw, and the method then returns the empty list.
                    vDatas.Sort((x, y) =>
                    {
                        return vDicpost[x.UUID].CompareTo(vDicpost[y.UUID]);
                    });
                    foreach (MHighlight vMHighlight in vDatas)
                    {
                        vResults.Add(vMHighlight);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return vResults;
        }
        #endregion GridLoadData 表格加载数据

        #region GridSelectIndexCommand 获取序号命令

        /// <summary>
        /// Builds, but does not run, a select command that returns only aIndexColumn, filtered and
        /// sorted by aWheres and aSorts without grouping. The report variant also passes the
        /// filter's StartDate and EndDate. The command is not disposed here, so the caller owns it.
        /// The method returns null on failure.
        /// </summary>
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                // The DBHelper built from aKey supplies the connection that the command is bound
                // to.
                DBHelper vDBHelper = new DBHelper(aKey);
                DbCommand vResults = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    vResults = BHighlight.highlight.GetSelectUnionCommand(vDBHelper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    vResults = BHighlight.highlight.GetSelectFullCommand(vDBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                return vResults;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion GridSelectIndexCommand 获取序号命令

        #region GetList 获取数据列表

        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">要查询列</param>
        /// <returns>实体模型数组</returns>
        public static List<MHighlight> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Runs the select built from the conditions, sorts, groups and columns, and turns each
            // row into a model. Null means the query failed; an empty list means nothing matched.
            try
            {
                List<MHighlight> vResults = new List<MHighlight>();
                DBHelper vDBHelper = new DBHelper(aKey);
                // The command and reader are both in using blocks, so they are disposed even when
                // mapping a row throws.
                using (DbCommand vCmd = BHighlight.highlight.GetSelectCommand(vDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader vReader = BHighlight.highlight.ExecuteReader(vCmd))
                    {
                        // A null reader gives an empty list rather than an exception.
                        if (vReader != null)
                        {
                            while (vReader.Read())
                            {
                                MHighlight vMHighlight = new MHighlight();
                                // ReaderToModel fills only the requested columns, so properties
                                // not listed in aColumns keep their defaults; SetViewValue is then
                                // applied to each model once it is filled.
                                ReaderToModel(vReader, vMHighlight, aColumns);
                                vMHighlight.SetViewValue();
                                vResults.Add(vMHighlight);
                            }
                        }
                    }
                }
                return vResults;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据UUID获取数据列表
        /// </summary>
        /// <param name="aUUIDs">UUID</param>
        /// <param name="aColumns">要查询列</param>
        /// <returns>实体模型数组</returns>
        public static List<MHighlight> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null UUID list short-circuits to an empty list without touching the
                // database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MHighlight>();
                }
                List<SqlWhere> vWheres = new List<SqlWhere>();
                // A single UUID uses an equality condition and several use a contains condition,
                // both joined with And. For example, [5] filters on UUID equal to 5, while [5, 9]
                // filters on UUID in (5, 9).
                if (aUUIDs.Count == 1)
                {
                    SqlWhere vWhere = BHighlight.highlight.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    vWheres.Add(vWhere);
                }
                else
                {
                    SqlWhere vWhere = BHighlight.highlight.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    vWheres.Add(vWhere);
                }
                // No sorting is passed, so rows come back in whatever order the database returns
                // them.
                return BHighlight.GetList(aKey, vWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion GetList 获取数据列表

        #region GetListUnion 获取数据关联表列表

        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">要查询列</param>
        /// <returns>实体模型数组</returns>
        public static List<MHighlight> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Same flow as GetList, but uses the union command. Besides the requested columns, it
            // reads extra columns from the joined result into the PName, PPause, GName, GPause and
            // online-status properties.
            try
            {
                List<MHighlight> vResults = new List<MHighlight>();
                DBHelper vDBHelper = new DBHelper(aKey);
                using (DbCommand vCmd = BHighlight.highlight.GetSelectUnionCommand(vDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader vReader = BHighlight.highlight.ExecuteReader(vCmd))
                    {
                        if (vReader != null)
                        {
                            while (vReader.Read())
                            {
                                MHighlight vMHighlight = new MHighlight();
                                ReaderToModel(vReader, vMHighlight, aColumns);
                                // Each extra column is looked up by the property's name. A DBNull
                                // value leaves the model's default in place. If the union result
                                // has no column of that name, the lookup throws and the whole call
                                // returns null.
                                object vPoSafe = null;
                                vPoSafe = vReader[nameof(MHighlight.PName)];
                                if (vPoSafe != DBNull.Value)
                                {
                                    vMHighlight.PName = vPoSafe.ToString();
                                }
                                vPoSafe = vReader[nameof(MHighlight.PPause)];
                                if (vPoSafe != DBNull.Value)
                                {
                                    // Pause and online-status columns are converted to short with
                                    // MyConvert and then cast to their enums, so a stored number
                                    // outside the enum's defined values still produces an
                                    // undefined enum value rather than an error.
                                    vMHighlight.PPause = (Domain.CommEnum.EPause)MyConvert.ToShort(vPoSafe);
                                }
                                vPoSafe = vReader[nameof(MHighlight.GName)];
                                if (vPoSafe != DBNull.Value)
                                {
                                    vMHighlight.GName = vPoSafe.ToString();
                                }
                                vPoSafe = vReader[nameof(MHighlight.GPause)];
                                if (vPoSafe != DBNull.Value)
                                {
                                    vMHighlight.GPause = (Domain.CommEnum.EPause)MyConvert.ToShort(vPoSafe);
                                }
                                vPoSafe = vReader[nameof(MHighlight.PPlanOnlineStatus)];
                                if (vPoSafe != DBNull.Value)
                                {
                                    vMHighlight.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(vPoSafe);
                                }
                                // The group online status is read after the plan status; the two
                                // are independent, so either can be null on its own.
                                vPoSafe = vReader[nameof(MHighlight.GGroupOnlineStatus)];
                                if (vPoSafe != DBNull.Value)
                                {
                                    vMHighlight.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(vPoSafe);
                                }
                                // SetViewValue is applied only after both the requested columns
                                // and the extra columns are filled, so it sees the complete model.
                                vMHighlight.SetViewValue();
                                vResults.Add(vMHighlight);
                            }
                        }
                    }
                }
                return vResults;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据UUID获取数据关联表列表
        /// </summary>
        /// <param name="aUUIDs">UUID</param>
        /// <param name="aColumns">要查询列</param>
        /// <returns>实体模型数组</returns>
        public static List<MHighlight> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            // GridLoadData uses this UUID overload when no report is shown. It builds the same
            // equality or contains condition as GetList, but returns models enriched with the
            // joined fields.
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MHighlight>();
                }
                List<SqlWhere> vWheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere vWhere = BHighlight.highlight.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    vWheres.Add(vWhere);
                }
                else
                {
                    SqlWhere vWhere = BHighlight.highlight.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    vWheres.Add(vWhere);
                }
                // Sorting is again left to the database; callers needing a specific order must
                // reorder the rows themselves, as GridLoadData does.
                return BHighlight.GetListUnion(aKey, vWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion GetListUnion 获取数据关联表列表

    }
}
