/*
 * Reads and restores MWindows records. It copies backup fields back onto live ones, loads grid
 * rows in the caller's UUID order, builds the grid's index command, and queries windows in three
 * forms: the plain table, a union that adds plan and group fields, and a full report that also
 * adds counter figures filtered by date and device type. Each query gets a connection from a
 * DBHelper built from the DBKey, asks windowsDal for a DbCommand, reads rows into MWindows with
 * ReaderToModel and then fills the extra joined columns. The UUID overloads turn a list into an
 * equal or contain condition and delegate to the where-list overloads. Every public method catches
 * its exceptions, logs them, and returns null, an empty or partly filled list, or nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel;
using Pro.Common;

using App.Logging;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using System.Collections.Concurrent;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;

namespace Editor.BLL.EditorDB
{
    public partial class BWindows
    {
        #region 方法
        /// <summary>
        /// 还原备份
        /// </summary>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(MWindows aSource)
        {
            // Copies each Bak value back onto its live property: Tag, Pause and Repeat, then
            // title, description, url and image for each of the four slots. This undoes edits made
            // to the live fields since the Bak values were set. A null source does nothing.
            try
            {
                if (aSource != null)
                {
                    aSource.Tag = aSource.TagBak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.Title1 = aSource.Title1Bak;
                    aSource.Description1 = aSource.Description1Bak;
                    aSource.Url1 = aSource.Url1Bak;
                    aSource.Image1 = aSource.Image1Bak;

                    aSource.Title2 = aSource.Title2Bak;
                    aSource.Description2 = aSource.Description2Bak;
                    aSource.Url2 = aSource.Url2Bak;
                    aSource.Image2 = aSource.Image2Bak;

                    aSource.Title3 = aSource.Title3Bak;
                    aSource.Description3 = aSource.Description3Bak;
                    aSource.Url3 = aSource.Url3Bak;
                    aSource.Image3 = aSource.Image3Bak;

                    aSource.Title4 = aSource.Title4Bak;
                    aSource.Description4 = aSource.Description4Bak;
                    aSource.Url4 = aSource.Url4Bak;
                    aSource.Image4 = aSource.Image4Bak;
                }
            }
            catch (Exception ex)
            {
                // An exception raised while copying is logged and swallowed. Fields copied before
                // it keep their restored values, and the caller is not told that the restore
                // stopped part way.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取网格
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // The models go into a list typed as object. It is returned empty when no UUIDs are
            // given, and also when anything fails before the copy loop below.
            var xResults = new List<Object>();
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0) { return xResults; }

                // Maps each UUID to its position in the request, so the database rows can be put
                // back in the caller's order. If a UUID appears twice, the later index wins: for
                // [7, 9, 7] the map ends as 7→2 and 9→1.
                var dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }

                var xList = new List<MWindows>();
                // IsShowReport picks the source. When it is off, the union query with plan and
                // group fields is used. When it is on, the full report query is used, filtered by
                // the filter's dates and device type. A null filter throws here, is logged, and
                // the method returns the empty list.
                if (!aRecordReportFilter.IsShowReport)
                {
                    xList = BWindows.GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    xList = BWindows.GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                // The query methods return null after logging their own failure, so both null and
                // an empty result skip the sort and give an empty grid.
                if (xList != null && xList.Count > 0)
                {
                    // Sorts by requested position. Requesting [30, 10, 20] and getting the rows
                    // back as 10, 20, 30 gives them positions 1, 2, 0, so the final order is 30,
                    // 10, 20. A row whose UUID is not in the map would make the indexer throw, and
                    // the catch would then return the still-empty result.
                    xList.Sort((x, y) =>
                    {
                        var t = dicpost[x.UUID];
                        var u = dicpost[y.UUID];
                        return t.CompareTo(u);
                    });
                    foreach (var aItem in xList)
                    {
                        xResults.Add(aItem);
                    }
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return xResults;
        }

        /// <summary>
        /// 生成索引
        /// </summary> 
        /// <param name="aKey"></param>
        /// <param name="aRecordReportFilter"></param> 
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param> 
        /// <param name="aIndexColumn"></param> 
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(
            DBKey aKey,
            GridReportFilter aRecordReportFilter,
            List<SqlWhere> aWheres, List<SqlSort> aSorts,
            SqlColumn aIndexColumn
            )
        {
            // Builds the grid's index command but does not run it. It makes the same union-or-full
            // choice as GridLoadData, so the index query and the row loading read the same source.
            // No grouping is passed. The command is bound to the connection of a new DBHelper and
            // is returned undisposed, so the caller must dispose it. Returns null on failure.
            try
            {
                var xDB = new DBHelper(aKey);
                DbCommand rCommand = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    rCommand = windowsDal.GetSelectUnionCommand(xDB.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    rCommand = windowsDal.GetSelectFullCommand(xDB.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, null, aIndexColumn);
                }
                return rCommand;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 置入缺省案例
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        /// <returns></returns>   
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MWindows aSource)
        {
            // Fills default values for a new record by delegating to SetAddDefaultBase. A null
            // source is ignored, and errors are logged rather than thrown.
            try
            {
                if (aSource != null)
                {
                    BWindows.SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion
        #region 获取列表
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MWindows> GetList(DBKey aKey,
            List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            try
            {
                // Plain table query. The command and reader are both disposed by the using blocks.
                // If ExecuteReader gives a null reader, the result is an empty list; any exception
                // gives null instead, so callers need to treat the two differently.
                List<MWindows> xList = new List<MWindows>();
                var xDB = new DBHelper(aKey);
                using (var xCommand = windowsDal.GetSelectCommand(xDB.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (var xReader = windowsDal.ExecuteReader(xCommand))
                    {
                        if (xReader != null)
                        {
                            while (xReader.Read())
                            {
                                MWindows xModel = new MWindows();
                                // ReaderToModel sets only the requested columns, and SetViewValue
                                // runs after them so it sees the raw values just read. Fields that
                                // were not selected keep their defaults.
                                ReaderToModel(xReader, xModel, aColumns);
                                xModel.SetViewValue();
                                xList.Add(xModel);
                            }
                        }
                    }
                }
                return xList;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MWindows> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty UUID list returns an empty list at once, without touching the
                // database.
                if (aUUIDs == null || aUUIDs.Count == 0) { return new List<MWindows>(); }

                List<SqlWhere> xWheres = new List<SqlWhere>();
                // One UUID uses an equality condition and several use a contain condition on UUID.
                // In both cases the condition is joined with And and no sort or group is passed,
                // so row order is whatever the database returns.
                if (aUUIDs.Count == 1)
                {
                    var xWhere = windowsDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MWindows.UUID), aUUIDs[0]);
                    xWheres.Add(xWhere);
                }
                else
                {
                    var xWhere = windowsDal.GetWhereContain(ESqlConnectionSign.And, nameof(MWindows.UUID), aUUIDs);
                    xWheres.Add(xWhere);
                }
                return BWindows.GetList(aKey, xWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MWindows> GetListUnion(DBKey aKey,
            List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            try
            {
                // Same read loop as GetList, but the union command also returns plan and group
                // fields. These are read by name after ReaderToModel, whatever columns were
                // requested. If the command does not return one of these names, the reader throws
                // and the method returns null. Each value is copied only when it is not DBNull, so
                // a row without a matching plan or group keeps the model defaults.
                List<MWindows> xList = new List<MWindows>();
                var xDB = new DBHelper(aKey);
                using (var xCommand = windowsDal.GetSelectUnionCommand(xDB.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (var xReader = windowsDal.ExecuteReader(xCommand))
                    {
                        if (xReader != null)
                        {
                            while (xReader.Read())
                            {
                                MWindows xModel = new MWindows();
                                ReaderToModel(xReader, xModel, aColumns);
                                object objTemp;
                                // The group name is looked up with MGroup's column constant, while
                                // the other joined fields use constants on MWindows.
                                objTemp = xReader[MWindows.CPName];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.PName = objTemp.ToString();
                                }
                                objTemp = xReader[MWindows.CPPause];
                                if (objTemp != System.DBNull.Value)
                                {
                                    // The short from MyConvert.ToShort is cast straight to EPause
                                    // with no range check, so a stored number with no matching
                                    // member becomes an unnamed enum value. The online statuses
                                    // below are handled the same way.
                                    xModel.PPause = (EPause)MyConvert.ToShort(objTemp);
                                }
                                objTemp = xReader[MGroup.CGName];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.GName = objTemp.ToString();
                                }
                                objTemp = xReader[MWindows.CGPause];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.GPause = (EPause)MyConvert.ToShort(objTemp);
                                }
                                objTemp = xReader[MWindows.CPPlanOnlineStatus];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(objTemp);
                                }
                                objTemp = xReader[MWindows.CGGroupOnlineStatus];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(objTemp);
                                }
                                // SetViewValue runs only after the joined fields are set, so it
                                // can use them as well as the table columns.
                                xModel.SetViewValue();
                                xList.Add(xModel);
                            }
                        }
                    }
                }
                return xList;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MWindows> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Empty or null input returns an empty list without any query. Otherwise this
                // builds the same single-equal or multi-contain UUID condition as the GetList
                // overload and passes no sort or group.
                if (aUUIDs == null || aUUIDs.Count == 0) { return new List<MWindows>(); }

                List<SqlWhere> xWheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    var xWhere = windowsDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MWindows.UUID), aUUIDs[0]);
                    xWheres.Add(xWhere);
                }
                else
                {
                    var xWhere = windowsDal.GetWhereContain(ESqlConnectionSign.And, nameof(MWindows.UUID), aUUIDs);
                    xWheres.Add(xWhere);
                }
                return BWindows.GetListUnion(aKey, xWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 报表查询列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MWindows> GetListFull(DBKey aKey,
            List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            try
            {
                // Report query. It passes the filter's StartDate, EndDate and DeviceType into the
                // command, then reads the same plan and group fields as the union version plus the
                // counter columns RCtr, RImpression, RClick, RCpc and RCost. A null filter throws
                // when the command is built, and the method returns null.
                List<MWindows> xList = new List<MWindows>();
                var xDB = new DBHelper(aKey);
                using (var xCommand = windowsDal.GetSelectFullCommand(xDB.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
                {
                    using (var xReader = windowsDal.ExecuteReader(xCommand))
                    {
                        if (xReader != null)
                        {
                            while (xReader.Read())
                            {
                                MWindows xModel = new MWindows();
                                ReaderToModel(xReader, xModel, aColumns);
                                object objTemp;
                                objTemp = xReader[MWindows.CPName];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.PName = objTemp.ToString();
                                }
                                objTemp = xReader[MWindows.CPPause];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.PPause = (EPause)MyConvert.ToShort(objTemp);
                                }
                                objTemp = xReader[MGroup.CGName];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.GName = objTemp.ToString();
                                }
                                objTemp = xReader[MWindows.CGPause];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.GPause = (EPause)MyConvert.ToShort(objTemp);
                                }
                                objTemp = xReader[MCounter.CRCtr];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.RCtr = MyConvert.ToDouble(objTemp);
                                }
                                objTemp = xReader[MCounter.CRImpression];
                                if (objTemp != System.DBNull.Value)
                                {
                                    // RImpression and RClick are unboxed with a direct long cast,
                                    // while the other counters go through MyConvert. So the reader
                                    // must hand back a boxed long for these two: an int or decimal
                                    // there throws InvalidCastException, and the whole list comes
                                    // back null.
                                    xModel.RImpression = (long)(objTemp);
                                }
                                objTemp = xReader[MCounter.CRClick];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.RClick = (long)(objTemp);
                                }
                                objTemp = xReader[MCounter.CRCpc];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.RCpc = MyConvert.ToDouble(objTemp);
                                }
                                objTemp = xReader[MCounter.CRCost];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.RCost = MyConvert.ToDouble(objTemp);
                                }
                                objTemp = xReader[MWindows.CPPlanOnlineStatus];
                                if (objTemp != System.DBNull.Value)
                                {
                                    // The extra int cast between the short and the enum gives the
                                    // same value as the direct cast used for the group status
                                    // below.
                                    xModel.PPlanOnlineStatus = (EOnlineStatus)(int)MyConvert.ToShort(objTemp);
                                }
                                objTemp = xReader[MWindows.CGGroupOnlineStatus];
                                if (objTemp != System.DBNull.Value)
                                {
                                    xModel.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(objTemp);
                                }
                                xModel.SetViewValue();
                                xList.Add(xModel);
                            }
                        }
                    }
                }
                return xList;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 报表查询列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MWindows> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty UUID list returns an empty list even when the filter is null.
                // With UUIDs present, a null filter fails inside the delegated call, which logs it
                // and returns null.
                if (aUUIDs == null || aUUIDs.Count == 0) { return new List<MWindows>(); }

                List<SqlWhere> xWheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    var xWhere = windowsDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MWindows.UUID), aUUIDs[0]);
                    xWheres.Add(xWhere);
                }
                else
                {
                    var xWhere = windowsDal.GetWhereContain(ESqlConnectionSign.And, nameof(MWindows.UUID), aUUIDs);
                    xWheres.Add(xWhere);
                }
                // Forwards the UUID condition and the report filter with no sort or group, so rows
                // come back in database order. GridLoadData reorders them afterwards.
                return BWindows.GetListFull(aKey, xWheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion
        #region 获取数据库数据-列表分析
        /// <summary>
        /// 获取数据库查询记录分析
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey,
            List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            IDbDataReaderCallBack aCallback,
            params SqlColumn[] aColumns)
        {
            // Streams the plain table query to a callback instead of building models. The command
            // is handed to the two-argument GetDataReader together with aCallback, and it is
            // disposed as soon as that call returns.
            try
            {
                DBHelper xDB = new DBHelper(aKey);
                using (var xCommand = windowsDal.GetSelectCommand(xDB.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(xCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取数据库查询记录分析
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey,
            List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            IDbDataReaderCallBack aCallback,
            params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper xDB = new DBHelper(aKey);
                // Same as GetDataReader but over the union command, so the callback sees the
                // joined plan and group columns.
                using (var xCommand = windowsDal.GetSelectUnionCommand(xDB.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(xCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取数据库查询记录分析
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey,
            List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            IDbDataReaderCallBack aCallback,
            params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper xDB = new DBHelper(aKey);
                // Same streaming pattern over the report command. The filter's dates and device
                // type shape the query, and a null filter throws before any callback runs, which
                // is logged.
                using (var xCommand = windowsDal.GetSelectFullCommand(xDB.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(xCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #region 获取数据库数据-其它
        /// <summary>
        /// 按索引查询单一对象
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUID">Key</param>
        /// <param name="aColumns">选择的列</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MWindows GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            // Builds a DBHelper from the key and delegates to the connection-based overload.
            // Anything thrown here is logged and returns null.
            try
            {
                DBHelper xDB = new DBHelper(aKey);
                return GetByIndex(xDB.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取数据库一个对象，用MWindows的表字段
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aPlanUuid">PlanUUID</param>
        /// <param name="aGroupUuid">GroupUUID</param>
        /// <param name="aRepeat">Repeat</param>
        /// <param name="aColumns">输出转换字段,为字符串，请一定使用正确的表字段名称，不需要进行表前缀标识,对应输出到MWindows对象的相应字段</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MWindows GetByRepeat(DBKey aKey, long aPlanUuid, long aGroupUuid, long aRepeat,
         params string[] aColumns)
        {
            // Finds the row whose Repeat, PlanUUID and GroupUUID all equal the given values; the
            // three conditions are joined with And. Only the named string columns are selected.
            // Unlike the list methods, SetViewValue is not called, so only the raw selected fields
            // are set. Returns null when nothing matches or on failure.
            try
            {
                DBHelper xDB = new DBHelper(aKey);
                {
                    {
                        List<SqlWhere> xWheres = new List<SqlWhere>();

                        SqlWhere xWhere;

                        xWhere = windowsDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MWindows.Repeat), aRepeat);
                        xWheres.Add(xWhere);

                        xWhere = windowsDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MWindows.PlanUUID), aPlanUuid);
                        xWheres.Add(xWhere);

                        xWhere = windowsDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MWindows.GroupUUID), aGroupUuid);
                        xWheres.Add(xWhere);

                        // Each name is wrapped as a SqlColumn bound to JW_Windows.TableName. If a
                        // null array is passed explicitly, the loop throws and the method returns
                        // null.
                        var xColumns = new List<SqlColumn>();
                        foreach (var aItem in aColumns)
                        {
                            xColumns.Add(new SqlColumn() { ColumnName = aItem, TableName = JW_Windows.TableName });
                        }

                        List<MWindows> xList = new List<MWindows>();

                        using (var xCommand = windowsDal.GetSelectCommand(xDB.Conn, xWheres, null, null, xColumns.ToArray()))
                        {
                            using (var xReader = windowsDal.ExecuteReader(xCommand))
                            {
                                if (xReader != null)
                                {
                                    while (xReader.Read())
                                    {
                                        MWindows xModel = new MWindows();
                                        // The same column list is passed to ReaderToModel, so the
                                        // model receives exactly the fields that were selected.
                                        ReaderToModel(xReader, xModel, xColumns.ToArray());
                                        xList.Add(xModel);
                                        // Stops after the first row even if several rows match all
                                        // three values. Which row comes first is left to the
                                        // database, since no sort is given.
                                        break;
                                    }
                                }
                            }
                        }
                        if (xList.Count != 0)
                        {
                            return xList[0];
                        }
                        return null;
                    }
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion


    }
}
