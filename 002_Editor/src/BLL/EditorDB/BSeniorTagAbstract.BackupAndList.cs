/*
 * Loads senior tag abstract records for editing grids and single lookups, and restores a record's
 * live fields from its backup copies. Queries come in three shapes, all built by the shared
 * `_access` object: the plain table, a union that adds parent names, pause flags and online
 * statuses, and a full variant that also adds report metrics for a date range. Each shape has an
 * overload that takes a UUID list, turns it into one where clause and passes it to the overload
 * that takes a where list. GridLoadData picks union or full from the filter's IsShowReport and
 * puts rows back into the caller's UUID order. Most methods catch and log exceptions, and list
 * readers then return null, so null means failure while an empty list means no matching rows.
 */
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common.Report;
using Editor.BLL.Factory;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagAbstract
    {
        /// <summary>
        /// Created once from the factory when the type is first used and shared by every static
        /// method in this partial class. It supplies command builders, where-clause builders and
        /// reader execution, while DBHelper supplies the connection for a given key.
        /// </summary>
        private static ISeniorTagAbstract _access = Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagAbstract;

        /// <summary>
		///		将模型的备份字段还原到正常数据列
		/// </summary>
		/// <param name="aSource"></param>
        public static void RestoreBak(Editor.Domain.EditorDB.MSeniorTagAbstract aSource)
        {
            // A null model is skipped silently. Any exception raised by a property setter is
            // logged and swallowed, so a failure can leave the model partly restored with no sign
            // to the caller.
            try
            {
                if (aSource != null)
                { 
                    // Every live field, the three relation collections included, takes its Bak
                    // counterpart, so after this block the live and backup values match field for
                    // field.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.DescText = aSource.DescTextBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.Tag1H1 = aSource.Tag1H1Bak;
                    aSource.Text1 = aSource.Text1Bak;
                    aSource.TargetUrl1 = aSource.TargetUrl1Bak;
                    aSource.Tag2H1 = aSource.Tag2H1Bak;
                    aSource.Text2 = aSource.Text2Bak;
                    aSource.TargetUrl2 = aSource.TargetUrl2Bak;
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
		///		赋值给Grid,
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aUUIDs">数据主键列表</param>
		/// <param name="aRecordReportFilter">默认读取: 本表 状态历史表 推广报告表 为非单位的常规值</param>
		/// <param name="aColumns"></param>
		/// <returns></returns>
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs
            , GridReportFilter aRecordReportFilter
            , SqlColumn[] aColumns)
        {
            List<object> result = new List<object>();

            try
            {
                // Returns an empty list with no database call, so a grid asking for nothing never
                // builds a query or an empty IN-style clause.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return result;
                }

                // 记录传过来的索引顺序 :
                // 传过来的条件只有 aUUIDs, 所以用索引的顺序排序返回的列表
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                // Maps each UUID to its position in the request. If a UUID appears twice, the
                // later index overwrites the earlier one, so [7, 5, 7] stores 7→2 and 5→1.
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }

                List<Editor.Domain.EditorDB.MSeniorTagAbstract> dblist = new List<Editor.Domain.EditorDB.MSeniorTagAbstract>();
                // A null filter throws here; the catch below logs it and the method returns the
                // still-empty list, not null.
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Without report columns the union query is enough; it still fills the parent
                    // and group names and statuses the grid shows.
                    dblist = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    // The full query adds report metrics limited to the filter's StartDate and
                    // EndDate.
                    dblist = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }


                // A null list means the loader failed and has already logged the error; it is
                // treated like no rows, so the grid receives an empty list either way.
                if (dblist != null && dblist.Count > 0)
                {
                    // dblist 并未按照传入的aUUIDs顺序排列
                    dblist.Sort((x, y) => 
                        {
                            // Only pairs whose UUIDs are both known are ordered. A row whose UUID
                            // was not requested compares equal to everything, and because
                            // List.Sort is not stable its final place is not fixed.
                            if (dicpost.ContainsKey(x.UUID)
                                && dicpost.ContainsKey(y.UUID))
                            {
                                // Example: request [30, 10, 20] gives positions 30→0, 10→1, 20→2.
                                // If the database returns [10, 20, 30], comparing by position
                                // sorts it to [30, 10, 20].
                                return dicpost[x.UUID].CompareTo(dicpost[y.UUID]);
                            }
                            return 0;
                        });

                    // Rows are added one by one as object because the grid binds to a
                    // List<object>; the count and order match the sorted dblist.
                    foreach (Editor.Domain.EditorDB.MSeniorTagAbstract item in dblist)
                    {
                        result.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // The method never returns null: after a failure the caller gets whatever had been
                // added, which is normally an empty list.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            return result;
        }


        /// <param name="aKey"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aIndexColumn">这是从推广客户端里预览概要报告时, 选中行的索引</param>
        /// <returns></returns>
        public static DbCommand GridSelectIndexCommand(DBKey aKey
            , GridReportFilter aRecordReportFilter
            , List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            // Builds the command without running it, selecting only aIndexColumn under the same
            // wheres and sorts, so the caller can find a row's position in the grid's result. The
            // caller owns the returned command and must dispose it.
            try
            {
                // DBHelper resolves the connection for aKey. The command is created on
                // helper.Conn, and this method neither opens nor closes it.
                DBHelper helper = new DBHelper(aKey);

                DbCommand aCommand = null;
                // This branch must match the one in GridLoadData. Otherwise the index would be
                // computed over a different row set from the one the grid displays.
                if (!aRecordReportFilter.IsShowReport)
                {
                    aCommand = _access.GetSelectUnionCommand(helper.Conn
                        , aWheres
                        , aSorts
                        , null
                        , new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    // The date range takes part in the full query, so the same wheres can select
                    // different rows for different report periods.
                    aCommand = _access.GetSelectFullCommand(helper.Conn
                        , aRecordReportFilter.StartDate, aRecordReportFilter.EndDate
                        , aWheres
                        , aSorts
                        , null
                        , new SqlColumn[] { aIndexColumn });
                }
                return aCommand;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null is the failure signal. Callers must check for it before executing or
                // disposing the command.
                return null;
            }
        }

        /// <summary>
		///		获取列表
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aWheres"></param>
		/// <param name="aSorts">用SqlSort.GetDefaultSorts() 获取Id asc 排序</param>
		/// <param name="aGroups"></param>
		/// <param name="aColumns"></param>
		/// <returns></returns>
        public static List<Editor.Domain.EditorDB.MSeniorTagAbstract> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts
            , List<SqlGroup> aGroups, params Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // Reads the plain table only. Parent names, statuses and report columns stay at their
            // model defaults; use GetListUnion or GetListFull when those are needed.
            try
            {
                List<Editor.Domain.EditorDB.MSeniorTagAbstract> result = new List<Editor.Domain.EditorDB.MSeniorTagAbstract>();
                DBHelper helper = new DBHelper(aKey);
                // The using blocks dispose the reader first and then the command, even when
                // mapping a row throws partway through.
                using (DbCommand aCommand = _access.GetSelectCommand(helper.Conn
                    , aWheres, aSorts
                    , aGroups, aColumns))
                using (DbDataReader dr = _access.ExecuteReader(aCommand))
                {
                    // A null reader produces an empty list, not null, so a caller cannot tell it
                    // apart from a query that matched nothing.
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            Editor.Domain.EditorDB.MSeniorTagAbstract aModel = new Editor.Domain.EditorDB.MSeniorTagAbstract();
                            // Only the columns in aColumns are copied onto the model, so fields
                            // that were not requested keep their default values.
                            ReaderToModel(dr, aModel, aColumns);

                            // Runs after every database field has been copied, so view values are
                            // derived from complete data.
                            aModel.SetViewValue();

                            result.Add(aModel);
                        }
                    }
                }
                // The list keeps the database's row order. No sort is applied here unless aSorts
                // asked for one.
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null here means an exception occurred and was logged; an empty list means the
                // query ran but found nothing.
                return null;
            }
        }

        /// <summary>
		///		获取列表
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aUUIDs">数据主键列表</param>
		/// <param name="aColumns"></param>
		/// <returns></returns>
        public static List<Editor.Domain.EditorDB.MSeniorTagAbstract> GetList(Editor.Domain.Common.DBKey aKey, List<long> aUUIDs, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // Null or empty input returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<Editor.Domain.EditorDB.MSeniorTagAbstract>();
                }

                List<SqlWhere> aWheres = new List<SqlWhere>();

                // One UUID uses an equality clause and several use a contain clause. Example: [42]
                // gives UUID = 42, while [42, 43] gives UUID within {42, 43}.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere aWhere = _access.GetWhereEqual(ESqlConnectionSign.And
                        , nameof(Editor.Domain.EditorDB.JW_SeniorTagAbstract.UUID)
                        , aUUIDs[0]);

                    aWheres.Add(aWhere);
                }
                else
                {
                    SqlWhere aWhere = _access.GetWhereContain(ESqlConnectionSign.And
                        , nameof(Editor.Domain.EditorDB.JW_SeniorTagAbstract.UUID), aUUIDs);

                    aWheres.Add(aWhere);
                }
                // Sorts and groups are passed as null, so rows come back in database order.
                // GridLoadData re-sorts when the request order matters.
                return GetList(aKey, aWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
		///		根据 指定键 获取一个实例
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aID"></param>
		/// <param name="aColumns"></param>
		/// <returns></returns>
        public static Editor.Domain.EditorDB.MSeniorTagAbstract GetModelByID(Editor.Domain.Common.DBKey aKey, long aID, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // An ID of 0 is treated as "no record" and returns null without a query.
                if (aID == 0)
                {
                    return null;
                }

                List<SqlWhere> aWheres = new List<SqlWhere>();
                // This filters on ID, not UUID. The UUID-based lookups are GetList(aKey, aUUIDs)
                // and GetByIndex.
                SqlWhere aWhere = _access.GetWhereEqual(ESqlConnectionSign.And
                    , nameof(Editor.Domain.EditorDB.JW_SeniorTagAbstract.ID)
                    , aID);

                aWheres.Add(aWhere);

                // Passing null sorts means that, if several rows share the ID, which one comes
                // first is not defined.
                List<Editor.Domain.EditorDB.MSeniorTagAbstract> alist = GetList(aKey, aWheres, null, null, aColumns);

                if (alist != null && alist.Count > 0)
                {
                    // Only the first row is returned; any further matches are dropped.
                    return alist[0];
                }

                return null;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        ///		从联合表  获取 广告分类列表， 和项目列表
        ///		状态不确定时调用, 如 同时修改 分类和关联分类的状态，
        ///		默认情况用本表来查询 即 GetList
        /// </summary>
        /// <param name="aWheres">Editor.Domain.EditorDB.JW_GSeniorTagAbstract.SQL_COLUMN_ID</param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<Editor.Domain.EditorDB.MSeniorTagAbstract> GetListUnion(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts
            , List<SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // Same flow as GetList, but the union command also returns parent (P) and group (G)
            // columns, which are read by name after the standard mapping.
            try
            {
                List<Editor.Domain.EditorDB.MSeniorTagAbstract> result = new List<Editor.Domain.EditorDB.MSeniorTagAbstract>();
                DBHelper helper = new DBHelper(aKey);
                using (DbCommand aCommand = _access.GetSelectUnionCommand(helper.Conn
                    , aWheres, aSorts
                    , aGroups, aColumns))
                using (DbDataReader dr = _access.ExecuteReader(aCommand))
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            Editor.Domain.EditorDB.MSeniorTagAbstract aModel = new Editor.Domain.EditorDB.MSeniorTagAbstract();
                            ReaderToModel(dr, aModel, aColumns);

                            // The six extra columns are read by name whatever aColumns holds, so
                            // the union command must return them. A missing column makes the
                            // indexer throw, and the whole call then returns null.
                            object vt = null;

                            vt = dr[nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.PName)];
                            // A DBNull value leaves the model's default in place, so a row with no
                            // parent keeps an empty PName and not the text of a null.
                            if (vt != DBNull.Value) { aModel.PName = vt.ToString(); }

                            vt = dr[nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.PPause)];
                            // The value is narrowed to short and widened to int before the enum
                            // cast. The cast accepts any number, so a code the enum does not
                            // define still loads without error.
                            if (vt != DBNull.Value) { aModel.PPause = (Editor.Domain.CommEnum.EPause)(int)Pro.Common.MyConvert.ToShort(vt); }

                            vt = dr[nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.GName)];
                            if (vt != DBNull.Value) { aModel.GName = vt.ToString(); }

                            vt = dr[nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.GPause)];
                            if (vt != DBNull.Value) { aModel.GPause = (Editor.Domain.CommEnum.EPause)(int)Pro.Common.MyConvert.ToShort(vt); }

                            vt = dr[nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.PPlanOnlineStatus)];
                            if (vt != DBNull.Value) { aModel.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(int)Pro.Common.MyConvert.ToShort(vt); }

                            vt = dr[nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.GGroupOnlineStatus)];
                            if (vt != DBNull.Value) { aModel.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(int)Pro.Common.MyConvert.ToShort(vt); }

                            // Runs after the six extra fields are filled, so view values can
                            // depend on the parent and group statuses.
                            aModel.SetViewValue();

                            result.Add(aModel);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        ///		从联合表  获取 广告分类列表， 和项目列表
        ///		状态不确定时调用, 如 同时修改 分类和关联分类的状态，
        ///		默认情况用本表来查询 即 GetList
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs">数据主键列表</param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<Editor.Domain.EditorDB.MSeniorTagAbstract> GetListUnion(Editor.Domain.Common.DBKey aKey, List<long> aUUIDs, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // Same early exit as the other UUID overloads: an empty list and no query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<Editor.Domain.EditorDB.MSeniorTagAbstract>();
                }

                List<SqlWhere> aWheres = new List<SqlWhere>();

                // Same single-versus-many split as GetList(aKey, aUUIDs). Only the command builder
                // it leads to differs.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere aWhere = _access.GetWhereEqual(ESqlConnectionSign.And
                        , nameof(Editor.Domain.EditorDB.JW_SeniorTagAbstract.UUID)
                        , aUUIDs[0]);

                    aWheres.Add(aWhere);
                }
                else
                {
                    SqlWhere aWhere = _access.GetWhereContain(ESqlConnectionSign.And
                        , nameof(Editor.Domain.EditorDB.JW_SeniorTagAbstract.UUID), aUUIDs);

                    aWheres.Add(aWhere);
                }
                // GridLoadData relies on this overload and re-sorts its result, because no sort is
                // passed here.
                return GetListUnion(aKey, aWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        
        /// <summary>
		///		从联合表  获取 广告分类列表， 和项目列表 和 推广报告表
		///		状态不确定时调用, 如 同时修改 分类和关联分类的状态，
		///		默认情况用本表来查询 即 GetList
		///		从本地文件数据表中查询报告, 数组的列字段不用包含名称, 名称会自动加上 GetList中的方法也是如此
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aWheres"></param>
		/// <param name="aRecordReportFilter"></param>
		/// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<Editor.Domain.EditorDB.MSeniorTagAbstract> GetListFull(Editor.Domain.Common.DBKey aKey
            , List<SqlWhere> aWheres
            , GridReportFilter aRecordReportFilter
            , List<SqlSort> aSorts
            , List<SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // The full query needs aRecordReportFilter for its date range. A null filter throws,
            // and the method returns null after logging.
            try
            {
                List<Editor.Domain.EditorDB.MSeniorTagAbstract> result = new List<Editor.Domain.EditorDB.MSeniorTagAbstract>();
                DBHelper helper = new DBHelper(aKey);
                // StartDate and EndDate go to the command builder, which limits the report metrics
                // to that period.
                using (DbCommand aCommand = _access.GetSelectFullCommand(helper.Conn
                    , aRecordReportFilter.StartDate, aRecordReportFilter.EndDate
                    , aWheres, aSorts
                    , aGroups, aColumns))
                using (DbDataReader dr = _access.ExecuteReader(aCommand))
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            Editor.Domain.EditorDB.MSeniorTagAbstract aModel = new Editor.Domain.EditorDB.MSeniorTagAbstract();
                            ReaderToModel(dr, aModel, aColumns);

                            object vt = null;

                            // The name and status block matches GetListUnion, so full rows carry
                            // the same parent and group data plus the report fields.
                            vt = dr[nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.PName)];
                            if (vt != DBNull.Value) { aModel.PName = vt.ToString(); }

                            vt = dr[nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.PPause)];
                            if (vt != DBNull.Value) { aModel.PPause = (Editor.Domain.CommEnum.EPause)(int)Pro.Common.MyConvert.ToShort(vt); }

                            vt = dr[nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.GName)];
                            if (vt != DBNull.Value) { aModel.GName = vt.ToString(); }

                            vt = dr[nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.GPause)];
                            if (vt != DBNull.Value) { aModel.GPause = (Editor.Domain.CommEnum.EPause)(int)Pro.Common.MyConvert.ToShort(vt); }

                            vt = dr[nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.PPlanOnlineStatus)];
                            if (vt != DBNull.Value) { aModel.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(int)Pro.Common.MyConvert.ToShort(vt); }

                            vt = dr[nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.GGroupOnlineStatus)];
                            if (vt != DBNull.Value) { aModel.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(int)Pro.Common.MyConvert.ToShort(vt); }

                            // The report columns are read by literal names, not nameof, so they
                            // must appear under exactly these aliases in the full command's
                            // output.
                            vt = dr["RCtr"];
                            if (vt != DBNull.Value) { aModel.RCtr = Pro.Common.MyConvert.ToDouble(vt); }

                            vt = dr["RImpression"];
                            // RImpression and RClick are unboxed straight to long. The provider
                            // must return them as a 64-bit integer, because a boxed int or decimal
                            // throws InvalidCastException and the whole list call returns null.
                            if (vt != DBNull.Value) { aModel.RImpression = (long)vt; }

                            vt = dr["RClick"];
                            if (vt != DBNull.Value) { aModel.RClick = (long)vt; }

                            vt = dr["RCpc"];
                            if (vt != DBNull.Value) { aModel.RCpc = Pro.Common.MyConvert.ToDouble(vt); }

                            vt = dr["RCost"];
                            if (vt != DBNull.Value) { aModel.RCost = Pro.Common.MyConvert.ToDouble(vt); }

                            // Runs last so view values can use the report metrics just loaded.
                            aModel.SetViewValue();

                            result.Add(aModel);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
		///		从联合表  获取 广告分类列表， 和项目列表 和 推广报告表
		///		状态不确定时调用, 如 同时修改 分类和关联分类的状态，
		///		默认情况用本表来查询 即 GetList
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aUUIDs">数据主键列表</param>
		/// <param name="aRecordReportFilter"></param>
		/// <param name="aColumns"></param>
		/// <returns></returns>
        public static List<Editor.Domain.EditorDB.MSeniorTagAbstract> GetListFull(Editor.Domain.Common.DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // Empty or null input returns an empty list and is never passed to the where
                // builder.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<Editor.Domain.EditorDB.MSeniorTagAbstract>();
                }

                List<SqlWhere> aWheres = new List<SqlWhere>();

                // Identical UUID clause construction to the other two UUID overloads, so all three
                // shapes select the same rows for the same input.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere aWhere = _access.GetWhereEqual(ESqlConnectionSign.And
                        , nameof(Editor.Domain.EditorDB.JW_SeniorTagAbstract.UUID)
                        , aUUIDs[0]);

                    aWheres.Add(aWhere);
                }
                else
                {
                    SqlWhere aWhere = _access.GetWhereContain(ESqlConnectionSign.And
                        , nameof(Editor.Domain.EditorDB.JW_SeniorTagAbstract.UUID), aUUIDs);

                    aWheres.Add(aWhere);
                }
                // Groups and sorts are null, so the order is left to the database; GridLoadData
                // restores the request order.
                return GetListFull(aKey, aWheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
		///		获取数据库访问器
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aWheres"></param>
		/// <param name="aSorts"></param>
		/// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        public static void GetDataReader(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts
            , List<SqlGroup> aGroups
            , Domain.SQL.Model.IDbDataReaderCallBack aCallback, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // Streaming variant of GetList: the rows go to aCallback through
            // GetDataReader(aCommand, aCallback) instead of being collected into a list.
            try
            {
                DBHelper helper = new DBHelper(aKey);
                using (DbCommand aCommand = _access.GetSelectCommand(helper.Conn
                    , aWheres, aSorts
                    , aGroups, aColumns))
                {
                    // The command is disposed as soon as this call returns. Failures are only
                    // logged, so the caller gets no return value that shows the callback did not
                    // run.
                    GetDataReader(aCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
		///		从联合表  获取 广告分类列表， 和项目列表
		///		状态不确定时调用, 如 同时修改 分类和关联分类的状态，
		///		默认情况用本表来查询 即 GetList
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aWheres"></param>
		/// <param name="aSorts"></param>
		/// <param name="aGroups"></param>
		/// <param name="aCallback"></param>
		/// <param name="aColumns"></param>
		public static void GetDataReaderUnion(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts
            , List<SqlGroup> aGroups
            , Domain.SQL.Model.IDbDataReaderCallBack aCallback, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // Streams the union query's rows to aCallback, with the same command lifetime and
            // error handling as GetDataReader.
            try
            {
                DBHelper helper = new DBHelper(aKey);
                using (DbCommand aCommand = _access.GetSelectUnionCommand(helper.Conn
                    , aWheres, aSorts
                    , aGroups, aColumns))
                {
                    // Uses the same command-based GetDataReader overload as the plain variant;
                    // only the command built above differs.
                    GetDataReader(aCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
		///		获取数据库访问器
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aWheres"></param>
		/// <param name="aRecordReportFilter"></param>
		/// <param name="aSorts"></param>
		/// <param name="aGroups"></param>
		/// <param name="aCallback"></param>
		/// <param name="aColumns"></param>
		public static void GetDataReaderFull(Editor.Domain.Common.DBKey aKey
            , List<SqlWhere> aWheres
            , GridReportFilter aRecordReportFilter
            , List<SqlSort> aSorts
            , List<SqlGroup> aGroups
            , Domain.SQL.Model.IDbDataReaderCallBack aCallback, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // Streaming form of GetListFull. A null aRecordReportFilter throws when its dates are
            // read and is logged like any other failure.
            try
            {
                DBHelper helper = new DBHelper(aKey);
                using (DbCommand aCommand = _access.GetSelectFullCommand(helper.Conn
                    , aRecordReportFilter.StartDate, aRecordReportFilter.EndDate
                    , aWheres, aSorts
                    , aGroups, aColumns))
                {
                    // The full command includes the date range, so the callback sees report
                    // metrics for that period only.
                    GetDataReader(aCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
		///		获取模型
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aUUID"></param>
		/// <param name="aColumns"></param>
		/// <returns></returns>
        public static Editor.Domain.EditorDB.MSeniorTagAbstract GetByIndex(Editor.Domain.Common.DBKey aKey, long aUUID, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // Resolves the connection for aKey and hands the lookup to the connection-based
            // GetByIndex. Failures are logged and return null, so null covers both "not found" and
            // "failed".
            try
            {
                DBHelper helper = new DBHelper(aKey);
                return GetByIndex(helper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        ///     做以下默认修改:
        ///     编号、名称自动用当前系统配置排重
        ///     添加时间、修改时间替换成服务器时间
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        public static void SetAddDefault(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MSeniorTagAbstract aSource)
        {
            try
            {
                // A null model is ignored, so callers may pass one without checking first.
                if (aSource != null)
                {
                    // The default-setting work itself happens in SetAddDefaultBase; this wrapper
                    // only adds the null check and logs exceptions.
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }



        /// <summary>
        /// Returns false for every argument, null included.
        /// </summary>
        public static bool NeedRepeat(List<string> aColumns)
        {
            return false;
        }
        /// <summary>
        /// Has an empty body, so calling it leaves aSource unchanged.
        /// </summary>
        public static void UpdateRepeat(Editor.Domain.EditorDB.MSeniorTagAbstract aSource)
        {

        }
        /// <summary>
		///		转为验证对象
		/// </summary>
		/// <param name="aKey">服务器端-数据库访问器的唯一主键, 必须通过JWebPlanArg指定</param>
		/// <param name="aItem"></param>
        /// <returns></returns>
        public static List<Domain.Error.ValidResult> ToValid(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MSeniorTagAbstract aItem)
        {
            // The cast on null picks the overload whose third parameter is a List<string>; a bare
            // null could match more than one overload. Null columns and true are passed on as
            // fixed values.
            return ToValid(aKey, aItem, (List<string>)null, true);
        }
    }
}
