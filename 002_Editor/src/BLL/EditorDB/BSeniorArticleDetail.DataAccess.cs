/*
 * Static data-access helpers for senior article detail records: insert, replace, delete, several
 * update overloads, and single-row, list, count, scalar and callback-reader queries. Every method
 * hands SQL building and execution to the shared iObject helper. Each method catches its own
 * exceptions, logs them and returns a fallback instead of rethrowing: -1 for writes, null or 0 for
 * reads. UpdateTrackPara is the one method that changes a model in memory instead of the database:
 * it first calls RemoveTrackParaFromColumns on the chosen columns, then, only when
 * EditorConfig.IsConv is set, passes the model to ConvCPSAllArtical to add a parameter string to
 * those URL columns.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Prilarix.Common;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorArticleDetail
    {
        #region 共用

        /// <summary>
        /// 反转联盟跟踪垫文章
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool ConvCPSAllArtical(MSeniorArticleDetail a, string c, List<string> d)
        {
            // Casts a to JW_SeniorArticleDetail for each column, so a model of any other runtime
            // type throws; the exception is logged and false is returned. A null d also ends up
            // here and returns false.
            try
            {
                // Becomes true once any one column is changed, so the result means at least one
                // URL changed, not all of them. If a later column throws, the columns already
                // changed keep their new values even though false is returned.
                bool result = false;
                foreach (string item in d)
                {
                    // Column names other than the three below are ignored. For example, d =
                    // ["TargetUrl", "Title"] edits only TargetUrl.
                    switch (item)
                    {
                        case "TargetUrl":
                            URLEditResult resultUrl = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(((JW_SeniorArticleDetail)a).TargetUrl, c);
                            // The field is overwritten only when the editor reports success;
                            // otherwise the old URL stays as it was.
                            if (resultUrl.Result)
                            {
                                ((JW_SeniorArticleDetail)a).TargetUrl = resultUrl.NewValue;
                                result = true;
                            }
                            break;
                        case "Article1Url":
                            URLEditResult resultArticle1Url = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(((JW_SeniorArticleDetail)a).Article1Url, c);
                            if (resultArticle1Url.Result)
                            {
                                ((JW_SeniorArticleDetail)a).Article1Url = resultArticle1Url.NewValue;
                                result = true;
                            }
                            break;
                        case "Article2Url":
                            URLEditResult resultArticle2Url = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(((JW_SeniorArticleDetail)a).Article2Url, c);
                            if (resultArticle2Url.Result)
                            {
                                ((JW_SeniorArticleDetail)a).Article2Url = resultArticle2Url.NewValue;
                                result = true;
                            }
                            break;
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorArticleDetail:ConvCPSAllArtical:Error", e);
                return false;
            }
        }

        /// <summary>
        /// 更新跟踪串
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MSeniorArticleDetail aModel, List<string> aColumns, string aPCPara)
        {
            try
            {
                // A null model returns at once, before either step runs.
                if (aModel == null)
                {
                    return;
                }

                // This step runs whether or not conversion is enabled, so the chosen columns
                // always go through RemoveTrackParaFromColumns when the model is not null.
                RemoveTrackParaFromColumns(aModel, aColumns);

                // When conversion is disabled, the method stops after RemoveTrackParaFromColumns
                // and no parameter is added.
                if (!EditorConfig.IsConv)
                {
                    return;
                }

                // The bool result is discarded, so callers cannot tell whether any URL changed.
                ConvCPSAllArtical(aModel, aPCPara, aColumns);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorArticleDetail:UpdateTrackPara:Error", e);
            }
        }
        #endregion

        #region 增
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorArticleDetail> aList)
        {
            try
            {
                int _Ret = 0;
                // Builds the command once and reuses it for every item; SetParameter rebinds its
                // values before each execution.
                DbCommand _Comm = iObject.GetInsertCommand(aConn);
                foreach (var MSeniorArticleDetail in aList)
                {
                    iObject.SetParameter(_Comm, MSeniorArticleDetail);
                    // Affected-row counts are summed, so an empty list returns 0 and executes
                    // nothing.
                    int _Ret1 = iObject.ExecuteNonQuery(_Comm);
                    _Ret += _Ret1;
                }

                return _Ret;
            }
            catch (Exception e)
            {
                // Returns -1 on any failure, even if earlier items in the list were already
                // executed on this connection.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorArticleDetail> aList)
        {
            try
            {
                int _Ret = 0;
                // Uses the same build-once, rebind-per-item pattern as Insert, but with the
                // replace command.
                DbCommand _Comm = iObject.GetReplaceCommand(aConn);
                foreach (var MSeniorArticleDetail in aList)
                {
                    iObject.SetParameter(_Comm, MSeniorArticleDetail);
                    int _Ret1 = iObject.ExecuteNonQuery(_Comm);
                    _Ret += _Ret1;
                }

                // The summed count can be 0 for an empty list; only a failure returns the -1
                // fallback.
                return _Ret;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        #endregion

        #region 删

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The where list goes to the command builder as given, so its conditions alone
                // decide which rows are removed.
                DbCommand _Comm = iObject.GetDeleteCommand(aConn, aWheres);
                return iObject.ExecuteNonQuery(_Comm);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        #endregion

        #region 改

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorArticleDetail> aValueList,
            params string[] aValueColumns)
        {
            try
            {
                int Ret = 0;
                // aValueColumns limits the SET clause, and the same names are passed to
                // SetParameter, so both must name the same columns.
                DbCommand _Comm = iObject.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (var model in aValueList)
                {
                    // The where list is fixed when the command is built, so each model runs
                    // against the same conditions; only the bound values change between
                    // executions.
                    iObject.SetParameter(_Comm, model, aValueColumns);
                    int _Ret1 = iObject.ExecuteNonQuery(_Comm);
                    Ret += _Ret1;
                }

                return Ret;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // A single-column update: the column name is used both to build the SET clause and
                // to bind aValue.
                DbCommand _Comm = iObject.GetUpdateCommand(aConn, aWheres, new[] { aValueColumn });
                iObject.SetParameter(_Comm, aValueColumn, aValue);

                return iObject.ExecuteNonQuery(_Comm);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // A null or empty index list updates nothing.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // A single index gets an equality test and several get a contain test. For
                    // example, [5] filters UUID equal to 5, while [5, 7] passes the whole list to
                    // GetWhereContain.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere _Where = iObject.GetWhereEqual(
                            ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.UUID), aIndexs[0]);
                        _Wheres.Add(_Where);
                    }
                    else
                    {
                        SqlWhere _Where = iObject.GetWhereContain(
                            ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.UUID), aIndexs);
                        _Wheres.Add(_Where);
                    }
                }
                else
                {
                    // Returning 0 here means no command is built, so an empty list can never
                    // become an update without a where clause.
                    return 0;
                }
                DbCommand _Comm = iObject.GetUpdateCommand(aConn, _Wheres, new[] { aValueColumn });
                iObject.SetParameter(_Comm, aValueColumn, aValue);

                return iObject.ExecuteNonQuery(_Comm);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // Filters by UUID equality on the single key, then binds aValue to the one named
                // column.
                SqlWhere _Where = iObject.GetWhereEqual(
                    ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.UUID), aIndex);
                _Wheres.Add(_Where);
                DbCommand _Comm = iObject.GetUpdateCommand(aConn, _Wheres, new[] { aValueColumn });
                iObject.SetParameter(_Comm, aValueColumn, aValue);

                return iObject.ExecuteNonQuery(_Comm);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        #endregion

        #region 查

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorArticleDetail GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where =
                    iObject.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.UUID), aUUID);
                _Wheres.Add(_Where);
                List<MSeniorArticleDetail> _List = new List<MSeniorArticleDetail>();
                // aColumns picks the selected columns and is also passed to ReaderToModel, so only
                // those fields of the returned model are filled.
                DbCommand _Comm = iObject.GetSelectCommand(aConn, _Wheres, null, null, aColumns);
                using (DbDataReader _Read = iObject.ExecuteReader(_Comm))
                {
                    if (_Read != null)
                    {
                        while (_Read.Read())
                        {
                            MSeniorArticleDetail _MModel = new MSeniorArticleDetail();
                            ReaderToModel(_Read, _MModel, aColumns);
                            _List.Add(_MModel);
                            // Stops after the first row, so if several rows share the UUID, only
                            // the first one read is returned.
                            break;
                        }
                    }
                }

                if (_List.Count == 0)
                {
                    // Null is returned both when no row matches and when an exception occurs, so
                    // callers cannot tell the two apart.
                    return null;
                }
                return _List[0];
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The count expression is passed in as a column name so the normal select builder
                // can produce it.
                DbCommand _Comm = iObject.GetSelectCommand(aConn, aWheres, null, null,
                    new SqlColumn() { ColumnName = "COUNT(1)" });

                // A failure also returns 0, which looks the same as a count with no matching rows.
                return Pro.Common.MyConvert.ToInt(iObject.ExecuteScalar(_Comm));
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorArticleDetail> GetList(DbConnection aConn, List<SqlWhere> aWheres,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorArticleDetail> _List = new List<MSeniorArticleDetail>();
                // Sorts and groups are passed to the builder as given; the rows come back in the
                // order the reader returns them.
                DbCommand _Comm = iObject.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Read = iObject.ExecuteReader(_Comm))
                {
                    if (_Read != null)
                    {
                        while (_Read.Read())
                        {
                            MSeniorArticleDetail _MModel = new MSeniorArticleDetail();
                            ReaderToModel(_Read, _MModel, aColumns);
                            _List.Add(_MModel);
                        }
                    }
                }

                // No matching rows give an empty list, while a failure gives null, so callers must
                // check for null.
                return _List;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = iObject.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns the raw object from iObject.ExecuteScalar unconverted; a failure returns
                // null.
                return iObject.ExecuteScalar(_Comm);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 获得读取器，由IDBDataReaderCallBack进行后续处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                // The reader is disposed when the callback returns, so the callback must finish
                // reading before it returns and must not keep the reader.
                DbCommand _Comm = iObject.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Read = iObject.ExecuteReader(_Comm))
                {
                    if (_Read != null)
                    {
                        // If the reader is null, the callback is never called. Exceptions thrown
                        // inside the callback are caught and logged here rather than reaching the
                        // caller.
                        aCallback.Invoke(_Read);
                    }
                }
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// 获得读取器，由IDBDataReaderCallBack进行后续处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm,
            IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller has already built; the reader is still disposed here
                // as soon as the callback returns.
                using (DbDataReader _Read = iObject.ExecuteReader(_Comm))
                {
                    if (_Read != null)
                    {
                        aCallback.Invoke(_Read);
                    }
                }
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }

        #endregion
    }
}
