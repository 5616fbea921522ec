/*
 * Reads senior-card rows from the database into MSeniorCard models, and keeps a snapshot of each
 * model's editable fields inside the model itself. There are three read paths. A plain select
 * fills the model's own columns. A union select also carries plan and group name, pause and
 * online-status columns. A full select adds report metrics for the filter's date range. Each
 * UUID-list overload turns its list into one UUID condition and delegates to the matching
 * condition-list overload. GridLoadData and GridSelectIndexCommand choose the union or full path
 * from the filter's IsShowReport flag. Errors are caught and logged, then turned into null, an
 * empty list or no action, depending on the method.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
        #region 备份

        /// <summary>
        /// Copies the 20 editable fields into their matching Bak fields so a later RestoreBak can
        /// return the model to this state. Call it before the user edits the model. A null model is
        /// ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorCard aSource)
        {
            try
            {
                // A null model leaves nothing to back up, so the method returns without logging.
                if (aSource != null)
                {
                    aSource.TagBak =  aSource.Tag;
                     aSource.TitleBak =  aSource.Title;
                     aSource.DescTextBak =  aSource.DescText;
                     aSource.ShowUrlBak =  aSource.ShowUrl;
                     aSource.TargetUrlBak =  aSource.TargetUrl;
                     aSource.ProTitle1Bak =  aSource.ProTitle1;
                     aSource.ProDesc1Bak =  aSource.ProDesc1;
                     aSource.ProPrice1Bak =  aSource.ProPrice1;
                     aSource.ProUrl1Bak =  aSource.ProUrl1;
                     aSource.ProPicImg1Bak =  aSource.ProPicImg1;
                     aSource.ProTitle2Bak =  aSource.ProTitle2;
                     aSource.ProDesc2Bak =  aSource.ProDesc2;
                     aSource.ProPrice2Bak =  aSource.ProPrice2;
                     aSource.ProUrl2Bak =  aSource.ProUrl2;
                     aSource.ProPicImg2Bak =  aSource.ProPicImg2;
                     aSource.PauseBak =  aSource.Pause;
                     aSource.RepeatBak =  aSource.Repeat;
                     // The three relation fields are assigned as values of whatever type they
                     // hold, the same as the text and flag fields above.
                     aSource.PhoneLibRelationsBak =  aSource.PhoneLibRelations;
                     aSource.AppLibRelationsBak =  aSource.AppLibRelations;
                     aSource.ImageLibRelationsBak =  aSource.ImageLibRelations;
                }
            }
            catch (Exception e)
            {
                // A failure partway through is only logged, so some Bak fields may already hold
                // new values while others keep old ones.
                LogContext.GetLogger().Print.Error(e);
            }
        }
        /// <summary>
        /// Mirror of UpdateBak: writes each of the same 20 Bak fields back into its live field. If
        /// UpdateBak was never called, the live fields receive whatever the Bak fields hold on a
        /// fresh model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorCard aSource)
        {
            try
            {
                // Null input is ignored, as in UpdateBak.
                if (aSource != null)
                {
                     aSource.Tag =  aSource.TagBak;
                     aSource.Title =  aSource.TitleBak;
                     aSource.DescText =  aSource.DescTextBak;
                     aSource.ShowUrl =  aSource.ShowUrlBak;
                     aSource.TargetUrl =  aSource.TargetUrlBak;
                     aSource.ProTitle1 =  aSource.ProTitle1Bak;
                     aSource.ProDesc1 =  aSource.ProDesc1Bak;
                     aSource.ProPrice1 =  aSource.ProPrice1Bak;
                     aSource.ProUrl1 =  aSource.ProUrl1Bak;
                     aSource.ProPicImg1 =  aSource.ProPicImg1Bak;
                     aSource.ProTitle2 =  aSource.ProTitle2Bak;
                     aSource.ProDesc2 =  aSource.ProDesc2Bak;
                     aSource.ProPrice2 =  aSource.ProPrice2Bak;
                     aSource.ProUrl2 =  aSource.ProUrl2Bak;
                     aSource.ProPicImg2 =  aSource.ProPicImg2Bak;
                     aSource.Pause =  aSource.PauseBak;
                     aSource.Repeat =  aSource.RepeatBak;
                     aSource.PhoneLibRelations =  aSource.PhoneLibRelationsBak;
                     aSource.AppLibRelations =  aSource.AppLibRelationsBak;
                     aSource.ImageLibRelations =  aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so the caller cannot tell whether the restore
                // finished.
                LogContext.GetLogger().Print.Error(e);
            }
        }

        #endregion

        #region 插件报表
        /// <summary>
        /// 加载报表数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // The result stays empty on every failure path, so the caller always receives a list,
            // never null.
            List<object> result = new List<object>();
            try
            {
                // No UUIDs means no query. This check runs before aRecordReportFilter is read, so
                // a null filter is harmless here.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return result;
                }
                // Maps each UUID to its position in the caller's list so that rows can be put back
                // into that order after the query. With a duplicate UUID, the later position
                // overwrites the earlier one.
                var dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                List<MSeniorCard> listSource = new List<MSeniorCard>();
                // When the report is not shown, the cheaper union query without report metrics is
                // used. Otherwise the full query also fills RCtr, RImpression, RClick, RCpc and
                // RCost for the filter's date range.
                if (!aRecordReportFilter.IsShowReport)
                {
                    listSource = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    listSource = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }
                // Both readers return null on error and an empty list when nothing matched; either
                // way the sort and copy are skipped.
                if (listSource != null && listSource.Count > 0)
                {
                    // The database returns rows in its own order. Sorting by stored position
                    // restores the caller's order. Example: aUUIDs [30, 10, 20] gives positions
                    // 30→0, 10→1, 20→2, so rows read as 10, 20, 30 come out as 30, 10, 20. The
                    // subtraction cannot overflow because positions are list indexes.
                    listSource.Sort((x, y) =>
                    {
                        return dicpost[x.UUID] - dicpost[y.UUID];
                    });

                    // The models are added as objects because the grid consumes a List of object.
                    foreach (MSeniorCard link in listSource)
                    {
                        result.Add(link);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Builds, but does not execute, a query that returns only aIndexColumn, under the same
        /// conditions and sort the grid uses. It chooses the union or full command from
        /// IsShowReport in the same way as GridLoadData, so the two stay in step. The caller runs
        /// and disposes the returned command. Grouping is always passed as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts,SqlColumn aIndexColumn)
        {
            try
            {
                DBHelper context = new DBHelper(aKey);
                DbCommand result = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    result = _SeniorCard.GetSelectUnionCommand(context.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    // The full command also needs the report date range, taken from the filter's
                    // StartDate and EndDate.
                    result = _SeniorCard.GetSelectFullCommand(context.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate,aWheres,aSorts,null, new SqlColumn[] { aIndexColumn});
                }
                return result;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Null here means the command could not be built, so callers must check for it
                // before executing.
                return null;
            }
        }

        /// <summary>
        /// Plain select: runs the command built from the given conditions, sort, groups and
        /// columns. Each row is mapped into a new model through ReaderToModel using only aColumns,
        /// and SetViewValue runs once the row's values are set. A null reader gives an empty list;
        /// an exception gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorCard> GetList(DBKey aKey,List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorCard> result = new List<MSeniorCard>();
                DBHelper context = new DBHelper(aKey);
                // The using blocks dispose the reader before the command, even when mapping a row
                // throws.
                using (DbCommand cmd = _SeniorCard.GetSelectCommand(context.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = _SeniorCard.ExecuteReader(cmd))
                    {
                        // A null reader is treated as no rows, not as an error.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorCard model = new MSeniorCard();
                                ReaderToModel(reader, model, aColumns);
                                model.SetViewValue();
                                result.Add(model);
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Narrows the plain select to the given UUIDs. No conditions are added besides the UUID
        /// filter, and there is no sort or grouping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorCard> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null list returns an empty result at once instead of querying with
                // an empty condition.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorCard>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // A single UUID uses an equality condition; two or more use a contain condition
                // over the whole list. Both are joined with And to any other conditions.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = _SeniorCard.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    wheres.Add(where);
                }
                return GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
        /// <summary>
        /// Loads one model by its ID column, not by UUID, using the plain select. An ID of 0 is
        /// treated as no record and returns null without a query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorCard GetModelByID(DBKey aKey, Int64 aID, params SqlColumn[] aColumns)
        {
            try
            {
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where = _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, "ID", aID);
                wheres.Add(where);
                List<MSeniorCard> list = GetList(aKey, wheres, null, null, aColumns);
                // If several rows match, only the first in reader order is returned. No rows and a
                // failed query both give null.
                if (list != null && list.Count > 0)
                {
                    return list[0];
                }
                return null;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("根据ID加载创意实体-报错:", e);
                return null;
            }
        }

        /// <summary>
        /// Same loop as the plain GetList, but built on the union command. After ReaderToModel it
        /// also reads the plan and group columns by name, whatever aColumns lists. So the union
        /// query must return every one of these columns: a name the reader lacks makes its indexer
        /// throw, and the catch then turns the whole call into null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorCard> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorCard> result = new List<MSeniorCard>();
                DBHelper context = new DBHelper(aKey);
                using (DbCommand cmd = _SeniorCard.GetSelectUnionCommand(context.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = _SeniorCard.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorCard model = new MSeniorCard();
                                ReaderToModel(reader, model, aColumns);
                                //先赋值再SetViewValue
                                object obj = null;
                                obj = reader["PName"];
                                // A DBNull leaves the model's property at its default value
                                // instead of converting it.
                                if (obj != DBNull.Value)
                                {
                                    model.PName = obj.ToString();
                                }
                                obj = reader["PPause"];
                                if (obj != DBNull.Value)
                                {
                                    // The value is read as a short and cast to EPause. The cast
                                    // does not check that the number is a defined member of the
                                    // enum.
                                    model.PPause = (Domain.CommEnum.EPause)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["GName"];
                                if (obj != DBNull.Value)
                                {
                                    model.GName = obj.ToString();
                                }
                                obj = reader["GPause"];
                                if (obj != DBNull.Value)
                                {
                                    model.GPause = (Domain.CommEnum.EPause)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["PPlanOnlineStatus"];
                                if (obj != DBNull.Value)
                                {
                                    // The online statuses go through the same short-then-cast
                                    // path, into EOnlineStatus.
                                    model.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["GGroupOnlineStatus"];
                                if (obj != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)Pro.Common.MyConvert.ToShort(obj);
                                }
                                model.SetViewValue();
                                result.Add(model);
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// UUID-list front end for the union path. It shares the empty-list shortcut and the
        /// equality-or-contain choice with the plain GetList overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorCard> GetListUnion(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorCard>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = _SeniorCard.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    wheres.Add(where);
                }
                return GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }



        /// <summary>
        /// Full path: the union columns plus the report metrics, taken from the command built for
        /// the filter's StartDate and EndDate. As in GetListUnion, every named column below must be
        /// present in the query's result set, or the whole call returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorCard> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorCard> result = new List<MSeniorCard>();
                DBHelper context = new DBHelper(aKey);
                using (DbCommand cmd = _SeniorCard.GetSelectFullCommand(context.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = _SeniorCard.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorCard model = new MSeniorCard();
                                ReaderToModel(reader, model, aColumns);
                                object obj = null;
                                obj = reader["PName"];
                                if (obj != DBNull.Value)
                                {
                                    model.PName = obj.ToString();
                                }
                                obj = reader["PPause"];
                                if (obj != DBNull.Value)
                                {
                                    model.PPause = (Domain.CommEnum.EPause)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["GName"];
                                if (obj != DBNull.Value)
                                {
                                    model.GName = obj.ToString();
                                }
                                obj = reader["GPause"];
                                if (obj != DBNull.Value)
                                {
                                    model.GPause = (Domain.CommEnum.EPause)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["PPlanOnlineStatus"];
                                if (obj != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["GGroupOnlineStatus"];
                                if (obj != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["RCtr"];
                                if (obj != DBNull.Value)
                                {
                                    model.RCtr =  Pro.Common.MyConvert.ToDouble(obj);
                                }
                                obj = reader["RImpression"];
                                if (obj != DBNull.Value)
                                {
                                    // Unboxing with (long) works only when the reader returns a
                                    // boxed Int64. A value boxed as any other numeric type throws
                                    // InvalidCastException, which the catch turns into a null
                                    // list.
                                    model.RImpression = (long)obj;
                                }
                                obj = reader["RClick"];
                                if (obj != DBNull.Value)
                                {
                                    model.RClick = (long)obj;
                                }
                                obj = reader["RCpc"];
                                if (obj != DBNull.Value)
                                {
                                    model.RCpc =  Pro.Common.MyConvert.ToDouble(obj);
                                }
                                obj = reader["RCost"];
                                if (obj != DBNull.Value)
                                {
                                    model.RCost = Pro.Common.MyConvert.ToDouble(obj);
                                }
                                // SetViewValue runs last, after the metrics are set, just as in
                                // the union path.
                                model.SetViewValue();
                                result.Add(model);
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
        /// <summary>
        /// UUID-list front end for the full path. The filter is passed through unchanged for its
        /// date range, and there is no sort or grouping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorCard> GetListFull(DBKey aKey, List<Int64> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // This check runs before the filter is read, so an empty list never touches
                // aRecordReportFilter.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorCard>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = _SeniorCard.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    wheres.Add(where);
                }
                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }



        /// <summary>
        /// Hands rows to a callback instead of building models. The plain select command is passed
        /// to the GetDataReader overload that takes a command and the callback. The command is
        /// disposed as soon as that call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey,List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper context = new DBHelper(aKey);
                using (DbCommand cmd = _SeniorCard.GetSelectCommand(context.Conn, aWheres,aSorts,aGroups,aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception e)
            {
                // Failures are only logged; the caller gets no signal, and the callback may have
                // received some rows before the error.
                LogContext.GetLogger().Print.Error(e);
            }
        }
    }
}
