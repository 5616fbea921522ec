/*
 * Copies an MShortGuides model's editable fields into its paired Bak fields and back, and loads
 * guide records through shortGuidesDal in three shapes: plain, union (rows that also carry plan
 * and group columns) and full report. GridLoadData takes one page of UUIDs and picks the union or
 * full loader by the report flag. It then re-sorts the rows into the order the UUIDs were given.
 * GridSelectIndexCommand builds the matching command for the same choice. The UUID overloads turn
 * the ids into a filter and call the filter-based overloads, which read each row with
 * ReaderToModel and then SetViewValue. Every method logs and swallows exceptions.
 */
#pragma warning disable 1591

namespace Editor.BLL.EditorDB
{
	using System;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Data.Common;
	using System.Runtime.CompilerServices;
    using Pro.Common;
    using log4net;


    using App.Logging;

    using Editor.Domain.EditorDB;
    using Editor.Domain.Common;
    using Editor.Domain.Common.Report;
    using Editor.Domain.CommEnum;
    using Editor.Domain.SQL;
    using Editor.Domain.SQL.Model;
    using Editor.Domain.SQL.Enum;


    using Editor.BLL.Factory;
    using Editor.DalInterface.EditorDB;
	public partial class BShortGuides
	{
        /// <summary>
        /// Saves a snapshot of the current editable values into the Bak fields: Tag, Pause and
        /// Repeat, then four titles, each with four text and url pairs, for 39 copies in all.
        /// RestoreBak uses this snapshot to undo edits. A null source does nothing, and the method
        /// returns nothing either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MShortGuides aSource)
        {
            try
            {
                if (aSource != null)
                    {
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
                        aSource.Title2Bak = aSource.Title2;
                        aSource.Text21Bak = aSource.Text21;
                        aSource.Url21Bak = aSource.Url21;
                        aSource.Text22Bak = aSource.Text22;
                        aSource.Url22Bak = aSource.Url22;
                        aSource.Text23Bak = aSource.Text23;
                        aSource.Url23Bak = aSource.Url23;
                        aSource.Text24Bak = aSource.Text24;
                        aSource.Url24Bak = aSource.Url24;
                        aSource.Title3Bak = aSource.Title3;
                        aSource.Text31Bak = aSource.Text31;
                        aSource.Url31Bak = aSource.Url31;
                        aSource.Text32Bak = aSource.Text32;
                        aSource.Url32Bak = aSource.Url32;
                        aSource.Text33Bak = aSource.Text33;
                        aSource.Url33Bak = aSource.Url33;
                        aSource.Text34Bak = aSource.Text34;
                        aSource.Url34Bak = aSource.Url34;
                        aSource.Title4Bak = aSource.Title4;
                        aSource.Text41Bak = aSource.Text41;
                        aSource.Url41Bak = aSource.Url41;
                        aSource.Text42Bak = aSource.Text42;
                        aSource.Url42Bak = aSource.Url42;
                        aSource.Text43Bak = aSource.Text43;
                        aSource.Url43Bak = aSource.Url43;
                        aSource.Text44Bak = aSource.Text44;
                        aSource.Url44Bak = aSource.Url44;
                    }
            }
            catch (Exception ex)
            {
        		LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Reverses UpdateBak, writing each Bak field back over its live field, including the same
        /// 39 fields. If UpdateBak was never called, the live values are overwritten with whatever
        /// the Bak fields currently hold.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MShortGuides aSource)
        {
            try
            {
                if (aSource != null)
                    {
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
                        aSource.Title2 = aSource.Title2Bak;
                        aSource.Text21 = aSource.Text21Bak;
                        aSource.Url21 = aSource.Url21Bak;
                        aSource.Text22 = aSource.Text22Bak;
                        aSource.Url22 = aSource.Url22Bak;
                        aSource.Text23 = aSource.Text23Bak;
                        aSource.Url23 = aSource.Url23Bak;
                        aSource.Text24 = aSource.Text24Bak;
                        aSource.Url24 = aSource.Url24Bak;
                        aSource.Title3 = aSource.Title3Bak;
                        aSource.Text31 = aSource.Text31Bak;
                        aSource.Url31 = aSource.Url31Bak;
                        aSource.Text32 = aSource.Text32Bak;
                        aSource.Url32 = aSource.Url32Bak;
                        aSource.Text33 = aSource.Text33Bak;
                        aSource.Url33 = aSource.Url33Bak;
                        aSource.Text34 = aSource.Text34Bak;
                        aSource.Url34 = aSource.Url34Bak;
                        aSource.Title4 = aSource.Title4Bak;
                        aSource.Text41 = aSource.Text41Bak;
                        aSource.Url41 = aSource.Url41Bak;
                        aSource.Text42 = aSource.Text42Bak;
                        aSource.Url42 = aSource.Url42Bak;
                        aSource.Text43 = aSource.Text43Bak;
                        aSource.Url43 = aSource.Url43Bak;
                        aSource.Text44 = aSource.Text44Bak;
                        aSource.Url44 = aSource.Url44Bak;
                    }
            }
            catch (Exception ex)
            {
        		LogContext.GetLogger().Print.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Object> GridLoadData(DBKey aKey, List<Int64> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // Created before the try so that the early exits, the normal path and the exception
            // path all return a list and never null.
            List<Object> resu = new List<Object>();
            try
            {
                if (aUUIDs == null)
                    {
                        return resu;
                    }
                if (aUUIDs.Count == 0)
                    {
                        return resu;
                    }
                // Maps each UUID to its position in the requested page, for example [30, 10, 20]
                // gives {30:0, 10:1, 20:2}. If a UUID appears twice, its later position overwrites
                // the earlier one.
                ConcurrentDictionary<Int64, Int32> dicpost = new ConcurrentDictionary<Int64, Int32>();
                for (Int32 i = 0; i < aUUIDs.Count; i++)
                    {
                        dicpost[aUUIDs[i]] = i;
                    }

                List<MShortGuides> listX = new List<MShortGuides>();
                // Without the report flag, rows come from the union select. With it, they come
                // from the report loader, which receives the filter's settings.
                if (!aRecordReportFilter.IsShowReport)
                    {
                        listX = GetListUnion(aKey, aUUIDs, aColumns);
                    }
                else
                    {
                        listX = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                    }
                    

                // A loader that failed and returned null, or that found nothing, leaves resu
                // empty.
                if (listX != null)
                    {
                        if (listX.Count > 0)
                            {
                                // Neither loader sorts, so the rows are put back into the caller's
                                // UUID order by subtracting positions. With the map above, rows
                                // 10, 20 and 30 have positions 1, 2 and 0, so they end up ordered
                                // 30, 10, 20. Positions are smaller than the list count, so the
                                // subtraction cannot overflow. A row whose UUID is not in the map
                                // makes the indexer throw; the catch logs it and resu is returned
                                // empty.
                                listX.Sort((a1, b1) => {
                                    return dicpost[a1.UUID] - dicpost[b1.UUID];
                                });
                                // Copies the rows into a List<Object> for the grid. This runs only
                                // after the sort has succeeded.
                                foreach (MShortGuides m in listX)
                                    {
                                        resu.Add(m);
                                    }
                            }
                    }
            }
            catch (Exception ex)
            {
        		LogContext.GetLogger().Print.Error(ex);
            }
            return resu;
        }

        /// <summary>
        /// Builds, but does not run, the select command the grid uses for indexing. It passes null
        /// groups and aIndexColumn as the only column. The caller owns the returned command. Null
        /// is returned if building it throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                DBHelper helper = new DBHelper(aKey);

                DbCommand resultCommand = null;
                // Makes the same union-or-full choice as GridLoadData, so the indexing command and
                // the loaded rows come from the same kind of select.
                if (!aRecordReportFilter.IsShowReport)
                    {
                        resultCommand = shortGuidesDal.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, null, aIndexColumn);
                    }
                else
                    {
                        // The full command also takes the report's StartDate, EndDate and
                        // DeviceType as well as the filters and sorts.
                        resultCommand = shortGuidesDal.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, null, aIndexColumn);
                    }
                return resultCommand;
            }
            catch(Exception ex)
            {
        		LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Runs the plain select with the given filters, sorts and groups, and maps each row to a
        /// new MShortGuides. It returns null on any error, which lets callers tell a failure apart
        /// from an empty result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MShortGuides> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
            List<MShortGuides> resu = new List<MShortGuides>();

            DBHelper helper = new DBHelper(aKey);
            // The using blocks dispose the reader and then the command once all rows are read,
            // including when the loop throws.
            using(DbCommand aCommand = shortGuidesDal.GetSelectCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = shortGuidesDal.ExecuteReader(aCommand))
                            {
                                // ExecuteReader can return null. In that case the method returns
                                // an empty list instead of failing.
                                if (reader != null)
                                    {
                                        while (reader.Read())
                                            {
                                                MShortGuides tOneM = new MShortGuides();
                                                // ReaderToModel receives the same aColumns used to
                                                // build the command, so the fields it reads match
                                                // the selected columns.
                                                ReaderToModel(reader, tOneM, aColumns);
                                                // Called once per row, after all of the row's fields
                                                // are set.
                                                tOneM.SetViewValue();
                                                resu.Add(tOneM);
                                            }
                                    }
                            }
                }
            return resu;
                }
            catch(Exception ex)
            {
        		LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }
        
