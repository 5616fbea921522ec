/*
 * A static business layer for MSeniorCard records that hands every call to one shared data-access
 * object. Each method asks that object for a DbCommand on the caller's connection, binds values,
 * and executes it. Any exception is logged and turned into a return value instead of being thrown:
 * -1 for writes, 0 for the count, null for reads, and nothing at all for the reader-callback
 * methods. The batch writes build one command, then rebind it and run it once per model, adding up
 * the affected-row counts.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.EditorDB {
    /// <summary>
    /// 名片业务
    /// </summary>
    public partial class BSeniorCard {
        /// <summary>
        /// Set once when the class is first used and shared by every method below, so the SQL each
        /// method runs comes from this object's command builders.
        /// </summary>
        private static ISeniorCard _SeniorCard = Editor.BLL.Factory.DalFactory.EditorDB.SeniorCard;

        #region 插入
        /// <summary>
        /// 插入
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorCard> aList) {
            try {
                int vRes = 0;

                // The command is built once, before the loop, and only its parameters change on
                // each pass. An empty list never executes anything and returns 0.
                DbCommand vComm = _SeniorCard.GetInsertCommand(aConn);
                foreach (MSeniorCard vModel in aList) {
                    _SeniorCard.SetParameter(vComm, vModel);
                    int vNum = _SeniorCard.ExecuteNonQuery(vComm);
                    // This adds up the affected-row counts. For example, three models that each
                    // insert one row give 3.
                    vRes += vNum;
                }

                return vRes;
            } catch (Exception vE) {
                // A failure partway through the list returns -1, which hides how many rows were
                // already written. Rows written by earlier passes are not rolled back here.
                LogContext.GetLogger().Print.Error(vE);
                return -1;
            }
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新或写入
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorCard> aList) {
            try {
                int vRes = 0;

                // This follows the same build-once, bind-per-model loop as Insert, but uses the
                // replace command, which the summary describes as update-or-write.
                DbCommand vComm = _SeniorCard.GetReplaceCommand(aConn);
                foreach (MSeniorCard vModel in aList) {
                    _SeniorCard.SetParameter(vComm, vModel);
                    int vNum = _SeniorCard.ExecuteNonQuery(vComm);
                    vRes += vNum;
                }

                return vRes;
            } catch (Exception vE) {
                LogContext.GetLogger().Print.Error(vE);
                return -1;
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres) {
            try {
                // The where list goes to the builder unchanged and runs once, so the result is the
                // number of rows deleted, or -1 if the call failed.
                DbCommand vComm = _SeniorCard.GetDeleteCommand(aConn, aWheres);
                return _SeniorCard.ExecuteNonQuery(vComm);
            } catch (Exception vE) {
                LogContext.GetLogger().Print.Error(vE);
                return -1;
            }
        }
        #endregion

        #region 更新

        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorCard> aValueList, params string[] aValueColumns) {
            try {
                int vRes = 0;

                // The where conditions are fixed when the command is built. Passing aValueColumns
                // here and to SetParameter limits both the SET clause and the bound values to
                // those columns. Each model then runs the same statement with its own values.
                DbCommand vComm = _SeniorCard.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MSeniorCard vModel in aValueList) {
                    _SeniorCard.SetParameter(vComm, vModel, aValueColumns);
                    int vNum = _SeniorCard.ExecuteNonQuery(vComm);
                    vRes += vNum;
                }

                return vRes;
            } catch (Exception vE) {
                LogContext.GetLogger().Print.Error(vE);
                return -1;
            }
        }
        /// <summary>
        /// 按条件更新单列
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn) {
            try {
                // The single column name is wrapped in a one-element array so the builder and the
                // column/value SetParameter overload work with the same name.
                DbCommand vComm = _SeniorCard.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                _SeniorCard.SetParameter(vComm, aValueColumn, aValue);
                return _SeniorCard.ExecuteNonQuery(vComm);
            } catch (Exception vE) {
                LogContext.GetLogger().Print.Error(vE);
                return -1;
            }
        }
        /// <summary>
        /// 按索引更新单列
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn) {
            try {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> vWheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0) {
                    // A single id uses an equality condition on UUID. Several ids use one contain
                    // condition. For example, [5, 9] gives one UUID condition covering both ids.
                    if (aIndexs.Count == 1) {
                        SqlWhere vTempWhere = _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndexs[0]);
                        vWheres.Add(vTempWhere);
                    } else {
                        SqlWhere vTempWhere = _SeniorCard.GetWhereContain(ESqlConnectionSign.And, "UUID", aIndexs);
                        vWheres.Add(vTempWhere);
                    }
                } else {
                    // This returns before any command is built, so 0 here means no update was
                    // attempted, not that the update matched nothing.
                    return 0;
                }

                DbCommand vComm = _SeniorCard.GetUpdateCommand(aConn, vWheres, new string[] { aValueColumn });
                _SeniorCard.SetParameter(vComm, aValueColumn, aValue);
                return _SeniorCard.ExecuteNonQuery(vComm);
            } catch (Exception vE) {
                LogContext.GetLogger().Print.Error(vE);
                return -1;
            }
        }

        /// <summary>
        /// 按索引更新单列
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn) {
            try {
                List<SqlWhere> vWheres = new List<SqlWhere>();
                // Unlike the list overload, this always builds exactly one equality condition on
                // UUID, so it updates at most the rows with that id.
                SqlWhere vTempWhere = _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndex);
                vWheres.Add(vTempWhere);

                DbCommand vComm = _SeniorCard.GetUpdateCommand(aConn, vWheres, new string[] { aValueColumn });
                _SeniorCard.SetParameter(vComm, aValueColumn, aValue);
                return _SeniorCard.ExecuteNonQuery(vComm);
            } catch (Exception vE) {
                LogContext.GetLogger().Print.Error(vE);
                return -1;
            }
        }
        #endregion

        #region 获取单一名片
        /// <summary>
        /// GetByIndex reads only the first returned row and returns null when there is no match,
        /// when the reader is null, or when an exception occurs, so callers cannot tell these cases
        /// apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorCard GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns) {
            try {
                List<SqlWhere> vWheres = new List<SqlWhere>();
                SqlWhere vWhere = _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUID);
                vWheres.Add(vWhere);

                List<MSeniorCard> vResList = new List<MSeniorCard>();
                // The same aColumns are passed to ReaderToModel so that it gets the column list
                // this select used.
                DbCommand vComm = _SeniorCard.GetSelectCommand(aConn, vWheres, null, null, aColumns);
                using (DbDataReader vReader = _SeniorCard.ExecuteReader(vComm)) {
                    if (vReader != null) {
                        while (vReader.Read()) {
                            MSeniorCard vCard = new MSeniorCard();
                            ReaderToModel(vReader, vCard, aColumns);

                            vResList.Add(vCard);
                            // Leaving after the first row means later rows with the same UUID are
                            // ignored.
                            break;
                        }
                    }
                }

                return vResList.Count == 0 ? null : vResList[0];
            } catch (Exception vE) {
                LogContext.GetLogger().Print.Error(vE);
                return null;
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 获取条数
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres) {
            try {
                // The count is asked for by giving "Count(*)" as the only select column, and the
                // scalar result is converted with MyConvert.ToInt.
                SqlColumn vColumn = new SqlColumn { ColumnName = "Count(*)" };
                DbCommand vComm = _SeniorCard.GetSelectCommand(aConn, aWheres, null, null, vColumn);

                return MyConvert.ToInt(_SeniorCard.ExecuteScalar(vComm));
            } catch (Exception exception) {
                // A failure returns 0, the same value as a query that matched no rows.
                LogContext.GetLogger().Print.Error(exception);
                return 0;
            }
        }
        /// <summary>
        /// 名片查询
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorCard> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            try {
                // The result is an empty list when no rows come back or the reader is null, and
                // null only when an exception occurs.
                List<MSeniorCard> vResList = new List<MSeniorCard>();
                DbCommand vComm = _SeniorCard.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader vReader = _SeniorCard.ExecuteReader(vComm)) {
                    if (vReader != null) {
                        while (vReader.Read()) {
                            MSeniorCard vTempModel = new MSeniorCard();
                            ReaderToModel(vReader, vTempModel, aColumns);

                            vResList.Add(vTempModel);
                        }
                    }
                }

                return vResList;
            } catch (Exception vE) {
                LogContext.GetLogger().Print.Error(vE);
                return null;
            }
        }
        /// <summary>
        /// 名片查询
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            try {
                DbCommand vComm = _SeniorCard.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The raw scalar object goes back to the caller unconverted, and null is returned
                // on failure.
                return _SeniorCard.ExecuteScalar(vComm);
            } catch (Exception vE) {
                LogContext.GetLogger().Print.Error(vE);
                return null;
            }
        }
        #endregion

        #region 基本查询
        /// <summary>
        /// 获取数据阅读器-有局限性：在回调执行完成后影响链接
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns) {
            try {
                DbCommand vComm = _SeniorCard.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed as soon as the callback returns, so the callback must
                // consume it synchronously and must not keep it. Exceptions thrown inside the
                // callback are logged here and not passed to the caller.
                using (DbDataReader vReader = _SeniorCard.ExecuteReader(vComm)) {
                    if (vReader != null) {
                        aCallback(vReader);
                    }
                }
            } catch (Exception vE) {
                LogContext.GetLogger().Print.Error(vE);
            }
        }
        /// <summary>
        /// 获取数据阅读器-有局限性：在回调执行完成后影响链接
        /// </summary>
        /// <param name="_Comm"></param>
        /// <param name="aCallback"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback) {
            try {
                // This overload runs a command the caller has already built, with the same
                // disposal and error handling as the overload above. Its exceptions are likewise
                // logged, and the caller gets no failure signal.
                using (DbDataReader vReader = _SeniorCard.ExecuteReader(_Comm)) {
                    if (vReader != null) {
                        aCallback(vReader);
                    }
                }
            } catch (Exception vE) {
                LogContext.GetLogger().Print.Error(vE);
            }
        }
        #endregion
    }
}
