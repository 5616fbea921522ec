/*
 * Loads link records (MLinks) from the editor database and keeps an in-memory backup of each
 * record's editable fields. UpdateBak copies the current values into the *Bak fields, and
 * RestoreBak copies them back, so a caller snapshots before an edit and can roll it back
 * afterwards. The list loaders build SQL commands through linkDal on a connection from DBHelper
 * and map each row with ReaderToModel. The Union loaders also read the plan and group columns, and
 * the Full loaders add the report metric columns as well. GridLoadData picks Union or Full from
 * the report filter and reorders the rows to match the UUID order it was given.
 */
namespace Editor.BLL.EditorDB {
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using App.Logging;
    using Editor.BLL.Factory;
    using Editor.DalInterface.Basic;
    using Editor.DalInterface.EditorDB;
    using Editor.Domain.Common;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Common.Report;
    using Editor.Domain.EditorDB;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;

    public partial class BLinks {
        /// <summary>
        /// Snapshots Tag, Pause, Repeat and all ten Dece/Text/Url triples into their *Bak
        /// counterparts. A later RestoreBak can then undo any edits made in between. A null
        /// argument does nothing, and any exception is logged rather than thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MLinks aSource) {
            try {
                if (aSource != null) {
                    // The field set here must match RestoreBak exactly. A field copied in only one
                    // direction would not come back on rollback.
                    aSource.TagBak = aSource.Tag;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    aSource.Dece1Bak = aSource.Dece1;
                    aSource.Text1Bak = aSource.Text1;
                    aSource.Url1Bak = aSource.Url1;
                    aSource.Dece2Bak = aSource.Dece2;
                    aSource.Text2Bak = aSource.Text2;
                    aSource.Url2Bak = aSource.Url2;
                    aSource.Dece3Bak = aSource.Dece3;
                    aSource.Text3Bak = aSource.Text3;
                    aSource.Url3Bak = aSource.Url3;
                    aSource.Dece4Bak = aSource.Dece4;
                    aSource.Text4Bak = aSource.Text4;
                    aSource.Url4Bak = aSource.Url4;
                    aSource.Dece5Bak = aSource.Dece5;
                    aSource.Text5Bak = aSource.Text5;
                    aSource.Url5Bak = aSource.Url5;
                    aSource.Dece6Bak = aSource.Dece6;
                    aSource.Text6Bak = aSource.Text6;
                    aSource.Url6Bak = aSource.Url6;
                    aSource.Dece7Bak = aSource.Dece7;
                    aSource.Text7Bak = aSource.Text7;
                    aSource.Url7Bak = aSource.Url7;
                    aSource.Dece8Bak = aSource.Dece8;
                    aSource.Text8Bak = aSource.Text8;
                    aSource.Url8Bak = aSource.Url8;
                    aSource.Dece9Bak = aSource.Dece9;
                    aSource.Text9Bak = aSource.Text9;
                    aSource.Url9Bak = aSource.Url9;
                    aSource.Dece10Bak = aSource.Dece10;
                    aSource.Text10Bak = aSource.Text10;
                    aSource.Url10Bak = aSource.Url10;
                }
            } catch (Exception ex) {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Reverses UpdateBak by writing every *Bak value back into the live field. If UpdateBak
        /// was never called, the live fields take whatever the *Bak fields currently hold. A null
        /// argument does nothing, and exceptions are logged, not thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MLinks aSource) {
            try {
                if (aSource != null) {
                    aSource.Tag = aSource.TagBak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.Dece1 = aSource.Dece1Bak;
                    aSource.Text1 = aSource.Text1Bak;
                    aSource.Url1 = aSource.Url1Bak;
                    aSource.Dece2 = aSource.Dece2Bak;
                    aSource.Text2 = aSource.Text2Bak;
                    aSource.Url2 = aSource.Url2Bak;
                    aSource.Dece3 = aSource.Dece3Bak;
                    aSource.Text3 = aSource.Text3Bak;
                    aSource.Url3 = aSource.Url3Bak;
                    aSource.Dece4 = aSource.Dece4Bak;
                    aSource.Text4 = aSource.Text4Bak;
                    aSource.Url4 = aSource.Url4Bak;
                    aSource.Dece5 = aSource.Dece5Bak;
                    aSource.Text5 = aSource.Text5Bak;
                    aSource.Url5 = aSource.Url5Bak;
                    aSource.Dece6 = aSource.Dece6Bak;
                    aSource.Text6 = aSource.Text6Bak;
                    aSource.Url6 = aSource.Url6Bak;
                    aSource.Dece7 = aSource.Dece7Bak;
                    aSource.Text7 = aSource.Text7Bak;
                    aSource.Url7 = aSource.Url7Bak;
                    aSource.Dece8 = aSource.Dece8Bak;
                    aSource.Text8 = aSource.Text8Bak;
                    aSource.Url8 = aSource.Url8Bak;
                    aSource.Dece9 = aSource.Dece9Bak;
                    aSource.Text9 = aSource.Text9Bak;
                    aSource.Url9 = aSource.Url9Bak;
                    aSource.Dece10 = aSource.Dece10Bak;
                    aSource.Text10 = aSource.Text10Bak;
                    aSource.Url10 = aSource.Url10Bak;
                }
            } catch (Exception ex) {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Loads the records for one grid page and returns them in the same order as aUUIDs, boxed
        /// as objects for the grid. The query filters by UUID but does not sort, so the order of
        /// the returned rows is unknown and must be rebuilt here. On failure the exception is
        /// logged and the method returns the rows collected so far, often none, never null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns) {
            var curModels = new List<object>();
            try {
                // A null or empty UUID list returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0) {
                    return curModels;
                }

                // Maps each UUID to its position in the caller's list, so the sort comparer can
                // look it up instead of scanning. If a UUID appears twice, the later index
                // overwrites the earlier one.
                var dicpost = new System.Collections.Concurrent.ConcurrentDictionary<long, int>();
                foreach (var index in Enumerable.Range(0, aUUIDs.Count)) {
                    dicpost[aUUIDs[index]] = index;
                }
                var dbModels = new List<MLinks>();
                // With the report hidden, the lighter Union query is enough. With it shown, the
                // Full query also reads the metric columns limited to the filter's dates and
                // device type.
                if (!aRecordReportFilter.IsShowReport) {
                    dbModels = GetListUnion(aKey, aUUIDs, aColumns);
                } else {
                    dbModels = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                if (dbModels != null && dbModels.Count > 0) {
                    // Example: aUUIDs [30, 10, 20] gives positions {30:0, 10:1, 20:2}, so rows
                    // that arrive as 10, 20, 30 come out as 30, 10, 20. A row whose UUID is not in
                    // the map gets -1 and moves to the front.
                    dbModels.Sort((xModel, yModel) => {
                        var xIndex = dicpost.TryGetValue(xModel.UUID, out var xP) ? xP : -1;
                        var yIndex = dicpost.TryGetValue(yModel.UUID, out var yP) ? yP : -1;
                        // Positions lie between -1 and aUUIDs.Count - 1, so this subtraction
                        // cannot overflow.
                        return xIndex - yIndex;
                    });
                    foreach (var item in dbModels) {
                        curModels.Add(item);
                    }
                }
            } catch (Exception ex) {
                LogContext.GetLogger().Print.Error(ex);
            }
            return curModels;
        }

        /// <summary>
        /// Builds, but does not run, a select command that returns only aIndexColumn for every row
        /// matching aWheres in aSorts order. It uses the same Union or Full choice as GridLoadData.
        /// The caller owns the returned command and must dispose it. On any exception the error is
        /// logged and null is returned, so callers must check for null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn) {
            try {
                var dbHelper = new DBHelper(aKey);
                DbCommand result = null;
                if (!aRecordReportFilter.IsShowReport) {
                    // Groups are passed as null, and the column array holds only the index column.
                    result = linkDal.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                } else {
                    // The Full variant also passes the filter's StartDate, EndDate and DeviceType,
                    // which GetListFull passes to the same command builder.
                    result = linkDal.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                return result;
            } catch (Exception ex) {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Runs a plain select and maps each row into a new MLinks using only the requested
        /// columns. The result is a list, empty if nothing matched, or null if anything threw.
        /// Callers therefore need to tell the two apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MLinks> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            try {
                var list = new List<MLinks>();
                var dbHelper = new DBHelper(aKey);
                var selectCommand = linkDal.GetSelectCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns);
                // The command and the reader are both disposed when the block ends, even if
                // mapping a row throws.
                using (selectCommand) {
                    var dataReader = linkDal.ExecuteReader(selectCommand);
                    using (dataReader) {
                        // ExecuteReader may return a null reader. That case yields an empty list,
                        // and the using statement accepts the null.
                        if (dataReader != null) {
                            while (dataReader.Read()) {
                                var mLinks = new MLinks();
                                BLinks.ReaderToModel(dataReader, mLinks, aColumns);
                                // Runs once all fields of the row are filled, so it sees the
                                // complete record.
                                mLinks.SetViewValue();
                                list.Add(mLinks);
                            }
                        }
                    }
                }
                return list;
            } catch (Exception ex) {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches records by UUID. It builds one AND condition on the UUID column and delegates to
        /// the where-based GetList with no sort or grouping. An empty or null list returns an empty
        /// result without a query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MLinks> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns) {
            try {
                if (aUUIDs == null || aUUIDs.Count == 0) {
                    return new List<MLinks>();
                }
                var list = new List<SqlWhere>();
                // A single UUID uses an equality test, and two or more use a contain test over the
                // whole list.
                if (aUUIDs.Count == 1) {
                    var whereEqual = linkDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    list.Add(whereEqual);
                } else {
                    var whereContain = linkDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    list.Add(whereContain);
                }
                return GetList(aKey, list, null, null, aColumns);
            } catch (Exception ex) {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Like GetList, but uses the Union command. Besides the requested columns, it reads PName,
        /// PPause, GName, GPause, PPlanOnlineStatus and GGroupOnlineStatus from every row. The
        /// result is null on failure, otherwise a possibly empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MLinks> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            try {
                var list = new List<MLinks>();
                var dbHelper = new DBHelper(aKey);
                var selectUnionCommand = linkDal.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns);
                using (selectUnionCommand) {
                    var dataReader = linkDal.ExecuteReader(selectUnionCommand);
                    using (dataReader) {
                        if (dataReader != null) {
                            while (dataReader.Read()) {
                                var mLinks = new MLinks();
                                BLinks.ReaderToModel(dataReader, mLinks, aColumns);
                                var value = default(object);
                                // These extra columns are read by name whatever aColumns contains,
                                // so the Union query must always return them. A missing column
                                // throws, and the whole call then returns null.
                                value = dataReader["PName"];
                                if (value != DBNull.Value) {
                                    mLinks.PName = value.ToString();
                                }
                                value = dataReader["PPause"];
                                if (value != DBNull.Value) {
                                    // The value is first converted to short and then cast to the
                                    // enum. Columns holding DBNull leave the model's current value
                                    // unchanged.
                                    mLinks.PPause = (EPause)Pro.Common.MyConvert.ToShort(value);
                                }
                                value = dataReader["GName"];
                                if (value != DBNull.Value) {
                                    mLinks.GName = value.ToString();
                                }
                                value = dataReader["GPause"];
                                if (value != DBNull.Value) {
                                    mLinks.GPause = (EPause)Pro.Common.MyConvert.ToShort(value);
                                }
                                value = dataReader["PPlanOnlineStatus"];
                                if (value != DBNull.Value) {
                                    mLinks.PPlanOnlineStatus = (EOnlineStatus)Pro.Common.MyConvert.ToShort(value);
                                }
                                value = dataReader["GGroupOnlineStatus"];
                                if (value != DBNull.Value) {
                                    mLinks.GGroupOnlineStatus = (EOnlineStatus)Pro.Common.MyConvert.ToShort(value);
                                }
                                // Called after the Union columns are set, so it runs on the fully
                                // populated record.
                                mLinks.SetViewValue();
                                list.Add(mLinks);
                            }
                        }
                    }
                }
                return list;
            } catch (Exception ex) {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Same UUID filtering as the UUID overload of GetList: equality for one id, contain for
        /// several, and empty input returns an empty list with no query. The filters are handed to
        /// the where-based GetListUnion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MLinks> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns) {
            try {
                if (aUUIDs == null || aUUIDs.Count == 0) {
                    return new List<MLinks>();
                }
                var list = new List<SqlWhere>();
                if (aUUIDs.Count == 1) {
                    var whereEqual = linkDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    list.Add(whereEqual);
                } else {
                    var whereContain = linkDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    list.Add(whereContain);
                }
                return GetListUnion(aKey, list, null, null, aColumns);
            } catch (Exception ex) {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Like GetListUnion, but uses the Full command, limited by the filter's StartDate, EndDate
        /// and DeviceType. It also reads the report metrics RCtr, RImpression, RClick, RCpc and
        /// RCost. aRecordReportFilter must not be null, because its properties are read before the
        /// query runs. A null filter ends up in the catch block and returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MLinks> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            try {
                var list = new List<MLinks>();
                var dbHelper = new DBHelper(aKey);
                // Only the three filter properties go into the query. Whether the report is shown
                // was already decided by the caller.
                var selectFullCommand = linkDal.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns);
                using (selectFullCommand) {
                    var dataReader = linkDal.ExecuteReader(selectFullCommand);
                    using (dataReader) {
                        if (dataReader != null) {
                            while (dataReader.Read()) {
                                var mLinks = new MLinks();
                                BLinks.ReaderToModel(dataReader, mLinks, aColumns);
                                var value = default(object);
                                value = dataReader["PName"];
                                if (value != DBNull.Value) {
                                    mLinks.PName = value.ToString();
                                }
                                value = dataReader["PPause"];
                                if (value != DBNull.Value) {
                                    mLinks.PPause = (EPause)Pro.Common.MyConvert.ToShort(value);
                                }
                                value = dataReader["GName"];
                                if (value != DBNull.Value) {
                                    mLinks.GName = value.ToString();
                                }
                                value = dataReader["GPause"];
                                if (value != DBNull.Value) {
                                    mLinks.GPause = (EPause)Pro.Common.MyConvert.ToShort(value);
                                }
                                value = dataReader["RCtr"];
                                if (value != DBNull.Value) {
                                    mLinks.RCtr = Pro.Common.MyConvert.ToDouble(value);
                                }
                                value = dataReader["RImpression"];
                                if (value != DBNull.Value) {
                                    // Direct unboxing needs the reader to return a boxed long. Any
                                    // other numeric type throws InvalidCastException, which makes
                                    // the whole list come back null.
                                    mLinks.RImpression = (long)value;
                                }
                                value = dataReader["RClick"];
                                if (value != DBNull.Value) {
                                    mLinks.RClick = (long)value;
                                }
                                value = dataReader["RCpc"];
                                if (value != DBNull.Value) {
                                    mLinks.RCpc = Pro.Common.MyConvert.ToDouble(value);
                                }
                                value = dataReader["RCost"];
                                if (value != DBNull.Value) {
                                    mLinks.RCost = Pro.Common.MyConvert.ToDouble(value);
                                }
                                value = dataReader["PPlanOnlineStatus"];
                                if (value != DBNull.Value) {
                                    mLinks.PPlanOnlineStatus = (EOnlineStatus)Pro.Common.MyConvert.ToShort(value);
                                }
                                value = dataReader["GGroupOnlineStatus"];
                                if (value != DBNull.Value) {
                                    mLinks.GGroupOnlineStatus = (EOnlineStatus)Pro.Common.MyConvert.ToShort(value);
                                }
                                mLinks.SetViewValue();
                                list.Add(mLinks);
                            }
                        }
                    }
                }
                return list;
            } catch (Exception ex) {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// UUID entry point for the Full query. It builds the same equality or contain condition as
        /// the other UUID overloads, and empty input returns an empty list without using the
        /// filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MLinks> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns) {
            try {
                if (aUUIDs == null || aUUIDs.Count == 0) {
                    return new List<MLinks>();
                }
                var list = new List<SqlWhere>();
                if (aUUIDs.Count == 1) {
                    var whereEqual = linkDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    list.Add(whereEqual);
                } else {
                    var whereContain = linkDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    list.Add(whereContain);
                }
                // Sorts and groups are null here, so the row order is left to the database, and
                // GridLoadData restores the caller's order afterwards.
                return GetListFull(aKey, list, aRecordReportFilter, null, null, aColumns);
            } catch (Exception ex) {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
