/*
 * Rewrites the TargetUrl of SeniorIosMulti records and wraps single data-access commands for the
 * same table, most of them through the static _idal object. CheckPara opens a transaction and
 * reads rows without a filter. For each row, EumpPara appends a parameter built from aKey to
 * TargetUrl. Each changed row is updated, may also run the default-tag command, and has its
 * GroupUUID recorded in an edit-status tracker that is committed only after the database commit.
 * UpdateTrackPara runs InjectionEffect and, when conversion is enabled, ReplaceTrack on one model.
 * The remaining methods log any exception instead of throwing, returning -1, 0 or null where they
 * return a value.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 业务处理类
    /// </summary>
    public partial class BSeniorIosMulti
    {
        /// <summary>
        /// 检查素材
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckPara(Editor.Domain.Common.DBKey aKey, Editor.Domain.Common.TaskCommand aComm,int aCurrentCount)
        {
            // The helper holds the connection and transaction for this run. Every command below is
            // created on sDBHelper.Conn, the connection the transaction was begun on, and the
            // finally block releases the writer whichever path is taken.
            Editor.BLL.Factory.DBHelper sDBHelper = new Editor.BLL.Factory.DBHelper(aKey);
            ///开启事物
            sDBHelper.BeginTransaction();
            // Collects the GroupUUIDs of changed rows. Its Commit runs only after the database
            // commit, so nothing is recorded here when the run is cancelled after the loop or
            // throws.
            Editor.BLL.Factory.TreeEditStatusFactory sEditStatus = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);
            try
            {
                // A cancel before any work returns from inside the try, so the finally block still
                // releases the writer and reports progress.
                if (aComm.IsCancel)
                {
                    return;
                }

                // Only these four columns are selected and mapped by ReaderToModel, so other
                // fields of each model stay at their defaults.
                SqlColumn[] sColumns = new SqlColumn[]
                {
                        new SqlColumn { ColumnName = nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.UUID), TableName = Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName },
                        new SqlColumn { ColumnName = nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.GroupUUID), TableName = Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName },
                        new SqlColumn { ColumnName = nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.TargetUrl), TableName = Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName },
                        new SqlColumn { ColumnName = nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.Tag), TableName = Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName }
                };
                // Columns written by the per-row update. The command itself is keyed by a UUID
                // parameter set for each row, and LastUpdateTime is filled from sNowDate.
                string[] sUpdateColumns = new string[] { nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.TargetUrl), nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.GroupUUID), nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.Tag), nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.LastUpdateTime) };
                // Columns EumpPara is asked to edit. EumpPara handles only TargetUrl, so another
                // name added here has no effect until EumpPara gets a branch for it.
                List<string> sCheckUpdateColumns = new List<string> { nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.TargetUrl) };
                // A single timestamp taken before the loop, so every row updated in this run gets
                // the same LastUpdateTime.
                DateTime sNowDate = DateTime.Now;
                bool sValid = true;
                // The parameter expression appended to each TargetUrl, made by inserting aKey.Key
                // into the configured format string.
                string sDefaultRegionStr = string.Format(Editor.Domain.Config.DafaultValueConfig.DefaultXLPara, aKey.Key);
                // Checked again before the commands are built, so a cancel during setup avoids
                // running the query at all.
                if (aComm.IsCancel)
                {
                    return;
                }
                // The three commands are prepared once and reused for every row by resetting their
                // parameters. They are disposed when this block ends.
                using (DbCommand sSelectComm = _idal.GetSelectCommand(sDBHelper.Conn, null, null, null, sColumns))
                using (DbCommand sUpdateComm = _idal.GetUpdateCommand(sDBHelper.Conn, 0, sUpdateColumns))
                using (DbCommand sUpdate2Comm = _idal.GetDefaultTagCommand(sDBHelper.Conn, 0))
                {
                    // Updates run on the same connection while this reader is still open, one row
                    // at a time.
                    using (System.Data.Common.DbDataReader sReader = _idal.ExecuteReader(sSelectComm))
                    {
                        // When the reader is null the loop is skipped, and the code still reaches
                        // the commit below with no row changed.
                        if (sReader != null)
                        {
                            // Each row is read, edited and, if changed, written back before the
                            // next Read call.
                            while (sReader.Read())
                            {
                                if (!sValid)
                                {
                                    return;
                                }
                                // A cancel in the middle of the loop returns at once. The finally
                                // block still runs.
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                // A new model for each row keeps values from the previous row from
                                // carrying over.
                                Editor.Domain.EditorDB.MSeniorIosMulti sModel = new Editor.Domain.EditorDB.MSeniorIosMulti();
                                ReaderToModel(sReader, sModel, sColumns);

                                // A row is written back only when EumpPara reports that TargetUrl
                                // changed. Unchanged rows cause no update, no tag command and no
                                // status entry.
                                if (EumpPara(sModel, sDefaultRegionStr, sCheckUpdateColumns))
                                {
                                    // ToValid checks the edited model for this key. The column
                                    // name and error code of each result are copied into a
                                    // LocalStatusModel.
                                    List<Editor.Domain.Error.ValidResult> sErrors = ToValid(aKey, sModel);
                                    List<Editor.Domain.Common.LocalStatusModel> sStatus = null;
                                    if (sErrors != null && sErrors.Count > 0)
                                    {
                                        sStatus = new List<Editor.Domain.Common.LocalStatusModel>();
                                        foreach (Editor.Domain.Error.ValidResult sItem in sErrors)
                                        {
                                            Editor.Domain.Common.LocalStatusModel sTemp = new Editor.Domain.Common.LocalStatusModel();
                                            sTemp.ColumnName = sItem.ColumnName;
                                            sTemp.ErrorCode = sItem.ErrorCode;
                                            sStatus.Add(sTemp);
                                        }
                                    }
                                    // A row whose tag is still Default is marked Update. Rows with
                                    // any other tag keep it.
                                    if (sModel.Tag == Editor.Domain.CommEnum.ETagType.Default)
                                    {
                                        sModel.Tag = Editor.Domain.CommEnum.ETagType.Update;
                                    }
                                    sModel.LastUpdateTime = sNowDate;
                                    // The UUID parameter picks the target row. The next call fills
                                    // the four update columns from the model, including the new
                                    // TargetUrl and timestamp.
                                    _idal.SetParameter(sUpdateComm, nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.UUID), sModel.UUID);
                                    _idal.SetParameter(sUpdateComm, sModel, sUpdateColumns);
                                    _idal.ExecuteNonQuery(sUpdateComm);

                                    // The default-tag command runs for the same UUID only when
                                    // IgnoreTagCheck is 0. Any other value skips it.
                                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        _idal.SetParameter(sUpdate2Comm, nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.UUID), sModel.UUID);
                                        _idal.ExecuteNonQuery(sUpdate2Comm);
                                    } 
                                    // The group is recorded, not the row, so several changed rows
                                    // in one group each add the same GroupUUID.
                                    sEditStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorIosMulti, sModel.GroupUUID);
                                }
                            }
                        }

                    }
                }
                // A cancel noticed after the loop rolls back all row updates of this run and
                // leaves the edit status uncommitted.
                if (aComm.IsCancel || !sValid)
                {
                    sDBHelper.Rollback();
                    return;
                }
                // The database commit comes before the edit-status commit, so status is recorded
                // only for changes that were saved.
                sDBHelper.Commit();
                sEditStatus.Commit();
                return;
            }
            catch (Exception ex)
            {
                ///回滚
                sDBHelper.Rollback();
                // The error is logged and not rethrown, so the caller sees only the progress
                // report from the finally block.
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorIosMulti.CheckPara 对象" + "素材检查失败", ex);
            }
            finally
            {
                // Runs on every path, including the early returns. It releases the writer held by
                // the helper and reports aCurrentCount against MaxValue, so progress still
                // advances after a cancel or an error.
                sDBHelper.ReleaseWriter();
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }

        /// <summary>
        /// Returns true only if AddUrlParameter succeeded for TargetUrl, in which case the model's
        /// TargetUrl is replaced with the new value. Null and unhandled column names are skipped,
        /// and any exception is logged and yields false. For example, with aCheckColumns holding
        /// only TargetUrl and a Result of false, the model is left unchanged and CheckPara skips
        /// that row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool EumpPara(Editor.Domain.EditorDB.MSeniorIosMulti aModel, string aExpressionStr, List<string> aCheckColumns)
        {
            try
            {
                bool sHeadCheck = false;
                foreach (string sColumn in aCheckColumns)
                {
                    if (sColumn == null)
                        continue;
                    if (sColumn == nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.TargetUrl))
                    {
                        Editor.Domain.Common.URLEditResult sResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.TargetUrl, aExpressionStr);
                        // A false Result leaves both TargetUrl and the flag unchanged.
                        if (sResult.Result)
                        {
                            aModel.TargetUrl = sResult.NewValue;
                            sHeadCheck = true;
                            continue;
                        }
                    }
                }
                return sHeadCheck;

            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorIosMulti.EumpPara 对象" + "素材展开算" + "任务失败", ex);
                return false;
            }

        }

        /// <summary>
        /// Applies InjectionEffect to the model for the given columns, then ReplaceTrack with
        /// aPCPara only when EditorConfig.IsConv is set. A null model does nothing, an exception is
        /// logged without being rethrown, and aKey is not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MSeniorIosMulti aModel, List<string> aColumns, string aPCPara)
        {
            try
            {
                if (aModel == null)
                    return;
                InjectionEffect(aModel, aColumns);
                // InjectionEffect has already run at this point, so turning IsConv off skips only
                // the ReplaceTrack step.
                if (!Editor.Domain.Config.EditorConfig.IsConv)
                    return;
                ReplaceTrack(aModel, aColumns, aPCPara);
                return;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorIosMulti.UpdateTrackPara 对象" + "素材转链失败", ex);
            }
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="aList">模型对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<Editor.Domain.EditorDB.MSeniorIosMulti> aList)
        {
            // Runs one insert command per model, resetting its parameters each time, and returns
            // the sum of affected rows. An empty list returns 0. On any exception the error is
            // logged and -1 is returned, so rows inserted before the failure are not counted in
            // the result.
            try
            {
                int sChangeCount = 0;
                // The command is built once and reused for every model in the list.
                DbCommand sComm = _idal.GetInsertCommand(aConn);
                foreach (Editor.Domain.EditorDB.MSeniorIosMulti sModel in aList)
                {
                    _idal.SetParameter(sComm, sModel);
                    int sCount = _idal.ExecuteNonQuery(sComm);
                    sChangeCount += sCount;
                }
                return sChangeCount;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// 插入或修改
        /// </summary>
        /// <param name="aList">模型对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<Editor.Domain.EditorDB.MSeniorIosMulti> aList)
        {
            // Same pattern as Insert but with the replace command. It returns the summed counts, 0
            // for an empty list and -1 after a logged exception.
            try
            {
                int sChangeCount = 0;
                DbCommand sComm = _idal.GetReplaceCommand(aConn);
                foreach (Editor.Domain.EditorDB.MSeniorIosMulti sModel in aList)
                {
                    _idal.SetParameter(sComm, sModel);
                    int sCount = _idal.ExecuteNonQuery(sComm);
                    sChangeCount += sCount;
                }
                return sChangeCount;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// 根据查询信息删除记录
        /// </summary>
        /// <param name="aWheres">查询条件</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            // Deletes the rows matching aWheres with a single command and returns the affected
            // count, or -1 if an exception was logged.
            try
            {
                DbCommand sComm = _idal.GetDeleteCommand(aConn, aWheres);
                return _idal.ExecuteNonQuery(sComm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// 根据查询信息修改记录
        /// </summary>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aValueList">值</param>
        /// <param name="aValueColumns">值列名称</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<Editor.Domain.EditorDB.MSeniorIosMulti> aValueList, params string[] aValueColumns)
        {
            // Builds one update command for aWheres writing aValueColumns, then runs it once per
            // model with that model's values. With two models the counts of both runs are added
            // together. Returns -1 after a logged exception.
            try
            {
                int sChangeCount = 0;
                DbCommand sComm = _idal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (Editor.Domain.EditorDB.MSeniorIosMulti sModel in aValueList)
                {
                    _idal.SetParameter(sComm, sModel, aValueColumns);
                    int sCount = _idal.ExecuteNonQuery(sComm);
                    sChangeCount += sCount;
                }
                return sChangeCount;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// 根据查询信息修改记录
        /// </summary>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">值列名称</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            // Sets one column to aValue on every row matching aWheres. The value parameter is
            // named after the column, and the method returns the affected count or -1 on error.
            try
            {
                DbCommand sComm = _idal.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                _idal.SetParameter(sComm, aValueColumn, aValue);
                return _idal.ExecuteNonQuery(sComm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// 根据UUID修改记录
        /// </summary>
        /// <param name="aIndexs">UUID列表</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">值列名称</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> sWheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // A single UUID uses an equality condition. Two or more use one contain
                    // condition over the whole list; for example, [5, 9] gives a single contain
                    // condition on UUID.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere sWhere = _idal.GetWhereEqual(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.UUID), aIndexs[0]);
                        sWheres.Add(sWhere);
                    }
                    else
                    {
                        SqlWhere sWhere = _idal.GetWhereContain(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.UUID), aIndexs);
                        sWheres.Add(sWhere);
                    }
                }
                else
                {
                    // Returns 0 before any command is built, which keeps "nothing to do" apart
                    // from the -1 error result.
                    return 0;
                }
                DbCommand sComm = _idal.GetUpdateCommand(aConn, sWheres, new string[] { aValueColumn});
                _idal.SetParameter(sComm, aValueColumn, aValue);
                return _idal.ExecuteNonQuery(sComm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// 根据UUID修改记录
        /// </summary>
        /// <param name="aIndex">UUID主键</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">值列名称</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            // Updates one column of the row whose UUID equals aIndex. It returns the affected
            // count, which is 0 when no such row exists, or -1 after a logged exception.
            try
            {
                List<SqlWhere> sWheres = new List<SqlWhere>();
                SqlWhere sWhere = _idal.GetWhereEqual(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.UUID), aIndex);
                sWheres.Add(sWhere);
                DbCommand sComm = _idal.GetUpdateCommand(aConn, sWheres, new string[] { aValueColumn });
                _idal.SetParameter(sComm, aValueColumn, aValue);
                return _idal.ExecuteNonQuery(sComm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// 根据UUID获取一个模型
        /// </summary>
        /// <param name="aUUID">UUID主键</param>
        /// <returns>返回一个模型</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Editor.Domain.EditorDB.MSeniorIosMulti GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            // Selects by UUID equality with the requested columns and keeps only the first row
            // read. Returns null when no row matches or an exception was logged.
            try
            {
                List<SqlWhere> sWheres = new List<SqlWhere>();
                SqlWhere sWhere = _idal.GetWhereEqual(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_SeniorIosMulti.UUID), aUUID);
                sWheres.Add(sWhere);
                List<Editor.Domain.EditorDB.MSeniorIosMulti> sList = new List<Editor.Domain.EditorDB.MSeniorIosMulti>();
                DbCommand sCommand = _idal.GetSelectCommand(aConn, sWheres, null, null, aColumns);
                using (System.Data.Common.DbDataReader sReader = _idal.ExecuteReader(sCommand))
                {
                    if (sReader != null)
                    {
                        while (sReader.Read())
                        {
                            Editor.Domain.EditorDB.MSeniorIosMulti sModel = new Editor.Domain.EditorDB.MSeniorIosMulti();
                            ReaderToModel(sReader, sModel, aColumns);
                            sList.Add(sModel);
                            // Stops after the first row, so the list never holds more than one
                            // model.
                            break;
                        }
                    }
                }
                if (sList.Count <= 0)
                {
                    return null;
                }
                return sList[0];
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// 根据查询信息获取记录数
        /// </summary>
        /// <param name="aWheres">查询条件</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The column name is given as COUNT(*) so the select yields the single count value
                // read by ExecuteScalar.
                DbCommand sCommand = _idal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn { ColumnName = "COUNT(*)" });
                object sCount = _idal.ExecuteScalar(sCommand);
                // MyConvert.ToInt converts the scalar. On an exception the method returns 0, the
                // same as when nothing matches.
                return Pro.Common.MyConvert.ToInt(sCount);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return 0;
        }

        /// <summary>
        /// 从数据库中获取将模型列表
        /// </summary>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">查询列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Editor.Domain.EditorDB.MSeniorIosMulti> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Maps each row into a new model using only aColumns. Returns an empty list when
            // nothing matches or the reader is null, and null only after a logged exception, so
            // callers can tell these cases apart.
            try
            {
                List<Editor.Domain.EditorDB.MSeniorIosMulti> sList = new List<Editor.Domain.EditorDB.MSeniorIosMulti>();
                // aSorts and aGroups are passed to the select builder unchanged.
                DbCommand sCommand = _idal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (System.Data.Common.DbDataReader sReader = _idal.ExecuteReader(sCommand))
                {
                    if (sReader != null)
                    {
                        while (sReader.Read())
                        {
                            Editor.Domain.EditorDB.MSeniorIosMulti sModel = new Editor.Domain.EditorDB.MSeniorIosMulti();
                            ReaderToModel(sReader, sModel, aColumns);
                            sList.Add(sModel);
                        }
                    }
                }
                return sList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// 查询单行单列的值
        /// </summary>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">查询列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Returns whatever ExecuteScalar yields for the built select, or null after a logged
            // exception.
            try
            {
                DbCommand sCommand = _idal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return _idal.ExecuteScalar(sCommand);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// 根据查询条件读取原生数据
        /// </summary>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aCallback">数据返回回调函数</param>
        /// <param name="aColumns">查询列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // The callback reads the open reader directly and must finish its work before it
            // returns, because the reader is disposed when the using block ends. A null reader
            // skips the callback.
            try
            {
                DbCommand sCommand = _idal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (System.Data.Common.DbDataReader sReader = _idal.ExecuteReader(sCommand))
                {
                    if (sReader != null)
                    {
                        aCallback.Invoke(sReader);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据查询条件读取原生数据
        /// </summary>
        /// <param name="_Comm">查询语句，请严格按照查询顺序定义SqlColumn数组</param>
        /// <param name="aCallback">数据返回回调函数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback)
        {
            // Runs a command built by the caller. The callback must read columns in the order the
            // command selects them, and the reader is disposed right after the callback returns.
            // Exceptions, including those thrown by the callback, are logged and swallowed.
            try
            {
                using (System.Data.Common.DbDataReader sReader = _idal.ExecuteReader(_Comm))
                {
                    if (sReader != null)
                    {
                        aCallback.Invoke(sReader);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

    }
}
