/*
 * Reads and writes invalid-click report rows through one shared data-access interface and maps
 * each result row into an MInvalidClick model. Most database methods follow the same path: GetConn
 * turns a DBKey into a connection, M_D_API builds a command on it and runs it, and ReaderToModel
 * fills models from the reader. GetByIndex and the command-based GetDataReader instead take a
 * connection or command from the caller. Every method except GetConn catches its own exceptions
 * and logs them rather than throwing: writes return -1, object-returning reads return null, and
 * void methods return quietly. The report grid path runs GridLoadData, then GetListData, then
 * GetListSingle or GetListAll, which wrap each model in a VInvalidateClick with an account name
 * and date range and then put the rows in the order of the requested UUIDs.
 */
using System;
using Report.Model.ReportDB.TableColumn;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Report.Bll.InvalidClickReport
{
    /// <summary>
    /// 無效點擊數
    /// </summary>
    public class BInvalidClick
    {
        /// <summary>
        /// Single static data-access instance taken from BLLFactory once, when the class is first
        /// used; every command built, parameter set and query run in this class goes through it, so
        /// all callers share it.
        /// </summary>
        private static readonly Report.DataInterface.ReportDB.Basic.IInvalidClick M_D_API = BLLFactory.InvalidClick;

        #region 公用方法
        /// <summary>
        /// 取得資料庫連線
        /// </summary>
        /// <param name="aKey">資料庫連線key</param>
        /// <returns>資料庫連線</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static DbConnection GetConn(DBKey aKey)
        {
            // Every method that receives a DBKey gets its connection here; GetByIndex and the
            // DbCommand overload of GetDataReader skip this and use what the caller passes in.
            return BLLFactory.DBManager.DbCon.GetConn(aKey);
        }
        #endregion

        #region 同伺服器連線用方法

        /// <summary>
        /// 新增多筆
        /// </summary>
        /// <param name="aKey">資料庫連線key</param>
        /// <param name="aList">資料儲存model集合</param>
        /// <returns>異動資料數 -1時表示錯誤</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Insert(DBKey aKey, List<MInvalidClick> aList)
        {
            // An exception anywhere in the loop turns the whole result into -1, even when some
            // models were already executed; the counts from those executions are lost.
            try
            {
                // Stays 0 for an empty list, because nothing is executed and 0 is returned.
                int rv = 0;
                DbConnection c = GetConn(aKey);
                // The insert command is built once and reused for every model; only its parameter
                // values change between executions.
                var comm = M_D_API.GetInsertCommand(c);
                foreach (var model in aList)
                {
                    //設定參數
                    M_D_API.SetParameter(comm, model);

                    // Each execution's affected count is added to the total, e.g. three models
                    // that each insert one row return 3.
                    int tempRv = M_D_API.ExecuteNonQuery(comm);
                    rv += tempRv;
                }

                return rv;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 取代
        /// </summary>
        /// <param name="aKey">資料庫連線key</param>
        /// <param name="aList">資料儲存model集合</param>
        /// <returns>異動資料數 -1時表示錯誤</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Replace(DBKey aKey, List<MInvalidClick> aList)
        {
            try
            {
                int rv = 0;
                DbConnection c = GetConn(aKey);
                // Same reuse-and-sum loop as Insert, but the command comes from GetReplaceCommand,
                // so the SQL it runs depends on that interface method; an empty list again returns
                // 0 without executing.
                var comm = M_D_API.GetReplaceCommand(c);
                foreach (var model in aList)
                {
                    //設定參數
                    M_D_API.SetParameter(comm, model);

                    int tempRv = M_D_API.ExecuteNonQuery(comm);
                    rv += tempRv;
                }

                return rv;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 刪除
        /// </summary>
        /// <param name="aKey">資料庫連線key</param>
        /// <param name="aWheres">刪除條件</param>
        /// <returns>異動資料數 -1時表示錯誤</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Delete(DBKey aKey, List<SqlWhere> aWheres)
        {
            try
            {
                DbConnection c = GetConn(aKey);
                // The where list is handed to the interface as is, so how an empty or null
                // condition list is treated is decided there, not here.
                var comm = M_D_API.GetDeleteCommand(c, aWheres);
                // Returns the interface's affected count directly; -1 from the catch below means
                // an exception, not a row count.
                return M_D_API.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改多筆
        /// </summary>
        /// <param name="aKey">資料庫連線key</param>
        /// <param name="aWheres">更新條件</param>
        /// <param name="aValueList">要存入條件值</param>
        /// <param name="aValueColumns">要存入的欄位名稱</param>
        /// <returns>異動資料數 -1時表示錯誤</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, List<MInvalidClick> aValueList, params string[] aValueColumns)
        {
            try
            {
                int rv = 0;
                DbConnection c = GetConn(aKey);
                // The command is built once from the shared conditions and the chosen column
                // names, so every model in aValueList runs against the same conditions.
                var comm = M_D_API.GetUpdateCommand(c, aWheres, aValueColumns);

                foreach (var model in aValueList)
                {
                    //設定參數
                    M_D_API.SetParameter(comm, model, aValueColumns);
                    int tempRv = M_D_API.ExecuteNonQuery(comm);
                    // Affected counts are summed across models, the same way as in Insert; an
                    // empty aValueList returns 0.
                    rv += tempRv;
                }

                return rv;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改單筆
        /// </summary>
        /// <param name="aKey">資料庫連線key</param>
        /// <param name="aWheres">更新條件</param>
        /// <param name="aValue">存入值</param>
        /// <param name="aValueColumn">要存入欄位名稱</param>
        /// <returns>異動資料數 -1時表示錯誤</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbConnection c = GetConn(aKey);
                // The single column name is wrapped in a one-element array so the same
                // multi-column command builder can be used.
                var comm = M_D_API.GetUpdateCommand(c, aWheres, new[] { aValueColumn });
                // The value is bound by column name rather than copied from a model, so aValue
                // must already have a type the column accepts.
                M_D_API.SetParameter(comm, aValueColumn, aValue);
                return M_D_API.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 查詢單筆
        /// </summary>
        /// <param name="aConn">資料庫連線</param>
        /// <param name="aGroupID">群組ID</param>
        /// <param name="aRDate">報表日期</param>
        /// <param name="aRType">格式類型0.平台</param>
        /// <param name="aColumns">選擇欄位(null or 不設定為全選)</param>
        /// <returns>資料儲存model</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MInvalidClick GetByIndex(DbConnection aConn, Int64 aGroupID, DateTime aRDate, Int16 aRType, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where = null;
                where = M_D_API.GetWhereEqual(ESqlConnectionSign.And, EInvalidClick.GroupID, aGroupID);
                wheres.Add(where);
                where = M_D_API.GetWhereEqual(ESqlConnectionSign.And, EInvalidClick.RDate, aRDate);
                wheres.Add(where);
                where = M_D_API.GetWhereEqual(ESqlConnectionSign.And, EInvalidClick.RType, aRType);
                wheres.Add(where);

                List<MInvalidClick> rv = new List<MInvalidClick>();
                // Sorts and groups are passed as null; only the equality conditions and the
                // optional column list shape this query.
                var comm = M_D_API.GetSelectCommand(aConn, wheres, null, null, aColumns);

                using (DbDataReader reader = M_D_API.ExecuteReader(comm))
                {
                    // A null reader is treated as no data, and the method then returns null.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MInvalidClick row = new MInvalidClick();

                            // The same aColumns array used in the select is passed on, so only
                            // those columns are read into the model.
                            ReaderToModel(reader, row, aColumns);

                            rv.Add(row);
                            // Stops after the first row, so if several rows match the three
                            // conditions only the first one the reader returns is used.
                            break;
                        }
                    }
                }
                if (rv.Count > 0)
                {
                    return rv[0];
                }

                // Null here means no matching row; the catch below also returns null, so callers
                // cannot tell a missing row from a failure.
                return null;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 取得SUM值
        /// </summary>
        /// <param name="aKey">資料庫連線key</param>
        /// <param name="aWheres">條件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">群組</param>
        /// <param name="aColumns">欄位</param>
        /// <returns>取得SUM結果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Object GetScalar(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection c = GetConn(aKey);
                var comm = M_D_API.GetSelectCommand(c, aWheres, aSorts, aGroups, aColumns);
                // Returns whatever the interface's ExecuteScalar gives for the built select, so
                // the "SUM" depends on the columns and groups the caller passes; null also means
                // an exception was logged.
                return M_D_API.ExecuteScalar(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 取得DataReader
        /// </summary>
        /// <param name="aKey">資料庫連線key</param>
        /// <param name="aWheres">條件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">群組</param>
        /// <param name="aCallback">讀取Callback function</param>
        /// <param name="aColumns">欄位</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection c = GetConn(aKey);
                var comm = M_D_API.GetSelectCommand(c, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed when this block ends, so the callback must finish all
                // reading inside Invoke and must not keep the reader.
                using (DbDataReader reader = M_D_API.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        // Exceptions thrown by the callback are caught by the catch below and only
                        // logged, so the caller gets no signal that reading stopped early.
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 取得DataReader
        /// </summary>
        /// <param name="_Comm">_Comm</param>
        /// <param name="aCallback">讀取Callback function</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller built, for example one from GridSelectIndexCommand,
                // with the same dispose-after-callback rule as the overload above.
                using (DbDataReader reader = M_D_API.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// Reader to model
        /// </summary>
        /// <param name="aReader">讀取器</param>
        /// <param name="aTargetModel">目標物件</param>
        /// <param name="aColumns">欲取出欄位集合，若為null則全選</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MInvalidClick aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target is ignored without reading the reader at all.
                if (aTargetModel == null) return;
                // With no column list, all eleven fields are read by name, so the current result
                // row must contain every one of them.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SetID(aReader[EInvalidClick.ID]);
                    aTargetModel.SetPlanID(aReader[EInvalidClick.PlanID]);
                    aTargetModel.SetPlanName(aReader[EInvalidClick.PlanName]);
                    aTargetModel.SetGroupID(aReader[EInvalidClick.GroupID]);
                    aTargetModel.SetGroupName(aReader[EInvalidClick.GroupName]);
                    aTargetModel.SetRDate(aReader[EInvalidClick.RDate]);
                    aTargetModel.SetRType(aReader[EInvalidClick.RType]);
                    aTargetModel.SetClicks(aReader[EInvalidClick.Clicks]);
                    aTargetModel.SetInvalidClicks(aReader[EInvalidClick.InvalidClicks]);
                    aTargetModel.SetInvalidCost(aReader[EInvalidClick.InvalidCost]);
                    aTargetModel.SetInvalidCtr(aReader[EInvalidClick.InvalidCtr]);
                }
                else
                {
                    foreach (var column in aColumns)
                    {
                        Object rv = null;
                        // The value is read by the requested column name before the switch; if the
                        // reader has no such column the indexer throws, the catch logs it, and the
                        // model keeps only the fields set before that column.
                        rv = aReader[column.ColumnName];

                        // This switch has no branch for InvalidCtr and no default, so a requested
                        // column without a branch is read from the reader but never set on the
                        // model.
                        switch (column.ColumnName)
                        {
                            case EInvalidClick.ID: aTargetModel.SetID(rv); break;
                            case EInvalidClick.PlanID: aTargetModel.SetPlanID(rv); break;
                            case EInvalidClick.PlanName: aTargetModel.SetPlanName(rv); break;
                            case EInvalidClick.GroupID: aTargetModel.SetGroupID(rv); break;
                            case EInvalidClick.GroupName: aTargetModel.SetGroupName(rv); break;
                            case EInvalidClick.RDate: aTargetModel.SetRDate(rv); break;
                            case EInvalidClick.RType: aTargetModel.SetRType(rv); break;
                            case EInvalidClick.Clicks: aTargetModel.SetClicks(rv); break;
                            case EInvalidClick.InvalidClicks: aTargetModel.SetInvalidClicks(rv); break;
                            case EInvalidClick.InvalidCost: aTargetModel.SetInvalidCost(rv); break;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 賦予新增的預設值
        /// </summary>
        /// <param name="aKey">資料庫連線key</param>
        /// <param name="aSource">來源資料</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MInvalidClick aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Only the text, date, type and count fields are reset; ID, PlanID, GroupID
                    // and InvalidCtr keep whatever values aSource already had.
                    aSource.PlanName = string.Empty;
                    aSource.GroupName = string.Empty;
                    // The report date defaults to the current local time, not just the date part.
                    aSource.RDate = DateTime.Now;
                    aSource.RType = 0;
                    aSource.Clicks = 0;
                    aSource.InvalidClicks = 0;
                    aSource.InvalidCost = 0;
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 將 Value 的值取代 Source 的值
        /// </summary>
        /// <param name="aSource">來源資料參考點</param>
        /// <param name="aValue">要取代的值</param>
        /// <param name="aValueColumns">要取代的欄位</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(MInvalidClick aSource, MInvalidClick aValue, params string[] aValueColumns)
        {
            try
            {
                // Nothing is copied if either model is null; a null aValueColumns throws in the
                // foreach below and is logged.
                if (aSource != null && aValue != null)
                {
                    foreach (var column in aValueColumns)
                    {
                        // Copies only the fields whose names are listed; ID, InvalidCtr and
                        // unknown names match no branch and are skipped, and a name given twice is
                        // just copied twice.
                        switch (column)
                        {
                            case EInvalidClick.PlanID: aSource.PlanID = aValue.PlanID; break;
                            case EInvalidClick.PlanName: aSource.PlanName = aValue.PlanName; break;
                            case EInvalidClick.GroupID: aSource.GroupID = aValue.GroupID; break;
                            case EInvalidClick.GroupName: aSource.GroupName = aValue.GroupName; break;
                            case EInvalidClick.RDate: aSource.RDate = aValue.RDate; break;
                            case EInvalidClick.RType: aSource.RType = aValue.RType; break;
                            case EInvalidClick.Clicks: aSource.Clicks = aValue.Clicks; break;
                            case EInvalidClick.InvalidClicks: aSource.InvalidClicks = aValue.InvalidClicks; break;
                            case EInvalidClick.InvalidCost: aSource.InvalidCost = aValue.InvalidCost; break;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新備份資料
        /// </summary>
        /// <param name="aSource">來源資料參考點</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(MInvalidClick aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 回復備份資料
        /// </summary>
        /// <param name="aSource">來源資料參考點</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(MInvalidClick aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        #endregion
        /// <summary>
        /// Grid載入頁面資料
        /// </summary>
        /// <param name="aKey">資料庫連線key</param>
        /// <param name="aUUIDs">UUID</param>
        /// <param name="aRecordReportFilter">檔案過濾</param>
        /// <param name="aColumns">回傳欄位名稱</param>
        /// <returns>依UUID順序排列的資料List</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, BaseReportFileFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // Created before the try so that the method always returns a list, never null: empty
            // on empty input, on failure or when no rows come back.
            List<object> rv = new List<object>();
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0) return rv;

                // Maps each requested UUID to its position in aUUIDs so that rows can be reordered
                // to match it; if a UUID appears twice, the later position is the one kept.
                System.Collections.Concurrent.ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();

                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                List<VInvalidateClick> tl = new List<VInvalidateClick>();
                // GetListData may return null on failure, which the check below turns into an
                // empty result.
                tl = GetListData(aKey, aRecordReportFilter, aUUIDs, aColumns);

                if (tl != null && tl.Count > 0)
                {
                    // Sorts rows by each ID's position in aUUIDs. Example: aUUIDs [30, 10, 20]
                    // gives positions {30:0, 10:1, 20:2}, so rows fetched as IDs 10, 20, 30 come
                    // out as 30, 10, 20.
                    tl.Sort((xm, ym) =>
                    {
                        // A row whose ID is not in the map keeps -1 as its position and so sorts
                        // before all requested IDs.
                        int xmindex = -1;
                        int ymIndex = xmindex;
                        int fileIndex = xmindex;
                        // The names are reused here: ymIndex ends up holding the position of xm
                        // and fileIndex the position of ym, with xmindex used only as the out
                        // target.
                        if (dicpost.TryGetValue(xm.ID, out xmindex))
                        {
                            ymIndex = xmindex;
                        }
                        if (dicpost.TryGetValue(ym.ID, out xmindex))
                        {
                            fileIndex = xmindex;
                        }

                        // Returns 1 when xm's position is greater than ym's, so lower positions
                        // come first; List.Sort is not stable, so rows sharing one ID may come out
                        // in any order among themselves.
                        if (ymIndex > fileIndex)
                        {
                            return 1;
                        }
                        else if (ymIndex < fileIndex)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    });
                    foreach (var temp in tl)
                    {
                        rv.Add(temp);
                    }
                }
            }
            catch (Exception ex)
            {
                // The grid and tool methods from here down log through the report model's logger,
                // not the BLL logger used by the methods above.
                Report.Model.Log.MyLog.Log.Print.Error(ex);
            }
            return rv;
        }
        #region 外掛部分，工具專用


        /// <summary>
        /// 取得指定索引Select命令
        /// </summary>
        /// <param name="aKey">資料庫索引</param>
        /// <param name="fileFilter">檔案過濾</param>
        /// <param name="aWheres">條件陳述</param>
        /// <param name="aSorts">排序陳述</param>
        /// <param name="aIndexColumn">索引欄位</param>
        /// <returns>Select命令</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, BaseReportFileFilter fileFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                DbConnection c = GetConn(aKey);
                // IDs and groups are passed as null, and the only selected column is aIndexColumn;
                // the command is returned without being run, so the caller must execute it, for
                // example with the DbCommand overload of GetDataReader.
                return M_D_API.GetSelectSingleCommand(c, fileFilter, null, aWheres, aSorts, null, aIndexColumn);

            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error(ex);
                // Null means building the command failed and the error was logged.
                return null;
            }
        }
        /// <summary>
        /// 取得符合條件的所有資料
        /// </summary>
        /// <param name="aKey">資料庫索引</param>
        /// <param name="aWheres">條件陳述</param>
        /// <param name="aSorts">排序陳述</param>
        /// <param name="aGroups">群組陳述</param>
        /// <param name="aColumns">欲取出欄位集合，若為null則全選</param>
        /// <returns>回傳資料陣列</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MInvalidClick> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MInvalidClick> rv = new List<MInvalidClick>();
                DbConnection c = GetConn(aKey);
                var comm = M_D_API.GetSelectCommand(c, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = M_D_API.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        // Every row is mapped with the same aColumns used in the select, so model
                        // fields not selected keep their default values.
                        while (reader.Read())
                        {
                            MInvalidClick row = new MInvalidClick();
                            ReaderToModel(reader, row, aColumns);
                            rv.Add(row);
                        }
                    }
                }
                // An empty list means the query ran and found nothing; null from the catch means
                // it failed.
                return rv;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// GetList報表數據
        /// </summary>
        /// <param name="aKey">資料庫索引</param>
        /// <param name="fileFilter">檔案過濾</param>
        /// <param name="IDs">ID</param>
        /// <param name="aWheres">條件陳述</param>
        /// <param name="aSorts">排序陳述</param>
        /// <param name="aGroups">篩選陳述</param>
        /// <param name="aColumns">欲取出欄位集合，若為null則全選</param>
        /// <returns>回傳資料陣列</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<VInvalidateClick> GetListAll(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<VInvalidateClick> rv = new List<VInvalidateClick>();
                DbConnection c = GetConn(aKey);
                // Uses the same single-table select builder as GetListSingle; the two methods
                // differ only in how each row's date range text is built.
                var comm = M_D_API.GetSelectSingleCommand(c, fileFilter, IDs, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = M_D_API.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            VInvalidateClick row = new VInvalidateClick();

                            MInvalidClick invalidClick = new MInvalidClick();
                            // ReaderToModel is called without aColumns here, so it expects all
                            // eleven columns in the result; a missing column is logged inside
                            // ReaderToModel and the row is still added with the fields set before
                            // it.
                            ReaderToModel(reader, invalidClick);
                            // The flat model is copied into the view row with CopyNew before the
                            // view-only fields are set.
                            row.CopyNew(invalidClick);

                            row.VAccountName = fileFilter.AccountName;
                            // Every row gets the same range text, the filter's start and end dates
                            // joined by "~", each formatted with the current culture's short date
                            // pattern.
                            row.VDateRange = fileFilter.StartDate.ToShortDateString() + "~" + fileFilter.EndDate.ToShortDateString();
                            rv.Add(row);
                        }
                    }
                }
                return rv;
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 取得日期區間資料
        /// </summary>
        /// <param name="aKey">資料庫索引</param>
        /// <param name="fileFilter">檔案過濾</param>
        /// <param name="IDs">ID</param>
        /// <param name="aColumns">欲取出欄位集合</param>
        /// <returns>回傳資料陣列</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<VInvalidateClick> GetListData(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null ID list returns an empty list without touching the database.
                if (IDs == null || IDs.Count == 0) return new List<VInvalidateClick>();

                // A null fileFilter throws here; the catch logs it and null is returned.
                if (fileFilter.IsSingleDay)
                {
                    // Single-day filters go to GetListSingle, where each row shows its own date;
                    // other filters go to GetListAll, where every row shows the filter's whole
                    // date range.
                    return GetListSingle(aKey, fileFilter, IDs, null, null, null, aColumns);
                }
                else
                {
                    return GetListAll(aKey, fileFilter, IDs, null, null, null, aColumns);
                }
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 報表當天數據用
        /// </summary>
        /// <param name="aKey">資料庫索引</param>
        /// <param name="fileFilter">檔案過濾</param>
        /// <param name="IDs">ID</param>
        /// <param name="aWheres">查詢條件陳述</param>
        /// <param name="aSorts">排序陳述</param>
        /// <param name="aGroups">群組分類</param>
        /// <param name="aColumns">欲取出欄位集合，若為null則全選</param>
        /// <returns>回傳資料陣列</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<VInvalidateClick> GetListSingle(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<VInvalidateClick> rv = new List<VInvalidateClick>();
                DbConnection c = GetConn(aKey);
                var comm = M_D_API.GetSelectSingleCommand(c, fileFilter, IDs, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = M_D_API.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            VInvalidateClick row = new VInvalidateClick();

                            MInvalidClick invalidClick = new MInvalidClick();
                            // As in GetListAll, all eleven columns are read regardless of
                            // aColumns, so the select must return every one of them.
                            ReaderToModel(reader, invalidClick);
                            row.CopyNew(invalidClick);
                            row.VAccountName = fileFilter.AccountName;
                            // A row whose RDate equals the value MyConvert.ToDateTime gives for
                            // 0001/1/1 0:00:00 is shown with today's date instead of that value.
                            if (row.RDate.Equals(Pro.Common.MyConvert.ToDateTime("0001/1/1 0:00:00", "")))
                            {
                                row.VDateRange = DateTime.Now.ToShortDateString();
                            }
                            else
                            {
                                // Formats the RDate of the flat model that was copied into row, in
                                // the current culture's short date pattern.
                                row.VDateRange = invalidClick.RDate.ToShortDateString();
                            }

                            rv.Add(row);
                        }
                    }
                }
                // As in the other list methods, an empty list means no rows and null means an
                // error was logged.
                return rv;
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error(ex);
                return null;
            }
        }


        #endregion
    }
}