        /// <summary>
        /// Fetches plain rows by id. A null or empty id list returns an empty list without querying
        /// the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MShortGuides> GetList(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null)
                    {
                        return new List<MShortGuides>();
                    }
                if (aUUIDs.Count == 0)
                    {
                        return new List<MShortGuides>();
                    }

                List<SqlWhere> aWheres = new List<SqlWhere>() ;
                // One id uses an equality filter; more ids use a contain filter. For example, [5]
                // filters UUID equal to 5, and [5, 7] filters UUID contained in both values.
                if (aUUIDs.Count == 1)
                    {
                        SqlWhere tSqlWhere = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                        aWheres.Add(tSqlWhere);
                    }
                else
                    {
                        SqlWhere tSqlWhere1 = shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                        aWheres.Add(tSqlWhere1);
                    }
                // No sorts or groups are passed, so row order is left to the database. Callers
                // that need the request order must re-sort, as GridLoadData does.
                return GetList(aKey, aWheres, null, null, aColumns);
            }
            catch(Exception ex)
            {
        		LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Works like the plain GetList, but uses the union select and also reads six extra columns
        /// by name. The union command's result must contain those columns; if one is missing, the
        /// reader indexer throws, the exception is logged and null is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MShortGuides> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
            List<MShortGuides> resu = new List<MShortGuides>();

            DBHelper helper = new DBHelper(aKey);
            using(DbCommand aCommand = shortGuidesDal.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = shortGuidesDal.ExecuteReader(aCommand))
                            {
                                if (reader != null)
                                    {
                                        while (reader.Read())
                                            {
                                                MShortGuides tOneM = new MShortGuides();
                                                ReaderToModel(reader, tOneM, aColumns);

                                                // The extra columns are read after ReaderToModel, so
                                                // they are set whatever aColumns asked for.
                                                object tValue = null;
                                                tValue = reader["PName"];
                                                // A DBNull in any extra column leaves that model
                                                // field at its default value.
                                                if (tValue != DBNull.Value)
                                                    {
                                                        tOneM.PName = tValue.ToString();
                                                    }
                                                tValue = reader["PPause_"];
                                                if (tValue != DBNull.Value)
                                                    {
                                                        // The stored value is converted to a short and cast
                                                        // to EPause; the pause and online-status columns
                                                        // below are handled the same way.
                                                        tOneM.PPause = (EPause)MyConvert.ToShort(tValue);
                                                    }
                                                tValue = reader["GName"];
                                                if (tValue != DBNull.Value)
                                                    {
                                                        tOneM.GName = tValue.ToString();
                                                    }
                                                tValue = reader["GPause_"];
                                                if (tValue != DBNull.Value)
                                                    {
                                                        tOneM.GPause = (EPause)MyConvert.ToShort(tValue);
                                                    }
                                                // The plan and group online statuses are cast to
                                                // EOnlineStatus rather than EPause.
                                                tValue = reader["PPlanOnlineStatus"];
                                                if (tValue != DBNull.Value)
                                                    {
                                                        tOneM.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(tValue);
                                                    }
                                                tValue = reader["GGroupOnlineStatus"];
                                                if (tValue != DBNull.Value)
                                                    {
                                                        tOneM.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(tValue);
                                                    }

                                                // Called after the extra union fields are set, so it
                                                // runs with the row's plan and group values in
                                                // place.
                                                tOneM.SetViewValue();
                                                resu.Add(tOneM);
                                            }
                                    }
                            }
                }
            return resu;
                }
            catch(Exception ex)
            {
        		LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }
        
        /// <summary>
        /// Fetches union rows by id, building filters exactly as the plain UUID overload does. It
        /// is the path GridLoadData takes when the report flag is off. A null or empty id list
        /// returns an empty list without querying, and any error returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MShortGuides> GetListUnion(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null)
                    {
                        return new List<MShortGuides>();
                    }
                if (aUUIDs.Count == 0)
                    {
                        return new List<MShortGuides>();
                    }

                List<SqlWhere> aWheres = new List<SqlWhere>() ;
                if (aUUIDs.Count == 1)
                    {
                        SqlWhere tSqlWhere = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                        aWheres.Add(tSqlWhere);
                    }
                else
                    {
                        SqlWhere tSqlWhere1 = shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                        aWheres.Add(tSqlWhere1);
                    }
                return GetListUnion(aKey, aWheres, null, null, aColumns);
            }
            catch(Exception ex)
            {
        		LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }
        
	}
}
